/*
 * Draws one texture stretched over its hitbox, untinted, as a piece of scenery; interacting with
 * it does nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public class BackgroundElement : StaticObject
    {
        private Texture2D texture;
        public BackgroundElement(Rectangle Hitbox, Texture2D texture) : base(Hitbox, false)
        {
            this.texture = texture;

        }
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime = null)
        {
            // The texture is scaled to fill Hitbox, so the drawn size comes from the rectangle
            // rather than the image.
            spriteBatch.Draw(texture, Hitbox, Color.White);
        }

        public override void Interact()
        {
        }
    }
}
