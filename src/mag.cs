/*
 * Defines a mana-based player class: its starting stats, damage formulas for a basic attack and
 * three spells, levelling, mana regained by waiting, and frame-stepped spell animations. Spells
 * check the level and mana first, charge mana only when AttackChance succeeds, and play their
 * sound either way. Combat methods change the enemy's hp and fight.BoxTekst and set if_animation.
 * The animation methods then step AnimationProgress to the end of their sequence and hand over to
 * MonsterAnimation while the active monster has hp left. MonsterAnimation clears Fight.PlayerMove
 * and if_animation after 21 steps and resets the private counters for the next action.
 */
using SFML.Audio;
using SFML.Graphics;
using System;

namespace PierwszaGra
{
    public class Mag : Player
    {

        /// <summary>
        /// Player animation step; the sequence ends are 20, 30 or 28 here, and the counter returns
        /// to 0 only in the end-of-turn resets.
        /// </summary>
        private int AnimationProgress = 0;
        private int MonsterAnimationProgress = 0;
        /// <summary>
        /// Tells the next animation call to build its Atak sprite; re-armed at the end of each
        /// sequence so that the monster's sprite is loaded next.
        /// </summary>
        private bool BeginAnimation = true;

        private Sound Fire;
        private Sound Ice;
        private Sound bolt;

        public Mag(string _name, float _positionX, float _positionY, string _texture, int _left, int _top, int skin_X, int skin_Y) :
            base(_name, _positionX, _positionY, _texture, _left, _top, skin_X, skin_Y)
        {
            // Level 1 stats; maxstamina is 0 because every spell costs mana, and hp and mana are
            // filled after their maxima are set.
            lvl = 1;
            exp = 0;
            maxhp = 7;
            sila = 2;
            krytyk = 1;
            obrona = 3;
            szczescie = 1;
            maxmana = 12;
            maxstamina = 0;
            ap = 4;
            hp = maxhp;
            mana = maxmana;
            FirstSkillName = "Nie nauczono!";
            SecondSkillName = "Nie nauczono!";
            ThirdSkillName = "Nie nauczono!";
            Fire = new Sound(new SoundBuffer("./muzyka/Flame.ogg"));
            Ice = new Sound(new SoundBuffer("./muzyka/icebolt.ogg"));
            bolt = new Sound(new SoundBuffer("./muzyka/bolt2.ogg"));
            // The Invetory constructor fills this backpack with the Mage starter items.
            Backpack = new Invetory("Mage");
        }

        public override void HealthLossPlayer(Monster enemy, Fight fight)
        {
            // Incoming damage is enemy sila minus obrona, floored at 0, so at obrona 3 an enemy
            // with sila 3 or less does no harm. Both branches clear if_animation.
            if(!DodgeChance(szczescie))
            {
                int strata_hp = enemy.sila - this.obrona;
                if (strata_hp < 0) strata_hp = 0;
                this.hp -= strata_hp;
                this.if_animation = false;
                fight.BoxTekst.ChangeTekst("Otrzymałeś " + strata_hp + " obrażeń.", 250);
                MonsterAtack.Play();
            }
            else
            {
                this.if_animation = false;
                // The dodge sound plays only on an actual dodge.
                fight.BoxTekst.ChangeTekst("Uniknąłeś ze zwinnością chomika", 260);
                this.Dodge.Play();
            }
        }
        public override void Attack(Monster enemy, Fight fight)
        {
            if (AttackChance())
            {
                // At level 1, ap 4 - sila 2 + 1 = 3 before the crit and defense, floored at 0.
                int obrażenia = ap-sila+1;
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
            {
                // A miss still sets if_animation, so the turn's animation and the monster's reply
                // play as after a hit.
                this.if_animation = true;
                fight.BoxTekst.ChangeTekst("Pudło!", 230);
                this.Miss.Play();
            }
        }
        public override void FirstSkill(Monster enemy, Fight fight)
        {
            // The cost scales with maxmana: 12 / 6 + 3 = 5 at level 1, and 24 / 6 + 3 = 7 at level
            // 2, the first level where the spell is allowed.
            int skillCost = maxmana / 6 + 3;
            if (lvl >= 2)
            {
                if (mana >= skillCost)
                {
                    if (AttackChance())
                    {
                        // At lvl 2: 2 * 3 / 99 * 100 = 6.06 + 1 truncates to 7, doubled on a crit,
                        // then cut by enemy obrona and floored at 0.
                        int obrażenia = (int)(lvl * 3f / 99f * 100 + 1);
                        if (CritChance(krytyk))
                        {
                            obrażenia *= 2;
                        }
                        obrażenia -= enemy.obrona;
                        if (obrażenia < 0) obrażenia = 0;
                        enemy.hp -= obrażenia;
                        // Mana is spent only in this hit branch; a miss costs nothing.
                        mana -= skillCost;
                        this.if_animation = true;
                        fight.BoxTekst.ChangeTekst("Zadałeś " + obrażenia + " obrażeń.", 250);
                        damage_all += obrażenia;
                    }
                    else
                    {
                        this.if_animation = true;
                        fight.BoxTekst.ChangeTekst("Nie trafiłeś!", 230);
                    }
                    // The sound plays on a hit and on a miss; the low-mana branch plays nothing
                    // and leaves if_animation unchanged.
                    Fire.Play();
                }
                else
                    fight.BoxTekst.ChangeTekst("Za mało many!", 230);
            }
            else
            {
                FirstSkillName = "Nie nauczono!";    
            }
        }
       
        /// <summary>
        /// Same cost, level rule and base damage as FirstSkill; only the crit chance, taken at
        /// krytyk + 2, the miss message and the Ice sound differ.
        /// </summary>
        public override void SecondSkill(Monster enemy, Fight fight)
        {
            int skillCost = maxmana/6 + 3;
            if (lvl >= 2)
            {
                if (mana >= skillCost)
                {
                    if (AttackChance())
                    {
                        int obrażenia = (int)(lvl * 3f / 99f * 100 + 1);
                        if (CritChance(krytyk + 2))
                        {
                            obrażenia *= 2;
                        }
                        obrażenia -= enemy.obrona;
                        if (obrażenia < 0) obrażenia = 0;
                        enemy.hp -= obrażenia;
                        mana -= skillCost;
                        this.if_animation = true;
                        fight.BoxTekst.ChangeTekst("Zadałeś " + obrażenia + " obrażeń.", 250);
                        damage_all += obrażenia;
                    }
                    else
                    {
                        this.if_animation = true;
                        fight.BoxTekst.ChangeTekst("Potwór uniknął!", 230);
                    }
                    Ice.Play();
                }
                else
                    fight.BoxTekst.ChangeTekst("Za mało many!", 230);
            }
            else
            {
                SecondSkillName = "Nie nauczono!";
            }
        }

        public override void ThirdSkill(Monster enemy, Fight fight)
        {
            // At level 3 maxmana is 36, so this costs 36 / 2 + 4 = 22 mana, against 36 / 6 + 3 = 9
            // for the other two spells.
            int skillCost = maxmana / 2 + 4;
            if (lvl >= 3)
            {
                if (mana >= skillCost)
                {
                    if (AttackChance())
                    {
                        // At lvl 3: 3 * 7 / 99 * 100 = 21.2 + 2 truncates to 23 before the crit
                        // and defense.
                        int obrażenia = (int)(lvl * 7f / 99f * 100 + 2);
                        if (CritChance(krytyk))
                        {
                            obrażenia *= 2;
                        }
                        obrażenia -= enemy.obrona;
                        if (obrażenia < 0) obrażenia = 0;
                        enemy.hp -= obrażenia;
                        // As with the other spells, mana is deducted only after a hit.
                        mana -= skillCost;
                        this.if_animation = true;
                        fight.BoxTekst.ChangeTekst("Zadałeś " + obrażenia + " obrażeń.", 250);
                        damage_all += obrażenia;
                    }
                    else
                    {
                        fight.BoxTekst.ChangeTekst("Jesteś ślepy?", 230);
                        this.if_animation = true;
                    }
                    bolt.Play();
                }
                else
                    fight.BoxTekst.ChangeTekst("Za mało many!", 230);
            }
            else
            {
                ThirdSkillName = "Nie nauczono!";
            }
        }

        /// <summary>
        /// Raises at most one level per call, once exp reaches exp_needed; exp restarts at 0, and
        /// the next threshold uses the level before the increment, e.g. 4 * 3³ / 5 = 21 at level 1.
        /// ap rises by 4 and sila by 3, so the basic attack base ap - sila + 1 gains 1 per level: 8
        /// - 5 + 1 = 4 at level 2.
        /// </summary>
        public override void LevelUp()
        {
            if (exp >= exp_needed)
            {
                exp_needed = (int)(4.0f * (Math.Pow(lvl + 2, 3)) / 5);
                exp = 0;
                maxhp += 9;
                hp = maxhp;
                sila += 3;
                ap += 4;
                obrona += 1;
                maxmana += 12;
                mana = maxmana;
                lvl += 1;
            }
            // The name checks run on every call after any gain, so new spells are named in the
            // same call that reaches their level.
            if (lvl >= 3)
            {
                ThirdSkillName = "Piorunek MykMyk";
            }
            if (lvl >= 2)
            {
                FirstSkillName = "Kula ognia";
                SecondSkillName = "Lodowy pocisk";
            }
        }

        public override void Wait()
        {
            // Restores maxmana / 4, capped at maxmana: 3 of 12 at level 1. Step 19 leaves the
            // 20-step AttackAnimation and FirstSkillAnimation one step from their end, if one of
            // them runs next.
            mana += maxmana / 4;
            if (mana > maxmana)
            {
                mana = maxmana;
            }
            AnimationProgress = 19;
            this.if_animation = true;
        }


        //Animation

        public override void MonsterAnimation(bool Animate, Gameloop game)
        {
            // Advances only when Delay(2) returns true and if_animation is set. Calls alternate
            // between advancing the frame and drawing Atak, using the Animation flag. Frame x is
            // 128 * (step / 7), three frames of seven steps, and step 21 resets everything and
            // ends the turn.
            if (Delay(2))
                if (if_animation)
                {
                    if (game.Fight.PlayerMove)
                    {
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
                            // Reaching 21 also zeroes AnimationProgress, so the next action's
                            // sequence starts again from step 0.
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
                        // With no pending player move, the same reset is applied without drawing.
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
            // Staff attack: 20 steps without moving, with frame x 64 * (step / 5), four frames of
            // five steps at x 0, 64, 128 and 192. Each step needs two gated calls, one to advance
            // and one to draw.
            if (Delay(1))
                if (if_animation)
                {
                    if (game.Fight.PlayerMove)
                    {
                        if (AnimationProgress < 20)
                        {
                            if (BeginAnimation)
                            {
                                Atak = new Animations(480, 96, 64, 128, "basicAttack");
                                BeginAnimation = false;
                            }
                            if (Animation)
                            {
                                Atak.UpdateTexture((64) * (AnimationProgress / 5), 0);
                                AnimationProgress++;
                                Animation = false;
                                // The final step zeroes delay, re-arms BeginAnimation for the
                                // monster sprite and sets ShowHp on the fight.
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
                            // A monster still above 0 hp plays its counter-attack; otherwise the
                            // turn ends here with the full reset.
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
        /// Fireball: the sheet is stepped vertically, frame y 96 * (step / 5), while the sprite
        /// rises 7.5 pixels a step, from y 320 to 177.5 over 20 steps.
        /// </summary>
        public override void FirstSkillAnimation(bool Animate, Gameloop game)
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
                                Atak = new Animations(480, 320, 64, 96, "fireball");
                                BeginAnimation = false;
                            }
                            if (Animation)
                            {
                                Atak.UpdateTexture(0, (96) * (AnimationProgress / 5));
                                Atak.ChangePosition(480, 320 - (AnimationProgress * 7.5f));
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
        /// Ice bolt: 30 steps scaled by 1.5, flying from y 320 up to 320 - 29 * 7.5 = 102.5.
        /// </summary>
        public override void SecondSkillAnimation(bool Animate, Gameloop game)
        {
            if (Delay(1))
                if (if_animation)
                {
                    if (game.Fight.PlayerMove)
                    {
                        if (AnimationProgress < 30)
                        {
                            if (BeginAnimation)
                            {
                                Atak = new Animations(416, 192, 32, 32, "icebolt");
                                Atak.UpScale(1.5f, 1.5f);
                                BeginAnimation = false;
                            }
                            if (Animation)
                            {
                                // The frame row is 32 * (step / 5), so steps 0–4 show row 0 and
                                // steps 25–29 show row 160, six frames in all.
                                Atak.UpdateTexture(0, 32 * (AnimationProgress / 5));
                                Atak.ChangePosition(480, 320 - (AnimationProgress * 7.5f));
                                AnimationProgress++;
                                Animation = false;
                                if (AnimationProgress == 30)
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
        /// Lightning: 28 steps without moving, scaled by 1.5, with frame x 64 * (step / 7), giving
        /// four frames from 0 to 192.
        /// </summary>
        public override void ThirdSkillAnimation(bool Animate, Gameloop game)
        {          
            if (Delay(1))
                if (if_animation)
                {
                    if (game.Fight.PlayerMove)
                    {
                        if (AnimationProgress < 28)
                        {
                            if (BeginAnimation)
                            {
                                // Built once per sequence while BeginAnimation is true; its x of
                                // 480 - 22.4 = 457.6 and y of 0 stay fixed, since this sequence
                                // never calls ChangePosition.
                                Atak = new Animations(480 - 22.4f, 0, 64, 118, "piorunek");
                                Atak.UpScale(1.5f, 1.5f);
                                BeginAnimation = false;
                            }
                            if (Animation)
                            {
                                Atak.UpdateTexture(64 * (AnimationProgress / 7), 0);
                                AnimationProgress++;
                                Animation = false;
                                if (AnimationProgress == 28)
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
