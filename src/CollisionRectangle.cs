/*
 * Keeps a tile-sized rectangle aligned to the world by placing it at the world vector plus a fixed
 * offset, truncated to whole pixels.
 */
using Microsoft.Xna.Framework;
namespace PELVENOR
{
    public class CollisionRectangle
    {
        public Rectangle collisionRect = new Rectangle(0, 0, Game1.tileSize, Game1.tileSize);
        public Vector2 collisionPositionOffset = new Vector2(0, 0);
        public void CollisionRectangleUpdate(Vector2 worldVector)
        {
            collisionRect.X = (int)worldVector.X + (int)collisionPositionOffset.X;
            collisionRect.Y = (int)worldVector.Y + (int)collisionPositionOffset.Y;
        }
    }
}
