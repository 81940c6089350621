// Does the engine's part: lays out one level with the real scripts and plays it from keys.
using System;
using UnityEngine;

public class Level
{
    public GameObject player, button, door, sideDoor, cube, trap, camera;

    public Level()
    {
        // live is static; without clearing it, a second Level, as each test builds, would still
        // message and overlap the previous level's objects.
        GameObject.live.Clear();
        // Spanning x -10 to 50, the ground's top is at y 0, where the 0.5-tall player centred at
        // 0.25 rests.
        Add("ground", 20, -0.5f, 60, 1);
        player = Add("Player", 0, 0.25f, 0.5f, 0.5f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Player>().finish = new(30, 0.25f, 0);
        Add("checkpoint", 3, 0.5f, 1, 1, true);
        Add("jumper", 6, 0.5f, 1, 1, true);
        button = Add("button", 9, 0.5f, 1, 1, true);
        door = Add("door", 11, 1, 0.5f, 2);
        button.AddComponent<ButtonONOFF>().door = door.AddComponent<Rigidbody2D>();
        Add("Finish", 14, 0.5f, 1, 1, true);
        ButtonONOFF sideButton = Add("button", 20, 0.5f, 1, 1, true).AddComponent<ButtonONOFF>();
        sideButton.X = true;
        sideDoor = Add("door", 24, 1, 0.5f, 2);
        // Turned -90 degrees, its transform.up is (1, 0), so a move along its local up goes along
        // world x; the tests expect it at 27 while the cube rests on sideButton and at 24
        // otherwise.
        sideDoor.transform.eulerAngles = new(0, 0, -90);
        sideButton.door = sideDoor.AddComponent<Rigidbody2D>();
        cube = Add("cube", 20, 0.25f, 0.5f, 0.5f);
        Add("playerfall", 27, 0.5f, 1, 1, true);
        trap = Add("wrongbutton", 33, 0.5f, 1, 1, true);
        trap.AddComponent<wrongbatton>();
        camera = new GameObject("MainCamera");
        camera.transform.position = new(0, 1.25f, -10);
        camera.AddComponent<cameramove>().offset = new(0, 0.3f, 0);
        // Awake reaches every object before any Start, each in creation order and, within an
        // object, in the order its components were added.
        Send("Awake");
        Send("Start");
    }

    static GameObject Add(string tag, float x, float y, float width, float height, bool trigger = false)
    {
        GameObject gameObject = new(tag);
        gameObject.transform.position = new(x, y, 0);
        Collider2D collider = gameObject.AddComponent<Collider2D>();
        collider.size = new(width, height);
        collider.isTrigger = trigger;
        return gameObject;
    }

    static void Send(string methodName)
    {
        foreach (GameObject gameObject in GameObject.live)
        {
            gameObject.SendMessage(methodName);
        }
    }

    public void Play(string key, int frames)
    {
        // Any other key, such as wait or jump, sets the axis to 0, so the player stands still.
        Input.axes["Horizontal"] = key == "right" ? 1 : key == "left" ? -1 : 0;
        if (key == "jump")
        {
            // Cleared after the first frame below, so a jump counts as pressed for one frame
            // however many frames are played.
            Input.pressed.Add("Jump");
        }
        for (int frame = 0; frame < frames; frame++)
        {
            // Each frame runs FixedUpdate, then trigger messages, then Update; at 0.02 a step, 25
            // frames make half a second.
            Send("FixedUpdate");
            Physics2D.Simulate(Time.deltaTime);
            Send("Update");
            Input.pressed.Clear();
        }
    }

    public static void Main()
    {
        Level level = new();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // A missing or unreadable count plays one frame: "right 25" plays 25, "jump" or "right
            // x" one.
            level.Play(words[0], words.Length > 1 && int.TryParse(words[1], out int frames) ? frames : 1);
            Vector2 player = level.player.transform.position, velocity = level.player.GetComponent<Rigidbody2D>().velocity;
            Vector2 door = level.door.transform.position, sideDoor = level.sideDoor.transform.position;
            Vector3 camera = level.camera.transform.position;
            Console.WriteLine(FormattableString.Invariant($"{line}: {player.x:F2} {player.y:F2} {velocity.x:F2} {velocity.y:F2} {door.x:F2} {door.y:F2} {sideDoor.x:F2} {sideDoor.y:F2} {camera.x:F2} {camera.y:F2} {camera.z:F2}"));
        }
    }
}
