/*
 * Tracks the most recent change in the player's money for display, and picks the player sprite
 * frame from the mouse's vertical position. UpdatePlayer is called with the weapon's shot flag and
 * the frame time. It first folds any change in money into newMoney, a running delta that resets to
 * zero two seconds after the last change. It then maps the mouse Y to a row of the sprite sheet
 * and uses the shot flag to pick the column.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using static Microsoft.Xna.Framework.Graphics.SpriteEffects;

namespace PELVENOR.Objects
{
    class Player
    {
        public Vector2 playerPos = new Vector2(0, 0);
        public float health = 100;
        public Texture2D playerTexture;
        public Rectangle sourceRect;
        public float spriteSize = 0.8333333f;
        /// <summary>
        /// Sheet layout: two columns, used here for the idle and shot poses, and eleven rows,
        /// indexed 0 to 10 below.
        /// </summary>
        public int playerTillingX = 2;
        public int playerTillingY = 11;

        public int money = 0;
        /// <summary>
        /// Money as seen on the previous call, used to detect a change.
        /// </summary>
        int oldMoney = 0;
        int moneyDiff = 0;
        /// <summary>
        /// Accumulated gain or loss to show: changes with the same sign add up, and a change of the
        /// opposite sign restarts the total.
        /// </summary>
        public int newMoney = 0;
        float moneyTime = 0;

        public void UpdatePlayer(bool weaponShot, float deltatime)
        {
            if (money != oldMoney)
            {
                // For example, money going from 50 to 70 gives a moneyDiff of 20 and restarts the
                // two-second display timer.
                moneyDiff = money - oldMoney;
                moneyTime = 0.0f;
                oldMoney = money;
            }
            else
            {
                moneyDiff = 0;
            }

            // For example, if newMoney is +20 and a loss of 5 follows, newMoney becomes -5 rather
            // than 15.
            if ((moneyDiff > 0 && newMoney < 0) || (moneyDiff < 0 && newMoney > 0))
            {
                newMoney = moneyDiff;
            }
            else
            {
                newMoney += moneyDiff;
            }
            moneyTime += deltatime;
            // moneyTime is only reset by a change, so newMoney is held at zero on every frame from
            // two seconds after the last change.
            if(moneyTime > 2.0f)
            {
                newMoney = 0;
            }
            MouseState mouseState = Mouse.GetState();
            Point mousePosition = new Point(mouseState.X, mouseState.Y);

            // The bands are checked from the bottom of the screen up: Y of 300 and above picks
            // rows 1 to 5, Y of 230 and below picks rows 6 to 10, and 231 to 299 gives row 0. For
            // example, Y 650 selects row 3.
            if (mousePosition.Y >= 800)
            {
                m_animationType = Animationtype.left5;
                m_animationIndex = 5;
            }
            else if (mousePosition.Y >= 700)
            {
                m_animationType = Animationtype.left4;
                m_animationIndex = 4;
            }
            else if (mousePosition.Y >= 600)
            {
                m_animationType = Animationtype.left3;
                m_animationIndex = 3;
            }
            else if (mousePosition.Y >= 400)
            {
                m_animationType = Animationtype.left2;
                m_animationIndex = 2;
            }
            else if (mousePosition.Y >= 300)
            {
                m_animationType = Animationtype.left1;
                m_animationIndex = 1;
            }
            else if (mousePosition.Y <= 100)
            {
                m_animationType = Animationtype.right5;
                m_animationIndex = 10;
            }
            else if (mousePosition.Y <= 150)
            {
                m_animationType = Animationtype.right5;
                m_animationIndex = 9;
            }
            else if (mousePosition.Y <= 180)
            {
                m_animationType = Animationtype.right5;
                m_animationIndex = 8;
            }
            else if (mousePosition.Y <= 200)
            {
                m_animationType = Animationtype.right5;
                m_animationIndex = 7;
            }
            else if (mousePosition.Y <= 230)
            {
                m_animationType = Animationtype.right5;
                m_animationIndex = 6;
            }
            else
            {
                m_animationType = Animationtype.center;
                m_animationIndex = 0;
            }

            // Column 1 is the shot pose. sourceRect Width and Height must already be set to one
            // frame for these offsets to land on a frame.
            if (weaponShot)
            {
                sourceRect.X = sourceRect.Width;
            }
            else
            {
                sourceRect.X = 0;
            }
            // Only m_animationIndex positions the row; for example, row 3 places the source
            // rectangle at 3 * Height.
            sourceRect.Y = (int)m_animationIndex * sourceRect.Height;
        }

        /// <summary>
        /// Values 0 to 10 match the eleven sheet rows.
        /// </summary>
        public enum Animationtype
        {
            center = 0,
            left1 = 1,
            left2 = 2,
            left3 = 3,
            left4 = 4,
            left5 = 5,
            right1 = 6,
            right2 = 7,
            right3 = 8,
            right4 = 9,
            right5 = 10,
        }

        Animationtype m_animationType = Animationtype.center;
        float m_animationIndex = 0;
    }
}
