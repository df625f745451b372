// Plain stand-in for the game engine's UI widgets (UnityEngine.UI), holding the values the scripts
// set and read, and its scene loading (UnityEngine.SceneManagement), with scenes the host builds in code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        public bool isOn = true;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int loadedIndex = -1;

        // The host registers each scene's builder, in build order.
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static bool HasScene(string name) => scenes.Any(s => s.name == name);

        public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));

        // Clears the scene but for objects kept by DontDestroyOnLoad, builds the new one, wakes it and
        // sends OnLevelWasLoaded.
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count) throw new ArgumentException($"no scene {sceneBuildIndex} in the build");
            foreach (var go in GameObject.all.Where(g => g.transform.parent == null && !g.keep).ToList()) Object.Destroy(go);
            loadedIndex = sceneBuildIndex;
            scenes[sceneBuildIndex].build();
            Engine.WakeAll();
            foreach (var go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("OnLevelWasLoaded", sceneBuildIndex);
        }
    }
}
