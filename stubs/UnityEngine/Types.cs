// Stand-in for the Unity engine, not Unity: settings, scenes, media, UI and events.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Kept in memory; a missing key reads "" or 0.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> saved = new Dictionary<string, object>();

        public static string GetString(string key) => saved.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => saved[key] = value;
        public static int GetInt(string key) => saved.GetValueOrDefault(key) as int? ?? 0;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public class AudioSource : Behaviour { public bool mute; }
    public class Renderer : Component { public Material material = new Material(); }
    public class Material { public Texture mainTexture; }
    public class Texture { public string name; }
    public class Sprite { public string name; }
    public class Collision { }
    public class CanvasGroup : Component { public float alpha = 1; }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { public Sprite sprite; public float fillAmount = 1; }
    public class Toggle : Behaviour { public bool isOn; }
    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene a script asked for, which the host loads next.
        public static int? requested;

        /// <summary>
        /// Only records the index; Unity itself unloads the current scene and loads the new one.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;

        void OnEnable()
        {
            current = this;
        }
    }
}
