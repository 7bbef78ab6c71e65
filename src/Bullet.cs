using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    /// <summary>
    /// Created with a unit direction; it hits the player and enemies and dies on walls.
    /// </summary>
    public class Bullet
    {
        // The sprite of this bullet
        private Texture2D texture;

        // The bullets collision rectangle
        private Rectangle collisionrectangle;

        private Player player;

        // The bullets position
        private Vector2 position;

        // The bullets direction
        private Vector2 direction;

        // The last direction change
        private Vector2 lastdirection;

        // The bullets speed
        private float speed;

        // Is the bullet destroyed?
        public bool destroyed;

        /// <summary>
        /// Starts 65 pixels along direction from startposition so it clears the shooter's own body.
        /// </summary>
        public Bullet(Vector2 startposition, Vector2 direction, float speed, Texture2D texture)
        {
            // The bullet texture
            this.texture = texture;

            // The player this bullet can hit
            player = ScreenManager.Instance.player;

            // Update its position depending on the characters position
            position = startposition + (direction * 65f);

            // The given direction and speed
            this.direction = direction;
            this.speed = speed;

            // Set the bullets collision rectangle and adjust its size a little bit
            collisionrectangle = texture.Bounds;
            // Shrinks the hit box by 10 pixels; its X and Y are set only in Update.
            collisionrectangle.Width -= 10;
            collisionrectangle.Height -= 10;
        }

        public void Update()
        {
            // Update the collision rectangle position
            collisionrectangle.X = (int)position.X - texture.Width / 2;
            // The box is placed from the position before this frame's move, so hits lag one frame
            // behind the drawn bullet.
            collisionrectangle.Y = (int)position.Y - texture.Height / 2;

            // Keep flying towards the set direction
            position += direction * speed * Game1.deltatime;

            // Collide with the player
            if (collisionrectangle.Intersects(player.collisionrectangle))
            {
                // If player has the shield, bounce the bullet away instead, otherwise remove a life
                if (player.Invulnerable)
                {
                    // Only flips on the first touch of a contact; while still overlapping, the
                    // direction already matches lastdirection and is left alone.
                    if (lastdirection != direction)
                        direction *= -2;

                    lastdirection = direction;
                }
                else
                {
                    player.gamestatemanager.RemoveLives();
                    // A bullet that hits something is only flagged; the owner removes it.
                    destroyed = true;
                }
            }

            // Collide with collision tiles
            foreach (Tile t in ScreenManager.Instance.currentscreen.map.collisiontiles)
            {
                // Keeps looping after a hit, so several tiles may set the same flag.
                if (collisionrectangle.Intersects(t.position))
                    destroyed = true;
            }

            // Collide with enemies
            foreach (Enemy e in ScreenManager.Instance.currentscreen.enemies)
            {
                // Dead enemies are skipped so their death animation is not hit again.
                if (!e.isdead)
                {
                    if (collisionrectangle.Intersects(e.collisionrectangle))
                    {
                        // Bullets hurt any enemy, so shots from foes can hit other foes too.
                        e.gamestatemanager.RemoveLives();
                        destroyed = true;
                    }
                }
            }
        }

        public void Draw(SpriteBatch spritebatch)
        {
            // Draws at half scale around its centre, while the hit box uses the full texture less
            // 10.
            spritebatch.Draw(texture, position, null, Color.White, 0, new Vector2(texture.Width / 2, texture.Height / 2), new Vector2(0.5f, 0.5f), SpriteEffects.None, 1f);
        }
    }
}
