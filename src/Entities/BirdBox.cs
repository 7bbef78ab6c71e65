/*
 * Holds a scaled texture with a draw layer and two differently shaped collision rectangles. Bird
 * extends it and overrides Update, while Draw renders the texture at Position without rotation or
 * tint.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.ComponentModel;

namespace PELVENOR.Entities
{
    public class BirdBox : Component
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
                // This is a narrow box that starts 50 units right of Position, with one third of
                // the scaled width and the full scaled height. For example, a 300x120 texture at
                // scale 1 gives (X+50, Y, 100, 120).
                return new Rectangle((int)Position.X + 50, (int)Position.Y, (int)(_texture.Width * _scale / 3), (int)(_texture.Height * _scale));
            }
        }
        public Rectangle Rectangle2
        {
            get
            {
                // This is a flat box along the top, inset 14 units, with width divided by 1.2 and
                // a quarter of the height. The same 300x120 texture gives (X+14, Y, 250, 30).
                return new Rectangle((int)Position.X + 14, (int)Position.Y, (int)(_texture.Width * _scale / 1.2), (int)(_texture.Height * _scale/ 4));
            }
        }

        public Single _scale = 1;



        public BirdBox(Texture2D texture)
        {
            _texture = texture;
        }


        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Origin (0,0) makes Position the top-left corner, matching the rectangles above.
            spriteBatch.Draw(_texture, Position, null, Color.White, 0, new Vector2(0, 0), _scale, SpriteEffects.None, Layer);

        }

    }
}
