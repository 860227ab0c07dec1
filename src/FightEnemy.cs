namespace PierwszaGra
{
    using SFML.Graphics;
    using SFML.System;
    using SFML.Window;
    using SFML.Audio;

    /// <summary>
    /// Copies a monster's stats for a fight.
    /// </summary>
    internal class FightEnemy : Monster
    {

        public FightEnemy(Monster copy) : base(copy)
        {
            // The base copy takes the stats; maxhp is then set to the current hp, so a wounded
            // monster fights with its remaining hp as the maximum.
            hp =  maxhp = copy.hp;
           
        }



    }
}
