// A plain stand-in for the Unity engine, not the engine: just the members that src/ and the
// example call, written from those callers. No physics, no rendering; the example does the rest.
#pragma warning disable CS0660, CS0661
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;

        // A destroyed object compares equal to null.
        static bool Alive(Object obj) => obj is not null && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject) GameObject.scene.Remove(gameObject);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            new GameObject { tag = original.tag, transform = { position = position } };
    }

    public class GameObject : Object
    {
        // The current scene's objects, replaced by SceneManager.LoadScene.
        public static readonly List<GameObject> scene = new();
        readonly List<Component> components = new();
        public string tag = "Untagged";
        public Transform transform = new();
        public bool activeSelf = true;

        public GameObject() => scene.Add(this);

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);

        // Calls the named method, private ones too, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components)
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, value == null ? null : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Collider2D : Component { }
    public class Collision2D { public GameObject gameObject; }
    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class Renderer : Component { public Material material = new(); }
    public class Material { public Vector2 mainTextureOffset; }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Transform
    {
        public Vector3 position;
        public void Translate(Vector3 translation) => position = new(position.x + translation.x, position.y + translation.y);
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y)
    {
        public static Vector3 left => new(-1, 0);
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f);
    }

    public struct Quaternion { public static Quaternion identity; }

    public enum KeyCode { Space }

    public static class Input
    {
        // The keys down in this frame, set by the example.
        public static readonly HashSet<KeyCode> keysDown = new();
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    // deltaTime is the frame's time times timeScale, set by the example before each frame.
    public static class Time { public static float deltaTime, timeScale = 1; }

    public static class Random
    {
        static readonly System.Random random = new();

        // The max is left out, also below the min: Range(-5, -8) gives -5, -6 or -7.
        public static int Range(int min, int max) => min <= max ? random.Next(min, max) : min - random.Next(min - max);
    }

    public static class Application
    {
        public static bool hasQuit;
        public static void Quit() => hasQuit = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Slider : Component { public float value; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes by name, built by the example.
        public static readonly Dictionary<string, Action> scenes = new();
        public static string activeScene;

        public static void LoadScene(string sceneName)
        {
            foreach (var gameObject in GameObject.scene.ToArray()) Object.Destroy(gameObject);
            activeScene = sceneName;
            scenes[sceneName]();
        }
    }
}
