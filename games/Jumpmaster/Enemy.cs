using SFML.Graphics;
using SFML.System;

namespace PELVENOR
{
    /// <summary>The enemies' animation strips, in the order their frame count arrays use.</summary>
    public enum EnemyAnimation { Run, Attack, Death, Idle }

    /// <summary>
    /// An enemy on the level's platforms. Its Update moves the sprite to Position and, where the
    /// platform ends beside it, takes away the way left or right.
    /// </summary>
    public abstract class Enemy : GameObject
    {
        protected Sprite sprite;
        protected float moveSpeed;
        public Collider collider;
        public bool isAlive = true;
        /// <summary>Free to move that way.</summary>
        public bool left, right, up, down;

        private readonly List<Platform> platforms;

        protected Enemy(Vector2f Position, List<Platform> platforms)
        {
            this.Position = Position;
            this.platforms = platforms;
        }

        public override void Update(float deltaTime)
        {
            sprite.Position = Position;
            if (collider.bounds != default)
            {
                float belowFeet = collider.bounds.Top + collider.bounds.Height + 3;
                if (!StandsOn(collider.bounds.Left - 1, belowFeet))
                    left = false;
                if (!StandsOn(collider.bounds.Left + collider.bounds.Width + 1, belowFeet))
                    right = false;
            }
        }

        private bool StandsOn(float x, float y) => platforms.Exists(p => p.collider.bounds.Contains(x, y));

        public override void Draw(RenderWindow window)
        {
            window.Draw(sprite);
        }

        public abstract void Attack(FloatRect otherCollider);
        public abstract void Die();
    }
}
