using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    /// <summary>
    /// The body and its ghost. The body stays at nullPosition while the world scrolls under it; the
    /// ghost walks on the screen while the world stands still.
    /// </summary>
    public class Player
    {
        public enum PlayerAnimationtype { Idle, RunUp, RunDown, RunLeft, RunRight }

        /// <summary>The body's fixed screen spot: the middle of the 640×480 screen, less half a tile.</summary>
        public static Vector2 nullPosition = new Vector2(304, 224);

        public Vector2 playerPosition = nullPosition;
        public Vector2 ghostPosition = new Vector2(496, 32);
        public Rectangle playerCollisionRect = new Rectangle((int)nullPosition.X, (int)nullPosition.Y, 24, 24);
        public Rectangle ghostCollisionRect = new Rectangle(496, 32, 24, 24);
        public bool isGhost = true;
        public int soulCounter;
        /// <summary>Pixels per second.</summary>
        public float playerSpeed = 150;
        public PlayerAnimationtype playerAnimationType = PlayerAnimationtype.Idle;

        /// <summary>One 32×32 frame per PlayerAnimationtype, side by side in the enum's order.</summary>
        public Texture2D bodyTexture;
        public Texture2D ghostTexture;

        /// <summary>
        /// W, S, A and D move the ghost on the screen, or the body through the world; walls stop
        /// both, stones only the body, and only where they cannot be pushed. Returns the new world
        /// position.
        /// </summary>
        public Vector2 Move(KeyboardState keys, float deltaTime, Initiator level, Vector2 worldVector)
        {
            float distance = playerSpeed * deltaTime;
            var step = Vector2.Zero;
            if (keys.IsKeyDown(Keys.W)) step.Y = -distance;
            else if (keys.IsKeyDown(Keys.S)) step.Y = distance;
            if (keys.IsKeyDown(Keys.A)) step.X = -distance;
            else if (keys.IsKeyDown(Keys.D)) step.X = distance;

            playerAnimationType = step.Y < 0 ? PlayerAnimationtype.RunUp : step.Y > 0 ? PlayerAnimationtype.RunDown
                : step.X < 0 ? PlayerAnimationtype.RunLeft : step.X > 0 ? PlayerAnimationtype.RunRight : PlayerAnimationtype.Idle;

            foreach (var axis in new[] { new Vector2(step.X, 0), new Vector2(0, step.Y) })
            {
                if (axis == Vector2.Zero)
                    continue;
                if (isGhost)
                {
                    var moved = Vector2.Clamp(ghostPosition + axis, Vector2.Zero, new Vector2(640 - 24, 480 - 24));
                    var rect = new Rectangle((int)moved.X, (int)moved.Y, 24, 24);
                    if (!HitsWall(level, rect))
                    {
                        ghostPosition = moved;
                        ghostCollisionRect = rect;
                    }
                }
                else
                {
                    worldVector -= axis;
                    foreach (var wall in level.walls)
                        wall.CollisionRectangleUpdate(worldVector);
                    var pushed = new System.Collections.Generic.List<Stone>();
                    bool blocked = HitsWall(level, playerCollisionRect);
                    foreach (var stone in level.stones)
                    {
                        var at = new Rectangle((int)(worldVector.X + stone.stonePositionOffset.X), (int)(worldVector.Y + stone.stonePositionOffset.Y), 24, 24);
                        if (!at.Intersects(playerCollisionRect))
                            continue;
                        pushed.Add(stone);
                        blocked |= !(axis.Y < 0 ? stone.pushableUp : axis.Y > 0 ? stone.pushableDown : axis.X < 0 ? stone.pushableLeft : stone.pushableRight);
                    }
                    if (!blocked)
                        foreach (var stone in pushed)
                            stone.stonePositionOffset += axis;
                    if (blocked)
                        worldVector += axis;
                }
            }
            return worldVector;
        }

        private static bool HitsWall(Initiator level, Rectangle rect)
        {
            foreach (var wall in level.walls)
                if (wall.collisionRect.Intersects(rect))
                    return true;
            return false;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(bodyTexture, playerPosition, new Rectangle((int)playerAnimationType * 32, 0, 32, 32), Color.White);
            if (isGhost)
                spriteBatch.Draw(ghostTexture, ghostPosition, Color.White);
        }
    }
}
