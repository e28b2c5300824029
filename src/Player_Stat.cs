/*
 * Tracks the player's health, growth progress and stage, and applies each stage's stat changes. A
 * timer adds one progress point per IncreaseCd seconds. At 100 points the stage rises (to at most
 * 6), an evolve sound plays, and Evolution changes speed, growth pace and the damage and progress
 * penalties and spawns child objects. TakeDamage, Heal and TechProcess change health and progress
 * from outside, and health at or below zero triggers Die, which reports the stage to GameOver.
 * CreateThing reads current_stage as its difficulty.
 */
using UnityEngine;

public class Player_Stat : MonoBehaviour
{
    public GameObject GameOverUI;
    public GameObject DieExplosion;//爆炸
    public GameObject DieExplosion_1;//爆炸

    public GameObject StarFlogPrefab;//火星
    public GameObject SmallPrefab;//小行星

    //控制进化时间
    public float IncreaseCd = 3;

    /// <summary>
    /// Growth points; reaching 100 raises current_stage and restarts at 0, except at stage 6, where
    /// it is held at 100.
    /// </summary>
    public int process = 0;

    //最大生命值
    public int MaxHealth = 100;

    //受到的伤害
    public int SlowDamage;

    /// <summary>
    /// Subtracted from every TechProcess gain; Evolution raises it from stage 2 onward.
    /// </summary>
    public int SlowProgress;

    //成熟度 对应图片的大小和速度
    public int current_stage ;

    //当前生命值
    public int current_health;

    //音效
    public AudioSource Player;
    /// <summary>
    /// Indices used: 0 on damage, 1 on stage up, 2 on heal, so the array needs at least three
    /// clips.
    /// </summary>
    public AudioClip[] PlayerAct;
    //震动表现
    public Cinemachine.CinemachineImpulseSource playerImpluse;

    //无敌
    public bool IsGod = false;

    /// <summary>
    /// Seconds since the last progress point.
    /// </summary>
    public float IncreaseTime = 0;

    void Start()
    {
        current_health = MaxHealth;//初始生命值

    }
    void Update()
    {
        // The test uses <=, so a point lands on the first frame past IncreaseCd. At stage 0 (3 s)
        // that is roughly one point every 3 s, or about 300 s to stage 1.
        if (IncreaseTime <= IncreaseCd)
        {
            IncreaseTime += Time.deltaTime;
        }
        else
        {
            process += 1;
            IncreaseTime = 0;
        }
       
        // Destroy takes effect at the end of the frame, so Die runs once here.
        if(current_health <= 0)//血量为0，玩家死亡
        {
            Die();
        }
        if(process >= 100)
        {
            if (current_stage == 6)
            {
                process = 100;
            }
            else
            {
                process = 0;
                current_stage += 1;
                // The clip is swapped but only started if nothing is playing.
                Player.clip = PlayerAct[1];
                if (!Player.isPlaying)
                {
                    Player.Play();
                }
                // At most one stage is gained per frame, since process restarts at 0.
                Evolution(current_stage);
            }


        }
    }


    //扣血
    public void TakeDamage(int damage)
    {
        // Damage up to SlowDamage is absorbed, and above it only the excess counts. At stage 4
        // (SlowDamage 5), a hit of 12 costs 7, while a hit of 5 costs nothing and triggers no
        // sound or camera shake.
        if(damage > SlowDamage)
        {
            current_health -= (damage - this.SlowDamage);
            Player.clip = PlayerAct[0];
            if (!Player.isPlaying)
            {
                Player.Play();
            }
            playerImpluse.GenerateImpulse();
   
        }
        else
        {
            current_health = current_health;
        }
    }

    //增加进度  只有水星有用
    public void TechProcess(int process)
    {
        // The net gain can be zero or negative; with SlowProgress 4, a gain of 3 lowers progress
        // by 1.
        this.process += (process - SlowProgress);
    }

    //治疗
    public void Heal(int heal)
    {
       // Health is added first and clamped to MaxHealth after, and the heal sound plays even when
       // already full.
       current_health += heal;
        Player.clip = PlayerAct[2];
        if (!Player.isPlaying)
        {
            Player.Play();
        }

        if (current_health >= MaxHealth)
        {
            this.current_health = MaxHealth;
        }
    }

    //死亡
    public void Die()
    {

        current_health = 0;
        // GameOver needs a component of that type on GameOverUI. Destroy is deferred to the end of
        // the frame, so the explosion below can still read this transform.
        GameOverUI.GetComponent<GameOver>().IsDead = true;
        GameOverUI.GetComponent<GameOver>().stage = current_stage;
        Destroy(this.gameObject);
       Instantiate(DieExplosion, transform.position, Quaternion.Euler(transform.eulerAngles));
        playerImpluse.GenerateImpulse();

    }

    //进化
    public void Evolution(int stage)
    {
        // Requires Evolution and MoveByTouch components on the same object; EvoUI receives the new
        // stage before stats change.
        GetComponent<Evolution>().EvoUI(stage);
        switch (stage)
        {

            // Cases set absolute values, so SlowDamage and SlowProgress carry over from earlier
            // stages; stage 3 still has SlowDamage 0.
            case 1:
                GetComponent<MoveByTouch>().MoveSpeed = 14;
                IncreaseCd = 5;
                break;
            case 2:
                GetComponent<MoveByTouch>().MoveSpeed = 16;
                IncreaseCd = 10;
                SlowProgress = 2;
                break;
            case 3:
                GetComponent<MoveByTouch>().MoveSpeed = 18;
                // Children are parented to the player so they move with it; stage 3 adds one,
                // stage 4 three more, and stage 5 adds the StarFlog prefab.
                GameObject small1 = Instantiate(SmallPrefab, transform.position, Quaternion.Euler(transform.eulerAngles));
                small1.transform.parent = this.gameObject.transform;
                IncreaseCd = 15;
                SlowProgress = 3;
                break;
            case 4:
                GetComponent<MoveByTouch>().MoveSpeed = 20;
                SlowDamage = 5;
                GameObject small2 = Instantiate(SmallPrefab, transform.position, Quaternion.Euler(transform.eulerAngles));
                small2.transform.parent = this.gameObject.transform;
                GameObject small3 = Instantiate(SmallPrefab, transform.position, Quaternion.Euler(transform.eulerAngles));
                small3.transform.parent = this.gameObject.transform;
                GameObject small4 = Instantiate(SmallPrefab, transform.position, Quaternion.Euler(transform.eulerAngles));
                small4.transform.parent = this.gameObject.transform;
                IncreaseCd = 20;
                SlowProgress = 4;
                break;
            case 5:
                GetComponent<MoveByTouch>().MoveSpeed = 20;
                SlowDamage = 10;
                GameObject flog = Instantiate(StarFlogPrefab, transform.position, Quaternion.Euler(transform.eulerAngles));
                flog.transform.parent = this.gameObject.transform;
                IncreaseCd = 21;
                SlowProgress = 5;
                break;
            // Stage 6 keeps speed 20 from stage 5, tints the sprite green, and sets IsGod.
            case 6:
                SlowDamage = 20;
                this.GetComponent<SpriteRenderer>().color = new Color32(55, 255, 0, 255);
                IncreaseCd = 24;
                IsGod = true;

                break;
        }
    }

}
