/*
 * Spawns rows of obstacles whose gap position wanders randomly, and updates and draws every row in
 * _waves. Update adds a row when total game time is within 0.001 s past a multiple of 1.5 s and
 * Globals.wavetimer is strictly between 2 and 34. It then advances all rows.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PELVENOR.Entities
{
    class Level : Component
    {

        public List<Wave> _waves;
        public Texture2D _tex;
        public ContentManager _contentManager;
        Random random = new Random();
        /// <summary>
        /// Index of the missing box in the next row. It carries over between rows, so gaps shift
        /// gradually.
        /// </summary>
        int hole = 5;


        public Level( ContentManager contentManager, Texture2D tex)
        {
            _waves = new List<Wave>();
           
            _contentManager = contentManager;
            _tex = tex;
        }

        public void AddWave()
        {
            // Next(1, 3) yields 1 or 2, so each call moves the gap left or right by 2 or 3 slots
            // and never leaves it in place.
            int direction = random.Next(1, 3);
            if (direction == 1)
            {
                hole -= random.Next(2, 4);
            }
            if (direction == 2)
            {
                hole += random.Next(2, 4);
            }

        

            // Out-of-range gaps are pulled back inward. From 8, +3 gives 11, which resets to 7.
            // From 1, -2 gives -1, which resets to 2. The result stays within 0..9, a valid slot
            // in Wave's ten boxes.
            if (hole > 9)
            {
                hole = 7;
            }
            if (hole < 0)
            {
                hole = 2;
            }


            // All rows share this Random and a speed of 0.8 per millisecond.
            _waves.Add(new Wave(_tex, 0.8f, random, hole));
            
        }

        public void Update(GameTime gametime)
        {
            if (gametime.TotalGameTime.TotalSeconds % 1.5 <= 0.001 && Globals.wavetimer >2 && Globals.wavetimer < 34 )
            {
                AddWave();
            }

            foreach (var wave in _waves)
            {
                wave.Update(gametime);
            }
        }

        public void Draw(GameTime gametime, SpriteBatch spritebatch)
        {
            foreach (var wave in _waves)
            {
                wave.Draw(gametime, spritebatch);
            }

        }
    }
}
