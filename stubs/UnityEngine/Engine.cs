// Stand-in for the Unity engine (no registry serves it): time, input, screen, rays, the GUI overlay,
// logging and level loading. Only the members that src/ and the start call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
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
        public static int loadedLevel { get; internal set; }

        // The level is built at the end of the frame.
        public static void LoadLevel(int index)
        {
            PlayerLoop.levelToLoad = index;
        }
    }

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

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // What the host pressed; it holds for one frame.
    public static class Input
    {
        internal static bool mouseDown;
        internal static Touch[] touches = new Touch[0];
        internal static readonly HashSet<string> keys = new HashSet<string>();
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetKeyDown(string name) => keys.Contains(name);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Vector2 center => new Vector2(x + width / 2, y + height / 2);

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600 here, unlike Unity, where these give the current screen or window
        /// size in pixels.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    public struct Ray
    {
        public Vector2 origin;
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        /// <summary>
        /// Only copies the screen point into the ray, unlike Unity, which projects it through the
        /// camera into world space.
        /// </summary>
        public Ray ScreenPointToRay(Vector2 position) => new Ray { origin = position };
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // Every active collider whose screen rectangle holds the point, in the order they were made.
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            // maxDistance is ignored here, unlike Unity, which only reports hits within it.
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject o in GameObject.all)
            {
                Collider c = o.GetComponent<Collider>();
                if (o.activeSelf && c != null && c.rect.Contains(ray.origin)) hits.Add(new RaycastHit { collider = c });
            }
            return hits.ToArray();
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0, 0, 0, 1);
    }

    public class Texture2D
    {
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);

        // The colour of the last texture drawn over the screen, for the host to tell what shows.
        public static Color drawnColor { get; private set; }

        /// <summary>
        /// Draws nothing, unlike Unity, which draws the texture in the rect tinted by GUI.color; it
        /// only records that colour.
        /// </summary>
        public static void DrawTexture(Rect position, Texture2D image)
        {
            drawnColor = color;
        }
    }
}
