/*
 * Item data. Predefined_Items holds one fixed instance of each basic item and start lists that
 * reuse those instances. Item stores a name, an icon, an equip slot and seven stats, and counts
 * how many stats are above zero. Every Item gets an Unique_behavour delegate that defaults to
 * weak_potion_heal. That method heals the player by 10, capped at MaxHp, and removes an item by
 * the potion's name. DialogEvents passes these shared instances to Backpack.AddItem.
 */
using System.Collections.Generic;
namespace PierwszaGra
{
    public class Predefined_Items 
    {
        /// <summary>
        /// Stat arguments come in this order: strength, dexterity, defense, crit_chance,
        /// initiative, luck, ap. Basic_Sword therefore has strength 2 and crit 1, which gives
        /// Number_of_stats 2.
        /// </summary>
        public Item Basic_Sword = new Item("Podstawowy miecz", "basic_sword", Item.Equip_type.Weapon, 2,0,0,1,0,0,0);
        public Item Basic_Wand = new Item("Podstawowa różdżka", "basic_wand", Item.Equip_type.Weapon, 0, 0, 0, 1, 0, 0, 2);
        public Item Basic_Bow = new Item("Podstawowy łuk", "basic_bow", Item.Equip_type.Weapon, 0, 2, 0, 1, 0, 0, 0);
        /// <summary>
        /// Only luck (100) is positive, so Number_of_stats is 1.
        /// </summary>
        public Item Pyry = new Item("Pyry", "ziemniaki", Item.Equip_type.None, 0,0,0,0,0,100,0);
        /// <summary>
        /// Every stat is zero, so Number_of_stats is 0.
        /// </summary>
        public Item HP_Potion = new Item("Miksturka HP", "hp_potion", Item.Equip_type.Consumable, 0, 0, 0, 0, 0, 0, 0);

        
        /// <summary>
        /// Filled by the constructor. Each list holds the same item instances as the fields, not
        /// copies.
        /// </summary>
        public List<Item> _warrior_start = new List<Item>();
        public List<Item> _mage_start = new List<Item>();
        public List<Item> _rogue_start = new List<Item>();

        public static void empty_method(Gameloop gameloop) { }
        public static void weak_potion_heal(Gameloop game_loop)
        {

            // Example: Hp 80 with MaxHp 100 becomes 90. Hp 95 would reach 105, so it is set to 100
            // instead.
            if (!(game_loop.GetPlayer.Hp + 10 > game_loop.GetPlayer.MaxHp))
            {
                game_loop.GetPlayer.Hp += 10;
            }
            else { game_loop.GetPlayer.Hp = game_loop.GetPlayer.MaxHp; }
            
            // Removal is by name string, so this must match HP_Potion's name exactly.
            game_loop.GetPlayer.Backpack.RemoveItem(game_loop, "Miksturka HP");
        }

        public Predefined_Items()
        {

            _warrior_start.Add(Pyry);
            _warrior_start.Add(HP_Potion);

            _mage_start.Add(Pyry);

            _rogue_start.Add(Pyry);
            
        }
    }
    public class Item
    {
        
        private Animations _visuals;
        private bool _equipped;
        private Equip_type _eq_type;
        private int _eq_position;
        private int _stat_number;

        int _strength;
        int _dexterity;
        int _defense;

        int _initiative;
        int _crit_chance;
        int _luck;
        int _ap;
        
        
        public Unique_Behavour Unique_behavour
        { 
            get { return _unique_behavour; } 
            set { _unique_behavour = value; }
        }
        public int Str
        { 
            get { return _strength; }
            set { _strength = value; }
        }
        public int Def
        { 
            get { return _defense; } 
            set { _defense = value; }
        }
        public int Dex
        { 
            get { return _dexterity; } 
            set { _dexterity = value; }
        }
        public int Init
        { 
            get { return _initiative;} 
            set { _initiative = value;}
        }
        public int Crit
        { 
            get { return _crit_chance; }
            set { _crit_chance = value; }
        }
        public int Luck
        { 
            get { return _luck; }
            set { _luck = value;}
        }
        public int AP
        {
            get { return _ap; } 
            set { _ap = value;}
        }
        public int EQ_position
        { 
            get { return _eq_position; } 
            set { _eq_position = value; } 
        }
        public string Name
        { 
            get { return _name; }
            set { _name = value; }
        }
        public Animations Visuals
        {
            get { return _visuals; } 
            set { _visuals = value;}
        }
        public Animations Equip_indicator
        {
            get { return _equip_indicator; }
            set { _equip_indicator = value;}
        }
        public bool Equipped
        { 
            get { return _equipped; } 
            set { _equipped = value; }
        }
        public Equip_type EQ_type
        { 
            get { return _eq_type; } 
            set { _eq_type = value; }
        }
        public int Number_of_stats
        { 
            get { return _stat_number; } 
            set { _stat_number = value;} 
        }


        

        private string _name = "";
        /// <summary>
        /// Every Item builds its own equip frame, including items made by the copy constructor.
        /// </summary>
        private Animations _equip_indicator = new Animations(0,0,65,65,"UI/equip_frame");
        /// <summary>
        /// The heal is the default for every item whatever its type.
        /// </summary>
        private Unique_Behavour _unique_behavour = new Unique_Behavour(Predefined_Items.weak_potion_heal);
        public Item(string name, string texture_name, Equip_type eq_type,
            int strength, int dexterity, int defense, int crit_chance, int initiative, int luck, int ap)
        {
            _name = name;
            _visuals = new Animations(0, 0, 45, 45, texture_name);
            _equipped = false;
            _eq_type = eq_type;
            _strength = strength;
            _dexterity = dexterity;
            _defense = defense;
            _crit_chance = crit_chance;
            _initiative = initiative;
            _luck = luck;
            _ap = ap;
            // Only stats above zero count, so zero and negative values leave the count unchanged.
            int stat_count = 0;
            if(_strength > 0)
            {
                stat_count++;
            }
            if (_dexterity > 0)
            {
                stat_count++;
            }
            if (_defense > 0)
            {
                stat_count++;
            }
            if (_luck > 0)
            {
                stat_count++;
            }
            if (_crit_chance > 0)
            {
                stat_count++;
            }
            if (_initiative > 0)
            {
                stat_count++;
            }
            if (_ap > 0)
            {
                stat_count++;
            }

            _stat_number = stat_count;
        }

        /// <summary>
        /// Neither the equip indicator nor the behaviour is copied. A copy gets a new frame and the
        /// default heal from the field initializers, even if the source's delegate was replaced.
        /// </summary>
        public Item(Item copied_item)
        {
            _name = copied_item.Name;
            _visuals = copied_item.Visuals;
            _equipped = copied_item.Equipped;
            _eq_type = copied_item.EQ_type;
            _strength = copied_item.Str;
            _dexterity = copied_item.Dex;
            _defense = copied_item.Def;
            _crit_chance = copied_item.Crit;
            _initiative = copied_item.Init;
            _luck = copied_item.Luck;
            _ap = copied_item.AP;
            _stat_number = copied_item.Number_of_stats;

        }

        public enum Equip_type
        {
            None,
            Head,
            Arms,
            Torso,
            Legs,
            Weapon,
            Secondary_Weapon,
            Consumable,
        }

        public delegate void Unique_Behavour(Gameloop game_loop);
        public static void empty_method(Gameloop gameloop) { }
    }
    
}
