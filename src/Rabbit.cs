/*
 * Monster named Królik, drawn from the top-left 32x32 cell of rabbit.png, with stats fixed in its
 * constructor. damage copies sila, exp keeps exp_gained as text, and Destroy only forwards to the
 * base.
 */
namespace PierwszaGra
{
    using SFML.Graphics;
    using SFML.System;
    using SFML.Window;
    using SFML.Audio;

    public class Rabbit:Monster

    {
        public string exp;
        public Rabbit(float _positionX, float _positionY) :
            base("Królik", _positionX, _positionY, "./monsters/rabbit.png", 0, 0, 32, 32)
        {
           sila = 4;
           maxhp = 7;
           hp = maxhp;
           exp_gained = 10;
           obrona = 1;
           damage = sila;
           exp = exp_gained.ToString();

        }

        public override void Destroy()
        {
           base.Destroy();
        }
    }
}
