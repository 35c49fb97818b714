// Stand-in for the Unity player: loads the scene, then reads the user's taps and keys from standard
// input, one command a line, and runs the frames of game time in between.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scene.Build();
        Console.WriteLine("Commands: tap PATH | type PATH TEXT | key Escape | wait SECONDS | show [PATH] | seed N | platform android|iphone | ads loaded|none|skip | quit");
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line) && !Application.isQuitting) { }
    }

    /// <summary>Runs one command; false when the user quits.</summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        Console.WriteLine("> " + line.Trim());
        switch (words[0])
        {
            case "tap":
                Tap(argument);
                break;
            case "type":
                string[] field = argument.Split(' ', 2);
                Text text = Find(field[0])?.GetComponent<Text>();
                if (text == null) Console.WriteLine("no text field at " + field[0]);
                else text.text = field.Length > 1 ? field[1] : "";
                break;
            case "key":
                Input.SendKeyUp((KeyCode)Enum.Parse(typeof(KeyCode), argument, true));
                Engine.Step();
                break;
            case "wait":
                Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "show":
                int shown = Engine.Roots.Where(r => !r.name.StartsWith("~")).Sum(r => Show(r.transform, r.name, argument));
                if (shown == 0) Console.WriteLine("nothing shown at " + argument);
                break;
            case "seed":
                UnityEngine.Random.InitState(int.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "platform":
                Application.platform = argument == "iphone" ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android;
                break;
            case "ads":
                AdmobManager.instance.rewardVideoLoaded = argument != "none";
                AdmobManager.instance.userClosesVideoEarly = argument == "skip";
                break;
            case "quit":
                return false;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/', 2);
        GameObject root = Engine.Roots.FirstOrDefault(r => r.name == parts[0]);
        Transform found = root == null || parts.Length == 1 ? root?.transform : root.transform.Find(parts[1]);
        return found == null ? null : found.gameObject;
    }

    static void Tap(string path)
    {
        // The button's onClick is called directly, with no raycast, so a button that Unity would
        // find covered by another panel can still be tapped here.
        GameObject target = Find(path);
        Button button = target?.GetComponent<Button>();
        if (target == null || !target.activeInHierarchy) Console.WriteLine("not shown: " + path);
        else if (button == null || !button.enabled || !button.interactable) Console.WriteLine("can't be tapped: " + path);
        else if (EventSystem.current == null || !EventSystem.current.enabled) Console.WriteLine("tap ignored: input is off");
        else button.onClick.Invoke();
        Engine.Step();
    }

    /// <summary>Prints the shown objects at and under a path; returns how many.</summary>
    static int Show(Transform transform, string path, string under)
    {
        bool inside = under == "" || path == under || path.StartsWith(under + "/");
        // An object counts as shown only by activeSelf along its path, so one that is active but
        // scaled to zero or placed off screen is still printed.
        if (!transform.gameObject.activeSelf || !inside && !under.StartsWith(path + "/")) return 0;
        if (inside) Console.WriteLine(Describe(transform, path));
        int shown = inside ? 1 : 0;
        for (int i = 0; i < transform.childCount; i++) shown += Show(transform.GetChild(i), path + "/" + transform.GetChild(i).name, under);
        return shown;
    }

    static string Describe(Transform transform, string path)
    {
        StringBuilder line = new StringBuilder(path);
        Text text = transform.GetComponent<Text>();
        Image image = transform.GetComponent<Image>();
        Button button = transform.GetComponent<Button>();
        if (text != null) line.Append(" \"" + text.text + "\"");
        if (transform.localPosition != Vector3.zero) line.Append(" at " + transform.localPosition);
        if (transform.localScale != Vector3.one) line.Append(" scale " + transform.localScale);
        if (image != null && image.sprite != null && image.sprite.name != "blank") line.Append(" sprite " + image.sprite.name);
        if (button != null) line.Append(button.interactable ? " [button]" : " [button, not tappable]");
        return line.ToString();
    }
}
