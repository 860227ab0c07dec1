/*
 * Draws an item detail panel: a frame, the item's name, one line per positive bonus and the two
 * actions "Wyekwipuj" and "Wywal". ChangeItem fills and activates it, and Clear hides everything
 * but the frame. Navigate moves the highlight between the two actions with W and S, runs Select on
 * E, and ends the inspection on Escape or Q by clearing game.item_inspected.
 */
using SFML.Graphics;
using SFML.System;
using System;
using System.Linq;

namespace PierwszaGra
{
    public class Textbox
    {
        Animations Frame;
        Tekst ItemName;
        Tekst[] Action;
        Tekst[] ItemStats;
        int ActiveAction = 0;
        Item item;
        int Number_of_stats = 0;
        /// <summary>
        /// Set by ChangeItem and cleared by Clear; while it is false Show draws only the frame.
        /// </summary>
        private bool _is_Active = false;

        public Textbox()
        {
            Frame = new Animations(768f, 96f, 224f, 288f, "Eq");
            ItemName = new Tekst(803f, 108f);

            Action = new Tekst[2];
            Action[0] = new Tekst(798f, 316f);
            Action[1] = new Tekst(798f, 346f);
            Action[0].ChangeTekst("Wyekwipuj", 150);
            Action[1].ChangeTekst("Wywal", 100);
        }

        /// <summary>
        /// Highlights the current action; Deactivate removes the highlight and resets the choice to
        /// the first action.
        /// </summary>
        public void Activate()
        {
            Action[ActiveAction].SetActive();
        }

        public void Deactivate()
        {
            Action[ActiveAction].SetUnActive();
            ActiveAction = 0;
        }

        public void Clear()
        {
            _is_Active = false;
        }

        /// <summary>
        /// Rebuilds the stat lines for Item, placed 20 px apart from y 166, and resets the choice
        /// to the first action.
        /// </summary>
        public void ChangeItem(Item Item)
        {
            _is_Active = true;
            Action[0].ChangeTekst("Wyekwipuj", 150);
            Action[1].ChangeTekst("Wywal", 100);
            ActiveAction = 0;
            item = Item;
            // The stat lines are allocated anew on every call, sized by the item's
            // Number_of_stats.
            ItemStats = new Tekst[Item.Number_of_stats];
            for(int i = 0; i< Item.Number_of_stats; i++)
            {
                ItemStats[i] = new Tekst(798f, 166+i*20);
            }
            ItemName.ChangeTekst(item.Name, 200);

            int a = 0;
            Number_of_stats = Item.Number_of_stats;
            if (item.Str > 0 && a < Number_of_stats)
            {
                
                ItemStats[a].ChangeTekst("Siła +" + item.Str.ToString(), 200);
                a++;
            }
            if (item.Dex > 0 && a < Number_of_stats)
            {
                ItemStats[a].ChangeTekst("Zręczność +" + item.Dex.ToString(), 200);
                a++;
            }
            if (item.Def>0 && a < Number_of_stats)
            {
                ItemStats[a].ChangeTekst("Obrona +" + item.Def.ToString(), 200);
                a++;
            }
            if (item.Crit > 0 && a < Number_of_stats)
            {
                // This longer label alone is drawn at 0.6 scale.
                ItemStats[a].ChangeScale(0.6f);
                ItemStats[a].ChangeTekst("Tafienie krytyczne +" + item.Crit.ToString(), 300);
                a++;
            }
            if (item.Luck > 0 && a < Number_of_stats)
            {
                ItemStats[a].ChangeTekst("Szczęście +" + item.Luck.ToString(), 200);
                a++;
            }
            if (item.Init > 0 && a < Number_of_stats)
            {
                ItemStats[a].ChangeTekst("Inicjatywa +" + item.Init.ToString(), 200);
                a++;
            }
            if (Item.AP > 0 && a < Number_of_stats)
            {
                ItemStats[a].ChangeTekst("Moc Zaklęć +" + item.AP.ToString(), 200);
                a++;
            }
        }

        public void Show(Gameloop game)
        {
            Frame.Show(game);
            if (_is_Active)
            {
                ItemName.Show(game);
                Action[0].Show(game);
                Action[1].Show(game);
                for (int i = 0; i < Number_of_stats; i++)
                {
                    ItemStats[i].Show(game);
                }
            }
        }

        /// <summary>
        /// W and S move the highlight between the two actions, clamped to 0 and 1; it is reapplied
        /// after every key, and E or Escape/Q then clears it before leaving.
        /// </summary>
        public void Navigate(SFML.Window.KeyEventArgs key, Gameloop game)
        {
            if (key.Code == SFML.Window.Keyboard.Key.W)
            {
                if (ActiveAction > 0)
                {
                    Action[ActiveAction].SetUnActive();
                    ActiveAction--;


                }
            }
            if (key.Code == SFML.Window.Keyboard.Key.S)
            {
                if (ActiveAction < 1)
                {
                    Action[ActiveAction].SetUnActive();
                    ActiveAction++;
                }

            }
            Action[ActiveAction].SetActive();
            if (key.Code == SFML.Window.Keyboard.Key.E)
            {
                Action[ActiveAction].SetUnActive();
                Select(game);

            }
            else if (key.Code == SFML.Window.Keyboard.Key.Escape || key.Code == SFML.Window.Keyboard.Key.Q)
            {
                Action[ActiveAction].SetUnActive();
                game.item_inspected = false;
            }

        }

        /// <summary>
        /// Both actions go through the backpack's current menu entry rather than the stored item.
        /// Either action ends the inspection.
        /// </summary>
        public void Select(Gameloop game)
        {
            switch (ActiveAction)
            {
                case 0:

                    // Action 0 leaves equipping or using to the backpack's own Select.
                    game.GetPlayer.Backpack.Select(game.GetPlayer.Backpack.Active_menu, game);
                    break;
                case 1:
                    // Drops the item under the cursor, if any, then shows what is now there.
                    Invetory backpack = game.GetPlayer.Backpack;
                    // Cells are numbered X + 10·Y, so a cursor at (3, 2) matches EQ_position 23.
                    Item dropped = backpack.Inventory.Find(itemek => itemek.EQ_position == backpack.Active_menu.X + 10 * backpack.Active_menu.Y);
                    if (dropped != null)
                    {
                        backpack.RemoveItem(game, dropped);
                    }
                    backpack.DescribeActiveCell();
                    break;
            }

            game.item_inspected = false;

        }
    }
}
