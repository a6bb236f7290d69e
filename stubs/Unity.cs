// A plain stand-in for Unity, TextMeshPro and Unity's ads service: only what the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Header : Attribute
    {
        public Header(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) => this.type = type;
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Unity copies component field values and names the copy with a "(Clone)" suffix; this
        /// stub keeps the name and adds fresh components of the same types with default fields,
        /// skipping the Transform.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            foreach (Component component in original.components.Skip(1))
                copy.AddComponent(component.GetType());
            parent.children.Add(copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType))
                    AddComponent(required.type);
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// When no component has the method, Unity logs an error by default, but this stub does
        /// nothing.
        /// </summary>
        public void SendMessage(string method, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                info?.Invoke(component, info.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        /// <summary>
        /// Unity derives up from the rotation; here it is a plain field, (0, 1, 0) unless it is
        /// assigned.
        /// </summary>
        public Vector3 up = new Vector3 { y = 1 };
        public Transform GetChild(int index) => children[index];
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.routines.Add(routine);
        }
    }

    public static class Engine
    {
        internal static readonly List<IEnumerator> routines = new();

        public static T Create<T>(string name = "GameObject", string tag = "Untagged") where T : Component => new GameObject(name) { tag = tag }.AddComponent<T>();

        public static T With<T>(this T target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
            return target;
        }

        public static T Started<T>(this T component) where T : Component
        {
            component.gameObject.SendMessage("Start");
            return component;
        }

        // Resumes each routine that yielded null or whose WaitUntil holds.
        public static void Frame(float seconds = 0.1f)
        {
            Time.unscaledDeltaTime = seconds;
            foreach (IEnumerator routine in routines.ToList())
                if (!(routine.Current is WaitUntil wait && !wait.condition()) && !routine.MoveNext())
                    routines.Remove(routine);
        }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> condition;
        public WaitUntil(Func<bool> condition) => this.condition = condition;
    }

    public struct Vector2
    {
        public float x, y;
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 operator *(float d, Vector3 v) => new Vector3 { x = d * v.x, y = d * v.y, z = d * v.z };
        public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Collider2D : Component { }
    public class BoxCollider2D : Collider2D { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public readonly List<AudioClip> played = new();
        /// <summary>
        /// Unity plays the clip; this stub only records it.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Animator : Component
    {
        public string trigger;
        /// <summary>
        /// Only the last trigger name is stored and no clip plays, which is why Program and the
        /// tests move the fade alpha themselves.
        /// </summary>
        public void SetTrigger(string name) => trigger = name;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Time
    {
        public static float timeScale = 1, fixedDeltaTime = 0.02f, unscaledDeltaTime;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new();
        public static int GetInt(string key, int defaultValue = 0) => (int)values.GetValueOrDefault(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => (string)values.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
        public Sprite sprite;
    }

    public class Button : Component
    {
        public readonly Events.UnityEvent onClick = new();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int loadedScene = -1;
        /// <summary>
        /// Unity loads the scene; this stub only records its index.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => loadedScene = sceneBuildIndex;
    }
}

// Once initialized, the placement is ready and a shown ad is watched to the end.
namespace UnityEngine.Monetization
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class PlacementContent { }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(Action<ShowResult> callback) => callback(ShowResult.Finished);
    }

    public static class Monetization
    {
        private static bool initialized;
        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static PlacementContent GetPlacementContent(string placementId) => new ShowAdPlacementContent();
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }
}
