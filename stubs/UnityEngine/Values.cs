// Stand-in for the Unity engine's value types, Time, Application, PlayerPrefs and the types that ES2Init only names.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// An empty struct with no components; Unity's identity is (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity = new Quaternion();
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 extents
        {
            get { return new Vector3(size.x / 2, size.y / 2, size.z / 2); }
        }
    }

    public struct Vector4 { }
    public struct Color { }
    public struct Color32 { }
    public struct Matrix4x4 { }
    public struct BoneWeight { }
    public class Mesh : Object { }
    public class Material : Object { }
    public class BoxCollider : Component { }
    public class CapsuleCollider : Component { }
    public class SphereCollider : Component { }
    public class MeshCollider : Component { }
    public class SkinnedMeshRenderer : Component { }

    public class ExecuteInEditMode : Attribute { }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Application
    {
        public static bool isEditor
        {
            get { return false; }
        }

        /// <summary>
        /// Prints the script instead of running it in the web page as Unity does.
        /// </summary>
        public static void ExternalEval(string script)
        {
            Console.WriteLine("ExternalEval: " + script);
        }

        public static void LoadLevel(string name)
        {
            Engine.Load(name);
        }
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, string>();
                foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    string[] pair = line.Split('\t');
                    values[pair[0]] = pair[1];
                }
            }
            return values;
        }

        static void Write()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(file, lines);
        }

        public static bool HasKey(string key)
        {
            return Values().ContainsKey(key);
        }

        /// <summary>
        /// A missing key throws KeyNotFoundException here; Unity returns an empty string.
        /// </summary>
        public static string GetString(string key)
        {
            return Values()[key];
        }

        public static void SetString(string key, string value)
        {
            Values()[key] = value;
            // Every change rewrites the file at once, while Unity writes PlayerPrefs on quit or on
            // PlayerPrefs.Save.
            Write();
        }

        public static void DeleteAll()
        {
            Values().Clear();
            Write();
        }
    }
}
