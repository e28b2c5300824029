/*
 * Returns to the scene at build index 0 when Back is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class TeachMenu : MonoBehaviour
{
 
    public void Back()
    {
        SceneManager.LoadScene(0);
    }
}
