/*
 * Keeps a soul fixed in the world while the view scrolls. Its screen position is the world vector
 * plus its own offset, and the tile-sized collision rectangle follows it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public class Soul
    {

        public Vector2 soulPosition = new Vector2(0, 0);
        public Vector2 soulPositionOffset = new Vector2(0, 0);
        public Rectangle soulCollisionRect = new Rectangle(0, 0, Game1.tileSize, Game1.tileSize);

        public bool purified;
        public Texture2D soulTexture;
        public Texture2D purifiedTexture;
        public Texture2D activeTexture;

        public void UpdateSoulPosition(Vector2 worldVector)
        {
            soulPosition.X = worldVector.X + soulPositionOffset.X;
            soulPosition.Y = worldVector.Y + soulPositionOffset.Y;
            // The int cast truncates toward zero, so an X of -3.7 becomes -3.
            soulCollisionRect.X = (int)soulPosition.X;
            soulCollisionRect.Y = (int)soulPosition.Y;
        }
    }
}
