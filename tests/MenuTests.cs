/*
 * Drives the start menu through a Play object that each test creates in a using block, so it is
 * disposed when the test ends. Tap is given keys and Frames is given a frame count, and the
 * assertions then read the window, the menu flag, the player and the loaded location. The tests
 * cover the state at start, moving the highlight, quitting by key or by the window's close event,
 * starting with each hero, and going back from the hero list with Escape.
 */
using System;
using System.Linq;
using SFML.Window;
using Xunit;
using static SFML.Window.Keyboard;

namespace PierwszaGra.Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartOpensTheMenuWithLevel002Loaded()
        {
            using (Play game = new Play())
            {
                game.Frames(2);
                Assert.True(game.Window.IsOpen);
                Assert.Equal(1024u, game.Window.Size.X);
                Assert.Equal(512u, game.Window.Size.Y);
                // Level 002 is already loaded while the menu is still open and no hero exists.
                Assert.False(game.Menu.GameStart);
                Assert.Null(game.GetPlayer);
                Assert.Equal("Handlarz", game.Location.Npc[0].Name);
                Assert.Equal(8, game.Location.GetWallNumber);
                Assert.Equal(2, game.Location.GetDoorNumber);
                Assert.Equal(5, game.Location.Monster.Length);
                Assert.Null(game.Location.Boss);
            }
        }

        [Fact]
        public void HighlightMovesAndQuitClosesTheWindow()
        {
            using (Play game = new Play())
            {
                // S stops at the last entry; W goes back to "O grze", whose E does nothing.
                game.Tap(Key.S, Key.S, Key.S, Key.W, Key.E);
                Assert.True(game.Window.IsOpen);
                Assert.Null(game.GetPlayer);
                // From "O grze", one S reaches the last entry, and E there closes the window.
                game.Tap(Key.S, Key.E);
                Assert.False(game.Window.IsOpen);
            }
            using (Play game = new Play())
            {
                // The handler is called directly with the arguments that DispatchEvents gives for
                // a close event.
                game.WindowClosed(game.Window, EventArgs.Empty);
                Assert.False(game.Window.IsOpen);
            }
        }

        [Theory]
        [InlineData(0, typeof(Wojownik), "Wojownik", new[] { "Pyry", "Miksturka HP" })]
        [InlineData(1, typeof(Mag), "Mag", new[] { "Pyry" })]
        [InlineData(2, typeof(Lowca), "Łowca", new[] { "Pyry" })]
        public void EachHeroStartsTheGame(int index, Type kind, string name, string[] backpack)
        {
            using (Play game = Play.Hero(index))
            {
                Assert.True(game.Menu.GameStart);
                Assert.IsType(kind, game.GetPlayer);
                Assert.Equal(name, game.GetPlayer.Name);
                // Assert.Equal compares the names in order, so the order of the backpack is part
                // of the check.
                Assert.Equal(backpack, game.GetPlayer.Backpack.Inventory.Select(item => item.Name));
                Assert.Equal(1, game.GetPlayer.Lvl);
            }
        }

        [Fact]
        public void EscapeGoesBackFromTheHeroList()
        {
            using (Play game = new Play())
            {
                // E on the first entry opens the hero list and S moves inside it. Escape returns
                // to the menu with the first entry highlighted, two S reach the last entry, and E
                // there closes the window before any hero exists.
                game.Tap(Key.E, Key.S, Key.Escape, Key.S, Key.S, Key.E);
                Assert.Null(game.GetPlayer);
                Assert.False(game.Window.IsOpen);
            }
        }
    }
}
