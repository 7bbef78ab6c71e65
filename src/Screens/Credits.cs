/*
 * Shows the credits screen: Update only advances the helicopter and character passed to the
 * constructor, and Draw paints them and then six fixed text blocks. Five of the blocks are centred
 * horizontally below the middle of the screen, and one is pinned near the top-left corner. All
 * text shares one colour, zero rotation and zero layer depth, so only the string, position, origin
 * and scale differ from one DrawString call to the next.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PELVENOR.Helpers;

namespace PELVENOR.Screens {
    class Credits : IScreen, IGameEntity{

        #region entities
        readonly Character _character;
        readonly Helicopter _helicopter;
        #endregion

        #region text
        SpriteFont _font;
        /// <summary>
        /// Passed both as the rotation and as the layer depth in every DrawString call below.
        /// </summary>
        private const float rotationAndLayerDepth = 0f;
        private const float fhTextSizeScale = .9f;
        private const float authorTextSizeScale = 1.4f;
        private const float infoTextSizeScale = 1f;
        /// <summary>
        /// Never assigned, so it keeps the default SpriteEffects value, None, and the text is drawn
        /// unflipped.
        /// </summary>
        readonly SpriteEffects textSpriteEffects;
        readonly Color textColor = Color.White;
        readonly Vector2 fhTextPosition = new Vector2(20, 40);
        /// <summary>
        /// The author lines stack downward from the screen centre at +0, +80, +160 and +280 pixels,
        /// and the prompt sits at +330.
        /// </summary>
        readonly Vector2 graphicsAuthorTextPosition = new Vector2(SkyDive.screenWidth / 2, SkyDive.screenHeight / 2);
        readonly Vector2 soundsAuthorTextPosition = new Vector2(SkyDive.screenWidth / 2, SkyDive.screenHeight / 2 + 80);
        readonly Vector2 codeAuthorTextPosition = new Vector2(SkyDive.screenWidth / 2, SkyDive.screenHeight / 2 + 160);
        readonly Vector2 fontAuthorTextPosition = new Vector2(SkyDive.screenWidth / 2, SkyDive.screenHeight / 2 + 280);
        readonly Vector2 infoTextPosition = new Vector2(SkyDive.screenWidth / 2, SkyDive.screenHeight / 2 + 330);
        /// <summary>
        /// The origin is in unscaled text units: at 0.9 scale, (0, 20) lifts the header 18 pixels
        /// above y = 40 and leaves its left edge at x = 20.
        /// </summary>
        readonly Vector2 fhTextOrigin = new Vector2(0, 20);
        readonly Vector2 authorTextOrigin = new Vector2(440, 20);
        readonly Vector2 infoTextOrigin = new Vector2(430, 20);
        /// <summary>
        /// The \n breaks split this string into three lines, which are drawn downward from the same
        /// anchor.
        /// </summary>
        const string fhText = "this  is  a  game  project  made  by  \nalex  morgan  st10001  for  media  \nas  a  pelvenor  at  the  northfield  college";
        const string graphicsAuthorText = "all  game  graphics  were  made  by  alex  morgan";
        const string soundsAuthorText = "all  sounds  were  made  by  alex  morgan";
        const string codeAuthorText = "every  line  of  code  was  written  by  alex  morgan\nunder  some  guide  from  youtube";
        const string fontAuthorText = "the  font  was  originally  made  by  nintendo";
        const string infoText = "press  SPACE  or  ENTER  to  return  to  the  menu";
        #endregion

        public Credits(Character character, Helicopter helicopter, SpriteFont spriteFont) {
            _character = character;
            _helicopter = helicopter;
            _font = spriteFont;
        }
        public Screentype screentype{
            get {
                return Screentype.Credits;
            }
        }
        /// <summary>
        /// The helicopter and character are submitted before the text, in the same order as in
        /// Update.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch) {
            _helicopter.Draw(spriteBatch);
            _character.Draw(spriteBatch);

            spriteBatch.DrawString(_font, fhText, fhTextPosition, textColor, rotationAndLayerDepth, fhTextOrigin, fhTextSizeScale, textSpriteEffects, rotationAndLayerDepth);
            spriteBatch.DrawString(_font, graphicsAuthorText, graphicsAuthorTextPosition, textColor, rotationAndLayerDepth, authorTextOrigin, authorTextSizeScale, textSpriteEffects, rotationAndLayerDepth);
            spriteBatch.DrawString(_font, soundsAuthorText, soundsAuthorTextPosition, textColor, rotationAndLayerDepth, authorTextOrigin, authorTextSizeScale, textSpriteEffects, rotationAndLayerDepth);
            spriteBatch.DrawString(_font, codeAuthorText, codeAuthorTextPosition, textColor, rotationAndLayerDepth, authorTextOrigin, authorTextSizeScale, textSpriteEffects, rotationAndLayerDepth);
            spriteBatch.DrawString(_font, fontAuthorText, fontAuthorTextPosition, textColor, rotationAndLayerDepth, authorTextOrigin, authorTextSizeScale, textSpriteEffects, rotationAndLayerDepth);
            spriteBatch.DrawString(_font, infoText, infoTextPosition, textColor, rotationAndLayerDepth, infoTextOrigin, infoTextSizeScale, textSpriteEffects, rotationAndLayerDepth);

        }       
        /// <summary>
        /// Only the scenery moves here; the text positions are fixed at construction.
        /// </summary>
        public void Update(float delta) {
            _helicopter.Update(delta);
            _character.Update(delta);
        }
    }
}
