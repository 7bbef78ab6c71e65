/*
 * Gem pickup whose color sets its sprite and points (red 1, yellow 2, green 5, blue 10); loading
 * the sound, hit detection and drawing come from Collectable.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    public class Gem : Collectable
    {

        public Gem(Color color, Vector2 position, float rotation, Vector2 scale) : base(color, position, rotation, scale)
        {
        }

        public override void LoadContent(ContentManager content)
        {
            // Set sprite and points according to color
            switch(color)
            {
                case Color.Red:
                    points = 1;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Gem/redGem");
                    break;
                case Color.Yellow:
                    points = 2;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Gem/yellowGem");
                    break;
                case Color.Green:
                    points = 5;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Gem/greenGem");
                    break;
                case Color.Blue:
                    points = 10;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Gem/blueGem");
                    break;
            }

            // Runs last because the base builds the hit box from the sprite loaded above.
            base.LoadContent(content);
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        /// <summary>
        /// On collection the base class plays the coin sound at half volume and flags the gem.
        /// </summary>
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
