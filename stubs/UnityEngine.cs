// Stand-in for the Unity engine and TextMesh Pro: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component { }

    public class Collider2D : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 position;

        /// <summary>
        /// This sets the position at once, while Unity's MovePosition moves the body during the
        /// next physics step.
        /// </summary>
        public void MovePosition(Vector2 position) => this.position = position;
    }

    public class GameObject
    {
        public string tag;
        public bool activeSelf = true;
        List<Component> components = new();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method, public or not, on each component of an active object.
        public void SendMessage(string methodName, object value = null)
        {
            if (activeSelf)
                foreach (var component in components)
                    component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value == null ? null : new[] { value });
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2 { x = a.x + b.x, y = a.y + b.y };
        public static Vector2 operator *(Vector2 a, float d) => new Vector2 { x = a.x * d, y = a.y * d };
    }

    public static class Input
    {
        // Held by the host.
        public static Dictionary<string, float> axes = new();

        /// <summary>
        /// An axis never set gives 0 here, whereas Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float unscaledDeltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit() => hasQuit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        // The build order, and the host's callback that builds a loaded scene.
        public static string[] sceneNames;
        public static Action<Scene> sceneLoaded;
        static Scene activeScene;

        public static Scene GetActiveScene() => activeScene;

        /// <summary>
        /// This stub loads and calls the host's callback at once, while Unity completes the load on
        /// a later frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            activeScene = new Scene { name = sceneNames[sceneBuildIndex], buildIndex = sceneBuildIndex };
            sceneLoaded(activeScene);
        }

        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(sceneNames, sceneName));
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }
}
