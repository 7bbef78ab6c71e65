/*
 * An invisible tile that cannot be destroyed, used for the world's outer ring; its Draw renders
 * nothing. It also keeps a static list of text lines, filled through AddThought, from which
 * getRandomThought picks one at random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    public class WorldBorder : StaticObject
    {
        private static List<String> CollidingThoughts = new List<String>();
        public static void AddThought(string newline)
        {
            CollidingThoughts.Add(newline);
        }
        public static string getRandomThought()
        {
            Random rnd = new Random();
            // The list must not be empty. With Count 0, Next(0, 0) returns 0 and indexing the list
            // throws.
            return CollidingThoughts[rnd.Next(0, CollidingThoughts.Count)];
        }

        public WorldBorder(Rectangle Hitbox) : base(Hitbox, true, false) { }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime = null)
        {
            
        }

        public override void Interact()
        {
            throw new NotImplementedException();
        }
    }
}
