using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes through the host's typed commands, from a clean start each time.
static class Game
{
    public static void Start(string scene = "MainMenu")
    {
        Host.Start(seed: 7);
        if (scene != "MainMenu") Do("load " + scene);
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Assert.Equal("", Host.Run(command));
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string TextOf(string name) => Get<Text>(name).text;
    public static Vector3 Position(string name) => Find(name).transform.position;
    public static int Count(string name) => Object.FindObjectsOfType<GameObject>().Count(g => g.name == name);

    // A serialized field, as a scene variant would set it.
    public static void SetField(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    // Two ball hits destroy an enemy; its count drops 0.5 scaled seconds later, slowed by the slow motion.
    public static void Kill(params string[] enemies)
    {
        foreach (var enemy in enemies) Do($"hit {enemy} ball 0", $"hit {enemy} ball 0");
        Do("wait 2.5");
    }
}
