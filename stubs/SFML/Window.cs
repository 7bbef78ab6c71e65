// Replacement for SFML.Net (stubs/SFML, see README): SFML.Window's video mode, window events and keyboard, over CSFML 2.5.
using System;
using System.Runtime.InteropServices;
using SFML.System;

namespace SFML.Window
{
    [StructLayout(LayoutKind.Sequential)]
    public struct VideoMode
    {
        public uint Width, Height, BitsPerPixel;

        public VideoMode(uint width, uint height)
        {
            Width = width;
            Height = height;
            BitsPerPixel = 32;
        }
    }

    public class SizeEventArgs : EventArgs
    {
        public uint Width, Height;
    }

    public class KeyEventArgs : EventArgs
    {
        public Keyboard.Key Code;
    }

    public static class Keyboard
    {
        /// <summary>CSFML's sfKeyCode numbering.</summary>
        public enum Key
        {
            Unknown = -1, A = 0, D = 3, S = 18, W = 22, Space = 57, Enter = 58,
            Left = 71, Right = 72, Up = 73, KeyCount = 101,
        }
    }

    /// <summary>The event union of CSFML (sfEvent, 24 bytes); only the fields read here.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal struct Event
    {
        [FieldOffset(0)] public int Type;
        [FieldOffset(4)] public Keyboard.Key KeyCode;
        [FieldOffset(4)] public uint Width;
        [FieldOffset(8)] public uint Height;
    }

    /// <summary>A window; the native calls come from the render window that derives from it.</summary>
    public abstract class Window
    {
        private const int Closed_ = 0, Resized_ = 1, KeyPressed_ = 5, KeyReleased_ = 6;

        public event EventHandler Closed;
        public event EventHandler<SizeEventArgs> Resized;
        public event EventHandler<KeyEventArgs> KeyPressed;
        public event EventHandler<KeyEventArgs> KeyReleased;

        public abstract bool IsOpen { get; }
        public abstract Vector2u Size { get; }
        public abstract void Close();
        public abstract void Display();
        public abstract void SetFramerateLimit(uint limit);
        private protected abstract bool PollEvent(out Event e);

        /// <summary>Raises the events of everything that happened since the last call.</summary>
        public void DispatchEvents()
        {
            while (PollEvent(out var e))
            {
                switch (e.Type)
                {
                    case Closed_: Closed?.Invoke(this, EventArgs.Empty); break;
                    case Resized_: Resized?.Invoke(this, new SizeEventArgs { Width = e.Width, Height = e.Height }); break;
                    case KeyPressed_: KeyPressed?.Invoke(this, new KeyEventArgs { Code = e.KeyCode }); break;
                    case KeyReleased_: KeyReleased?.Invoke(this, new KeyEventArgs { Code = e.KeyCode }); break;
                }
            }
        }
    }
}
