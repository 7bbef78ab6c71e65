/*
 * Abstract base for the game's screens. It keeps the game, graphics device and content manager
 * passed in, and each subclass supplies its own per-frame Update and Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PELVENOR;
using Song = Microsoft.Xna.Framework.Media.Song;

namespace PELVENOR.states
{
    public abstract class State
    {
        protected ContentManager _content;
        protected GraphicsDevice _graphicsDevice;
        protected Game1 _game;
        /// <summary>
        /// Lets a subclass keep a reference to the GameState it creates.
        /// </summary>
        protected GameState _gameState;

        public abstract void Draw(GameTime gameTime, SpriteBatch spriteBatch);

        public abstract void Update(GameTime gameTime);

        /// <summary>
        /// Only stores the references; subclasses load their content after this runs.
        /// </summary>
        public State (Game1 game, GraphicsDevice graphicsDevice, ContentManager content)
        {
            _game = game;
            _graphicsDevice = graphicsDevice;
            _content = content;
        }

    }
}
