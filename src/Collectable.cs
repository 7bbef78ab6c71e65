/*
 * Base for pickups. A subclass picks the sprite and points, and this class builds a fixed hit box
 * around the position and loads a sound chosen by class name. Each Update then checks for overlap
 * with the player, applies the pickup effect and flags the item. The player is taken from
 * ScreenManager.Instance at construction, so it has to exist first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public class Collectable
    {
        /// <summary>
        /// This nested enum hides the framework's Color type inside the class, which is why Draw
        /// names Microsoft.Xna.Framework.Color in full.
        /// </summary>
        public enum Color
        {
            Red,
            Yellow,
            Green,
            Blue
        }
        
        // Shared collectable variables

        // Position
        public Vector2 Position { get; protected set; }

        // Rotation
        protected float Rotation { get; set; }

        // Scale
        protected Vector2 Scale { get; set; }

        protected Texture2D sprite;

        // What color this collectible is
        protected Color color;

        // Points given upon pickup
        public int points;

        // Collison check
        protected Rectangle collisionrectangle;

        protected Player player;

        // Can be removed?
        public bool canremove = false;

        // Sound
        protected SoundEffect pickupsound;

        // Default constructor
        public Collectable(Color color, Vector2 position, float rotation, Vector2 scale)
        {
            this.color = color;
            // The player is captured once here, so a player later swapped into
            // ScreenManager.Instance is not seen by this item.
            player = ScreenManager.Instance.player;
            Position = position;
            Rotation = rotation;
            Scale = scale;
        }

        public virtual void LoadContent(ContentManager content)
        {
            // Collision
            collisionrectangle = sprite.Bounds;
            // Centres the box on Position using the full sprite size, with no trimming unlike
            // characters; it is set only here, so it does not follow later Position changes.
            collisionrectangle.X = (int)Position.X - sprite.Width / 2;
            collisionrectangle.Y = (int)Position.Y - sprite.Height / 2;

            // The sound is chosen by runtime class name, and Gem and Jewel share the same clip.
            switch (GetType().Name)
            {
                case "Gem":
                    pickupsound = content.Load<SoundEffect>("Audio/SoundEffects/Pickups/CoinPickup1");
                    break;
                case "Crystal":
                    pickupsound = content.Load<SoundEffect>("Audio/SoundEffects/Pickups/completetask");
                    break;
                case "Jewel":
                    pickupsound = content.Load<SoundEffect>("Audio/SoundEffects/Pickups/CoinPickup1");
                    break;
                case "Shield":
                    pickupsound = content.Load<SoundEffect>("Audio/SoundEffects/Pickups/Powerup39");
                    break;
            }
        }

        public virtual void UnloadContent()
        {
        }

        public virtual void Update(GameTime gametime)
        {
            // Collects this item when touching player
            if (collisionrectangle.Intersects(player.collisionrectangle))
            {
                switch (GetType().Name)
                {
                    case "Gem":
                        pickupsound.Play(0.5f, 0, 0);
                        break;
                    case "Crystal":
                        if (color == Color.Red)
                            player.Lives++;
                        pickupsound.Play(0.9f, 0, 0);
                        break;
                    case "Jewel":
                        pickupsound.Play(0.5f, 0, 0);
                        break;
                    case "Shield":
                        // Setting Invulnerable also resets the player's invulnerability timer, so
                        // a second shield restarts the full duration.
                        player.Invulnerable = true;
                        pickupsound.Play(0.4f, 0, 0);
                        break;
                }

                // The item is not removed here; the flag is only set and stays true.
                canremove = true;
            }
        }

        public virtual void Draw(SpriteBatch spritebatch)
        {
            // Rotation is kept in degrees and converted to radians, and the half-size origin makes
            // Position the centre, matching the hit box.
            spritebatch.Draw(sprite, Position, null, Microsoft.Xna.Framework.Color.White, (float)((Rotation * Math.PI) / 180), new Vector2(sprite.Width / 2, sprite.Height / 2), Scale, SpriteEffects.None, 1f);
        }
    }
}
