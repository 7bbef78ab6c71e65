using SFML.Graphics;

namespace PELVENOR
{
    /// <summary>A solid stretch of the level.</summary>
    public class Platform
    {
        public Collider collider;

        public Platform(FloatRect bounds)
        {
            collider = new Collider(bounds);
        }
    }
}
