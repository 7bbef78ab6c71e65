/*
 * Builds a row of up to ten ProjectileBox obstacles and leaves slot hole null. The boxes start
 * below Y 1080 and rise at WaveSpeed units per millisecond. Update and Draw skip null slots, so a
 * hole outside 0..9 leaves all ten boxes present.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.ComponentModel;

namespace PELVENOR.Entities
{
    class Wave : Component
    {
        public ProjectileBox[] _wave;
        public float WaveSpeed { get; private set; }
        /// <summary>
        /// The starting baseline, read only during construction.
        /// </summary>
        public float _positionY = 1080;
        public Random _random = new Random();

        public Wave(Texture2D tex, float wavespeed, Random random, int hole)
        {
            
            
            WaveSpeed = wavespeed;
            // Level's Random replaces the field's own instance, so all rows draw from one
            // sequence.
            _random = random;
            _wave = new ProjectileBox[10];
            for (int i = 0; i < _wave.Length; i++)
            {
                if (i != hole)
                {
                    _wave[i] = new ProjectileBox(tex);
                    _wave[i].Layer = 1.0f;
                    _wave[i]._scale = 0.3f;
                    // 1920/11 is integer division giving 174, so slot i sits at X 174*i+142, which
                    // runs from 142 to 1708. Y adds 300 divided by 1..9 as integers, giving a
                    // stagger of 300, 150, 100, 75, 60, 50, 42, 37 or 33.
                    _wave[i].Position = new Vector2(1920 / (1 + _wave.Length) * i + 142, _positionY + 300 / random.Next(1, 10));
                }
            }
          

        }

        public void Update(GameTime gametime)
        {
            for (int i = 0; i < _wave.Length; i++)
            {
                if (_wave[i] != null)
                {
                // At 0.8 and a 16 ms frame, each box rises 12.8 units.
                _wave[i].Position.Y -= (float)gametime.ElapsedGameTime.TotalMilliseconds * WaveSpeed;
                }

            }
        }

        public void Draw(GameTime gametime, SpriteBatch spritebatch)
        {
            for (int i = 0; i < _wave.Length; i++)
            {
                if (_wave[i] != null)
                {
                    _wave[i].Draw(gametime, spritebatch);
                }
            }
        }
    }
}
