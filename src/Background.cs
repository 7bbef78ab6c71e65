/*
 * Keeps an ordered list of background layers and passes each Initialize, Update and Draw call to
 * every layer in the order they were added, so earlier layers are drawn first and sit behind later
 * ones. Layers need to be added before Initialize, which is where each one builds its sprites.
 */
using SFML.Graphics;
using SFML.System;

namespace PELVENOR
{
    public class Background
    {
        private List<BackgroundLayer> layers;

        public Background()
        {
            this.layers = new List<BackgroundLayer>();
        }

        public void AddLayer(string texture, float scrollSpeed, Vector2f scale, Vector2f position)
        {
            // Create Background Layer and add to list
            BackgroundLayer layer = new BackgroundLayer(texture, scrollSpeed, scale, position);
            layers.Add(layer);
        }

        public void Initialize(RenderWindow window)
        {
            foreach (BackgroundLayer layer in layers)
                layer.Initialize(window);
        }

        public void Update(Vector2f playerSpeed)
        {
            foreach (BackgroundLayer layer in layers)
                layer.Update(playerSpeed);
        }

        public void Draw(RenderWindow window)
        {
            foreach (BackgroundLayer layer in layers)
                layer.Draw(window);
        }
    }
}
