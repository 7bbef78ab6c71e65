/*
 * Builds a row of copies of one texture side by side and shifts them every frame by the player's
 * speed times the layer's scroll factor. When the distance tracked in offset passes one scaled
 * tile width, a tile is taken off one end of the row and a new one is placed at the other, so the
 * strip never runs out. Initialize must run before Update or Draw, since it creates the sprite
 * list.
 */
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace PELVENOR
{
    public class BackgroundLayer
    {
        private Texture texture;
        private List<Sprite> sprites;

        private float scrollSpeed;
        private float offset;

        private Vector2f scale;
        private Vector2f position;

        public BackgroundLayer(string Texture, float ScrollSpeed, Vector2f Scale, Vector2f Position)
        {
            texture = BasicsGameDev.AssetManager.Instance.textures[Texture];
            scrollSpeed = ScrollSpeed;
            scale = Scale;
            position = Position;
        }

        public void Initialize(RenderWindow window)
        {
            // Setup Sprites for layer
            sprites = new List<Sprite>();
            offset = 0;

            // Enough tiles to cover five window widths plus one spare; e.g. an 800-wide window and
            // a 400-wide texture at scale 1 give ceil(4000 / 400) + 1 = 11.
            int spriteCount = (int)Math.Ceiling((float)(window.Size.X * 5) / (texture.Size.X * scale.X)) + 1;

            // A layer with zero scroll speed never moves, so one tile at the given position is
            // enough and looping is skipped.
            if (scrollSpeed != 0)
            {
                for (int i = 0; i < spriteCount; i++)
                {
                    Sprite sprite = new Sprite(texture);
                    sprite.Scale = scale;
                    sprite.Position = new Vector2f(i * sprite.GetGlobalBounds().Width + position.X, position.Y);

                    sprites.Add(sprite);
                }
            }
            else
            {
                AddNewSprite(position, sprites.Count);
            }
        }

        public void Update(Vector2f playerSpeed)
        {
            float scrolling = scrollSpeed * playerSpeed.X;
            float scrolling_y = scrollSpeed * playerSpeed.Y;

            // Apply scrolling
            foreach (Sprite sprite in sprites)
                sprite.Position += new Vector2f(scrolling, scrolling_y);

            // Check if looping has to happen
            if (scrollSpeed != 0)
            {
                // This reduces to playerSpeed.X * (1 - scrollSpeed); with scrollSpeed 0.5 and a
                // player speed of 10, the offset grows by 5.
                offset += scrolling * (1 - scrollSpeed) * (1 / scrollSpeed);

                // Right
                if (offset >= texture.Size.X * scale.X)
                {
                    offset -= texture.Size.X * scale.X;

                    sprites.RemoveAt(0);
                    AddNewSprite(new Vector2f(sprites[sprites.Count - 1].Position.X + (texture.Size.X * scale.X), sprites[sprites.Count - 1].Position.Y), sprites.Count);
                }

                // Left
                if (offset <= -texture.Size.X * scale.X)
                {
                    offset += texture.Size.X * scale.X;

                    sprites.RemoveAt(sprites.Count - 1);
                    AddNewSprite(new Vector2f(sprites[0].Position.X - (texture.Size.X * scale.X), sprites[sprites.Count - 1].Position.Y), 0);
                }
            }
        }

        public void Draw(RenderWindow window)
        {
            foreach (Sprite sprite in sprites)
                window.Draw(sprite);
        }

        /// <summary>
        /// Inserting at an index keeps the list ordered left to right, which the looping code
        /// relies on when it reads the first and last tiles.
        /// </summary>
        private void AddNewSprite(Vector2f position, int positionInList)
        {
            Sprite sprite = new Sprite(texture);
            sprite.Scale = scale;
            sprite.Position = position;

            sprites.Insert(positionInList, sprite);
        }


    }
}
