// Stands in for SFML.Net's SFML.System: only what the game calls, handed on to CSFML 2.5.
using System.Runtime.InteropServices;

namespace SFML.System
{
    public struct Vector2f
    {
        public float X;
        public float Y;
        public Vector2f(float x, float y) { X = x; Y = y; }
        public static Vector2f operator +(Vector2f a, Vector2f b) { return new Vector2f(a.X + b.X, a.Y + b.Y); }
        public static Vector2f operator -(Vector2f a, Vector2f b) { return new Vector2f(a.X - b.X, a.Y - b.Y); }
    }

    public struct Vector2i
    {
        public int X;
        public int Y;
        public Vector2i(int x, int y) { X = x; Y = y; }
    }

    public struct Vector2u
    {
        public uint X;
        public uint Y;
    }

    public struct Time
    {
        // Filled in by CSFML: sfTime is one 64-bit count of microseconds.
#pragma warning disable CS0649
        private long microseconds;
#pragma warning restore CS0649
        public float AsSeconds() { return microseconds / 1000000f; }
    }

    /// <summary>
    /// Unlike SFML.Net's Clock, this one has no Restart and no finalizer, so its CSFML clock is
    /// never freed.
    /// </summary>
    public class Clock
    {
        private readonly global::System.IntPtr CPointer = sfClock_create();
        public Time ElapsedTime { get { return sfClock_getElapsedTime(CPointer); } }

        [DllImport("csfml-system")] private static extern global::System.IntPtr sfClock_create();
        [DllImport("csfml-system")] private static extern Time sfClock_getElapsedTime(global::System.IntPtr clock);
    }
}
