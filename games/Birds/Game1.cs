/*
 * Sets up a 1920×1080 window, then loads the bird, two background tiles with one scroller each,
 * the level of boxes and the boat. While Globals.isrunning holds, each frame advances the wave
 * timer, scrolls and wraps the background, updates bird, level and boat, and tests the bird
 * against every box. A hit clears Globals.isrunning, and only Update reads that flag, so Draw
 * keeps showing the frozen frame and Escape still quits.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PELVENOR.Entities;

namespace PELVENOR
{
    /// <summary>
    /// Birds' game loop: the run starts at once and lasts until the bird touches a box; then
    /// nothing moves any more and the last picture stays.
    /// </summary>
    public class Game1 : Game
    {
        private GraphicsDeviceManager _graphics;
        private SpriteBatch _spriteBatch;
        private Bird _bird;
        private Level _level;
        private Sprite[] _backgroundTiles;
        private ScrollingBackground[] _backgrounds;
        private Boat _boat;

        public Game1()
        {
            _graphics = new GraphicsDeviceManager(this);
            // The back buffer height matches the tile height of 1080 that is used below for
            // stacking and wrapping.
            _graphics.PreferredBackBufferWidth = 1920;
            _graphics.PreferredBackBufferHeight = 1080;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            _spriteBatch = new SpriteBatch(GraphicsDevice);
            var background = Content.Load<Texture2D>("background");

            _bird = new Bird(Content.Load<Texture2D>("bird")) { Position = new Vector2(880, 200) };
            // Two screen-high tiles, one below the other, so the sky never shows while they scroll.
            _backgroundTiles = new[] { new Sprite(background), new Sprite(background) { Position = new Vector2(0, 1080) } };
            _backgrounds = new[]
            {
                new ScrollingBackground(_backgroundTiles[0], _bird, 100),
                new ScrollingBackground(_backgroundTiles[1], _bird, 100),
            };
            _level = new Level(Content, Content.Load<Texture2D>("box"));
            _boat = new Boat(Content.Load<Texture2D>("boat"), 0.5f);
            Globals.isrunning = true;
        }

        protected override void Update(GameTime gameTime)
        {
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                Exit();

            if (Globals.isrunning)
            {
                Globals.wavetimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                foreach (var background in _backgrounds)
                    background.Update(gameTime);
                // A tile that has moved a whole screen up jumps two screens down, behind the other
                // tile; for example, Y at -1085 becomes 1075. This runs after the scrollers have
                // moved, in the same frame.
                foreach (var tile in _backgroundTiles)
                    if (tile.Position.Y <= -1080)
                        tile.Position.Y += 2160;
                _bird.Update(gameTime);
                _level.Update(gameTime);
                _boat.Update(gameTime);

                // Box slots in a wave may be null and are skipped. Either of the bird's two
                // rectangles touching a box ends the run, and the remaining boxes are still
                // checked in this frame.
                foreach (var wave in _level._waves)
                    foreach (var box in wave._wave)
                        if (box != null && (_bird.Rectangle.Intersects(box.Rectangle) || _bird.Rectangle2.Intersects(box.Rectangle)))
                            Globals.isrunning = false;
            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.SkyBlue);
            // Deferred: the call order puts the bird in front of everything else.
            _spriteBatch.Begin();
            foreach (var background in _backgrounds)
                background.Draw(gameTime, _spriteBatch);
            _level.Draw(gameTime, _spriteBatch);
            _boat.Draw(gameTime, _spriteBatch);
            _bird.Draw(gameTime, _spriteBatch);
            _spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
