/*
 * The concrete game. Initialize builds the first Location, the menu, the fight, the dialog box and
 * starts the looping menu music. Update and Render pick one mode by priority: game over, then the
 * menu until menu.GameStart, then fight, then inventory or dialog, then exploration. KeyPressed
 * routes keys by the same flags and sets the movement state (InMove, MoveActive, Button) that
 * Update consumes. KeyReleased stops the player and clears MoveActive when the key driving the
 * movement is released.
 */
using System;
using System.Globalization;
using SFML.Graphics;
using SFML.System;
using SFML.Window;
using SFML.Audio;

namespace PierwszaGra
{
    public class Gra : Gameloop
    {
        public const uint DEFAULT_WINDOW_WIDTH = 1024;
        public const uint DEFAULT_WINDOW_HEIGHT = 512;
        public const string DEFAULT_TITLE = "XXX_RPG_DEstroyer_XXX";
        private Vector2f MousePosition = new Vector2f(0,0);

        public Gra()
            : base(DEFAULT_WINDOW_WIDTH, DEFAULT_WINDOW_HEIGHT, DEFAULT_TITLE, Color.Black)
        {

        }
        public override void LoadContent()
        {

        }
        public override void Initialize()
        {
            // Nothing has set gracz yet at this point. Menu.Select assigns the player only after a
            // class is chosen.
            CurrentLocation = new Location(gracz,this);
            menu = new Menu();
            fight = new Fight();
            Dialog = new Dialogbox(this);
            music = new Sound(new SoundBuffer("./muzyka/menu.ogg"));
            music.Loop = true;
            music.Volume = 10;
            music.Play();
        }
        public override void Update()
        {
        // Once IsOver is set, fight.Update still runs while Render draws only the end screen.
        if (!IsOver)
            {
                if (menu.GameStart) //W grze
                {
                    if (!fightActive) //W trybie eksploracji
                    {
                        if (!eq_opened)
                        {
                            if (!DialogActive)
                            {
                                if (Button != null)
                                {
                                    // While InMove, the player keeps stepping in the held key's
                                    // direction until the location reports a collision. That
                                    // clears InMove, so KeyPressed accepts a new key.
                                    if (InMove && !CurrentLocation.Colision(gracz, Button.Code, this)) gracz.Move(Button.Code, this);
                                    else if (CurrentLocation.Colision(gracz, Button.Code, this)) InMove = false;
                                }
                                // The player and the location update on every exploration step,
                                // even with no key held.
                                gracz.Update(this);
                                CurrentLocation.Update(gracz, this);
                            }
                            else
                            {
                                Dialog.Update(this);
                            }
                        }
                        else
                        {
                            gracz.Backpack.Update(this);
                        }
                    }
                    else //W trybie walki
                    {
                        fight.Update(this);
                    }
                }
                else menu.Update(this);
            }
            else fight.Update(this);
        }
        public override void Render()
        {
        if (!IsOver)
            {
                if (menu.GameStart)
                {
                    if (!fightActive)
                    {
                        CurrentLocation.Show(this, ShowWalls);
                        gracz.Show(this);
						// The dialog is drawn after the location and the player, so it appears on
						// top of them.
						if(DialogActive)
						{
							Dialog.Show(this);
						}
                        // The inventory is handled through Backpack.Update here, after the world
                        // has been drawn.
                        if (eq_opened)
                        { gracz.Backpack.Update(this); }
                    }
                    else
                    {
                        // In fight mode the world is still drawn first, with the fight display
                        // over it.
                        CurrentLocation.Show(this, ShowWalls);
                        gracz.Show(this);
                        fight.Show(this);
                    }
                }
                else
                {
                    menu.Show(this);
                }
            }
            else Window.Draw(Endscreen);
        }

        public override void MouseButtonPressed(object sender, MouseButtonEventArgs e)
        {
		
        }
        public override void MouseMoved(object sender, MouseMoveEventArgs e)
        {
           // Integer division turns pixels into 32-pixel tiles: (100, 70) becomes (3, 2).
           MousePosition.X = e.X/32;
           MousePosition.Y = e.Y/32;
        }
        public override void KeyPressed(object sender, KeyEventArgs e)
        {
            // Keys follow the same mode order as Update, except that dialog is checked before
            // inventory here.
            if (menu.GameStart)
            {
                if (!fightActive)
                {
                    if (!DialogActive)
                    {
                        if (!eq_opened)
                        {
                            // New keys count only while the player is not moving, so the key that
                            // started a move stays in Button until a collision ends it.
                            if (!InMove)
                            {
                                // F2 toggles whether Location.Show draws the walls.
                                if (e.Code == Keyboard.Key.F2) if (ShowWalls) ShowWalls = false; else ShowWalls = true;
                                // A free direction starts movement. A blocked one only turns the
                                // player to face it.
                                if (!(CurrentLocation.Colision(gracz, e.Code, this)))
                                {
                                    InMove = true;
                                    MoveActive = true;
                                }
                                else
                                {
                                    gracz.Look(e);
                                }
                                Button = e;

                                // Q opens the inventory and also passes the key on to
                                // Backpack.Navigate.
                                if (e.Code == Keyboard.Key.Q)
                                {
                                    eq_opened = !eq_opened;
                                    gracz.Backpack.Navigate(e, this);
                                }

                                // E starts a dialog only when Location.Dialog reports one is
                                // possible. The active NPC's name together with Find selects the
                                // text.
                                if (e.Code == Keyboard.Key.E && CurrentLocation.Dialog(this))
                                {
                                    DialogActive = true;
                                    Dialog.ChangeDialog(CurrentLocation.Npc[CurrentLocation.ActiveNpc].Name, Find);
                                }

                                if (!(CurrentLocation.Colision(gracz, e.Code, this)))
                                {
                                    InMove = true;
                                    MoveActive = true;
                                }
                                else
                                {
                                    gracz.Look(e);
                                }
                                Button = e;
                            }
                            LastButton = e;
                            // If the press did not start movement, Button follows the newest key
                            // so that Update's collision test uses it.
                            if (!InMove) Button = LastButton;
                        }
                        else // In inventory
                        {
                            // While an item is inspected, keys go to its description, and Q cannot
                            // close the inventory.
                            if(!item_inspected)
                            {
                                gracz.Backpack.Navigate(e, this);
                                if (e.Code == Keyboard.Key.Q)
                                {
                                    eq_opened = !eq_opened;
                                }
                            }
                            else
                            {
                                gracz.Backpack.Item_description.Navigate(e, this);
                            }
                        
                        }

                    }
                    else
                    {
                        Dialog.Navigate(e, this);
                    }
                }
                else
                {
                    fight.Navigate(e, this);
                }
                
            }
            else
            {
                menu.Navigate(e, this);
            }
            
        }
        public override void KeyReleased(object sender, KeyEventArgs e)
        {
            if (menu.GameStart)
            {
                if (!fightActive)
                {
                    // Releasing any key stops the player. MoveActive clears only for the key that
                    // started the movement.
                    gracz.Stop();
                    if (Button != null) if ( Button.Code == e.Code) { MoveActive = false;  }
                }
            }
        }
        public static int RandNumber(int Low, int High)
        {
            // The seed is the first 8 hex digits of a new Guid, so each call starts a new
            // generator. Next excludes High: RandNumber(1, 7) returns 1 to 6.
            Random rand = new Random(int.Parse(Guid.NewGuid().ToString().Substring(0, 8), NumberStyles.HexNumber));
            return rand.Next(Low,High);
        }
        public override void WindowClosed(object sender, EventArgs e)
        {
            Window.Close();
        }

    }
}
