/*
 * Adds combat stats to Character as public fields that subclasses such as Rabbit and Krab fill in
 * their constructors. The copy constructor rebuilds the Character part from the source's name,
 * position, texture, skin offset and size, then copies every stat. MaxHp and Hp give read access,
 * and their setters discard any value.
 */
namespace PierwszaGra
{
    using SFML.Graphics;
    using SFML.System;
    using SFML.Window;
    using SFML.Audio;

    public class Monster : Character
    {
        public int sila;
        public int maxhp;
        public int hp;
        public int exp_gained;
        public int obrona;
        public int damage;

        public Monster(string _name, float _positionX, float _positionY, string _texture, int _left, int _top, int skin_X, int skin_Y) :
            base(_name, _positionX, _positionY, _texture, _left, _top, skin_X, skin_Y)
        {

        }

        /// <summary>
        /// Positions and sizes are cut to whole numbers when copied; the stats are copied as they
        /// are.
        /// </summary>
        public Monster(Monster copy) : base(copy.Name, (int)copy.position.X, (int)copy.position.Y, copy.skinTexture, copy.SkinPosition.X, copy.SkinPosition.Y, (int)copy.Size.X, (int)copy.Size.Y)
        {
            sila = copy.sila;
            maxhp = copy.maxhp;
            hp = copy.hp;
            exp_gained = copy.exp_gained;
            obrona = copy.obrona;
            damage = copy.damage;
        }
        public int MaxHp
        {
            get { return maxhp; }
            protected set { }
        }

        public int Hp
        {
            get { return hp; }
            protected set { }
        }

    }
}
