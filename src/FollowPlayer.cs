/*
 * Pulls this object toward the Player-tagged object each frame, found once in Start.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public GameObject Player;//玩家
    public float MoveSpeed = 10;
    Vector3 position = new Vector3(0, 0, 0);

    void Start()
    {
        //找到玩家的位置
        Player = GameObject.FindGameObjectWithTag("Player");
        
    }

    void Update()
    {
        //计算玩家移动的实际位置
        position = Player.transform.position - this.gameObject.transform.position;
        // The step is proportional to the remaining gap, so the object slows as it closes in
        // rather than moving at constant speed.
        transform.Translate(position * MoveSpeed * Time.deltaTime, Space.World);
    }




}
