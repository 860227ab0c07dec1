// Stands in for SFML.Net's SFML.Graphics: only what the game calls, handed on to CSFML 2.5.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using SFML.System;
using SFML.Window;

namespace SFML.Graphics
{
    public struct Color
    {
        public byte R, G, B, A;
        public Color(byte r, byte g, byte b, byte a = 255) { R = r; G = g; B = b; A = a; }
        public static readonly Color Black = new Color(0, 0, 0);
        public static readonly Color White = new Color(255, 255, 255);
        public static readonly Color Yellow = new Color(255, 255, 0);
    }

    public struct IntRect
    {
        public int Left, Top, Width, Height;
        public IntRect(int left, int top, int width, int height) { Left = left; Top = top; Width = width; Height = height; }
    }

    public struct FloatRect
    {
        public float Left, Top, Width, Height;
        public FloatRect(float left, float top, float width, float height) { Left = left; Top = top; Width = width; Height = height; }
        public bool Intersects(FloatRect rect) { return sfFloatRect_intersects(ref this, ref rect, IntPtr.Zero); }

        [DllImport("csfml-graphics")] private static extern bool sfFloatRect_intersects(ref FloatRect rect1, ref FloatRect rect2, IntPtr intersection);
    }

    public class Texture
    {
        internal readonly IntPtr CPointer;
        public Texture(string filename)
        {
            CPointer = sfTexture_createFromFile(filename, IntPtr.Zero);
            if (CPointer == IntPtr.Zero) throw new IOException("Failed to load texture from file " + filename);
        }

        /// <summary>
        /// Only this call frees the CSFML texture. SFML.Net's Texture also frees it from a
        /// finalizer. This class does not implement IDisposable, so a using block cannot take it.
        /// </summary>
        public void Dispose() { sfTexture_destroy(CPointer); }

        [DllImport("csfml-graphics")] private static extern IntPtr sfTexture_createFromFile(string filename, IntPtr area);
        [DllImport("csfml-graphics")] private static extern void sfTexture_destroy(IntPtr texture);
    }

    /// <summary>
    /// Unlike SFML.Net's Font, this one has neither Dispose nor a finalizer, so the CSFML font is
    /// never freed.
    /// </summary>
    public class Font
    {
        internal readonly IntPtr CPointer;
        public Font(string filename)
        {
            CPointer = sfFont_createFromFile(filename);
            if (CPointer == IntPtr.Zero) throw new IOException("Failed to load font from file " + filename);
        }

        [DllImport("csfml-graphics")] private static extern IntPtr sfFont_createFromFile(string filename);
    }

    /// <summary>
    /// Unlike SFML.Net's Sprite, no finalizer destroys the CSFML sprite here, and Texture and
    /// Position can be set but not read back.
    /// </summary>
    public class Sprite
    {
        internal readonly IntPtr CPointer = sfSprite_create();
        private Texture texture;

        public Sprite() { }
        public Sprite(Texture texture, IntRect rectangle)
        {
            Texture = texture;
            sfSprite_setTextureRect(CPointer, rectangle);
        }

        // The texture is kept so that it lives as long as the sprite that draws it.
        public Texture Texture { set { texture = value; sfSprite_setTexture(CPointer, value.CPointer, false); } }
        public Vector2f Position { set { sfSprite_setPosition(CPointer, value); } }

        [DllImport("csfml-graphics")] private static extern IntPtr sfSprite_create();
        [DllImport("csfml-graphics")] private static extern void sfSprite_setTexture(IntPtr sprite, IntPtr texture, bool resetRect);
        [DllImport("csfml-graphics")] private static extern void sfSprite_setTextureRect(IntPtr sprite, IntRect rectangle);
        [DllImport("csfml-graphics")] private static extern void sfSprite_setPosition(IntPtr sprite, Vector2f position);
    }

    public class RectangleShape
    {
        internal readonly IntPtr CPointer = sfRectangleShape_create();
        private Texture texture;

        public RectangleShape(Vector2f size) { Size = size; }
        ~RectangleShape() { sfRectangleShape_destroy(CPointer); }

        public Texture Texture
        {
            get { return texture; }
            // A null texture throws here, because value.CPointer is read. SFML.Net's shapes pass
            // null on as no texture.
            set { texture = value; sfRectangleShape_setTexture(CPointer, value.CPointer, false); }
        }
        public IntRect TextureRect { set { sfRectangleShape_setTextureRect(CPointer, value); } }
        public Vector2f Size { set { sfRectangleShape_setSize(CPointer, value); } }
        public Color FillColor { set { sfRectangleShape_setFillColor(CPointer, value); } }
        public Vector2f Position
        {
            get { return sfRectangleShape_getPosition(CPointer); }
            set { sfRectangleShape_setPosition(CPointer, value); }
        }
        public Vector2f Scale
        {
            get { return sfRectangleShape_getScale(CPointer); }
            set { sfRectangleShape_setScale(CPointer, value); }
        }
        public FloatRect GetGlobalBounds() { return sfRectangleShape_getGlobalBounds(CPointer); }

        [DllImport("csfml-graphics")] private static extern IntPtr sfRectangleShape_create();
        [DllImport("csfml-graphics")] private static extern void sfRectangleShape_destroy(IntPtr shape);
        [DllImport("csfml-graphics")] private static extern void sfRectangleShape_setTexture(IntPtr shape, IntPtr texture, bool resetRect);
        [DllImport("csfml-graphics")] private static extern void sfRectangleShape_setTextureRect(IntPtr shape, IntRect rect);
        [DllImport("csfml-graphics")] private static extern void sfRectangleShape_setSize(IntPtr shape, Vector2f size);
        [DllImport("csfml-graphics")] private static extern void sfRectangleShape_setFillColor(IntPtr shape, Color color);
        [DllImport("csfml-graphics")] private static extern void sfRectangleShape_setPosition(IntPtr shape, Vector2f position);
        [DllImport("csfml-graphics")] private static extern Vector2f sfRectangleShape_getPosition(IntPtr shape);
        [DllImport("csfml-graphics")] private static extern void sfRectangleShape_setScale(IntPtr shape, Vector2f scale);
        [DllImport("csfml-graphics")] private static extern Vector2f sfRectangleShape_getScale(IntPtr shape);
        [DllImport("csfml-graphics")] private static extern FloatRect sfRectangleShape_getGlobalBounds(IntPtr shape);
    }

    public class Text
    {
        internal readonly IntPtr CPointer = sfText_create();
        private Font font;
        private string displayedString = "";

        public Text() { }
        public Text(string str, Font font)
        {
            DisplayedString = str;
            Font = font;
        }
        ~Text() { sfText_destroy(CPointer); }

        public string DisplayedString
        {
            get { return displayedString; }
            // CSFML takes the string as zero-terminated UTF-32, which keeps the Polish letters.
            set { displayedString = value; sfText_setUnicodeString(CPointer, Encoding.UTF32.GetBytes(value + "\0")); }
        }
        public Font Font { set { font = value; sfText_setFont(CPointer, value.CPointer); } }
        public uint CharacterSize
        {
            get { return sfText_getCharacterSize(CPointer); }
            set { sfText_setCharacterSize(CPointer, value); }
        }
        public Vector2f Position { set { sfText_setPosition(CPointer, value); } }
        public Vector2f Scale { set { sfText_setScale(CPointer, value); } }
        public Color Color { set { sfText_setFillColor(CPointer, value); } }

        [DllImport("csfml-graphics")] private static extern IntPtr sfText_create();
        [DllImport("csfml-graphics")] private static extern void sfText_destroy(IntPtr text);
        [DllImport("csfml-graphics")] private static extern void sfText_setUnicodeString(IntPtr text, byte[] utf32);
        [DllImport("csfml-graphics")] private static extern void sfText_setFont(IntPtr text, IntPtr font);
        [DllImport("csfml-graphics")] private static extern uint sfText_getCharacterSize(IntPtr text);
        [DllImport("csfml-graphics")] private static extern void sfText_setCharacterSize(IntPtr text, uint size);
        [DllImport("csfml-graphics")] private static extern void sfText_setPosition(IntPtr text, Vector2f position);
        [DllImport("csfml-graphics")] private static extern void sfText_setScale(IntPtr text, Vector2f scale);
        [DllImport("csfml-graphics")] private static extern void sfText_setFillColor(IntPtr text, Color color);
    }

    public class RenderWindow
    {
        private readonly IntPtr CPointer;

        public event EventHandler Closed;
        public event EventHandler<KeyEventArgs> KeyPressed;
        public event EventHandler<KeyEventArgs> KeyReleased;
        public event EventHandler<MouseMoveEventArgs> MouseMoved;
        public event EventHandler<MouseButtonEventArgs> MouseButtonPressed;

        public RenderWindow(VideoMode mode, string title)
        {
            // Style 7 is CSFML's default: title bar, resize and close.
            CPointer = sfRenderWindow_create(mode, title, 7, IntPtr.Zero);
            if (CPointer == IntPtr.Zero) throw new InvalidOperationException("Failed to open a window (is DISPLAY set?)");
            // SFML 2.5 centres a new window vertically by the screen's width; centre it by its height.
            VideoMode desktop = sfVideoMode_getDesktopMode();
            // SFML.Net's constructor does not move the window like this. In the default unchecked
            // context, the uint difference wraps when the screen is smaller than the window, and
            // the cast makes it negative again. For example, an 800-wide screen and a 1024-wide
            // window give -224, halved to -112, so the window stays centred and overhangs both
            // sides.
            sfRenderWindow_setPosition(CPointer, new Vector2i((int)(desktop.Width - mode.Width) / 2, (int)(desktop.Height - mode.Height) / 2));
        }

        public bool IsOpen { get { return sfRenderWindow_isOpen(CPointer); } }
        public Vector2u Size { get { return sfRenderWindow_getSize(CPointer); } }

        /// <summary>
        /// Hands each waiting window event to its handler. Event codes follow CSFML's sfEventType.
        /// </summary>
        public void DispatchEvents()
        {
            RawEvent e;
            // Only close, key press, key release, mouse button press and mouse move reach a
            // handler. Every other event is read and dropped, while SFML.Net raises an event for
            // each kind. Key events carry only the code, none of the modifier flags.
            while (sfRenderWindow_pollEvent(CPointer, out e))
            {
                switch (e.Type)
                {
                    case 0: if (Closed != null) Closed(this, EventArgs.Empty); break;
                    case 5: if (KeyPressed != null) KeyPressed(this, new KeyEventArgs((Keyboard.Key)e.A)); break;
                    case 6: if (KeyReleased != null) KeyReleased(this, new KeyEventArgs((Keyboard.Key)e.A)); break;
                    case 9: if (MouseButtonPressed != null) MouseButtonPressed(this, new MouseButtonEventArgs()); break;
                    case 11: if (MouseMoved != null) MouseMoved(this, new MouseMoveEventArgs(e.A, e.B)); break;
                }
            }
        }

        public void Clear(Color color) { sfRenderWindow_clear(CPointer, color); }
        public void Draw(Sprite sprite) { sfRenderWindow_drawSprite(CPointer, sprite.CPointer, IntPtr.Zero); }
        public void Draw(RectangleShape shape) { sfRenderWindow_drawRectangleShape(CPointer, shape.CPointer, IntPtr.Zero); }
        public void Draw(Text text) { sfRenderWindow_drawText(CPointer, text.CPointer, IntPtr.Zero); }
        public void Display() { sfRenderWindow_display(CPointer); }
        public void Close() { sfRenderWindow_close(CPointer); }

        /// <summary>
        /// Room for CSFML's sfEvent union: its type, then the first three fields of the event.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        private struct RawEvent
        {
            public int Type, A, B, C;
        }

        [DllImport("csfml-graphics")] private static extern IntPtr sfRenderWindow_create(VideoMode mode, string title, uint style, IntPtr settings);
        [DllImport("csfml-window")] private static extern VideoMode sfVideoMode_getDesktopMode();
        [DllImport("csfml-graphics")] private static extern void sfRenderWindow_setPosition(IntPtr window, Vector2i position);
        [DllImport("csfml-graphics")] private static extern bool sfRenderWindow_isOpen(IntPtr window);
        [DllImport("csfml-graphics")] private static extern Vector2u sfRenderWindow_getSize(IntPtr window);
        [DllImport("csfml-graphics")] private static extern bool sfRenderWindow_pollEvent(IntPtr window, out RawEvent e);
        [DllImport("csfml-graphics")] private static extern void sfRenderWindow_clear(IntPtr window, Color color);
        [DllImport("csfml-graphics")] private static extern void sfRenderWindow_drawSprite(IntPtr window, IntPtr sprite, IntPtr states);
        [DllImport("csfml-graphics")] private static extern void sfRenderWindow_drawRectangleShape(IntPtr window, IntPtr shape, IntPtr states);
        [DllImport("csfml-graphics")] private static extern void sfRenderWindow_drawText(IntPtr window, IntPtr text, IntPtr states);
        [DllImport("csfml-graphics")] private static extern void sfRenderWindow_display(IntPtr window);
        [DllImport("csfml-graphics")] private static extern void sfRenderWindow_close(IntPtr window);
    }
}
