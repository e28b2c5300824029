/*
 * Menu buttons: scene 1 starts the game, scene 2 opens the tutorial, Quit exits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour
{
    public void EnterGame()
    {
        SceneManager.LoadScene(1);
    }
    public void Teach()
    {
        SceneManager.LoadScene(2);
    }
    public void Quit()
    {
        Application.Quit();
    }
}
