/*
 * Spawns planets and hazards around the player once every CreateCd seconds. Each round draws three
 * random points (lower left, lower right and upper right of the player) and picks one of three
 * layouts for water, iron and meteorite prefabs. It then tops up life planets and enemy planets to
 * caps set by the player's current stage. LiveNum is shared with LivePlanet, whose Die finds this
 * component through the GameManager tag and lowers the count so a later round can spawn a
 * replacement.
 */
using UnityEngine;

public class CreateThing : MonoBehaviour
{
    /// <summary>
    /// Must carry a Player_Stat component, whose current_stage is read every frame as the
    /// difficulty.
    /// </summary>
    public GameObject Player;//玩家

    /// <summary>
    /// Seconds between spawn rounds; CreateTime below counts up toward it and is reset to 0 when a
    /// round runs.
    /// </summary>
    public float CreateCd = 1;//生成CD
    public float CreateTime;//生成时间


    public GameObject LivePlanet;//生命星
    public GameObject WaterPlanet;//水星
    public GameObject IronPlanet;//铁星
    public GameObject EnemyPlanet;//敌人星
    public GameObject Meteorite;//星球

    //难度
    public int Difficulty;//当前难度

    //每轮决定位置
    public int Choice;

    /// <summary>
    /// Life planets counted against the stage cap; LivePlanet.Die decrements it.
    /// </summary>
    public int LiveNum;//生命星的数量
    /// <summary>
    /// Set to the stage's enemy cap right after an enemy planet is created, rather than counted up
    /// per creation.
    /// </summary>
    public int EnemyCount;

    public Vector3 pos_1;
    public Vector3 pos_2;
    public Vector3 pos_3;
    /// <summary>
    /// pos_4 and pos_5 keep the last life-planet and enemy-planet spawn points, written by
    /// CreateLivePlanet and CreateEnemyPlanet.
    /// </summary>
    public Vector3 pos_4;
    public Vector3 pos_5;

    void Update()
    {

        // Read every frame, so a stage change takes effect on the next spawn round.
        Difficulty = Player.GetComponent<Player_Stat>().current_stage;
        if (CreateTime >= CreateCd)
        {
            CreateTime = 0;
            // Integer Random.Range excludes its upper bound, so Choice is 0, 1 or 2, matching the
            // three layouts below.
            Choice = Random.Range(0, 3);//每一轮随机选择生成方式
            //**************************************************第一个点的位置
            float X = Random.Range(-15, -10);
            float Y = Random.Range(-15, -10);
            Vector3 pos = new Vector3(X, Y, 0);
            // Integer ranges give -15 to -11 per axis, and doubling puts the point 22 to 30 units
            // left of and below the player; for example, X = -12 gives an x offset of -24.
            Vector3 pos_1 = Player.transform.position + 2*pos;


            //**************************************************第二个点的位置
            float X1 = Random.Range(10, 15);
            float Y1 = Random.Range(-15, -10);
            Vector3 pos1 = new Vector3(X1, Y1, 0);
            // Same ranges mirrored: 20 to 28 units right of the player and 22 to 30 below.
            Vector3 pos_2 = Player.transform.position + 2*pos1;

            //**************************************************第三个点的位置
            float X2 = Random.Range(10, 15);
            float Y2 = Random.Range(10, 15);
            Vector3 pos2 = new Vector3(X2, Y2, 0);
            // 20 to 28 units right of the player and 20 to 28 above.
            Vector3 pos_3 = Player.transform.position + 2 * pos2;

         
            // Layout 0 puts water and iron at all three points; every layout spawns two meteorites
            // at each point, so six per round.
            if (Choice == 0)
            {
                CreateWaterPlanet(pos_1);
                CreateWaterPlanet(pos_2);
                CreateWaterPlanet(pos_3);


                CreateIronPlanet(pos_1);
                CreateIronPlanet(pos_2);
                CreateIronPlanet(pos_3);
           

                CreateMeteorite(pos_1);
                CreateMeteorite(pos_2);
                CreateMeteorite(pos_3);
                


                CreateMeteorite(pos_1);
                CreateMeteorite(pos_2);
                CreateMeteorite(pos_3);
            }
            else if(Choice == 1)
            {
                // Layout 1 puts water at the first and third points and iron at the first and
                // second.
                CreateWaterPlanet(pos_1);
                CreateWaterPlanet(pos_3);

                CreateIronPlanet(pos_1);
                CreateIronPlanet(pos_2);
               
                
                CreateMeteorite(pos_1);
                CreateMeteorite(pos_2);
                CreateMeteorite(pos_3);

                CreateMeteorite(pos_1);
                CreateMeteorite(pos_2);
                CreateMeteorite(pos_3);

            }
            else if(Choice == 2)
            {
                // Layout 2 puts water at the third and second points and iron at the first and
                // third.
                CreateWaterPlanet(pos_3);
                CreateWaterPlanet(pos_2);


                CreateIronPlanet(pos_1);
                CreateIronPlanet(pos_3);

                CreateMeteorite(pos_1);
                CreateMeteorite(pos_2);
                CreateMeteorite(pos_3);


                CreateMeteorite(pos_1);
                CreateMeteorite(pos_2);
                CreateMeteorite(pos_3);
            }



            //固定生成
            switch (Difficulty)
            {
                // Stage 0 adds no life or enemy planets. From stage 1, each round adds at most one
                // life planet while LiveNum is under the stage cap (3, 5 and 6 at stages 1 to 3);
                // from stage 2, an enemy planet is added when EnemyCount is under its cap.
                case 0:
                    break;
                case 1:
                    if(LiveNum < 3)
                    {
                        CreateLivePlanet();
                        LiveNum += 1;
                    }
                    break;
                case 2:
                    if(LiveNum < 5)
                    {
                        CreateLivePlanet();
                        LiveNum += 1;
                    }
                    // Because EnemyCount jumps straight to the cap, one enemy planet is created
                    // and the check then stops further ones at this stage.
                    if(EnemyCount < 1)
                    {
                        CreateEnemyPlanet();
                        EnemyCount = 1;
                    }
                    break;
                case 3:
                    if ((LiveNum < 6))
                    {
                        CreateLivePlanet();
                        LiveNum += 1;
                    }
                    if (EnemyCount < 1)
                    {
                        CreateEnemyPlanet();
                        EnemyCount = 1;
                    }
                    break;
                case 4:
                    if ((LiveNum < 7))
                    {
                        this.CreateLivePlanet();
                        LiveNum = 3;
                    }
                    if(EnemyCount < 1)
                    {
                        CreateEnemyPlanet();
                        EnemyCount = 1;
                    }
                    break;
                case 5:
                    if ((LiveNum < 8))
                    {
                        this.CreateLivePlanet();
                        LiveNum = 1;
                    }
                    // The cap rises to 2 here. Coming from stage 4 with EnemyCount at 1, one more
                    // enemy planet is created and the count is set to 2.
                    if(EnemyCount < 2)
                    {
                        CreateEnemyPlanet();
                        EnemyCount = 2;
                    }
                    break;
                case 6:
                    if ((LiveNum < 8))
                    {
                        this.CreateLivePlanet();
                        LiveNum = 1;
                    }
                    if(EnemyCount < 2)
                    {
                        CreateEnemyPlanet();
                        EnemyCount = 2;
                    }
                    break;
            }
            
        }
        else
        {
            // Time accumulates only on frames that do not spawn; the spawning frame resets
            // CreateTime to 0 without adding its own delta.
            CreateTime += Time.deltaTime;
        }
       
    }

    //生成水星
    private void CreateWaterPlanet(Vector3 position)
    {
        // Each spawn helper instantiates its prefab at the given world point with no rotation and
        // no parent.
        Instantiate(this.WaterPlanet, position, Quaternion.identity);
    }


    //生成铁星
    private void CreateIronPlanet(Vector3 position)
    {
        Instantiate(this.IronPlanet, position, Quaternion.identity);
    }

    //生成星球
    private void CreateMeteorite(Vector3 position)
    {
        Instantiate(this.Meteorite, position, Quaternion.identity);
    }
    
    
    //生成生命星
    private void CreateLivePlanet()
    {
        // Integer ranges give X 10 to 14 and Y -5 to -1, so with the fixed (0, -30) shift the life
        // planet appears 10 to 14 units right of and 31 to 35 units below the player.
        float X = Random.Range(10, 15);
        float Y = Random.Range(-5, 0);
        Vector3 pos = new Vector3(X, Y, 0);

        pos_4 = Player.transform.position + new Vector3(0, -30, 0)+pos;
        Instantiate(this.LivePlanet, pos_4, Quaternion.identity);
    

    }

    //生成敌人星
    private void CreateEnemyPlanet()
    {
        // The enemy planet appears at a fixed offset of 40 units right of and 40 below the player.
        pos_5 = Player.transform.position + new Vector3(40, -40, 0);
        //敌人星
        Instantiate(EnemyPlanet, pos_5, Quaternion.identity);

    }



}
