using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scene, runs the engine's frames at 1/60 s and takes typed commands.
/// </summary>
public sealed class Host
{
    public const float FrameTime = 1f / 60;

    readonly TextWriter _out;
    MonoBehaviour _pressed;

    public Host(int width, int height, TextWriter output)
    {
        _out = output;
        Engine.Reset();
        Screen.width = width;
        Screen.height = height;
        Application.productName = "Puck Flick";
        Application.version = "1.0";
        Application.urlOpened = url => _out.WriteLine("open: " + url);
        AudioSource.started = source => _out.WriteLine("sound: " + source.clip.name);
        SceneManager.Register(SceneBuilder.Name, SceneBuilder.Build);
        SceneManager.LoadScene(SceneBuilder.Name);
        Engine.Step(FrameTime);
    }

    public void Run(TextReader input)
    {
        string line;
        while (!Application.hasQuit && (line = input.ReadLine()) != null)
            Execute(line);
        if (!Application.hasQuit)
            Application.Quit();
    }

    /// <summary>Runs one command line; false once the program has quit.</summary>
    public bool Execute(string line)
    {
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return !Application.hasQuit;
        switch (words[0])
        {
            case "wait":
                Wait(Number(words, 1));
                break;
            case "click":
                Click(string.Join(" ", words.Skip(1)));
                break;
            case "down":
                var point = new Vector2(Number(words, 1), Number(words, 2));
                Input.Press(point);
                _pressed = HitTest(point);
                Point(true);
                Frame();
                break;
            case "move":
                Input.Move(new Vector2(Number(words, 1), Number(words, 2)));
                Frame();
                break;
            case "up":
                Input.Release();
                Point(false);
                _pressed = null;
                Frame();
                break;
            case "key":
                if (words.Length > 1 && words[1] == "escape")
                    Input.KeyUp(KeyCode.Escape);
                else
                    _out.WriteLine("unknown key: " + line);
                Frame();
                break;
            case "show":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                _out.WriteLine("unknown command: " + line);
                break;
        }
        return !Application.hasQuit;
    }

    public void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Application.hasQuit; i--)
            Frame();
    }

    void Frame() { Engine.Step(FrameTime); }

    static float Number(string[] words, int index)
    {
        return words.Length > index && float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
    }

    /// <summary>A tap on a shown button or toggle runs its handler, as the engine's event system does.</summary>
    void Click(string name)
    {
        var target = Objects().FirstOrDefault(o => o.name == name && (Clickable(o.GetComponent<Button>()) || o.GetComponent<Toggle>() != null));
        if (target == null)
        {
            _out.WriteLine("no button to click: " + name);
            return;
        }
        var button = target.GetComponent<Button>();
        if (button != null)
            button.onClick.Invoke();
        else
            target.GetComponent<Toggle>().isOn = !target.GetComponent<Toggle>().isOn;
        Frame();
    }

    static bool Clickable(Button button)
    {
        return button != null && button.interactable && (button.image == null || button.image.enabled);
    }

    /// <summary>The topmost puck or block whose rect holds the screen point.</summary>
    static MonoBehaviour HitTest(Vector2 point)
    {
        MonoBehaviour found = null;
        foreach (var o in Objects())
        {
            MonoBehaviour target = o.GetComponent<Shim>();
            if (target == null)
                target = o.GetComponent<CollisionObject>();
            if (target != null && ((RectTransform)o.transform).rect.Contains(o.transform.InverseTransformPoint(point)))
                found = target;
        }
        return found;
    }

    /// <summary>Sends the press or release to the pressed piece, as the prefabs' event triggers do.</summary>
    void Point(bool down)
    {
        if (_pressed is Shim shim && shim)
            shim.OnPointerClick(down);
        else if (_pressed is CollisionObject block && block)
            block.OnPointerClick(down);
    }

    /// <summary>The active scene objects in hierarchy order.</summary>
    static IEnumerable<GameObject> Objects()
    {
        var stack = new Stack<Transform>(Engine.Roots.Select(o => o.transform).Reverse());
        while (stack.Count > 0)
        {
            var t = stack.Pop();
            if (!t.gameObject.activeSelf)
                continue;
            yield return t.gameObject;
            for (int i = t.childCount - 1; i >= 0; i--)
                stack.Push(t.GetChild(i));
        }
    }

    /// <summary>The renderer's stand-in: what the screen would show, back to front.</summary>
    void Show()
    {
        _out.WriteLine("background: " + (Color32)Camera().backgroundColor);
        foreach (var o in Objects())
        {
            var image = o.GetComponent<Image>();
            var text = o.GetComponent<Text>();
            bool showImage = image != null && image.enabled, showText = text != null && text.enabled;
            if (!showImage && !showText)
                continue;
            var rect = ((RectTransform)o.transform).rect;
            var scale = o.transform.lossyScale;
            var line = string.Format(CultureInfo.InvariantCulture, "{0} [{1}] at ({2:0}, {3:0}) rot {4:0} size {5:0}x{6:0}",
                o.name, o.tag, o.transform.position.x, o.transform.position.y, o.transform.rotation.eulerAngles.z,
                rect.width * Math.Abs(scale.x), rect.height * Math.Abs(scale.y));
            if (showImage)
                line += " sprite " + (image.sprite != null ? image.sprite.name : "none");
            if (showText)
                line += " text \"" + (text.text ?? string.Empty).Replace("\n", "\\n") + "\"";
            var button = o.GetComponent<Button>();
            if (button != null)
                line += button.interactable ? " interactable" : " locked";
            _out.WriteLine(line);
        }
        var playing = Objects().Select(o => o.GetComponent<AudioSource>()).Where(a => a != null && a.isPlaying && a.transform.parent != null && a.transform.parent.GetComponent<SoundController>() != null);
        _out.WriteLine("music: " + string.Join(", ", playing.Select(a => a.clip.name).DefaultIfEmpty("none")));
    }

    static Camera Camera()
    {
        return Engine.Roots.Select(o => o.GetComponent<Camera>()).First(c => c != null);
    }
}
