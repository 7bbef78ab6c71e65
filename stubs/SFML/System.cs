// Replacement for SFML.Net (stubs/SFML, see README): SFML.System's vectors and clock, in managed code.
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SFML.System
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector2f
    {
        public float X, Y;

        public Vector2f(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2f operator +(Vector2f a, Vector2f b) => new Vector2f(a.X + b.X, a.Y + b.Y);
        public static Vector2f operator -(Vector2f a, Vector2f b) => new Vector2f(a.X - b.X, a.Y - b.Y);
        public static Vector2f operator *(Vector2f a, float f) => new Vector2f(a.X * f, a.Y * f);
        public static Vector2f operator *(float f, Vector2f a) => new Vector2f(a.X * f, a.Y * f);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Vector2u
    {
        public uint X, Y;

        public static explicit operator Vector2f(Vector2u v) => new Vector2f(v.X, v.Y);
    }

    /// <summary>
    /// Vector2i is internal in this stub, unlike SFML.Net, where it is public.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Vector2i
    {
        public int X, Y;
    }

    public struct Time
    {
        private readonly long microseconds;

        internal Time(long microseconds)
        {
            this.microseconds = microseconds;
        }

        public float AsSeconds() => microseconds / 1000000f;
    }

    public class Clock
    {
        private readonly Stopwatch watch = Stopwatch.StartNew();

        /// <summary>Starts again from zero and returns the time that had passed.</summary>
        public Time Restart()
        {
            var elapsed = new Time(watch.Elapsed.Ticks / 10);
            watch.Restart();
            return elapsed;
        }
    }
}
