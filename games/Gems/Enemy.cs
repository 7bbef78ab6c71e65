/*
 * Builds an enemy of one of five kinds, loads one texture per kind and animates through
 * AnimationManager by its kind. While alive, each frame it moves along a sine around
 * startposition, settles contact with the ScreenManager's player and, if it is a flyer, fires
 * bullets at intervals. Bullets keep updating and drawing after the enemy is dead, until they are
 * destroyed or grow too old.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    /// <summary>
    /// Spikes stand and hurt; walkers and flyers sway sideways and floaters up and down around
    /// their start, as far as their speed takes them; flyers shoot at the player. Touching one
    /// costs the player a life, unless the player lands on it from above or has a shield: then
    /// the enemy dies.
    /// </summary>
    public class Enemy : Character
    {
        public enum Type { Spike, Walking, Floating, Flying, Swimming }

        public Type type;
        public bool canremove;
        public List<Bullet> bullets = new List<Bullet>();

        public List<Texture2D> spikeanimation = new List<Texture2D>();
        public List<Texture2D> walkinganimation = new List<Texture2D>();
        public List<Texture2D> floatinganimation = new List<Texture2D>();
        public List<Texture2D> flyinganimation = new List<Texture2D>();
        public List<Texture2D> swimminganimation = new List<Texture2D>();
        public List<Texture2D> deathanim = new List<Texture2D>();

        private const float range = 100f;
        private const float firerate = 2f;
        private const float bulletspeed = 300f;
        private const float bulletlifetime = 5f;
        private readonly float speed;
        private float time, firetimer;
        /// <summary>
        /// Holds one age per entry of bullets, index for index, so both lists must only grow and
        /// shrink together.
        /// </summary>
        private readonly List<float> bulletages = new List<float>();
        private Texture2D bullettexture;
        private AnimationManager animationmanager;

        public Enemy(Vector2 position, float rotation, Vector2 scale, float speed, Type type, int lives) : base(position, rotation, scale, lives)
        {
            this.speed = speed;
            this.type = type;
            points = 5;
            color = Color.White;
        }

        public override void LoadContent(ContentManager content)
        {
            spikeanimation.Add(content.Load<Texture2D>("Sprites/Enemies/spike"));
            walkinganimation.Add(content.Load<Texture2D>("Sprites/Enemies/walking"));
            floatinganimation.Add(content.Load<Texture2D>("Sprites/Enemies/floating"));
            flyinganimation.Add(content.Load<Texture2D>("Sprites/Enemies/flying"));
            swimminganimation.Add(content.Load<Texture2D>("Sprites/Enemies/swimming"));
            deathanim.Add(content.Load<Texture2D>("Sprites/Enemies/death"));
            bullettexture = content.Load<Texture2D>("Sprites/Enemies/bullet");
            Sprite = walkinganimation[0];
            IsVisible = true;
            animationmanager = new AnimationManager(this);
            base.LoadContent(content);
        }

        public override void Update(GameTime gametime)
        {
            animationmanager.Update(gametime, type: type);
            Player player = ScreenManager.Instance.player;

            if (!isdead)
            {
                time += Game1.deltatime;
                // The offset always stays within ±range (100); speed only sets how fast it swings.
                // With speed 100 the argument is just time, so one full swing takes about 6.3 s
                // and the top speed is 100 units per second. Spike and Swimming enemies ignore the
                // offset and keep their position.
                float sway = (float)Math.Sin(time * speed / range) * range;
                if (type == Type.Walking || type == Type.Flying)
                    Position = startposition + new Vector2(sway, 0);
                else if (type == Type.Floating)
                    Position = startposition + new Vector2(0, sway);

                if (collisionrectangle.Intersects(player.collisionrectangle))
                {
                    // A stomp needs a non-spike enemy, a falling player and the player's bottom
                    // above this enemy's middle; for example, a box centred at Y 500 is stomped by
                    // a player whose bottom is at 490 but not at 510. A stomp or the player's
                    // invulnerability takes the life from the enemy instead of the player, on
                    // every frame the rectangles overlap.
                    bool stomp = type != Type.Spike && player.velocity.Y > 0 && player.collisionrectangle.Bottom < collisionrectangle.Center.Y;
                    if (player.Invulnerable || stomp)
                        gamestatemanager.RemoveLives();
                    else
                        player.gamestatemanager.RemoveLives();
                }

                if (type == Type.Flying)
                {
                    firetimer += Game1.deltatime;
                    // Fires only after more than 2 s since the last shot and only while the player
                    // is within half the camera's viewport width. The timer keeps counting while
                    // the player is far away, so the shot comes on the first frame the player is
                    // close.
                    if (firetimer > firerate && Vector2.Distance(Position, player.Position) < Game1.camera.ViewPortWidth / 2)
                    {
                        firetimer = 0f;
                        bullets.Add(new Bullet(Position, Vector2.Normalize(player.Position - Position), bulletspeed, bullettexture));
                        bulletages.Add(0f);
                    }
                }
            }

            // Bullets fly on after their shooter died; those that hit nothing go after a while.
            for (int i = bullets.Count - 1; i >= 0; i--)
            {
                bullets[i].Update();
                bulletages[i] += Game1.deltatime;
                // Walking backwards lets RemoveAt drop an entry without skipping the next one, and
                // removing from both lists at the same index keeps each age with its bullet.
                if (bullets[i].destroyed || bulletages[i] > bulletlifetime)
                {
                    bullets.RemoveAt(i);
                    bulletages.RemoveAt(i);
                }
            }

            base.Update(gametime);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            base.Draw(spritebatch);
            foreach (var bullet in bullets)
                bullet.Draw(spritebatch);
        }
    }
}
