/*
 * Drives the player from the keyboard each frame: horizontal speed from A and D, jumps on a fresh
 * W press, gravity while airborne, and a knock-back velocity that decays to zero. It moves the
 * player by their sum scaled by Game1.deltatime. It also writes Game1.slowmo, picks the animation
 * state for AnimationManager and tints the sprite while invulnerable. Nothing moves once the
 * current screen's level has ended.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    /// <summary>
    /// Runs with A and D, jumps with W (twice before landing), falls while nothing is under it.
    /// Time only moves while it moves: standing still sets Game1.slowmo.
    /// </summary>
    public class Player : Character
    {
        public enum State { Idle, Walking, Jumping, Falling, Hurt }

        public State Animationstate { get; set; }

        public List<Texture2D> idleanimation = new List<Texture2D>();
        public List<Texture2D> walkinganimation = new List<Texture2D>();
        public List<Texture2D> jumpanimation = new List<Texture2D>();
        public List<Texture2D> fallinganimation = new List<Texture2D>();
        public List<Texture2D> hurtanimation = new List<Texture2D>();

        public bool colorswitch;
        public bool isgrounded;
        public Vector2 velocity;
        /// <summary>Knock-back, which dies away by itself.</summary>
        public Vector2 additionalvelocity;

        private const float gravity = 600f;
        private const float maxfallspeed = 1200f;
        private readonly float speed;
        private readonly float jumpspeed;
        private int jumps;
        /// <summary>
        /// Holds the previous frame's keys, so that W only counts on the frame it goes down.
        /// </summary>
        private KeyboardState lastkeys;
        private AnimationManager animationmanager;

        public Player(Vector2 startposition, float rotation, Vector2 scale, float speed, float jumpspeed, int lives) : base(startposition, rotation, scale, lives)
        {
            this.speed = speed;
            this.jumpspeed = jumpspeed;
        }

        public override void LoadContent(ContentManager content)
        {
            idleanimation.Add(content.Load<Texture2D>("Sprites/Player/idle"));
            walkinganimation.Add(content.Load<Texture2D>("Sprites/Player/walk"));
            jumpanimation.Add(content.Load<Texture2D>("Sprites/Player/jump"));
            fallinganimation.Add(content.Load<Texture2D>("Sprites/Player/fall"));
            hurtanimation.Add(content.Load<Texture2D>("Sprites/Player/hurt"));
            Sprite = idleanimation[0];
            color = Color.White;
            IsVisible = true;
            animationmanager = new AnimationManager(this);
            base.LoadContent(content);
        }

        public void ResetJump()
        {
            jumps = 0;
        }

        public void ApplyAdditionalVelocity(float x, float y)
        {
            additionalvelocity = new Vector2(x, y);
        }

        public override void Update(GameTime gametime)
        {
            var keys = Keyboard.GetState();
            float deltatime = Game1.deltatime;

            if (ScreenManager.Instance.currentscreen.levelended)
            {
                // Stays at the exit, so that the level end menu stays open.
                Game1.slowmo = true;
                return;
            }

            // A wins when A and D are both held.
            velocity.X = keys.IsKeyDown(Keys.A) ? -speed : keys.IsKeyDown(Keys.D) ? speed : 0f;
            // Standing on the ground gives both jumps back; while a jump still rises it does not.
            if (isgrounded && velocity.Y >= 0)
                jumps = 0;
            // The reset above runs first, so on the ground jumps is 0 before this check. A jump
            // makes velocity.Y negative, which stops the next grounded frame from resetting the
            // count mid-rise. A second press in the air replaces the current vertical speed.
            // Otherwise gravity adds 600 per second up to 1200, so a fall from rest reaches the
            // cap after 2 s.
            if (keys.IsKeyDown(Keys.W) && lastkeys.IsKeyUp(Keys.W) && jumps < 2)
            {
                velocity.Y = -jumpspeed;
                jumps++;
            }
            else if (isgrounded && velocity.Y > 0)
                velocity.Y = 0;
            else if (!isgrounded)
                velocity.Y = MathHelper.Min(velocity.Y + gravity * deltatime, maxfallspeed);
            lastkeys = keys;

            // Each frame the knock-back loses 5·deltatime of itself, about 8% at 60 frames a
            // second, and snaps to zero once shorter than 5, so it always ends. A deltatime of 0.2
            // s or more zeroes it at once.
            additionalvelocity = additionalvelocity.Length() < 5f ? Vector2.Zero : additionalvelocity * MathHelper.Max(0f, 1f - 5f * deltatime);
            // Slow motion holds only while both velocities are exactly zero, so falling or being
            // pushed keeps time running.
            Game1.slowmo = velocity == Vector2.Zero && additionalvelocity == Vector2.Zero;
            Position += (velocity + additionalvelocity) * deltatime;

            // Without horizontal input the player keeps facing the direction of the last move.
            if (velocity.X != 0)
                spriteeffects = velocity.X < 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
            // Hurt is never left here; only code outside this method changes it back.
            if (Animationstate != State.Hurt)
                Animationstate = velocity.Y < 0 ? State.Jumping : velocity.Y > 0 ? State.Falling : velocity.X != 0 ? State.Walking : State.Idle;

            animationmanager.Update(gametime, Animationstate);
            if (Invulnerable)
                animationmanager.PlayBlinkAnimation(gametime, true);
            color = Invulnerable && colorswitch ? Color.LightSkyBlue : Color.White;

            base.Update(gametime);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            if (IsVisible)
                base.Draw(spritebatch);
        }
    }
}
