using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Develop_Tech : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
     

    }
}
