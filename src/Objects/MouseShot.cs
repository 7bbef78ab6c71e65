/*
 * Reads the mouse each frame to aim and fire the player's weapon and to switch between the arrow
 * and crosshair cursors. UpdateMouse shifts the aim point by two random PixelPrecision offsets and
 * advances a fire cooldown. A shot is only possible inside the playing area (below y 400 and left
 * of x 1300), after the cooldown has passed and while ammunition remains. Automatic weapons fire
 * while the button is held; others need a release between shots. Results are exposed through
 * public fields such as mousePosition and weaponShot, and shotTexture, mouseCrosshair and gunSound
 * must be set before the first call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Runtime.CompilerServices;
using PELVENOR.states;

namespace PELVENOR.Objects
{
    class MouseShot
    {
        public MouseState mouseState;
        public Point mousePosition;
        public Texture2D shotTexture;
        public Rectangle sourceRect;
        public Texture2D mouseCrosshair;
        MouseCursor crosshairCursor;
        public Vector2 shotPos = new Vector2(0, 0);
        public float spriteSize = 0.8f;
        /// <summary>
        /// True marks the crosshair as the current cursor and false the arrow, so SetCursor runs
        /// only when this flag and the area test disagree.
        /// </summary>
        bool crosshairChange = true;

        /// <summary>
        /// Subtracted from the size of each random deviation in PixelPrecision: 0.2 turns a draw of
        /// 0.5 into 0.3, which is 24 px, and any value of 1 or more makes every deviation zero.
        /// </summary>
        public float weaponPrecision = 0.2f;
        public float weaponDamage = 18.0f;
        /// <summary>
        /// Seconds that must strictly pass since the last shot, compared against weaponFireTime.
        /// </summary>
        public float weaponFireRate = 0.8f;
        public int weaponAmmunition = 200;
        /// <summary>
        /// True only for the frame in which a shot was fired, because UpdateMouse clears it at the
        /// start of every call.
        /// </summary>
        public bool weaponShot = false;
        float weaponFireTime = 0.0f;
        public bool weaponAutomatic = false; 
        public bool leftButtonPressed = false;
        /// <summary>
        /// Semi-automatic latch: a shot clears it and only a Released reading sets it again, so
        /// holding the button fires once.
        /// </summary>
        bool leftButtonChange = true;
        public SoundEffect gunSound { get; set; }


        public void UpdateMouse(float deltatime)
        {
            int addPixelX = PixelPrecision();
            int addPixelY = PixelPrecision();
            
            mouseState = Mouse.GetState();
            mousePosition = new Point(mouseState.X + addPixelX, mouseState.Y + addPixelY);
            // Centres the scaled shot sprite on the jittered aim point: Width / (2 / spriteSize)
            // equals Width * spriteSize / 2, so a 100 px texture at 0.8 shifts by 40 px.
            shotPos.X = mouseState.X - shotTexture.Width / (2f / spriteSize) + addPixelX;
            shotPos.Y = mouseState.Y - shotTexture.Height / (2f / spriteSize) + addPixelY;

            // The cooldown keeps counting outside the playing area, so a shot is ready as soon as
            // the cursor enters it.
            weaponFireTime += deltatime;

            leftButtonPressed = false;
            weaponShot = false;

            int playingAreaY = 400;
            int playingAreaX = 1300;
            
            // The area test uses the raw mouse position rather than the jittered one, and no
            // ammunition is spent while the cursor is outside the area.
            if (weaponFireTime > weaponFireRate && weaponAmmunition > 0 && mouseState.Y > playingAreaY && mouseState.X < playingAreaX)
            {
                if (weaponAutomatic == true)
                {
                    if (mouseState.LeftButton == ButtonState.Pressed)
                    {
                        leftButtonPressed = true;
                        weaponShot = true;
                        weaponFireTime = 0.0f;
                        weaponAmmunition -= 1;
                        gunSound.Play();
                        
                    }
                }
                else
                {
                    if (mouseState.LeftButton == ButtonState.Pressed && leftButtonChange == true)
                    {
                        leftButtonChange = false;
                        leftButtonPressed = true;
                        weaponShot = true;
                        weaponFireTime = 0.0f;
                        weaponAmmunition -= 1;
                        gunSound.Play();
                    }
                    else
                    {
                        leftButtonPressed = false;
                    }
                }
            }
            
            if (mouseState.Y > playingAreaY && mouseState.X < playingAreaX)
            {
                // The cursor is only swapped when crossing the area border, and built only once.
                if(crosshairChange == false)
                {
                    Mouse.SetCursor(crosshairCursor ??= MouseCursor.FromTexture2D(mouseCrosshair, mouseCrosshair.Width / 2, mouseCrosshair.Height / 2));
                    crosshairChange = true;
                }
            }
            else if((mouseState.Y <= playingAreaY || mouseState.X >= playingAreaX) && crosshairChange == true)
            {
                Mouse.SetCursor(MouseCursor.Arrow);
                crosshairChange = false;
            }

            // Runs after the firing block and outside the area test, so a held button stays
            // latched across frames and is re-armed on the first frame it reads Released, wherever
            // the cursor is.
            if (mouseState.LeftButton == ButtonState.Released)
            {
                leftButtonChange = true;
            }


        }
        /// <summary>
        /// Returns a random pixel offset whose size is at most (1 - weaponPrecision) * 80. For
        /// example, a draw of -50 gives -0.5, plus 0.2 is -0.3, times 80 is -24.
        /// </summary>
        public int PixelPrecision()
        {
            var random = new Random();
            // Next with an exclusive upper bound of 101 yields whole numbers from -100 to 100,
            // which the division maps to -1.00 to 1.00.
            float randPoint = random.Next(-100, 100 + 1);
            randPoint = randPoint / 100;

            int maxPixelDev = 80;
            
            if (randPoint < 0)
            {
                randPoint += weaponPrecision;
                // Clamps at zero so precision only shrinks a deviation and never flips its sign.
                if (randPoint > 0) randPoint = 0;
            }
            else
            {
                randPoint -= weaponPrecision;
                if (randPoint < 0) randPoint = 0;
            }
            randPoint *= maxPixelDev;

            // The cast truncates toward zero, so -23.9 becomes -23.
            return (int)randPoint;
        }

    }
}
