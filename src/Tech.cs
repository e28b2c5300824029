/*
 * Each frame, shows the Player's Player_Stat process value as a percentage, e.g. 45 becomes "45%".
 */
using UnityEngine;
using UnityEngine.UI;

public class Tech : MonoBehaviour
{
    public GameObject Player;
    public Text text;
    public int current_process;
    // Update is called once per frame
    void Update()
    {
        current_process = Player.GetComponent<Player_Stat>().process;
        text.text = current_process.ToString()+"%";
    }

   
}
