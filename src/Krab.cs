/*
 * Monster drawn from the top-left 64x64 cell of krab.png, with stats fixed in its constructor.
 * damage copies sila, exp keeps exp_gained as text, and Destroy only forwards to the base.
 */
namespace PierwszaGra
{
    using SFML.Graphics;
    using SFML.System;
    using SFML.Window;
    using SFML.Audio;

    public class Krab : Monster
    {
        public string exp;

        public Krab(float _positionX, float _positionY) :
            base("Krab", _positionX, _positionY, "./monsters/krab.png", 0, 0, 64, 64)
        {
            sila = 3;
            maxhp = 15;
            hp = maxhp;
            exp_gained = 5;
            obrona = 3;
            damage = sila;
            exp = exp_gained.ToString();

        }

        public override void Destroy()
        {
            base.Destroy();
        }

    }
}
