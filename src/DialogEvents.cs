/*
 * Turns dialog action strings into changes to the game. Some actions set game.Find, which Gra
 * passes to Dialog.ChangeDialog as the dialog key. Others move money and items in and out of the
 * player's backpack. Every action is tested with a separate if, so each call acts on the string
 * alone.
 */
using SFML.Window;
using System.IO;

namespace PierwszaGra
{
    public class DialogEvents
    {
        Gameloop game;
        public DialogEvents(Gameloop game)
        {
            this.game = game;
        }
        public void DialogAction(string action, StreamReader file)
        {
            if(action == "TakeQuest")
            {
                game.Find = "#quest";
            }
            if (action == "TakeShower")
            {
                // The purchase needs Money of at least 50. With exactly 50 it goes through and
                // leaves 0.
                if (!(game.GetPlayer.Money < 50))
                {
                game.Find = "#czysty";
                game.GetPlayer.Money -= 50;
                game.GetPlayer.ChangeSkin();
                }
            }
            if (action == "Sell")
            {
                // Selling has no money or item check before it pays out 300.
                game.Find = "#prysznic";
                game.GetPlayer.Backpack.RemoveItem(game, "Pyry");
                game.GetPlayer.Money += 300;
            }
            if(action == "#potion")
            {
                if (!(game.GetPlayer.Money < 50))
                {
                game.GetPlayer.Backpack.AddItem(game.GetPlayer.Backpack.Items.HP_Potion);
                game.GetPlayer.Money -= 50;
                }
            }
            if(action == "#miecz")
            {
                // The weapon depends on the player's Name, which Menu.Select sets when it creates
                // the player. The 150 is taken after the name checks.
                if (!(game.GetPlayer.Money < 150))
                {
                if (game.GetPlayer.Name == "Wojownik") { game.GetPlayer.Backpack.AddItem(game.GetPlayer.Backpack.Items.Basic_Sword); }
                if (game.GetPlayer.Name == "Mag") { game.GetPlayer.Backpack.AddItem(game.GetPlayer.Backpack.Items.Basic_Wand); }
                if (game.GetPlayer.Name == "Łowca") { game.GetPlayer.Backpack.AddItem(game.GetPlayer.Backpack.Items.Basic_Bow); }
                game.GetPlayer.Money -= 150;
                }
            }
        }
    }
}
