/*
 * Moves, animates and hurts the player. Each Update reads the held keys and the free-direction
 * flags, builds a velocity, moves Position and keeps the collider in step with it.
 * ResolveCollision, Hurt and Respawn change position, velocity and lives from outside. Initialize
 * must run before the first Update, because it creates the sprite and collider that Update uses.
 */
using BasicsGameDev;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace PELVENOR
{
    /// <summary>
    /// The player: runs with A/D or the arrow keys, jumps with W, Up or Space, ducks with S.
    /// Position is the top left of an 80 px body. The game sets left, right, up and down (free to
    /// move that way; not down = standing) before each Update.
    /// </summary>
    public class Player : GameObject
    {
        /// <summary>
        /// Speeds are in px/s and accelerations in px/s². A jump at 950 px/s against 2000 px/s² of
        /// gravity rises 950²/(2·2000) ≈ 226 px before it falls.
        /// </summary>
        private const float Speed = 400f, JumpSpeed = 950f, Gravity = 2000f, MaxFallSpeed = 1500f;
        private const float Knockback = 500f, HurtTime = 0.5f, FramesPerSecond = 10f, SpriteScale = 2.5f;

        public int lives = 3;
        public Vector2f spawn;
        public Collider collider;
        public bool left, right, up, down;

        private Sprite sprite;
        private Vector2f velocity;
        private float animationTime, hurtTime;
        private bool facingLeft;

        public Player(Vector2f spawnPosition)
        {
            Position = spawnPosition;
            spawn = spawnPosition;
        }

        public override void Initialize()
        {
            sprite = new Sprite(Frame("Idle", 4)) { Scale = new Vector2f(SpriteScale, SpriteScale) };
            collider = new Collider(default);
            MoveCollider();
        }

        /// <summary>
        /// animationTime counts frames at 10 per second, and the modulo picks a 1-based texture
        /// name. For example, animationTime 13.7 with 8 Run frames gives 13 % 8 + 1 = 6, so "Run6".
        /// </summary>
        private Texture Frame(string animation, int frames) => AssetManager.Instance.textures[animation + ((int)animationTime % frames + 1)];

        private void MoveCollider()
        {
            // The 40×75 box sits inside the 80 px sprite, 20 px in from each side and 5 px down,
            // so its bottom meets the body's at Position.Y + 80.
            collider.bounds = new FloatRect(Position.X + 20, Position.Y + 5, 40, 75);
        }

        private static bool Held(Keyboard.Key a, Keyboard.Key b) => InputManager.Instance.GetKeyPressed(a) || InputManager.Instance.GetKeyPressed(b);

        public override void Update(float deltaTime)
        {
            lives = Math.Max(lives, 0);
            var input = InputManager.Instance;
            // Ducking only counts while standing (not down); in the air, S does nothing.
            bool ducking = input.GetKeyPressed(Keyboard.Key.S) && !down;

            // During knock-back the horizontal speed that Hurt set is kept, and input steers again
            // only once hurtTime runs out.
            if (hurtTime > 0)
                hurtTime -= deltaTime;
            else if (ducking)
                velocity.X = 0;
            else
                velocity.X = Held(Keyboard.Key.A, Keyboard.Key.Left) ? -Speed : Held(Keyboard.Key.D, Keyboard.Key.Right) ? Speed : 0;

            // When standing, any downward speed is dropped and a jump starts only on the press,
            // not the hold, of W, Up or Space. In the air, gravity is added up to the 1500 px/s
            // cap.
            if (!down)
            {
                if (velocity.Y > 0)
                    velocity.Y = 0;
                if (!ducking && (input.GetKeyDown(Keyboard.Key.W) || input.GetKeyDown(Keyboard.Key.Up) || input.GetKeyDown(Keyboard.Key.Space)))
                {
                    velocity.Y = -JumpSpeed;
                    AssetManager.Instance.sounds["Jump"].Play();
                }
            }
            else
                velocity.Y = Math.Min(velocity.Y + Gravity * deltaTime, MaxFallSpeed);
            // The free-direction flags veto movement after input and gravity, so a blocked side or
            // ceiling zeroes that component before Position moves.
            if (!up && velocity.Y < 0)
                velocity.Y = 0;
            if ((!left && velocity.X < 0) || (!right && velocity.X > 0))
                velocity.X = 0;

            Position += velocity * deltaTime;
            MoveCollider();
            Animate(deltaTime, ducking);
        }

        private void Animate(float deltaTime, bool ducking)
        {
            animationTime += deltaTime * FramesPerSecond;
            if (velocity.X != 0)
                facingLeft = velocity.X < 0;
            sprite.Texture = hurtTime > 0 ? AssetManager.Instance.textures["Hurt1"]
                : down ? Frame("Jump", 7)
                : ducking ? Frame("Duck", 3)
                : velocity.X != 0 ? Frame("Run", 8)
                : Frame("Idle", 4);
            // Mirrored about the body's middle when facing left.
            sprite.Scale = new Vector2f(facingLeft ? -SpriteScale : SpriteScale, SpriteScale);
            sprite.Position = Position + new Vector2f(facingLeft ? 80 : 0, 0);
        }

        public override void Draw(RenderWindow window)
        {
            window.Draw(sprite);
        }

        /// <summary>Pushes the player out of a platform it overlaps.</summary>
        public void ResolveCollision(FloatRect overlap)
        {
            var push = collider.ResolveCollision(overlap);
            Position += push;
            MoveCollider();
            if (push.X != 0)
                velocity.X = 0;
            if (push.Y != 0)
                velocity.Y = 0;
        }

        /// <summary>Back to the last checkpoint; a death costs a life.</summary>
        public void Respawn(bool died)
        {
            Position = spawn;
            velocity = new Vector2f();
            MoveCollider();
            if (died)
                lives = Math.Max(lives - 1, 0);
        }

        /// <summary>A side hit by an enemy: a life, and a knock-back away from it.</summary>
        public void Hurt(FloatRect enemyBounds)
        {
            lives = Math.Max(lives - 1, 0);
            hurtTime = HurtTime;
            // away is −1 when the player's centre lies left of the enemy's. The knock-back of 500
            // px/s sideways and 250 px/s upward then pushes the player off the enemy.
            float away = collider.bounds.Left + collider.bounds.Width / 2 < enemyBounds.Left + enemyBounds.Width / 2 ? -1 : 1;
            velocity = new Vector2f(away * Knockback, -Knockback / 2);
        }
    }
}
