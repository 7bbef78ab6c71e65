/*
 * Runs an enemy that walks toward playerPosition at 200 units per second while isChasing is set,
 * and otherwise stands idle, playing one strip texture per animation. Both fields are written from
 * outside, as are the Attack and Die calls. Update then plays those animations through, going back
 * to running after an attack and clearing isAlive after death. While attacking or dying, the body
 * box is emptied and movement stops. chaseCollider is rebuilt around the sprite each frame and
 * shrinks while S is held.
 */
using BasicsGameDev;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace PELVENOR
{
    public class Enemy_Cyborg : Enemy
    {
        private float animationSpeed = 10;
        private float animationTime = 0;
        private EnemyAnimation currentAnimation;
        private int[] animationFrameCounts;

        public Vector2f playerPosition = new Vector2f();
        public Collider chaseCollider {  get; private set; }

        public bool isChasing = false;

        public Enemy_Cyborg(Vector2f Position, List<Platform> platforms) : base(Position, platforms)
        {
            // Frame counts per animation, indexed by the EnemyAnimation value held in
            // currentAnimation.
            animationFrameCounts = new int[4];
            animationFrameCounts[0] = 6;
            animationFrameCounts[1] = 2;
            animationFrameCounts[2] = 6;
            animationFrameCounts[3] = 4;
        }

        public override void Initialize()
        {
            moveSpeed = 200f;

            // Initialize Sprite
            sprite = new Sprite(AssetManager.Instance.textures["Cyborg_Idle"]);
            // Frame size is the idle strip width over its frame count; ChangeAnimation later swaps
            // only the texture, so every strip must share this frame size.
            sprite.TextureRect = new IntRect(0, 0, (int)AssetManager.Instance.textures["Cyborg_Idle"].Size.X / animationFrameCounts[(int)EnemyAnimation.Idle], (int)AssetManager.Instance.textures["Cyborg_Idle"].Size.Y);
            sprite.Scale = new Vector2f(2f, 2f);
            // Centres the origin on one frame (a fresh sprite's position is zero), so a negative X
            // scale mirrors it in place.
            sprite.Origin = new Vector2f(sprite.Position.X + sprite.GetLocalBounds().Width / 2, sprite.Position.Y + sprite.GetLocalBounds().Height / 2);
            sprite.Position = Position;

            // Initialize Collider
            collider = new Collider(new FloatRect(new Vector2f(sprite.GetGlobalBounds().Left + 35, sprite.GetGlobalBounds().Top + 20), new Vector2f(26, 79)));
            chaseCollider = new Collider(new FloatRect(new Vector2f(sprite.GetGlobalBounds().Left - 250, sprite.GetGlobalBounds().Top - 100), new Vector2f(550, 300)));
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);

            if (down)
                Position += deltaTime * 300 * new Vector2f(0, 1);

            animationTime += deltaTime * animationSpeed;

            if (currentAnimation == EnemyAnimation.Attack || currentAnimation == EnemyAnimation.Death)
            {
                // A zero-size rectangle, so the body box overlaps nothing while attacking or
                // dying.
                collider.bounds = new FloatRect();
            }
            else
            {
                // Horizontal movement
                if (isChasing && Math.Abs(playerPosition.X - Position.X) > 5)
                {
                    // A direction is chosen only when the player is more than 5 units away
                    // horizontally, and the matching left or right flag from the base class must
                    // also allow the move.
                    Vector2f direction;

                    if (Position.X > playerPosition.X && left) // Moves Left
                    {
                        direction = new Vector2f(-1, 0);
                        sprite.Scale = new Vector2f(-2, 2);
                        ChangeAnimation(EnemyAnimation.Run, animationSpeed, "Cyborg_Run");
                    }
                    else if (Position.X < playerPosition.X && right) // Moves Right
                    {
                        direction = new Vector2f(1, 0);
                        sprite.Scale = new Vector2f(2, 2);
                        ChangeAnimation(EnemyAnimation.Run, animationSpeed, "Cyborg_Run");
                    }
                    else
                    {
                        // Blocked on the needed side: the enemy stays put and plays idle.
                        direction = new Vector2f(0, 0);
                        ChangeAnimation(EnemyAnimation.Idle, animationSpeed, "Cyborg_Idle");
                    }

                    Position += moveSpeed * deltaTime * direction;
                }
                else
                {
                    ChangeAnimation(EnemyAnimation.Idle, animationSpeed, "Cyborg_Idle");
                }

                //Update Collider
                collider = new Collider(new FloatRect(new Vector2f(sprite.GetGlobalBounds().Left + 35, sprite.GetGlobalBounds().Top + 20), new Vector2f(26, 79)));
                
                // Don't Move this line after animations or collider, we don't want it to be after the Position is set and it can not be before the collider is initialized
                if (InputManager.Instance.GetKeyPressed(Keyboard.Key.S))
                    chaseCollider = new Collider(new FloatRect(new Vector2f(sprite.GetGlobalBounds().Left - 80, sprite.GetGlobalBounds().Top), new Vector2f(230, 100)));
                else
                    chaseCollider = new Collider(new FloatRect(new Vector2f(sprite.GetGlobalBounds().Left - 250, sprite.GetGlobalBounds().Top - 100), new Vector2f(550, 300)));
            }

            // Picks the frame from the integer part of animationTime modulo the frame count; e.g.
            // 6 frames at time 13.4 gives frame 1, offset one frame width.
            int frameX = (int)(animationTime % animationFrameCounts[(int)currentAnimation]) * sprite.TextureRect.Width;
            sprite.TextureRect = new IntRect(frameX, 0, sprite.TextureRect.Width, sprite.TextureRect.Height);

            // Go to running animation after attack finishes
            if (currentAnimation == EnemyAnimation.Attack && (int)(animationTime % (animationFrameCounts[(int)currentAnimation] + 1)) == animationFrameCounts[1])
            {
                // Reached when floor(animationTime % (count + 1)) equals the entry at index 1,
                // which is 2; the attack ends and running resumes at 10 frames per second.
                animationTime = 0;
                ChangeAnimation(EnemyAnimation.Run, 10f, "Cyborg_Run");
            }

            // Disable if flying cyborg when dying animation is finished
            if (currentAnimation == EnemyAnimation.Death && (int)(animationTime % (animationFrameCounts[(int)currentAnimation] + 1)) == animationFrameCounts[2])
                isAlive = false;
        }

        public override void Draw(RenderWindow window)
        {
            base.Draw(window);
        }

        /// <summary>
        /// Restarts from frame 0 at two frames per second and faces the target: right when this
        /// body box starts left of it, otherwise mirrored.
        /// </summary>
        public override void Attack(FloatRect otherCollider)
        {
            animationTime = 0;
            ChangeAnimation(EnemyAnimation.Attack, 2, "Cyborg_Attack");
            
            if (collider.bounds.Left < otherCollider.Left)
                sprite.Scale = new Vector2f(2, 2);
            else
                sprite.Scale = new Vector2f(-2, 2);
        }

        public override void Die()
        {
            // isAlive is cleared later, in Update, once the death animation has played through.
            animationTime = 0;
            ChangeAnimation(EnemyAnimation.Death, 5, "Cyborg_Death");
        }

        /// <summary>
        /// Only the texture changes; the TextureRect size stays, and animationTime is left alone
        /// unless the caller resets it.
        /// </summary>
        private void ChangeAnimation(EnemyAnimation animation, float animSpeed, string texture)
        {
            currentAnimation = animation;
            animationSpeed = animSpeed;
            sprite.Texture = AssetManager.Instance.textures[texture];
        }

    }
}
