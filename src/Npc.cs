/*
 * Character whose texture is ./skins/<name>.png, drawn from its top-left 32x32 cell at the given
 * position.
 */
using SFML.Graphics;
using SFML.Window;
using SFML.System;

namespace PierwszaGra
{
    public class Npc : Character
    {
        public string Find;
        public Npc(string _name, float _positionX, float _positionY) :
         base(_name, _positionX, _positionY, "./skins/" + _name + ".png", 0, 0, 32, 32)
        {

        }

    }
}
