/*
 * Menu screen whose drawing comes from the UI manager. Escape loads the screen named Menu.
 * Otherwise the camera is held on its viewport center, and the base screen keeps cycling the
 * music.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    class LevelSelectMenu : Screen
    {
        public LevelSelectMenu()
        {
            // With inmenu set, the base screen builds no map and skips updating and drawing the
            // player and entities, so base.Draw draws nothing here.
            inmenu = true;
        }

        public override void LoadContent()
        {
            base.LoadContent();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Update(GameTime gametime)
        {
            if (InputManager.Instance.KeyPressed(Keys.Escape))
            {
                ScreenManager.Instance.LoadLevel("Menu");
                ScreenManager.Instance.LoadContent(content);
            }

            Game1.camera.Center(Game1.camera.ViewPortCenter, 50, 50, 32);
            base.Update(gametime);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            ScreenManager.Instance.uimanager.LevelSelectMenu(spritebatch);
            base.Draw(spritebatch);
        }
    }
}
