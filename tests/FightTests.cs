using Xunit;
using SFML.System;
using static SFML.Window.Keyboard;

namespace PierwszaGra.Tests
{
    public class FightTests
    {
        /// <summary>
        /// Taps the keys in the fight menu, then lets the turn play out: the hero's animation and
        /// the monster's answer.
        /// </summary>
        static void Choose(Play game, params Key[] keys)
        {
            game.Tap(keys);
            game.Frames(200);
        }

        /// <summary>
        /// Walks from the start onto the rabbit at 8,11 and waits out the fade-in.
        /// </summary>
        static void MeetTheRabbit(Play game)
        {
            game.Tap(Key.S, Key.S, Key.S);
            game.Frames(30);
        }

        /// <summary>
        /// The hero at this place in the list, at level 2, in a fight with a rabbit of 100 hp.
        /// </summary>
        static Play LevelTwoAgainstTheRabbit(int index)
        {
            Play game = Play.Hero(index);
            for (int i = 0; i < 3; i++) game.GetPlayer.GainExp(game.Location.Monster[0]);
            game.Frames(2);
            MeetTheRabbit(game);
            game.Location.Monster[0].hp = 100;
            return game;
        }

        /// <summary>
        /// Uciekaj, then the closing fade.
        /// </summary>
        static void Flee(Play game)
        {
            game.Tap(Key.D, Key.S, Key.E);
            game.Frames(40);
        }

        [Fact]
        public void FightHitPotionFleeAndWin()
        {
            using (Play game = Play.Hero(0))
            {
                Player hero = game.GetPlayer;
                Monster rabbit = game.Location.Monster[0];
                hero.MaxHp = 100;
                hero.Hp = 100;
                MeetTheRabbit(game);
                Assert.True(game.fightActive);
                Assert.Same(rabbit, game.Location.Monster[game.Location.ActiveColision]);
                Assert.Equal("Rozpoczęto walkę z: Królik", game.Said());

                // Uderz hits for Str 6 - obrona 1, or misses one time in ten; the rabbit answers each
                // time with sila 4 - Def 2 (the warrior has no Luck, so he never dodges).
                int turns = 0;
                while (rabbit.hp == 7 && turns < 30) { Choose(game, Key.E, Key.E); turns++; }
                Assert.Equal(2, rabbit.hp);
                Assert.Equal(100 - 2 * turns, hero.Hp);
                Assert.Equal("Otrzymałeś 2 obrażeń.", game.Said());

                hero.Hp = 50;
                Choose(game, Key.D, Key.E);
                Assert.Equal(58, hero.Hp);
                Assert.DoesNotContain(hero.Backpack.Inventory, item => item.Name == "Miksturka HP");

                // Uciekaj ends the fight, a tile back from the rabbit.
                Flee(game);
                Assert.False(game.fightActive);
                Assert.Equal(new Vector2f(8, 10), game.Tile());

                // A win removes the rabbit; its 10 experience and 20 more pass the 22 of level 2.
                hero.GainExp(rabbit);
                hero.GainExp(rabbit);
                game.Tap(Key.S);
                game.Frames(30);
                Assert.True(game.fightActive);
                for (turns = 0; !rabbit.isNULL && turns < 30; turns++) Choose(game, Key.E, Key.E);
                Assert.True(rabbit.isNULL);
                Assert.False(game.fightActive);
                Assert.Equal(new Vector2f(8, 11), game.Tile());
                Assert.Equal(2, hero.Lvl);
                Assert.Equal(1, hero.MonsterKilled);
            }
        }

        [Fact]
        public void ZeroHpEndsTheGame()
        {
            using (Play game = Play.Hero(0))
            {
                game.GetPlayer.Hp = 1;
                MeetTheRabbit(game);
                Choose(game, Key.S, Key.E);
                Assert.True(game.IsOver);
                // The hero is pushed back off the rabbit once, however long the end screen stays.
                game.Frames(300);
                Assert.Equal(new Vector2f(8, 10), game.Tile());
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void DefenceAboveTheHitTakesNoHpAndHealsNothing(int index)
        {
            using (Play game = Play.Hero(index))
            {
                Monster rabbit = game.Location.Monster[0];
                game.GetPlayer.MaxHp = 100;
                game.GetPlayer.Hp = 100;
                MeetTheRabbit(game);
                // Uderz hits nine times in ten; a hit below the rabbit's defence takes nothing.
                rabbit.obrona = 50;
                for (int turns = 0; turns < 5; turns++) Choose(game, Key.E, Key.E);
                Assert.Equal(7, rabbit.hp);
            }
        }

        [Theory]
        [InlineData(0, 19, 5, "Nie nauczono!|Obrona tarczą|Szał", "Silny atak|Obrona tarczą|Szał", "Za mało staminy!")]
        [InlineData(1, 16, 3, "Kula ognia|Lodowy pocisk|Nie nauczono!", "Kula ognia|Lodowy pocisk|Piorunek MykMyk", "Za mało many!")]
        [InlineData(2, 15, 3, "Nie nauczono!|Płonąca strzała|Pułapka", "Potrójny strzał|Płonąca strzała|Pułapka", "Za mało staminy!")]
        public void ExperienceLevelsUpAndUnlocksSkills(int index, int maxHp2, int rabbitsTo3, string skills2, string skills3, string tooLittle)
        {
            using (Play game = Play.Hero(index))
            {
                Player hero = game.GetPlayer;
                Monster rabbit = game.Location.Monster[0];
                System.Func<string> skills = () => hero.FirstSkillName + "|" + hero.SecondSkillName + "|" + hero.ThirdSkillName;
                Assert.Equal("Nie nauczono!|Nie nauczono!|Nie nauczono!", skills());

                // Level 2 takes 22 experience: three rabbits.
                hero.GainExp(rabbit);
                hero.GainExp(rabbit);
                game.Frames(2);
                Assert.Equal(1, hero.Lvl);
                hero.GainExp(rabbit);
                game.Frames(2);
                Assert.Equal(2, hero.Lvl);
                Assert.Equal(maxHp2, hero.MaxHp);
                Assert.Equal(maxHp2, hero.Hp);
                Assert.Equal(skills2, skills());

                for (int i = 1; i < rabbitsTo3; i++) hero.GainExp(rabbit);
                game.Frames(2);
                Assert.Equal(2, hero.Lvl);
                hero.GainExp(rabbit);
                game.Frames(2);
                Assert.Equal(3, hero.Lvl);
                Assert.Equal(skills3, skills());

                // After the rabbit's answer, a skill short of mana or stamina only says so.
                hero.Luck = 0;
                MeetTheRabbit(game);
                Choose(game, Key.S, Key.E);
                hero.Mana = 0;
                hero.Stamina = 0;
                int turn = game.Fight.TurnNr;
                Choose(game, Key.E, Key.D, Key.E);
                Assert.Equal(tooLittle, game.Said());
                Assert.Equal(0, hero.Mana + hero.Stamina);
                Assert.Equal(turn, game.Fight.TurnNr);
            }
        }

        [Fact]
        public void BuffsLastTwoTurnsAtMost()
        {
            using (Play game = LevelTwoAgainstTheRabbit(0))
            {
                Player hero = game.GetPlayer;
                // Obrona tarczą adds Def/2 + 1 and Szał Str/4, each up to the second turn after
                // its cast; Uderz counts one turn, as the other actions do.
                Choose(game, Key.E, Key.S, Key.E);
                Assert.Equal(7, hero.Def);
                Choose(game, Key.E, Key.D, Key.S, Key.E);
                Assert.Equal(4, hero.Def);
                Assert.Equal(15, hero.Str);
                Choose(game, Key.E, Key.S, Key.E);
                Assert.Equal(7, hero.Def);
                Assert.Equal(12, hero.Str);
                Choose(game, Key.E, Key.E);
                Assert.Equal(4, hero.Def);
                // A buff still on when the fight ends is taken back then.
                Choose(game, Key.E, Key.D, Key.S, Key.E);
                Assert.Equal(15, hero.Str);
                Flee(game);
                Assert.Equal(4, hero.Def);
                Assert.Equal(12, hero.Str);
            }
            using (Play game = LevelTwoAgainstTheRabbit(2))
            {
                Monster rabbit = game.Location.Monster[0];
                // Pułapka takes half the rabbit's sila, up to the second turn.
                Choose(game, Key.E, Key.D, Key.S, Key.E);
                Assert.Equal(2, rabbit.sila);
                Choose(game, Key.E, Key.E);
                Assert.Equal(4, rabbit.sila);
                Choose(game, Key.E, Key.D, Key.S, Key.E);
                Assert.Equal(2, rabbit.sila);
                Flee(game);
                Assert.Equal(4, rabbit.sila);
                Assert.Equal(3, game.GetPlayer.Str);
            }
        }
    }
}
