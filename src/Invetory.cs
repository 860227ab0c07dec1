/*
 * Keeps a player's carried items in a list whose EQ_position values run from 0 to Count−1 in list
 * order, and shows them on a 10 by 4 grid of buttons over a background panel. The constructor lays
 * out the grid and fills the list from the Predefined_Items starter set that matches the class
 * string. AddItem and both RemoveItem overloads keep the positions contiguous. Navigate moves a
 * cursor over the grid, Select equips the item under a cell through the Player, and Update redraws
 * the panel each call. Cell (X, Y) maps to position X + 10 * Y, so the 40 cells match the capacity
 * of 40.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SFML.Window;
using SFML.System;

namespace PierwszaGra
{
    public class Invetory
    {
        private List<Item> _inventory = new List<Item>();
        private Predefined_Items _templates;
        private int _capacity;

        private Buttons[,] _menu = new Buttons[10, 4];
        /// <summary>
        /// Cursor cell, with X the column (0–9) and Y the row (0–3), the same order _menu is
        /// indexed in; X + 10 * Y is the EQ_position of the item under it.
        /// </summary>
        private Vector2i _active_menu = new Vector2i(0, 0);

        private float _background_X = 78;
        private float _background_Y = 25;
        private float _background_width = 668;
        private float _background_height = 463;

        private Animations _background;

        /// <summary>
        /// Top-left corner of cell (0, 0), set in the constructor to 78 + 11 = 89 across and 25 +
        /// 79 = 104 down; cells are 65 pixels apart on both axes.
        /// </summary>
        private float _eq_position_X;
        private float _eq_position_Y;
        private float _eq_X_distance = 65;
        private float _eq_Y_distance = 65;

        private Tekst _inventory_title;

        public Textbox Item_description { get; set; } = new Textbox();

        private Tekst _kukle;

        public List<Item> Inventory { get => _inventory; set => _inventory = value; }
        public int Capacity { get => _capacity; set => _capacity = value; }
        public Vector2i Active_menu { get => _active_menu; set => _active_menu = value; }
        public Predefined_Items Items { set { return; } get => _templates; }

        public Invetory(string character_class)
        {
            this._background = new Animations(_background_X, _background_Y, _background_width, _background_height, "UI/RedPocket");

            this._kukle = new Tekst(_background_X + _background_width/2 + 100, _background_Y + 370 - 20);

            this._inventory_title = new Tekst(_background_X + _background_width / 2 - 80, _background_Y - 6);
            _inventory_title.ChangeScale(1.6f);
            _inventory_title.Initialize();
            _inventory_title.ChangeTekst("Kieszeń", 100);

            this._eq_position_X = _background_X + 11;
            this._eq_position_Y = _background_Y + 79;

            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    _menu[i, j] = new Buttons(1.8f, 1.8f, _eq_position_X + i * _eq_X_distance, _eq_position_Y + j * _eq_Y_distance, "", false, "");
                }
            }

            this._templates = new Predefined_Items();

            this._capacity = 40;

            // Only the exact strings Warrior, Mage and Rogue load starter items; any other string
            // leaves the inventory empty.
            if (character_class == "Warrior")
            {
                foreach (Item item in this._templates._warrior_start)
                {
                    this.AddItem(item);
                }
            }
            if (character_class == "Mage")
            {
                foreach (Item item in this._templates._mage_start)
                {
                    this.AddItem(item);
                }
            }
            if (character_class == "Rogue")
            {
                foreach (Item item in this._templates._rogue_start)
                {
                    this.AddItem(item);
                }
            }
            // List.Find returns null when no item has position 0, as in an empty inventory, and
            // that null is what ChangeItem then receives.
            Item_description.ChangeItem(_inventory.Find(item => item.EQ_position == 0));
        }

        public bool AddItem(Item item)
        {
            // With capacity 40, a list already holding 40 makes Count + 1 = 41 exceed it, so the
            // add is refused and false returned.
            if (this._inventory.Count + 1 > this._capacity)
            {
                return false;
            }
            // The list gets a new Item built from the argument, not the argument itself; its
            // position is the old Count, so it fills the next free cell.
            Item i = new Item(item);
            i.EQ_position = this._inventory.Count;
            this._inventory.Add(i);
            return true;
        }

        /// <summary>
        /// Closes the gap left by the removed item: every item after it moves down one position
        /// before the item leaves the list. Example: positions 0,1,2,3, removing 1 renumbers 2→1
        /// and 3→2, giving 0,1,2. An equipped item is first passed to Player.Equip.
        /// </summary>
        public void RemoveItem(Gameloop game_loop, Item item)
        {
            if (item.Equipped)
            {
                game_loop.GetPlayer.Equip(item, game_loop);
            }

            for (int i = item.EQ_position + 1; i < _inventory.Count; i++)
            {
                _inventory.Find(itemek => itemek.EQ_position == i).EQ_position--;
            }
            this._inventory.Remove(item);
        }

        /// <summary>
        /// Same renumbering as the other overload, but the item is looked up by Name and the first
        /// match is taken; a name with no match leaves the list unchanged.
        /// </summary>
        public void RemoveItem(Gameloop game_loop, string item_name)
        {
            Item item = _inventory.Find(itemek => itemek.Name == item_name);
            if (item != null && item.Name == item_name)
            {
                if (item.Equipped)
                {
                    game_loop.GetPlayer.Equip(item, game_loop);
                }

                for (int i = item.EQ_position + 1; i < _inventory.Count; i++)
                {
                    _inventory.Find(itemek => itemek.EQ_position == i).EQ_position--;
                }
                this._inventory.Remove(item);
            }

        }

        public void Draw(Gameloop game_loop)
        {
            _background.Show(game_loop);
            _inventory_title.Show(game_loop);
            _kukle.Show(game_loop);
            Item_description.Show(game_loop);

            foreach (Buttons button in _menu)
            {
                button.Show(game_loop);
            }
            int i = 0;
            int j = 0;
            // Items are placed in list order: counter i gives the column i % 10 and j = i / 10 the
            // row. Example: i = 13 lands in column 3, row 1, at 89 + 195 + 6 = 290 across and 104
            // + 65 + 6 = 175 down, the 6-pixel inset keeping the icon inside the cell.
            foreach (Item item in _inventory)
            {
                item.Visuals.UpScale(1.0f, 1.0f);
                item.Visuals.ChangePosition(_eq_position_X + i%10 * _eq_X_distance + 6, _eq_position_Y + j * _eq_Y_distance + 6);
                item.Visuals.Show(game_loop);
                if (item.Equipped)
                {
                    item.Equip_indicator.UpScale(0.87f, 0.87f);
                    item.Equip_indicator.ChangePosition(_eq_position_X + i % 10 * _eq_X_distance, _eq_position_Y + j * _eq_Y_distance);
                    item.Equip_indicator.Show(game_loop);
                }
                i++;
                j = i / 10;
            }
        }

        public void Update(Gameloop game_loop)
        {
            Draw(game_loop);
            _kukle.ChangeTekst("Kukle: " + game_loop.GetPlayer.Money, 200);
        }

        /// <summary>
        /// W, A, S and D move the cursor one cell within the 10 by 4 grid, clearing the highlight
        /// of the cell being left; a move against an edge does nothing. Escape returns at once. E
        /// flags the game as inspecting and activates the description without touching the
        /// highlight, while every other key, the moves included, re-highlights the current cell and
        /// refreshes the description.
        /// </summary>
        public void Navigate(KeyEventArgs key_down, Gameloop game_loop)
        {
            if (key_down.Code == Keyboard.Key.W)
            {
                if (_active_menu.Y > 0)
                {
                    this._menu[_active_menu.X, _active_menu.Y].SetUnActive();
                    _active_menu.Y--;
                }
            }
            else if (key_down.Code == Keyboard.Key.S)
            {
                if (_active_menu.Y < 3)
                {
                    this._menu[_active_menu.X, _active_menu.Y].SetUnActive();
                    _active_menu.Y++;
                }
            }
            else if (key_down.Code == Keyboard.Key.A)
            {
                if (_active_menu.X > 0)
                {
                    this._menu[_active_menu.X, _active_menu.Y].SetUnActive();
                    _active_menu.X--;
                }
            }
            else if (key_down.Code == Keyboard.Key.D)
            {
                if (_active_menu.X < 9)
                {
                    this._menu[_active_menu.X, _active_menu.Y].SetUnActive();
                    _active_menu.X++;
                }
            }
            else if (key_down.Code == Keyboard.Key.Escape)
            {
                return;
            }

            if (key_down.Code == SFML.Window.Keyboard.Key.E)
            {
                game_loop.item_inspected = true;
                Item_description.Activate();
            }
            else
            {
                this._menu[_active_menu.X, _active_menu.Y].SetActive();
                DescribeActiveCell();
            }
        }

        /// <summary>
        /// Shows the item under the cursor in the side panel. Empty cells past the last item clear
        /// the description rather than showing stale text.
        /// </summary>
        public void DescribeActiveCell()
        {
            // Example: cursor (3, 1) gives 3 + 10 = 13, which holds an item only while there are
            // at least 14 items.
            if (_active_menu.X + 10 * _active_menu.Y < _inventory.Count)
            {
                Item_description.ChangeItem(_inventory.Find(item => item.EQ_position == _active_menu.X + 10 * _active_menu.Y));
            }
            else
            {
                Item_description.Clear();
            }
        }

        /// <summary>
        /// Works on whatever cell is passed in, not only the cursor. It equips when the player has
        /// nothing in the item's slot type, when this item is the one already equipped, or when it
        /// is a Consumable; an item whose slot is held by another item is ignored.
        /// </summary>
        public void Select(Vector2i choice, Gameloop game_loop)
        {
            if (choice.X + 10 * choice.Y < _inventory.Count)
            {
                Item selected_item = _inventory.Find(item => item.EQ_position == choice.X + 10 * choice.Y);
                Player player = game_loop.GetPlayer;
                if (player.Check_if_Equipped(selected_item.EQ_type) == false || (player.Check_if_Equipped(selected_item.EQ_type) == true && selected_item.Equipped == true) || selected_item.EQ_type == Item.Equip_type.Consumable)
                {
                    player.Equip(selected_item, game_loop);
                }
            }
        }
    }
}
