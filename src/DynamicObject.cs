using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    /// <summary>
    /// A game object, superclass provides hitbox collision, basic needs for movement, interaction and collision adaption. Only good hueristic!
    /// </summary>
    public abstract class DynamicObject
    {
        public Rectangle Hitbox;
        public bool InAnimation;
        protected Action _Move;
        protected Vector2 origin;
        protected Vector2 Momentum;
        /// <summary>
        /// A MmpGameObject
        /// </summary>
        /// <param name="Hitbox">A rectangle indicating the hitbox of the object</param>
        public DynamicObject(Rectangle Hitbox)
        {
            this.Hitbox = Hitbox;
            this._Move = new Move();
            origin = new Vector2(Hitbox.X, Hitbox.Y);
        }

        /// <summary>
        /// Checks a possible collison-
        /// </summary>
        /// <param name="other">A StaticObject that might collide with it's hitbox</param>
        protected bool IsTouchingRight(Rectangle other)
        {
            // Tests the next frame's horizontal position against the other rectangle's left edge,
            // and requires vertical overlap.
            return this.Hitbox.Right + Momentum.X > other.Left &&
                this.Hitbox.Left < other.Left &&
                this.Hitbox.Bottom > other.Top &&
                this.Hitbox.Top < other.Bottom;
        }
        /// <summary>
        /// Checks a possible collison-
        /// </summary>
        /// <param name="other">A StaticObject that might collide with it's hitbox</param>
        protected bool IsTouchingLeft(Rectangle other)
        {
            // A mirror of the right check; it expects a negative Momentum.X for leftward movement.
            return this.Hitbox.Left + Momentum.X < other.Right &&
                this.Hitbox.Right > other.Right &&
                this.Hitbox.Bottom > other.Top &&
                this.Hitbox.Top < other.Bottom;
        }
        /// <summary>
        /// Checks a possible collison-
        /// </summary>
        /// <param name="other">A StaticObject that might collide with it's hitbox</param>
        protected bool IsTouchingTop(Rectangle other)
        {
            // Uses Momentum.Y, which is negative when moving upward in screen coordinates.
            return this.Hitbox.Top + Momentum.Y < other.Bottom &&
                this.Hitbox.Bottom > other.Bottom &&
                this.Hitbox.Right > other.Left &&
                this.Hitbox.Left < other.Right;
        }
        /// <summary>
        /// Checks a possible collison-
        /// </summary>
        /// <param name="other">A StaticObject that might collide with it's hitbox</param>
        protected bool IsTouchingBottom(Rectangle other)
        {
            // Detects landing on other by comparing the projected bottom edge with the top of
            // other.
            return this.Hitbox.Bottom + Momentum.Y > other.Top &&
                this.Hitbox.Top < other.Top &&
                this.Hitbox.Right > other.Left &&
                this.Hitbox.Left < other.Right;
        }
        /// <summary>
        /// Used for level loading
        /// </summary>
        /// <param name="newPosition"></param>
        public void ChangePosition(Vector2 newPosition)
        {
            this.origin = newPosition;
            // The hitbox is truncated from the float origin, and the fractional part stays in
            // origin.
            this.Hitbox.X = (int)origin.X;
            this.Hitbox.Y = (int)origin.Y;
            // Only logs a message; the position is kept even when it is out of range.
            if ((int)Math.Floor(origin.X / 100) > 30 || (int)Math.Floor(origin.Y / 100) > 300)
                Console.WriteLine("out of range");
        }




    }



}
