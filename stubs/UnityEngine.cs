// Stand-in for the Unity engine: only what MainMenu, the example and the tests call.
using System.Reflection;

namespace UnityEngine;

public class Object { public string name; }

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    /// <summary>
    /// Unlike Unity, which sends to every MonoBehaviour on the object and takes at most one
    /// argument, this stub calls only this component's method, matched by name and argument types,
    /// and prints a line instead of logging an error when nothing matches.
    /// </summary>
    public void SendMessage(string methodName, params object[] value)
    {
        var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        var method = GetType().GetMethod(methodName, flags, value.Select(v => v.GetType()).ToArray());
        if (method == null) Console.WriteLine($"SendMessage {methodName} has no receiver!");
        else method.Invoke(this, value);
    }
}

public class MonoBehaviour : Component { }

public class GameObject : Object
{
    readonly List<Component> components = new();
    public GameObject(string name) { this.name = name; AddComponent<Transform>(); }
    public Transform transform => GetComponent<Transform>();
    public bool activeSelf { get; private set; } = true;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Transform : Component
{
    readonly List<Transform> children = new();
    public Vector3 eulerAngles;
    /// <summary>
    /// Unlike Unity, the child keeps no link to its parent and is not removed from an earlier
    /// parent's list.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);
    public Transform GetChild(int index) => children[index];
}

public record struct Vector3(float x, float y, float z);

public class Sprite : Object { }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip, float volumeScale)
    {
        if (!AudioListener.pause) Console.WriteLine("sound: " + clip.name);
    }
}

public static class AudioListener { public static bool pause; }

public static class Time { public static float timeScale, time; }

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();
    public static bool HasKey(string key) => ints.ContainsKey(key);
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
    public static void DeleteAll() => ints.Clear();
}

public class Material { public void SetFloat(string name, float value) { } }

public static class RenderSettings { public static Material skybox = new(); }

public enum KeyCode { None, Escape }

public static class Input
{
    public static KeyCode pressed;
    public static bool GetKeyDown(KeyCode key) => key == pressed;
}

public static class Application
{
    public static bool sceneLeft;
    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    public static void LoadLevel(string name) { Console.WriteLine("LoadLevel " + name); sceneLeft = true; }
    public static void Quit() { Console.WriteLine("Quit"); sceneLeft = true; }
}

public class AndroidJavaObject
{
    string shown;
    public AndroidJavaObject(string className, params object[] args) => shown = className;
    public override string ToString() => shown;

    public T GetStatic<T>(string fieldName) => (T)(typeof(T) == typeof(string)
        ? (object)$"{shown}.{fieldName}" : new AndroidJavaObject($"{shown}.{fieldName}"));

    public T Call<T>(string methodName, params object[] args)
    {
        shown += $" {methodName}({string.Join(", ", args)})";
        return (T)(object)this;
    }

    public void Call(string methodName, params object[] args) =>
        Console.WriteLine($"{shown} {methodName} {string.Join(" ", args)}");
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className) { }
}
