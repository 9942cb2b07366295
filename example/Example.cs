// Example host doing the engine's part: builds the scenes, runs frames, reads standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Example
{
    /// <summary>
    /// Lets Call and Set reach private members as well as public ones, so scripts can keep message
    /// methods such as Update and serialized fields private.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// Only these words become held keys; Play ignores any other word unless it is help, click or a
    /// trailing number.
    /// </summary>
    static Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
    {
        ["right"] = KeyCode.RightArrow, ["left"] = KeyCode.LeftArrow, ["shift"] = KeyCode.LeftShift
    };

    /// <summary>
    /// Decides which objects Load builds and whether State reports the full game line or only the
    /// scene name.
    /// </summary>
    string scene;
    List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Public so tests can read positions and components directly.
    /// </summary>
    public GameObject player, camera, stage, panel, goal;
    SpriteRenderer[] posters;

    public Example()
    {
        Load("GameScene");
    }

    public static void Main()
    {
        var game = new Example();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(game.Play(line));
        }
    }

    // Plays a line: keys held, help, click, then frames of 1/60 s (1 if none).
    public string Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Replaced on every Play, so a key not named in the line counts as released.
        Input.held = new HashSet<KeyCode>(words.Where(keys.ContainsKey).Select(word => keys[word]));
        Input.clicked = words.Contains("click");
        if (words.Contains("help"))
        {
            // Sent once, before any frame runs, however many frames the line asks for.
            Call("help_Button");
        }
        // Only the last word counts: "right 2" runs 2 frames, "help" runs 1, and "0" runs none,
        // which makes Play a plain state read.
        int frames = int.TryParse(words.LastOrDefault(), out var count) ? count : 1;
        for (int i = 0; i < frames; i++)
        {
            Call("Update");
            if (scene == "GameScene")
            {
                // Motion comes from the host, not the scripts: velocity 5 moves the player 5/60
                // units a frame, one unit every 12 frames.
                player.transform.position.x += player.GetComponent<Rigidbody2D>().velocity.x / 60;
                if (player.transform.position.x >= goal.transform.position.x)
                {
                    // Sent on every frame the player is at or past the goal at x 40, not only on
                    // the first.
                    Call("OnTriggerEnter2D", goal.GetComponent<Collider2D>());
                }
            }
            // Keeps a click down for the first frame only, as GetMouseButtonDown expects.
            Input.clicked = false;
            if (SceneManager.requested != null)
            {
                // The new scene is built mid-loop, and any frames left run in it.
                Load(SceneManager.requested);
            }
        }
        return State();
    }

    public void Load(string name)
    {
        scene = name;
        SceneManager.requested = null;
        // Dropping the old objects stops their scripts from getting later messages.
        objects.Clear();
        if (name == "ClearScene")
        {
            Add(0, typeof(ClearClick));
        }
        else
        {
            player = Add(0, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator), typeof(PlayerController));
            player.GetComponent<PlayerController>().moveSpeed = 5;
            camera = Add(0, typeof(CameraController));
            Set(camera.GetComponent<CameraController>(), "_player", player.transform);
            // Range(-1, 3) gives -1, 0, 1, so the posters stand at x -20, 0 and 20.
            posters = Enumerable.Range(-1, 3).Select(i => Add(i * 20, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>()).ToArray();
            stage = Add(0, typeof(SpriteRenderer), typeof(IhenManager));
            var manager = stage.GetComponent<IhenManager>();
            Set(manager, "_playerObject", new[] { player, camera });
            Set(manager, "poster", posters);
            // Ten sprites named "0" to "9"; State prints the current sprite's name as the stage
            // number.
            Set(manager, "no_stage", Enumerable.Range(0, 10).Select(n => new Sprite { name = n.ToString() }).ToArray());
            panel = Add(0);
            Add(0, typeof(HelpButton)).GetComponent<HelpButton>()._helpText = panel;
            goal = Add(40, typeof(Collider2D));
            goal.tag = "Goal";
        }
        // Start goes out only after every object and field above is set, so scripts can use those
        // references there.
        Call("Start");
    }

    string State()
    {
        if (scene != "GameScene")
        {
            return scene;
        }
        var flipped = Enumerable.Range(0, posters.Length).Where(i => posters[i].flipX);
        return $"{scene} x {player.transform.position.x:0.00} velocity {player.GetComponent<Rigidbody2D>().velocity.x}"
            + $" facing {(player.GetComponent<SpriteRenderer>().flipX ? "left" : "right")}"
            + $" stage {stage.GetComponent<SpriteRenderer>().sprite.name} flipped [{string.Join(",", flipped)}]"
            + $" camera {camera.transform.position.x:0.00} help {panel.activeSelf}";
    }

    GameObject Add(float x, params Type[] types)
    {
        var added = new GameObject();
        added.transform.position.x = x;
        foreach (var type in types)
        {
            added.AddComponent(type);
        }
        objects.Add(added);
        return added;
    }

    // Sends a message to each script that has it.
    void Call(string message, params object[] args)
    {
        // The snapshot taken by ToList lets messages run even if the object list changes; scripts
        // without the method are skipped.
        foreach (var script in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
        {
            script.GetType().GetMethod(message, Members)?.Invoke(script, args);
        }
    }

    /// <summary>
    /// Throws if the type has no field of that name, since GetField then gives null.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field, Members).SetValue(target, value);
}
