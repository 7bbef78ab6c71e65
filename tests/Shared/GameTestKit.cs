using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PELVENOR.Tests
{
    /// <summary>
    /// Shared by the MonoGame games' tests: input for a Game driven by RunOneFrame under Xvfb,
    /// reading private state, and disposing a Game so that the next one in the process can start.
    /// </summary>
    public static class GameTestKit
    {
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern int XSync(IntPtr display, int discard);
        [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, int isPress, ulong delay);
        static IntPtr display;

        /// <summary>Holds exactly these keys, as Keyboard.GetState sees them.</summary>
        public static void Hold(params Keys[] keys)
        {
            var held = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            held.Clear();
            held.AddRange(keys);
        }

        /// <summary>Puts the pointer at a point of the game window and sets the left button (through the X server).</summary>
        public static void Mouse(int x, int y, bool leftPressed)
        {
            Microsoft.Xna.Framework.Input.Mouse.SetPosition(x, y);
            if (display == IntPtr.Zero) display = XOpenDisplay(IntPtr.Zero);
            XTestFakeButtonEvent(display, 1, leftPressed ? 1 : 0, 0);
            XSync(display, 0);
        }

        /// <summary>
        /// Runs frames of exactly one fixed step each: the time a slow frame took is dropped, so
        /// that MonoGame does not catch up with several Updates in one frame.
        /// </summary>
        public static void Frames(Game game, int count)
        {
            const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            for (int i = 0; i < count; i++)
            {
                var timer = (System.Diagnostics.Stopwatch)typeof(Game).GetField("_gameTimer", field).GetValue(game);
                if (timer != null)
                {
                    typeof(Game).GetField("_accumulatedElapsedTime", field).SetValue(game, TimeSpan.Zero);
                    typeof(Game).GetField("_previousTicks", field).SetValue(game, timer.Elapsed.Ticks);
                }
                game.RunOneFrame();
            }
        }

        /// <summary>Whether the game has called Exit (in this frame or an earlier one).</summary>
        public static bool ExitRequested(Game game)
        {
            return Get<bool>(game, "_shouldExit") || Get<int>(Get<object>(game, "Platform"), "_isExiting") > 0;
        }

        /// <summary>A private field or property of an object.</summary>
        public static T Get<T>(object target, string name)
        {
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, all);
                if (f != null) return (T)f.GetValue(target);
                var p = t.GetProperty(name, all);
                if (p != null) return (T)p.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        /// <summary>Sets a private field of an object.</summary>
        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        public static void DisposeGame(Game game)
        {
            Hold();
            if (display != IntPtr.Zero) Mouse(0, 0, false);
            MediaPlayer.Stop();
            game.Dispose();
            var state = typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static);
            state.SetValue(null, Enum.ToObject(state.FieldType, 0));
            var contexts = typeof(GraphicsDevice).GetField("_disposeContexts", BindingFlags.NonPublic | BindingFlags.Static);
            ((System.Collections.IList)contexts.GetValue(null)).Clear();
        }
    }
}
