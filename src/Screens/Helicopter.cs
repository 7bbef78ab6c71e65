/*
 * Draws and animates the helicopter the diver starts in, and flies it off screen after the jump.
 * Character.Jump sets helicopterSayBye on the shared InputSender. Update then raises the
 * helicopter 2 pixels per update until it is fully above the screen, after which it is neither
 * drawn nor animated. Reset brings it back for the next run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PELVENOR.Helpers;

namespace PELVENOR.Screens
{
    public class Helicopter : IGameEntity
    {
        private readonly Texture2D _Helicopter;
        private InputSender _inputSender;

        private Point position = new Point(SkyDive.screenWidth/2, SkyDive.screenHeight/5);
        private readonly Point size = new Point(helicopterWidth * sizeMultiplier, helicopterHeight * sizeMultiplier);
        private int offSet;
        private float index;
        private const int sizeMultiplier = 3;
        private const int indexNumber = 12;
        private const float rotationAndLayerDepth = 0.0f;
        private const int helicopterWidth = 170;
        private const int helicopterHeight = 90;
        private Rectangle helicopterSource = new Rectangle(0, 0, helicopterWidth, helicopterHeight);
        private readonly Vector2 helicopterOrigin = new Vector2(helicopterWidth / 2, helicopterHeight / 2);
        private bool isHere = true;

        public Helicopter(Texture2D texture, InputSender inputSender)
        {
            _Helicopter = texture;
            _inputSender = inputSender;
        }

        public void Reset()
        {
            isHere = true;
            offSet = 0;
            index = 0;
            position = new Point(SkyDive.screenWidth / 2, SkyDive.screenHeight / 5);
        }

        private void DoAnimation(float delta)
        {
            // Advances 9 frames per second and wraps to 0 once index exceeds 12, so frames 0 to 12
            // are shown, each 170px wide in the sheet.
            index += (delta*9);
            if (index > indexNumber)
            {
                index = 0;
            }
            offSet = ((int)index * helicopterWidth);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (isHere)
            {
                spriteBatch.Draw(_Helicopter, new Rectangle(position, size), helicopterSource, Color.White, rotationAndLayerDepth, helicopterOrigin, SpriteEffects.None, rotationAndLayerDepth);
            }
        }

        public void Update(float delta)
        {
            if (isHere && _inputSender.helicopterSayBye)
            {
                position.Y -= 2;
                // At 720 height it starts at Y 144 and disappears once below -144, after about 145
                // updates.
                if (position.Y < - SkyDive.screenHeight / 5)
                {
                    isHere = false;
                }
            }
            if (isHere)
            {
                DoAnimation(delta);
                helicopterSource.X = offSet;
            }
        }
    }
}
