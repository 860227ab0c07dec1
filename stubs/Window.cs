// Stands in for SFML.Net's SFML.Window: only what the game calls. Key codes keep CSFML 2.5's values.
using System;

namespace SFML.Window
{
    public struct VideoMode
    {
        public uint Width;
        public uint Height;
        public uint BitsPerPixel;
        public VideoMode(uint width, uint height) { Width = width; Height = height; BitsPerPixel = 32; }
    }

    public static class Keyboard
    {
        public enum Key { Unknown = -1, A = 0, D = 3, E = 4, Q = 16, S = 18, W = 22, Escape = 36, F2 = 86 }
    }

    public class KeyEventArgs : EventArgs
    {
        public Keyboard.Key Code;
        public KeyEventArgs(Keyboard.Key code) { Code = code; }
    }

    public class MouseMoveEventArgs : EventArgs
    {
        public int X;
        public int Y;
        public MouseMoveEventArgs(int x, int y) { X = x; Y = y; }
    }

    /// <summary>
    /// Unlike SFML.Net's, these arguments carry no button or position.
    /// </summary>
    public class MouseButtonEventArgs : EventArgs
    {
    }
}
