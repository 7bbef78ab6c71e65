/*
 * Holds the tower's sprite and the layout of its health bar. health and fenceDefence are static,
 * so spiders can change them without a Tower reference. UpdateTower scales the bar's width to the
 * fraction of health remaining.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using static Microsoft.Xna.Framework.Graphics.SpriteEffects;


namespace PELVENOR.Objects
{
    class Tower
    {
        public Vector2 towerPos = new Vector2(0, 0);
        public Texture2D towerTexture;
        public Texture2D towerFrontTexture;
        public Rectangle sourceRect;
        public float spriteSize = 0.8333333f;

        public static float health;
        public float maxHealth;
        public int positionBarX = 300;
        public int positionBarY = 70;
        public int barHeight = 25;
        

        public Texture2D barTexture;
        public Rectangle healthBar_Rect;
        public Vector2 barPosition = new Vector2(0, 0);

        public Texture2D backBarTexture;
        public Rectangle backBar_Rect;
        public int barWidth = 400;
        public int maxBarWidth = 400;

        public static float fenceDefence;

        public void UpdateTower()
        {
            // For example, health 60 with maxHealth 200 and maxBarWidth 400 gives 120 px;
            // maxHealth must be set before this is called.
            this.barWidth = (int)((Tower.health / maxHealth) * maxBarWidth);
            this.healthBar_Rect = new Rectangle(positionBarX, positionBarY, barWidth, barHeight);
        }


    }
}
