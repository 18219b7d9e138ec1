// The host's part, played by Unity in the real game: it holds the level scene's objects as the scene
// would, and drives each frame (Start once, the mouse messages, Update, OnGUI) on the stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public const float FrameTime = 0.02f;
    private static readonly HashSet<GameObject> started = new HashSet<GameObject>();
    private static GameObject pressed;
    private static bool leftHeld;
    private static LevelTimer timer;

    // Clicks a button whose script sits on a canvas and returns the scene it loads.
    public static string Press<T>(Action<T> click) where T : MonoBehaviour, new()
    {
        click(new GameObject("Canvas").AddComponent<T>());
        return SceneManager.loaded.Last();
    }

    public static LevelTimer LoadLevel()
    {
        SceneManager.LoadScene("Level");
        Input.touches = new Touch[0];
        leftHeld = false;
        timer = new GameObject("TimerHolder").AddComponent<LevelTimer>();
        new GameObject("Score").AddComponent<Text>();
        var timeLeft = new GameObject("TimeLeft");
        timeLeft.AddComponent<Text>();
        timeLeft.AddComponent<DisplayTimer>();
        var sound = new GameObject("Sound");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<Sound>();
        var square = new GameObject("Square");
        square.transform.parent = new GameObject("Bomb") { tag = "Bomb" }.transform;
        square.AddComponent<SpriteRenderer>();
        square.AddComponent<SquareManager>();
        foreach (var (name, x) in new[] { ("Block1", 0f), ("Block2", 3f) })
        {
            var block = new GameObject(name) { tag = "BuildingPart" };
            block.transform.position = new Vector3(x, 0, 0);
            block.AddComponent<BoxCollider>();
            var body = block.AddComponent<Rigidbody2D>();
            body.simulated = false;
            body.gravityScale = 0;
            block.AddComponent<MoveBlockController>();
            block.AddComponent<Gravity>();
        }
        new GameObject("GameController").AddComponent<GameController>();
        new GameObject("TouchToMouse").AddComponent<TouchToMouse>();
        return timer;
    }

    public static void Frame()
    {
        Time.deltaTime = FrameTime;
        foreach (var o in GameObject.live.ToArray().Where(started.Add))
        {
            o.SendMessage("Start");
        }
        var over = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.transform.gameObject : null;
        over?.SendMessage("OnMouseOver");
        if (Input.GetMouseButtonDown(0))
        {
            pressed = over;
            over?.SendMessage("OnMouseDown");
        }
        if (leftHeld)
        {
            pressed?.SendMessage("OnMouseDrag");
        }
        foreach (var message in new[] { "Update", "OnGUI" })
        {
            foreach (var o in GameObject.live.ToArray())
            {
                o.SendMessage(message);
            }
        }
        Input.buttonsDown = new bool[3];
    }

    // Runs frames, calling afterEach after each, until the level's timer reaches time or the level is unloaded.
    public static void RunUntil(float time, Action afterEach = null)
    {
        while (timer.timer < time && GameObject.live.Contains(timer.gameObject))
        {
            Frame();
            afterEach?.Invoke();
        }
    }

    // The left button goes down at from, moves to to while held, then is let go.
    public static void Drag(Vector3 from, Vector3 to)
    {
        Input.mousePosition = from;
        Input.buttonsDown[0] = leftHeld = true;
        Frame();
        Input.mousePosition = to;
        Frame();
        leftHeld = false;
        Frame();
    }

    // A press of the button on one frame, released by the next.
    public static void Click(int button, Vector3 at)
    {
        Input.mousePosition = at;
        Input.buttonsDown[button] = true;
        Frame();
        Frame();
    }

    public static void Touch(Vector3 at)
    {
        Input.mousePosition = at;
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = at } };
        Frame();
        Input.touches = new Touch[0];
    }

    public static string Phases() => string.Join(" ", new (string, bool)[] {
        ("waitingForBomb", timer.waitingForBomb()), ("buildOK", timer.buildOK()), ("stabilityCheck", timer.stabilityCheck()),
        ("levelComplete", timer.levelComplete()), ("returnLevelSelect", timer.returnLevelSelect()), ("alertStart", timer.alertStart()) }
        .Where(p => p.Item2).Select(p => p.Item1));

    // The clip each AudioSource of the sound object plays: the scene's, then its own added one.
    public static string Sounds() => string.Join(", ", GameObject.Find("Sound").GetComponents<AudioSource>().Select(s => s.isPlaying ? s.clip.name : "-"));
}
