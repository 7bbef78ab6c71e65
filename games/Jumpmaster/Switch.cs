using BasicsGameDev;
using SFML.Graphics;
using SFML.System;

namespace PELVENOR
{
    /// <summary>One of the switches that keep the boss alive; touching it turns it off for good.</summary>
    public class Switch
    {
        public bool activated = true;
        public Collider collider;

        private readonly Vector2f position;
        private Sprite sprite;

        public Switch(Vector2f position)
        {
            this.position = position;
        }

        public void Initialize()
        {
            sprite = new Sprite(AssetManager.Instance.textures["switch"]) { Position = position, Scale = new Vector2f(2.5f, 2.5f) };
            collider = new Collider(sprite.GetGlobalBounds());
        }

        public void Update(float deltaTime) { }

        public void Draw(RenderWindow window)
        {
            window.Draw(sprite);
        }

        /// <summary>Called every frame the player touches it.</summary>
        public void Collision()
        {
            if (!activated)
                return;
            activated = false;
            sprite.Color = new Color(80, 80, 80);
            AssetManager.Instance.sounds["Switch"].Play();
        }
    }
}
