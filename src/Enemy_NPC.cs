/*
 * Runs a patrolling enemy that walks left until it reaches the X of targetPosition1, then right
 * until the X of targetPosition2, and repeats. The type number picks its textures by name, as type
 * followed by _Walk, _Attack or _Die. Attack and Die are called from outside. Update plays those
 * animations through and stops the patrol meanwhile, going back to walking after an attack and
 * clearing isAlive after death.
 */
using BasicsGameDev;
using SFML.Graphics;
using SFML.System;

namespace PELVENOR
{
    public class Enemy_NPC : Enemy
    {
        private float animationSpeed = 10;
        private float animationTime = 0;
        private EnemyAnimation currentAnimation;
        private int[] animationFrameCounts;

        /// <summary>
        /// The patrol starts heading left, toward targetPosition1.
        /// </summary>
        private bool movingTowardsTarget2 = false;
        private int type = 0;

        private Vector2f spawn;
        private Vector2f targetPosition1;
        private Vector2f targetPosition2;

        public Enemy_NPC(List<Platform> platforms, Vector2f Position, Vector2f targetPosition1, Vector2f targetPosition2, int type) : base(Position, platforms)
        {
            spawn = Position;
            this.targetPosition1 = targetPosition1;
            this.targetPosition2 = targetPosition2;
            this.type = type;

            moveSpeed = 100f;

            animationFrameCounts = new int[3];
            // Frames are 48 pixels wide, so a 288-pixel walk strip gives 6 frames; slots 0, 1 and
            // 2 hold the walk, attack and die counts and are read by the EnemyAnimation value.
            animationFrameCounts[0] = (int)AssetManager.Instance.textures[type.ToString() + "_Walk"].Size.X / 48;
            animationFrameCounts[1] = (int)AssetManager.Instance.textures[type.ToString() + "_Attack"].Size.X / 48;
            animationFrameCounts[2] = (int)AssetManager.Instance.textures[type.ToString() + "_Die"].Size.X / 48;
        }

        public override void Initialize()
        {
            // Initialize Sprite
            sprite = new Sprite(AssetManager.Instance.textures[type.ToString() + "_Walk"]);
            sprite.TextureRect = new IntRect(0, 0, (int)AssetManager.Instance.textures[type.ToString() + "_Walk"].Size.X / animationFrameCounts[(int)EnemyAnimation.Run], (int)AssetManager.Instance.textures[type.ToString() + "_Walk"].Size.Y);
            sprite.Scale = new Vector2f(2f, 2f);
            sprite.Origin = new Vector2f(sprite.Position.X + sprite.GetLocalBounds().Width / 2, sprite.Position.Y + sprite.GetLocalBounds().Height / 2);
            sprite.Position = Position;

            // Initialize Collider
            collider = new Collider(new FloatRect(new Vector2f(sprite.GetGlobalBounds().Left + 26, sprite.GetGlobalBounds().Top + 20), new Vector2f(26, 60)));
        }

        public override void Update(float deltaTime)
        {
            // Bounds are read before base.Update, so the body box follows the sprite as it stood
            // at the start of this frame.
            FloatRect rect = sprite.GetGlobalBounds();
            base.Update(deltaTime);

            animationTime += deltaTime * animationSpeed;

            if (currentAnimation == EnemyAnimation.Attack || currentAnimation == EnemyAnimation.Death)
            {
                collider.bounds = new FloatRect();
            }
            else if (movingTowardsTarget2)
            {
                sprite.Scale = new Vector2f(2, 2);
                // The box sits 23 pixels in when facing right and 46 when mirrored, keeping it
                // over the body.
                collider.bounds = new FloatRect(new Vector2f(rect.Left + 23, rect.Top + 35), new Vector2f(28, 60));

                Position += moveSpeed * deltaTime * new Vector2f(1, 0);

                // Tested with >= so a step that overshoots the target still turns the enemy round.
                if (Position.X >= targetPosition2.X)
                    movingTowardsTarget2 = false;
            }
            else
            {
                sprite.Scale = new Vector2f(-2, 2);
                collider.bounds = new FloatRect(new Vector2f(rect.Left + 46, rect.Top + 35), new Vector2f(28, 60));

                Position -= moveSpeed * deltaTime * new Vector2f(1, 0);

                if (Position.X <= targetPosition1.X)
                    movingTowardsTarget2 = true;
            }

            // The frame is the integer part of animationTime modulo the current frame count, times
            // the frame width.
            int frameX = (int)(animationTime % animationFrameCounts[(int)currentAnimation]) * sprite.TextureRect.Width;
            sprite.TextureRect = new IntRect(frameX, 0, sprite.TextureRect.Width, sprite.TextureRect.Height);

            // Go to walking animation after attack finishes
            if (currentAnimation == EnemyAnimation.Attack && (int)(animationTime % (animationFrameCounts[(int)currentAnimation] + 1)) == animationFrameCounts[1])
            {
                // With an attack strip of 4 frames played at 4 per second, floor(animationTime %
                // 5) reaches 4 after one second, ending the attack.
                animationTime = 0;
                ChangeAnimation(EnemyAnimation.Run, 10f, type.ToString() + "_Walk");
            }

            // Disable when dying animation is finished
            if (currentAnimation == EnemyAnimation.Death && (int)(animationTime % (animationFrameCounts[(int)currentAnimation] + 1)) == animationFrameCounts[2])
                isAlive = false;
        }

        public override void Attack(FloatRect otherCollider)
        {
            animationTime = 0;
            // Speed equals the frame count, so the attack lasts about one second whatever its
            // length.
            ChangeAnimation(EnemyAnimation.Attack, animationFrameCounts[1], type.ToString() + "_Attack");

            if (collider.bounds.Left < otherCollider.Left)
                sprite.Scale = new Vector2f(2, 2);
            else
                sprite.Scale = new Vector2f(-2, 2);
        }

        public override void Die()
        {
            animationTime = 0;
            // Same timing as the attack; isAlive is cleared in Update once the die strip has
            // played.
            ChangeAnimation(EnemyAnimation.Death, animationFrameCounts[2], type.ToString() + "_Die");
        }

        /// <summary>
        /// Only the texture is swapped, so every strip must share the 48-pixel frame size set up in
        /// Initialize.
        /// </summary>
        private void ChangeAnimation(EnemyAnimation animation, float animSpeed, string texture)
        {
            currentAnimation = animation;
            animationSpeed = animSpeed;
            sprite.Texture = AssetManager.Instance.textures[texture];
        }

    }
}
