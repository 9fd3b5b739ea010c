// The example: does the engine's part for the game's scripts (scenes, frames, taps) and prints what the
// screen shows. Reads commands from standard input, one a line: tap PATH, wait SECONDS, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    private static readonly HashSet<MonoBehaviour> _started = new HashSet<MonoBehaviour>();

    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
            if (line.Trim() != "")
                Run(line);
    }

    // A new game in scene GameStart.
    public static void Boot()
    {
        foreach (GameObject g in GameObject.all.ToArray())
            UnityEngine.Object.Destroy(g);
        Singleton<WindowManager>.instance.Clear();
        Singleton<TimerManager>.instance.Clear();
        Load("GameStart");
    }

    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        if (words[0] == "tap")
            Tap(words[1]);
        else if (words[0] != "wait" && words[0] != "show")
            Console.WriteLine("unknown command: " + line);
        int frames = words[0] == "wait" ? (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / 0.02f) : 1;
        for (int i = 0; i < Math.Max(1, frames); i++)
            Frame();
        if (words[0] == "show")
            Show();
    }

    // Start once and Update on each enabled behaviour of an active object, then a pending scene load.
    public static void Frame()
    {
        Time.deltaTime = 0.02f;
        foreach (GameObject g in GameObject.all.ToArray())
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                if (!b.destroyed && b.enabled && g.activeInHierarchy)
                {
                    if (_started.Add(b))
                        MonoBehaviour.Send(b, "Start");
                    MonoBehaviour.Send(b, "Update");
                }
        if (SceneManager.pending == null)
            return;
        foreach (GameObject g in GameObject.all.ToArray())
            if (!g.kept && !g.destroyed && g.transform.parent == null)
                UnityEngine.Object.Destroy(g);
        Load(SceneManager.pending);
    }

    // The new scene's start runs as it loads, so the next command finds its window.
    private static void Load(string scene)
    {
        SceneManager.current = scene;
        SceneManager.pending = null;
        GameStart start = new GameObject("GameStart").AddComponent<GameStart>();
        _started.Add(start);
        MonoBehaviour.Send(start, "Start");
    }

    // PATH from the UI root; name[n] is the n-th child of that name, from 0.
    public static void Tap(string path)
    {
        Transform t = Singleton<WindowManager>.instance.uiCamera.transform;
        foreach (string part in path.Split('/'))
        {
            string[] name = part.Split('[', ']');
            t = t?.children.Where(c => c.gameObject.name == name[0]).ElementAtOrDefault(name.Length > 1 ? int.Parse(name[1]) : 0);
        }
        if (t == null || !t.gameObject.activeInHierarchy || t.gameObject.GetComponents<Graphic>().Any(g => !g.raycastTarget))
        {
            Console.WriteLine("no tap: " + path);
            return;
        }
        PointerEventData data = new PointerEventData();
        foreach (IPointerDownHandler h in Handlers<IPointerDownHandler>(t))
            h.OnPointerDown(data);
        foreach (IPointerClickHandler h in Handlers<IPointerClickHandler>(t))
            h.OnPointerClick(data);
    }

    // The handlers of the first object up from t that has any.
    private static T[] Handlers<T>(Transform t)
    {
        T[] found = new T[0];
        for (; t != null && found.Length == 0; t = t.parent)
            found = t.gameObject.GetComponents<T>();
        return found;
    }

    public static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        Print(Singleton<WindowManager>.instance.uiCamera.transform, "");
    }

    private static void Print(Transform parent, string path)
    {
        foreach (Transform t in parent.children.Where(c => c.gameObject.activeSelf))
        {
            int n = parent.children.TakeWhile(c => c != t).Count(c => c.gameObject.name == t.gameObject.name);
            string p = path + t.gameObject.name + (n > 0 ? "[" + n + "]" : "");
            foreach (Text text in t.gameObject.GetComponents<Text>())
                Console.WriteLine(p + ": " + text.text);
            foreach (Toggle toggle in t.gameObject.GetComponents<Toggle>())
                Console.WriteLine(p + ": " + (toggle.isOn ? "on" : "off"));
            Print(t, p + "/");
        }
    }
}
