using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public GameObject Player;
    public float MoveSpeed = 10;
    Vector3 direction = new Vector3(0, 0, 0);

    void Start()
    {
        //找到玩家的位置
        Player = GameObject.FindGameObjectWithTag("Player");
        // The direction is taken once, so the bullet flies toward where the player was, at MoveSpeed.
        direction = (Player.transform.position - this.gameObject.transform.position).normalized;
    }

    void Update()
    {
        transform.Translate(direction * MoveSpeed * Time.deltaTime,Space.World);
    }



}
