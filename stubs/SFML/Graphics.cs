// Replacement for SFML.Net (stubs/SFML, see README): SFML.Graphics over CSFML 2.5. Rectangles are
// managed; textures, fonts, sprites, texts, shapes, views and the render window are native objects.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using SFML.System;
using SFML.Window;

namespace SFML.Graphics
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Color
    {
        public byte R, G, B, A;

        public Color(byte r, byte g, byte b) : this(r, g, b, 255) { }

        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public static readonly Color White = new Color(255, 255, 255);
        public static readonly Color Black = new Color(0, 0, 0);
        public static readonly Color Yellow = new Color(255, 255, 0);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct IntRect
    {
        public int Left, Top, Width, Height;

        public IntRect(int left, int top, int width, int height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FloatRect : IEquatable<FloatRect>
    {
        public float Left, Top, Width, Height;

        public FloatRect(float left, float top, float width, float height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public FloatRect(Vector2f position, Vector2f size) : this(position.X, position.Y, size.X, size.Y) { }

        public bool Contains(float x, float y)
        {
            float minX = Math.Min(Left, Left + Width), maxX = Math.Max(Left, Left + Width);
            float minY = Math.Min(Top, Top + Height), maxY = Math.Max(Top, Top + Height);
            return x >= minX && x < maxX && y >= minY && y < maxY;
        }

        public bool Intersects(FloatRect other) => Intersects(other, out _);

        /// <summary>Rectangles that only touch do not intersect; then the overlap is empty.</summary>
        public bool Intersects(FloatRect other, out FloatRect overlap)
        {
            float left = Math.Max(Math.Min(Left, Left + Width), Math.Min(other.Left, other.Left + other.Width));
            float top = Math.Max(Math.Min(Top, Top + Height), Math.Min(other.Top, other.Top + other.Height));
            float right = Math.Min(Math.Max(Left, Left + Width), Math.Max(other.Left, other.Left + other.Width));
            float bottom = Math.Min(Math.Max(Top, Top + Height), Math.Max(other.Top, other.Top + other.Height));
            if (left < right && top < bottom)
            {
                overlap = new FloatRect(left, top, right - left, bottom - top);
                return true;
            }
            overlap = default;
            return false;
        }

        public bool Equals(FloatRect other) => Left == other.Left && Top == other.Top && Width == other.Width && Height == other.Height;
        public override bool Equals(object obj) => obj is FloatRect other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(Left, Top, Width, Height);
        public static bool operator ==(FloatRect a, FloatRect b) => a.Equals(b);
        public static bool operator !=(FloatRect a, FloatRect b) => !a.Equals(b);
    }

    internal static class Native
    {
        public const string Lib = "libcsfml-graphics.so.2.5";

        /// <summary>A constructor's native object, or an exception when CSFML could not make it.</summary>
        public static IntPtr Made(IntPtr handle, string what) => handle != IntPtr.Zero ? handle : throw new InvalidOperationException("Failed to create " + what);

        /// <summary>A 0-terminated UTF-32 string, as sfText_setUnicodeString and sfRenderWindow_createUnicode take it.</summary>
        public static uint[] Utf32(string s) => s.EnumerateRunes().Select(r => (uint)r.Value).Append(0u).ToArray();
    }

    public class Texture
    {
        [DllImport(Native.Lib)] private static extern IntPtr sfTexture_createFromFile([MarshalAs(UnmanagedType.LPUTF8Str)] string file, IntPtr area);
        [DllImport(Native.Lib)] private static extern Vector2u sfTexture_getSize(IntPtr texture);

        /// <summary>
        /// No class in this stub destroys its native object, as none has Dispose or a finalizer,
        /// unlike SFML.Net, which frees it on Dispose or finalization.
        /// </summary>
        internal readonly IntPtr Handle;

        public Texture(string filename)
        {
            // A texture or font that fails to load throws InvalidOperationException in this stub,
            // unlike SFML.Net, which throws LoadingFailedException.
            Handle = Native.Made(sfTexture_createFromFile(filename, IntPtr.Zero), "texture from " + filename);
        }

        public Vector2u Size => sfTexture_getSize(Handle);
    }

    public class Font
    {
        [DllImport(Native.Lib)] private static extern IntPtr sfFont_createFromFile([MarshalAs(UnmanagedType.LPUTF8Str)] string file);

        internal readonly IntPtr Handle;

        public Font(string filename)
        {
            Handle = Native.Made(sfFont_createFromFile(filename), "font from " + filename);
        }
    }

    /// <summary>
    /// Empty here, unlike SFML.Net's Drawable, which declares the Draw method a render target
    /// calls; RenderWindow.Draw decides by type instead.
    /// </summary>
    public interface Drawable { }

    /// <summary>The position, kept here and handed to the native object on every change.</summary>
    public abstract class Transformable
    {
        private Vector2f position;

        public Vector2f Position { get => position; set { position = value; SetPosition(value); } }

        private protected abstract void SetPosition(Vector2f value);
    }

    public class Sprite : Transformable, Drawable
    {
        [DllImport(Native.Lib)] private static extern IntPtr sfSprite_create();
        [DllImport(Native.Lib)] private static extern void sfSprite_setTexture(IntPtr sprite, IntPtr texture, int resetRect);
        [DllImport(Native.Lib)] private static extern void sfSprite_setTextureRect(IntPtr sprite, IntRect rect);
        [DllImport(Native.Lib)] private static extern IntRect sfSprite_getTextureRect(IntPtr sprite);
        [DllImport(Native.Lib)] private static extern void sfSprite_setPosition(IntPtr sprite, Vector2f position);
        [DllImport(Native.Lib)] private static extern void sfSprite_setScale(IntPtr sprite, Vector2f scale);
        [DllImport(Native.Lib)] private static extern void sfSprite_setOrigin(IntPtr sprite, Vector2f origin);
        [DllImport(Native.Lib)] private static extern void sfSprite_setColor(IntPtr sprite, Color color);
        [DllImport(Native.Lib)] private static extern FloatRect sfSprite_getLocalBounds(IntPtr sprite);
        [DllImport(Native.Lib)] private static extern FloatRect sfSprite_getGlobalBounds(IntPtr sprite);

        internal readonly IntPtr Handle = Native.Made(sfSprite_create(), "sprite");
        private Texture texture;
        private Color color = Color.White;
        private Vector2f origin, scale = new Vector2f(1, 1);

        public Sprite(Texture texture)
        {
            this.texture = texture;
            sfSprite_setTexture(Handle, texture.Handle, 1);
        }

        public Sprite(Texture texture, IntRect rectangle) : this(texture)
        {
            TextureRect = rectangle;
        }

        /// <summary>Another texture keeps the current texture rectangle.</summary>
        public Texture Texture { get => texture; set { texture = value; sfSprite_setTexture(Handle, value.Handle, 0); } }
        public IntRect TextureRect { get => sfSprite_getTextureRect(Handle); set => sfSprite_setTextureRect(Handle, value); }
        public Color Color { get => color; set { color = value; sfSprite_setColor(Handle, value); } }
        public Vector2f Scale { get => scale; set { scale = value; sfSprite_setScale(Handle, value); } }
        public Vector2f Origin { get => origin; set { origin = value; sfSprite_setOrigin(Handle, value); } }
        public FloatRect GetLocalBounds() => sfSprite_getLocalBounds(Handle);
        public FloatRect GetGlobalBounds() => sfSprite_getGlobalBounds(Handle);

        private protected override void SetPosition(Vector2f value) => sfSprite_setPosition(Handle, value);
    }

    public class Text : Transformable, Drawable
    {
        [DllImport(Native.Lib)] private static extern IntPtr sfText_create();
        [DllImport(Native.Lib)] private static extern void sfText_setFont(IntPtr text, IntPtr font);
        [DllImport(Native.Lib)] private static extern void sfText_setUnicodeString(IntPtr text, uint[] utf32);
        [DllImport(Native.Lib)] private static extern void sfText_setCharacterSize(IntPtr text, uint size);
        [DllImport(Native.Lib)] private static extern void sfText_setFillColor(IntPtr text, Color color);
        [DllImport(Native.Lib)] private static extern void sfText_setOutlineColor(IntPtr text, Color color);
        [DllImport(Native.Lib)] private static extern void sfText_setOutlineThickness(IntPtr text, float thickness);
        [DllImport(Native.Lib)] private static extern void sfText_setPosition(IntPtr text, Vector2f position);
        [DllImport(Native.Lib)] private static extern FloatRect sfText_getLocalBounds(IntPtr text);

        internal readonly IntPtr Handle = Native.Made(sfText_create(), "text");
        private readonly Font font;
        private string displayedString;
        private Color fillColor = Color.White, outlineColor = Color.Black;
        private float outlineThickness;

        public Text(string str, Font font, uint characterSize)
        {
            this.font = font;
            sfText_setFont(Handle, font.Handle);
            DisplayedString = str;
            sfText_setCharacterSize(Handle, characterSize);
        }

        public string DisplayedString { get => displayedString; set { displayedString = value; sfText_setUnicodeString(Handle, Native.Utf32(value)); } }
        public Color FillColor { get => fillColor; set { fillColor = value; sfText_setFillColor(Handle, value); } }
        public Color OutlineColor { get => outlineColor; set { outlineColor = value; sfText_setOutlineColor(Handle, value); } }
        public float OutlineThickness { get => outlineThickness; set { outlineThickness = value; sfText_setOutlineThickness(Handle, value); } }
        public FloatRect GetLocalBounds() => sfText_getLocalBounds(Handle);

        private protected override void SetPosition(Vector2f value) => sfText_setPosition(Handle, value);
    }

    public class RectangleShape : Transformable, Drawable
    {
        [DllImport(Native.Lib)] private static extern IntPtr sfRectangleShape_create();
        [DllImport(Native.Lib)] private static extern void sfRectangleShape_setSize(IntPtr shape, Vector2f size);
        [DllImport(Native.Lib)] private static extern void sfRectangleShape_setFillColor(IntPtr shape, Color color);
        [DllImport(Native.Lib)] private static extern void sfRectangleShape_setOutlineColor(IntPtr shape, Color color);
        [DllImport(Native.Lib)] private static extern void sfRectangleShape_setOutlineThickness(IntPtr shape, float thickness);
        [DllImport(Native.Lib)] private static extern void sfRectangleShape_setPosition(IntPtr shape, Vector2f position);

        internal readonly IntPtr Handle = Native.Made(sfRectangleShape_create(), "rectangle shape");
        private Vector2f size;
        private Color fillColor = Color.White, outlineColor = Color.White;
        private float outlineThickness;

        public RectangleShape(Vector2f size)
        {
            Size = size;
        }

        public Vector2f Size { get => size; set { size = value; sfRectangleShape_setSize(Handle, value); } }
        public Color FillColor { get => fillColor; set { fillColor = value; sfRectangleShape_setFillColor(Handle, value); } }
        public Color OutlineColor { get => outlineColor; set { outlineColor = value; sfRectangleShape_setOutlineColor(Handle, value); } }
        public float OutlineThickness { get => outlineThickness; set { outlineThickness = value; sfRectangleShape_setOutlineThickness(Handle, value); } }

        private protected override void SetPosition(Vector2f value) => sfRectangleShape_setPosition(Handle, value);
    }

    public class View
    {
        [DllImport(Native.Lib)] private static extern IntPtr sfView_create();
        [DllImport(Native.Lib)] private static extern void sfView_setCenter(IntPtr view, Vector2f center);
        [DllImport(Native.Lib)] private static extern void sfView_setSize(IntPtr view, Vector2f size);
        [DllImport(Native.Lib)] private static extern Vector2f sfView_getCenter(IntPtr view);
        [DllImport(Native.Lib)] private static extern Vector2f sfView_getSize(IntPtr view);

        internal readonly IntPtr Handle = Native.Made(sfView_create(), "view");

        public View(Vector2f center, Vector2f size)
        {
            sfView_setSize(Handle, size);
            Center = center;
        }

        public Vector2f Center { get => sfView_getCenter(Handle); set => sfView_setCenter(Handle, value); }
        public Vector2f Size => sfView_getSize(Handle);
    }

    public class RenderWindow : SFML.Window.Window
    {
        private const uint DefaultStyle = 7;

        [DllImport(Native.Lib)] private static extern IntPtr sfRenderWindow_createUnicode(VideoMode mode, uint[] title, uint style, IntPtr settings);
        [DllImport(Native.Lib)] private static extern void sfRenderWindow_close(IntPtr window);
        [DllImport(Native.Lib)] private static extern int sfRenderWindow_isOpen(IntPtr window);
        [DllImport(Native.Lib)] private static extern int sfRenderWindow_pollEvent(IntPtr window, out Event e);
        [DllImport(Native.Lib)] private static extern Vector2u sfRenderWindow_getSize(IntPtr window);
        [DllImport(Native.Lib)] private static extern void sfRenderWindow_setPosition(IntPtr window, Vector2i position);
        [DllImport(Native.Lib)] private static extern void sfRenderWindow_setFramerateLimit(IntPtr window, uint limit);
        [DllImport(Native.Lib)] private static extern void sfRenderWindow_clear(IntPtr window, Color color);
        [DllImport(Native.Lib)] private static extern void sfRenderWindow_display(IntPtr window);
        [DllImport(Native.Lib)] private static extern void sfRenderWindow_setView(IntPtr window, IntPtr view);
        [DllImport(Native.Lib)] private static extern void sfRenderWindow_drawSprite(IntPtr window, IntPtr sprite, IntPtr states);
        [DllImport(Native.Lib)] private static extern void sfRenderWindow_drawText(IntPtr window, IntPtr text, IntPtr states);
        [DllImport(Native.Lib)] private static extern void sfRenderWindow_drawRectangleShape(IntPtr window, IntPtr shape, IntPtr states);

        internal readonly IntPtr Handle;

        public RenderWindow(VideoMode mode, string title)
        {
            // After creating the window, this constructor moves it to the screen's top-left
            // corner, which SFML.Net's constructor does not do.
            Handle = Native.Made(sfRenderWindow_createUnicode(mode, Native.Utf32(title), DefaultStyle, IntPtr.Zero), "window");
            // Without a window manager the window would open partly off the screen.
            sfRenderWindow_setPosition(Handle, new Vector2i());
        }

        public override bool IsOpen => sfRenderWindow_isOpen(Handle) != 0;
        public override Vector2u Size => sfRenderWindow_getSize(Handle);
        public override void Close() => sfRenderWindow_close(Handle);
        public override void Display() => sfRenderWindow_display(Handle);
        public override void SetFramerateLimit(uint limit) => sfRenderWindow_setFramerateLimit(Handle, limit);
        private protected override bool PollEvent(out Event e) => sfRenderWindow_pollEvent(Handle, out e) != 0;

        public void Clear(Color color) => sfRenderWindow_clear(Handle, color);

        /// <summary>The window keeps a copy: set the view again after changing it.</summary>
        public void SetView(View view) => sfRenderWindow_setView(Handle, view.Handle);

        public void Draw(Drawable drawable)
        {
            // Only Sprite, Text and RectangleShape are drawn; any other Drawable is ignored
            // without an error, unlike SFML.Net, which calls the drawable's own Draw.
            switch (drawable)
            {
                case Sprite sprite: sfRenderWindow_drawSprite(Handle, sprite.Handle, IntPtr.Zero); break;
                case Text text: sfRenderWindow_drawText(Handle, text.Handle, IntPtr.Zero); break;
                case RectangleShape shape: sfRenderWindow_drawRectangleShape(Handle, shape.Handle, IntPtr.Zero); break;
            }
        }
    }
}
