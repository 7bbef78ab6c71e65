/*
 * A basic drawable made of a texture, a top-left Position, a scale and a depth layer. Its
 * Rectangle covers exactly the scaled image. Boat and ScrollingBackground draw through it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.ComponentModel;

namespace PELVENOR.Entities
{
    public class Sprite : Component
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
                // Sizes are truncated after scaling. A 101-wide texture at scale 0.5 gives width
                // 50.
                return new Rectangle((int)Position.X, (int)Position.Y, (int)(_texture.Width * _scale), (int)(_texture.Height * _scale));
            }
        }

        public float _scale = 1;



        public Sprite(Texture2D texture)
        {
            _texture = texture;
        }


        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Origin (0,0) keeps the drawn image aligned with Rectangle.
            spriteBatch.Draw(_texture, Position, null, Color.White, 0, new Vector2(0,0), _scale, SpriteEffects.None, Layer);

        }

    }
}
