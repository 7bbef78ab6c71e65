/*
 * Menu screen for the credits: it runs the base Screen logic, then has the UI manager draw the
 * credits menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    class Credits : Screen
    {
        public Credits()
        {
            inmenu = true;
        }

        public override void LoadContent()
        {
            base.LoadContent();
        }

        public override void Update(GameTime gametime)
        {
            base.Update(gametime);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            base.Draw(spritebatch);

            // Called after base.Draw so the credits appear on top of what the base screen draws.
            ScreenManager.Instance.uimanager.CreditsMenu(spritebatch);
        }
    }
}
