/*
 * Base for objects placed in the world: a movable hitbox, plus collision and destruction flags
 * fixed at construction. Each subclass supplies its own drawing and interaction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public abstract class StaticObject
    {
        public Rectangle Hitbox;
        public readonly bool collideable;
        public readonly bool destroyable;

        /// <summary>
        /// Objects are destroyable unless the caller passes false, as InteractiveField does.
        /// </summary>
        public StaticObject(Rectangle Hitbox, bool collideable, bool destroyable = true)
        {
            this.Hitbox = Hitbox;
            this.collideable = collideable;
            this.destroyable = destroyable;
        }

        public abstract void Draw(SpriteBatch spriteBatch, GameTime gameTime = null);
        public abstract void Interact();
    }
}
