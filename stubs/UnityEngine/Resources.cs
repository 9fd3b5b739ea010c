// Stands in for the Unity engine's assets: Resources, TextAsset, Sprite, SpriteRenderer, AudioClip, AudioSource.
// Assets are files under Resources/ beside the program. A layout (UI/<name>.prefab) is the plain form of a
// prefab: one object a line, two spaces of indent a level, then ':' and its components by type name,
// '#tag' for a tag and '!' for an object that starts inactive.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            Object asset = typeof(T) == typeof(GameObject) ? Layout(File.ReadAllLines(file))
                : typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(file) }
                : Activator.CreateInstance<T>();
            asset.name = Path.GetFileName(path);
            return (T)asset;
        }

        private static GameObject Layout(string[] lines)
        {
            GameObject.loading = true;
            List<Transform> levels = new List<Transform>();
            foreach (string line in lines.Where(l => l.Trim() != ""))
            {
                int depth = (line.Length - line.TrimStart().Length) / 2;
                string[] parts = line.Split(':');
                GameObject go = new GameObject(parts[0].Trim());
                foreach (string word in parts.Skip(1).SelectMany(p => p.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                    if (word == "!") go.SetActive(false);
                    else if (word[0] == '#') go.tag = word.Substring(1);
                    else go.AddComponent(typeof(Resources).Assembly.GetTypes().First(t => t.Name == word));
                if (depth > 0) go.transform.SetParent(levels[depth - 1]);
                levels.RemoveRange(depth, levels.Count - depth);
                levels.Add(go.transform);
            }
            GameObject.loading = false;
            return levels[0].gameObject;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        // No sound here: prints the clip played.
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("AudioSource.PlayOneShot " + clip?.name);
    }
}
