// Stand-in for the Unity engine (not Unity's code): time, application, log, input, screen, resources, player prefs, WWW, attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine;

/// <summary>
/// Hold time, application, log, input, screen, asset and saved-value state as static fields that
/// the host sets or clears through the Reset methods; calls only read or change these fields.
/// </summary>
public static class Time
{
    public static float deltaTime => Host.DeltaTime;
    public static float time => (float)Host.time;
    public static float timeSinceLevelLoad => (float)(Host.time - Host.levelStart);
}

public static class Application
{
    public static string version { get; set; } = "1.0";
    public static int targetFrameRate { get; set; } = -1;
    public static string loadedLevelName { get; internal set; } = "";
    public static int loadedLevel { get; internal set; }
    public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    // Loads at the end of the frame.
    public static void LoadLevel(string name) => Host.pendingLoad = name;
    internal static void Reset() { version = "1.0"; targetFrameRate = -1; loadedLevelName = ""; loadedLevel = 0; }
}

public static class Debug
{
    public static List<string> errors = new();
    static string Text(object m) => m?.ToString() ?? "Null";
    public static void Log(object message) => Console.Out.WriteLine(Text(message));
    public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + Text(message));
    /// <summary>
    /// Unlike Unity, errors are also kept in a list that can be checked later.
    /// </summary>
    public static void LogError(object message) { errors.Add(Text(message)); Console.Out.WriteLine("Error: " + Text(message)); }
    public static void LogException(Exception exception) => LogError(exception);
}

public static class Screen
{
    public static int width { get; set; } = 1280;
    public static int height { get; set; } = 720;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
public struct Touch { public Vector2 position; public TouchPhase phase; public int fingerId; }
public class Gyroscope { public Quaternion attitude { get; set; } = Quaternion.identity; public bool enabled { get; set; } }

// State set by the host.
public static class Input
{
    static readonly bool[] buttons = new bool[3];
    static Touch[] current = new Touch[0];
    public static Vector3 mousePosition { get; set; }
    public static bool GetMouseButton(int button) => button >= 0 && button < buttons.Length && buttons[button];
    public static void SetMouseButton(int button, bool pressed) => buttons[button] = pressed;
    public static void SetTouches(params Touch[] touches) => current = touches ?? new Touch[0];
    public static int touchCount => current.Length;
    public static Touch GetTouch(int index) => current[index];
    public static Gyroscope gyro { get; } = new Gyroscope();
    internal static void Reset() { Array.Clear(buttons); current = new Touch[0]; mousePosition = Vector3.zero; gyro.attitude = Quaternion.identity; gyro.enabled = false; }
}

// A component type loads as a blank prefab holding it; any other type as a blank instance of that name.
public static class Resources
{
    static readonly Dictionary<(string, Type), Object> loaded = new();
    public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
    public static Object Load(string path, Type type)
    {
        if (loaded.TryGetValue((path, type), out var o) && o) return o;
        string name = Path.GetFileName(path);
        // A path with no asset still gives a fresh blank object here, unlike Unity, where
        // Resources.Load returns null.
        if (typeof(Component).IsAssignableFrom(type)) o = Host.Prefab(name).AddComponent(type);
        else if (type == typeof(GameObject)) o = Host.Prefab(name);
        else { o = (Object)Host.New(type); o.name = name; }
        return loaded[(path, type)] = o;
    }
    internal static void Reset() => loaded.Clear();
}

// Kept in memory; read lazily from and written by Save() to a text file, one "type key<TAB>value" a line.
public static class PlayerPrefs
{
    public static string path = "PlayerPrefs.txt";
    static Dictionary<string, object> data;
    static Dictionary<string, object> D { get { if (data == null) Load(); return data; } }
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static T Get<T>(string key, T d) => D.TryGetValue(key, out var v) && v is T x ? x : d;
    public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
    public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
    public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
    public static void SetInt(string key, int value) => D[key] = value;
    public static void SetFloat(string key, float value) => D[key] = value;
    public static void SetString(string key, string value) => D[key] = value ?? "";
    public static bool HasKey(string key) => D.ContainsKey(key);
    public static void DeleteKey(string key) => D.Remove(key);
    public static void DeleteAll() => D.Clear();
    public static void Save() =>
        File.WriteAllLines(path, D.Select(kv => (kv.Value is int ? "i " : kv.Value is float ? "f " : "s ") + Esc(kv.Key) + "\t" + Esc(Convert.ToString(kv.Value, Inv))));

    static void Load()
    {
        data = new Dictionary<string, object>();
        if (!File.Exists(path)) return;
        foreach (var line in File.ReadAllLines(path))
        {
            int tab = line.IndexOf('\t');
            if (line.Length < 2 || tab < 2) continue;
            string key = Unesc(line.Substring(2, tab - 2)), v = Unesc(line.Substring(tab + 1));
            data[key] = line[0] == 'i' ? int.Parse(v, Inv) : line[0] == 'f' ? float.Parse(v, Inv) : v;
        }
    }
    static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
    static string Unesc(string s) => Regex.Unescape(s);
    internal static void Reset() => data = null;
}

// Reads file:// URLs only; done after the frame it was made in.
public class WWW : IDisposable
{
    readonly int made = Host.frame;
    readonly byte[] data;
    public WWW(string url)
    {
        this.url = url;
        try
        {
            if (!url.StartsWith("file://")) throw new NotSupportedException("Only file:// URLs can be read: " + url);
            data = File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7)));
        }
        catch (Exception e) { error = e.Message; }
    }
    public string url { get; }
    public string error { get; }
    public bool isDone => Host.frame > made;
    public byte[] bytes => data ?? new byte[0];
    public string text => data == null ? "" : Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
    public void Dispose() { }
}

public class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
public class RangeAttribute : Attribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
public class HideInInspector : Attribute { }
public class SerializeField : Attribute { }
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute { public readonly Type[] types; public RequireComponent(params Type[] types) { this.types = types; } }
