// Stand-in for the Unity engine, not a rebuild of it: the plain values and services that the scripts call.
using System;
using System.IO;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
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

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }
    }

    // a blank, named placeholder: there is no art here
    public class Sprite : Object
    {
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // min <= n < max
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // This writes to standard output, which the tests capture; Unity writes to its log.
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // a folder on this machine; settable, as there is no player to set it
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "unity3d");

        // there is no browser here: the URL is printed
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }
}
