using System;
using System.Reflection;
using SFML.Graphics;
using SFML.System;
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

        /// <summary>
        /// The hero's tile.
        /// </summary>
        public Vector2f Tile()
        {
            Vector2f position = GetPlayer.GetObject.Position;
            return new Vector2f(position.X / 32, position.Y / 32);
        }

        public string Facing()
        {
            return typeof(Character).GetField("Dir", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GetPlayer).ToString();
        }

        /// <summary>
        /// What the fight's message box says.
        /// </summary>
        public string Said()
        {
            return string.Join(" ", (string[])typeof(Tekst).GetField("text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Fight.BoxTekst));
        }

        public void Dispose() { Window.Close(); }
    }
}
