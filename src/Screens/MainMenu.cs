/*
 * Runs the main menu: four sprite-sheet buttons are drawn around the screen centre, and a left
 * press on a hovered button raises the matching flag on the shared InputSender. Update first
 * advances the helicopter and character, then calls ButtonHover to refresh the four hover
 * booleans. It then swaps each button's source row and checks for clicks, and Draw only reads the
 * rectangles that Update left behind. The stupidSuffPreventer timer accumulates delta and gates
 * every click, so after an accepted click no further click counts until the timer passes 1 again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PELVENOR.Helpers;
using Microsoft.Xna.Framework.Audio;

namespace PELVENOR.Screens {
    class MainMenu : IScreen, IGameEntity {
        private readonly Texture2D _menuGraphics;
        private readonly SoundEffect _clickSound;
        readonly Character _character;
        readonly Helicopter _helicopter;

        #region Button
        bool startButton;
        bool optionsButton;
        bool creditsButton;
        bool exitButton;
        /// <summary>
        /// Starts at 1, so the first positive delta already passes the &gt; 1 gate and the menu
        /// accepts a click right away; accepted clicks reset it to 0.
        /// </summary>
        private float stupidSuffPreventer = 1f;
        const int offset = 20;
        /// <summary>
        /// Vertical spacing between button centres; ButtonHelper multiplies it by the button index,
        /// giving +0, +80, +160 and +240.
        /// </summary>
        const int buttonOffset = 80;
        const int buttonHeight = 20;
        /// <summary>
        /// The four source regions sit side by side on the texture's top row: start 0-67, options
        /// 68-148, exit 149-202, credits 203-282.
        /// </summary>
        const int startXButtonOffset = 0;
        const int optionsXButtonOffset = 68;
        const int exitXButtonOffset = 149;
        const int creditsXButtonOffset = 203;
        /// <summary>
        /// Scales each texel to 4 screen pixels, both for drawing and for the hit tests.
        /// </summary>
        private int sizeMultiplier = 4;
        readonly int startButtonSize = 68;
        readonly int optionsButtonSize = 81;
        readonly int creditsButtonSize = 80;
        readonly int exitButtonSize = 54;
        const SpriteEffects buttonEffects = SpriteEffects.None;
        const int buttonRotationAndLayerDepth = 0;
        readonly Color buttonColor = Color.White;
        readonly Rectangle startRectangle;
        readonly Rectangle optionsRectangle;
        readonly Rectangle exitRectangle;
        readonly Rectangle creditsRectangle;
        Rectangle startSourceRectangle;
        Rectangle optionsSourceRectangle;
        Rectangle exitSourceRectangle;
        Rectangle creditsSourceRectangle;
        readonly Vector2 startButtonOrigin;
        readonly Vector2 optionsButtonOrigin;
        readonly Vector2 exitButtonOrigin;
        readonly Vector2 creditsButtonOrigin;
        #endregion

        #region Input
        InputSender _inputSender;
        #endregion

        #region Init
        public MainMenu(Texture2D image, SoundEffect clickSound, Character character, Helicopter helicopter, InputSender input) {
            _menuGraphics = image;
            _character = character;
            _helicopter = helicopter;
            _inputSender = input;
            _clickSound = clickSound;

            // Each rectangle's X and Y give the button's centre, because the origins set below are
            // half the source size. Width and height are the source size times 4, so the start
            // button is 272 by 80 pixels.
            startRectangle = new Rectangle(SkyDive.screenWidth / 2, SkyDive.screenHeight / 2, startButtonSize * sizeMultiplier, offset * sizeMultiplier);
            optionsRectangle = new Rectangle(SkyDive.screenWidth / 2, SkyDive.screenHeight / 2 + buttonOffset, optionsButtonSize * sizeMultiplier, offset * sizeMultiplier);
            // Exit is placed below credits (+240 against +160), which matches the multipliers 3
            // and 2 that ButtonHover passes for them.
            exitRectangle = new Rectangle(SkyDive.screenWidth / 2, SkyDive.screenHeight / 2 + 240, exitButtonSize * sizeMultiplier, offset * sizeMultiplier);
            creditsRectangle = new Rectangle(SkyDive.screenWidth / 2, SkyDive.screenHeight / 2 + 160, creditsButtonSize * sizeMultiplier, offset * sizeMultiplier);

            startSourceRectangle = new Rectangle(startXButtonOffset, 0, startButtonSize, buttonHeight);
            optionsSourceRectangle = new Rectangle(optionsXButtonOffset, 0, optionsButtonSize, buttonHeight);
            exitSourceRectangle = new Rectangle(exitXButtonOffset, 0, exitButtonSize, buttonHeight);
            creditsSourceRectangle = new Rectangle(creditsXButtonOffset, 0, creditsButtonSize, buttonHeight);

            // The origin is in source texels, so half the source width and height centres the
            // sprite on its destination point.
            startButtonOrigin = new Vector2((float)startButtonSize / 2, offset / 2);
            optionsButtonOrigin = new Vector2((float)optionsButtonSize / 2, offset / 2);
            exitButtonOrigin = new Vector2((float)exitButtonSize / 2, offset / 2);
            creditsButtonOrigin = new Vector2((float)creditsButtonSize / 2, offset / 2);
        }
        #endregion
        public Screentype screentype{
            get {
                return Screentype.Main;
            }
        }

        #region ButtonControl
        /// <summary>
        /// Tests the mouse against a box centred horizontally on the screen and vertically at
        /// screen centre plus buttonOffset × buttonOffsetMultiplier. The half-width uses integer
        /// division before scaling: for options, 81 / 2 = 40, and 40 × 4 gives ±160 against a drawn
        /// width of 324. The half-height is 10 × 4 = 40, so the boxes of adjacent buttons meet, but
        /// because the comparisons are strict they never overlap and at most one flag is true.
        /// </summary>
        public bool ButtonHelper(int buttonsize, int buttonOffsetMultiplier) {
            if (Mouse.GetState().Position.X < SkyDive.screenWidth / 2 + buttonsize / 2 * sizeMultiplier) {
                if (Mouse.GetState().Position.X > SkyDive.screenWidth / 2 - buttonsize / 2 * sizeMultiplier) {
                    if (Mouse.GetState().Position.Y < SkyDive.screenHeight / 2 + offset / 2 * sizeMultiplier + buttonOffset * buttonOffsetMultiplier) {
                        if (Mouse.GetState().Position.Y > SkyDive.screenHeight / 2 - offset / 2 * sizeMultiplier + buttonOffset * buttonOffsetMultiplier) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The indices 0 to 3 follow the on-screen order from top to bottom.
        /// </summary>
        public void ButtonHover(float delta) {
            startButton = ButtonHelper(startButtonSize, 0);
            optionsButton = ButtonHelper(optionsButtonSize, 1);
            creditsButton = ButtonHelper(creditsButtonSize, 2);
            exitButton = ButtonHelper(exitButtonSize, 3);
        }
        #endregion
        /// <summary>
        /// The buttons are submitted first and the helicopter and character after them.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch) {
            spriteBatch.Draw(_menuGraphics, startRectangle, startSourceRectangle, buttonColor, buttonRotationAndLayerDepth, startButtonOrigin, buttonEffects, buttonRotationAndLayerDepth);
            spriteBatch.Draw(_menuGraphics, optionsRectangle, optionsSourceRectangle, buttonColor, buttonRotationAndLayerDepth, optionsButtonOrigin, buttonEffects, buttonRotationAndLayerDepth);
            spriteBatch.Draw(_menuGraphics, exitRectangle, exitSourceRectangle, buttonColor, buttonRotationAndLayerDepth, exitButtonOrigin, buttonEffects, buttonRotationAndLayerDepth);
            spriteBatch.Draw(_menuGraphics, creditsRectangle, creditsSourceRectangle, buttonColor, buttonRotationAndLayerDepth, creditsButtonOrigin, buttonEffects, buttonRotationAndLayerDepth);

            _helicopter.Draw(spriteBatch);
            _character.Draw(spriteBatch);
        }
        /// <summary>
        /// ButtonHover must run before the checks below, because they read the flags it has just
        /// set.
        /// </summary>
        public void Update(float delta) {
            stupidSuffPreventer += delta;
            _helicopter.Update(delta);
            _character.Update(delta);
            ButtonHover(delta);

            if (startButton) {
                // While the button is hovered, the source moves down 20 texels to a second row of
                // the sheet; otherwise it returns to row 0.
                startSourceRectangle.Y = offset;
                // A click counts only while the left button is down and more than 1 unit of delta
                // has passed since the last accepted click. Resetting the timer to 0 stops a held
                // button from firing again on the following frames.
                if (stupidSuffPreventer > 1) {
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed) {
                        _clickSound.Play();
                        // Only sets the request flag on the shared InputSender; the screen itself
                        // does not change here.
                        _inputSender.swapToGameScreen = true;
                        stupidSuffPreventer = 0;                        
                    }
                }                
            } else {
                startSourceRectangle.Y = 0;
            }
            if (optionsButton) {
                optionsSourceRectangle.Y = offset;
                if (stupidSuffPreventer > 1) {
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed) {
                        _clickSound.Play();
                        // OptionsMenu reads this same flag to hide and disable its resume button.
                        _inputSender.swapToOptionsScreenFromMenuScreen = true;
                        stupidSuffPreventer = 0;
                    }
                }                
            } else {
                optionsSourceRectangle.Y = 0;
            }
            if (creditsButton) {
                creditsSourceRectangle.Y = offset;
                if (stupidSuffPreventer > 1) {
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed) {
                        _clickSound.Play();
                        _inputSender.swapToCreditsScreen = true;
                        stupidSuffPreventer = 0;
                    }
                }                
            } else {
                creditsSourceRectangle.Y = 0;
            }
            if (exitButton) {
                exitSourceRectangle.Y = offset;
                if (stupidSuffPreventer > 1) {
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed) {
                        _inputSender.exit = true;
                    }
                }
            } else {
                exitSourceRectangle.Y = 0;
            }
        }        
    }
}
