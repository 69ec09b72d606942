// The example does the Unity engine's part: it builds the scenes as the editor would have wired
// them, runs the frames, and turns typed commands into key presses, contacts and button clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Objects that have already been sent Start, so Frames sends Start once per object, on the
    /// first frame it is active; destroyed objects compare equal to null and are dropped each
    /// frame.
    /// </summary>
    static readonly HashSet<GameObject> started = new();

    public static void Main()
    {
        // The loop ends at end of input or once Application.hasQuit is set, as the quit command
        // does; each command's report is printed on its own line.
        Begin();
        for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line.Trim()));
    }

    public static void Begin()
    {
        // LoadScene destroys every current object first, so each builder starts from an empty
        // scene list.
        SceneManager.scenes["MainMenu"] = () => new GameObject().AddComponent<MenuScr>();
        SceneManager.scenes["Level1"] = BuildLevel1;
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Objects are created in scene order, which is the order Frames sends Start and Update and the
    /// order Find and FindWithTag search.
    /// </summary>
    public static void BuildLevel1()
    {
        Text Label() { var label = new GameObject().AddComponent<Text>(); label.text = "0"; return label; }
        GameObject Panel() { var panel = new GameObject(); panel.SetActive(false); return panel; }
        // Platforms default to y -6; with x 0, 5, 10 and 15 they sit 5 apart.
        GameObject Thing(string tag, float x, float y = -6) => new GameObject { tag = tag, transform = { position = new(x, y) } };
        Text distance = Label(), coins = Label();
        var losePanel = Panel();
        var lose = losePanel.AddComponent<LoseScripts>();
        (lose.txtDis, lose.txtCoin, lose.txtFinalDis, lose.txtFinalCoin) = (distance, coins, Label(), Label());
        new GameObject().AddComponent<PauseScr>().pausePanel = Panel();
        var body = new GameObject();
        body.AddComponent<Animator>();
        body.AddComponent<Rigidbody2D>();
        var player = body.AddComponent<CharJump>();
        (player.jumpHeight, player.txtDis, player.txtCoin, player.losePanel) = (8, distance, coins, losePanel);
        player.bloodSlider = new GameObject().AddComponent<Slider>();
        player.bloodSlider.value = 100;
        var background = new GameObject();
        background.AddComponent<Renderer>();
        background.AddComponent<BgScroll>();
        var walls = new GameObject().AddComponent<WallMove>();
        walls.txtScore = distance; // the distance label, as WallMove's comment says
        (walls.wall0, walls.wall1, walls.wall2, walls.wall3) = (Thing("Walls", 0), Thing("Walls", 5), Thing("Walls", 10), Thing("Walls", 15));
        // The prefabs are assets, not objects of the scene.
        walls.wallArray = new[] { Thing("Walls", 0), Thing("Walls", 0), Thing("Walls", 0) };
        GameObject.scene.RemoveAll(walls.wallArray.Contains);
        // Three coins at x 4, 8 and 12, y -4.
        for (int x = 4; x <= 12; x += 4) Thing("Coin", x, -4);
        Thing("Die", 20, -8);
    }

    // Frames of 1/60 s on active objects: Start once before any Update or click, contacts, Update.
    public static void Frames(int count, Action contacts = null)
    {
        // Start is sent before the count check, so Frames(0) only starts newly active objects.
        // Frames(2) sends Start three times and Update twice. With timeScale 1, deltaTime is 1/60;
        // with timeScale 0 it is 0.
        for (int i = 0; ; i++)
        {
            started.RemoveWhere(g => g == null);
            // The snapshot is taken before Start, so objects created or activated during this
            // frame wait for the next one.
            var active = GameObject.scene.Where(g => g.activeSelf).ToList();
            foreach (var g in active) if (started.Add(g)) g.SendMessage("Start");
            if (i >= count) return;
            Time.deltaTime = Time.timeScale / 60;
            contacts?.Invoke();
            // Contacts happen only in the first frame, before its Updates.
            contacts = null;
            foreach (var g in active) g.SendMessage("Update");
            // Keys are cleared after Update, so a press counts for one frame only.
            Input.keysDown.Clear();
        }
    }

    /// <summary>
    /// Inactive objects are searched too, which is how the hidden lose panel's component is found;
    /// the result is null if no object has one.
    /// </summary>
    public static T Find<T>() where T : Component => GameObject.scene.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c is not null);

    /// <summary>
    /// Joins the set flags, for example "jump1", or gives an empty string if none is set.
    /// </summary>
    public static string Flags(Animator animator) => string.Join("+", new[] { "run", "jump1", "jump2" }.Where(animator.GetBool));

    // In the next frame the player touches the first active object with that tag.
    static void Touch(string tag) => Frames(1, () =>
    {
        // If no active object has the tag, the frame still runs, without contact.
        if (GameObject.FindWithTag(tag) is GameObject thing)
            Find<CharJump>()?.gameObject.SendMessage(tag == "Die" ? "OnCollisionEnter2D" : "OnTriggerEnter2D",
                tag == "Die" ? new Collision2D { gameObject = thing } : new Collider2D { gameObject = thing });
    });

    public static string Run(string command)
    {
        var (lose, pause) = (Find<LoseScripts>(), Find<PauseScr>());
        // Read before the command runs, so restart and menu use the lose panel's handlers while it
        // is shown and the pause handlers otherwise.
        bool losing = lose?.gameObject.activeSelf == true;
        switch (command)
        {
            case "start": Find<MenuScr>()?.StartGame(); break;
            case "quit": if (Find<MenuScr>() is MenuScr menu) menu.QuitGame(); else Application.Quit(); break;
            // Space is down in the first frame only; the second frame runs without it.
            case "jump": Input.keysDown.Add(KeyCode.Space); Frames(2); break;
            case "land": Touch("Walls"); break;
            case "coin": Touch("Coin"); break;
            case "fall": Touch("Die"); break;
            case "pause": pause?.PauseGame(); break;
            case "continue": pause?.ContGame(); break;
            case "restart": if (losing) lose.RestartGame(); else pause?.RestartGame(); break;
            case "menu": if (losing) lose.MainMenu(); else pause?.MainMenu(); break;
            default:
                // A number runs that many frames, for example 60 for one second at timeScale 1.
                if (!int.TryParse(command, out int count)) return $"unknown command: {command}";
                Frames(count);
                break;
        }
        // Starts the objects of a scene the command just loaded before the report reads them.
        Frames(0);
        (var player, lose, pause) = (Find<CharJump>(), Find<LoseScripts>(), Find<PauseScr>());
        // Without a player the menu scene is current, so only the scene and timeScale are
        // reported.
        if (player == null) return $"{SceneManager.activeScene} time {Time.timeScale}";
        var walls = Find<WallMove>();
        // Recycled platforms are destroyed, and a destroyed object compares equal to null, so it
        // shows as "gone".
        string Position(GameObject wall) => wall != null ? $"{wall.transform.position.x:0.##},{wall.transform.position.y}" : "gone";
        return $"Level1 distance {player.txtDis.text} coins {player.txtCoin.text} blood {player.bloodSlider.value}" +
            $" {Flags(player.GetComponent<Animator>())} time {Time.timeScale}" +
            $" walls {string.Join(" ", new[] { walls.wall0, walls.wall1, walls.wall2, walls.wall3 }.Select(Position))}" +
            $" bg {Find<BgScroll>().GetComponent<Renderer>().material.mainTextureOffset.x:0.###}" +
            $" lose shown {lose.gameObject.activeSelf} pause shown {pause.pausePanel.activeSelf} final {lose.txtFinalDis.text}/{lose.txtFinalCoin.text}";
    }
}
