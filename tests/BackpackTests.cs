using System.Linq;
using Xunit;
using static SFML.Window.Keyboard;

namespace PierwszaGra.Tests
{
    public class BackpackTests
    {
        [Fact]
        public void EquipDrinkAndDrop()
        {
            using (Play game = Play.Hero(0))
            {
                Player hero = game.GetPlayer;
                Invetory backpack = hero.Backpack;
                backpack.AddItem(backpack.Items.Basic_Sword);
                backpack.AddItem(backpack.Items.HP_Potion);
                game.Tap(Key.Q);
                Assert.True(game.eq_opened);

                // Wyekwipuj on the sword adds Str 2 and Crit 1; a second time takes them off.
                game.Tap(Key.D, Key.D, Key.E);
                Assert.True(game.item_inspected);
                game.Tap(Key.E);
                Item sword = backpack.Inventory[2];
                Assert.True(sword.Equipped);
                Assert.Equal(8, hero.Str);
                Assert.Equal(1, hero.Crit);
                game.Tap(Key.E, Key.E);
                Assert.False(sword.Equipped);
                Assert.Equal(6, hero.Str);
                Assert.Equal(0, hero.Crit);

                // A potion heals 10, no more than MaxHp, and is used up.
                hero.MaxHp = 30;
                hero.Hp = 5;
                game.Tap(Key.A, Key.E, Key.E);
                Assert.Equal(15, hero.Hp);
                hero.Hp = 25;
                game.Tap(Key.D, Key.E, Key.E);
                Assert.Equal(30, hero.Hp);
                Assert.Equal(new[] { "Pyry", "Podstawowy miecz" }, backpack.Inventory.Select(item => item.Name));

                // Wywal removes the item and the ones after it move up; a worn item is taken off.
                game.Tap(Key.A, Key.E, Key.E, Key.A, Key.E, Key.S, Key.E);
                Assert.Equal(new[] { sword }, backpack.Inventory);
                Assert.Equal(0, sword.EQ_position);
                Assert.Equal(8, hero.Str);
                game.Tap(Key.D, Key.A, Key.E, Key.S, Key.E);
                Assert.Empty(backpack.Inventory);
                Assert.Equal(6, hero.Str);

                game.Tap(Key.E, Key.Escape);
                Assert.False(game.item_inspected);
                game.Tap(Key.Q);
                Assert.False(game.eq_opened);
            }
        }

        [Fact]
        public void WywalDropsWhatIsUnderTheCursor()
        {
            using (Play game = Play.Hero(0))
            {
                Invetory backpack = game.GetPlayer.Backpack;
                game.Tap(Key.Q);
                // Pyry, then the potion that moves into its slot.
                game.Tap(Key.E, Key.S, Key.E, Key.E, Key.S, Key.E);
                Assert.Empty(backpack.Inventory);
                // Slot 1 is empty, so nothing is dropped there.
                backpack.AddItem(backpack.Items.HP_Potion);
                game.Tap(Key.D, Key.E, Key.S, Key.E);
                Assert.Single(backpack.Inventory);
            }
        }
    }
}
