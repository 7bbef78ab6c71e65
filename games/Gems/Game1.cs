/*
 * Runs the game loop. Each Update reads the frame's seconds and keyboard, and ends the game once
 * the menu allows it. It then toggles pause on Escape and updates the current screen, its HUD and
 * the camera. Draw renders the screen through the camera's transform. The static camera, graphics
 * and deltatime are set here and read by other classes, such as Menu's use of the camera.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    /// <summary>
    /// Lost in Time's game loop: input, the current screen of ScreenManager, its HUD and the
    /// camera; Escape pauses a level, and the menu's Quit ends the game.
    /// </summary>
    public class Game1 : Game
    {
        public static bool slowmo;
        /// <summary>Seconds of the last frame.</summary>
        public static float deltatime;
        public static Camera camera;
        public static GraphicsDeviceManager graphics;

        private SpriteBatch spriteBatch;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1920;
            graphics.PreferredBackBufferHeight = 1080;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            camera = new Camera(GraphicsDevice.Viewport);
            ScreenManager.Instance.Dimensions = new Vector2(1920, 1080);
            ScreenManager.Instance.LoadLevel("Menu");
            ScreenManager.Instance.LoadContent(Content);
        }

        protected override void Update(GameTime gameTime)
        {
            deltatime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            InputManager.Instance.Update();
            var screen = ScreenManager.Instance.currentscreen;

            if (screen is Menu menu && menu.canquit)
                Exit();

            // Escape toggles pause only in a running level: not in a menu, not after the level
            // ends and not while the player is dead. KeyPressed needs the key to be up last frame,
            // so holding Escape flips the state once and not every frame.
            if (!screen.inmenu && !screen.levelended && !ScreenManager.Instance.player.isdead && InputManager.Instance.KeyPressed(Keys.Escape))
                screen.screenstate = screen.screenstate == Screen.ScreenState.Paused ? Screen.ScreenState.Playing : Screen.ScreenState.Paused;

            // While paused only the screen's world update stops. The HUD and the camera still
            // update, so the pause UI stays live and a running shake still times out.
            if (screen.screenstate != Screen.ScreenState.Paused)
                ScreenManager.Instance.Update(gameTime);
            ScreenManager.Instance.UpdateUI(gameTime);
            camera.Update(deltatime);

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            // Deferred: tiles and sprites use different layer depths, and the call order decides.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null, null, camera.Transform);
            ScreenManager.Instance.Draw(spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
