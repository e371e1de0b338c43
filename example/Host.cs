// The host's part of the Unity engine for this game: it builds the scenes in code (Scenes.cs), reads
// a player's commands a line at a time from standard input and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    // The UI buttons of the scene, by name, with the script method that each calls when clicked.
    static readonly Dictionary<string, (GameObject button, Action onClick)> buttons = new Dictionary<string, (GameObject, Action)>();

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Menu");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try { Console.Write(Command(line)); }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }
    }

    public static void Start(string scene)
    {
        Engine.scenes["Menu"] = () => Build(MenuScene);
        Engine.scenes["Gra"] = () => Build(GraScene);
        Engine.scenes["Parabola"] = () => Build(ParabolaScene);
        Engine.Start(scene);
    }

    static void Build(Action scene)
    {
        buttons.Clear();
        scene();
    }

    public static string Command(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "wait":
                for (int frames = (int)Math.Round(float.Parse(word[1]) / Engine.frameTime); frames > 0 && !Application.quitRequested; frames--)
                    Engine.Frame();
                return "";
            case "mouse":
                Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0f);
                return "";
            case "down":
            case "up":
                Input.leftButton = word[0] == "down";
                return "";
            case "key":
                Input.keyDown = Enum.Parse<KeyCode>(word[1]);
                Engine.Frame();
                return "";
            case "click":
                return Click(word[1]);
            case "show":
                return Show();
            default:
                return "commands: wait S, mouse X Y, down, up, key Space, click NAME, show\n";
        }
    }

    static string Click(string name)
    {
        if (!buttons.TryGetValue(name, out var entry)) return "no button " + name + "\n";
        if (!entry.button.activeInHierarchy) return name + " is not active\n";
        entry.onClick();
        return "";
    }

    // The camera's position, then each active object: its path, its screen pixel when it is in front
    // of the camera (not for the Canvas, which is drawn over the screen), and its text or colour.
    static string Show()
    {
        var text = new StringBuilder();
        Camera camera = Camera.main;
        if (camera) text.AppendLine("camera " + camera.transform.position);
        foreach (GameObject obj in Engine.objects.Where(o => o.activeInHierarchy))
        {
            string path = Path(obj.transform);
            text.Append(path);
            Vector3 pixel = camera ? camera.WorldToScreenPoint(obj.transform.position) : Vector3.zero;
            if (pixel.z > 0f && !path.StartsWith("Canvas")) text.Append($" pixel {pixel.x:F0} {pixel.y:F0}");
            if (obj.GetComponent<Text>() is Text label) text.Append(" \"" + label.text + "\"");
            else if (obj.GetComponent<Image>() is Image image) text.Append(" " + image.color);
            text.AppendLine();
        }
        return text.ToString();
    }

    static string Path(Transform t) => t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;

    // Scene building, as a Unity scene file holds it.
    static GameObject Make(string name, Transform parent = null, Vector3 position = default)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent;
        obj.transform.localPosition = position;
        return obj;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Button(GameObject button, Action onClick)
    {
        buttons[button.name] = (button, onClick);
        return button;
    }
}
