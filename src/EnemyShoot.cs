/*
 * Enemy turret that looks up the Player-tagged object every frame. It turns purple and fires a
 * bullet every AttackCd seconds while within 16 units, and turns blue otherwise.
 */
using UnityEngine;

public class EnemyShoot : MonoBehaviour
{
    public GameObject Player;//玩家
    public GameObject EnemyBullet;//敌人子弹
 
    public float AttackTime = 0;//攻击计时
    public float AttackCd = 3;//攻击间隔
    public float Distance;//距离

    void Update()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Distance = (Player.transform.position - transform.position).magnitude;

        // Out of range, AttackTime is paused rather than reset, so a partly charged shot fires
        // sooner on re-entry.
        if(Distance <= 16)
        {
            this.GetComponent<SpriteRenderer>().color = new Color32(150, 0, 255, 255);
            if(AttackTime >= AttackCd)
            {
                Attack();
              
            }
            else
            {
                AttackTime += Time.deltaTime;
            }
        }
        else
        {
            this.GetComponent<SpriteRenderer>().color = new Color32(0, 0, 255, 255);
        }
    }

    //攻击
    public void Attack()
    {

        Instantiate(this.EnemyBullet, transform.position, Quaternion.Euler(transform.eulerAngles));
        AttackTime = 0;//重置时间


    }
}
