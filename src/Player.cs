/*
 * Models the playable character: Player keeps the stats, equipment slots, backpack, sounds, tile
 * movement and dice rolls every class shares, and leaves fighting, skills and levelling to
 * subclasses such as Wojownik. Walking moves the sprite 4 px per Move call and completes a 32 px
 * tile after eight calls, while Animate and Stop choose the sheet column. In a fight, Attack, a
 * skill or Wait settles the outcome and sets if_animation; each animation method then advances one
 * step per call, alternating frame updates with draws, and once the player's part is done hands
 * over to MonsterAnimation, which ends the exchange by clearing Fight.PlayerMove and if_animation.
 * The counters delay, AnimationProgress and MonsterAnimationProgress and the flags Animation and
 * BeginAnimation are shared by all of these animation methods.
 */
using System;
using SFML.Graphics;
using SFML.System;


namespace PierwszaGra
{
    /// <summary>
    /// Abstract base for playable classes; on top of the Character base it owns the stats, six
    /// equipment slot flags, the backpack and the sounds, and declares the fight and levelling
    /// members each subclass must supply.
    /// </summary>
    public abstract class Player : Character
    {
        /// <summary>
        /// Counts Animate calls so the walk frame changes only on every second call.
        /// </summary>
        private int AnimationSlow=0;
        /// <summary>
        /// Toggle shared by the fight animation methods: when true the next call advances the
        /// frame, when false it draws the current one and flips back, so updates and draws
        /// alternate call by call.
        /// </summary>
        protected bool Animation = true;
        /// <summary>
        /// Animation being played in a fight; rebuilt whenever an animation method finds
        /// BeginAnimation true.
        /// </summary>
        protected Animations Atak;
        /// <summary>
        /// Call counter behind Delay; Wojownik resets it to 0 when its own animation ends, which
        /// makes MonsterAnimation wait 80 calls before the monster's attack appears.
        /// </summary>
        public int delay=0;
        protected SFML.Audio.Sound hit;
        protected SFML.Audio.Sound PowerUp;
        protected SFML.Audio.Sound Miss;
        protected SFML.Audio.Sound MonsterAtack;
        protected SFML.Audio.Sound Dodge;
        protected SFML.Audio.Sound Winsound;
        protected SFML.Audio.Sound Walk;
        protected SFML.Audio.Sound LevelUpSound;

        public int MonsterKilled = 0;
        /// <summary>
        /// steps_all counts whole tiles completed in Move, and damage_all sums the damage
        /// Wojownik's attacks and skills deal.
        /// </summary>
        public int steps_all = 0;
        public int damage_all = 0;
        /// <summary>
        /// Move calls made within the current tile; reset to 0 after the eighth, when the 32 px
        /// tile is complete.
        /// </summary>
        private int steps = 0 ;
        /// <summary>
        /// Skill labels; Wojownik keeps them at "Nie nauczono!" until LevelUp names a skill for its
        /// level.
        /// </summary>
        public string FirstSkillName;
        public string SecondSkillName;
        public string ThirdSkillName;

        /// <summary>
        /// Backing field of Backpack, assigned by the subclass constructor.
        /// </summary>
        private Invetory backpack;

        /// <summary>
        /// One flag per equipment slot, true while it is occupied; Equip flips the flag of the slot
        /// an item uses and Check_if_Equipped reads them.
        /// </summary>
        private bool _eq_head = false;
        private bool _eq_arms = false;
        private bool _eq_torso = false;
        private bool _eq_legs = false;
        private bool _eq_weapon = false;
        private bool _eq_secondary_weapon = false;

        #region staty

        /// <summary>
        /// Buff states that the fight reads: 0 none, 2 just cast, 1 in force, 3 ending. The
        /// warrior's shield and anger skills set ShieldState and AngerState to 2.
        /// </summary>
        public int ShieldState = 0;
        public int AngerState = 0;
        public int TrapState = 0;
        protected int maxhp;
        protected int hp;
        /// <summary>
        /// exp accumulates through GainExp, and LevelUp spends exp_needed of it per level.
        /// </summary>
        protected int exp;
        /// <summary>
        /// Exp needed for the first level-up; after each level Wojownik's LevelUp replaces it by
        /// 4·((lvl+2)³/5), e.g. 51 for the step to level 3.
        /// </summary>
        protected int exp_needed = 22;
        protected int lvl;
        protected int sila;
        protected int zrecznosc;
        protected int obrona;
        protected int inicjatywa;
        /// <summary>
        /// Luck; DodgeChance counts each point as 10 percent.
        /// </summary>
        protected int szczescie;
        /// <summary>
        /// Crit stat; CritChance counts each point as 10 percent, so 10 or more always crits.
        /// </summary>
        protected int krytyk;
        protected int stamina;
        protected int maxstamina;
        protected int money = 0;
        protected int maxmana;
        protected int ap;
        protected int mana;
        #endregion

        /// <summary>
        /// Set true by Attack, the skills and Wait to start the fight animation, and cleared when
        /// the monster's turn ends, by HealthLossPlayer, or when the monster dies.
        /// </summary>
        public bool if_animation = false;
        /// <summary>
        /// Loads each sound from ./muzyka into its own SoundBuffer, so miss.ogg is read twice, once
        /// for Miss and once for Dodge; a missing file makes the SoundBuffer constructor throw.
        /// </summary>
        public Player(string _name, float _positionX, float _positionY, string _texture, int _left, int _top, int skin_X, int skin_Y) : base(_name, _positionX, _positionY, _texture, _left, _top, skin_X, skin_Y)
        {
            hit = new SFML.Audio.Sound(new SFML.Audio.SoundBuffer("./muzyka/hit.ogg"));
            PowerUp= new SFML.Audio.Sound(new SFML.Audio.SoundBuffer("./muzyka/Powerup.ogg"));
            Miss= new SFML.Audio.Sound(new SFML.Audio.SoundBuffer("./muzyka/miss.ogg"));
            MonsterAtack = new SFML.Audio.Sound(new SFML.Audio.SoundBuffer("./muzyka/monster.ogg"));
            Dodge = new SFML.Audio.Sound(new SFML.Audio.SoundBuffer("./muzyka/miss.ogg"));
            Winsound = new SFML.Audio.Sound(new SFML.Audio.SoundBuffer("./muzyka/win.ogg"));
            Walk = new SFML.Audio.Sound(new SFML.Audio.SoundBuffer("./muzyka/walk.ogg"));
            // Footsteps play at half of SFML's default volume of 100.
            Walk.Volume=50;
            LevelUpSound = new SFML.Audio.Sound(new SFML.Audio.SoundBuffer("./muzyka/powerup2.ogg"));
        }

        public bool EQ_Head
        {
            get
            {
                return _eq_head;
            }
            set
            {
                _eq_head = value;
            }
        }

        public bool EQ_Torso
        {
            get
            {
                return _eq_torso;
            }
            set
            {
                _eq_torso = value;
            }
        }

        public bool EQ_Arms
        {
            get
            {
                return _eq_arms;
            }
            set
            {
                _eq_arms = value;
            }
        }

        public bool EQ_Legs
        {
            get
            {
                return _eq_legs;
            }
            set
            {
                _eq_legs = value;
            }
        }

        public bool EQ_Weapon
        {
            get
            {
                return _eq_weapon;
            }
            set
            {
                _eq_weapon = value;
            }
        }

        public bool EQ_Secondary_Weapon
        {
            get
            {
                return _eq_secondary_weapon;
            }
            set
            {
                _eq_secondary_weapon = value;
            }
        }

        /// <summary>
        /// Reports whether the slot an item type uses is taken; a type without a slot, such as
        /// Consumable, returns true.
        /// </summary>
        public bool Check_if_Equipped(Item.Equip_type equipment_type)
        {
            if (equipment_type == Item.Equip_type.Head)
            {
                return EQ_Head;
            }
            else if (equipment_type == Item.Equip_type.Arms)
            {
                return EQ_Arms;
            }
            else if (equipment_type == Item.Equip_type.Torso)
            {
                return EQ_Torso;
            }
            else if (equipment_type == Item.Equip_type.Legs)
            {
                return EQ_Legs;
            }
            else if (equipment_type == Item.Equip_type.Weapon)
            {
                return EQ_Weapon;
            }
            else if (equipment_type == Item.Equip_type.Secondary_Weapon)
            {
                return EQ_Secondary_Weapon;
            }

            return true;

        }

        /// <summary>
        /// Toggles an item in or out: for a slot type it adds or subtracts the item's seven bonuses
        /// and flips both the slot flag and item.Equipped, while a consumable runs its own effect
        /// and leaves every flag alone. Example: a Head item with Str 3 on a free slot raises Str
        /// from 6 to 9, and a second call with the same item returns it to 6.
        /// </summary>
        public void Equip(Item item, Gameloop game_loop)
        {
            if (item.EQ_type == Item.Equip_type.Head)
            {
                // The two checks are not an else pair, but the flag only changes after both, so
                // exactly one of them runs; the same holds for each slot below.
                if (!EQ_Head)
                {
                    Str += item.Str;
                    Dex += item.Dex;
                    Def += item.Def;
                    Crit += item.Crit;
                    Luck += item.Luck;
                    Init += item.Init;
                    AP += item.AP;
                }

                if (EQ_Head)
                {
                    Str -= item.Str;
                    Dex -= item.Dex;
                    Def -= item.Def;
                    Crit -= item.Crit;
                    Luck -= item.Luck;
                    Init -= item.Init;
                    AP -= item.AP;
                }
                // Flipped last so the add or subtract above sees the state from before the call.
                EQ_Head = !EQ_Head;
            }

            if (item.EQ_type == Item.Equip_type.Arms)
            {
                if (!EQ_Arms)
                {
                    Str += item.Str;
                    Dex += item.Dex;
                    Def += item.Def;
                    Crit += item.Crit;
                    Luck += item.Luck;
                    Init += item.Init;
                    AP += item.AP;
                }

                if (EQ_Arms)
                {
                    Str -= item.Str;
                    Dex -= item.Dex;
                    Def -= item.Def;
                    Crit -= item.Crit;
                    Luck -= item.Luck;
                    Init -= item.Init;
                    AP -= item.AP;
                }
                EQ_Arms = !EQ_Arms;
            }

            if (item.EQ_type == Item.Equip_type.Torso)
            {
                if (!EQ_Torso)
                {
                    Str += item.Str;
                    Dex += item.Dex;
                    Def += item.Def;
                    Crit += item.Crit;
                    Luck += item.Luck;
                    Init += item.Init;
                    AP += item.AP;
                }

                if (EQ_Torso)
                {
                    Str -= item.Str;
                    Dex -= item.Dex;
                    Def -= item.Def;
                    Crit -= item.Crit;
                    Luck -= item.Luck;
                    Init -= item.Init;
                    AP -= item.AP;
                }
                EQ_Torso = !EQ_Torso;
            }

            if (item.EQ_type == Item.Equip_type.Legs)
            {
                if (!EQ_Legs)
                {
                    Str += item.Str;
                    Dex += item.Dex;
                    Def += item.Def;
                    Crit += item.Crit;
                    Luck += item.Luck;
                    Init += item.Init;
                    AP += item.AP;
                }

                if (EQ_Legs)
                {
                    Str -= item.Str;
                    Dex -= item.Dex;
                    Def -= item.Def;
                    Crit -= item.Crit;
                    Luck -= item.Luck;
                    Init -= item.Init;
                    AP -= item.AP;
                }
                EQ_Legs = !EQ_Legs;
            }

            if (item.EQ_type == Item.Equip_type.Weapon)
            {
                if (!EQ_Weapon)
                {
                    Str += item.Str;
                    Dex += item.Dex;
                    Def += item.Def;
                    Crit += item.Crit;
                    Luck += item.Luck;
                    Init += item.Init;
                    AP += item.AP;
                }

                if (EQ_Weapon)
                {
                    Str -= item.Str;
                    Dex -= item.Dex;
                    Def -= item.Def;
                    Crit -= item.Crit;
                    Luck -= item.Luck;
                    Init -= item.Init;
                    AP -= item.AP;
                }
                EQ_Weapon = !EQ_Weapon;
            }

            if (item.EQ_type == Item.Equip_type.Secondary_Weapon)
            {
                if (!EQ_Secondary_Weapon)
                {
                    Str += item.Str;
                    Dex += item.Dex;
                    Def += item.Def;
                    Crit += item.Crit;
                    Luck += item.Luck;
                    Init += item.Init;
                    AP += item.AP;
                }

                if (EQ_Secondary_Weapon)
                {
                    Str -= item.Str;
                    Dex -= item.Dex;
                    Def -= item.Def;
                    Crit -= item.Crit;
                    Luck -= item.Luck;
                    Init -= item.Init;
                    AP -= item.AP;
                }
                EQ_Secondary_Weapon = !EQ_Secondary_Weapon;
            }

            // Consumables change no stats here; their whole effect is in Unique_behavour, which
            // receives the game loop.
            if (item.EQ_type == Item.Equip_type.Consumable)
            {
                item.Unique_behavour(game_loop);
            }

            // Equipped mirrors the slot flag change above; consumables never touch it.
            if (item.EQ_type != Item.Equip_type.Consumable)
            {
                item.Equipped = !item.Equipped;
            }

            
        }


        /// <summary>
        /// Per-frame refresh: sprite first, then LevelUp, which in Wojownik gains at most one level
        /// per call and leaves surplus exp for the next call.
        /// </summary>
        public void Update(Gameloop game)
        {            
            UpdateSprite(game);
            LevelUp();
        }
            
        /// <summary>
        /// Advances one 4 px step in the key's direction and animates; eight calls make a 32 px
        /// tile. A non-movement key stops the animation but still counts as a step.
        /// </summary>
        public void Move(SFML.Window.Keyboard.Key key, Gameloop game)
        {
            // Object comes from the Character base; without it nothing changes, not even the step
            // counter.
            if (Object != null)
            {
                steps++;
                if (key == SFML.Window.Keyboard.Key.W)
                {
                    MoveUp();
                    Animate();

                }
                else if (key == SFML.Window.Keyboard.Key.S)
                {
                    MoveDown();
                    Animate();
                }
                else if (key == SFML.Window.Keyboard.Key.A)
                {
                    MoveLeft();
                    Animate();
                }
                else if (key == SFML.Window.Keyboard.Key.D)
                {
                    MoveRight();
                    Animate();
                }
                else Stop();
                // 8 steps × 4 px = 32 px, the tile size MoveBack and ChangeLocation use. InMove is
                // left set while game.MoveActive is true.
                if (steps == 8)
                {
                    Walk.Play();
                    steps = 0;
                    if (!game.MoveActive) game.InMove = false;
                    Stop();
                    steps_all++;
                }
            }
        }

       /// <summary>
       /// Moves position back one whole 32 px tile, opposite to the key, undoing a completed tile
       /// of Move steps; other keys change nothing and the facing is kept.
       /// </summary>
       public void MoveBack(SFML.Window.Keyboard.Key key, Gameloop game)
       {
            if (key == SFML.Window.Keyboard.Key.W)
            {
                position.Y +=32f;
            }
            else if (key == SFML.Window.Keyboard.Key.S)
            {
                position.Y -=32f;
            }
            else if (key == SFML.Window.Keyboard.Key.A)
            {
                position.X +=32f;
            }
            else if (key == SFML.Window.Keyboard.Key.D)
            {
                position.X -= 32f;
            }
            
       }

        /// <summary>
        /// Turns the character to face the key's direction without moving it.
        /// </summary>
        public void Look(SFML.Window.KeyEventArgs key)
        {
            if (key.Code == SFML.Window.Keyboard.Key.W)
            {
                LookUp();
            }
            else if (key.Code == SFML.Window.Keyboard.Key.S)
            {
                LookDown();
            }
            else if (key.Code == SFML.Window.Keyboard.Key.A)
            {
                LookLeft();
            }
            else if (key.Code == SFML.Window.Keyboard.Key.D)
            {
                LookRight();
            }
        }

        /// <summary>
        /// Screen y grows downward in SFML, so up subtracts; facing is set before the 4 px step.
        /// </summary>
        public void MoveUp()
        {
            LookUp();
            position.Y -= 4;
        }

        public void MoveDown()
        {
            LookDown();
            position.Y += 4;
        }

        public void MoveLeft()
        {
            LookLeft();
            position.X -= 4;
        }

        public void MoveRight()
        {
            LookRight();
            position.X += 4;
        }

        public void LookUp()
        {
            Dir = Direction.Up;
        }

        public void LookDown ()
        {
            Dir = Direction.Down;
        }

        public void LookLeft()
        {
            Dir = Direction.Left;
        }

        public void LookRight()
        {
            Dir = Direction.Right;
        }

        /// <summary>
        /// Advances the walk frame every second call. It alternates between FirstSkinPosition.X and
        /// the next column, returning to the first column two columns after it, whether that
        /// column is even or odd.
        /// </summary>
        public void Animate()
        {
            // Example with FirstSkinPosition.X 0: after Stop the column is 1; the 2nd call gives
            // 2, which resets to 0, and the 4th gives 1 again.
            AnimationSlow++;
            if (AnimationSlow % 2 == 0)
            {
                SkinPosition.X++;
                if ((SkinPosition.X - FirstSkinPosition.X) % 2 == 0)
                {
                    SkinPosition.X = FirstSkinPosition.X;
                }
            }
        }

        /// <summary>
        /// Resets to the column after the first, the frame Move leaves the sprite in after each
        /// whole tile and on non-movement keys.
        /// </summary>
        public void Stop()
        {
            SkinPosition.X =FirstSkinPosition.X+1;
        }

        /// <summary>
        /// Moves the player after touching the door at Location.ActiveColision: a door whose
        /// PlayerPos.X is 0 wraps the player to the opposite edge of a 32 × 16 tile grid, and any
        /// other door places the player at its PlayerPos. It then refreshes the sprite and clears
        /// MoveActive.
        /// </summary>
        public void ChangeLocation(Gameloop game)
        {
            if (game.Location.door[game.Location.ActiveColision].PlayerPos.X == 0)
            {
                // Position/32 is the tile index, and the float equality matches only when the
                // player stands exactly on a tile. Example: X 0 goes to column 31 facing left, X
                // 992 (tile 31) goes to column 0 facing right; a player on no edge is not moved.
                if (Object.Position.X / 32f == 0f)
                {
                    SetPosition(31, Object.Position.Y / 32f);
                    LookLeft();
                    // InMove is set and Button.Code gets the key that keeps heading the same way.
                    game.InMove = true;
                    game.Button.Code = SFML.Window.Keyboard.Key.A;
                }
                else if (Object.Position.X / 32f == 31f)
                {
                    SetPosition(0, Object.Position.Y / 32f);
                    LookRight();
                    game.InMove = true;
                    game.Button.Code = SFML.Window.Keyboard.Key.D;
                }
                else if (Object.Position.Y / 32f == 0f)
                {
                    SetPosition(Object.Position.X / 32f, 15);
                    LookUp();
                    game.InMove = true;
                    game.Button.Code = SFML.Window.Keyboard.Key.W;
                }
                else if (Object.Position.Y / 32f == 15f)
                {
                    SetPosition(Object.Position.X / 32f, 0);
                    LookDown();
                    game.InMove = true;
                    game.Button.Code = SFML.Window.Keyboard.Key.S;
                }
            }
            else
            {
                // PlayerPos goes to SetPosition in the same tile units as the indices above.
                SetPosition(game.Location.door[game.Location.ActiveColision].PlayerPos.X, game.Location.door[game.Location.ActiveColision].PlayerPos.Y);
            }
                // Update redraws the sprite at its new place and runs LevelUp.
                Update(game);
                game.MoveActive = false;
        }

        /// <summary>
        /// Only adds exp; the level-up itself happens on the next Update through LevelUp.
        /// </summary>
        public void GainExp(Monster enemy)
        {
            exp += enemy.exp_gained;
        }

        /// <summary>
        /// Rolls 1–100 (Next's upper bound is exclusive) and crits when the roll is at most
        /// kryt·10: kryt 3 gives 30 percent, 0 never crits, and 10 or more always does.
        /// </summary>
        public bool CritChance(int kryt)
        {
            bool crit = false;
            Random krit = new Random();
            int i = krit.Next(1, 101);
            if (!(i > kryt * 10))
            {
                crit = true;
            }
            return crit;
        }

        /// <summary>
        /// Same roll as CritChance, with a chance of 10 percent per point of the szczescie field
        /// (Luck): Luck 2 dodges on rolls 1–20.
        /// </summary>
        public bool DodgeChance(int szcz)
        {
            bool dodge = false;
            Random rand = new Random();
            int i = rand.Next(1, 101);
            if (!(i > this.szczescie * 10))
            {
                dodge = true;
            }
            return dodge;
        }

        /// <summary>
        /// Flat 90 percent: rolls 1–90 hit and 91–100 miss, whatever the stats.
        /// </summary>
        public bool AttackChance()
        {
            bool attack = false;
            Random atak = new Random();
            int i = atak.Next(1, 101);
            if (!(i > 90))
            {
                attack = true;
            }
            return attack;
        }

        /// <summary>
        /// Turn hooks. In Wojownik, HealthLossPlayer is the monster's strike, Attack and the three
        /// skills are player actions that set if_animation, and each *Animation method plays one
        /// step per call.
        /// </summary>
        public abstract void HealthLossPlayer(Monster enemy, Fight fight);
        public abstract void Attack(Monster enemy, Fight fight);
        public abstract void FirstSkill(Monster enemy, Fight fight);
        public abstract void SecondSkill(Monster enemy, Fight fight);
        public abstract void ThirdSkill(Monster enemy, Fight fight);
        public abstract void MonsterAnimation(bool Animate,Gameloop game);
        public abstract void AttackAnimation(bool Animate, Gameloop game);
        public abstract void FirstSkillAnimation(bool Animate, Gameloop game);
        public abstract void SecondSkillAnimation(bool Animate, Gameloop game);
        public abstract void ThirdSkillAnimation(bool Animate, Gameloop game);
        /// <summary>
        /// In Wojownik, Wait restores stamina and still starts the animation sequence.
        /// </summary>
        public abstract void Wait();
        
        public int Lvl
        {
            get
            {
                return lvl;
            }

            set
            {

            }
        }

        /// <summary>
        /// Str through AP are the stats Equip adds item bonuses to and takes them from.
        /// </summary>
        public int Str
        {
            get
            {
                return sila;
            }
            set
            {
                sila = value;
            }
        }

        public int Dex
        {
            get
            {
                return zrecznosc;
            }
            set
            {
                zrecznosc = value;
            }
        }

        public int Def
        {
            get
            {
                return obrona;
            }
            set
            {
                obrona = value;
            }
        }

        public int Init
        {
            get
            {
                return inicjatywa;
            }
            set
            {
                inicjatywa = value;
            }
        }

        public int Crit
        {
            get
            {
                return krytyk;
            }
            set
            {
                krytyk = value;
            }
        }

        public int Luck
        {
            get
            {
                return szczescie;
            }
            set
            {
                szczescie = value;
            }
        }

        public int AP
        {
            get
            {
                return ap;
            }
            set
            {
                ap = value;
            }
        }

        public int MaxHp
        {
            get
            {
                return maxhp;
            }
            set
            {
                maxhp = value;
            }
        }

        /// <summary>
        /// Hp has no clamp here; HealthLossPlayer can drive it below 0.
        /// </summary>
        public int Hp
        {
            get
            {
                return hp;
            }
            set
            {
                hp = value;
            }
        }

        public int MaxMana
        {
            get
            {
                return maxmana;
            }
            set
            {
                maxmana = value;
            }
        }

        public int Mana
        {
            get
            {
                return mana;
            }
            set
            {
                mana = value;
            }
        }

        public int MaxStamina
        {
            get
            {
                return maxstamina;
            }
            set
            {
                maxstamina = value;
            }
        }

        public int Stamina
        {
            get
            {
                return stamina;
            }
            set
            {
                stamina = value;
            }
        }

        public int Money
        {
            get
            {
                return money;
            }
            set
            {
                money = value;
            }
        }

        /// <summary>
        /// Called by Update every frame, so it also runs when exp has not changed.
        /// </summary>
        public abstract void LevelUp();

        public Invetory Backpack
        {
            get
            {
                return backpack;
            }
            set
            {
                backpack = value;
            }
        }

        /// <summary>
        /// Returns false and counts up until delay reaches 40·i, then returns true on every call
        /// until delay is reset. Example: i 2 gives 80 false calls, then true from the 81st.
        /// </summary>
        public bool Delay(int i = 1)
        {
            if (delay < 40 * i)
            {
                delay++;
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Reloads the character sheet and picks the class's 32 × 32 cell by Name; the rect offset
        /// is the cell index times 32, e.g. Mag's (9, 4) gives (288, 128). Any other name keeps the
        /// old rect and skin positions but still gets the new texture.
        /// </summary>
        public void ChangeSkin()
        {
            GetObject.Texture = new Texture("./skins/character.png");
            if (Name == "Wojownik")
            {
                GetObject.TextureRect = new IntRect(0, 0, 32, 32);
                SkinPosition = new Vector2i(0, 0);
                FirstSkinPosition = new Vector2i(0, 0);
            }
             if (Name == "Mag")
            {
                GetObject.TextureRect = new IntRect(288, 128, 32, 32);
                SkinPosition = new Vector2i(9, 4);
                FirstSkinPosition = new Vector2i(9, 4);
            }
            if (Name == "Łowca")
            {
                GetObject.TextureRect = new IntRect(192, 128, 32, 32);
                SkinPosition = new Vector2i(6, 4);
                FirstSkinPosition = new Vector2i(6, 4);
            }
        }

    }

    /// <summary>
    /// Stamina-based class whose skills unlock at levels 2 and 3 and whose fight animations share
    /// the step counters declared below.
    /// </summary>
    public class Wojownik:Player
    {
        private SFML.Audio.Sound Shield;
        private SFML.Audio.Sound Anger;
        /// <summary>
        /// Level-1 stats; fields not set here, such as zrecznosc, inicjatywa and ap, keep their
        /// default of 0, and mana stays 0 as maxmana is 0.
        /// </summary>
        public Wojownik(string _name, float _positionX, float _positionY, string _texture, int _left, int _top, int skin_X, int skin_Y) : base( _name, _positionX, _positionY, _texture,  _left,  _top, skin_X, skin_Y)
        {
            lvl = 1;
            exp = 0;
            maxhp = 8;
            sila = 6;
            krytyk = 0;
            obrona = 2;
            szczescie = 0;
            maxstamina = 12;
            stamina = maxstamina;
            maxmana = 0;
            hp = maxhp;
            FirstSkillName = "Nie nauczono!";
            SecondSkillName = "Nie nauczono!";
            ThirdSkillName = "Nie nauczono!";
            Backpack = new Invetory("Warrior");
            Shield = new SFML.Audio.Sound(new SFML.Audio.SoundBuffer("./muzyka/hit2.ogg"));
            Anger = new SFML.Audio.Sound(new SFML.Audio.SoundBuffer("./muzyka/Anger.ogg"));
        }

        /// <summary>
        /// Monster's strike: unless the Luck roll dodges, damage is enemy.sila minus obrona,
        /// floored at 0, so sila 5 against obrona 2 takes 3 hp. hp is not clamped and can drop
        /// below 0. Either way if_animation is cleared.
        /// </summary>
        public override void HealthLossPlayer(Monster enemy, Fight fight)
        {
            if (!DodgeChance(szczescie))
            {
                int uderzenie = enemy.sila - obrona;
                if (uderzenie < 0) uderzenie = 0;
                hp = hp - uderzenie;
                fight.BoxTekst.ChangeTekst("Otrzymałeś " + uderzenie + " obrażeń.", 250);
                MonsterAtack.Play();

            }
            else
            {
                fight.BoxTekst.ChangeTekst("Unik!", 230);
                Dodge.Play();
            }
            if_animation = false;
        }

        /// <summary>
        /// Damage is strength, doubled on a crit, minus the monster's defence, floored at 0, so a
        /// high defence never heals the monster.
        /// </summary>
        public override void Attack(Monster enemy, Fight fight)
        {
            // 90 percent to hit; a miss still sets if_animation, so the animation and the
            // monster's turn follow either way.
            if (AttackChance())
            {
                int obrażenia = sila;
                if (CritChance(krytyk))
                {
                    obrażenia *= 2;
                }
                // Example: sila 6 crits to 12; against obrona 4 that deals 8, which is also added
                // to damage_all.
                obrażenia = obrażenia - enemy.obrona;
                if (obrażenia < 0) obrażenia = 0;
                enemy.hp = enemy.hp - obrażenia;
                fight.BoxTekst.ChangeTekst("Zadałeś " + obrażenia + " obrażeń.", 250);
                hit.Play();
                damage_all += obrażenia;


            }
            else
            {
                fight.BoxTekst.ChangeTekst("Pudło!", 230);
                Miss.Play();
            }
            if_animation = true;

        }

        /// <summary>
        /// Strong attack from level 3: costs maxstamina/2+2 with integer division, e.g. 20 of 36 at
        /// level 3, spent on hit or miss. Too little stamina only shows a message and leaves
        /// if_animation unchanged.
        /// </summary>
        public override void FirstSkill(Monster enemy, Fight fight)
        {
            int a = maxstamina / 2 + 2;
            if (lvl >= 3)
            {
                if (stamina >= a)
                {
                    if (AttackChance())
                    {
                        // Damage depends on level alone, not on sila: level 3 gives
                        // (int)(18/99·100+1) = 19 before crit and defence. The crit chance gets 2
                        // extra points, i.e. 20 percent more.
                        int obrażenia = (int)(lvl * 6f / 99f * 100f + 1f);
                        if (CritChance(krytyk + 2))
                        {
                            obrażenia *= 2;
                        }
                        obrażenia = obrażenia - enemy.obrona;
                        if (obrażenia < 0) obrażenia = 0;
                        stamina -=a;
                        enemy.hp = enemy.hp - obrażenia;
                        fight.BoxTekst.ChangeTekst("Zadałeś " + obrażenia + " obrażeń.", 250);
                            if_animation = true;
                            hit.Play();
                        damage_all += obrażenia;
                    }
                    else
                    {
                        stamina -= a;
                        fight.BoxTekst.ChangeTekst("Nie trafiłeś!", 230);
                        if_animation = true;
                        Miss.Play();
                    }
                }
                else fight.BoxTekst.ChangeTekst("Za mało staminy!", 230);
            }
            else FirstSkillName = "Nie nauczono!";
        }


        /// <summary>
        /// Shield buff from level 2: costs maxstamina/6+2, e.g. 6 of 24 at level 2, and only sets
        /// ShieldState; no stat is changed here.
        /// </summary>
        public override void SecondSkill(Monster enemy, Fight fight)
        {
            int a = maxstamina / 6 + 2;
            if (lvl >=2)
            {
                if (stamina >= a)
                {
                    stamina -= a;
                    if_animation = true;
                    fight.BoxTekst.ChangeTekst("Obrona rośnie.", 250);
                    Shield.Play();
                    ShieldState = 2;
                }
                else fight.BoxTekst.ChangeTekst("Za mało staminy!", 230);
            }
            else SecondSkillName = "Nie nauczono!";
        }

        /// <summary>
        /// Same level, cost and flow as SecondSkill, but it sets AngerState; sila is not changed
        /// here.
        /// </summary>
        public override void ThirdSkill(Monster enemy, Fight fight)
        {
            int a = maxstamina / 6 + 2;
            if (lvl >=2)
            {
                if (stamina >= a)
                {
                    stamina -= a;
                    if_animation = true;
                    fight.BoxTekst.ChangeTekst("Siła rośnie.", 250);
                    Anger.Play();
                    AngerState = 2;
                }
                else fight.BoxTekst.ChangeTekst("Za mało staminy!", 230);
            }
            else ThirdSkillName = "Nie nauczono!";
        }

        /// <summary>
        /// Gains at most one level per call, and surplus exp carries over, so a large gain levels
        /// up over several Update calls. Each level adds 11 max hp, 6 sila, 2 obrona and 12 max
        /// stamina and refills hp and stamina.
        /// </summary>
        public override void LevelUp()
        {
            if (exp >= exp_needed)
            {
                lvl +=1;
                LevelUpSound.Play();
                exp -= exp_needed;
                // Math.Pow yields a double, so the /5 keeps fractions until the final cast: at
                // level 2 that is (int)(4·12.8) = 51, at level 3 (int)(4·25) = 100.
                exp_needed =(int)( 4 * (Math.Pow((lvl + 2),3) / 5));
                maxhp = maxhp + 11;
                hp = maxhp;
                sila = sila + 6;
                obrona = obrona + 2;
                maxstamina = maxstamina + 12;
                stamina = maxstamina;
        }
            // Labels are set from the level on every call, so each appears once its level is
            // reached.
            if (lvl >=3)
            {
                FirstSkillName = "Silny atak";
            }
            if (lvl >=2)
            {
                SecondSkillName = "Obrona tarczą";
                ThirdSkillName = "Szał";
            }
        }

        /// <summary>
        /// Steps of the player's current fight animation; each animation method compares it with
        /// its own length (20, 40, 21 or 30) and hands over to MonsterAnimation once that length is
        /// reached.
        /// </summary>
        private int AnimationProgress = 0;
        /// <summary>
        /// Steps of the monster's attack animation, 0 to 21.
        /// </summary>
        private int MonsterAnimationProgress = 0;
        /// <summary>
        /// True when the next animation step must build a new Atak; set back at the end of each
        /// player animation so MonsterAnimation builds its own.
        /// </summary>
        private bool BeginAnimation = true;

        /// <summary>
        /// Restores a quarter of maxstamina, capped at the maximum (a maximum of 24 gives +6).
        /// AnimationProgress 19 leaves just one step if AttackAnimation runs next, so the monster's
        /// turn follows almost at once.
        /// </summary>
        public override void Wait()
        {
            stamina += maxstamina / 4;
            if(stamina> maxstamina)
            {
                stamina = maxstamina;
            }

            AnimationProgress=19;
            if_animation = true;

        }

        /// <summary>
        /// Monster's attack, played after the player's animation: does nothing until Delay(2) has
        /// passed 80 calls, then builds the monsterattack animation once and alternates frame
        /// updates with draws. After 21 updates it resets the shared counters and flags and clears
        /// Fight.PlayerMove and if_animation, ending the exchange.
        /// </summary>
        public override void MonsterAnimation(bool Animate,Gameloop game)
        {
            if (Delay(2))
                if (if_animation)
                {
                    if (game.Fight.PlayerMove)
                    {
                        if (BeginAnimation)
                        {
                            Atak = new Animations(448f, 224f, 128f, 128f, "monsterattack");
                            BeginAnimation = false;
                        }
                        if (Animation)
                        {

                            // Each frame is held for 7 updates: steps 0–6 show column 0, 7–13
                            // column 128, 14–20 column 256.
                            Atak.UpdateTexture(128 * (MonsterAnimationProgress / 7), 0);
                            MonsterAnimationProgress++;
                            Animation = false;
                            if (MonsterAnimationProgress == 21)
                            {
                                MonsterAnimationProgress = 0;
                                AnimationProgress = 0;
                                game.Fight.PlayerMove = false;
                                BeginAnimation = true;
                                Animation = true;
                                if_animation = false;
                            }

                        }
                        else
                        {
                            Atak.Show(game);
                            Animation = true;
                        }

                    }
                    else
                    {
                        // If PlayerMove is already cleared, the same reset runs at once without
                        // drawing.
                        MonsterAnimationProgress = 0;
                        AnimationProgress = 0;
                        game.Fight.PlayerMove = false;
                        BeginAnimation = true;
                        Animation = true;
                        if_animation = false;
                    }
                }
        }

        /// <summary>
        /// Basic attack animation: 20 updates alternating with draws, so 40 calls; frames are 64 px
        /// wide and change every 5 updates, giving four. When done it resets delay and sets
        /// Fight.ShowHp, then each later call goes to MonsterAnimation while the current monster
        /// lives, or resets everything and plays the win sound once it is dead.
        /// </summary>
        public override void AttackAnimation(bool Animate,Gameloop game)
        {
                    if (if_animation)
                    {
                        if (game.Fight.PlayerMove)
                        {
                            if (AnimationProgress < 20)
                            {
                                if (BeginAnimation)
                                {
                                    Atak = new Animations(480f, 96, 64, 128f, "basicAttack");
                                    BeginAnimation = false;
                                }
                                if (Animation)
                                {

                                    Atak.UpdateTexture(64 * (AnimationProgress / 5), 0);
                                    AnimationProgress++;
                                    Animation = false;
                                    if (AnimationProgress == 20)
                                    {
                                        // Resetting delay here starts MonsterAnimation's 80-call
                                        // wait, and BeginAnimation lets it build its own Atak.
                                        delay = 0;
                                        BeginAnimation = true;
                                        game.Fight.ShowHp = true;
                                    }

                                }
                                else
                                {
                                    Atak.Show(game);
                                    Animation = true;
                                }
                            }
                            else if (game.Location.Monster[game.Location.ActiveColision].hp > 0)
                            {
                                MonsterAnimation(Animate, game);
                            }
                            else
                            {
                                // Monster defeated: the same reset as at the end of
                                // MonsterAnimation, plus delay 0 and the win sound.
                                MonsterAnimationProgress = 0;
                                AnimationProgress = 0;
                                game.Fight.PlayerMove = false;
                                BeginAnimation = true;
                                Animation = true;
                                if_animation = false;
                                delay = 0;
                                Winsound.Play();
                            }
                        }
                    }
        }

        /// <summary>
        /// Strong attack animation: same flow as AttackAnimation but 40 updates, so eight 64 px
        /// frames.
        /// </summary>
        public override void FirstSkillAnimation(bool Animate, Gameloop game)
        {
            if (if_animation)
            {
                if (game.Fight.PlayerMove)
                {

                    if (AnimationProgress < 40)
                    {
                        if (BeginAnimation)
                        {
                            Atak = new Animations(480f, 96, 64, 128f, "StrongAtack");
                            BeginAnimation = false;
                        }
                        if (Animation)
                        {

                            Atak.UpdateTexture(64 * (AnimationProgress / 5), 0);
                            AnimationProgress++;
                            Animation = false;
                            if (AnimationProgress == 40)
                            {
                                delay = 0;
                                BeginAnimation = true;
                                game.Fight.ShowHp = true;
                            }

                        }
                        else
                        {
                            Atak.Show(game);
                            Animation = true;
                        }
                    }
                    else if (game.Location.Monster[game.Location.ActiveColision].hp > 0)
                    {
                        MonsterAnimation(Animate, game);
                    }
                    else
                    {
                        MonsterAnimationProgress = 0;
                        AnimationProgress = 0;
                        game.Fight.PlayerMove = false;
                        BeginAnimation = true;
                        Animation = true;
                        if_animation = false;
                        delay = 0;
                    }

                }
            }
        }

        /// <summary>
        /// Shield animation: 21 updates over three 128 px frames of 7 updates each, drawn at 1.5×
        /// scale, then the same hand-over as the attack animations.
        /// </summary>
        public override void SecondSkillAnimation(bool Animate, Gameloop game)
        {
            if (if_animation)
            {
                if (game.Fight.PlayerMove)
                {

                    if (AnimationProgress < 21)
                    {
                        if (BeginAnimation)
                        {
                            
                            Atak = new Animations(416f, 192f, 128f,128f, "warriorobrona");
                            Atak.UpScale(1.5f, 1.5f);
                            BeginAnimation = false;
                        }
                        if (Animation)
                        {

                            Atak.UpdateTexture(128 * (AnimationProgress / 7), 0);
                            AnimationProgress++;
                            Animation = false;
                            if (AnimationProgress == 21)
                            {
                                delay = 0;
                                BeginAnimation = true;
                                game.Fight.ShowHp = true;
                            }

                        }
                        else
                        {
                            Atak.Show(game);
                            Animation = true;
                        }
                    }
                    else if (game.Location.Monster[game.Location.ActiveColision].hp > 0)
                    {
                        MonsterAnimation(Animate, game);
                    }
                    else
                    {
                        MonsterAnimationProgress = 0;
                        AnimationProgress = 0;
                        game.Fight.PlayerMove = false;
                        BeginAnimation = true;
                        Animation = true;
                        if_animation = false;
                        delay = 0;
                    }

                }
            }
        }

        /// <summary>
        /// Anger animation: 30 updates with no UpdateTexture call, so the image stays as the
        /// Animations constructor set it; then the usual hand-over.
        /// </summary>
        public override void ThirdSkillAnimation(bool Animate, Gameloop game)
        {
            if (if_animation)
            {
                if (game.Fight.PlayerMove)
                {

                    if (AnimationProgress < 30)
                    {
                        if (BeginAnimation)
                        {
                            Atak = new Animations(320f, 160f, 384f, 128f, "szal");
                            BeginAnimation = false;
                        }
                        if (Animation)
                        {
                            AnimationProgress++;
                            Animation = false;
                            if (AnimationProgress == 30)
                            {
                                delay = 0;
                                BeginAnimation = true;
                                game.Fight.ShowHp = true;
                            }

                        }
                        else
                        {
                            Atak.Show(game);
                            Animation = true;
                        }
                    }
                    else if (game.Location.Monster[game.Location.ActiveColision].hp > 0)
                    {
                        MonsterAnimation(Animate, game);
                    }
                    else
                    {
                        MonsterAnimationProgress = 0;
                        AnimationProgress = 0;
                        game.Fight.PlayerMove = false;
                        BeginAnimation = true;
                        Animation = true;
                        if_animation = false;
                        delay = 0;
                    }

                }
            }
        }
    }
}
