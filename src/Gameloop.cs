/*
 * Base game loop. The constructor opens the SFML window, creates GameTime and hooks the window
 * events to the abstract handlers. Run calls LoadContent and then Initialize. It then loops while
 * the window is open, dispatching events on every pass but updating and drawing only once at least
 * TIME_UNTIL_UPDATE seconds have built up. The public flags (fightActive, eq_opened, DialogActive,
 * InMove and others) and Find are the shared state that the derived game's Update, Render and key
 * handlers branch on.
 */
using System;
using SFML.Graphics;
using SFML.Window;
using SFML.System;
using SFML.Audio;

namespace PierwszaGra
{
    public abstract class Gameloop
    {
        public const int TARGET_FPS = 40;
        /// <summary>
        /// 0.025 s is 1/40 s, one step at TARGET_FPS.
        /// </summary>
        public const float TIME_UNTIL_UPDATE = 0.025f;
        public const string CONSOLE_FONT_PATH = "./fonts/arial.ttf";
        /// <summary>
        /// In Gra, Button is the key driving the current movement and LastButton is the most recent
        /// key press.
        /// </summary>
        public KeyEventArgs LastButton = null;
        public KeyEventArgs Button = null;
        protected Location CurrentLocation;
        protected Player gracz;
        protected Menu menu;
        protected Fight fight;
        public Sound music;
        public bool InMove = false;
        public bool MoveActive = false;
        public bool fightActive = false;
        public bool ShowWalls = false;
        public bool eq_opened = false;
        public bool item_inspected = false;
        public bool IsOver = false;
        /// <summary>
        /// The dialog key passed with the NPC name to Dialog.ChangeDialog. DialogEvents overwrites
        /// it as actions run.
        /// </summary>
        public string Find = "#brudas";
        protected Sprite Endscreen = new Sprite(new Texture("./menu/Gameover.png"), new IntRect(0, 0, 1024, 512));
        public bool DialogActive = false;
        public Dialogbox Dialog;
        public abstract void LoadContent();
        public abstract void Initialize();
        public abstract void Update();
        public abstract void Render();
        public abstract void MouseButtonPressed(object sender, MouseButtonEventArgs e);
        public abstract void MouseMoved(object sender, MouseMoveEventArgs e);
        public abstract void KeyPressed(object sender, KeyEventArgs e);
        public abstract void KeyReleased(object sender, KeyEventArgs e);
        public abstract void WindowClosed(object sender, EventArgs e);
        public Player GetPlayer
        {
            get { return gracz; }
            set { gracz = value; }
        }
        public RenderWindow Window
        {
            get;
            protected set;
        }
        public GameTime GameTime
        {
            get;
            protected set;
        }

        public Color WindowClearColor
        {
            get;
            protected set;
        }
        public Location Location
        {
            get { return CurrentLocation;  }
            set { CurrentLocation = value;  }
        }
        public Fight Fight
        {
            get { return fight; }
            set { fight = value; }
        }

        protected Gameloop(uint windowWidth, uint windowHeight, string windowTitle, Color windowClearColor)
        {

            WindowClearColor = windowClearColor;

            // Create window
            Window = new RenderWindow(
                new VideoMode(windowWidth, windowHeight),
                windowTitle);

            GameTime = new GameTime();
            // Setup eventhandlers
            Window.Closed += WindowClosed;
            Window.MouseButtonPressed += MouseButtonPressed;
            Window.KeyPressed += KeyPressed;
            Window.KeyReleased += KeyReleased;
            Window.MouseMoved += MouseMoved;
        }
        public void Run()
        {
            LoadContent();
            Initialize();

            // Game loop 
            float fTimeSinceLastUpdate = 0f;
            float fDeltaTime = 0f;
            float fPrevTime = 0f;
            float fCurrentTime = 0f;
            Clock clock = new Clock();
            while (Window.IsOpen)
            {
                Window.DispatchEvents();

                // Each pass measures the time since the previous pass. Example: passes 0.010 s
                // apart add up to 0.010, 0.020 and 0.030, so the update fires on the third pass
                // with a step of 0.030.
                fCurrentTime = clock.ElapsedTime.AsSeconds();
                fDeltaTime = fCurrentTime - fPrevTime;
                fPrevTime = fCurrentTime;

                fTimeSinceLastUpdate += fDeltaTime;

                if (fTimeSinceLastUpdate >= TIME_UNTIL_UPDATE)
                {
                    // Total time is read from the clock again, so it can be slightly later than
                    // fCurrentTime.
                    GameTime.Update(fTimeSinceLastUpdate, clock.ElapsedTime.AsSeconds());

                    // Any time beyond the threshold is dropped rather than carried into the next
                    // step.
                    fTimeSinceLastUpdate = 0f;

                    Update();

                    // Clearing, rendering and displaying happen only inside an update step, so
                    // frames are drawn at the update rate.
                    Window.Clear(WindowClearColor);
                    Render();
                    Window.Display();
                }
            }
        }
        public void ChangeMusic(Sound Muzyka)
        {
            // music must already exist. Gra.Initialize creates it, and calling this earlier throws
            // a NullReferenceException.
            music.Stop();
            music = new Sound(Muzyka);
            // Volume and looping are set on the new Sound, since they are not taken from the
            // argument here.
            music.Volume = 10;
            music.Loop = true;
            music.Play();
        }
    }
}
