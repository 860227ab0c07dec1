/*
 * Plays a chosen hero through the world. The tests cover walking by taps and by a held key, being
 * turned but not moved by walls, the trader and the map edge, the F2 wall view, doors between
 * levels 002 and 007, and whole talks read from the dialog files. Each test makes a Play with a
 * hero in a using block, feeds it keys and frames, and then reads the tile, the facing, the money,
 * the backpack, the tag in Find and whether a talk is open.
 */
using System.Linq;
using SFML.Graphics;
using SFML.System;
using Xunit;
using static SFML.Window.Keyboard;

namespace PierwszaGra.Tests
{
    public class WorldTests
    {
        [Fact]
        public void TapWalksATileAndWallsNpcsAndTheEdgeOnlyTurnTheHero()
        {
            using (Play game = Play.Hero(0))
            {
                Assert.Equal(new Vector2f(8, 8), game.Tile());
                game.Tap(Key.A);
                Assert.Equal(new Vector2f(7, 8), game.Tile());
                game.Tap(Key.A, Key.W, Key.S);
                // Whatever W and S do here, they cancel out, so the hero is back on 6,8 before
                // facing the wall.
                Assert.Equal(new Vector2f(6, 8), game.Tile());
                // The wall at 5,8 blocks: the hero only looks at it.
                game.Tap(Key.A);
                Assert.Equal(new Vector2f(6, 8), game.Tile());
                Assert.Equal("Left", game.Facing());
                // The blocked tap leaves no step under way.
                Assert.False(game.InMove);

                game.Tap(Key.D, Key.D, Key.W, Key.W);
                // From 6,8, two D return to 8,8 and two W reach 8,6.
                Assert.Equal(new Vector2f(8, 6), game.Tile());
                game.Tap(Key.S, Key.W);
                Assert.Equal(new Vector2f(8, 6), game.Tile());
                // The hero ends where it started, but the last key sets the facing to Up.
                Assert.Equal("Up", game.Facing());

                game.GetPlayer.SetPosition(0, 0);
                game.Frames(1);
                // From 0,0, both W and A would leave the map, so each one only turns the hero.
                game.Tap(Key.W, Key.A);
                Assert.Equal(new Vector2f(0, 0), game.Tile());
                Assert.Equal("Left", game.Facing());

                game.Tap(Key.F2);
                Assert.True(game.ShowWalls);
                // F2 flips the wall view, so a second tap turns it off again.
                game.Tap(Key.F2);
                Assert.False(game.ShowWalls);
            }
        }

        [Fact]
        public void HeldKeyKeepsWalkingUntilReleased()
        {
            using (Play game = Play.Hero(0))
            {
                game.KeyPressed(game.Window, new SFML.Window.KeyEventArgs(Key.D));
                game.Frames(20);
                game.KeyReleased(game.Window, new SFML.Window.KeyEventArgs(Key.D));
                game.Frames(10);
                // Starting from 8,8, the held key and the ten frames after its release leave the
                // hero exactly three tiles to the right.
                Assert.Equal(new Vector2f(11, 8), game.Tile());
            }
        }

        [Fact]
        public void DoorsLeadTo007AndBack()
        {
            using (Play game = Play.Hero(1))
            {
                // The edge door at 31,8 puts the hero on the opposite edge, one step in.
                for (int i = 0; i < 23; i++) game.Tap(Key.D);
                // Starting from 8,8, the 23rd D reaches 31,8, the edge door.
                game.Frames(8);
                Assert.NotNull(game.Location.Boss);
                // Level 007 is the only level here that has a boss. The window is 1024 by 512 and
                // the edge door sits at column 31, which fits 32-pixel tiles, so this box covers
                // tile 10,5.
                Assert.Equal(new FloatRect(320, 160, 32, 32), game.Location.Boss.Parts[0].Box);
                Assert.Equal(new Vector2f(1, 8), game.Tile());

                game.Tap(Key.S, Key.S, Key.A);
                game.Frames(8);
                Assert.Null(game.Location.Boss);
                // S, S reach 1,10 and A walks off the left edge, which leads back to 002 on the
                // opposite edge, one step in, at 30,10.
                Assert.Equal(new Vector2f(30, 10), game.Tile());

                // The door at 20,3 has the arrival point 4,4 in level 007; 007's door at 4,2 leads to 20,5.
                for (int i = 0; i < 7; i++) game.Tap(Key.W);
                // From 30,10, seven W reach 30,3 and ten A reach 20,3, the door.
                for (int i = 0; i < 10; i++) game.Tap(Key.A);
                Assert.NotNull(game.Location.Boss);
                Assert.Equal(new Vector2f(4, 4), game.Tile());
                // Two W from 4,4 reach 007's door at 4,2.
                game.Tap(Key.W, Key.W);
                Assert.Null(game.Location.Boss);
                Assert.Equal(new Vector2f(20, 5), game.Tile());
            }
        }

        [Theory]
        [InlineData(0, "Podstawowy miecz")]
        [InlineData(1, "Podstawowa różdżka")]
        [InlineData(2, "Podstawowy łuk")]
        public void TheTradersStory(int hero, string weapon)
        {
            using (Play game = Play.Hero(hero))
            {
                Player player = game.GetPlayer;
                // The starting backpack without Pyry. After the #quest talk, the backpack equals
                // this list and the money is 300.
                string[] start = player.Backpack.Inventory.Select(item => item.Name).Where(name => name != "Pyry").ToArray();
                // From 8,8, two W bring the hero to 8,6, facing the trader, and E opens the talk.
                game.Tap(Key.W, Key.W, Key.E);
                Assert.True(game.DialogActive);
                game.Tap(Key.E, Key.E);
                Assert.False(game.DialogActive);
                // Find holds the tag where the next talk starts, as the test below shows by
                // setting it.
                Assert.Equal("#quest", game.Find);

                // The skin is kept so the test can later check that the #prysznic talk swaps the
                // hero's texture.
                Texture skin = player.GetObject.Texture;
                game.Tap(Key.E, Key.E);
                Assert.Equal(300, player.Money);
                Assert.Equal(start, player.Backpack.Inventory.Select(item => item.Name));
                Assert.Equal("#prysznic", game.Find);
                game.Tap(Key.E, Key.E);
                // That talk costs 50, taking the money from 300 to 250.
                Assert.Equal(250, player.Money);
                Assert.Equal("#czysty", game.Find);
                Assert.NotSame(skin, player.GetObject.Texture);
                Assert.False(game.DialogActive);

                game.Tap(Key.E, Key.E, Key.E);
                game.Tap(Key.E, Key.S, Key.E, Key.E);
                // The potion and the weapon take the 250 down to 50. The next potion takes the
                // last 50, so the weapon costs 200.
                Assert.Equal(50, player.Money);
                Assert.Equal(start.Concat(new[] { "Miksturka HP", weapon }), player.Backpack.Inventory.Select(item => item.Name));

                // With too little money nothing is bought.
                game.Tap(Key.E, Key.S, Key.E, Key.E);
                game.Tap(Key.E, Key.E, Key.E, Key.E, Key.E, Key.E);
                Assert.Equal(0, player.Money);
                Assert.Equal(start.Concat(new[] { "Miksturka HP", weapon, "Miksturka HP" }), player.Backpack.Inventory.Select(item => item.Name));
                Assert.False(game.DialogActive);
            }
        }

        [Fact]
        public void ATalkCanGoBackEndWithoutAnswersAndMissATag()
        {
            // #b's text starts with a space and takes two rows.
            System.IO.File.WriteAllText("./dialog/Rozmowa.txt", string.Join("\n",
                "#a", "Pierwsza.", "3", "Dalej.", "#b", "Cisza.", "#c", "Koniec.", "Exit",
                "#b", " Druga, a po niej tak długa, że nie mieści się w jednym wierszu okna rozmowy.", "1", "Wróć.", "#a",
                "#c", "Bez odpowiedzi.", "0", ""));
            // Each tag is followed by its text, the number of answers, and then each answer with
            // the tag it leads to, so #a has three answers and #c none.
            using (Play game = Play.Hero(0))
            {
                // The trader is renamed so the talk reads the Rozmowa.txt file written above.
                game.Location.Npc[0].Name = "Rozmowa";
                game.Find = "#a";
                game.Tap(Key.W, Key.W, Key.E);
                Assert.True(game.DialogActive);
                // #a lies earlier in the file than #b: it is looked for again from the top.
                game.Tap(Key.E, Key.E, Key.S, Key.E);
                Assert.True(game.DialogActive);
                // #c has no answers: E ends the talk.
                game.Tap(Key.E);
                Assert.False(game.DialogActive);
                // A tag the file lacks closes the box.
                game.Find = "#brak";
                // The hero still faces the trader, so E starts a talk at the tag that was just
                // set.
                game.Tap(Key.E);
                Assert.False(game.DialogActive);
            }
        }
    }
}
