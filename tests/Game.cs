using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Move
{
    public int Player, Roll, From, To;
}

// One launch of the game through the player's own scene and commands, with its own PlayerPrefs
// file; what the game prints is captured.
public sealed class Game : IDisposable
{
    public const string Panel = "Canvas/PlayerSelectionPanel/PanelPlayerSettingParent/";
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    public readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    public Game(string prefs = "", int seed = 1)
    {
        File.WriteAllText(PrefsPath, prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PrefsPath);
        Console.SetOut(output);
        Scene.Build();
        UnityEngine.Random.InitState(seed);
    }

    /// <summary>Runs player commands and returns what the game printed meanwhile.</summary>
    public string Do(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands) Program.Execute(command);
        Assert.Empty(Engine.Errors);
        return output.ToString().Substring(start);
    }

    public bool Shown(string path) { return Program.Find(path)?.activeInHierarchy == true; }
    public string Text(string path) { return Program.Find(path).GetComponent<Text>().text; }
    public bool Tappable(string path) { return Program.Find(path).GetComponent<Button>().interactable; }
    public int Children(string path, string name)
    {
        Transform parent = Program.Find(path).transform;
        return Enumerable.Range(0, parent.childCount).Count(i => parent.GetChild(i).name == name);
    }

    /// <summary>The text of the last child of that name, the newest of them.</summary>
    public string LastText(string path, string name)
    {
        Transform parent = Program.Find(path).transform;
        Transform last = Enumerable.Range(0, parent.childCount).Select(parent.GetChild).Last(c => c.name == name);
        return last.Find("Text").GetComponent<Text>().text;
    }

    public int Coins { get { return ScoreManager.instace.GetCurrentScore(); } }

    /// <summary>Starts a match for 2, 3 or 4 players from the players panel with the given names.</summary>
    public void StartMatch(params string[] names)
    {
        string[] colours = { "Red", "Yellow", "Green", "Blue" };
        Do("tap Canvas/MainMenu/TwoPlayer", "wait 1", "tap " + Panel + "Button_" + names.Length + "P");
        for (int i = 0; i < names.Length; i++)
            Do("type " + Panel + "PanelPlayer" + names.Length + "Setting/InputField" + colours[i] + "/Text " + names[i]);
        Do("wait 1", "tap " + Panel + "start", "wait 1.5");
    }

    /// <summary>The player whose turn the arrow shows, 1 to 4.</summary>
    public int Turn()
    {
        Vector3 arrow = HelpIndicator.instace.transform.localPosition;
        return (arrow.x < 0 ? 1 : 2) + (arrow.y > 0 ? 2 : 0);
    }

    /// <summary>The square (1 to 100) nearest to a pin; a pin that has not moved stands on square 1.</summary>
    public int Square(string pin)
    {
        Vector3 at = Program.Find(pin).transform.localPosition;
        var waypoints = GameBoardPoints.instace.waypoints;
        return 1 + Enumerable.Range(0, 100).OrderBy(i => Distance(waypoints[i], at)).First();
    }

    static float Distance(Vector3 a, Vector3 b) { return Math.Abs(a.x - b.x) + Math.Abs(a.y - b.y); }

    /// <summary>The face that a dice shows, 0 before its first roll.</summary>
    public int Face(string dice)
    {
        string sprite = Program.Find(dice).GetComponent<Image>().sprite.name;
        return sprite.StartsWith("Face") ? int.Parse(sprite.Substring(4)) : 0;
    }

    public string Board { get { return "Canvas/Gameplay/" + (Shown("Canvas/Gameplay/FourPlayer") ? "FourPlayer" : "TwoPlayer"); } }
    public string Dice(int player) { return Board + "/Dices/" + (Board.EndsWith("FourPlayer") ? "MultiPlayer" : "Dice") + player; }
    public string Pin(int player) { return Board + "/MovableObjects/Pin" + player; }

    /// <summary>Rolls for the player whose turn it is and waits until the move has settled.</summary>
    public Move PlayTurn()
    {
        Move move = new Move { Player = Turn() };
        move.From = Square(Pin(move.Player));
        Do("tap " + Dice(move.Player), "wait 5");
        move.Roll = Face(Dice(move.Player));
        move.To = Square(Pin(move.Player));
        return move;
    }

    /// <summary>Where a move must end by the rules of the board that GameProcess laid out.</summary>
    public static int Expected(Move move)
    {
        int target = move.From + move.Roll;
        GameProcess board = GameProcess.instace;
        if (target > 100) return move.From;
        if (board.SnakeHead.Contains(target)) return board.SnakeTail[board.SnakeHead.IndexOf(target)];
        if (board.LadderTail.Contains(target)) return board.LadderHead[board.LadderTail.IndexOf(target)];
        return target;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PrefsPath);
    }
}
