/*
 * Each frame, copies current_health from the Player's Player_Stat and shows it in the Text.
 */
using UnityEngine;
using UnityEngine.UI;


public class Life : MonoBehaviour
{
    public GameObject Player;
    public Text text;
    public int current_health;
    void Update()
    {
        current_health = Player.GetComponent<Player_Stat>().current_health;
        text.text = current_health.ToString();
    }

  
}
