/*
 * Sets up the third level: 40 enemies that walk or fly, 5 more that may also float, 30
 * collectables of any type and color, and 2 shields of any color. It then loads every enemy and
 * collectable, including those the map placed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace PELVENOR
{
    class Level3 : Screen
    {
        public Level3()
        {
            this.inmenu = false;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            var types = new List<int>()
            {
                (int)Enemy.Type.Walking,
                (int)Enemy.Type.Flying
            };

            RandomSpawn(40, types);
            // Added after the first batch, so Floating enemies can appear only among the last 5;
            // each spawn picks one type uniformly from the list.
            types.Add((int)Enemy.Type.Floating);
            RandomSpawn(5, types);

            var collecttypes = new List<string>()
            {
                "Gem",
                "Crystal",
                "Jewel"

            };

            var colors = new List<int>()
            {
                (int)Collectable.Color.Red,
                (int)Collectable.Color.Yellow,
                (int)Collectable.Color.Green,
                (int)Collectable.Color.Blue
            };

            RandomSpawn(30, null, colors, collecttypes);

            // Clearing leaves Shield as the only type while all four colors stay, so the 2 shields
            // get random colors.
            collecttypes.Clear();
            collecttypes.Add("Shield");

            RandomSpawn(2, null, colors, collecttypes);

            foreach (Enemy e in enemies)
            {
                e.LoadContent(content);
            }
            foreach (var c in collectables)
            {
                c.LoadContent(content);
            }
        }

        public override void Update(GameTime gametime)
        {
            base.Update(gametime);

        }

        public override void Draw(SpriteBatch spritebatch)
        {
            base.Draw(spritebatch);

        }
    }
}
