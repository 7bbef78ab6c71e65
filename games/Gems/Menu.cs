using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    /// <summary>The main menu screen; its Quit button sets canquit, and the game then exits.</summary>
    public class Menu : Screen
    {
        public bool canquit;

        public Menu()
        {
            inmenu = true;
        }

        public override void Update(GameTime gametime)
        {
            Game1.camera.Center(Game1.camera.ViewPortCenter, 50, 50, 32);
            base.Update(gametime);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            ScreenManager.Instance.uimanager.MainMenu(spritebatch);
            base.Draw(spritebatch);
        }
    }
}
