// Stand-in for the Unity engine's scene loading: the host registers each scene by name with the code
// that builds it, as Unity would read it from the editor's files. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A scene load: progress rises each frame, holds at exactly 0.9 until allowSceneActivation, then the scene is swapped.</summary>
    public class AsyncOperation
    {
        internal string scene;
        public float progress;
        public bool allowSceneActivation = true;
        public bool isDone;

        internal void Advance()
        {
            progress = Math.Min(progress + 0.1f, 0.9f);
            if (progress < 0.9f || !allowSceneActivation) return;
            Engine.loads.Remove(this);
            SceneManagement.SceneManager.LoadScene(scene);
            progress = 1f;
            isDone = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string active;

        /// <summary>For the host: the code that builds the scene of that name.</summary>
        public static void Register(string name, Action build)
        {
            scenes[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        /// <summary>The old scene's objects go; the new one is built, then its active objects get Awake and OnEnable.</summary>
        public static void LoadScene(string name)
        {
            Engine.objects.Clear();
            active = name;
            Engine.loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                Engine.loading = false;
            }
            foreach (var component in Engine.Live<Component>())
            {
                if (!component.awoken && component.gameObject.activeInHierarchy) component.Wake();
            }
        }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            var operation = new AsyncOperation { scene = name };
            Engine.loads.Add(operation);
            return operation;
        }
    }
}
