/*
 * Draws one gauge strip, 16 px high and of a given width, whose texture marks it as HP, mana,
 * stamina or empty. Update changes only the texture, which is how Fight lights or blacks out each
 * of the 2 px segments it builds its gauges from.
 */
using SFML.Window;
using SFML.System;
using SFML.Graphics;
namespace PierwszaGra
{
    class bars : Help
    {
        private RectangleShape bar;
        public enum Points{Hp,Mana,Stamina,None}
        /// <summary>
        /// All four textures are loaded for every bar, so Update can switch among them without
        /// reading a file each time.
        /// </summary>
        private Texture red = new Texture("./fight/red_bar.png");
        private Texture blue = new Texture("./fight/blue_bar.png");
        private Texture yellow = new Texture("./fight/orange_bar.png");
        private Texture black = new Texture("./fight/black_bar.png");
        public bars(float _positionX, float _positionY, float size, Points type)
        {
            position.X = _positionX;
            position.Y = _positionY;
            // The width comes from the caller and the height is always 16 px.
            Size = new Vector2f(size, 16);
            bar = new RectangleShape(Size);
            bar.Position = position;
            // A value outside the four cases leaves the shape with no texture.
            switch (type)
            {
                case Points.Hp:
                    bar.Texture = red;
                    break;
                case Points.Mana:
                    bar.Texture = blue;
                    break;
                case Points.Stamina:
                    bar.Texture = yellow;
                    break;
                case Points.None:
                    bar.Texture = black;
                    break;
            }
        }
        public void Show(Gameloop game)
        {
            game.Window.Draw(bar);
        }
        /// <summary>
        /// Size and position stay as the constructor set them; only the texture changes.
        /// </summary>
        public void Update(Points type)
        {
            switch (type)
            {
                case Points.Hp:
                    bar.Texture = red;
                    break;
                case Points.Mana:
                    bar.Texture = blue;
                    break;
                case Points.Stamina:
                    bar.Texture = yellow;
                    break;
                case Points.None:
                    bar.Texture = black;
                    break;
            }
        }
    }

}
