/*
 * A world tile that picks one of the statically registered textures at random when it is created
 * and can carry a Resource, drawn as an inset icon. Textures must be added through AddTexture
 * before any Soil is built, otherwise the constructor throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    public class Soil : StaticObject
    {
        
        public static List<Texture2D> Textures { get; private set; } = new List<Texture2D>();
        public static void AddTexture(Texture2D newTexture)
        {
            Textures.Add(newTexture);
        }

        private static readonly Random rnd = new Random();
        private readonly int selected;
        public readonly Resource resource;

        public Soil(Rectangle Hitbox, Resource resource = null, bool destroyable = true) : base(Hitbox, true, destroyable)
        {
            if (Textures.Count == 0)
                throw new TypeUnloadedException("Textures for Soilclass were not loaded!");

            // The upper bound is exclusive, so selected is a valid index into the textures
            // registered at construction time.
            this.selected = rnd.Next(0, Textures.Count);

            if (resource != null) 
            { 
                this.resource = resource;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime = null)
        {
            spriteBatch.Draw(Textures[selected], Hitbox, Color.White);
            if (resource != null)
                resource.Draw(spriteBatch, new Rectangle(Hitbox.Location + new Point(20,20), new Point(50, 50)));
        }

        public override void Interact()
        {
            throw new NotImplementedException();
        }
    }
}
