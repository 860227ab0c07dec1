/*
 * Defines a stamina-based player class: its starting stats, damage formulas for a basic attack and
 * three skills, levelling, resting, and the frame-stepped animations played after each action.
 * Each combat method changes the enemy's hp, writes to fight.BoxTekst and sets if_animation, which
 * every animation method requires before it advances. An animation method steps AnimationProgress
 * to its end value and then, if the active monster still has hp, hands over to MonsterAnimation,
 * which runs 21 steps and clears Fight.PlayerMove and if_animation to end the turn. The private
 * counters and BeginAnimation are shared by all these sequences and are reset together when a turn
 * finishes.
 */
using SFML.Audio;
using SFML.Graphics;
using System;

namespace PierwszaGra
{
    public class Lowca : Player
    {

        /// <summary>
        /// Step counter of the player's current animation; each sequence stops advancing at its own
        /// end value (10, 20 or 24) and the counter returns to 0 only in the end-of-turn resets.
        /// </summary>
        private int AnimationProgress = 0;
        /// <summary>
        /// Step counter of the monster's counter-attack, running from 0 to 21.
        /// </summary>
        private int MonsterAnimationProgress = 0;
        /// <summary>
        /// True when the next animation call must build a fresh Atak sprite; set back to true at
        /// the end of each sequence so the following one loads its own texture.
        /// </summary>
        private bool BeginAnimation = true;

        private Sound Flame;
        private Sound cage;

        public Lowca(string _name, float _positionX, float _positionY, string _texture, int _left, int _top, int skin_X, int skin_Y) :
            base(_name, _positionX, _positionY, _texture, _left, _top, skin_X, skin_Y)
        {
            // Level 1 stats; maxmana stays 0 since every skill here costs stamina, and stamina and
            // hp are filled only after their maxima are set.
            lvl = 1;
            exp = 0;
            maxhp = 7;
            sila = 1;
            zrecznosc = 5;
            krytyk = 2;
            obrona = 3;
            szczescie = 2;
            maxstamina = 16;
            stamina = maxstamina;
            maxmana = 0;
            hp = maxhp;
            FirstSkillName = "Nie nauczono!";
            SecondSkillName = "Nie nauczono!";
            ThirdSkillName = "Nie nauczono!";
            // The Invetory constructor fills this backpack with the Rogue starter items.
            Backpack = new Invetory("Rogue");
            hit = new Sound(new SoundBuffer("./muzyka/arrow.ogg"));
            Flame = new Sound(new SoundBuffer("./muzyka/firearrow.ogg"));
            cage = new Sound(new SoundBuffer("./muzyka/cage.ogg"));


        }

        //Metoda Atakowania
        public override void HealthLossPlayer(Monster enemy, Fight fight)
        {
            // Incoming damage is enemy sila minus obrona, floored at 0: an enemy with sila 5
            // against obrona 3 costs the player 2 hp. On a dodge hp is left alone and only the
            // message and sound differ.
            if (!DodgeChance(szczescie))
            {
                int strata_hp = enemy.sila - obrona;
                if (strata_hp < 0) strata_hp = 0;
                hp -= strata_hp;
                this.if_animation = false;
                fight.BoxTekst.ChangeTekst("Otrzymałeś " + strata_hp + " obrażeń.", 250);
                this.MonsterAtack.Play();
            }
            else
            {
                fight.BoxTekst.ChangeTekst("Unik", 230);
                this.Dodge.Play();
            }
        }
        public override void Attack(Monster enemy, Fight fight)
        {

            if (AttackChance())
            {
                // Base damage is zrecznosc - sila, so at level 1 that is 5 - 1 = 4, doubled on a
                // crit, then reduced by enemy defense and floored at 0, so a high enemy obrona
                // never heals the enemy.
                int obrażenia = zrecznosc - sila;
                if (CritChance(krytyk))
                {
                    obrażenia *= 2;
                }
                obrażenia -= enemy.obrona;
                if (obrażenia < 0) obrażenia = 0;
                enemy.hp -= obrażenia;
                this.if_animation = true;
                fight.BoxTekst.ChangeTekst("Zadałeś " + obrażenia + " obrażeń.", 250);
                hit.Play();
                this.damage_all += obrażenia;
            }
            else
                fight.BoxTekst.ChangeTekst("Pudło!", 230);
            // The else above covers only the miss message, so these two lines run after a hit as
            // well as after a miss.
            hit.Play();
            this.if_animation = true;
        }
        public override void FirstSkill(Monster enemy, Fight fight)
        {
            // The cost grows by one every two levels: lvl 3 gives 3 / 2 + 4 = 5 stamina. Below
            // level 3 the skill does nothing except reset its name.
            int skillCost = lvl / 2 + 4;
            if (lvl >= 3)
            {
                if (stamina >= skillCost)
                {
                    if (AttackChance())
                    {
                        // Example with lvl 3 and zrecznosc 13: 3 * 7 / 99 * 100 = 21.2 plus 13 / 2
                        // = 6 (integer division) truncates to 27, doubled on a crit whose chance
                        // uses krytyk + 1, then reduced by enemy obrona and floored at 0.
                        int obrażenia = (int)(lvl * 7f / 99f * 100 + zrecznosc / 2);
                        if (CritChance(krytyk+1))
                        {
                            obrażenia *= 2;
                        }
                        obrażenia -= enemy.obrona;
                        if (obrażenia < 0) obrażenia = 0;
                        enemy.hp -= obrażenia;
                        this.if_animation = true;
                        fight.BoxTekst.ChangeTekst("Zadałeś " + obrażenia + " obrażeń.", 250);
                        hit.Play();
                        this.damage_all += obrażenia;
                    }
                    else
                        fight.BoxTekst.ChangeTekst("Nie trafiłeś!", 230);
                    // Stamina is charged on a hit and on a miss alike.
                    stamina -= skillCost;
                    this.if_animation = true;
                    hit.Play();
                }
                else
                    fight.BoxTekst.ChangeTekst("Za mało staminy!", 230);
            }
            else
            {
                FirstSkillName = "Nie nauczono!";
            }
        }
        public override void SecondSkill(Monster enemy, Fight fight)
        {
            // The cost depends on maxstamina, not on level: 16 / 6 + 3 = 5 at the start, and 32 /
            // 6 + 3 = 8 after one level-up.
            int skillCost = maxstamina / 6 + 3;
            if (lvl >= 2)
            {
                if (stamina >= skillCost)
                {
                    if (AttackChance())
                    {
                        // At lvl 2 with zrecznosc 9: 2 * 3 / 99 * 100 = 6.06 plus 9 / 4 = 2
                        // truncates to 8 before the crit and defense.
                        int obrażenia = (int)(lvl * 3f / 99f * 100 + zrecznosc / 4);
                        if (CritChance(krytyk))
                        {
                            obrażenia *= 2;
                        }
                        obrażenia -= enemy.obrona;
                        if (obrażenia < 0) obrażenia = 0;
                        enemy.hp -= obrażenia;
                        this.if_animation = true;
                        fight.BoxTekst.ChangeTekst("Zadałeś " + obrażenia + " obrażeń.", 250);
                        Flame.Play();
                        this.damage_all += obrażenia;
                    }
                    else
                    {
                        fight.BoxTekst.ChangeTekst("Potwór uniknął!", 230);
                    }
                    // As with the first skill, the cost is paid whether or not the shot lands, and
                    // the Flame sound plays in both cases.
                    stamina -= skillCost;
                    this.if_animation = true;
                    Flame.Play();
                }
                else
                    fight.BoxTekst.ChangeTekst("Za mało staminy!", 230);
            }
            else
            {
                SecondSkillName = "Nie nauczono!";
            }
        }
        /// <summary>
        /// The trap costs nothing and never misses. It only sets TrapState, which the fight
        /// reads.
        /// </summary>
        public override void ThirdSkill(Monster enemy, Fight fight)
        {
            if (lvl >= 2)
            {
                this.if_animation = true;
                fight.BoxTekst.ChangeTekst("It's a Trap", 250);
                cage.Play();
                TrapState = 2;
            }
            else
            { ThirdSkillName = "Nie nauczono!"; }
        }

        /// <summary>
        /// Raises at most one level per call, once exp has reached exp_needed; exp then restarts at
        /// 0, so any surplus is dropped. The next threshold uses the level before the increment: at
        /// lvl 1 it is 4 * 3³ / 5 = 21.6, truncated to 21.
        /// </summary>
        public override void LevelUp()
        {
            if (exp >= exp_needed)
            {
                exp_needed = (int)(4.0f * (Math.Pow(lvl + 2, 3)) / 5);
                exp = 0;
                maxhp += 8;
                hp = maxhp;
                sila += 2;
                zrecznosc += 4;
                obrona += 1;
                maxstamina += 16;
                stamina = maxstamina;
                lvl += 1;
            }
            // These checks run on every call, after any level gain, so reaching level 2 or 3 names
            // the new skills in the same call.
            if (lvl >= 3)
            {
                FirstSkillName = "Potrójny strzał";

            }
            if (lvl >= 2)
            {
                SecondSkillName = "Płonąca strzała";
                ThirdSkillName = "Pułapka";
            }
        }

        public override void Wait()
        {
            // Restores a quarter of maxstamina, integer-divided and capped at maxstamina: with 16
            // that is 4. Setting AnimationProgress to 9 leaves the 10-step sequences of
            // AttackAnimation and FirstSkillAnimation one step from their end, if one of them runs
            // next.
            stamina += maxstamina / 4;
            if (stamina > maxstamina)
            {
                stamina = maxstamina;
            }
            AnimationProgress = 9;
            this.if_animation = true;
        }


        //Animation

        public override void MonsterAnimation(bool Animate, Gameloop game)
        {
            // Advances only when Delay(2) returns true and a player action has set if_animation.
            // Calls alternate: one advances the frame and clears Animation, the next draws Atak
            // and sets it again. Frame x is 128 * (step / 7), so steps 0–6, 7–13 and 14–20 show
            // the frames at 0, 128 and 256. Step 21 resets everything and ends the turn.
            if (Delay(2))
                if (if_animation)
                {
                    if (game.Fight.PlayerMove)
                    {
                        // The monster sprite replaces the player's Atak only on the first call
                        // after the player's sequence set BeginAnimation back to true.
                        if (BeginAnimation)
                        {
                            Atak = new Animations(448, 224, 128, 128, "monsterattack");
                            BeginAnimation = false;
                        }
                        if (Animation)
                        {
                            Atak.UpdateTexture((128) * (MonsterAnimationProgress / 7), 0);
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
                        // Without a pending player move, the same reset as at step 21 is applied
                        // and nothing is drawn.
                        MonsterAnimationProgress = 0;
                        AnimationProgress = 0;
                        game.Fight.PlayerMove = false;
                        BeginAnimation = true;
                        Animation = true;
                        if_animation = false;
                    }
                }
        }
        public override void AttackAnimation(bool Animate, Gameloop game)
        {
            // Arrow shot: 10 steps, each placing the sprite 22.5 pixels higher, from y 320 at step
            // 0 to 117.5 at step 9. It uses the same alternation of advance and draw as
            // MonsterAnimation, so each step takes two calls that pass the gate.
            if (Delay(1))
                if (if_animation)
                {
                    if (game.Fight.PlayerMove)
                    {
                        if (AnimationProgress < 10)
                        {
                            if (BeginAnimation)
                            {
                                Atak = new Animations(512, 96, 8, 32, "arrow");
                                Atak.UpScale(2, 2);
                                BeginAnimation = false;
                            }
                            if (Animation)
                            {
                                Atak.ChangePosition(512, 320 - (AnimationProgress * 22.5f));
                                AnimationProgress++;
                                Animation = false;
                                // At the last step delay is zeroed, BeginAnimation is re-armed for
                                // the monster sprite and ShowHp is set on the fight.
                                if (AnimationProgress == 10)
                                {
                                    this.delay = 0;
                                    this.BeginAnimation = true;
                                    game.Fight.ShowHp = true;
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
                            // Once the sequence is done, a monster with hp left gets its
                            // counter-attack animation, while a monster at 0 or below ends the
                            // turn at once with the full reset.
                            if (game.Location.Monster[game.Location.ActiveColision].hp > 0)
                            {
                                MonsterAnimation(Animate, game);
                            }
                            else
                            {
                                this.MonsterAnimationProgress = 0;
                                this.AnimationProgress = 0;
                                game.Fight.PlayerMove = false;
                                this.BeginAnimation = true;
                                this.Animation = true;
                                this.if_animation = false;
                                this.delay = 0;
                            }
                        }
                    }
                }
        }
        /// <summary>
        /// Same flight as AttackAnimation, using the 56 by 49 multi-arrow sprite at x 448.
        /// </summary>
        public override void FirstSkillAnimation(bool Animate, Gameloop game)
        {
            if (Delay(1))
                if (if_animation)
                {
                    if (game.Fight.PlayerMove)
                    {
                        if (AnimationProgress < 10)
                        {
                            if (BeginAnimation)
                            {
                                Atak = new Animations(448, 96, 56, 49, "3arrow");
                                Atak.UpScale(2, 2);
                                BeginAnimation = false;
                            }
                            if (Animation)
                            {
                                Atak.ChangePosition(448, 320 - (AnimationProgress * 22.5f));
                                AnimationProgress++;
                                Animation = false;
                                if (AnimationProgress == 10)
                                {
                                    this.delay = 0;
                                    this.BeginAnimation = true;
                                    game.Fight.ShowHp = true;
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
                            if (game.Location.Monster[game.Location.ActiveColision].hp > 0)
                            {
                                MonsterAnimation(Animate, game);
                            }
                            else
                            {
                                this.MonsterAnimationProgress = 0;
                                this.AnimationProgress = 0;
                                game.Fight.PlayerMove = false;
                                this.BeginAnimation = true;
                                this.Animation = true;
                                this.if_animation = false;
                                this.delay = 0;
                            }
                        }
                    }
                }
        }
        /// <summary>
        /// Burning arrow: 20 steps rising 11 pixels each, from y 320 to 111. Frame x is 64 * (step
        /// / 4), five frames of four steps each from x 0 to 256.
        /// </summary>
        public override void SecondSkillAnimation(bool Animate, Gameloop game)
        {
            if (Delay(1))
                if (if_animation)
                {
                    if (game.Fight.PlayerMove)
                    {
                        if (AnimationProgress < 20)
                        {
                            if (BeginAnimation)
                            {
                                Atak = new Animations(480, 96, 64, 96, "firearrow");
                                BeginAnimation = false;
                            }
                            if (Animation)
                            {
                                Atak.UpdateTexture((64) * (AnimationProgress / 4), 0);
                                Atak.ChangePosition(480, 320 - (AnimationProgress * 11));
                                AnimationProgress++;
                                Animation = false;
                                if (AnimationProgress == 20)
                                {
                                    this.delay = 0;
                                    this.BeginAnimation = true;
                                    game.Fight.ShowHp = true;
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
                            if (game.Location.Monster[game.Location.ActiveColision].hp > 0)
                            {
                                MonsterAnimation(Animate, game);
                            }
                            else
                            {
                                this.MonsterAnimationProgress = 0;
                                this.AnimationProgress = 0;
                                game.Fight.PlayerMove = false;
                                this.BeginAnimation = true;
                                this.Animation = true;
                                this.if_animation = false;
                                this.delay = 0;
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Trap: 24 steps without moving, with frame x 96 * (step / 4), giving six frames from 0 to
        /// 480.
        /// </summary>
        public override void ThirdSkillAnimation(bool Animate, Gameloop game)
        {          
            if (Delay(1))
                if (if_animation)
                {
                    if (game.Fight.PlayerMove)
                    {
                        if (AnimationProgress < 24)
                        {
                            if (BeginAnimation)
                            {
                                Atak = new Animations(448, 128, 96, 64, "pulapka");
                                Atak.UpScale(1.5f, 1.5f);
                                BeginAnimation = false;
                            }
                            if (Animation)
                            {
                                Atak.UpdateTexture(96 * (AnimationProgress / 4), 0);
                                AnimationProgress++;
                                Animation = false;
                                if (AnimationProgress == 24)
                                {
                                    this.delay = 0;
                                    this.BeginAnimation = true;
                                    game.Fight.ShowHp = true;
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
                            if (game.Location.Monster[game.Location.ActiveColision].hp > 0)
                            {
                                MonsterAnimation(Animate, game);
                            }
                            else
                            {
                                this.MonsterAnimationProgress = 0;
                                this.AnimationProgress = 0;
                                game.Fight.PlayerMove = false;
                                this.BeginAnimation = true;
                                this.Animation = true;
                                this.if_animation = false;
                                this.delay = 0;
                            }
                        }
                    }
                }
        }
    }
}
