using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public GameObject Player;
    public float MoveSpeed = 10;
    Vector3 position = new Vector3(0, 0, 0);

    void Start()
    {
        //找到玩家的位置
        Player = GameObject.FindGameObjectWithTag("Player");
        // The direction is taken once and not normalised, so the bullet flies toward where the
        // player was, and farther shots travel faster.
        position = Player.transform.position - this.gameObject.transform.position;
    }

    void Update()
    {
        transform.Translate(position * MoveSpeed * Time.deltaTime,Space.World);
    }



}
