/*
 * Steers the player bird with the arrow keys. Each Update clears Velocity and sets a speed of 1100
 * units per second on an axis only while the bird is inside that side's limit. It then moves
 * Position by velocity times the elapsed seconds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR.Entities
{
    public class Bird : BirdBox
    {
        public Vector2 Velocity;


        public Bird(Texture2D texture)
            : base(texture)
        {
            
        }

        public override void Update(GameTime gametime)
        {
            // Velocity is zeroed every frame, so the bird stops as soon as no arrow key is held.
            Velocity.X = 0;
            Velocity.Y = 0;
            if (Position.X > 15)
            {

                if (Keyboard.GetState().IsKeyDown(Keys.Left))
                {
                    Velocity.X = -1100;
                }
            }

            // The right limit keeps the scaled sprite's right edge 20 units short of 1920. When
            // Left and Right are both held and both limits allow movement, Right wins because it
            // is assigned later.
            if (Position.X < 1920 - _texture.Width * _scale - 20)
            {


                if (Keyboard.GetState().IsKeyDown(Keys.Right))
                {
                    Velocity.X = 1100;

                }
            }

            if (Position.Y < 824)
            {


                if (Keyboard.GetState().IsKeyDown(Keys.Down))
                {
                    Velocity.Y = 1100;
                }
            }

            if (Position.Y > 0)
            {


                 // Up is checked after Down, so holding both gives -1100 while Position.Y is above
                 // 0.
                 if (Keyboard.GetState().IsKeyDown(Keys.Up))
                {
                    Velocity.Y = -1100;
                }

            }

            


            // At 1/60 s per frame, a held key moves the bird about 18.3 units.
            Position += Velocity * (float)gametime.ElapsedGameTime.TotalSeconds;
        }

      

    }
}
