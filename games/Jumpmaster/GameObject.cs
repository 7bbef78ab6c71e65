using SFML.Graphics;
using SFML.System;

namespace PELVENOR
{
    /// <summary>Everything the game updates and draws each frame.</summary>
    public abstract class GameObject
    {
        public Vector2f Position { get; set; }

        public abstract void Initialize();
        public abstract void Update(float deltaTime);
        public abstract void Draw(RenderWindow window);
    }
}
