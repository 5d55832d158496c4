// Stand-in of the Unity engine's values, assets, components and services that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    // A blank placeholder: only its name tells what it stands for.
    public class Sprite : Object
    {
        /// <summary>
        /// Made directly from a name here; Unity sprites have no public constructor and come from
        /// Sprite.Create or from assets.
        /// </summary>
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.GetValueOrDefault(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // Kept where the host can see them.
        public static bool quitCalled;
        public static string lastOpenedURL;

        public static void Quit()
        {
            quitCalled = true;
            Console.WriteLine("Application: quit");
        }

        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Console.WriteLine("Application: open " + url);
        }
    }

    public static class Resources
    {
        // Nothing is loaded here, so there is nothing to unload.
        public static void UnloadUnusedAssets()
        {
        }
    }
}
