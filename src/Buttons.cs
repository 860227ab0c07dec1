/*
 * Draws a framed menu button with a text label scaled to 2/3 and, when asked for, a Wall icon.
 * SetActive and SetUnActive swap the frame between red and blue to mark the highlighted entry.
 * Each button loads both frame textures and the Almendra font from disk.
 */
using SFML.Window;
using SFML.System;
using SFML.Graphics;
namespace PierwszaGra
{
    public class Buttons : Help
    {
        private RectangleShape block;
        private Text Description;
        private Font Almendra;
        public bool Active = false;
        public int DescriptionLength;
        private Texture blue;
        private Texture red;
        private Wall Icon;
        Vector2f Scale = new Vector2f((float)2/3, (float)2/3);

        public Buttons(float SizeX, float SizeY, float PositionX, float PositionY, string description, bool ShowImage = false, string texture = "")
        {
            blue = new Texture("./fight/ramka_blue.png");
            red = new Texture("./fight/ramka_red.png");
            // Size is given in 32 px cells: Fight's 8 by 1.5 makes a 256 by 48 px button.
            Size.X = SizeX*32;
            Size.Y = SizeY*32;


            block = new RectangleShape(Size);
            block.Texture = blue;
            // The frame always samples the top-left 256 by 64 px of its texture and stretches that
            // to the button.
            block.TextureRect = new IntRect(0,0,256,64);
            position.X = PositionX;
            position.Y = PositionY;
            block.Position = position;
            Box = block.GetGlobalBounds();
            Almendra = new Font("./font/Almendra.otf");
            Description = new Text(description, Almendra);
            Description.Scale = Scale;
            // position is reused for the label, 32 px in and 12 px above the middle: for Fight's
            // buttons at y 384 that is 384 + 24 - 12 = 396.
            position.X += 32;
            position.Y += Box.Height/2 -12;
            Description.Position = position;
            DescriptionLength = Description.DisplayedString.Length;
            if(ShowImage)
            {
                Icon = new Wall(PositionX+3*Size.X/4, PositionY+Size.Y/6,texture);
            }
        }
        public void Show(Gameloop game)
        {
            game.Window.Draw(block);
            game.Window.Draw(Description);
            if(Icon != null)
            {
                Icon.Show(game);
            }
        }
        public void SetActive()
        {
            block.Texture = red;
        }
        public void SetUnActive()
        {
            block.Texture = blue;
        }

    }

}
