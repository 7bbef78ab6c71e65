/*
 * Holds tiles as pairs of their world area and sprite, added through AddTile, plus public platform
 * and checkpoint lists filled from outside. Nothing is updated, and Draw culls the tiles against
 * the view.
 */
using SFML.Graphics;
using SFML.System;

namespace PELVENOR
{
    /// <summary>The tile map: its sprites, the platforms of its solid tiles and the checkpoints.</summary>
    public class Level : GameObject
    {
        public List<Platform> platforms = new List<Platform>();
        public List<Collider> checkPoints = new List<Collider>();

        private readonly View view;
        private readonly List<(FloatRect area, Sprite sprite)> tiles = new List<(FloatRect, Sprite)>();

        public Level(View view)
        {
            this.view = view;
        }

        public void AddTile(FloatRect area, Sprite sprite)
        {
            tiles.Add((area, sprite));
        }

        public override void Initialize() { }

        public override void Update(float deltaTime) { }

        /// <summary>Only the tiles in sight.</summary>
        public override void Draw(RenderWindow window)
        {
            // The visible rectangle is the view's size placed at its centre minus half its size,
            // and a tile that is partly in sight is drawn whole.
            var sight = new FloatRect(view.Center - view.Size * 0.5f, view.Size);
            foreach (var (area, sprite) in tiles)
                if (sight.Intersects(area))
                    window.Draw(sprite);
        }
    }
}
