/*
 * Moves one sprite leftward from X 1920 at a fixed Y of 600.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.ComponentModel;

namespace PELVENOR.Entities
{
    class Boat : Component
    {
        public Sprite _boat;
        public float BoatSpeed { get; private set; }
        public float _positionX = 1920;

        public Boat(Texture2D tex, float boatspeed)
        {
            BoatSpeed = boatspeed;
            _boat = new Sprite(tex);
            _boat.Layer = 1.0f;
            _boat._scale = 1f;
            _boat.Position = new Vector2(_positionX, 600);
        }

        public void Update(GameTime gametime)
        {
            // BoatSpeed is per millisecond. With 0.5 and a 16 ms frame, X falls by 8. _positionX
            // holds the position and is copied onto the sprite each frame.
            _positionX -= (float)gametime.ElapsedGameTime.TotalMilliseconds * BoatSpeed;
            _boat.Position.X = _positionX;
        }

        public void Draw(GameTime gametime, SpriteBatch spritebatch)
        {
            _boat.Draw(gametime, spritebatch);
        }
    }
}
