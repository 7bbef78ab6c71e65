using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace PELVENOR
{
    /// <summary>
    /// Shared base of Player and Enemy: lives, hit box, invulnerability and drawing.
    /// </summary>
    public class Character
    {
        // Player and enemy variables

        // Start position
        protected Vector2 startposition;

        // Sprite
        public Texture2D Sprite { get; set; }

        // Position
        public Vector2 Position { get; set; }

        // Rotation
        protected float Rotation { get; set; }

        // Scale
        protected Vector2 Scale { get; set; }

        // Characters current lives
        public int Lives { get; set; }

        // Collision rectangle for this character
        public Rectangle collisionrectangle;

        // Visible or not?
        public bool IsVisible { get; set; }

        // Game state management
        public GameStateManager gamestatemanager;

        // Sound effects
        public SoundEffect hurtsound;

        protected SpriteEffects spriteeffects;

        // Points given upon defeat
        public int points;

        // Is the chararacter dead?
        public bool isdead;

        // Can he get hurt?
        private bool invulnerable = false;
        public bool Invulnerable
        {
            get { return invulnerable; }
            // Every set, on or off, restarts the invulnerability timer from 0.
            set { invulnerable = value; timer = 0f; }
        }

        // Invulnerable duration (seconds)
        private float invulnerabletime;

        // Timer for invincibility
        private float timer;

        // Tint color used when drawing
        protected Color color;

        // Constructor
        public Character(Vector2 startposition, float rotation, Vector2 scale, int lives)
        {
            this.startposition = startposition;
            Position = startposition;
            Rotation = rotation;
            Scale = scale;
            spriteeffects = SpriteEffects.None;
            Lives = lives;
            gamestatemanager = new GameStateManager(this);
            // Invulnerability lasts 4 seconds of unpaused, non-slow-motion time.
            invulnerabletime = 4f;
        }

        /// <summary>
        /// Sprite must be set before this is called or Bounds throws.
        /// </summary>
        public virtual void LoadContent(ContentManager content)
        {
            // Set collision rectangle from the sprite
            collisionrectangle = Sprite.Bounds;
            
            if (this is Player)
            {
                // Set collision rectangle size (make it a bit smaller)
                collisionrectangle.Height -= 12;
                // The player box is 12 pixels smaller in each side length than the sprite; enemies
                // lose 10.
                collisionrectangle.Width -= 12;

                hurtsound = content.Load<SoundEffect>("Audio/SoundEffects/Player/punchsoundedit");
            }
            else if (this is Enemy)
            {
                collisionrectangle.Height -= 10;
                collisionrectangle.Width -= 10;

                hurtsound = content.Load<SoundEffect>("Audio/SoundEffects/Enemies/punchsoundedit2");
            }
        }

        public virtual void UnloadContent()
        {
        }

        public virtual void Update(GameTime gametime)
        {
            // Update collision rectangle
            collisionrectangle.X = (int)(Position.X - Sprite.Width / 2);
            // The box takes the sprite's full size for its offset but is smaller, so it sits
            // toward the top left of the sprite.
            collisionrectangle.Y = (int)(Position.Y - Sprite.Height / 2);

            // Update invulnerability and timer
            if (invulnerable)
            {
                // The timer is frozen during slow motion, so protection lasts longer in real time.
                if (!Game1.slowmo)
                    timer += Game1.deltatime;

                if (timer > invulnerabletime)
                {
                    invulnerable = false;
                    timer = 0f;
                }
            }

            // Check game state (lives, etc)
            gamestatemanager.Update(gametime);
        }

        public virtual void Draw(SpriteBatch spritebatch)
        {
            // Enemies flagged for removal are not drawn. Rotation is stored in degrees and
            // converted to radians here.
            if (!(GetType().Name == "Enemy" && ((Enemy)this).canremove)) // Fixes an index out of range when enemies are drawn after being removed
                spritebatch.Draw(Sprite, Position, null, color, (float)((Rotation * Math.PI) / 180), new Vector2(Sprite.Width / 2, Sprite.Height / 2), Scale, spriteeffects, 1f);
        }
    }
}
