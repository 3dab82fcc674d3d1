// A stand-in for Unity's API (the engine is not on this machine): camera, sound, meshes, the log,
// saved settings, UI and pointer events, only the members that the game's scripts and the start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public class Camera : Behaviour {
        /// <summary>
        /// The screen's size in pixels, which the host sets.
        /// </summary>
        public int pixelWidth, pixelHeight;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour {
        public AudioClip clip;

        /// <summary>
        /// There is no sound device here: the clip's name is written on the console instead.
        /// </summary>
        public void Play() {
            if (clip != null)
                Console.WriteLine("sound: " + clip.name);
        }
    }

    public class Material : Object { }

    public class Mesh : Object {
        public Vector3[] vertices;
        public int[] triangles;
    }

    public class MeshFilter : Component {
        public Mesh mesh;
    }

    public class MeshRenderer : Behaviour {
        public Material material;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Kept in a small file of key=value lines so that the values outlive the program.
    /// </summary>
    public static class PlayerPrefs {
        /// <summary>
        /// Not Unity's API: the file that keeps the values; a test points it at one of its own.
        /// </summary>
        public static string path = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "PlayerPrefs.txt");

        static Dictionary<string, int> read() {
            Dictionary<string, int> values = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path)) {
                    int split = line.LastIndexOf('=');
                    values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                }
            return values;
        }

        public static bool HasKey(string key) => read().ContainsKey(key);

        public static int GetInt(string key) => read().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) {
            Dictionary<string, int> values = read();
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text;
    }

    public class Button : Behaviour {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData {
        public Vector2 position;
    }

    public class EventTrigger : MonoBehaviour {
        public virtual void OnPointerClick(PointerEventData eventData) { }
    }
}
