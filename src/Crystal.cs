/*
 * Crystal pickup whose color sets its sprite and its points, from 4 for red up to 20 for blue; the
 * other overrides only forward to Collectable.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public class Crystal : Collectable
    {
        public Crystal(Color color, Vector2 position, float rotation, Vector2 scale) : base(color, position, rotation, scale)
        {
        }

        public override void LoadContent(ContentManager content)
        {
            // Set sprite and points according to color
            switch(color)
            {
                // Red is the cheapest crystal, but Collectable.Update also gives the player a life
                // when a red crystal is picked up.
                case Color.Red:
                    points = 4;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Crystal/redCrystal");
                    break;
                case Color.Yellow:
                    points = 8;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Crystal/yellowCrystal");
                    break;
                case Color.Green:
                    points = 12;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Crystal/greenCrystal");
                    break;
                case Color.Blue:
                    points = 20;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Crystal/blueCrystal");
                    break;
            }

            base.LoadContent(content);
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        /// <summary>
        /// Pickup detection, the sound and the extra life are all handled in the base class.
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
