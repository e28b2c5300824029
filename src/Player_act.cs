/*
 * Handles the player's 2D trigger contacts by the other collider's tag, changing health and tech
 * progress through Player_Stat and sending Die to whichever object loses.
 */
using UnityEngine;

public class Player_act : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "Meteorite":
                collision.gameObject.SendMessage("Die");
                GetComponent<Player_Stat>().TakeDamage(20);
                break;
            // Bullets are always destroyed, and below stage 6 the player also receives Die.
            case "EnemyBullet":
                Destroy(collision.gameObject);
                if (GetComponent<Player_Stat>().current_stage != 6)
                {
                    SendMessage("Die");
                }
                break;
            // Each planet receives Die; water heals 10 and adds 5 progress, iron costs 10 health
            // for 10, living heals 10 for 10.
            case "WaterPlanet":
                collision.gameObject.SendMessage("Die");
                GetComponent<Player_Stat>().Heal(10);
                GetComponent<Player_Stat>().TechProcess(5);
                break;
            case "IronPlanet":
                collision.gameObject.SendMessage("Die");
                GetComponent<Player_Stat>().TakeDamage(10);
                GetComponent<Player_Stat>().TechProcess(10);
                break;
            case "LivePlanet":
                collision.gameObject.SendMessage("Die");
                GetComponent<Player_Stat>().Heal(10);
                GetComponent<Player_Stat>().TechProcess(10);
                break;
            // At stage 6 the enemy is destroyed; otherwise the player receives Die.
            case "Enemy":
                if (GetComponent<Player_Stat>().current_stage == 6)
                {
                    Destroy(collision.gameObject);
                }
                else
                {
                    SendMessage("Die");
                }
                break;
        }
    }
}
