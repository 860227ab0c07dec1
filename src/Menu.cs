/*
 * Main menu with two levels of three buttons. CurrentMenu 1 holds the start, about and quit
 * buttons, and CurrentMenu 2 holds the class choices. ActiveMenu is the highlighted index from 0
 * to 2. Navigate moves it with W and S, rebuilds level 1 on Escape and calls Select on E. Choosing
 * a class creates the player, sets GameStart so Gra leaves the menu, and switches to the world
 * music.
 */
using SFML.System;
using SFML.Window;
using SFML.Graphics;
using SFML.Audio;

namespace PierwszaGra
{
    public class Menu
    {
        /// <summary>
        /// There are always three buttons, and ActiveMenu indexes them.
        /// </summary>
        private Buttons[] menu;
        private Vector2f position, size;
        private int ActiveMenu = 0;
        /// <summary>
        /// 1 is the main buttons, 2 is class selection.
        /// </summary>
        private int CurrentMenu = 1;
        public bool GameStart;
        Sprite tlo;
        Texture Skin;
        Animations Box, AboutBox;
        Tekst[] Opis;
        /// <summary>
        /// Loaded once with the menu and handed to Gameloop.ChangeMusic when a class is chosen.
        /// </summary>
        Sound music = new Sound(new SoundBuffer("./muzyka/world.ogg"));
        public Menu()
        {
            tlo = new Sprite();
            Skin = new Texture("./menu/main_tlo.png");
            tlo.Position = new Vector2f(0, 0);
            tlo.Texture=Skin;
            menu = new Buttons[3];
            position = new Vector2f(9, 8);
            size = new Vector2f(256,32);
            menu[0] = new Buttons(8, 1.5f, 704, 320, "Nowa Gra",false, "");
            menu[1] = new Buttons(8, 1.5f, 704, 384, "O grze", false, "");
            menu[2] = new Buttons(8, 1.5f, 704, 448, "Wyjdź z Gry", false, "");
            menu[0].SetActive();
            Box = new Animations(576, 64, 352, 384,"Box");
            Opis = new Tekst[3];
            // Scale is set before ChangeTekst because rows take the scale only when ChangeTekst
            // creates them.
            for (int i = 0; i < 3; i++) { Opis[i] = new Tekst(608, 96); Opis[i].ChangeScale(0.65f); }
            // Length 400 gives rows of 400/11 = 36 characters, and the spaces inside the string
            // pad words out to those row breaks.
            Opis[0].ChangeTekst("Taki tam typowy mięśniak. Niezwykle trudnym jest zaobserwowanie tego    osobnika podczas zaawansowanych     procesów myślowych. Zanim            przeanalizuje sytuację - rzuca się na jednostkę. Przynajmniej na       ustawki nie przychodzi z kolegami,  ale pewnie ich po prostu nie ma.     Ciężka ręka, szybko się męczy.                                          Umiejętności:                                                           Silny atak - potrafi zaboleć        Obrona tarczą - więcej odporności                   (2 tury)            Szał - wzrost mięśni (2 tury)", 400);
            Opis[1].ChangeTekst("Przeczytał całą sagę Harry'ego      Pottera 4 razy. Mały człowiek o     dużej wyobraźni, od kiedy tylko     pamięta chciał być jak swój idol.   Niestety, nie otrzymał listu z      Hogwartu, lecz wciąż czeka. Dzięki  przeczytaniu gimnazjalnej książki z chemii umie w reakcje kilku         związków.                                                               Umiejętności:                                                           Kula ognia - robi się gorąco        Lodowy pocisk - tu z kolei zimno    Piorunek MykMyk - nawet nie                   pytajcie o nazwę", 400);
            // The 1.5 scale replaces the 0.65 set in the loop, and it must come before ChangeTekst
            // to take effect.
            Opis[2].ChangeScale(1.5f);
            // Length 200 gives rows of 18 characters.
            Opis[2].ChangeTekst("Jestem                                                                                                            Łowcą!", 200);
            AboutBox = new Animations(160, 112, 352, 384, "About");
        }
        public void Update(Gameloop game)
        {
            if (CurrentMenu == 1) { menu[ActiveMenu].SetActive(); }
        }
        public void Show(Gameloop game)
        {
            game.Window.Draw(tlo);
            for (int i = 0; i < 3; i++) menu[i].Show(game);
            // At level 1 the about box shows while the second button is highlighted. At level 2
            // the box shows the highlighted class's description.
            if (CurrentMenu == 1)
            {
                if (ActiveMenu == 1)
                {
                    AboutBox.Show(game);
                }
            }
            if (CurrentMenu == 2)
            {
                if (ActiveMenu == 0)
                {
                    Box.Show(game);
                    Opis[0].Show(game);
                }
                else if (ActiveMenu == 1)
                {
                    Box.Show(game);
                    Opis[1].Show(game);
                }
                else if (ActiveMenu == 2)
                {
                    Box.Show(game);
                    Opis[2].Show(game);
                }
            }
        }
        public void Select(KeyEventArgs key, Gameloop game)
        {   if (CurrentMenu == 1)
            {  if (ActiveMenu == 0)
                {
                    // The class buttons replace the main buttons in the same array slots, so
                    // Navigate and Show work unchanged at level 2.
                    menu[0] = new Buttons(8, 1.5f, 192, 192, "Wojownik",true, "warrior");
                    menu[1] = new Buttons(8, 1.5f, 192, 256, "Mag",true, "wizard");
                    menu[2] = new Buttons(8, 1.5f, 192, 320, "Łowca",true, "hunter");
                    menu[0].SetActive(); menu[1].SetUnActive(); menu[2].SetUnActive();
                    ActiveMenu = 0;
                    // Moves from level 1 to level 2.
                    CurrentMenu++;
                }
                else if (ActiveMenu == 1) {}
                else if (ActiveMenu == 2) game.Window.Close();
            }
            else if (CurrentMenu == 2)
            {  if (ActiveMenu == 0)
                {
                    // All three classes start at tile (8, 8) with sheet cell (6, 0). The name
                    // string is what DialogEvents compares to pick a weapon.
                    game.GetPlayer = new Wojownik("Wojownik", 8, 8, "./skins/character1.png", 6, 0, 32, 32);
                    GameStart = true;
                    game.ChangeMusic(music);
                }
                else if (ActiveMenu == 1)
                {
                    game.GetPlayer = new Mag("Mag", 8, 8, "./skins/character1.png", 6, 0, 32, 32);
                    GameStart = true;
                    game.ChangeMusic(music);
                }
                else if (ActiveMenu == 2)
                {
                    game.GetPlayer = new Lowca("Łowca", 8, 8, "./skins/character1.png", 6, 0, 32, 32);
                    GameStart = true;
                    game.ChangeMusic(music);
                }
            }
        }
        public void Navigate(KeyEventArgs key, Gameloop game)
        {
            if (key.Code == Keyboard.Key.W)
            { if (ActiveMenu > 0) { menu[ActiveMenu].SetUnActive(); ActiveMenu -= 1; } }
            else if (key.Code == Keyboard.Key.S)
            { if (ActiveMenu < 2) { menu[ActiveMenu].SetUnActive(); ActiveMenu += 1; } }
            else if (key.Code == Keyboard.Key.Escape)
            {
                // Escape rebuilds the main buttons and returns to level 1 from either level.
                menu[0] = new Buttons(8, 1.5f, 704, 320, "Nowa Gra", false, "");
                menu[1] = new Buttons(8, 1.5f, 704, 384, "O grze", false, "");
                menu[2] = new Buttons(8, 1.5f, 704, 448, "Wyjdź z Gry", false, "");
                ActiveMenu = 0;
                // Button 0 is unhighlighted here but highlighted again at once by the else branch,
                // since Escape is not E.
                menu[ActiveMenu].SetUnActive();
                CurrentMenu = 1;
            }
            // E selects the current button. Every other key re-highlights it.
            if (key.Code == Keyboard.Key.E)
            {
                Select(key, game);
            }
            else menu[ActiveMenu].SetActive();
        }
    }
}
