// Stands in for SFML.Net's SFML.Audio: only what the game calls, handed on to CSFML 2.5 (OpenAL).
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace SFML.Audio
{
    /// <summary>
    /// Unlike SFML.Net's SoundBuffer, which frees its CSFML buffer on Dispose or in a finalizer,
    /// this stub has neither, so the buffer is never freed.
    /// </summary>
    public class SoundBuffer
    {
        internal readonly IntPtr CPointer;
        public SoundBuffer(string filename)
        {
            CPointer = sfSoundBuffer_createFromFile(filename);
            if (CPointer == IntPtr.Zero) throw new IOException("Failed to load sound buffer from file " + filename);
        }

        [DllImport("csfml-audio")] private static extern IntPtr sfSoundBuffer_createFromFile(string filename);
    }

    public class Sound
    {
        private readonly IntPtr CPointer;
        // Kept so the buffer lives as long as the sound that plays it.
        private readonly SoundBuffer buffer;

        public Sound(SoundBuffer buffer)
        {
            CPointer = sfSound_create();
            this.buffer = buffer;
            sfSound_setBuffer(CPointer, buffer.CPointer);
        }

        public Sound(Sound copy)
        {
            CPointer = sfSound_copy(copy.CPointer);
            buffer = copy.buffer;
        }

        ~Sound() { sfSound_destroy(CPointer); }

        public float Volume { set { sfSound_setVolume(CPointer, value); } }
        public bool Loop { set { sfSound_setLoop(CPointer, value); } }
        public void Play() { sfSound_play(CPointer); }
        public void Stop() { sfSound_stop(CPointer); }

        [DllImport("csfml-audio")] private static extern IntPtr sfSound_create();
        [DllImport("csfml-audio")] private static extern IntPtr sfSound_copy(IntPtr sound);
        [DllImport("csfml-audio")] private static extern void sfSound_destroy(IntPtr sound);
        [DllImport("csfml-audio")] private static extern void sfSound_setBuffer(IntPtr sound, IntPtr buffer);
        [DllImport("csfml-audio")] private static extern void sfSound_setVolume(IntPtr sound, float volume);
        [DllImport("csfml-audio")] private static extern void sfSound_setLoop(IntPtr sound, bool loop);
        [DllImport("csfml-audio")] private static extern void sfSound_play(IntPtr sound);
        [DllImport("csfml-audio")] private static extern void sfSound_stop(IntPtr sound);
    }
}
