// Example host: does the Unity engine's part and no more, the editor's scenes included.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Play and State read player, playerCollider and crops, so they need the "game" scene; outside it
/// crops is empty and player keeps whatever the last "game" build left.
/// </summary>
public static class Host
{
    // The loaded scene's objects; in "game" also the player and the crops' colliders.
    static List<GameObject> objects;
    public static PlayerMovement player;
    static Collider2D playerCollider;
    static List<Collider2D> crops;

    public static void Main()
    {
        Setup();
        Console.WriteLine(State());
        string line;
        // hasQuit is checked before each read, so a line that quits still gets its state printed,
        // and any later input lines are never read.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Play(line);
            Console.WriteLine(State());
        }
    }

    public static void Setup()
    {
        SceneManager.sceneNames = new[] { "menu", "game", "controls", "story 1", "story 2" };
        // The callback must be set before the load, because the stub's LoadScene calls it at once;
        // index 0 builds "menu".
        SceneManager.sceneLoaded = Build;
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Only objects added here get Start, Update and the other broadcast messages from Send.
    /// </summary>
    static GameObject Add(string tag = null, bool active = true)
    {
        var gameObject = new GameObject { tag = tag, activeSelf = active };
        objects.Add(gameObject);
        return gameObject;
    }

    // Builds the loaded scene's objects as the editor would, and starts them.
    static void Build(Scene scene)
    {
        // Fresh lists drop the previous scene's objects; outside "game" crops stays empty, so
        // "touch" lines match nothing there.
        objects = new();
        crops = new();
        if (scene.name != "game")
            Add().AddComponent<MenuInicial>();
        else
        {
            Add().AddComponent<GameManager>();
            player = Add("Player").AddComponent<PlayerMovement>();
            // The body and collider sit on the player's own object; the collider is what a touched
            // crop receives.
            player.rb = player.gameObject.AddComponent<Rigidbody2D>();
            playerCollider = player.gameObject.AddComponent<Collider2D>();
            player.timeText = Add(null, false).AddComponent<TMP_Text>();
            player.currentQuestionText = Add().AddComponent<TMP_Text>();
            player.questionOverlay = Add(null, false);
            // State reports these two objects by their indexes, 0 and 1.
            player.question = new[] { Add(null, false), Add(null, false) };
            player.gameOverScreen = Add(null, false);
            // Three crops, so "touch" accepts indexes 0 to 2.
            for (int i = 0; i < 3; i++)
                crops.Add(Add("Crop").AddComponent<FarmingCrop>().gameObject.AddComponent<Collider2D>());
        }
        // Start goes out only after every object exists, in the order they were added.
        Send("Start");
    }

    static void Send(string method)
    {
        foreach (var gameObject in objects)
            gameObject.SendMessage(method);
    }

    // Plays one typed line; any other line does nothing.
    public static void Play(string line)
    {
        var words = line.Split(' ');
        // A "key" line keeps its axis value held for every later frame until another "key" line
        // for that axis changes it.
        if (words is ["key", var axis, var text] && float.TryParse(text, out var value))
            Input.axes[axis] = value;
        else if (words is ["frames", var frames, var time] && int.TryParse(frames, out var count)
            && float.TryParse(time, out var seconds))
        {
            // Each of the count frames sends Update and then FixedUpdate to all objects, with
            // unscaledDeltaTime at the given seconds; "frames 3 1" is three one-second frames, and
            // "frames 5 0" runs five frames in which no time passes.
            Time.unscaledDeltaTime = seconds;
            for (int i = 0; i < count; i++)
            {
                Send("Update");
                Send("FixedUpdate");
            }
        }
        else if (words is ["touch", var number] && int.TryParse(number, out var index)
            && crops.ElementAtOrDefault(index) is { gameObject.activeSelf: true } crop)
        {
            // The crop hears about the player's collider first, then the player hears about the
            // crop's collider.
            crop.gameObject.SendMessage("OnTriggerEnter2D", playerCollider);
            player.gameObject.SendMessage("OnTriggerEnter2D", crop);
        }
        else if (words is ["click", var method])
            Send(method);
    }

    // The state line: the scene's name, and in "game" what the scripts hold.
    public static string State()
    {
        var scene = SceneManager.GetActiveScene().name;
        if (scene != "game")
            return scene;
        var position = player.rb.position;
        // Indexes of the active question objects, joined by spaces, for example "0 1" when both
        // show.
        var shown = string.Join(" ", Enumerable.Range(0, player.question.Length).Where(i => player.question[i].activeSelf));
        // Coordinates show at most two decimals, so 0.5 prints as "0.5" and 0 as "0".
        return $"game ({position.x:0.##}, {position.y:0.##}) | {player.timeText.text} | {player.currentQuestionText.text}"
            + $" | score {player.currentScore} | overlay {(player.questionOverlay.activeSelf ? "on" : "off")}"
            + $" | questions {(shown == "" ? "none" : shown)} | game over {(player.gameOverScreen.activeSelf ? "on" : "off")}"
            + $" | crops {crops.Count(crop => crop.gameObject.activeSelf)}";
    }
}
