// examples/Play plays the engine's part: it builds each scene in code with the real classes of src/, wired
// as the editor would wire them (blank placeholders for art and sound), runs the frames and passes on clicks
// and touches typed on standard input, one command a line, and prints what the screen shows after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cinemachine;
using EpicToonFX;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The optional first argument picks the joystick class that the scenes build and is read
// case-insensitively, so "dynamic" works. A name that is not a JoystickType makes Enum.Parse throw
// before anything runs.
Play.Open(args.Length > 0 ? Enum.Parse<JoystickType>(args[0], true) : JoystickType.Fixed);
// Open has built the main menu without running a frame, so the first line printed is only its
// scene name.
Console.WriteLine(Play.Screen());
string line;
// hasQuit is checked before each read. After a command that quits, such as click Quit in the
// tests, its screen is still printed and no further line is read; end of input also ends the loop.
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
    Console.WriteLine(Play.Do(line));

/// <summary>
/// The scene builders below refill these fields each time Engine loads their scene, and Screen and
/// the tests read them. A field keeps pointing at the previous scene's objects until a builder
/// replaces it.
/// </summary>
public static class Play
{
    /// <summary>
    /// DemoScene and GameScene read this whenever they are built, so it must be set before
    /// Engine.Load, as Open does.
    /// </summary>
    public static JoystickType joystickType;
    // The current scene's buttons by the method they call, and what the screen line reads.
    public static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    /// <summary>
    /// Menu scenes leave this field alone. After a load the old joystick's components are marked
    /// destroyed, so it tests false and touch commands answer that there is no joystick.
    /// </summary>
    public static Joystick joystick;
    public static GameObject background, player;
    public static Text life, tech, stage, gameOver;
    public static Rigidbody body;

    /// <summary>
    /// The array order gives the build indices used by SceneManager.LoadScene and the scene
    /// command, and the numbers that Screen prints. It must be assigned before Load calls into it.
    /// </summary>
    public static void Open(JoystickType type)
    {
        joystickType = type;
        Engine.scenes = new Action[] { MainMenuScene, GameScene, TutorialScene, DemoScene };
        Engine.Load(0);
    }

    public static string Do(string line)
    {
        // Runs of spaces are skipped, so "click  Teach" works. An empty line gives the empty
        // command and falls through to the refusal.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = word.Length > 0 ? word[0] : "";
        if (command == "click" && word.Length == 2)
        {
            // Only the current scene's buttons are in the table, so naming another scene's button
            // runs no frame and changes nothing.
            if (!buttons.TryGetValue(word[1], out Action press)) return "no button calls " + word[1] + " here";
            // A press that loads a scene only records the index; the load happens at the end of
            // the next frame.
            press();
            Engine.Step();// the frame that loads a scene, then one that draws it
            Engine.Step();
        }
        else if (command == "touch" || command == "drag" || command == "release")
        {
            if (!joystick) return "no joystick here";
            // Pointer commands run no frame. The axes change at once and show in the screen line,
            // but nothing moves until a wait. release takes no coordinates and ignores any extra
            // words.
            if (command == "release") joystick.OnPointerUp(new PointerEventData());
            else if (word.Length != 3 || !float.TryParse(word[1], out float x) || !float.TryParse(word[2], out float y)) return "not a command: " + line;
            else if (command == "touch") joystick.OnPointerDown(new PointerEventData { position = new Vector2(x, y) });
            else joystick.OnDrag(new PointerEventData { position = new Vector2(x, y) });
        }
        else if (command == "wait" && word.Length == 2 && float.TryParse(word[1], out float seconds))
            for (int frame = (int)Math.Round(seconds / Time.fixedDeltaTime); frame > 0; frame--) Engine.Step();
        else if (command == "scene" && word.Length == 2 && int.TryParse(word[1], out int index) && index >= 0 && index < Engine.scenes.Length)
        {
            // This loads directly, skipping the menus, then runs one frame so the new scripts have
            // started before the screen is read.
            Engine.Load(index);
            Engine.Step();
        }
        else
            return "not a command: " + line;
        // By the time this returns, wait 1 has run round(1 / 0.02) = 50 frames. wait 0.01 gives
        // 0.5, which Math.Round takes to the even 0, so no frame runs.
        return Screen();
    }

    public static string Screen()
    {
        // The menus show nothing beyond their scene number.
        if (Engine.sceneIndex == 0) return "scene 0: main menu";
        if (Engine.sceneIndex == 2) return "scene 2: tutorial";
        // Only scenes 1 and 3 set joystick and background, so this line depends on the index
        // checks above. Invariant formatting keeps a dot as the decimal point in any culture.
        string input = FormattableString.Invariant($"joystick ({joystick.Horizontal:0.00}, {joystick.Vertical:0.00})")
            + (background.activeSelf ? " background at " + At(background.transform.position) : " background hidden");
        if (Engine.sceneIndex == 3) return "scene 3: joystick demo | " + input + " | body " + At(body.transform.position);
        // After the player is destroyed the field still refers to it, so its last position is
        // still printed.
        string screen = "scene 1: game | health " + life.text + " | progress " + tech.text + " | " + stage.text + " | player " + At(player.transform.position) + " | " + input + " |";
        // Counts cover every scene object with the tag, hidden ones included. Templates are not in
        // Engine.objects, so only placed clones count.
        foreach (string tag in new[] { "WaterPlanet", "IronPlanet", "LivePlanet", "Meteorite", "Enemy", "EnemyBullet" })
            screen += " " + tag + " " + Engine.objects.Count(o => o.tag == tag);
        // The game-over part is added only once something sets the text, since a Text starts
        // empty.
        return gameOver.text == "" ? screen : screen + " | " + gameOver.text;
    }

    static string At(Vector3 p)
    {
        // Prints one decimal in invariant culture, for example (0.6, 0.0, 0.0).
        return FormattableString.Invariant($"({p.x:0.0}, {p.y:0.0}, {p.z:0.0})");
    }

    static void MainMenuScene()
    {
        // Each builder clears the table first, so only its own scene's buttons can be clicked.
        buttons.Clear();
        // The delegates are bound to this new component, so they act on the scene being built.
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        buttons["EnterGame"] = menu.EnterGame;
        buttons["Teach"] = menu.Teach;
        buttons["Quit"] = menu.Quit;
    }

    static void TutorialScene()
    {
        buttons.Clear();
        buttons["Back"] = new GameObject("TeachMenu").AddComponent<TeachMenu>().Back;
    }

    static void DemoScene()
    {
        buttons.Clear();
        // The mode is set before the first frame runs Start, which reads it to decide whether the
        // background starts visible.
        VariableJoystick variable = MakeJoystick<VariableJoystick>();
        variable.joystickType = joystickType;
        joystick = variable;
        // The object is named Player but left Untagged. Its Rigidbody is the body that Screen
        // prints, moved each frame by its velocity.
        GameObject cube = new GameObject("Player");
        body = cube.AddComponent<Rigidbody>();
        JoystickPlayerExample example = cube.AddComponent<JoystickPlayerExample>();
        example.speed = 10;
        example.variableJoystick = variable;
        example.rb = body;
    }

    static void GameScene()
    {
        buttons.Clear();
        var clips = new[] { new AudioClip(), new AudioClip(), new AudioClip() };// hurt, evolve, heal
        // One explosion template serves every planet and both of the player's death effects. Each
        // clone gets copies of all five components.
        GameObject explosion = Prefab("Explosion", "Untagged");
        explosion.AddComponent<PrefabDestory>();
        explosion.AddComponent<Light>();
        explosion.AddComponent<ETFXLightFade>();
        explosion.AddComponent<AudioSource>();
        explosion.AddComponent<ETFXPitchRandomizer>();
        // Planet gives each template a tag equal to its name, and Screen and the tests count by
        // that tag.
        GameObject water = Planet("WaterPlanet");
        water.AddComponent<WaterPlanet>().Explosion = explosion;
        GameObject iron = Planet("IronPlanet");
        iron.AddComponent<IronPlanet>().Explosion = explosion;
        GameObject meteorite = Planet("Meteorite");
        meteorite.AddComponent<Meteorite>().Explosion = explosion;
        GameObject live = Planet("LivePlanet");
        live.AddComponent<LivePlanet>().Explosion = explosion;
        GameObject bullet = Prefab("EnemyBullet", "EnemyBullet");
        bullet.AddComponent<EnemyBullet>();
        // The bullet's radius is 0.3 and the enemy's 1.5. Planets and the player keep the default
        // 0.5, so the player and a bullet touch when their centres are less than 0.8 apart.
        bullet.AddComponent<CircleCollider2D>().radius = 0.3f;
        GameObject enemy = Prefab("EnemyPlanet", "Enemy");
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<EnemyShoot>().EnemyBullet = bullet;
        enemy.AddComponent<CircleCollider2D>().radius = 1.5f;
        GameObject satellite = Prefab("Satellite", "Untagged");
        satellite.AddComponent<ETFXRotation>().rotateVector = new Vector3(0, 0, 90);
        GameObject star = Prefab("Star", "Untagged");

        // The game scene uses the concrete class for the mode; VariableJoystick appears only in
        // the demo scene.
        joystick = joystickType == JoystickType.Floating ? MakeJoystick<FloatingJoystick>()
            : joystickType == JoystickType.Dynamic ? MakeJoystick<DynamicJoystick>() : (Joystick)MakeJoystick<FixedJoystick>();
        stage = new GameObject("Stage").AddComponent<Text>();
        gameOver = new GameObject("GameOver").AddComponent<Text>();
        // GameOver sits on the same object as the game-over Text and is given that object as its
        // UI.
        GameOver over = gameOver.gameObject.AddComponent<GameOver>();
        over.GameOverUI = gameOver.gameObject;

        // The object is tagged Player, as in the editor, and its collider keeps the default
        // radius.
        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<CircleCollider2D>();
        Player_Stat stat = player.AddComponent<Player_Stat>();
        stat.GameOverUI = over.gameObject;
        stat.DieExplosion = explosion;
        stat.DieExplosion_1 = explosion;
        stat.StarFlogPrefab = star;
        stat.SmallPrefab = satellite;
        stat.Player = player.AddComponent<AudioSource>();
        stat.PlayerAct = clips;
        stat.playerImpluse = player.AddComponent<CinemachineImpulseSource>();
        player.AddComponent<Player_act>();
        player.AddComponent<MoveByTouch>().joystick = joystick;
        Evolution evolution = player.AddComponent<Evolution>();
        evolution.Stage = stage;
        evolution.StageImage = new GameObject("StageImage").AddComponent<Image>();
        // Seven blank sprites, indices 0 to 6, one for each stage the tests reach.
        evolution.Diff = Enumerable.Range(0, 7).Select(i => new Sprite()).ToArray();
        evolution.EvoUI(0);// the stage text and image that the editor shows at the start

        life = new GameObject("Life").AddComponent<Text>();
        Life lifeHud = life.gameObject.AddComponent<Life>();
        lifeHud.Player = player;
        lifeHud.text = life;
        tech = new GameObject("Tech").AddComponent<Text>();
        Tech techHud = tech.gameObject.AddComponent<Tech>();
        techHud.Player = player;
        techHud.text = tech;
        buttons["Back"] = new GameObject("BackButton").AddComponent<BackToMain>().Back;
        new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<FollowPlayer>();

        // The spawner is tagged GameManager, which is how the tests find it. It is built last,
        // once every template and the player exist.
        CreateThing create = new GameObject("GameManager") { tag = "GameManager" }.AddComponent<CreateThing>();
        create.Player = player;
        create.WaterPlanet = water;
        create.IronPlanet = iron;
        create.Meteorite = meteorite;
        create.LivePlanet = live;
        create.EnemyPlanet = enemy;
    }

    /// <summary>
    /// The GameObject constructor adds every new object to the scene, so a template is taken out
    /// again. It then runs no frames, triggers nothing, is not counted and is not found by tag. It
    /// is not marked destroyed, so it still tests true, and the clones Instantiate makes go back
    /// into Engine.objects.
    /// </summary>
    static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = new GameObject(name) { tag = tag };
        Engine.objects.Remove(prefab);
        return prefab;
    }

    static GameObject Planet(string tag)
    {
        GameObject planet = Prefab(tag, tag);
        planet.AddComponent<PlanetController>();
        planet.AddComponent<CircleCollider2D>();
        return planet;
    }

    // The joystick's rect at the screen's corner; its background (200 by 200) at (200, 200), the handle inside it.
    static T MakeJoystick<T>() where T : Joystick, new()
    {
        GameObject area = new GameObject("Joystick");
        area.AddComponent<RectTransform>();
        background = new GameObject("Background");
        RectTransform rect = background.AddComponent<RectTransform>();
        rect.parent = area.transform;
        rect.sizeDelta = new Vector2(200, 200);
        rect.anchoredPosition = new Vector2(200, 200);
        RectTransform handle = new GameObject("Handle").AddComponent<RectTransform>();
        // The handle is parented after the background is placed. With the Transform of stubs/Unity
        // it keeps world (0, 0), which is a local position of (-200, -200).
        handle.parent = rect;
        handle.sizeDelta = new Vector2(100, 100);
        // The component goes on the outer object after its rects exist, and its Start waits for
        // the next frame. Play.background is left pointing at this joystick's background.
        T made = area.AddComponent<T>();
        // The editor sets the joystick's serialized fields.
        typeof(Joystick).GetField("background", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(made, rect);
        // If these private fields are renamed in Joystick, GetField returns null and this line
        // throws a NullReferenceException.
        typeof(Joystick).GetField("handle", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(made, handle);
        return made;
    }
}
