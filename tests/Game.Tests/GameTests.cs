/*
 * Drives the game through Play's commands and checks the screen line, HUD text, object counts and
 * component fields after whole frames of the engine in stubs/Unity. Every test first calls
 * Play.Open, directly or through Game, which loads the main menu and so destroys whatever the
 * previous test left in the scene. Game also seeds UnityEngine.Random with 7 so the random draws
 * repeat from run to run. Play and Engine keep their state in static fields, so the assembly
 * attribute below runs the tests one at a time.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs src/ as examples/Play joins it: its scenes, its commands and the stand-in's frames.
public class GameTests
{
    /// <summary>
    /// Stat and Create look the scripts up on every use, because each call to Game builds a new
    /// player and a new GameManager.
    /// </summary>
    static Player_Stat Stat { get { return Play.player.GetComponent<Player_Stat>(); } }
    static CreateThing Create { get { return GameObject.FindGameObjectWithTag("GameManager").GetComponent<CreateThing>(); } }

    static void Game(bool spawning = false)
    {
        UnityEngine.Random.InitState(7);
        Play.Open(JoystickType.Fixed);
        Play.Do("click EnterGame");
        // This runs after the two frames of the click. Tests that place their own objects push
        // CreateCd to float.MaxValue and expect no spawns from then on.
        if (!spawning) Create.CreateCd = float.MaxValue;
    }

    /// <summary>
    /// Counts clones by tag; templates are kept out of Engine.objects, so they never count.
    /// </summary>
    static int Count(string tag) { return Engine.objects.Count(o => o.tag == tag); }

    /// <summary>
    /// The clone's scripts start on the next frame, like any newly placed object.
    /// </summary>
    static GameObject Put(GameObject prefab, float x, float y) { return Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity); }

    /// <summary>
    /// The clone sits on the player's centre, so the circles overlap at distance 0, and the one
    /// frame that follows fires the trigger on both sides.
    /// </summary>
    static void Touch(GameObject prefab)
    {
        Object.Instantiate(prefab, Play.player.transform.position, Quaternion.identity);
        Play.Do("wait 0.02");
    }

    /// <summary>
    /// Each click runs two frames, so the returned screen already names the scene that was loaded.
    /// </summary>
    [Fact]
    public void MenusOpenTheGameAndTutorialGoBackAndQuit()
    {
        Play.Open(JoystickType.Fixed);
        Assert.StartsWith("scene 2", Play.Do("click Teach"));
        Assert.StartsWith("scene 0", Play.Do("click Back"));
        Assert.StartsWith("scene 1", Play.Do("click EnterGame"));
        Assert.StartsWith("scene 0", Play.Do("click Back"));
        Play.Do("click Quit");
        Assert.True(Application.hasQuit);
    }

    /// <summary>
    /// Scene 1 builds FixedJoystick, FloatingJoystick or DynamicJoystick, and scene 3 builds a
    /// VariableJoystick in the same mode. In Fixed mode the background stays visible at (200, 200);
    /// in the floating modes it is hidden until touched and is expected to move under the touch, to
    /// x 300. A drag 200 right of the centre gives (1, 0), and only Dynamic mode moves the
    /// background, by 100.
    /// </summary>
    [Theory]
    [InlineData(JoystickType.Fixed, 1)]
    [InlineData(JoystickType.Floating, 1)]
    [InlineData(JoystickType.Dynamic, 1)]
    [InlineData(JoystickType.Fixed, 3)]
    [InlineData(JoystickType.Floating, 3)]
    [InlineData(JoystickType.Dynamic, 3)]
    public void JoystickTurnsADragIntoInput(JoystickType type, int scene)
    {
        Play.Open(type);
        Play.Do("scene " + scene);
        bool floats = type != JoystickType.Fixed;
        Assert.Equal(!floats, Play.background.activeSelf);
        Play.Do("touch 300 300");
        Vector3 centre = Play.background.transform.position;
        Assert.True(Play.background.activeSelf);
        Assert.Equal(floats ? 300 : 200, centre.x);
        Play.Do("drag " + (centre.x + 200) + " " + centre.y);
        Assert.Equal((1f, 0f), (Play.joystick.Horizontal, Play.joystick.Vertical));
        Assert.Equal(type == JoystickType.Dynamic ? centre.x + 100 : centre.x, Play.background.transform.position.x);
        Play.Do("release");
        Assert.Equal((0f, 0f), (Play.joystick.Horizontal, Play.joystick.Vertical));
        Assert.Equal(!floats, Play.background.activeSelf);
    }

    /// <summary>
    /// The touch is 50 right of and 150 above the centre (200, 200). With the horizontal option
    /// only the 50 is kept, which is half of the 100 radius, so the result is (0.5, 0).
    /// </summary>
    [Fact]
    public void HorizontalAxisOptionKeepsVerticalAtZero()
    {
        Game();
        typeof(Joystick).GetField("axisOptions", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Play.joystick, AxisOptions.Horizontal);
        Play.Do("touch 250 350");
        Assert.Equal((0.5f, 0f), (Play.joystick.Horizontal, Play.joystick.Vertical));
    }

    /// <summary>
    /// The touch at (400, 200) pushes fully right for 50 frames, and x is expected to reach 0.6.
    /// From (150.5, -150.5), pushing right and down should leave the player where it is, while
    /// pushing left and up moves it back inward.
    /// </summary>
    [Fact]
    public void PlayerMovesWithTheJoystickInsideTheBox()
    {
        Game();
        Play.Do("touch 400 200");
        Play.Do("wait 1");
        Assert.Equal(0.6f, Play.player.transform.position.x, 3);
        Play.player.transform.position = new Vector3(150.5f, -150.5f, 0);
        Play.Do("drag 400 0");
        Play.Do("wait 1");
        Assert.Equal((150.5f, -150.5f), (Play.player.transform.position.x, Play.player.transform.position.y));
        Play.Do("drag 0 400");
        Play.Do("wait 1");
        Assert.True(Play.player.transform.position.x < 150.5f && Play.player.transform.position.y > -150.5f);
    }

    /// <summary>
    /// The touch at (200, 400) points straight up from the centre, and the body is expected to move
    /// along z rather than y, passing 4 after 50 frames while x stays 0.
    /// </summary>
    [Fact]
    public void DemoJoystickPushesTheBodyOverXZ()
    {
        Play.Open(JoystickType.Fixed);
        Play.Do("scene 3");
        Play.Do("touch 200 400");
        Play.Do("wait 1");
        Assert.Equal(0, Play.body.transform.position.x);
        Assert.True(Play.body.transform.position.z > 4);
    }

    /// <summary>
    /// A wait of 1.1 is 55 frames. The player stays at the origin, so the spawned meteorites'
    /// magnitudes are their distances from it.
    /// </summary>
    [Fact]
    public void EachCycleSpawnsWaterIronAndMeteoritesAroundThePlayer()
    {
        Game(true);
        Play.Do("wait 1.1");
        Assert.Equal(6, Count("Meteorite"));
        Assert.Equal(Create.Choice == 0 ? 3 : 2, Count("WaterPlanet"));
        Assert.Equal(Create.Choice == 0 ? 3 : 2, Count("IronPlanet"));
        Assert.All(Engine.objects.Where(o => o.tag == "Meteorite"), o => Assert.InRange(o.transform.position.magnitude, 28, 45));
    }

    /// <summary>
    /// The expected caps are 3 life planets and no enemy at stage 1, 5 and 1 at stage 2, and 2
    /// enemies at stage 5. A life planet sent Die is replaced within 1.1 s.
    /// </summary>
    [Fact]
    public void LifeAndEnemyPlanetsFollowTheStageCaps()
    {
        Game(true);
        Stat.current_stage = 1;
        Play.Do("wait 5");
        Assert.Equal((3, 0), (Count("LivePlanet"), Count("Enemy")));
        GameObject.FindGameObjectWithTag("LivePlanet").SendMessage("Die");
        Play.Do("wait 1.1");
        Assert.Equal(3, Count("LivePlanet"));
        Stat.current_stage = 2;
        Play.Do("wait 3");
        Assert.Equal((5, 1), (Count("LivePlanet"), Count("Enemy")));
        Stat.current_stage = 5;
        Play.Do("wait 2");
        Assert.Equal(2, Count("Enemy"));
    }

    /// <summary>
    /// With the spawner held back, only these three clones exist. After 1 + 24.5 = 25.5 s, or 1275
    /// frames, none of them is expected to remain.
    /// </summary>
    [Fact]
    public void PlanetsDriftAndExpire()
    {
        Game();
        foreach (GameObject prefab in new[] { Create.WaterPlanet, Create.IronPlanet, Create.Meteorite })
            Put(prefab, 50, 50);
        Play.Do("wait 1");
        Assert.All(Engine.objects.Where(o => o.GetComponent<PlanetController>() != null), o => Assert.NotEqual(50, o.transform.position.x));
        Play.Do("wait 24.5");
        Assert.Equal(0, Engine.objects.Count(o => o.GetComponent<PlanetController>() != null));
    }

    /// <summary>
    /// Health is expected to go 100, 80, 70, 80, 90 and progress 0, 0, 10, 15, 25. The touch on the
    /// life planet uses up the one LiveNum, each touched planet leaves one explosion, and the two
    /// touches that lower health each count one impulse.
    /// </summary>
    [Fact]
    public void TouchingPlanetsHurtsHealsAndAddsProgressOnTheHud()
    {
        Game();
        Touch(Create.Meteorite);
        Assert.Equal(("80", "0%"), (Play.life.text, Play.tech.text));
        Touch(Create.IronPlanet);
        Assert.Equal(("70", "10%"), (Play.life.text, Play.tech.text));
        Touch(Create.WaterPlanet);
        Assert.Equal(("80", "15%"), (Play.life.text, Play.tech.text));
        Create.LiveNum = 1;
        Touch(Create.LivePlanet);
        Assert.Equal(("90", "25%", 0), (Play.life.text, Play.tech.text, Create.LiveNum));
        Assert.Equal(4, Engine.objects.Count(o => o.name == "Explosion(Clone)"));
        Assert.Equal(2, Stat.playerImpluse.impulses);
    }

    /// <summary>
    /// The expected arithmetic: iron's 10 damage is fully absorbed and its 10 progress drops to 10
    /// - 4 = 6. The meteorite's 20 becomes 10, giving 90, and water brings health back to 100 while
    /// its 5 progress adds only 1, giving 7.
    /// </summary>
    [Fact]
    public void ArmourAndSlowProgressTakeTheirShare()
    {
        Game();
        Stat.SlowDamage = 10;
        Stat.SlowProgress = 4;
        Touch(Create.IronPlanet);
        Assert.Equal((100, 6), (Stat.current_health, Stat.process));
        Touch(Create.Meteorite);
        Touch(Create.WaterPlanet);
        Assert.Equal((100, 7), (Stat.current_health, Stat.process));
    }

    /// <summary>
    /// The second Game rebuilds the scene inside the same test. At stage 5 the player dies and the
    /// enemy clone remains; at stage 6 the player lives and the enemy is gone. The bullet is gone
    /// in both cases.
    /// </summary>
    [Theory]
    [InlineData(5)]
    [InlineData(6)]
    public void EnemyBulletAndEnemyPlanetKillBelowStageSix(int stage)
    {
        Game();
        Stat.current_stage = stage;
        Touch(Create.EnemyPlanet.GetComponent<EnemyShoot>().EnemyBullet);
        Assert.Equal(stage < 6, !Play.player);
        Assert.Equal(0, Count("EnemyBullet"));
        Game();
        Stat.current_stage = stage;
        Touch(Create.EnemyPlanet);
        Assert.Equal(stage < 6, !Play.player);
        Assert.Equal(stage < 6 ? 1 : 0, Count("Enemy"));
    }

    /// <summary>
    /// 3.1 s is 155 frames and yields progress 1. Setting progress to 100 and running one frame
    /// moves up one stage and resets progress to 0. At stage 6 a value of 120 is expected to be
    /// held at 100, with five objects parented to the player.
    /// </summary>
    [Fact]
    public void ProgressEvolvesThroughTheStagesAndHoldsAtTheLast()
    {
        Game();
        Play.Do("wait 3.1");
        Assert.Equal(1, Stat.process);
        Stat.process = 100;
        Play.Do("wait 0.02");
        Evolution evolution = Play.player.GetComponent<Evolution>();
        // The evolve sound is a silent clip one second long, so isPlaying stays true for a second
        // of engine time.
        Assert.Equal((1, 0, "农业文明", 14f), (Stat.current_stage, Stat.process, Play.stage.text, Play.player.GetComponent<MoveByTouch>().MoveSpeed));
        Assert.Same(evolution.Diff[1], evolution.StageImage.sprite);
        Assert.True(Stat.Player.clip == Stat.PlayerAct[1] && Stat.Player.isPlaying);
        for (int stage = 2; stage <= 6; stage++)
        {
            Stat.process = 100;
            Play.Do("wait 0.02");
        }
        Stat.process = 120;
        Play.Do("wait 0.02");
        Assert.Equal((6, 100, "神级文明", 20, 5), (Stat.current_stage, Stat.process, Play.stage.text, Stat.SlowDamage, Engine.objects.Count(o => o.transform.parent == Play.player.transform)));
        Assert.Equal((Color)new Color32(55, 255, 0, 255), Play.player.GetComponent<SpriteRenderer>().color);
    }

    /// <summary>
    /// The near enemy is 10 away and the far one 17, just outside 16. The first bullet is expected
    /// after 150 to 152 frames, about 3 s.
    /// </summary>
    [Fact]
    public void EnemyTintsAndFiresAtWherePlayerWasWithinSixteen()
    {
        Game();
        GameObject near = Put(Create.EnemyPlanet, 10, 0);
        GameObject far = Put(Create.EnemyPlanet, 0, 17);
        int frames = 0;
        for (; Count("EnemyBullet") == 0; frames++) Play.Do("wait 0.02");
        Assert.InRange(frames, 150, 152);
        Play.Do("wait 0.02");
        Assert.Equal((Color)new Color32(150, 0, 255, 255), near.GetComponent<SpriteRenderer>().color);
        Assert.Equal((Color)new Color32(0, 0, 255, 255), far.GetComponent<SpriteRenderer>().color);
        // The player moves away after the shot. The bullet is expected to stay on y 0, heading for
        // the player's old place at the origin, and to miss.
        Play.player.transform.position = new Vector3(0, 5, 0);
        Play.Do("wait 0.2");
        Vector3 bullet = GameObject.FindGameObjectWithTag("EnemyBullet").transform.position;
        Assert.Equal(7.8f, bullet.x, 3);
        Assert.True(bullet.y == 0 && Play.player);
    }

    /// <summary>
    /// Health 0 kills the player on the next frame, leaving one explosion. By 2.92 s the game-over
    /// text ends the screen line, and 0.2 s later the main menu has loaded.
    /// </summary>
    [Fact]
    public void DeathShowsTheStageTextThenTheMainMenu()
    {
        Game();
        Stat.current_stage = 3;
        Stat.current_health = 0;
        Play.Do("wait 0.02");
        Assert.False(Play.player);
        Assert.Equal(1, Engine.objects.Count(o => o.name == "Explosion(Clone)"));
        Assert.EndsWith("程序猿也不是万能的", Play.Do("wait 2.9"));
        Assert.StartsWith("scene 0", Play.Do("wait 0.2"));
    }

    /// <summary>
    /// Waits of 0.1 + 0.2 + 2.6 + 0.2 add up to 3.1 s, or 155 frames. The satellite is expected to
    /// have turned 90 * 3.1 = 279 degrees, and the explosion to be destroyed between 2.9 s and 3.1
    /// s.
    /// </summary>
    [Fact]
    public void EffectsFadeRandomiseRotateAndFollow()
    {
        Game();
        GameObject explosion = Put(Stat.DieExplosion, 5, 5);
        GameObject satellite = Put(Stat.SmallPrefab, 5, 5);
        Play.Do("wait 0.1");
        Assert.InRange(explosion.GetComponent<Light>().intensity, 0.4f, 0.6f);
        Assert.InRange(explosion.GetComponent<AudioSource>().pitch, 0.9f, 1.1f);
        Assert.NotEqual(1, explosion.GetComponent<AudioSource>().pitch);
        Play.Do("wait 0.2");
        Assert.Null(explosion.GetComponent<Light>());
        Play.player.transform.position = new Vector3(10, 0, 0);
        Play.Do("wait 2.6");
        Assert.True(explosion);
        Play.Do("wait 0.2");
        Assert.False(explosion);
        Assert.Equal(90 * 3.1f, satellite.transform.eulerAngles.z, 0);
        // The camera is found as the only object carrying FollowPlayer and is expected to have
        // reached the player's x of 10 to one decimal.
        Assert.Equal(10, Engine.objects.Find(o => o.GetComponent<FollowPlayer>() != null).transform.position.x, 1);
    }
}
