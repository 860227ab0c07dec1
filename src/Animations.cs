/*
 * Shows one rectangle textured from "./fight/<name>.png", of which only a window the shape's size
 * is drawn. UpdateTexture moves that window within the same image and ChangeTexture loads another
 * image. Show draws it to the game window.
 */
using SFML.Window;
using SFML.System;
using SFML.Graphics;

namespace PierwszaGra
{
    public class Animations : Help
{
    private RectangleShape field;
    private string Tex;
    public Animations (float _x, float _y, float _sizex, float _sizey, string texture)
    {
        Tex = "./fight/"+texture+".png";
        Size = new SFML.System.Vector2f(_sizex, _sizey);
        field = new RectangleShape(Size);
        // ChangePosition writes field.Position, so it has to run after the shape is created on the
        // line above.
        ChangePosition(_x, _y);
        field.Texture = new Texture(Tex);
        field.TextureRect = new IntRect(0, 0, (int)_sizex, (int)_sizey);
        // Box is taken only here, so later ChangePosition or UpScale calls leave it as it was.
        Box = field.GetGlobalBounds();
    }
    public RectangleShape Field
    {
        get { return field;}
        set { field = value;}
    }
    public void ChangePosition(float _x, float _y)
    {
       position.X = _x;
       position.Y = _y;
       field.Position = position;
    }
    public void ChangeTexture(int _x, int _y, string texture)
    {
        Tex = "./fight/"+texture+".png";
        field.Texture = new Texture(Tex);
        field.TextureRect = new IntRect(_x, _y, (int)Size.X, (int)Size.Y);
    }
    /// <summary>
    /// Only the source window moves: with a 64 px wide shape, x 0, 64 and 128 pick the first three
    /// frames across a row.
    /// </summary>
    public void UpdateTexture(int _x, int _y)
    {
        
        field.TextureRect = new IntRect(_x, _y, (int)Size.X, (int)Size.Y);
    }
    public void UpScale(float _x, float _y)
    {
        field.Scale = new Vector2f(_x, _y);
    }
    
    public void Show(Gameloop game)
    {
        game.Window.Draw(field);
    }
}

}
