/*
 * Wraps a Sprite and scrolls it upward at _scrollingSpeed units per second while Globals.isrunning
 * is true. Setting Layer also writes the value through to the sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.ComponentModel;

namespace PELVENOR.Entities
{
    public class ScrollingBackground : Component
    {
        private float _layer;
        private float _scrollingSpeed;
        private Sprite _sprite;
        private readonly Bird _bird;
        private float _speed;
       
        

        public float Layer
        {
            get
            {
                return _layer;
            }
            set
            {
                _layer = value;
                // The setter copies the depth onto the wrapped sprite, because Draw reads the
                // sprite's own Layer.
                _sprite.Layer = _layer;
            }
        }

        public ScrollingBackground(Sprite sprite, Bird bird,
            float scrollingSpeed)
        {
            _bird = bird;
            _sprite = sprite;
            _scrollingSpeed = scrollingSpeed;

        }

        public void Update(GameTime gametime)
        {
            ApplySpeed(gametime);

        }

        private void ApplySpeed(GameTime gametime)
        {
            // When isrunning is false the sprite stays put, and the elapsed time of those frames
            // is discarded rather than caught up later.
            if(Globals.isrunning)
            {
                _speed =
                    (float)gametime.ElapsedGameTime.TotalSeconds;
                // Y decreases, so the image rises. At a speed of 300 and 0.02 s elapsed, it rises
                // 6 units.
                _sprite.Position.Y -= _speed * _scrollingSpeed;

            }
            
        }

        public void Draw(GameTime gametime, SpriteBatch spritebatch)
        {

            // The sprite is drawn whether or not scrolling is running.
            _sprite.Draw(gametime, spritebatch);

        }

    }
}
