/*
 * Abstract base that stores a position, a size and a public bounding box.
 */
using SFML.Graphics;
using SFML.System;

namespace PierwszaGra
{
    public abstract class Help
    {
        public Help()
        { }
        protected Vector2f position;
        protected Vector2f Size;
        public FloatRect Box;
    }
}
