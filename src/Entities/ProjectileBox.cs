/*
 * A single obstacle in a Wave. It draws a scaled texture with its top-left corner at Position and
 * has a collision rectangle that trims the top of the image.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.ComponentModel;

namespace PELVENOR.Entities
{
    public class ProjectileBox : Component
    {
        public Texture2D _texture;
        public Vector2 Position;


        protected float _layer { get; set; }

        public float Layer
        {
            get
            {
                return _layer;
            }
            set
            {
                _layer = value;
            }
        }

        public Rectangle Rectangle
        {
            get
            {
                // The hit box starts 50 units below Position, with full scaled width and
                // two-thirds of the scaled height. At Wave's scale of 0.3, a 200x300 texture gives
                // (X, Y+50, 60, 60).
                return new Rectangle((int)Position.X, (int)Position.Y +50, (int)(_texture.Width * _scale), (int)(_texture.Height * _scale/1.5));
            }
        }

        public Single _scale = 1;



        public ProjectileBox(Texture2D texture)
        {
            _texture = texture;
        }


        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The 50-unit offset above is not scaled, so it stays the same whatever _scale is.
            spriteBatch.Draw(_texture, Position, null, Color.White, 0, new Vector2(0, 0), _scale, SpriteEffects.None, Layer);

        }

    }
}
