// The host's part, not the engine: builds the game's scene in code from the real scripts, with blank objects
// and their fields set as the Unity scene sets them, runs frames through the engine stand-in and turns typed
// lines into what a player does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds the player, the quit flag that Main and the frames command check, and two tables the
/// constructor fills: objects waiting to be switched on, and one component per script type for
/// click.
/// </summary>
public class Host
{
    public readonly GameObject player;
    public bool quit;
    readonly List<GameObject> pending = new List<GameObject>();
    readonly Dictionary<string, Component> targets = new Dictionary<string, Component>();

    /// <summary>
    /// Reads commands from standard input until quit is set or the input ends; a failing command
    /// prints its message and the loop goes on with the next line.
    /// </summary>
    public static void Main()
    {
        var host = new Host();
        string line;
        while (!host.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                host.Do(line);
            }
            catch (Exception e)
            {
                // A method reached through click comes back wrapped by reflection, so the inner
                // exception holds the game's own message.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    /// <summary>Loads the scene into an empty world; objects are switched on once their fields are set.</summary>
    public Host()
    {
        // The object list is static, so a second Host would otherwise also see and run the objects
        // of the first.
        GameObject.all.Clear();
        // A game script calling Application.Quit sets quit, which ends Main's loop and cuts a
        // frames run short.
        Application.quitting += () => quit = true;

        // Obj builds each object switched off, so components added here get no Awake or OnEnable
        // until the loop at the end of this constructor turns the object on, with every field
        // already set.
        GameObject manager = Obj("GameManager");
        Add<GameManager>(manager);
        Add<GameData>(manager);
        Add<SoundManager>(manager);
        MusicPlay music = Add<MusicPlay>(manager);
        // Show lists playing sounds by object name, so these four children are what appears after
        // "sounds:".
        music.mainBackSound = Add<AudioSource>(Obj("mainBack", manager.transform));
        music.gameBackSound = Add<AudioSource>(Obj("gameBack", manager.transform));
        music.jumpSound = Add<AudioSource>(Obj("jump", manager.transform));
        music.coinSound = Add<AudioSource>(Obj("coin", manager.transform));

        UIManager ui = Add<UIManager>(manager);
        ui.LoginPanel = Obj("LoginPanel", on: false);
        // Login's progress bar; Show prints its value with two decimals, such as bar=0.50.
        Add<Login>(ui.LoginPanel).Level = Add<UIProgressBar>(Obj("bar", ui.LoginPanel.transform));
        ui.startPanel = Obj("startPanel", on: false);
        StartPanel start = Add<StartPanel>(ui.startPanel);
        start.soundOpen = Add<UISprite>(Obj("soundOpen", ui.startPanel.transform));
        start.soundClose = Add<UISprite>(Obj("soundClose", ui.startPanel.transform, on: false));

        GameObject camera1 = Obj("camera1", y: -100);
        ui.chooseRolePanel = Obj("chooseRolePanel", on: false);
        ChooseRolePanel roles = Add<ChooseRolePanel>(ui.chooseRolePanel);
        roles.myMoney = Label("money", ui.chooseRolePanel);
        roles.unlockCost = Label("cost", ui.chooseRolePanel);
        roles.go = Add<UIButton>(Obj("go", ui.chooseRolePanel.transform));
        roles.camera1 = camera1;
        roles.Gamedata = manager;
        // Three costs, as many as the roles the loop below adds.
        roles.roleCost = new List<int> { 0, 100, 200 };
        roles.roles = new List<GameObject>();
        roles.cameraPosition = new List<GameObject>();
        // For i = 2 this makes role2 at x 20, y -100, tagged man2, and roleView2 at the same spot;
        // the levels below use y -200 instead.
        for (int i = 1; i <= 3; i++)
        {
            roles.roles.Add(Obj("role" + i, null, 10 * i, -100, "man" + i));
            roles.cameraPosition.Add(Obj("roleView" + i, null, 10 * i, -100));
        }

        ui.chooseScecePanel = Obj("chooseScecePanel", on: false);
        ChooseScenePanel levels = Add<ChooseScenePanel>(ui.chooseScecePanel);
        levels.myMoney = Label("money", ui.chooseScecePanel);
        levels.unlockCost = Label("cost", ui.chooseScecePanel);
        levels.go = Add<UIButton>(Obj("go", ui.chooseScecePanel.transform));
        levels.camera1 = camera1;
        levels.sceneCost = new List<int> { 0, 100, 200, 300 };
        levels.scenes = new List<GameObject>();
        levels.cameraPosition = new List<GameObject>();
        levels.gameScene = new List<GameObject>();
        for (int i = 1; i <= 4; i++)
        {
            levels.scenes.Add(Obj("level" + i, null, 10 * i, -200, "level" + i));
            levels.cameraPosition.Add(Obj("levelView" + i, null, 10 * i, -200));
            // Only gameScene1 starts on; the other three are built off.
            levels.gameScene.Add(Obj("gameScene" + i, on: i == 1));
        }

        ui.gamePanel = Obj("gamePanel", on: false);
        GamePanel game = Add<GamePanel>(ui.gamePanel);
        game.money = Label("money", ui.gamePanel);
        game.score = Label("score", ui.gamePanel);
        ui.pausePanel = Obj("pausePanel", on: false);
        PausePanel pause = Add<PausePanel>(ui.pausePanel);
        pause.money = Label("money", ui.pausePanel);
        pause.score = Label("score", ui.pausePanel);
        ui.gameOverPanel = Obj("gameOverPanel", on: false);
        GameOverPanel over = Add<GameOverPanel>(ui.gameOverPanel);
        over.score = Label("score", ui.gameOverPanel);
        over.record = Label("record", ui.gameOverPanel);
        ui.scorePanel = Obj("scorePanel", on: false);
        ScorePanel table = Add<ScorePanel>(ui.scorePanel);
        table.score1 = Label("score1", ui.scorePanel);
        table.score2 = Label("score2", ui.scorePanel);
        table.score3 = Label("score3", ui.scorePanel);
        ui.exitPanel = Obj("exitPanel", on: false);
        Add<ExitPanel>(ui.exitPanel);

        // The player carries a Collider and the tag player, and Touch measures from its position.
        player = Trigger("player", null, 0, 0, "player");
        RoleAction role = Add<RoleAction>(player);
        Add<RoleControl>(player);
        role.jumpSpeed = 0.6f;
        role.downSpeed = 0.015f;
        role.horizontalSpeed = 0.1f;
        role.life = new[] { 1, 2, 3 };
        role.playParent = Obj("playParent", y: -500).transform;
        role.models = new GameObject[3];
        // Each model is built off under playParent with its own Animation; the assignment inside
        // the call stores it in models before the component is added.
        for (int i = 0; i < 3; i++)
            Add<Animation>(role.models[i] = Obj("man" + (i + 1), role.playParent, 0, 0, "man" + (i + 1), false));
        role.firstPostion = Obj("firstPosition", y: 1).transform;
        role.scene0 = Obj("scene0");
        Add<Scene0False>(Trigger("scene0Trigger", role.scene0.transform, 0, 0));
        role.myCamera = Obj("camera");
        Add<CameraMove>(role.myCamera).player = player;
        role.cameraFirstPosition = Obj("cameraPosition").transform;
        role.myDeadBox = Trigger("deadBox", null, 0, 0);
        DeadBox deadBox = Add<DeadBox>(role.myDeadBox);
        deadBox.player = player;
        deadBox.positionOfPlayer = 10;
        role.deadBoxFirstPosition = Obj("deadBoxPosition", y: -10).transform;
        role.particleRun = Obj("particleRun", player.transform);
        // The two walls stand 18 units apart, at x -9 and 9, level with the player's start.
        Add<WallLeft>(Trigger("wallLeft", null, -9, 0));
        Add<WallRight>(Trigger("wallRight", null, 9, 0));
        GameObject aniTest = Obj("aniTest");
        Add<RoleAniTest>(aniTest).ani = Add<Animation>(aniTest);

        SceneManager scenes = Add<SceneManager>(Obj("SceneManager"));
        scenes.sceneCount = 3;
        scenes.SceneKind = 4;
        // The loop below adds tags and prefabs in step, so sceneTagList[k] is the tag of
        // prefabs[k]: i = 2 with part b gives level2b at index 3, and the eight pieces fill
        // indexes 0 to 7.
        scenes.sceneTagList = new List<string>();
        scenes.rewardTagList = new List<string> { "reward" };
        var prefabs = new List<GameObject>();
        for (int i = 1; i <= 4; i++)
            foreach (string part in new[] { "a", "b" })
            {
                scenes.sceneTagList.Add("level" + i + part);
                prefabs.Add(Piece("level" + i + part));
            }
        // The reward piece is a full Piece tagged reward, as rewardTagList names it, with the zone
        // at y 2, zoneEnd at y 9 and triggers tagged end and start at those two heights; it sits
        // at index 8 of the prefabs.
        GameObject reward = Piece("reward");
        GameObject zone = Trigger("zone", reward.transform, 0, 2);
        ParticleStart bounce = Add<ParticleStart>(zone);
        bounce.wudiInitPosition = Obj("wudiPosition", zone.transform, 0, 1).transform;
        bounce.wudi = Trigger("wudi", zone.transform, 0, 1);
        Add<acclerate>(bounce.wudi).roundSpeed = 90;
        Add<AcclerateHit>(bounce.wudi).player = player;
        Add<ParticleStartEnd>(Trigger("zoneEnd", reward.transform, 0, 9)).end = zone;
        Trigger("endMark", reward.transform, 0, 2, "end");
        Trigger("startMark", reward.transform, 0, 9, "start");
        prefabs.Add(reward);
        // The coin effect is built off, tagged particle_coins, and ends the prefab list at index
        // 9.
        GameObject coinEffect = Obj("coinEffect", null, 0, 0, "particle_coins", false);
        Add<Particle_Coin>(coinEffect);
        prefabs.Add(coinEffect);

        ObjectInit pool = Add<ObjectInit>(Obj("ObjectInit"));
        // Ten templates in all: eight level pieces, the reward piece and the coin effect.
        pool.allPreFab = prefabs.ToArray();
        pool.initCountPrefab = 2;
        pool.initPosition = Obj("poolPosition", y: -1000).transform;
        pool.parentTsform = Obj("pool").transform;

        // Objects turn on in the order they were made. A child made on under an off parent, such
        // as bar under LoginPanel, is marked active here but gets Awake only when its parent turns
        // on.
        foreach (GameObject go in pending)
            go.SetActive(true);
    }

    /// <summary>A level piece: "start" on top, where the next piece goes, "end" at its foot, the trigger that
    /// builds on, an item and a rock.</summary>
    GameObject Piece(string tag)
    {
        // The piece itself stays off as a template, while its children, made on, are marked active
        // at the end of the constructor, so a copy of the piece has them ready once the copy turns
        // on.
        GameObject piece = Obj(tag, null, 0, 0, tag, false);
        SceneControl control = Add<SceneControl>(piece);
        control.probablity = 50;
        // Heights within a piece: end at 0, items at 3, the goOn trigger at 5, the rock at 7 (x 2)
        // and start at 10.
        control.start = Obj("start", piece.transform, y: 10).transform;
        control.end = Obj("end", piece.transform).transform;
        Add<GoOnSence>(Trigger("goOn", piece.transform, 0, 5));
        GameObject holder = Obj("items", piece.transform, 0, 3);
        GameObject item = Trigger("item", holder.transform, 0, 0);
        Add<ItemShowProbablity>(holder).coin = item;
        Add<ItemTrigger>(item);
        ItemMove itemMove = Add<ItemMove>(item);
        itemMove.timeScale = 2;
        itemMove.canMoveProbablity = 100;
        Add<ItemTurn>(item).timescale = 10;
        GameObject rock = Trigger("rock", piece.transform, 2, 7);
        Add<TriggerOnRock>(rock);
        RockMove rockMove = Add<RockMove>(rock);
        rockMove.timeScale = 2;
        rockMove.canMoveProbablity = 100;
        return piece;
    }

    /// <summary>
    /// Switching off first keeps Awake and OnEnable from running yet. The position is set after the
    /// parent because the parent setter keeps the world position, so x and y end up relative to the
    /// parent.
    /// </summary>
    GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged", bool on = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(false);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        if (on)
            pending.Add(go);
        return go;
    }

    /// <summary>
    /// Trigger objects are always made on; the Collider is what Touch passes to OnTriggerEnter on
    /// each side.
    /// </summary>
    GameObject Trigger(string name, Transform parent, float x, float y, string tag = "Untagged")
    {
        GameObject go = Obj(name, parent, x, y, tag);
        go.AddComponent<Collider>();
        return go;
    }

    UILabel Label(string name, GameObject panel) => Add<UILabel>(Obj(name, panel.transform));

    /// <summary>
    /// TryAdd keeps the first component of each type name, so click AudioSource.Play reaches
    /// mainBack's source and never one added later.
    /// </summary>
    T Add<T>(GameObject go) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        targets.TryAdd(typeof(T).Name, c);
        return c;
    }

    /// <summary>Runs one typed line.</summary>
    public void Do(string line)
    {
        // The line splits once at the first space: "click Login.Show" gives the command click and
        // the argument Login.Show; a blank line leaves the empty command, which does nothing.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "frames":
                // A count of zero or less runs no frame; text that is not a whole number throws,
                // and Main prints the error.
                for (int i = int.Parse(arg); i > 0 && !quit; i--)
                    MonoBehaviour.Frame();
                break;
            case "click":
                // The argument is TypeName.Method, and the method must be public and take no
                // parameters. An unknown type throws a missing-key error, and an unknown method
                // leaves GetMethod null, so the call fails.
                string[] call = arg.Split('.');
                Component target = targets[call[0]];
                target.GetType().GetMethod(call[1]).Invoke(target, null);
                break;
            case "tilt":
                // Only the x tilt is set, read with a point as the decimal mark, as in tilt -0.5;
                // it holds for every later frame until the next tilt.
                Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0, 0);
                break;
            case "key":
                // Names match in any case, so key a presses A; the next frame clears it, so each
                // key command counts for one frame.
                Input.keysDown.Add(Enum.Parse<KeyCode>(arg, true));
                break;
            case "touch":
                Touch(arg);
                break;
            case "show":
                Console.Write(Show());
                break;
            case "quit":
                quit = true;
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>The trigger contact between the player and the nearest active object of that name.</summary>
    void Touch(string name)
    {
        // Squared distance orders the same as distance, so no root is taken. Only objects active
        // in the hierarchy count, which leaves switched-off templates out.
        Vector3 at = player.transform.position;
        GameObject other = GameObject.all.Where(g => g.name == name && g.activeInHierarchy)
            .OrderBy(g => Distance(g.transform.position - at)).FirstOrDefault();
        if (other == null)
        {
            Console.WriteLine("nothing named " + name + " is there");
            return;
        }
        // Both sides get OnTriggerEnter, the other object first; if the other object has no
        // Collider, the player's scripts receive null.
        other.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        player.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
    }

    static float Distance(Vector3 d) => d.x * d.x + d.y * d.y + d.z * d.z;

    /// <summary>The panels on screen with what shows on them, the sounds playing and the player's height.</summary>
    public string Show()
    {
        var text = new StringBuilder();
        // Every public GameObject field of UIManager is read from UIManager.self, such as the
        // panels set in the constructor; only those active in the hierarchy print, each on its own
        // line.
        foreach (GameObject panel in typeof(UIManager).GetFields().Select(f => f.GetValue(UIManager.self)).OfType<GameObject>())
        {
            if (!panel.activeInHierarchy)
                continue;
            text.Append("[" + panel.name + "]");
            // Direct children that are switched on follow the panel name: a label adds =text, a
            // progress bar adds =value to two decimals, and anything else adds only its name, as
            // in [startPanel] soundOpen.
            foreach (GameObject part in GameObject.all.Where(g => g.transform.parent == panel.transform && g.activeSelf))
            {
                UILabel label = part.GetComponent<UILabel>();
                UIProgressBar bar = part.GetComponent<UIProgressBar>();
                text.Append(" " + part.name + (label != null ? "=" + label.text : bar != null ? "=" + bar.value.ToString("0.00", CultureInfo.InvariantCulture) : ""));
            }
            text.AppendLine();
        }
        // A source counts while Play has run with no Stop after it.
        text.AppendLine("sounds: " + string.Join(" ", GameObject.all.Where(g => g.GetComponent<AudioSource>()?.isPlaying == true).Select(g => g.name)));
        text.AppendLine("height: " + player.transform.position.y.ToString("0.00", CultureInfo.InvariantCulture));
        return text.ToString();
    }
}
