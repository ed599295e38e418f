// Stand-in for the Unity engine's runtime services: time, input, log, immediate GUI, settings and the player.
// The GUI draws nothing; it records what was drawn in the frame for the host to show.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input
    {
        // What the host holds this frame, by the engine's key names ("w", "left alt", "mouse 0").
        public static HashSet<string> held = new HashSet<string>();

        public static bool GetKey(string name) { return held.Contains(name); }

        public static bool GetMouseButton(int button) { return held.Contains("mouse " + button); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class GUILayout
    {
        // The controls drawn this frame, in order, and the number of the one the host acts on (a slider to actedValue).
        public static List<string> controls = new List<string>();
        public static int acted = -1;
        public static float actedValue;

        public static bool Button(string text)
        {
            controls.Add("Button " + text);
            return controls.Count - 1 == acted;
        }

        public static void Label(string text) { controls.Add("Label " + text); }

        public static bool Toggle(bool value, string text)
        {
            bool now = (controls.Count == acted) != value;
            controls.Add("Toggle " + text + " " + now);
            return now;
        }

        public static float HorizontalSlider(float value, float leftValue, float rightValue)
        {
            float now = controls.Count == acted ? Math.Max(leftValue, Math.Min(rightValue, actedValue)) : value;
            controls.Add("Slider " + now);
            return now;
        }

        public static void BeginHorizontal() { }

        public static void EndHorizontal() { }
    }

    public static class GUIUtility
    {
        internal static float angle;

        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUIUtility.angle += angle; }
    }

    public static class Graphics
    {
        // Each texture drawn this frame, with its rect and the turn in force.
        public static List<(Rect rect, float angle)> drawn = new List<(Rect rect, float angle)>();

        public static void DrawTexture(Rect screenRect, Texture texture) { drawn.Add((screenRect, GUIUtility.angle)); }

        public static void DrawTexture(Rect screenRect, Texture texture, Material mat) { DrawTexture(screenRect, texture); }
    }

    public enum EventType
    {
        Repaint
    }

    // OnGUI is called once a frame, to repaint.
    public class Event
    {
        public static Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class QualitySettings
    {
        static int level;

        public static int GetQualityLevel() { return level; }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    public static class PlayerPrefs
    {
        public static Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key) { return saved.TryGetValue(key, out object value) && value is int number ? number : 0; }

        public static void SetInt(string key, int value) { saved[key] = value; }

        public static float GetFloat(string key) { return saved.TryGetValue(key, out object value) && value is float number ? number : 0; }

        public static void SetFloat(string key, float value) { saved[key] = value; }
    }

    public static class Application
    {
        public static int loadedLevel;
        // What the scripts asked of the player, kept for the host: the level to load, and whether to quit.
        public static string levelAsked;
        public static bool quitAsked;

        public static void LoadLevel(int index) { levelAsked = index.ToString(); }

        public static void LoadLevel(string name) { levelAsked = name; }

        public static void Quit() { quitAsked = true; }
    }

    public class HideInInspector : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
