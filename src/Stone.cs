/*
 * Places a stone on screen from its world offset and works out each call which of four directions
 * it can be pushed. StonePositionUpdate moves the stone's rectangle and four thin probe rectangles
 * around it, clears a per-direction test flag when a probe touches another stone or a wall, copies
 * those flags into the public pushable fields, then sets the flags back to true. Test flags start
 * false, so the first call reports no direction pushable.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public class Stone
    {
        public Vector2 stonePosition;

        /// <summary>
        /// Eight pixels smaller than a tile, while the probe offsets below are fixed pixel values
        /// that do not follow Game1.tileSize.
        /// </summary>
        public Rectangle stoneCollisionRect = new Rectangle(0, 0, Game1.tileSize - 8, Game1.tileSize - 8);
        public Vector2 originalStonePositionOffset = new Vector2(0, 0);
        /// <summary>
        /// Changing this moves the stone; position is recomputed from it each call.
        /// </summary>
        public Vector2 stonePositionOffset = new Vector2(0, 0);
        public Rectangle upperCollision = new Rectangle(0, 0, 18, 4);
        public Rectangle lowerCollision = new Rectangle(0, 0, 18, 4);
        public Rectangle leftCollision = new Rectangle(0, 0, 4, 18);
        public Rectangle rightCollision = new Rectangle(0, 0, 4, 18);

        /// <summary>
        /// Valid only after StonePositionUpdate has run for the current positions.
        /// </summary>
        public bool pushableUp;
        public bool pushableDown;
        public bool pushableLeft;
        public bool pushableRight;

        bool pushableUpTest;
        bool pushableDownTest;
        bool pushableLeftTest;
        bool pushableRightTest;

        public static Texture2D stoneTexture;
        public static Texture2D ghostStoneTexture;
        public static Texture2D activeTexture;

        public void StonePositionUpdate(Stone[] stones, CollisionRectangle[] walls, Vector2 worldVector)
        {
            stonePosition.X = worldVector.X + stonePositionOffset.X;
            stonePosition.Y = worldVector.Y + stonePositionOffset.Y;

            stoneCollisionRect.X = (int)stonePosition.X;
            stoneCollisionRect.Y = (int)stonePosition.Y;

            upperCollision.X = (int)stonePosition.X + 4;
            // Worked example for a stone at (100, 200): upper probe x 104 to 121, y 199 to 202;
            // lower y 225 to 228; left x 99 to 102, y 204 to 221; right x 125 to 128.
            upperCollision.Y = (int)stonePosition.Y - 4 + 3;

            lowerCollision.X = (int)stonePosition.X + 4;
            lowerCollision.Y = (int)stonePosition.Y + 25;

            leftCollision.X = (int)stonePosition.X - 1;
            leftCollision.Y = (int)stonePosition.Y + 4;

            rightCollision.X = (int)stonePosition.X + 25;
            rightCollision.Y = (int)stonePosition.Y + 4;

            foreach(Stone s in stones)
            {
                // Probes overlap the stone's own rectangle, so without this skip every direction
                // would read as blocked.
                if (!(s == this))
                {
                    // Another stone's rectangle is as of its latest update, so results depend on
                    // the order stones are updated in.
                    if (upperCollision.Intersects(s.stoneCollisionRect))
                    {
                        pushableUpTest = false;
                    }
                    if (lowerCollision.Intersects(s.stoneCollisionRect))
                    {
                        pushableDownTest = false;
                    }
                    if (leftCollision.Intersects(s.stoneCollisionRect))
                    {
                        pushableLeftTest = false;
                    }
                    if (rightCollision.Intersects(s.stoneCollisionRect))
                    {
                        pushableRightTest = false;
                    }
                }
            }

            foreach(CollisionRectangle c in walls)
            {
                if (upperCollision.Intersects(c.collisionRect))
                {
                    pushableUpTest = false;
                }
                if (lowerCollision.Intersects(c.collisionRect))
                {
                    pushableDownTest = false;
                }
                if (leftCollision.Intersects(c.collisionRect))
                {
                    pushableLeftTest = false;
                }
                if (rightCollision.Intersects(c.collisionRect))
                {
                    pushableRightTest = false;
                }
            }

            // Each pushable field becomes a copy of its test flag.
            if(pushableDownTest == false)
            {
                pushableDown = false;
            }
            else
            {
                pushableDown = true;
            }

            if (pushableUpTest == false)
            {
                pushableUp = false;
            }
            else
            {
                pushableUp = true;
            }

            if (pushableLeftTest == false)
            {
                pushableLeft = false;
            }
            else
            {
                pushableLeft = true;
            }

            if (pushableRightTest == false)
            {
                pushableRight = false;
            }
            else
            {
                pushableRight = true;
            }

            // Without this reset a direction once blocked would stay blocked on later calls.
            pushableLeftTest = true;
            pushableDownTest = true;
            pushableRightTest = true;
            pushableUpTest = true;
        }

    }
}
