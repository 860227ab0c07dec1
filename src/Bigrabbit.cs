/*
 * Builds a boss from four Monster pieces laid out two by two. Each piece gets the matching cell of
 * Bigrabbit.png and its own full stats, and Show draws all four.
 */
namespace PierwszaGra
{
    using SFML.Graphics;
    using SFML.System;
    public class Bigrabbit
    {
        public BigrabbitParts[] Parts;
        public Bigrabbit(float _positionX, float _positionY)
        {
            Parts = new BigrabbitParts[4];
            for (int i = 0; i < 4; i++)
            {
                // Part i sits at (x + i%2, y + i/2), so parts 0 to 3 land at (x,y), (x+1,y),
                // (x,y+1) and (x+1,y+1); the same i%2 and i/2 are passed on as the texture
                // offsets.
                Parts[i] = new BigrabbitParts(i, _positionX + i % 2, _positionY + i / 2);
            }
        }

        public void Show(Gameloop game)
        {
            for (int i = 0; i < 4; i++)
            {
                Parts[i].Show(game);
            }
        }
        public class BigrabbitParts : Monster
        {
            public string exp;
            public BigrabbitParts(int part, float _positionX, float _positionY) :
                base("Bigrabbit", _positionX, _positionY, "./monsters/Bigrabbit.png", part % 2, part / 2, 32, 32)
            {
                sila = 20;
                maxhp = 50;
                hp = maxhp;
                exp_gained = 100;
                obrona = 10;
                damage = sila;
                exp = exp_gained.ToString();

            }
        }
    }
}
