/*
 * Gives a collectable its point value and texture from its color: red, yellow, green and blue
 * jewels are worth 2, 4, 6 and 8 points, and each loads its own sprite. The other overrides only
 * pass through to Collectable.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public class Jewel : Collectable
    {
        public Jewel(Color color, Vector2 position, float rotation, Vector2 scale)
            : base(color, position, rotation, scale)
        {
        }
        public override void LoadContent(ContentManager content)
        {
            // Color here is Collectable.Color, the enum the constructor receives, not the XNA
            // color struct, since case labels need constants. A value outside the four cases
            // leaves points and sprite as they were.
            switch (color)
            {
                case Color.Red:
                    points = 2;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Jewel/redJewel");
                    break;
                case Color.Yellow:
                    points = 4;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Jewel/yellowJewel");
                    break;
                case Color.Green:
                    points = 6;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Jewel/greenJewel");
                    break;
                case Color.Blue:
                    points = 8;
                    sprite = content.Load<Texture2D>("Sprites/Collectables/Jewel/blueJewel");
                    break;
            }

            // Runs after the switch, so the base class sees the points and sprite already chosen.
            base.LoadContent(content);
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }


        public override void Update(GameTime gametime)
        {
            base.Update(gametime);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            base.Draw(spritebatch);
        }
    }
}
