// Stand-in for the Unity engine's components and services: transforms, camera, animation, sound
// (a clip is a name and a length; what a source plays is printed and kept), physics, touch input,
// the screen, the application and PlayerPrefs (kept in a file the host names). It is not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 local;
        Transform above;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>The rotation, in degrees about x (pitch), y (yaw) and z; a parent's rotation is not passed on.</summary>
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            // Only the parent's position is added; its rotation and scale are ignored, unlike
            // Unity, which composes the whole parent transform.
            get { return above == null ? local : above.position + local; }
            set { local = above == null ? value : value - above.position; }
        }

        /// <summary>Setting it keeps the world position, as Unity's does.</summary>
        public Transform parent
        {
            get { return above; }
            set
            {
                var world = position;
                above?.children.Remove(this);
                above = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 point)
        {
            var d = point - position;
            if (d == Vector3.zero) return;
            localEulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * Mathf.Rad2Deg;
        }

        /// <summary>Turns a direction by z, then x, then y, as Unity applies Euler angles.</summary>
        public Vector3 TransformDirection(Vector3 d)
        {
            var r = localEulerAngles / Mathf.Rad2Deg;
            d = new Vector3(d.x * MathF.Cos(r.z) - d.y * MathF.Sin(r.z), d.x * MathF.Sin(r.z) + d.y * MathF.Cos(r.z), d.z);
            d = new Vector3(d.x, d.y * MathF.Cos(r.x) - d.z * MathF.Sin(r.x), d.y * MathF.Sin(r.x) + d.z * MathF.Cos(r.x));
            return new Vector3(d.x * MathF.Cos(r.y) + d.z * MathF.Sin(r.y), d.y, d.z * MathF.Cos(r.y) - d.x * MathF.Sin(r.y));
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Animator : Behaviour
    {
        /// <summary>The bool parameters that were set, for the host's screen.</summary>
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class Animation : Behaviour
    {
        string playing;

        public void CrossFade(string animation)
        {
            playing = animation;
        }

        /// <summary>
        /// Stays true for the last name passed to CrossFade forever, unlike Unity, where it turns
        /// false once the clip has finished.
        /// </summary>
        public bool IsPlaying(string animation)
        {
            return playing == animation;
        }
    }

    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>The names of the clips played, for the host and the tests.</summary>
        public readonly List<string> played = new List<string>();
        float playing_until;

        public bool isPlaying => Time.time < playing_until;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            played.Add(clip.name);
            playing_until = Math.Max(playing_until, Time.time + clip.length);
            Debug.Log("sound: " + clip.name + " at volume " + volumeScale);
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class MeshRenderer : Component
    {
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
        public bool receiveShadows = true;
    }

    public class MeshCollider : Component
    {
    }

    public class SpriteRenderer : Component
    {
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        Vector3 force;

        /// <summary>
        /// The position is ignored, so no torque is ever produced, unlike Unity, which adds torque
        /// when the point is off the centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            this.force = this.force + force;
        }

        /// <summary>After FixedUpdate: gravity and the forces got add to the velocity, the velocity to the position.</summary>
        internal void Step()
        {
            velocity = velocity + (Physics.gravity + force / mass) * Time.deltaTime;
            force = Vector3.zero;
            transform.position = transform.position + velocity * Time.deltaTime;
        }
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        /// <summary>Straight lines between the keys, held flat beyond the first and the last.</summary>
        public float Evaluate(float time)
        {
            // Unity's curves interpolate with each key's tangents, so between keys Unity can give
            // values that differ from these straight lines.
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int height = 1080;
        public static int sleepTimeout;
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        public static string lastOpenedURL;
        /// <summary>Set by Quit, for the host, which then ends.</summary>
        public static bool quitRequested;

        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Debug.Log("open address: " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("the game quits");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Goes to standard output like Log, unlike Unity, which records it as an error in the
        /// console.
        /// </summary>
        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
    }

    /// <summary>The host sets the touches of each frame.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;
    }

    /// <summary>Saved values, written to the file at path on every change and read from it when path is set.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (!File.Exists(file)) return;
                foreach (var fields in File.ReadAllLines(file).Select(line => line.Split('\t', 3)))
                {
                    values[fields[0]] = fields[1] == "int" ? int.Parse(fields[2], CultureInfo.InvariantCulture)
                        : fields[1] == "float" ? float.Parse(fields[2], CultureInfo.InvariantCulture) : (object)fields[2];
                }
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int number ? number : 0;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var value) && value is float number ? number : defaultValue;
        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string")
                + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }
}
