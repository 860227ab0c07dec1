/*
 * Runs one turn-based battle between the player and the monster at the location's ActiveColision
 * index. BeginFight sets up gauges, buttons and music and starts a black square growing over the
 * screen; Update, called each frame, then runs the menu, both sides' turns, win and loss, and the
 * shrinking square that ends with fightActive cleared. Navigate and Select only move the cursor
 * and set CurrentMenu; Update carries out a menu choice once CurrentMenu differs from LastMenu.
 * Shield, anger and trap buffs move through state numbers kept on the player.
 */
using SFML.Window;
using SFML.System;
using SFML.Graphics;
using SFML.Audio;

namespace PierwszaGra
{
public class Fight
{
    /// <summary>
    /// The menu Update last acted on; a difference from CurrentMenu is what makes Update act on a
    /// choice.
    /// </summary>
    private Base LastMenu;
    private Base CurrentMenu = Base.Base;
    private RectangleShape blackBlock;
    private Vector2f blackBlockPosition;
    private Vector2f blackBlockSize;
    private Monster Enemy;
    /// <summary>
    /// While the opening square grows or the closing one shrinks, Show draws only the square and
    /// Navigate ignores keys.
    /// </summary>
    bool FirstAnimation = true;
    bool LastAnimation = false;
    /// <summary>
    /// Gauges of 100 two-pixel segments; segment i is lit while i &lt;= current * 100 / max.
    /// </summary>
    private bars[] PlayerHp;
    /// <summary>
    /// Made for mana when MaxMana is non-zero, else for stamina when MaxStamina is non-zero; every
    /// later use checks the same two conditions in the same order, so it is not read when both are
    /// zero.
    /// </summary>
    private bars[] PlayerBar2;
    public Sprite background = new Sprite();
    private Texture backgroundTex = new Texture("./fight/tlo.png");
    /// <summary>
    /// Indexed [column, row]: [0,0] top left, [1,0] top right, [0,1] bottom left, [1,1] bottom
    /// right.
    /// </summary>
    private Buttons[,] menu = new Buttons[2,2];
    private bars[] MonsterHp;
    private Vector2f position = new Vector2f(9,8);
    private Vector2f size = new Vector2f(256, 32);
    private Vector2i ActiveMenu = new Vector2i(0,0);
    private Animations Box = new Animations(528, 336, 230, 45, "infobox");
    public Tekst BoxTekst = new Tekst(537.6f,336);
    Sound music = new Sound(new SoundBuffer("./muzyka/walka.ogg"));
    Sound worldMusic = new Sound(new SoundBuffer("./muzyka/world.ogg"));
    private enum Base {Base, Fight, Wait, Potion, Run }
    private enum Attack {basic, first, second, third, None, wait}
    /// <summary>
    /// Which player animation Update and Show play while PlayerMove is true; None and wait play
    /// none.
    /// </summary>
    private Attack Skill = Attack.None;
    /// <summary>
    /// Set when a player action starts and cleared when the monster replies or the win sequence
    /// begins; while set, Navigate ignores keys.
    /// </summary>
    private bool Animate = false;
    /// <summary>
    /// This class only ever sets it to true; the monster's reply in Update waits until it is false.
    /// </summary>
    public bool PlayerMove = true;
    /// <summary>
    /// Cleared when an attack or a wait starts and set by a potion; while false, Update leaves the
    /// gauges as they were.
    /// </summary>
    public bool ShowHp = true;
    private bool Win = false;
    /// <summary>
    /// What the shield and Szał have added to the hero, and the trap has taken from the monster,
    /// in this fight, so their end gives back exactly that.
    /// </summary>
    private int ShieldDef = 0, AngerStr = 0, TrapSila = 0;
    /// <summary>
    /// The turn count when the shield, Szał and the trap were cast, so each ends two turns later.
    /// </summary>
    private int ShieldTurn, AngerTurn, TrapTurn;
    public int TurnNr = 0;
    public Fight()
    {
        background.Texture = backgroundTex;
        background.Position = new Vector2f(0, 0);
    }
    public void BeginFight(Monster enemy, Gameloop game)
    {
    
        music.Volume = 20;
        game.ChangeMusic(music);
        blackBlockSize = new Vector2f(64, 64);
        blackBlock = new RectangleShape(blackBlockSize);
        // The 64 px square starts centred on (512, 256).
        blackBlockPosition = new Vector2f(480, 224);
        blackBlock.Position = blackBlockPosition;
        blackBlock.FillColor = Color.Black;
        // The FightEnemy built from the given monster is what gets drawn, while the gauges and
        // stats are read from game.Location.Monster[ActiveColision].
        Enemy = new FightEnemy(enemy);
        Enemy.SetPosition(14.5f,3);
        Enemy.UpdateScale(2);
        Enemy.UpdateSprite(game);
        Skill = Attack.None;
        PlayerHp = new bars[100];
        MonsterHp = new bars[100];
        // Player segments start at x 272, 2 px apart, so the row ends at 472; the monster's start
        // at 419.2.
        for(int i = 0; i < 100; i++){
            PlayerHp[i] = new bars(256+2*i+16, 336, 2, bars.Points.Hp); 
        }
        for(int k = 0; k < 100; k++){
            MonsterHp[k] = new bars(403.2f+2*k+16,80,2, bars.Points.Hp);
        }
        if(game.GetPlayer.MaxMana != 0)
        {
            PlayerBar2 = new bars[100];
            for(int j = 0; j < 100; j++) PlayerBar2[j] = new bars(256+j*2+16, 352, 2, bars.Points.Mana);
        }
        else if(game.GetPlayer.MaxStamina != 0)
        {
            PlayerBar2 = new bars[100];
            for(int j = 0; j < 100; j++) PlayerBar2[j] = new bars(256+j*2+16, 352, 2, bars.Points.Stamina);
        }

        // Example: Hp 30 of MaxHp 60 gives 50, so segments 0 to 50 are lit and 51 to 99 are black.
        for(int i = 0; i < 100; i++){
            if(i <= game.GetPlayer.Hp*100/game.GetPlayer.MaxHp)PlayerHp[i].Update(bars.Points.Hp); 
            else PlayerHp[i].Update(bars.Points.None); 
        }
        for(int i = 0; i < 100; i++){
            if(i <= game.Location.Monster[game.Location.ActiveColision].Hp*100/game.Location.Monster[game.Location.ActiveColision].MaxHp)MonsterHp[i].Update(bars.Points.Hp);
            else MonsterHp[i].Update(bars.Points.None); 
        }
        if(game.GetPlayer.MaxMana != 0)
        {
            for(int i = 0; i < 100; i++) if(i <= game.GetPlayer.Mana * 100 / game.GetPlayer.MaxMana) PlayerBar2[i].Update(bars.Points.Mana);
            else PlayerBar2[i].Update(bars.Points.None);
        }
        else if(game.GetPlayer.MaxStamina != 0)
        {
            for(int i = 0; i < 100; i++) if(i <= game.GetPlayer.Stamina * 100 / game.GetPlayer.MaxStamina) PlayerBar2[i].Update(bars.Points.Stamina);
            else PlayerBar2[i].Update(bars.Points.None);
        }
        // Select maps these positions to the Fight, Potion, Wait and Run menus.
        menu[0,0] = new Buttons(8, 1.5f,256, 384, "Walka");
        menu[1,0] = new Buttons(8, 1.5f,516, 384, "Potion");
        menu[0,1] = new Buttons(8, 1.5f,256, 436, "Czekaj");
        menu[1,1] = new Buttons(8, 1.5f,516, 436, "Uciekaj");
        BoxTekst.ChangeTekst("Rozpoczęto walkę z: " + game.Location.Monster[game.Location.ActiveColision].Name,230);

        CurrentMenu = Base.Base;
        LastMenu = CurrentMenu;

        ResetActive();
        menu[0,0].SetActive();

        // These flags are reset so the fight opens with the growing square, the player to move and
        // input open.
        game.fightActive = true;
        Win = false;
        FirstAnimation = true;
        PlayerMove = true;
        Animate = false;
    }
    public void EndFight(Gameloop game){
        // Both outcomes start the closing square and reset TurnNr; only a win grants experience
        // and counts the kill, while any other end calls MoveBack and Update on the player with
        // game.Button.Code.
        if(Win){
            LastAnimation = true;
            game.InMove = false;
            TurnNr = 0;
            game.GetPlayer.GainExp(game.Location.Monster[game.Location.ActiveColision]);
            game.GetPlayer.MonsterKilled++;    
        }
        else{
            LastAnimation = true;
            game.GetPlayer.MoveBack(game.Button.Code,game);
            game.GetPlayer.Update(game);
            TurnNr = 0;
        }
        game.ChangeMusic(worldMusic);

        // Buff flags still at 1 when the fight ends are set to end, and the switches at the end of
        // Update, which always runs after this, undo them, so the stat changes do not carry
        // outside the fight.
        if(game.GetPlayer.ShieldState == 1){game.GetPlayer.ShieldState = 3;}
        
        if(game.GetPlayer.AngerState == 1){game.GetPlayer.AngerState = 3;}
        if(game.GetPlayer.TrapState == 1) {game.GetPlayer.TrapState = 3;}   
    }
    public void Update(Gameloop game)
    {

        // Turn handling runs only after the opening square has finished and before the closing one
        // starts.
        if(!FirstAnimation && !LastAnimation)
        {
            // Base and Fight rebuild the buttons; Wait and Potion spend a turn and go back to
            // Base; Run ends the fight.
            if(LastMenu != CurrentMenu)
            {
                switch(CurrentMenu)
                {
                    case Base.Base:
                        menu[0,0] = new Buttons(8, 1.5f,256, 384, "Walka");
                        menu[1,0] = new Buttons(8, 1.5f,516, 384, "Potion");
                        menu[0,1] = new Buttons(8, 1.5f,256, 436, "Czekaj");
                        menu[1,1] = new Buttons(8, 1.5f,516, 436, "Uciekaj");
                        menu[0,0].SetActive();
                        break;
                    case Base.Fight:
                        menu[0,0] = new Buttons(8, 1.5f,256, 384, "Uderz");
                        menu[1,0] = new Buttons(8, 1.5f,516, 384, game.GetPlayer.FirstSkillName);
                        menu[0,1] = new Buttons(8, 1.5f,256, 436, game.GetPlayer.SecondSkillName);
                        menu[1,1] = new Buttons(8, 1.5f,516, 436, game.GetPlayer.ThirdSkillName);
                        menu[0,0].SetActive();
                        break;
                    // Waiting plays the basic attack animation; since CurrentMenu returns to Base
                    // and LastMenu is set to it below, the Base buttons already shown are kept.
                    case Base.Wait:
                        game.GetPlayer.Wait();
                        CurrentMenu = Base.Base;
                        PlayerMove = true;
                        Skill = Attack.basic;
                        Animate = true;
                        ShowHp = false;
                        TurnNr++;
                        BoxTekst.ChangeTekst("Odczekujesz chwilę i wracają ci siły", 210);
                        CurrentMenu = Base.Base;
                        break;
                    // Without a Miksturka HP item no turn passes; with one, the item goes to Equip
                    // and a turn passes as for waiting, but the gauges stay live.
                    case Base.Potion:
                        if(game.GetPlayer.Backpack.Inventory.Find(item => item.Name == "Miksturka HP") != null)
                        {
                            game.GetPlayer.Equip(game.GetPlayer.Backpack.Inventory.Find(item => item.Name == "Miksturka HP"), game);
                            game.GetPlayer.Wait();
                            PlayerMove = true;
                            Skill = Attack.basic;
                            Animate = true;
                            ShowHp = true;
                            TurnNr++;
                        }
                        CurrentMenu = Base.Base;
                        break;
                    case Base.Run:
                        EndFight(game);
                        game.InMove = false;
                        break;
                }
                ResetActive();
                LastMenu = CurrentMenu;
            }
            // Rebuilt buttons come back with only [0,0] lit, so the cursor's button is lit again
            // here each frame.
            menu[ActiveMenu.X,ActiveMenu.Y].SetActive();
            // The three branches exclude each other: the player's animation while PlayerMove
            // holds, then, once it is false, the monster's reply or, if its Hp is 0 or less, the
            // win sequence.
            if(PlayerMove)
            {
                switch (Skill)
                {
                    case Attack.basic:
                        game.GetPlayer.AttackAnimation(PlayerMove, game);
                        break;
                    case Attack.first:
                        game.GetPlayer.FirstSkillAnimation(PlayerMove, game);
                        break;
                    case Attack.second:
                        game.GetPlayer.SecondSkillAnimation(PlayerMove, game);
                        break;
                    case Attack.third:
                        game.GetPlayer.ThirdSkillAnimation(PlayerMove, game);
                        break;
                }   
            }
            
            else if(game.Location.Monster[game.Location.ActiveColision].Hp > 0 && !PlayerMove)
            {
                // If the Fight buttons were up, LastMenu still says Fight while CurrentMenu is now
                // Base, so the next frame rebuilds the Base buttons.
                EnemyAttack(game);
                Skill = Attack.None;
                Animate = false;
                PlayerMove = true;
                CurrentMenu = Base.Base;
                ResetActive();
            }
            else if(!(game.Location.Monster[game.Location.ActiveColision].Hp > 0))
            {
                Animate = false;
                // The win message and then the monster's removal each wait for the player's
                // Delay(1) and Delay(2) calls to return true.
                if(game.GetPlayer.Delay(1))
                {
                    game.Fight.BoxTekst.ChangeTekst("Wygrałeś!!, otrzymano " + game.Location.Monster[game.Location.ActiveColision].exp_gained + " doświadczenia.", 250);
                    if(game.GetPlayer.Delay(2))
                    {
                    game.Location.Monster[game.Location.ActiveColision].Destroy();
                    Win = true;
                    Skill = Attack.None;
                    EndFight(game);
                    }
                }
            }
            // IsOver keeps the loss handling from running again on later frames.
            if(!(game.GetPlayer.Hp > 0) && !game.IsOver)
            {
                game.IsOver = true;
                EndFight(game);
                game.music.Stop();
            }
            if(ShowHp)
            {
                for(int i = 0; i < 100; i++){
                    if(i <= game.GetPlayer.Hp*100/game.GetPlayer.MaxHp)PlayerHp[i].Update(bars.Points.Hp); 
                    else PlayerHp[i].Update(bars.Points.None); 
                }
                for(int i = 0; i < 100; i++){
                        if(i <= game.Location.Monster[game.Location.ActiveColision].Hp*100/game.Location.Monster[game.Location.ActiveColision].MaxHp)MonsterHp[i].Update(bars.Points.Hp);
                        else MonsterHp[i].Update(bars.Points.None); 
                }
                if(game.GetPlayer.MaxMana != 0)
                {
                    for(int i = 0; i < 100; i++) if(i <= game.GetPlayer.Mana * 100 / game.GetPlayer.MaxMana) PlayerBar2[i].Update(bars.Points.Mana);
                    else PlayerBar2[i].Update(bars.Points.None);
                }
                else if(game.GetPlayer.MaxStamina != 0)
                {
                    for(int i = 0; i < 100; i++) if(i <= game.GetPlayer.Stamina * 100f / game.GetPlayer.MaxStamina) PlayerBar2[i].Update(bars.Points.Stamina);
                    else PlayerBar2[i].Update(bars.Points.None);
                }    
            }  
            game.GetPlayer.Delay(1);
        }
    else if(FirstAnimation)
    {
        // Each frame the square grows by 32 by 16 px and moves half that up and left, keeping its
        // centre at (512, 256); after 30 frames it is 1024 by 544 at (0, -16) and growth stops.
        blackBlockSize+= new Vector2f(32,16);
        blackBlock.Size = blackBlockSize;
        blackBlockPosition-= new Vector2f(16,8);
        blackBlock.Position = blackBlockPosition;
        if(blackBlockSize.X == 1024)FirstAnimation = false;
    }
    else if(LastAnimation)
    {
        // The same 30 steps run backwards, and fightActive is cleared once the square is back to
        // 64 px.
        blackBlockSize -= new Vector2f(32,16);
        blackBlock.Size = blackBlockSize;
        blackBlockPosition += new Vector2f(16,8);
        blackBlock.Position= blackBlockPosition;
        if(blackBlockSize.X == 64) {LastAnimation = false; game.fightActive = false;}
    }
    int siladef, silaatk, monstersila;
    // Integer division: Def 10 gives 6, Str 20 gives 5 and monster sila 9 gives 4.
    siladef = game.GetPlayer.Def/2+1;
    silaatk = game.GetPlayer.Str/4;
    monstersila = game.Location.Monster[game.Location.ActiveColision].sila/2;
    //tarcza wojowniczki
    switch (game.GetPlayer.ShieldState)
    {
      // 0 is idle, 2 asks for the buff, 1 means applied and 3 asks for it to be undone; while idle
      // the start turn follows TurnNr each frame, so it holds the count from just before the buff
      // was asked for.
      case 0:
        ShieldTurn=TurnNr;
        break;
      case 1:
        //nie rob nic
        break;
      case 2:
        // Case 3 subtracts ShieldDef rather than recomputing siladef, which would differ once Def
        // has grown: Def 10 gains 6, and 16 would give 9.
        game.GetPlayer.Def+=siladef;
        ShieldDef+=siladef;
        game.GetPlayer.ShieldState=1;
        break;
      case 3:
        game.GetPlayer.Def-=ShieldDef;
        ShieldDef=0;
        ShieldTurn=TurnNr;
        game.GetPlayer.ShieldState=0;
        break;
    }
    //działo wojowniczki
        switch (game.GetPlayer.AngerState)
    {
      case 0:
       AngerTurn=TurnNr;
        break;
      case 1:
        break;
      case 2:
        game.GetPlayer.Str+=silaatk;
        // As with the shield, Str 20 gains 5, while recomputing from 25 would give 6.
        AngerStr+=silaatk;
       
        game.GetPlayer.AngerState=1;
        break;
      case 3:
        game.GetPlayer.Str-=AngerStr;
        AngerStr=0;
        AngerTurn=TurnNr;
        game.GetPlayer.AngerState=0;
        break;
    }
    //action (monster)
    switch (game.GetPlayer.TrapState)
    {
      case 0:
        TrapTurn=TurnNr;
      
        break;
      case 1:
        //nie rob nic
        break;
      case 2:
        // The amount goes back, in case 3, to the monster at whatever ActiveColision is then.
        game.Location.Monster[game.Location.ActiveColision].sila-=monstersila;
        TrapSila+=monstersila;
        game.GetPlayer.TrapState=1;
        
        break;
      case 3:
        game.Location.Monster[game.Location.ActiveColision].sila+=TrapSila;
        TrapSila=0;
        TrapTurn=TurnNr;
        game.GetPlayer.TrapState=0;
        
        break;
    }
    // Example: idle at TurnNr 5 leaves ShieldTurn at 5; if ShieldState is then set to 2 and TurnNr
    // reaches 6, the buff is applied and held at 1; the action making TurnNr 7 matches 5 + 2, so
    // the state becomes 3 and the next frame undoes the buff.
    if(TurnNr==ShieldTurn+2)
    {
        game.GetPlayer.ShieldState=3;
    } 
    if(TurnNr==AngerTurn+2)
    {
        game.GetPlayer.AngerState=3;
    } 
     if(TurnNr==TrapTurn+2)
    {
        game.GetPlayer.TrapState=3;
    } 
    }
    public void Show(Gameloop game)
    {
        // Drawn in layers: background, buttons and enemy, gauges, the player's animation, then the
        // info box and its text on top.
        if(!FirstAnimation && !LastAnimation)
        {
            game.Window.Draw(background);
            for(int i = 0; i < 2; i++)
            {
                for(int j = 0; j < 2; j++)
                {
                    menu[i,j].Show(game);
                    Enemy.Show(game);
                }
            }
            for(int j = 0; j < 100; j++)
            {
                MonsterHp[j].Show(game);
            }
            for(int j = 0; j < 100; j++)
            {
                PlayerHp[j].Show(game);
            }
            if(game.GetPlayer.MaxMana != 0)
            {
                for(int i = 0; i < 100; i++) PlayerBar2[i].Show(game);
            }
            else if(game.GetPlayer.MaxStamina != 0)
            {
                for(int i = 0; i < 100; i++) PlayerBar2[i].Show(game);
            }
            if(PlayerMove)
            {
                switch (Skill)
                {
                    case Attack.basic:
                        game.GetPlayer.AttackAnimation(PlayerMove, game);
                        break;
                    case Attack.first:
                        game.GetPlayer.FirstSkillAnimation(PlayerMove, game);
                        break;
                    case Attack.second:
                        game.GetPlayer.SecondSkillAnimation(PlayerMove, game);
                        break;
                    case Attack.third:
                        game.GetPlayer.ThirdSkillAnimation(PlayerMove, game);
                        break;
                }   
            }
            Box.Show(game);
            BoxTekst.Show(game);
        }
        else game.Window.Draw(blackBlock);
    }
    public void Navigate(KeyEventArgs key, Gameloop game)
    {
        if(!FirstAnimation && !LastAnimation)
        {
            // Keys are ignored while an action is animating and once the monster's Hp is 0 or
            // less.
            if(!Animate && game.Location.Monster[game.Location.ActiveColision].Hp > 0)
            {
                // W and S change the row, A and D the column, only within the 2 by 2 grid; the old
                // button is unlit before the cursor moves.
                if(key.Code == Keyboard.Key.W)
                {
                    if(ActiveMenu.Y == 1)
                    {  
                        menu[ActiveMenu.X,ActiveMenu.Y].SetUnActive();
                        ActiveMenu.Y--;
                    }
                }
                else if(key.Code == Keyboard.Key.S)
                {
                    if(ActiveMenu.Y == 0)
                    {
                        menu[ActiveMenu.X,ActiveMenu.Y].SetUnActive();
                        ActiveMenu.Y++;
                    }
                }
                else if(key.Code == Keyboard.Key.A)
                {
                    if(ActiveMenu.X == 1)
                    {
                        menu[ActiveMenu.X,ActiveMenu.Y].SetUnActive();
                        ActiveMenu.X--;
                    }
                }
                else if(key.Code == Keyboard.Key.D)
                {
                    if(ActiveMenu.X == 0)
                    {
                        menu[ActiveMenu.X,ActiveMenu.Y].SetUnActive();
                        ActiveMenu.X++;
                    }
                }
                else if(key.Code == Keyboard.Key.Escape)
                {
                    // If the Fight buttons were up, Update rebuilds the Base ones on its next
                    // frame.
                    menu[ActiveMenu.X,ActiveMenu.Y].SetUnActive();
                    CurrentMenu = Base.Base;
                }
                if(key.Code == Keyboard.Key.E)
                {
                    Select(key,game);
                }
                else menu[ActiveMenu.X,ActiveMenu.Y].SetActive();
            }
        }
    }
    public void Select(KeyEventArgs key, Gameloop game)
    {
        // Select only changes CurrentMenu, starts an action or shows a message. In the Base menu
        // [0,0] opens Fight, [0,1] Wait, [1,0] Potion and [1,1] Run.
        switch(CurrentMenu)
        {
            case Base.Base:
                menu[ActiveMenu.X,ActiveMenu.Y].SetUnActive();
                if(ActiveMenu.X == 0)
                {
                    if(ActiveMenu.Y == 0)
                    {
                        CurrentMenu = Base.Fight;
                    }
                    else 
                    {
                        CurrentMenu = Base.Wait;
                    }
                
                }
                else if(ActiveMenu.X == 1)
                {
                    if(ActiveMenu.Y == 0)
                    {
                        CurrentMenu = Base.Potion;
                    }
                    else
                    {
                        CurrentMenu = Base.Run;
                    }
                } 
                break;
            // [0,0] is the basic attack, [1,0] the first skill, [0,1] the second and [1,1] the
            // third; a skill named "Nie nauczono!" only shows a message and spends no turn.
            case Base.Fight:
                menu[ActiveMenu.X,ActiveMenu.Y].SetUnActive();
                if(ActiveMenu.X == 0)
                {
                    if(ActiveMenu.Y == 0)
                    {                        
                        Animate = true;
                        BasicAttack(game);
                    }
                    else 
                    {
                        if(game.GetPlayer.SecondSkillName != "Nie nauczono!" )
                        {
                            SecondAttack(game);
                        }
                        else
                        {
                            BoxTekst.ChangeTekst("Nie wiesz, co chcesz           zrobić", 240);
                        }
                    }
                
                }
                else if(ActiveMenu.X == 1)
                {
                    if(ActiveMenu.Y ==0)
                    {
                        if(game.GetPlayer.FirstSkillName != "Nie nauczono!" )
                        {
                            FirstAttack(game);
                        }
                        else
                        {
                            BoxTekst.ChangeTekst("Nie wiesz, co chcesz           zrobić", 240);
                        }
                    }
                    else
                    {
                        if(game.GetPlayer.ThirdSkillName != "Nie nauczono!" )
                        {
                            ThirdAttack(game);
                        }
                        else
                        {
                            BoxTekst.ChangeTekst("Nie wiesz, co chcesz           zrobić", 240);
                        }
                    } 
                } 
                break;
        }
        // The cursor goes back to [0,0] after every choice, also in menus where nothing else
        // happens.
        ResetActive();
    }
    private void ResetActive()
    {
        ActiveMenu.X = 0;
        ActiveMenu.Y = 0;
    }
    private void BasicAttack(Gameloop game)
    {
        game.GetPlayer.Attack(game.Location.Monster[game.Location.ActiveColision], this);
        PlayerMove = true;
        Skill = Attack.basic;
        Animate = true;
        ShowHp = false;
        TurnNr++;
    }
    private void FirstAttack(Gameloop game)
    {
        game.GetPlayer.FirstSkill(game.Location.Monster[game.Location.ActiveColision], this);
        // Only when the player's if_animation is set after the skill does a turn pass and input
        // stay blocked; otherwise the menu stays usable.
        if(game.GetPlayer.if_animation)
        {
            PlayerMove = true;
            Skill = Attack.first;
            Animate = true;
            ShowHp = false;
            TurnNr++;
        }
    }
    private void SecondAttack(Gameloop game)
    {
            game.GetPlayer.SecondSkill(game.Location.Monster[game.Location.ActiveColision], this);
        if(game.GetPlayer.if_animation)
        {
            PlayerMove = true;
            Skill = Attack.second;
            Animate = true;
            ShowHp = false;
            TurnNr++;
        }
    }
    private void ThirdAttack(Gameloop game)
    {
            game.GetPlayer.ThirdSkill(game.Location.Monster[game.Location.ActiveColision], this);
        if(game.GetPlayer.if_animation)
        {
            PlayerMove = true;
            Skill = Attack.third;
            Animate = true;
            ShowHp = false;
            TurnNr++;
        }
    }
    private void EnemyAttack(Gameloop game)
    {
        
        game.GetPlayer.HealthLossPlayer(game.Location.Monster[game.Location.ActiveColision], this);
    }
    
}
}
