/*
 * Runs the options screen: a volume slider, a speaker icon whose wave marks follow the volume, a
 * menu button and a resume button that is hidden while the main-menu options flag is set. Each
 * Update advances the scenery only while the character is in the helicopter, then refreshes hover
 * state for the two buttons and the slider knob. It then drags the knob, rewrites the global
 * SoundEffect.MasterVolume and raises InputSender flags for clicks. Knob position and volume are
 * tied by a square law: the knob's fraction t of its 512-pixel travel gives a volume of t², and
 * the constructor inverts this with a square root to place the knob.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PELVENOR.Helpers;
using System;

namespace PELVENOR.Screens {
    class OptionsMenu : IScreen, IGameEntity {
        private readonly Texture2D _Graphics;
        private readonly SoundEffect _clickSound;
        readonly Character _character;
        readonly Helicopter _helicopter;

        #region constants
        private const int menuButtonSize = 60;
        private const int resumeButtonSize = 77;
        private const int speakerSize = 16;
        private const int speakerWaveSize = 10;
        private const int sliderBarWidth = 152;
        private const int sliderWidth = 27;
        private const int sliderHeight = 23;
        /// <summary>
        /// Knob travel in texels; multiplied by sizeMultiplier it becomes 512 screen pixels.
        /// </summary>
        private const int sliderRange = 128;
        private const int backgroundWidth = 183;
        private const int backgroundHeight = 53;
        /// <summary>
        /// The thresholds are squared to match the slider's square law, giving 0.0625, 0.25 and
        /// 0.5625. The three waves therefore appear as the knob passes a quarter, a half and three
        /// quarters of its travel.
        /// </summary>
        readonly float speakerWave1activationVolume = (float)Math.Pow((.25), 2);
        readonly float speakerWave2activationVolume = (float)Math.Pow((.5), 2);
        readonly float speakerWave3activationVolume = (float)Math.Pow((.75), 2);
        #endregion

        #region offset
        private const int offset = 20;
        private const int halfOffset = 10;
        /// <summary>
        /// Shifts the knob's travel to the right. Below, W is SkyDive.screenWidth and W/2 is the
        /// integer half; the travel runs from W/2 + 100 - 304 = W/2 - 204 to W/2 + 308.
        /// </summary>
        private const int sliderPositionHelper = 100;
        private const int buttonPositionAdjustment = 12;
        /// <summary>
        /// Horizontal distance in texels from the screen centre to each button centre, which is 200
        /// pixels after scaling; the slider bar adds it unscaled instead.
        /// </summary>
        private const int buttonOffset = 50;
        readonly SpriteEffects buttonEffects = SpriteEffects.None;
        #endregion

        #region Buttons
        private const float rotationAndLayerDepth = 0;
        /// <summary>
        /// Menu and resume share the top texture row, and Update moves their Y to 20 while they are
        /// hovered.
        /// </summary>
        private Rectangle menuButtonSource = new Rectangle(0, 0, menuButtonSize, offset);
        private Rectangle resumeButtonSource = new Rectangle(0 + menuButtonSize, 0, resumeButtonSize, offset);
        /// <summary>
        /// Not readonly because Update switches its Y when the volume reaches zero.
        /// </summary>
        private Rectangle speakerSource = new Rectangle(138, 0, speakerSize, offset);
        readonly Rectangle speakerWaveSource = new Rectangle(152, 0, speakerWaveSize, offset);
        readonly Rectangle sliderBarSource = new Rectangle(0, 40, sliderBarWidth, sliderHeight);
        readonly Rectangle sliderSource = new Rectangle(0 + sliderBarWidth, 40, sliderWidth, sliderHeight);
        readonly Rectangle backgroundSource = new Rectangle(0, 62, backgroundWidth, backgroundHeight);
        readonly Rectangle menuButtonPosition;
        readonly Rectangle resumeButtonPosition;
        readonly Rectangle speakerPosition;
        readonly Rectangle speakerWave1Position;
        readonly Rectangle speakerWave2Position;
        readonly Rectangle speakerWave3Position;
        readonly Rectangle sliderBarPosition;
        /// <summary>
        /// The only mutable destination rectangle: Update moves its X while the knob is dragged,
        /// and its X and Y are the knob's centre.
        /// </summary>
        Rectangle sliderPosition;
        readonly Rectangle backgroundPosition;

        private bool menuButton;
        private bool resumeButton;
        private bool slider;

        private readonly Vector2 menuButtonOrigin = new Vector2(menuButtonSize * 0.5f, offset / 2);
        private readonly Vector2 resumeButtonOrigin = new Vector2(resumeButtonSize * 0.5f, offset / 2);
        private readonly Vector2 speakerOrigin = new Vector2(speakerSize * 0.5f, offset / 2);
        private readonly Vector2 speakerWaveOrigin = new Vector2(speakerWaveSize * 0.5f, offset / 2);
        private readonly Vector2 sliderBarOrigin = new Vector2(sliderBarWidth * 0.5f, sliderHeight * 0.5f);
        private readonly Vector2 sliderOrigin = new Vector2(sliderWidth * 0.5f, sliderHeight * 0.5f);
        private readonly Vector2 backgroundOrigin = new Vector2(backgroundWidth * 0.5f, backgroundHeight * 0.5f);
        private readonly Color drawColor = Color.White;
        #endregion

        #region helper
        /// <summary>
        /// Starts at 0, so the slider and the buttons ignore input until Update has accumulated
        /// more than 1 unit of delta; each accepted button click resets it.
        /// </summary>
        private float stupidSuffPreventer = 0f;
        private int sizeMultiplier = 4;
        private InputSender _inputSender;
        #endregion

        #region Init
        public OptionsMenu(Texture2D image, SoundEffect clickSound, Character character, Helicopter helicopter, InputSender input) {
            _Graphics = image;
            _character = character;
            _helicopter = helicopter;
            _inputSender = input;
            _clickSound = clickSound;

            // The menu button's centre is 200 pixels left of the screen centre and the resume
            // button's is 200 pixels right, both 48 pixels below centre; these match ButtonHelper
            // with multipliers -1 and 1.
            menuButtonPosition = new Rectangle(SkyDive.screenWidth / 2 - buttonOffset * sizeMultiplier, SkyDive.screenHeight / 2 + buttonPositionAdjustment * sizeMultiplier, menuButtonSize * sizeMultiplier, offset * sizeMultiplier);
          resumeButtonPosition = new Rectangle(SkyDive.screenWidth / 2 + buttonOffset * sizeMultiplier, SkyDive.screenHeight / 2 + buttonPositionAdjustment * sizeMultiplier, resumeButtonSize * sizeMultiplier, offset * sizeMultiplier);
          // The speaker's centre is 324 pixels left of the screen centre (49 × 4 + 32 × 4) and 43
          // pixels above it.
          speakerPosition = new Rectangle((SkyDive.screenWidth / 2) - 49 * sizeMultiplier - 32 * sizeMultiplier, SkyDive.screenHeight / 2 - buttonPositionAdjustment * sizeMultiplier + 5, speakerSize * sizeMultiplier, offset * sizeMultiplier);
          // Wave 1 sits 200 + 25 + 64 = 289 pixels left of centre, where (int)(10 × 2.5) = 25.
          // Wave 2 halves the 25 to 12 and sits 276 pixels left, and wave 3 drops it and sits 264
          // pixels left, so the waves step rightward away from the speaker.
          speakerWave1Position = new Rectangle((SkyDive.screenWidth / 2) - buttonOffset * sizeMultiplier - (int)(speakerWaveSize * (sizeMultiplier - 1.5)) - speakerSize * sizeMultiplier, SkyDive.screenHeight / 2 - buttonPositionAdjustment * sizeMultiplier + 5, speakerWaveSize * sizeMultiplier, offset * sizeMultiplier);
          speakerWave2Position = new Rectangle((SkyDive.screenWidth / 2) - buttonOffset * sizeMultiplier - (int)(speakerWaveSize * (sizeMultiplier - 1.5)) / 2 - speakerSize * sizeMultiplier, SkyDive.screenHeight / 2 - buttonPositionAdjustment * sizeMultiplier + 5, speakerWaveSize * sizeMultiplier, offset * sizeMultiplier);
          speakerWave3Position = new Rectangle((SkyDive.screenWidth / 2) - buttonOffset * sizeMultiplier - speakerSize * sizeMultiplier, SkyDive.screenHeight / 2 - buttonPositionAdjustment * sizeMultiplier + 5, speakerWaveSize * sizeMultiplier, offset * sizeMultiplier);
          // The bar's centre is W/2 + 50 and it is 608 pixels wide.
          sliderBarPosition = new Rectangle(SkyDive.screenWidth / 2 + buttonOffset, SkyDive.screenHeight / 2 - buttonPositionAdjustment * sizeMultiplier + 10, sliderBarWidth * sizeMultiplier, sliderHeight * sizeMultiplier);
          // Places the knob for the current volume by inverting the mapping in Update: for a
          // volume of 0.25, √0.25 = 0.5 and 128 × 0.5 × 4 = 256, so X = W/2 + 100 + 256 - 304 =
          // W/2 + 52. The (int) cast truncates toward zero.
          sliderPosition = new Rectangle(SkyDive.screenWidth / 2 + sliderPositionHelper + (int)(sliderRange * Math.Sqrt(SoundEffect.MasterVolume) * sizeMultiplier) - sliderBarWidth * sizeMultiplier / 2, SkyDive.screenHeight / 2 - buttonPositionAdjustment * sizeMultiplier + 10, sliderWidth * sizeMultiplier, sliderHeight * sizeMultiplier);
          backgroundPosition = new Rectangle((SkyDive.screenWidth / 2), (SkyDive.screenHeight / 2), backgroundWidth * sizeMultiplier, backgroundHeight * sizeMultiplier);
        }
        #endregion

        public Screentype screentype{
            get {
                return Screentype.Options;
            }
        }

        #region ButtonControl
        /// <summary>
        /// The same box test as the main menu's, except that each step of buttonOffsetMultiplier
        /// moves the box 200 pixels sideways instead of down. The box is centred 48 pixels below
        /// the screen centre.
        /// </summary>
        public bool ButtonHelper(int buttonsize, int buttonOffsetMultiplier) {
            if (Mouse.GetState().Position.X < SkyDive.screenWidth / 2 + buttonsize / 2 * sizeMultiplier + buttonOffset * buttonOffsetMultiplier * sizeMultiplier) {
                if (Mouse.GetState().Position.X > SkyDive.screenWidth / 2 - buttonsize / 2 * sizeMultiplier + buttonOffset * buttonOffsetMultiplier * sizeMultiplier) {
                    if (Mouse.GetState().Position.Y < SkyDive.screenHeight / 2 + offset / 2 * sizeMultiplier + buttonPositionAdjustment * sizeMultiplier) {
                        if (Mouse.GetState().Position.Y > SkyDive.screenHeight / 2 - offset / 2 * sizeMultiplier + buttonPositionAdjustment * sizeMultiplier) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        public void ButtonHover(float delta) {
            menuButton = ButtonHelper(menuButtonSize, -1);
            resumeButton = ButtonHelper(resumeButtonSize, 1);
            // Knob hover is tested at the knob's current position, which the drag code in Update
            // moves, so the box follows the knob from one frame to the next.
            slider = SliderMove(sliderPosition.Y, sliderPosition.X, sliderWidth, sliderHeight);
        }
        /// <summary>
        /// Strict-inequality box around the knob's centre, with a half-width of 27 / 2 × 4 = 52 and
        /// a half-height of 23 / 2 × 4 = 44 pixels; the integer division happens first.
        /// </summary>
        public bool SliderMove(int currentSliderPositionY, int currentSliderPositionX, int sliderWidth, int sliderHeight) {

            if (Mouse.GetState().Position.X < currentSliderPositionX + sliderWidth / 2 * sizeMultiplier) {
                if (Mouse.GetState().Position.X > currentSliderPositionX - sliderWidth / 2 * sizeMultiplier) {
                    if (Mouse.GetState().Position.Y < currentSliderPositionY + sliderHeight / 2 * sizeMultiplier) {
                        if (Mouse.GetState().Position.Y > currentSliderPositionY - sliderHeight / 2 * sizeMultiplier) {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        #endregion        
        /// <summary>
        /// The draw order puts the scenery under the panel: background, speaker, bar, knob, waves
        /// and then buttons.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch) {
            _helicopter.Draw(spriteBatch);
            _character.Draw(spriteBatch);


            spriteBatch.Draw(_Graphics, backgroundPosition, backgroundSource, drawColor, rotationAndLayerDepth, backgroundOrigin, buttonEffects, rotationAndLayerDepth);
            spriteBatch.Draw(_Graphics, speakerPosition, speakerSource, drawColor, rotationAndLayerDepth, speakerOrigin, buttonEffects, rotationAndLayerDepth);
            spriteBatch.Draw(_Graphics, sliderBarPosition, sliderBarSource, drawColor, rotationAndLayerDepth, sliderBarOrigin, buttonEffects, rotationAndLayerDepth);
            spriteBatch.Draw(_Graphics, sliderPosition, sliderSource, drawColor, rotationAndLayerDepth, sliderOrigin, buttonEffects, rotationAndLayerDepth);

            // The checks are nested, and because the thresholds rise each wave is drawn only if
            // the ones before it are; for example, a volume of 0.3 shows waves 1 and 2.
            if (SoundEffect.MasterVolume > speakerWave1activationVolume) {
                spriteBatch.Draw(_Graphics, speakerWave1Position, speakerWaveSource, drawColor, rotationAndLayerDepth, speakerWaveOrigin, buttonEffects, rotationAndLayerDepth);
                if (SoundEffect.MasterVolume > speakerWave2activationVolume) {
                    spriteBatch.Draw(_Graphics, speakerWave2Position, speakerWaveSource, drawColor, rotationAndLayerDepth, speakerWaveOrigin, buttonEffects, rotationAndLayerDepth);
                    if (SoundEffect.MasterVolume > speakerWave3activationVolume) {
                        spriteBatch.Draw(_Graphics, speakerWave3Position, speakerWaveSource, drawColor, rotationAndLayerDepth, speakerWaveOrigin, buttonEffects, rotationAndLayerDepth);
                    }
                }
            }

            spriteBatch.Draw(_Graphics, menuButtonPosition, menuButtonSource, drawColor, rotationAndLayerDepth, menuButtonOrigin, buttonEffects, rotationAndLayerDepth);

            // Resume is skipped while MainMenu's options flag is set, matching the same check in
            // Update.
            if (!_inputSender.swapToOptionsScreenFromMenuScreen) {
                spriteBatch.Draw(_Graphics, resumeButtonPosition, resumeButtonSource, drawColor, rotationAndLayerDepth, resumeButtonOrigin, buttonEffects, rotationAndLayerDepth);
            }
        }
        public void Update(float delta) {
            stupidSuffPreventer += delta;

            // When the character is not in the helicopter, the scenery is still drawn but not
            // advanced, so it holds still behind the panel.
            if (_character.inHelicopter) {
                _helicopter.Update(delta);
                _character.Update(delta);
            }

            ButtonHover(delta);

            // Dragging needs the knob hovered, the timer past 1 and the left button down. The
            // knob's X is then clamped to the travel from W/2 - 204 to W/2 + 308.
            if (slider && stupidSuffPreventer > 1f) {
                if (Mouse.GetState().LeftButton == ButtonState.Pressed) {
                    if (Mouse.GetState().Position.X < SkyDive.screenWidth / 2 + sliderPositionHelper - sliderBarWidth * sizeMultiplier / 2) {
                        sliderPosition.X = SkyDive.screenWidth / 2 + sliderPositionHelper - sliderBarWidth * sizeMultiplier / 2;
                    } else if (Mouse.GetState().Position.X > SkyDive.screenWidth / 2 + sliderPositionHelper + sliderRange * sizeMultiplier - sliderBarWidth * sizeMultiplier / 2) {
                        sliderPosition.X = SkyDive.screenWidth / 2 + sliderPositionHelper + sliderRange * sizeMultiplier - sliderBarWidth * sizeMultiplier / 2;
                    } else {
                        // Inside the travel, the knob's centre follows the cursor exactly.
                        sliderPosition.X = Mouse.GetState().Position.X;
                    }

                    // Converts the knob's X to t in [0, 1] and stores it, and the next line
                    // squares it in place; at X = W/2 + 52, t = 256 / 512 = 0.5 and the volume
                    // becomes 0.25. SoundEffect.MasterVolume is static, so the change applies to
                    // every sound effect, including the click sounds.
                    SoundEffect.MasterVolume = (sliderPosition.X - SkyDive.screenWidth / 2f - sliderPositionHelper + sliderBarWidth * sizeMultiplier / 2f) / (sliderRange * sizeMultiplier);
                    // With the square, the left half of the travel covers volumes 0 to 0.25, and
                    // the left end gives exactly 0, which the speaker check at the end of Update
                    // tests for.
                    SoundEffect.MasterVolume = (float)Math.Pow(SoundEffect.MasterVolume, 2);
                }
            }

            if (menuButton) {
                menuButtonSource.Y = offset;
                if (stupidSuffPreventer > 1) {
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed) {
                        _clickSound.Play();
                        // Like resume, the menu button plays the click sound and resets the timer.
                        _inputSender.swapToMenuScreen = true;
                        stupidSuffPreventer = 0;
                    }
                }
            } else {
                menuButtonSource.Y = 0;
            }
            // While swapToOptionsScreenFromMenuScreen is set, resume is neither hovered nor
            // clickable, and its source row is left unchanged.
            if (!_inputSender.swapToOptionsScreenFromMenuScreen) {
                if (resumeButton) {
                    resumeButtonSource.Y = offset;
                    if (stupidSuffPreventer > 1) {
                        if (Mouse.GetState().LeftButton == ButtonState.Pressed) {
                            _clickSound.Play();
                            _inputSender.swapToGameScreen = true;
                            stupidSuffPreventer = 0;
                        }
                    }
                } else {
                    resumeButtonSource.Y = 0;
                }
            }

            // Exact comparison: the volume is 0 only when the knob sits at the left end, where t
            // is 0, and the speaker then uses the row 20 texels down.
            if (SoundEffect.MasterVolume == 0) {
                speakerSource.Y = offset;
            } else {
                speakerSource.Y = 0;
            }
        }
    }
}
