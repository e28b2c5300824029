/*
 * Life planet whose Die lowers CreateThing.LiveNum on the GameManager-tagged object, spawns an
 * explosion, and destroys itself, letting the spawner refill the cap.
 */
using UnityEngine;

public class LivePlanet : MonoBehaviour
{
    public GameObject Explosion;//爆炸
    public GameObject CreateEnemy;

    public void Die()
    {
        CreateEnemy = GameObject.FindGameObjectWithTag("GameManager");
        CreateEnemy.GetComponent<CreateThing>().LiveNum -= 1;
        Instantiate(Explosion, transform.position, Quaternion.Euler(transform.eulerAngles));
        Destroy(this.gameObject);
    }

}
