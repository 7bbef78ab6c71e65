/*
 * Keeps its own sprite batch and a 1×1 white texture that it stretches into bars. Update picks up
 * the stats of StoreFunctionElement.Spieler, and Draw shows nothing while that is null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    /// <summary>The HUD at the top right: the hull's health and the fuel, as bars with their numbers.</summary>
    public static class HPInfo
    {
        private const int width = 300, height = 30;

        private static SpriteBatch spriteBatch;
        private static Texture2D pixel;
        private static Stats stats;

        public static void Init()
        {
            spriteBatch = new SpriteBatch(Game1.graphics.GraphicsDevice);
            pixel = Basic_Elements.CreateRectangle(Vector2.One, Color.White);
        }

        public static void Update(GameTime gameTime)
        {
            stats = StoreFunctionElement.Spieler?.stats;
        }

        public static void Draw()
        {
            if (stats == null)
                return;
            spriteBatch.Begin();
            // Health is divided as a double, so 75 of 100 gives 0.75 and a 225-pixel bar rather
            // than an empty one.
            DrawBar(0, stats.currentHealth / (double)stats.maxHealth, stats.currentHealth + " / " + stats.maxHealth + " hp", Color.Firebrick);
            DrawBar(1, stats.currentFuel / stats.maxFuel, (int)stats.currentFuel + " / " + (int)stats.maxFuel + " l", Color.DarkGoldenrod);
            spriteBatch.End();
        }

        private static void DrawBar(int row, double fraction, string text, Color color)
        {
            // Bars are 300×30, 20 pixels from the right edge of Gamesettings.Resolution, with row
            // 0 at y 20 and row 1 at y 60. The fill is clamped to the frame.
            var frame = new Rectangle(Gamesettings.Resolution.Width - width - 20, 20 + row * (height + 10), width, height);
            spriteBatch.Draw(pixel, frame, Color.Black * 0.6f);
            spriteBatch.Draw(pixel, new Rectangle(frame.X, frame.Y, (int)(width * MathHelper.Clamp((float)fraction, 0, 1)), height), color);
            spriteBatch.DrawString(Gamesettings.MenuFont, text, new Vector2(frame.X + 8, frame.Y + 4), Color.White);
        }
    }
}
