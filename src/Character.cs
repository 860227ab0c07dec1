/*
 * Base class for drawable characters placed on a 32-pixel tile grid. The constructor converts tile
 * coordinates to pixels, loads the texture and builds a 32×32 rectangle showing sheet cell (_left,
 * _top). UpdateSprite runs each step: it picks the cell row from SkinPosition plus the facing
 * direction, moves the shape to position and refreshes Box from the shape's global bounds. Destroy
 * drops the shape, and after that drawing and moving do nothing.
 */
using System;
using SFML.Graphics;
using SFML.System;

namespace PierwszaGra
{
    public abstract class Character : Help
    {
        /// <summary>
        /// The order matters: UpdateSprite adds (int)Dir to the sheet row, so Down, Left, Right and
        /// Up must stay in the sheet's row order.
        /// </summary>
        protected enum Direction { Down, Left, Right, Up };
        public String Name;
        protected Vector2f positionCopy;
        /// <summary>
        /// A new enum value is 0, so a fresh character faces Down.
        /// </summary>
        protected Direction Dir = new Direction();
        protected RectangleShape Object;
        protected Texture Skin;
        protected String skinTexture;
        /// <summary>
        /// SkinPosition is the cell that UpdateSprite reads. FirstSkinPosition keeps the starting
        /// cell.
        /// </summary>
        protected Vector2i SkinPosition, FirstSkinPosition;
        public bool MoveEnd = true;
        public Character(String _name, float _positionX, float _positionY, String _texture, int _left, int _top, int skin_X = 32, int skin_Y = 32)
        {
            // Tile to pixel: tile 8 becomes 256 px.
            position.X = _positionX * 32; position.Y = _positionY * 32;
            SkinPosition = new Vector2i(_left,_top); FirstSkinPosition = new Vector2i(_left, _top);
            Object = new RectangleShape(new Vector2f(32, 32));
            skinTexture = _texture;
            Skin = new Texture(skinTexture);
            Object.Texture = Skin;
            Size = new Vector2f(skin_X, skin_Y);
            // Example: _left 6, _top 0 with 32×32 cells gives IntRect(192, 0, 32, 32).
            Object.TextureRect = new IntRect(_left * (int)Size.X, _top * (int)Size.Y, (int)Size.X, (int)Size.Y); 
            Object.Position = position; Object.Scale = new Vector2f(1, 1);
            Box = Object.GetGlobalBounds(); Name = _name;
        }
        public void UpdateScale(float _scale)
        {
            // Adds to the current scale rather than multiplying it: starting from 1, calling this
            // twice with 0.5 gives 2.
            Object.Scale = new Vector2f(Object.Scale.X + _scale, Object.Scale.Y + _scale);
        }
        public void SetPosition(float x, float y)
        {
            if (Object != null)
            {
                position.X = x * 32; position.Y = y * 32;
                Object.Position = position;
            }
        }
        public void UpdateSprite(Gameloop _game)
        {
            if(Object != null){ 
                // Example: SkinPosition (6,0), Dir Right (2) and 32-pixel cells give IntRect(192,
                // 64, 32, 32).
                Object.TextureRect = new IntRect(SkinPosition.X * (int)Size.X, (SkinPosition.Y + (int)Dir) * (int)Size.X, (int)Size.X, (int)Size.Y);
                positionCopy = position; Object.Position = position; Box = Object.GetGlobalBounds(); } 
        }
        public RectangleShape GetObject { get { return Object; } set { Object = value; } }
        public void Show(Gameloop game)
        {
            if(!isNULL)game.Window.Draw(Object); else {}
        }
        /// <summary>
        /// Destroy nulls Object. After that, Show, SetPosition and UpdateSprite do nothing.
        /// </summary>
        public bool isNULL { get { if (Object == null) return true; else return false; } protected set { } }
        public virtual void Destroy()
        {
            Object = null;
        }
    }
}
