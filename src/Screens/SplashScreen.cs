/*
 * Shows a splash image stretched over the whole screen and, after enough update time has passed, a
 * start prompt that sways around the screen centre. Update advances one shared counter, which Draw
 * uses to decide when the prompt appears and which also sets its rotation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR.Screens
{
    class SplashScreen : IScreen
    {
        public Screentype screentype => Screentype.Splash;

        private readonly Texture2D _splashImage;
        private readonly SpriteFont _font;

        /// <summary>
        /// The origin is measured in unscaled text space, so this point of the string is the pivot
        /// that gets placed on textPosition.
        /// </summary>
        private readonly Vector2 textOrigin = new Vector2(280, 20);
        private readonly Vector2 textPosition = new Vector2(SkyDive.screenWidth / 2f, SkyDive.screenHeight / 2f);
        private readonly Rectangle splashImageRectangle = new Rectangle(0, 0, SkyDive.screenWidth, SkyDive.screenHeight);

        private readonly Color textColor = Color.DimGray;
        private readonly Color rectangleColor = Color.White;
        
        /// <summary>
        /// Each update adds delta times 3, and nothing resets it. The prompt appears once the value
        /// passes 10, which happens when the summed delta goes above about 3.33.
        /// </summary>
        private float textHelper = 0;
        private float textRotation = 0;
        private const float rotationDegree = 0.05f;
        private const float rotationSpeed = 3;
        private const string infoText = "press  SPACE  or  ENTER  to  start";

        private const float textSizeScale = 2;
        private readonly SpriteEffects textSpriteEffects = SpriteEffects.None;
        private const float textLayerDepth = 0;
        
        public SplashScreen(Texture2D splashImage, SpriteFont spriteFont)
        {
            _splashImage = splashImage;
            _font = spriteFont;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Splash image
            spriteBatch.Draw(_splashImage, splashImageRectangle, rectangleColor);

            // Text image
            if (textHelper > 10)
                spriteBatch.DrawString(_font, infoText, textPosition, textColor, textRotation, textOrigin, textSizeScale, textSpriteEffects, textLayerDepth);
        }

        public void Update(float delta)
        {
            // For text image
            textHelper += delta * rotationSpeed;
            // Cosine keeps the angle between -0.05 and 0.05 radians. For example, when textHelper
            // is 0 the angle is 0.05.
            textRotation = (float)Math.Cos(textHelper) * rotationDegree;
        }
    }
}
