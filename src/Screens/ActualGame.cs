/*
 * Runs the playing screen. Each update blinks the start prompt, advances the helicopter, feeds
 * keyboard input to the character and updates it. Once the run has finished, it also hit-tests the
 * mouse against three buttons. A hovered button swaps its sprite row, and a left press sets a flag
 * on the shared InputSender (exit, menu, try again) that SkyDive consumes. Draw puts the character
 * over the helicopter, shows the instructions only while the diver is still in the helicopter, and
 * shows the buttons only after the run ends.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PELVENOR.Helpers;

namespace PELVENOR.Screens
{
    class ActualGame : IScreen, IGameEntity
    {
        private readonly Texture2D _graphics;
        /// <summary>
        /// Sound effect played when buttons are clicked.
        /// </summary>
        private readonly SoundEffect _clickSound;
        private readonly Character _character;
        private readonly Helicopter _helicopter;

        private InputSender _inputSender;
        private InputChecker _inputChecker;
        private SpriteFont _font;

        private Color textColor = Color.Black;
        private Color blinkTextColor = Color.Black;

        private const int sizeMultiplier = 4;

        /// <summary>
        /// Destination rectangles are 4x the source size and, with origins at the source centre,
        /// are centred on their X/Y. For example, at 1280x720 the try-again button is 376x80
        /// centred at (320, 360), the same area ButtonHelper tests.
        /// </summary>
        private readonly Rectangle exitButtonPosition = new Rectangle(SkyDive.screenWidth / 2 + (SkyDive.screenWidth / 4), SkyDive.screenHeight / 2, exitButtonSize * sizeMultiplier, offset * sizeMultiplier);
        private readonly Rectangle tryAgainButtonPosition = new Rectangle(SkyDive.screenWidth / 2 - (SkyDive.screenWidth / 4), SkyDive.screenHeight / 2, tryAgainButtonSize * sizeMultiplier, offset * sizeMultiplier);
        private readonly Rectangle menuButtonPosition = new Rectangle(SkyDive.screenWidth / 2, SkyDive.screenHeight / 2 + 200, menuButtonSize * sizeMultiplier, offset * sizeMultiplier);

        /// <summary>
        /// Update sets Y to offset (20) to show the hovered row and back to 0 otherwise, which is
        /// why these rectangles are not readonly.
        /// </summary>
        private Rectangle exitButtonSource = new Rectangle(149, 0, exitButtonSize, offset);
        private Rectangle tryAgainButtonSource = new Rectangle(283, 0, tryAgainButtonSize, offset);
        private Rectangle menuButtonSource = new Rectangle(377, 0, menuButtonSize, offset);

        private const int tryAgainButtonSize = 94;
        private const int menuButtonSize = 60;
        private const int exitButtonSize = 54;
        /// <summary>
        /// Hover results from the latest ButtonHover call, read by Update in the same frame.
        /// </summary>
        private bool tryAgainButton;
        private bool menuButton;
        private bool exitButton;

        /// <summary>
        /// Origins are in source-texture pixels, so half the unscaled frame size centres the scaled
        /// button on its position.
        /// </summary>
        private readonly Vector2 exitButtonOrigin = new Vector2(exitButtonSize / 2, offset / 2);
        private readonly Vector2 tryAgainButtonOrigin = new Vector2(tryAgainButtonSize / 2, offset / 2);
        private readonly Vector2 menuButtonOrigin = new Vector2(menuButtonSize / 2, offset / 2);
        private const int offset = 20;
        private readonly SpriteEffects ButtonEffects = SpriteEffects.None;
        /// <summary>
        /// Serves as both the rotation and the layer depth in every draw call here.
        /// </summary>
        private const float rotationAndLayerDepth = 0.0f;

        private readonly Vector2 textOrigin = new Vector2(0,0);
        private readonly Vector2 text1Position = new Vector2(SkyDive.screenWidth / 2 -350, SkyDive.screenHeight / 2);
        private readonly Vector2 text2Position = new Vector2(50, 200);
        private readonly Vector2 text3Position = new Vector2(50, SkyDive.screenHeight / 2 + 150);
        private readonly Vector2 text4Position = new Vector2(50, SkyDive.screenHeight / 2 + 180);
        /// <summary>
        /// Grows by 3 per second. Its cosine changes sign every π/3 ≈ 1.05 s, so the prompt
        /// alternates between black and white at that pace.
        /// </summary>
        private float colorHelper;
        private readonly Color drawColor = Color.White;

        public ActualGame(Texture2D image,SoundEffect clickSound, Character character, Helicopter helicopter, InputSender input, SpriteFont spriteFont)
        {
            _graphics = image;
            _clickSound = clickSound;
            _character = character;
            _inputChecker = new InputChecker(character);
            _helicopter = helicopter;
            _inputSender = input;
            _font = spriteFont;
        }

        public Screentype screentype => Screentype.Game;

        /// <summary>
        /// True when the mouse is strictly inside a box centred at (screenWidth/2 + horizontal,
        /// screenHeight/2 + vertical). The half-width is buttonsize/2*multiplier, with the integer
        /// division done first, and the half-height is 10*multiplier. For exit, 54/2*4 = 108 around
        /// X 960, so X must lie in (852, 1068) and Y in (320, 400).
        /// </summary>
        public bool ButtonHelper(int buttonsize, int horizontalButtonOffset, int verticalButtonOffset, int sizeMultiplier)
        {
            if (Mouse.GetState().Position.X > (SkyDive.screenWidth / 2 + horizontalButtonOffset) - buttonsize / 2 * sizeMultiplier)
            {
                if (Mouse.GetState().Position.X < (SkyDive.screenWidth / 2 + horizontalButtonOffset) + buttonsize / 2 * sizeMultiplier)
                {
                    if (Mouse.GetState().Position.Y > (SkyDive.screenHeight / 2 + verticalButtonOffset) - 10 * sizeMultiplier)
                    {
                        if (Mouse.GetState().Position.Y < (SkyDive.screenHeight / 2 + verticalButtonOffset) + 10 * sizeMultiplier)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Offsets match the draw rectangles. At 1280x720 the three boxes do not overlap, so at
        /// most one flag is true.
        /// </summary>
        public void ButtonHover(float delta)
        {
            tryAgainButton = ButtonHelper(tryAgainButtonSize, -(SkyDive.screenWidth / 4), 0, sizeMultiplier);
            exitButton = ButtonHelper(exitButtonSize, SkyDive.screenWidth / 4, 0, sizeMultiplier);
            menuButton = ButtonHelper(menuButtonSize, 0, 200, sizeMultiplier);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            _helicopter.Draw(spriteBatch);
            _character.Draw(spriteBatch);
            // inHelicopter stays true until Character.Jump, so the instructions vanish on the
            // Enter press that starts the jump.
            if (_character.inHelicopter)
            {
                spriteBatch.DrawString(_font, "press  enter  to  start", text1Position, blinkTextColor,
                    rotationAndLayerDepth, textOrigin, 2, ButtonEffects, rotationAndLayerDepth);
                spriteBatch.DrawString(_font, "controls\npress  D  to  rotate  vertical" +
                    "\npress  A  to  rotate  horizontal\npress  SPACE  to  open  your  parachute\npress  ESC  to  pause  the  game", text2Position, textColor,
                    rotationAndLayerDepth, textOrigin, 1, ButtonEffects, rotationAndLayerDepth);
                spriteBatch.DrawString(_font, "warning", text3Position, Color.Red,
                    rotationAndLayerDepth, textOrigin, 1, ButtonEffects, rotationAndLayerDepth);
                spriteBatch.DrawString(_font, "your  parachute  breaks  if  you  try" +
                    "\nto  open  it  when  your  speed  is  over  200", text4Position, textColor,
                    rotationAndLayerDepth, textOrigin, 1, ButtonEffects, rotationAndLayerDepth);
            }
            // Character sets runFinished on death or landing, and SkyDive clears it on reset.
            if (_inputSender.runFinished)
            {
                spriteBatch.Draw(_graphics, exitButtonPosition, exitButtonSource, drawColor, rotationAndLayerDepth, exitButtonOrigin, ButtonEffects, rotationAndLayerDepth);
                spriteBatch.Draw(_graphics, tryAgainButtonPosition, tryAgainButtonSource, drawColor, rotationAndLayerDepth, tryAgainButtonOrigin, ButtonEffects, rotationAndLayerDepth);
                spriteBatch.Draw(_graphics, menuButtonPosition, menuButtonSource, drawColor, rotationAndLayerDepth, menuButtonOrigin, ButtonEffects, rotationAndLayerDepth);
            }
        }

        public void Update(float delta)
        {
            colorHelper += delta * 3;
            if(System.Math.Cos(colorHelper) > 0)
            {
                blinkTextColor = Color.Black;
            }
            else
            {
                blinkTextColor = Color.White;
            }
            _helicopter.Update(delta);

            // Input must run before the character update so that a jump, rotation or parachute
            // press acts this frame.
            _inputChecker.ProcessControls(delta);
            _character.Update(delta);
            // Buttons respond only after the run ends. Before that, the hover flags keep their
            // last values but are not read.
            if (_inputSender.runFinished)
            {
                ButtonHover(delta);
                if (exitButton)
                {
                    exitButtonSource.Y = offset;
                    // Reads whether the button is held, not a fresh click, so a press over a
                    // button acts at once. SkyDive calls Exit when it sees this flag. Unlike the
                    // other two buttons, this branch plays no click sound.
                    if(Mouse.GetState().LeftButton == ButtonState.Pressed)
                    {
                        _inputSender.exit = true;
                    }
                }
                else
                {
                    exitButtonSource.Y = 0;
                }
                if (menuButton)
                {
                    menuButtonSource.Y = offset;
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                    {
                        _clickSound.Play();
                        _inputSender.swapToMenuScreen = true;
                    }
                }
                else
                {
                    menuButtonSource.Y = 0;
                }
                if (tryAgainButton)
                {
                    tryAgainButtonSource.Y = offset;
                    if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                    {
                        _clickSound.Play();
                        _inputSender.tryAgain = true;
                }
                }
                else
                {
                    tryAgainButtonSource.Y = 0;
                }
            }
        }
    }
}
