/*
 * Loads a level from a background picture and four text files, building NPCs, walls, doors and
 * monsters, plus a boss on level "007". Each frame, Update matches the player's box against doors,
 * which load the door's target level, and against monsters, which start a fight; Show then draws
 * the result. Colision sets a probe position and calls Colide to decide whether a W, A, S or D
 * step is blocked, and Dialog finds an NPC close enough to talk to. The entry counters, not array
 * lengths, bound every loop, because a load that stops early leaves the previous level's arrays in
 * place.
 */
namespace PierwszaGra
{
    using System;
    using System.IO;
    using SFML.Graphics;
    using SFML.System;

    public class Location
    {
        private string Amount; 
        private int nrline;
        private int npcNum;
        private int WallNum;
        private int doorNum;
        private int monsterNum;
        private string[] lines;
        private Vector2f position;
        private Vector2i Position = new Vector2i(19, 20);
        private Texture Skin;
        private Sprite tlo = new Sprite();
        private StreamReader level;
        private StreamReader levelD;
        private StreamReader levelN;
        private StreamReader levelM;
        public Wall[] wall;
        public Wall[] door;
        public Npc[] Npc;
        public Monster[] Monster;
        public Bigrabbit Boss;

        /// <summary>
        /// Holds the index of the last door or monster the player matched; both uses share this
        /// field, so a monster match overwrites a door index.
        /// </summary>
        public int ActiveColision;
        /// <summary>
        /// Set by Dialog to the first NPC in range.
        /// </summary>
        public int ActiveNpc;

        /// <summary>
        /// Leaves the arrays, readers and picture unset; changeLocation copes with the missing
        /// picture on its first call.
        /// </summary>
        public Location()
        {
        }

        /// <summary>
        /// Starts at level "002" with the background at the origin.
        /// </summary>
        public Location(Player gracz, Gameloop game)
        {
            position = new Vector2f(0, 0);
            tlo.Position = position;
            this.LoadLevel("002", gracz, game);
        }

        /// <summary>
        /// Builds paths like ./levels/level002.png plus level002.txt (walls), level002D.txt
        /// (doors), level002N.txt (NPCs) and level002M.txt (monsters). The old picture is released
        /// here; LoadLevel closes the readers once it has read them.
        /// </summary>
        public void changeLocation(string level_number, Player gracz, Gameloop game)
        {
           
            string path = "./levels/level" + level_number;
            // The null check covers the first load, when no picture exists yet.
            this.Skin?.Dispose();
            this.Skin = new Texture(path + ".png");
            this.tlo.Texture = this.Skin;

            this.level = new StreamReader(path + ".txt");
            this.levelD = new StreamReader(path + "D.txt");
            this.levelN = new StreamReader(path + "N.txt");
            this.levelM = new StreamReader(path + "M.txt");
        }

        public void LoadLevel(string level_number, Player gracz, Gameloop game)
        {
            this.changeLocation(level_number, gracz, game);

            // Counters are reset before parsing, so if a file ends early the old arrays stay in
            // place but every loop that uses the counters sees none of them.
            npcNum = 0;
            WallNum = 0;
            doorNum = 0;
            monsterNum = 0;

            // NPC file: a count line, then three lines per NPC (name, x, y). The wall file's count
            // is read only inside this block, and each later file is chained the same way, so an
            // empty NPC file leaves walls, doors and monsters unloaded too.
            if ((this.Amount = this.levelN.ReadLine()) != null)
            {
                if (this.Amount != "0")
                    this.nrline = int.Parse(this.Amount);
                else
                    this.nrline = 0;
                this.Npc = new Npc[this.nrline];
                this.lines = new string[this.nrline * 3 + 1];

                for (int i = 0; i < this.nrline * 3; i += 3)
                {
                    this.lines[i] = this.levelN.ReadLine();
                    this.lines[i + 1] = this.levelN.ReadLine();
                    this.lines[i + 2] = this.levelN.ReadLine();
                    // Position is a scratch vector reused by every block.
                    this.Position.X = int.Parse(this.lines[i + 1]);
                    this.Position.Y = int.Parse(this.lines[i + 2]);
                    this.Npc[this.npcNum] = new Npc(this.lines[i], this.Position.X, this.Position.Y);
                    npcNum++;
                }
                this.Amount = this.level.ReadLine();
            }
            if (this.Amount != null)
            {
                if (this.Amount != "0")
                this.nrline = int.Parse(this.Amount);
                else
                    this.nrline=0;
                this.wall = new Wall[this.nrline];
                this.lines = new string[this.nrline * 2 + 1];

                // The wall file gives one-based grid cells; subtracting one and then Wall's
                // multiply by 32 gives pixels. For example, 3 and 4 become cell (2,3) at pixel
                // (64,96).
                for (int i = 0; i < this.nrline * 2; i += 2)
                {
                    this.lines[i] = this.level.ReadLine();
                    this.lines[i + 1] = this.level.ReadLine();
                    this.Position.X = int.Parse(this.lines[i]);
                    this.Position.Y = int.Parse(this.lines[i + 1]);
                    this.wall[this.WallNum] = new Wall(this.Position.X - 1, this.Position.Y - 1);
                    this.WallNum++;
                }
                this.Amount = this.levelD.ReadLine();
            }

            if (this.Amount != null)
            {
                if(this.Amount!="0")
                this.nrline = int.Parse(this.Amount);
                else
                    this.nrline = 0;
                this.door = new Wall[this.nrline];
                this.lines = new string[this.nrline * 5 + 1];

                // Each door record has five lines: the target level name, x, y, then either "-"
                // with an ignored fifth line, or the player's arrival x and y.
                for (int i = 0; i < this.nrline * 5; i += 5)
                {
                    this.lines[i] = this.levelD.ReadLine();
                    this.lines[i + 1] = this.levelD.ReadLine();
                    this.lines[i + 2] = this.levelD.ReadLine();
                    this.lines[i + 3] = this.levelD.ReadLine();
                    this.lines[i + 4] = this.levelD.ReadLine();
                    this.Position.X = int.Parse(this.lines[i + 1]);
                    this.Position.Y = int.Parse(this.lines[i + 2]);
                    // "-" means no arrival position, so that Wall keeps PlayerPos at its default.
                    if (this.lines[i + 3] == "-")
                        this.door[this.doorNum] = new Wall(this.lines[i], this.Position.X - 1, this.Position.Y - 1);
                    else
                    {
                        this.door[this.doorNum] = new Wall(this.lines[i], this.Position.X - 1, this.Position.Y - 1, int.Parse(this.lines[i + 3]), int.Parse(this.lines[i + 4]));
                    }
                    this.doorNum++;
                }
                this.Amount = this.levelM.ReadLine();
            }
            if (this.Amount != null)
            {
                if(this.Amount!="0")
                this.nrline = int.Parse(this.Amount);
            else
                this.nrline = 0;
                this.Monster = new Monster[this.nrline];
                this.lines = new string[this.nrline * 3 + 1];
                // Monster records are name, x, y, passed on without the minus one used for walls
                // and doors. Only "rabbit" and "krab" are built; any other name reads just its own
                // line and fills no slot.
                for (int i = 0; i < this.nrline * 3; i += 3)
                {
                    this.lines[i] = this.levelM.ReadLine();
                    if (this.lines[i] == "rabbit")
                    {
                        this.lines[i + 1] = this.levelM.ReadLine();
                        this.lines[i + 2] = this.levelM.ReadLine();
                        this.Position.X = int.Parse(this.lines[i + 1]);
                        this.Position.Y = int.Parse(this.lines[i + 2]);
                        this.Monster[this.monsterNum] = new Rabbit(this.Position.X, this.Position.Y);
                        monsterNum++;
                    }
                    else if (this.lines[i] == "krab")
                    {
                        this.lines[i + 1] = this.levelM.ReadLine();
                        this.lines[i + 2] = this.levelM.ReadLine();
                        this.Position.X = int.Parse(this.lines[i + 1]);
                        this.Position.Y = int.Parse(this.lines[i + 2]);
                        this.Monster[this.monsterNum] = new Krab(this.Position.X, this.Position.Y);
                        monsterNum++;
                    }
                }
            }
            // All four readers are closed only here, after every block has run or been skipped.
            this.level.Close();
            this.levelD.Close();
            this.levelN.Close();
            this.levelM.Close();
            // Only level "007" gets the boss, a Bigrabbit placed at (10,5); every other level
            // clears it.
            if (level_number == "007")
                Boss = new Bigrabbit(10, 5);
            else
                Boss = null;
        


        }

        /// <summary>
        /// These count properties expose the counters, and their setters discard any value.
        /// </summary>
        public int GetNpcNumber
        {
            get { return npcNum; }
            protected set { }
        }

        public int GetWallNumber
        {
            get { return WallNum; }
            protected set { }
        }

        public int GetDoorNumber
        {
            get { return doorNum; }
            protected set { }
        }


        public void Update(Player gracz, Gameloop game)
        {
            // Doors match on exact box equality, not overlap, so the player must stand exactly on
            // the door's cell. gracz.ChangeLocation runs before the new level loads, and the loop
            // breaks because LoadLevel has replaced the door array.
            for (int i = doorNum-1 ; i >= 0; i--)
            {
                if (gracz.Box.Equals(this.door[i].Box))
                {
                    ActiveColision = i;
                    gracz.ChangeLocation(game);
                    this.LoadLevel(this.door[i].Name, gracz, game);
                    break;
                }

            }

            // Uses the same equality test as doors. After a door match, this loop already scans
            // the new level's monsters, and it does not break, so every matching live monster
            // starts a fight.
            for (int i = 0; i < this.monsterNum; i++)
            {
                if (gracz.Box.Equals(this.Monster[i].Box)&& !this.Monster[i].isNULL)
                {
                    ActiveColision = i;
                    game.Fight.BeginFight(this.Monster[ActiveColision],game);
                }
            }


        }

        public void Show(Gameloop game, bool showWalls)
        {
            // Drawn in the order background, NPCs, walls (only with showWalls), monsters, boss, so
            // later items appear on top; doors are never drawn here.
            game.Window.Draw(tlo);

            for (int i = this.GetNpcNumber-1 ; i >= 0; i--)
            {
                this.Npc[i].Show(game);
            }
            if (showWalls == true)
            {
                for (int i = this.WallNum-1; i >= 0; i--)
                {
                    wall[i].Show(game);
                }
            }

            for(int i = 0; i < this.monsterNum; i++)
            {
                this.Monster[i].Show(game);
            }
            if (this.Boss != null) this.Boss.Show(game);
        }

        /// <summary>
        /// Tests a one-pixel step without moving the player: the box shifts, Colide runs, and the
        /// shift is undone on both paths. The position copy moves 1 for W and A but 33 for S and D,
        /// so the window check looks at the far edge; for example, Y 568 with S gives 601, which is
        /// blocked in a 600-pixel-high window. Any other key returns false.
        /// </summary>
        public bool Colision(Player player, SFML.Window.Keyboard.Key key, Gameloop game)
        {
            // position is a field because Colide reads it, so it must be set here before Colide is
            // called.
            position = player.GetObject.Position;

            if (key == SFML.Window.Keyboard.Key.W)
            {
                player.Box.Top--;
                position.Y--;
                if (this.Colide(player, game))
                {
                    player.Box.Top++;
                    return true;
                }
                else
                {
                    player.Box.Top++;
                    return false;
                }
            }
            if (key == SFML.Window.Keyboard.Key.S)
            {
                player.Box.Top++;
                position.Y += 33;
                if (this.Colide(player, game))
                {
                    player.Box.Top--;
                    return true;
                }
                else
                {
                    player.Box.Top--;
                    return false;
                }
            }
            if (key == SFML.Window.Keyboard.Key.A)
            {
                player.Box.Left--;
                position.X--;
                if (this.Colide(player, game))
                {
                    player.Box.Left++;
                    return true;
                }
                else
                {
                    player.Box.Left++;
                    return false;
                }
            }
            if (key == SFML.Window.Keyboard.Key.D)
            {
                player.Box.Left++;
                position.X += 33;
                if (this.Colide(player, game))
                {
                    player.Box.Left--;
                    return true;
                }
                else
                {
                    player.Box.Left--;
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true on overlap with any NPC or wall box, or when the probed position leaves the
        /// window. Doors are not checked, so the player can walk onto them and Update can then
        /// match them.
        /// </summary>
        private bool Colide(Player player, Gameloop game)
        {
            for (int i = this.GetNpcNumber-1; i >=0; i--)
            {
                if (player.Box.Intersects(this.Npc[i].Box))
                {
                    return true;
                }
            }
            for (int i = this.GetWallNumber-1; i >= 0; i--)
            {
                if (player.Box.Intersects(this.wall[i].Box))
                {
                    return true;
                }
            }

            if (position.X > game.Window.Size.X || position.X < 0 || position.Y > game.Window.Size.Y || position.Y < 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Each NPC's area is its box grown by 32 on every side into a 96x96 square; for example, a
        /// box at (64,64) gives (32,32,96,96). The first NPC in index order whose area touches the
        /// player's box becomes ActiveNpc.
        /// </summary>
        public bool Dialog(Gameloop game)
        {
            FloatRect[] area = new FloatRect[this.npcNum];
            for (int i = 0; i < this.npcNum; i++)
            {
                area[i] = new FloatRect(this.Npc[i].Box.Left - 32, this.Npc[i].Box.Top - 32, 96, 96);
                if (area[i].Intersects(game.GetPlayer.Box))
                {
                    this.ActiveNpc = i;
                    return true;

                }
            }

            return false;
        }
    }

    /// <summary>
    /// Holds nothing, and its constructor does nothing.
    /// </summary>
    public class Chicken
    {
        public Chicken()
        {

        }
    }
}
