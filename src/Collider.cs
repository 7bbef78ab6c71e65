using SFML.Graphics;
using SFML.System;

namespace PELVENOR
{
    /// <summary>
    /// Axis-aligned box wrapper around FloatRect used for hit, chase and platform checks.
    /// </summary>
    public class Collider
    {
        public FloatRect bounds;

        public Collider(FloatRect Bounds)
        {
            bounds = Bounds;
        }

        /// <summary>
        /// Checks if this collider intersected the other collider
        /// </summary>
        /// <param name="other"></param>
        /// <returns>bool</returns>
        public bool Intersects(Collider other)
        {
            return bounds.Intersects(other.bounds, out FloatRect overlap);
        }

        /// <summary>
        /// Checks if this collider intersects the other collider
        /// </summary>
        /// <param name="other"></param>
        /// <param name="overlap"></param>
        /// <returns>bool</returns>
        public bool Intersects(Collider other, out FloatRect overlap)
        {
            return bounds.Intersects(other.bounds, out overlap);
        }

        /// <summary>
        /// Changes overlap to a float from 0 to the width of this collider if this collider intersects the other collider on the x axis
        /// </summary>
        /// <param name="other"></param>
        /// <param name="overlap"></param>
        /// <returns>bool</returns>
        public bool overlapX(Collider other, out float overlap)
        {
            if (bounds.Left < other.bounds.Left && (bounds.Left + bounds.Width) > other.bounds.Left)
            {
                overlap = other.bounds.Left - bounds.Left;
                return true;
            }
            else if (bounds.Left < (other.bounds.Left + other.bounds.Width) && (bounds.Left + bounds.Width) > (other.bounds.Left + other.bounds.Width))
            {
                overlap = (other.bounds.Left + other.bounds.Width) - bounds.Left;
                return true;
            }

            overlap = 0;
            return false;
        }

        /// <summary>
        /// Changes overlap to a float from 0 to the height of this collider if this collider intersects the other collider on the y axis
        /// </summary>
        /// <param name="other"></param>
        /// <param name="overlap"></param>
        /// <returns>bool</returns>
        public bool overlapY(Collider other, out float overlap)
        {
            // SFML's Y grows downward, so a box's bottom edge is Top + Height.
            if (bounds.Top < other.bounds.Top && (bounds.Top + bounds.Height) > other.bounds.Top)
            {
                overlap = other.bounds.Top - bounds.Top;
                return true;
            }
            else if (bounds.Top < (other.bounds.Top + other.bounds.Height) && (bounds.Top + bounds.Height) > (other.bounds.Top + other.bounds.Height))
            {
                overlap = (other.bounds.Top + other.bounds.Height) - bounds.Top;
                return true;
            }

            overlap = 0;
            return false;
        }


        /// <summary>
        /// Gets a vector2f to resolve collision with another collider intersecting the other
        /// </summary>
        /// <param name="overlap"></param>
        /// <returns>Vector2f</returns>
        public Vector2f ResolveCollision(FloatRect overlap)
        {
            // A tall, thin overlap means a side hit, so the push is horizontal.
            if (overlap.Height > overlap.Width)
            {
                // Compares with overlap.Left rather than the other box, because the overlap starts
                // inside this box when the hit comes from the right.
                if (bounds.Left < overlap.Left)
                    return new Vector2f(-(overlap.Width + 0.5f), 0);
                else
                    return new Vector2f(overlap.Width + 0.5f, 0);
            }
            else
            {
                // Same test vertically; SFML's Y grows downward, so a negative push moves the
                // collider up.
                if (bounds.Top < overlap.Top)
                    return new Vector2f(0, -(overlap.Height + 0.5f));
                else
                    return new Vector2f(0, (overlap.Height + 0.5f));
            }
        }
    }
}
