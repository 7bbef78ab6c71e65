/*
 * Sets up the first playable level. The base screen builds the map and player. Then 15 walking
 * enemies and 30 collectables of random type and color are placed away from collision tiles, the
 * player and the level end, and every enemy and collectable is loaded.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace PELVENOR
{
    public class Level1 : Screen
    {
        public Level1()
        {
            this.inmenu = false;
        }

        public override void LoadContent()
        {
            // Must run first, because RandomSpawn places things relative to the map's collision
            // tiles, its end position and the player, and these exist only after this call.
            base.LoadContent();
            var types = new List<int>()
            {
                (int)Enemy.Type.Walking
            };

            RandomSpawn(15, types);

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

            // Also loads the enemies and collectables the map placed from its hurt layer, since
            // Map adds them to this screen's lists without loading them.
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
