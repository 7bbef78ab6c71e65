/*
 * Sets up the second level like the first but denser. It places 30 walking enemies and 70
 * collectables of any type and color, then 50 more drawn only from red Crystals and Shields. After
 * that every enemy and collectable is loaded.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace PELVENOR
{
    public class Level2 : Screen
    {
        public Level2()
        {
            this.inmenu = false;
        }

        public override void LoadContent()
        {
            base.LoadContent();
            var types = new List<int>()
            {
                (int)Enemy.Type.Walking
            };

            RandomSpawn(30, types);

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
            RandomSpawn(70, null, colors, collecttypes);

            // RandomSpawn reads the lists only while it runs, so editing them here affects just
            // the next call: the types become Crystal and Shield, and the only color left is Red.
            collecttypes.Add("Shield");

            collecttypes.Remove("Gem");
            collecttypes.Remove("Jewel");

            colors.Remove((int)Collectable.Color.Yellow);
            colors.Remove((int)Collectable.Color.Green);
            colors.Remove((int)Collectable.Color.Blue);

            RandomSpawn(50, null, colors, collecttypes);

            // Covers the randomly spawned items and those the map placed, neither of which is
            // loaded until here.
            foreach (Enemy e in this.enemies)
            {
                e.LoadContent(content);
            }
            foreach (var c in this.collectables)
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
