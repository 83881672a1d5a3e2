// Stands in for the Unity engine: the static APIs (Time, Screen, Input, PlayerPrefs, Application, Random,
// Debug), each reading the current device.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Device.Current.time;
        public static float deltaTime => Device.Current.deltaTime;
        public static float timeScale { get => Device.Current.timeScale; set => Device.Current.timeScale = value; }
    }

    public static class Screen
    {
        public static int width => Device.Current.ScreenWidth;
        public static int height => Device.Current.ScreenHeight;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Device.Current.keysDown.Contains(key);
        public static int touchCount => Device.Current.touches.Length;
        public static Touch GetTouch(int index) => Device.Current.touches[index];
    }

    public enum TouchScreenKeyboardType { Default }

    /// <summary>The device's on-screen keyboard: what is typed stays in text, and the keyboard closes after that frame.</summary>
    public sealed class TouchScreenKeyboard
    {
        public string text;
        public bool active = true;
        public bool done;
        public bool wasCanceled => false;

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type = TouchScreenKeyboardType.Default) =>
            Device.Current.keyboard = new TouchScreenKeyboard { text = text };
    }

    /// <summary>Per device and in memory; missing keys read as 0, 0f or "".</summary>
    public static class PlayerPrefs
    {
        static T Get<T>(string key, T missing) => Device.Current.prefs.TryGetValue(key, out var v) && v is T t ? t : missing;
        public static int GetInt(string key) => Get(key, 0);
        public static float GetFloat(string key) => Get(key, 0f);
        public static string GetString(string key) => Get(key, "");
        public static void SetInt(string key, int value) => Device.Current.prefs[key] = value;
        public static void SetFloat(string key, float value) => Device.Current.prefs[key] = value;
        public static void SetString(string key, string value) => Device.Current.prefs[key] = value;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName => Device.Current.loadedLevelName;
        public static int loadedLevel => Device.Current.loadedLevel;
        /// <summary>Loads the level at the end of the frame.</summary>
        public static void LoadLevel(string name) => Device.Current.RequestLevel(name);
        public static void Quit() => Device.Current.Quit = true;
    }

    public static class Random
    {
        /// <summary>Excludes the maximum; seeded per device.</summary>
        public static int Range(int min, int max) => Device.Current.random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception e) => Console.Error.WriteLine(e);
    }
}
