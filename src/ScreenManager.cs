/*
 * Lazily created single instance that owns the current screen, the shared player, the fonts and
 * the UI manager. LoadLevel swaps in a screen by class name. LoadContent must then be called to
 * load it, total its collectable points and build the UI for the player. Update and Draw forward
 * to the screen, and for non-menu screens Draw adds the HUD and the pause, death and level-end
 * overlays.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public class ScreenManager
    {
        public Vector2 Dimensions { get; set; }
        public Screen currentscreen;

        private static ScreenManager instance;

        public ContentManager Content { get; private set; }

        public UIManager uimanager;

        public Player player;

        public SpriteFont arial, kenvector_future, kenvector_future_big, roboto;

        public static ScreenManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new ScreenManager();

                return instance;
            }
        }

        public ScreenManager() { }

        public void LoadLevel(string levelname)
        {
            if (currentscreen != null)
                currentscreen.UnloadContent();

            try
            {
                // The name must match a Screen class in PELVENOR. An unknown name makes Type.GetType
                // return null, and the catch swaps in the menu instead. Either way the caller must
                // call LoadContent.
                currentscreen = (Screen)Activator.CreateInstance(Type.GetType("PELVENOR." + levelname));
            }
            catch (Exception)
            {
                LoadLevel("Menu");
            }
        }

        public void LoadContent(ContentManager content)
        {
            // Created only on the first call and kept across levels.
            if (Content == null)
                Content = new ContentManager(content.ServiceProvider, "Content");

            // Loading the screen first matters: its map creates the player and its spawns fill the
            // collectables summed next, and the UIManager below is built with that new player.
            currentscreen.LoadContent();

            if (currentscreen.collectables.Count > 0)
            {
                foreach (var c in currentscreen.collectables)
                {
                    // totalcoins starts at 0 on a new screen and ends as the sum of every
                    // collectable's points, map-placed ones included; three red Jewels give 6.
                    currentscreen.totalcoins += c.points;
                }
            }

            arial = content.Load<SpriteFont>("Fonts/Arial");
            kenvector_future = content.Load<SpriteFont>("Fonts/kenvector_future");
            kenvector_future_big = content.Load<SpriteFont>("Fonts/kenvector_future_big");
            roboto = content.Load<SpriteFont>("Fonts/Roboto");

            uimanager = new UIManager(player);
            uimanager.LoadContent();
        }

        public void Update(GameTime gameTime)
        {
            currentscreen.Update(gameTime);
        }

        public void UpdateUI(GameTime gametime)
        {
            if (!currentscreen.inmenu)
                uimanager.Update(gametime);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            currentscreen.Draw(spriteBatch);

            if (!currentscreen.inmenu)
            {
                CheckLevelEnd(spriteBatch);

                uimanager.Draw(spriteBatch);
                // The pause overlay is hidden once the level has ended or the player is dead, so
                // it never stacks with the death overlay or an ended level.
                if (currentscreen.screenstate == Screen.ScreenState.Paused && !currentscreen.levelended && !player.isdead)
                    uimanager.PauseMenu(spriteBatch);
                if (player.isdead)
                    uimanager.DeathMenu(spriteBatch);
            }
        }

        private void CheckLevelEnd(SpriteBatch spritebatch)
        {
            // Checked on every Draw against the end tile's top-left corner. Once the player is
            // within 20 pixels, slow motion starts and the level-end menu draws each frame. A new
            // Screen's constructor clears slow motion again.
            if (Vector2.Distance(player.Position, currentscreen.map.endposition) < 20f)
            {
                Game1.slowmo = true;
                currentscreen.levelended = true;
                uimanager.LevelEndMenu(spritebatch);
            }
        }
    }
}
