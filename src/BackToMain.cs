/*
 * Loads the scene at build index 0 when Back is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToMain : MonoBehaviour
{
 
    public void Back()
    {
        SceneManager.LoadScene(0);
    }
}
