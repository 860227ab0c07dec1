using System;
using SFML.Graphics;
using SFML.Window;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PierwszaGra.Tests
{
    /// <summary>
    /// The game as Gameloop.Run drives it: window key events, then frames of Update and Render.
    /// </summary>
    public class Play : Gra, IDisposable
    {
        public Play() { Initialize(); }

        public Menu Menu { get { return menu; } }

        public void Frames(int n)
        {
            for (int i = 0; i < n; i++) { Update(); Window.Clear(WindowClearColor); Render(); Window.Display(); }
        }

        /// <summary>
        /// Taps each key in turn: pressed for one frame, then released, then ten frames more (a
        /// tap's walk takes eight).
        /// </summary>
        public void Tap(params Keyboard.Key[] keys)
        {
            foreach (Keyboard.Key key in keys)
            {
                KeyPressed(Window, new KeyEventArgs(key));
                Frames(1);
                KeyReleased(Window, new KeyEventArgs(key));
                Frames(10);
            }
        }

        /// <summary>
        /// A new game with the hero at this place in the list (0 Wojownik, 1 Mag, 2 Łowca) chosen.
        /// </summary>
        public static Play Hero(int index)
        {
            Play game = new Play();
            game.Tap(Keyboard.Key.E);
            for (int i = 0; i < index; i++) game.Tap(Keyboard.Key.S);
            game.Tap(Keyboard.Key.E);
            return game;
        }

        public void Dispose() { Window.Close(); }
    }
}
