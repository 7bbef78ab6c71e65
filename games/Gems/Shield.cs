/*
 * Builds a collectable whose sprite is the shield texture and whose points are 0; both are set
 * before the base LoadContent runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    /// <summary>Makes the player invulnerable for a while (Collectable.Update); worth no points.</summary>
    public class Shield : Collectable
    {
        public Shield(Color color, Vector2 position, float rotation, Vector2 scale) : base(color, position, rotation, scale)
        {
        }

        public override void LoadContent(ContentManager content)
        {
            sprite = content.Load<Texture2D>("Sprites/Collectables/Shield/shield");
            points = 0;
            base.LoadContent(content);
        }
    }
}
