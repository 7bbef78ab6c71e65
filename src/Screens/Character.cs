/*
 * Models the skydiver. In the helicopter it loops an idle animation. After Jump it free-falls,
 * gaining speed in proportion to its angle, losing height and points on each update, and tinting
 * the shared background colour by height. Rotation keys move the angle between 5 and 85 degrees.
 * Opening the parachute below 200 speed fixes the fall speed and charges the current height
 * against points, while trying at 200 or more breaks the parachute for the rest of the run. Below
 * 10 metres the diver either dies or, with the parachute open, lands and records a highscore; both
 * outcomes set runFinished. Reset restores the start state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using PELVENOR.Helpers;

namespace PELVENOR.Screens
{

    public class Character : IGameEntity
    {
        private readonly Texture2D _Character;
        private readonly Texture2D _Ground;
        private readonly SoundEffect _anotherOneSound;
        private readonly SoundEffect _tooFastSound;
        private readonly SoundEffect _victorySound;
        private bool hasLanded {get;set;}
        private bool parachuteDrawn { get; set; }
        private bool parachuteBroken { get; set; }
        private bool isAlive { get; set; } = true;
        public bool inHelicopter { get; set; } = true;
        private InputSender _inputSender;

        private SpriteFont _font;
        private Color speedColor = Color.Black;
        private float speed;
        /// <summary>
        /// in meters
        /// </summary>
        private float height = 10000;
        /// <summary>
        /// Only ever decreases: 20 per second in free fall, 2 per second under the parachute, the
        /// full height when the parachute opens, and set to 0 on death.
        /// </summary>
        private float points = 1000;
        /// <summary>
        /// in degrees
        /// </summary>
        private float angle;
        /// <summary>
        /// X offset of the current frame in the sprite sheet, copied into characterSource at the
        /// end of each Update.
        /// </summary>
        private int offSet = 1;
        /// <summary>
        /// Fractional frame counter for the idle loop, kept between 3 and 9. indexHelper holds the
        /// integer frame actually shown.
        /// </summary>
        private float index = 3;
        private int indexHelper = 3;
        private bool animatingForward = true;

        private const float maxAngle = 85f;
        private const float minAngle = 5f;
        private const float maxSpeed = 200;
        private const float acceleration = 9.81f;
        private const float rotationSpeed = 45f;
        private int jumpIndex = 0;
        /// <summary>
        /// Starts right of and above the screen centre. Free fall moves it toward (screenWidth/2,
        /// screenHeight/2) one update at a time.
        /// </summary>
        private Point position = new Point(SkyDive.screenWidth/2 + 66, (SkyDive.screenHeight / 4) - 40);
        private Point size = new Point(100, 100);
        private const int frameSize = 50;

        private readonly Color textColor = Color.Black;
        private readonly Vector2 characterOrigin;
        private readonly Vector2 speedTextPosition = new Vector2(30, SkyDive.screenHeight - 60);
        private readonly Vector2 parachuteBrokenTextPosition = new Vector2(30, 30);
        private readonly Vector2 heightTextPosition = new Vector2(30, SkyDive.screenHeight -120);
        private readonly Vector2 pointsTextPosition = new Vector2(SkyDive.screenWidth -300, 30);
        private readonly Vector2 highscoreTextPosition = new Vector2(SkyDive.screenWidth - 300, 60);

        private Rectangle characterSource;

        public Character(Texture2D texture, Texture2D ground, SpriteFont spriteFont, SoundEffect anotherOneSound, SoundEffect tooFastSound, SoundEffect victorySound, InputSender inputSender)
        {
            _Character = texture;
            _Ground = ground;
            _inputSender = inputSender;
            _font = spriteFont;
            _anotherOneSound = anotherOneSound;
            _tooFastSound = tooFastSound;
            _victorySound = victorySound;
            // Origin at the middle of a 50px frame, so rotation turns the diver about its centre.
            characterOrigin = new Vector2(frameSize / 2, frameSize / 2);
            characterSource = new Rectangle(offSet, 0, frameSize, frameSize);
        }

        /// <summary>
        /// Must restore every field the run changes. SkyDive calls it together with
        /// Helicopter.Reset both for try again and for the return to the menu.
        /// </summary>
        public void Reset()
        {
            isAlive=true;
            hasLanded = false;
            parachuteDrawn = false;
            parachuteBroken = false;
            inHelicopter = true;
            speed = 0;
            angle = 0;
            height = 10000;
            points = 1000;
            offSet = 1;
            index = 3;
            indexHelper = 3;
            jumpIndex = 0;
            animatingForward = true;
            size = new Point(100, 100);
            position = new Point(SkyDive.screenWidth / 2 + 66, (SkyDive.screenHeight / 4) - 40);
        }

        /// <summary>
        /// Background modification.
        /// </summary>
        public void BackgroundColorChanger(float delta)
        {
            // Maps height linearly to a colour. At 10000 m it gives (40, 60, 120), the same as
            // SkyDive.standardColor, and near 0 m it approaches (0, 255, 255). It is only called
            // during free fall, with height at least 10, so the byte casts stay within 0..255.
            _inputSender.color.R = (byte)(height * 0.004);
            _inputSender.color.G = (byte)((height * -0.0195) + 255);
            _inputSender.color.B = (byte)((height * -0.0135) + 255);
        }

        /// <summary>
        /// Increasing the plane's vertical angle.
        /// </summary>
        public float RotateVertical(float delta)
        {
            // Adds 45 degrees per second while the key is held, clamped at 85. Blocked once the
            // parachute is open, after landing, or after death.
            if (isAlive && !parachuteDrawn && !hasLanded)
            {
                angle += (delta * rotationSpeed);
                if (angle > maxAngle)
                {
                    angle = maxAngle;
                }
            }
            return angle;
        }

        /// <summary>
        /// Decreasing the plane's horizontal angle.
        /// </summary>
        public float RotateHorizontal(float delta)
        {
            // Lowers the angle at the same rate with a floor of 5 degrees, so free-fall
            // acceleration stays positive.
            if (isAlive && !parachuteDrawn && !hasLanded)
            {
                angle -= (delta * rotationSpeed);
                if (angle < minAngle)
                {
                    angle = minAngle;
                }
            }
            return angle;
        }

        /// <summary>
        /// Open parachute.
        /// </summary>
        public void Parachute()
        {
            // Does nothing in the helicopter, after landing or death, once the parachute is
            // broken, or when it is already open.
            if (isAlive && !hasLanded)
            {
                if (!inHelicopter)
                {
                    if (parachuteBroken == false)
                    {

                        // At 200 speed or more the parachute breaks. Only Reset clears
                        // parachuteBroken, so the diver cannot open it again this run and will hit
                        // the ground and Die.
                        if (speed >= maxSpeed)
                        {
                            parachuteBroken = true;
                            _tooFastSound.Play();
                        }
                        else
                        {
                            if (!parachuteDrawn)
                            {
                                parachuteDrawn = true;
                                angle = 0;
                                // Shows frame 9 of the sheet and charges the current height as
                                // points. For example, 900 points at height 400 leaves 500.
                                offSet = 9 * frameSize;
                                points -= height;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only the first call has any effect. It leaves the helicopter, signals Helicopter through
        /// helicopterSayBye to fly off, and starts the fall at the 5 degree minimum.
        /// </summary>
        public void Jump()
        {
            if (inHelicopter)
            {
                inHelicopter = false;
                _inputSender.helicopterSayBye = true;
                angle = minAngle;
            }
        }

        /// <summary>
        /// Setting points to 0 means a crash never raises the highscore. Setting runFinished ends
        /// the run.
        /// </summary>
        public void Die()
        {
            isAlive = false;
            points = 0;
            _anotherOneSound.Play();
            _inputSender.runFinished = true;
        }

        private void DoInHelicopterAnimation(float delta)
        {
            // Advances 9 frames per second. Each time index passes 9, it restarts at 3 and flips
            // direction.
            index += (delta * 9);
            if (index > 9)
            {
                index = 3;
                if (animatingForward)
                {
                    animatingForward = false;
                }
                else
                {
                    animatingForward = true;
                }
            }
            if (animatingForward)
            {
                indexHelper = (int)index;
            }
            else
            {
                // Plays the same range backwards. Index 3.5 shows frame 3 going forward and 11.99
                // - 3.5 = 8.49, frame 8, going back.
                indexHelper = (int)(11.99f - index);
            }
            offSet = indexHelper * frameSize;
        }

        private void DoJumpAnimation(float delta)
        {
            // Picks one of three frames by angle: under 30 degrees frame 0, under 60 frame 1,
            // otherwise frame 2.
            if (angle < 30)
            {
                jumpIndex = 0;
            }
            else if (angle < 60)
            {
                jumpIndex = 1;
            }
            else
            {
                jumpIndex = 2;
            }
            offSet = jumpIndex * frameSize;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The ground's top edge sits height pixels below the screen centre, so it rises into
            // view as height falls and reaches mid-screen at 0.
            spriteBatch.Draw(_Ground, new Vector2(0, SkyDive.screenHeight / 2 + height), Color.White);
            // angle is stored in degrees and converted here. The 50px source frame is drawn into
            // size, which grows from 100 to 200 during the fall.
            spriteBatch.Draw(_Character, new Rectangle(position, size), characterSource, Color.White, MathHelper.ToRadians(angle), characterOrigin, SpriteEffects.None, 0);
            if (!inHelicopter)
            {
                spriteBatch.DrawString(_font, string.Format("speed  {0}", (int)speed), speedTextPosition, speedColor);
                spriteBatch.DrawString(_font, "parachute broken  " + parachuteBroken.ToString().ToLower(), parachuteBrokenTextPosition, textColor);
                spriteBatch.DrawString(_font, string.Format("height  {0}", (int)height), heightTextPosition, textColor);
                spriteBatch.DrawString(_font, string.Format("points  {0}", (int)points), pointsTextPosition, textColor);
                spriteBatch.DrawString(_font, string.Format("highscore  {0}", _inputSender.highscore), highscoreTextPosition, textColor);
            }
        }

        /// <summary>
        /// Update the game.
        /// </summary>
        public void Update(float delta)
        {
            // Red marks speeds above 200, the range in which Parachute breaks the parachute.
            if (speed > maxSpeed)
            {
                speedColor = Color.Red;
            }
            else
            {
                speedColor = textColor;
            }
            // These ground checks use the height left by the previous update, before this update's
            // movement. A crash without a parachute ends here, and Die clears isAlive so the later
            // branches stop moving the diver.
            if(height < 10 && isAlive && !parachuteDrawn)
            {
                height = 0;
                Die();
            }
            // hasLanded makes the landing happen only once. The highscore only rises.
            if(height < 10 && isAlive && parachuteDrawn && !hasLanded)
            {
                _victorySound.Play();
                hasLanded = true;
                height = 0;
                if(_inputSender.highscore < (int)points)
                {
                    _inputSender.highscore = (int)points;
                }
                _inputSender.runFinished = true;
            }
            // Exactly one motion branch runs per update: idle animation, parachute descent, or
            // free fall.
            if(inHelicopter)
            {
                DoInHelicopterAnimation(delta);
            }
            else if (parachuteDrawn && !hasLanded)
            {
                // Under the parachute, speed is pinned to 20, so height drops 200 per second.
                speed = 20;
                height -= (speed * (delta * 10));
                points -= delta * 2;
            }
            else if (isAlive && !hasLanded)
            {
                DoJumpAnimation(delta);
                BackgroundColorChanger(delta);
                // These moves and the growth to 200px happen per update call and are not scaled by
                // delta. X needs 66 updates and size needs 100.
                if (position.X > SkyDive.screenWidth / 2)
                {
                    position.X--;
                }
                if (position.Y < SkyDive.screenHeight / 2)
                {
                    position.Y += 3;
                }
                if (size.X < 200)
                {
                    size.X++;
                    size.Y++;
                }
                // Acceleration scales with the angle in radians. At 85 degrees that is about 9.81
                // * 1.48 * 4 ≈ 58 speed per second, reaching 200 in under 4 s; at 5 degrees it is
                // about 3.4 per second. Height then drops 10 m per second for each unit of speed.
                speed += (acceleration * MathHelper.ToRadians(angle) * delta * 4);
                height -= (speed * (delta * 10));
                points -= delta * 20;
            }
            // Applies the frame chosen above. On the parachute branch, offSet keeps the frame 9
            // set by Parachute.
            characterSource.X = offSet;
        }
    }
}
