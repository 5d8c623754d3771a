// Stand-in for the Unity engine, not Unity: objects, components and the frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        // The objects of the scene now loaded; the host clears it to load another.
        public static List<GameObject> all = new List<GameObject>();
        public string name;
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs an added script's Awake and OnEnable at once on an active object; in this
            // stub they wait for the next frame of Time.Play.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal IEnumerable<MonoBehaviour> scripts => components.OfType<MonoBehaviour>();

        public void SetActive(bool value)
        {
            bool enabling = value && !activeSelf;
            activeSelf = value;
            // Unity calls OnDisable when an object is turned off, and Awake when one is first
            // turned on; this stub calls neither, only OnEnable for scripts already woken.
            if (enabling)
                foreach (MonoBehaviour script in scripts.Where(s => s.awake))
                    script.Call("OnEnable");
        }

        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour script in scripts)
                script.Call(methodName);
        }

        public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeSelf && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent) => parent.children.Add(this);
        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
        // Each running coroutine, with the scaled seconds it still waits.
        Dictionary<IEnumerator, float> waits = new Dictionary<IEnumerator, float>();

        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            waits.Remove(routine);
            if (routine.MoveNext())
                waits[routine] = (routine.Current as WaitForSeconds)?.seconds ?? 0;
        }

        /// <summary>
        /// In this stub this also cancels pending Invoke calls, which Unity's StopAllCoroutines
        /// leaves alone.
        /// </summary>
        public void StopAllCoroutines() => waits.Clear();
        public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        internal void Tick(float seconds)
        {
            foreach (IEnumerator routine in waits.Keys.ToArray())
                if ((waits[routine] -= seconds) < 0.0001f)
                    StartCoroutine(routine);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        // Plays frames of 1/60 s; waits move on by the frame times the time scale.
        public static void Play(float seconds)
        {
            for (int frame = 0; frame < System.Math.Max(1, System.Math.Round(seconds * 60)); frame++)
            {
                MonoBehaviour[] scripts = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.scripts).ToArray();
                foreach (MonoBehaviour script in scripts.Where(s => !s.awake))
                {
                    script.awake = true;
                    script.Call("Awake");
                    script.Call("OnEnable");
                }
                foreach (MonoBehaviour script in scripts.Where(s => !s.started))
                {
                    script.started = true;
                    script.Call("Start");
                }
                // Unity also skips scripts whose enabled is false; this stub ignores that flag.
                foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeSelf))
                    script.Call("Update");
                foreach (MonoBehaviour script in scripts)
                    script.Tick(timeScale / 60);
            }
        }
    }
}
