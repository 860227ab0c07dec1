/*
 * Builds 32x32 rectangles that Location uses as walls and doors, each with a Box taken from the
 * rectangle's bounds once, at construction. The integer constructors take grid cells and multiply
 * them by 32. The named ones also keep the target level name that Location loads when the player
 * stands on the door, and the five-argument one stores the arrival position minus one. The float
 * constructor takes pixels and a skin texture instead of the yellow fill.
 */
using SFML.System;
using SFML.Graphics;

namespace PierwszaGra
{
    public class Wall:Help
    {
        private string name;
        private RectangleShape field;

        public Vector2f PlayerPos;

        public Wall(int _x, int _y)
        {
            // Grid cell (2,3) becomes pixel (64,96), with Box (64,96,32,32).
            this.position.X = _x * 32;
            this.position.Y = _y * 32;
            this.Size = new Vector2f(32, 32);
            field = new RectangleShape(Size);
            field.Position = position;
            Box = field.GetGlobalBounds();
            this.field.FillColor = Color.Yellow;

        }

        public Wall(string _name, int _x, int _y)
        {
            this.name = _name;
            this.position.X = _x * 32;
            this.position.Y = _y * 32;
            this.Size = new Vector2f(32, 32);
            field = new RectangleShape(Size);
            field.Position = position;
            Box = field.GetGlobalBounds();
            this.field.FillColor = Color.Yellow;

        }

        public Wall(string _name, int _x, int _y, int Ppos_X, int Ppos_y)
        {
            this.name = _name;
            this.position.X = _x * 32;
            this.position.Y = _y * 32;
            // Every other constructor leaves PlayerPos at (0,0).
            this.PlayerPos.X = Ppos_X-1;
            this.PlayerPos.Y = Ppos_y-1;
            this.Size = new Vector2f(32, 32);
            field = new RectangleShape(Size);
            field.Position = position;
            Box = field.GetGlobalBounds();
            this.field.FillColor = Color.Yellow;

        }

        public Wall(float _x, float _y, string texture)
        {
            texture = "./skins/" + texture + ".png";
            this.position.X = _x;
            this.position.Y = _y;
            this.Size = new Vector2f(32, 32);
            field = new RectangleShape(Size);
            this.field.Position = position;
            this.field.Texture = new Texture(texture);
            // Only the top-left 32x32 of ./skins/<texture>.png is shown.
            this.field.TextureRect = new IntRect(0, 0, 32, 32);
            Box = field.GetGlobalBounds();
        }

        public void Show(Gameloop game)
        {
            game.Window.Draw(field);
        }

        /// <summary>
        /// The setter discards any value, so the name is fixed at construction.
        /// </summary>
        public string Name
        {
            get { return name; }
            protected set { }
        }

    }
}
