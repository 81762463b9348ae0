// Does the Unity editor's part: builds the objects that the game's scene would hold, sets the
// references that the scene file would set, and plays frames, one a line of standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's objects, sets their private references by reflection, and then plays one frame
/// for each line of standard input. Main calls Load once, then for each line calls Frame and prints
/// the score text, the player's height, its vertical speed and the counts of Floor and Coin objects
/// in the scene. Frame turns a line's words into held keys, a new height or touched tags. It then
/// sends trigger enter and exit messages for tags whose contact changed, and finally Update. The
/// static player, scoreText and touching fields carry over between frames, so Load must run before
/// Frame.
/// </summary>
public static class Play
{
    public static GameObject player;
    public static Text scoreText;
    /// <summary>
    /// Tags that touched the player in the previous frame; Frame compares the new set against it so
    /// that each contact change sends exactly one enter or exit message.
    /// </summary>
    static HashSet<string> touching;

    public static void Main()
    {
        Load();
        // ReadLine returns null at the end of input, which ends the run.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Frame(line);
            // The implicit bool conversion is false once the player has been removed from the
            // scene, so "fallen off" is printed from then on, while its transform and body can
            // still be read.
            Console.WriteLine($"score {scoreText.text}  height {player.transform.position.y}  speed {player.GetComponent<Rigidbody2D>().velocity.y}"
                + $"  platforms {Count("Floor")}  coins {Count("Coin")}{(player ? "" : "  fallen off")}");
        }
    }

    public static void Load()
    {
        // Clearing the scene, keys and contacts lets Load run again for a fresh game, as each test
        // does.
        GameObject.scene.Clear();
        Input.held = new HashSet<KeyCode>();
        touching = new HashSet<string>();

        player = Create("Player");
        var body = player.AddComponent<Rigidbody2D>();
        var playerScript = player.AddComponent<PlayerScript>();
        var floorDetection = Create(null).AddComponent<FloorDetectionScript>();
        // Set reaches only non-public instance fields and throws if the named field does not
        // exist.
        Set(floorDetection, "player", player);
        Set(playerScript, "rb", body);
        playerScript.script = floorDetection;

        var gameLogic = Create(null).AddComponent<GameLogicScript>();
        scoreText = Create(null).AddComponent<Text>();
        Set(gameLogic, "myText", scoreText);
        Set(gameLogic, "Player", player);
        gameLogic.script = playerScript;

        var spawner = Create(null);
        // The spawner sits at x 12, so new platforms and coins start there.
        spawner.transform.position = new Vector3(12, 0, 0);
        var spawn = spawner.AddComponent<GroundSpawnScript>();
        foreach (var field in new[] { "GroundTypeOne", "GroundTypeTwo", "GroundTypeThree", "Coin" })
        {
            // Prefabs are made without Create, so they stay out of the scene: they are not counted
            // or sent messages, and Instantiate copies them into it.
            var prefab = new GameObject { tag = field == "Coin" ? "Coin" : "Floor" };
            prefab.AddComponent<Collider2D>();
            prefab.AddComponent<LevelMovement>();
            Set(spawn, field, prefab);
        }
    }

    // One frame of 0.1 s: each word is a key held, the player's height, or the tag of what touches it.
    public static void Frame(string line)
    {
        // A fixed 0.1 s step makes ten frames one second.
        Time.deltaTime = 0.1f;
        Input.heldBefore = Input.held;
        // A new set is made instead of clearing the old one, because heldBefore still refers to
        // the old set and GetKeyDown and GetKeyUp compare the two.
        Input.held = new HashSet<KeyCode>();
        var now = new HashSet<string>();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Numbers are tried first, so "-4" sets the height; then key names, and any other word
            // is a touched tag. For example, "Floor Space" holds Space and touches Floor.
            if (float.TryParse(word, out var height))
                player.transform.position = new Vector2(player.transform.position.x, height);
            else if (Enum.TryParse(word, out KeyCode key))
                Input.held.Add(key);
            else
                now.Add(word);
        }
        // For example, with {Floor} before and {Coin} now, Coin gets an enter message and then
        // Floor gets an exit message.
        foreach (var tag in now.Except(touching))
            SendAll("OnTriggerEnter2D", ColliderTagged(tag));
        foreach (var tag in touching.Except(now))
            SendAll("OnTriggerExit2D", ColliderTagged(tag));
        touching = now;
        SendAll("Update");
    }

    static GameObject Create(string tag)
    {
        var created = new GameObject { tag = tag };
        GameObject.scene.Add(created);
        return created;
    }

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

    /// <summary>
    /// Uses a collider in the scene with this tag if one exists; otherwise a new collider outside
    /// the scene, so tags such as "Wall" still reach the handlers.
    /// </summary>
    static Collider2D ColliderTagged(string tag) =>
        GameObject.scene.Select(o => o.GetComponent<Collider2D>()).FirstOrDefault(c => c != null && c.gameObject.CompareTag(tag))
            ?? new GameObject { tag = tag }.AddComponent<Collider2D>();

    static void SendAll(string methodName, object value = null)
    {
        // Works on a copy, because handlers that create or destroy objects would otherwise change
        // the list while it is being read; objects created during a pass miss that pass's message.
        foreach (var o in GameObject.scene.ToArray())
            o.SendMessage(methodName, value);
    }

    static int Count(string tag) => GameObject.scene.Count(o => o.CompareTag(tag));
}
