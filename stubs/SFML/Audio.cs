// Replacement for SFML.Net (stubs/SFML, see README): SFML.Audio's sounds and music over CSFML 2.5.
using System;
using System.Runtime.InteropServices;

namespace SFML.Audio
{
    public enum SoundStatus { Stopped, Paused, Playing }

    internal static class Native
    {
        public const string Lib = "libcsfml-audio.so.2.5";

        /// <summary>
        /// A file or object CSFML cannot make throws InvalidOperationException in this stub, unlike
        /// SFML.Net, which throws LoadingFailedException for a file that fails to load.
        /// </summary>
        public static IntPtr Made(IntPtr handle, string what) => handle != IntPtr.Zero ? handle : throw new InvalidOperationException("Failed to create " + what);
    }

    public class SoundBuffer
    {
        [DllImport(Native.Lib)] private static extern IntPtr sfSoundBuffer_createFromFile([MarshalAs(UnmanagedType.LPUTF8Str)] string file);

        internal readonly IntPtr Handle;

        public SoundBuffer(string filename)
        {
            Handle = Native.Made(sfSoundBuffer_createFromFile(filename), "sound buffer from " + filename);
        }
    }

    public class Sound
    {
        [DllImport(Native.Lib)] private static extern IntPtr sfSound_create();
        [DllImport(Native.Lib)] private static extern void sfSound_setBuffer(IntPtr sound, IntPtr buffer);
        [DllImport(Native.Lib)] private static extern void sfSound_play(IntPtr sound);
        [DllImport(Native.Lib)] private static extern void sfSound_stop(IntPtr sound);
        [DllImport(Native.Lib)] private static extern void sfSound_setLoop(IntPtr sound, int loop);
        [DllImport(Native.Lib)] private static extern void sfSound_setVolume(IntPtr sound, float volume);
        [DllImport(Native.Lib)] private static extern SoundStatus sfSound_getStatus(IntPtr sound);

        /// <summary>
        /// Neither class here frees its native object, having no Dispose or finalizer, unlike
        /// SFML.Net, which destroys it on Dispose or finalization.
        /// </summary>
        private readonly IntPtr handle = Native.Made(sfSound_create(), "sound");
        // Held so that the buffer lives as long as the sound that plays it.
        private readonly SoundBuffer buffer;
        private bool loop;
        private float volume = 100;

        public Sound(SoundBuffer buffer)
        {
            this.buffer = buffer;
            sfSound_setBuffer(handle, buffer.Handle);
        }

        public bool Loop { get => loop; set { loop = value; sfSound_setLoop(handle, value ? 1 : 0); } }
        /// <summary>0 to 100.</summary>
        public float Volume { get => volume; set { volume = value; sfSound_setVolume(handle, value); } }
        public SoundStatus Status => sfSound_getStatus(handle);

        /// <summary>Starts from the beginning, also when it is playing.</summary>
        public void Play() => sfSound_play(handle);
        public void Stop() => sfSound_stop(handle);
    }

    public class Music
    {
        [DllImport(Native.Lib)] private static extern IntPtr sfMusic_createFromFile([MarshalAs(UnmanagedType.LPUTF8Str)] string file);
        [DllImport(Native.Lib)] private static extern void sfMusic_play(IntPtr music);
        [DllImport(Native.Lib)] private static extern void sfMusic_stop(IntPtr music);
        [DllImport(Native.Lib)] private static extern void sfMusic_setLoop(IntPtr music, int loop);
        [DllImport(Native.Lib)] private static extern void sfMusic_setVolume(IntPtr music, float volume);
        [DllImport(Native.Lib)] private static extern SoundStatus sfMusic_getStatus(IntPtr music);

        private readonly IntPtr handle;
        private bool loop;
        private float volume = 100;

        public Music(string filename)
        {
            handle = Native.Made(sfMusic_createFromFile(filename), "music from " + filename);
        }

        public bool Loop { get => loop; set { loop = value; sfMusic_setLoop(handle, value ? 1 : 0); } }
        public float Volume { get => volume; set { volume = value; sfMusic_setVolume(handle, value); } }
        public SoundStatus Status => sfMusic_getStatus(handle);

        /// <summary>Starts from the beginning, also when it is playing.</summary>
        public void Play()
        {
            sfMusic_stop(handle);
            sfMusic_play(handle);
        }
    }
}
