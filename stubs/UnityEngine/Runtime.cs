// Stands in for Unity's runtime services (log, application, input, time, camera, JSON, scenes,
// event system), so the game's scripts run without Unity. It is not Unity: only what the game, the
// host and the tests call.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>The engine's log, written to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        public static string persistentDataPath = ".";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        /// <summary>Not part of Unity: set by Quit, the host ends on it.</summary>
        public static bool hasQuit;

        public static void Quit()
        {
            hasQuit = true;
        }
    }

    public enum KeyCode
    {
        Return,
        Escape,
        Minus,
        Equals,
        Alpha1,
        Alpha2,
        Alpha3,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool[] held = new bool[3];
        static bool[] heldBefore = new bool[3];
        static float scroll;

        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => held[button] && !heldBefore[button];

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Axis(KeyCode.RightArrow, KeyCode.LeftArrow);
                case "Vertical": return Axis(KeyCode.UpArrow, KeyCode.DownArrow);
                case "Mouse ScrollWheel": return scroll;
                default: return 0;
            }
        }

        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);

        /// <summary>Not part of Unity: the key is pressed during the next frame.</summary>
        public static void PressKey(KeyCode key) => keys.Add(key);

        /// <summary>Not part of Unity: the button is held at that screen point during the next frame.</summary>
        public static void HoldMouse(int button, float x, float y)
        {
            held[button] = true;
            mousePosition = new Vector3(x, y, 0);
        }

        /// <summary>Not part of Unity: the wheel turns by delta during the next frame.</summary>
        public static void Scroll(float delta) => scroll = delta;

        internal static void EndFrame()
        {
            heldBefore = held;
            held = new bool[3];
            keys.Clear();
            scroll = 0;
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.1f;
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first camera on an active object.</summary>
        public static Camera main
        {
            get
            {
                Object[] cameras = FindObjectsOfType(typeof(Camera));
                return cameras.Length > 0 ? (Camera)cameras[0] : null;
            }
        }

        /// <summary>An orthographic view: the screen's height spans twice orthographicSize.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (point.x - Screen.width / 2f) * unit, centre.y + (point.y - Screen.height / 2f) * unit, centre.z + point.z);
        }
    }

    /// <summary>Hands on to System.Text.Json, fields included.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>There is no UI hit-testing here: the pointer is never over a UI object.</summary>
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public bool IsPointerOverGameObject() => false;
    }
}
