/*
 * Shows the game-over screen: the title over black and a skull fade in together, then the continue
 * hint fades in. Pressing the menu control returns to the main menu. LoadTextures must be called
 * before any Draw, because Skull is static and shared.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using static PELVENOR.Text_Element;

namespace PELVENOR
{
    public class Endscreen
    {
        private Text_Element GameOverText;
        private Text_Element Hint;
        private static Texture2D Skull;
        private Rectangle SkullPosition;
        public static void LoadTextures(Texture2D skull)
        {
            Skull = skull;
        }
        private float fading = 0, fadingHint = 0;

        public Endscreen()
        {
            GameOverText = new Text_Element(
            new Rectangle(0, 0, Gamesettings.Resolution.Width, Gamesettings.Resolution.Height),
            "game over",
            Color.White,
            Basic_Elements.CreateRectangle(new Vector2(Gamesettings.Resolution.Width, Gamesettings.Resolution.Height), Color.Black),
            Gamesettings.TitleFont, 0, true, true, true
            );
            SkullPosition = new Rectangle(Gamesettings.Resolution.Width / 2 - 100, Gamesettings.Resolution.Height / 4 - 100, 200, 200);
            Hint = new Text_Element(
            new Rectangle(0, Gamesettings.Resolution.Height * 3 / 4, Gamesettings.Resolution.Width, 100),
            "Press " + ControlManager._MENU.ToString() + " to continue.",
            Color.White, null,
            Gamesettings.MenuFont, 0, true, true, true
            );
        }

        public void Update(GameTime gameTime)
        {
            // Each fade takes about 400 ms of game time, and the hint starts only once the title
            // is full. A 16 ms frame adds 0.04.
            if (fading < 1)
                fading += gameTime.ElapsedGameTime.Milliseconds / (float)400;
            else if (fadingHint < 1)
                fadingHint += gameTime.ElapsedGameTime.Milliseconds / (float)400;
            // Clamp because the last step can overshoot 1.
            if (fading > 1) fading = 1;
            if (fadingHint > 1) fadingHint = 1;
            if (ControlManager.Check(ControlManager._MENU))
                Menu.ToMainmenu(0);
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            // Text_Element.Draw takes a visibility from 0 to 100, so the fraction is scaled.
            GameOverText.Draw((int)(100 * fading));
            Hint.Draw((int)(100 * fadingHint));
            // The skull opens its own batch, so Draw must be called while the given SpriteBatch is
            // not already begun.
            spriteBatch.Begin();
            spriteBatch.Draw(Skull, SkullPosition, Color.White * fading);
            spriteBatch.End();
        }
    }
}
