/*
 * Models one enemy spider that runs along a fixed row toward the tower, attacks it, and plays a
 * death animation once shots bring its health to zero. UpdateSpider handles a hit from the current
 * shot, applies a one-time speed-up based on the wave number, and enters the dying state at zero
 * health. UpdateSpiderCollision checks the spider against others in the same row and then calls
 * MoveSpider, which walks the spider, stops it at a row-dependent tower border to attack, or
 * finishes its death. DoAnimation advances the frame on the sheet. The sheet texture, the source
 * rectangle size and the scale are static and shared by all spiders, and the class reads and
 * writes static state on Tower, Waves and GameState.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PELVENOR.states;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using static Microsoft.Xna.Framework.Graphics.SpriteEffects;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR.Objects
{
    class Spider
    {
        public Vector2 m_spiderPos = new Vector2(0, 0);
        private bool collision = false;
        public float m_spiderSpeed = 110f;
        /// <summary>
        /// Shared by all spiders; MoveSpider reads its width, so it must be loaded before any
        /// spider moves.
        /// </summary>
        public static Texture2D m_spiderTexture;
        public Rectangle m_sourceRect;
        /// <summary>
        /// Copied into each new spider's m_sourceRect by the constructor, so it must hold the frame
        /// size before the first spider is created.
        /// </summary>
        public static Rectangle staticSourceRect;
        public Rectangle m_spiderCollisionRect;
        /// <summary>
        /// True while alive; set to false once health reaches zero, which stops hits and attacks.
        /// </summary>
        public bool spiderState = true;
        /// <summary>
        /// Set by a hit on any spider and not cleared in this class.
        /// </summary>
        public static bool bloodSplatter = false;
        public float spawnTime;
        public float health;
        /// <summary>
        /// True from death until the death animation reaches frame 4, as decided in MoveSpider.
        /// </summary>
        public bool dying = false;
        public int spiderDamageAbs = 8;
        /// <summary>
        /// Recomputed on every UpdateSpider call; for example, a fenceDefence of 3 gives 8 - 3 = 5
        /// damage per attack.
        /// </summary>
        private float spiderDamage;
        public static float spriteSize = 0.5f;
        public static int spiderTillingX = 6;
        public static int spiderTillingY = 3;
        /// <summary>
        /// Ensures the wave speed-up in UpdateSpider is applied at most once per spider.
        /// </summary>
        bool modified = false;
        public enum Animationtype
        {
            RunRight = 0,
            Attack = 1,
            Death = 2,
        }
        private SoundEffect spiderAttack;

        Animationtype m_animationType = Animationtype.RunRight;
        /// <summary>
        /// Fractional frame position; its integer part selects the sheet column.
        /// </summary>
        float m_animationIndex = 0;
        public bool reset_animationIndex = false;
        /// <summary>
        /// Frames advanced per second.
        /// </summary>
        float m_animationSpeed = 8f;
        /// <summary>
        /// Time accumulated toward the next attack; the wave tiers preset it so the first attack
        /// comes sooner.
        /// </summary>
        private float attackTime = 0;
        private float attackInterval = 3.0f;

        public Spider(float positionX, float positionY, float spawnTime, float health = 100)
        {
            m_spiderPos.X = positionX;
            m_spiderPos.Y = positionY;
            this.spawnTime = spawnTime;
            this.health = health;
            m_sourceRect = staticSourceRect;
        }
        /// <summary>
        /// Frame counts indexed by Animationtype: RunRight 6, Attack 5, Death 5.
        /// </summary>
        int[] m_animationTypeFramesCount = new int[] { 6, 5, 5 };

        /// <summary>
        /// weaponShot is passed by ref, and a hit clears it, so any later spider given the same
        /// variable sees no shot.
        /// </summary>
        public void UpdateSpider(Microsoft.Xna.Framework.Input.MouseState mouseState, Point mousePosition, ref bool weaponShot, float weaponDamage, float deltaTime, SoundEffect spiderDamageSound, SoundEffect spiderDeath, SoundEffect spiderAttack)
        {
            this.spiderAttack = spiderAttack;
            // Only the position is updated here; the rectangle's size is assigned when the spider
            // is created in Waves.
            m_spiderCollisionRect.X = (int)m_spiderPos.X;
            m_spiderCollisionRect.Y = (int)m_spiderPos.Y;

            spiderDamage = spiderDamageAbs - Tower.fenceDefence;
            if (spiderState == true)
            {
               
                // Hits are tested against the jittered mousePosition, not the raw cursor.
                if (m_spiderCollisionRect.Contains(mousePosition) && weaponShot == true)
                {
                    weaponShot = false;
                    health -= weaponDamage;
                    spiderDamageSound.Play();
                    bloodSplatter = true;
                }
                
                // Spinnen Variation
                if (modified == false)
                {
                    // Tiers are checked from the highest down and the first match wins. For
                    // example, wave 15 gets speed 170, an interval of 2.5 and a head start of 2,
                    // so the first attack comes after just over 0.5 s. Waves below 10 keep the
                    // defaults of 110 and 3 s.
                    if (Waves.waveNr >= 18)
                    {
                        m_spiderSpeed = 210f;
                        m_animationSpeed = 12f;
                        attackInterval = 1f;
                        modified = true;
                    }
                    else if (Waves.waveNr >= 16)
                    {
                        m_spiderSpeed = 190f;
                        m_animationSpeed = 11f;
                        attackInterval = 2f;
                        attackTime = 3f;
                        modified = true;
                    }
                    else if (Waves.waveNr >= 14)
                    {
                        m_spiderSpeed = 170f;
                        m_animationSpeed = 10f;
                        attackInterval = 2.5f;
                        attackTime = 2f;
                        modified = true;
                    }
                    else if (Waves.waveNr >= 12)
                    {
                        m_spiderSpeed = 150f;
                        m_animationSpeed = 9f;
                        modified = true;
                    }
                    else if (Waves.waveNr >= 10)
                    {
                        m_spiderSpeed = 130f;
                        m_animationSpeed = 8f;
                        attackTime = 1f;
                        modified = true;
                    }
                }
                if (health <= 0)
                {
                    // reset_animationIndex makes DoAnimation restart at frame 0 of the Death row
                    // on its next call.
                    spiderState = false;

                    dying = true;
                    m_animationSpeed = 8;
                    reset_animationIndex = true;
                    spiderDeath.Play();
                }
            }
        }

        /// <summary>
        /// thisRectangle is this spider's index in collisionList, and spiderLocationList[i] holds
        /// the Y of spider i, so both lists must be parallel. For example, if two spiders on row
        /// 500 overlap, the one further left sets collision and stands still this frame, while one
        /// at the same Left is nudged forward by a random 0 to 9 px.
        /// </summary>
        public void UpdateSpiderCollision(List<Rectangle> collisionList, float deltaTime, int thisRectangle, List<float> spiderLocationList)
        {
            // only update the collision for the selected rect
            collision = false;
            for (int i = 0; i < collisionList.Count; i++)
            {
                // Exact float comparison works because rows come from whole-number values.
                if (m_spiderCollisionRect.Intersects(collisionList[i]) && i != thisRectangle
                    && m_spiderPos.Y == spiderLocationList[i]) // hier wird abgeprüft, ob die Y-Koordinaten übereinstimmen, damit sich die Spinnen nicht gegenseitig beeinflusse
                {
                    if (m_spiderCollisionRect.Left < collisionList[i].Left)
                    {
                        collision = true; // Spinne wird verlansamt, nimmt die Geschwindigkeit der vorigen Spinnen an
                    }
                    else if (m_spiderCollisionRect.Left == collisionList[i].Left)
                    {
                        var random = new Random();
                        float tEvent = random.Next(0,10); // nun Zufallswert [0;10)
                        m_spiderPos.X += tEvent; //Spinne laufen manchmal mit 10px Abstand
                        
                    }
                }
            }
            // Movement happens only here, after the collision flag has been recomputed for this
            // frame.
            MoveSpider(deltaTime);
        }

        /// <summary>
        /// Damages the tower once each time attackTime exceeds attackInterval. With an interval of
        /// 3, that is roughly every 3 s at any frame rate.
        /// </summary>
        private void SpiderAttack(float deltatime)
        {
            attackTime += deltatime;
            if (attackTime > attackInterval)
            {
                attackTime = 0.0f;
                Tower.health -= spiderDamage;
                spiderAttack.Play();

                // The gameOver check lets only the first spider to drop the tower's health to zero
                // set game over and clamp health to 0.
                if (Tower.health <= 0 && GameState.gameOver == false)
                {
                    GameState.gameOver = true;
                    Tower.health = 0;

                }
            }
        }

        private void MoveSpider(float deltaTime)
        {
            int towerBorder = 1175;  // The spider stops right before the tower

            switch (m_spiderPos.Y) // Because the textures aren't equally thick, one normal value doesnt work for all
            {
                case 450:
                    towerBorder = 1160;
                    break;
                case 500:
                    towerBorder = 1175;
                    break;
                case 550:
                    towerBorder = 1190;
                    break;
                case 600:
                    towerBorder = 1205;
                    break;
                case 650:
                    towerBorder = 1220;
                    break;
                case 700:
                    towerBorder = 1235;
                    break;
                case 750:
                    towerBorder = 1250;
                    break;
                default:
                    towerBorder = 1175;
                    break;
            }
            // Moves the border left by one scaled frame width so the spider's right edge stops at
            // it. For example, with a 600 px wide sheet, 600 / 6 * 0.5 is 50, so row 600 stops at
            // 1155. The division is integer division.
            towerBorder -= (int)(m_spiderTexture.Width / spiderTillingX * spriteSize);

            if (spiderState == true)
            {
                // At the border, attacking replaces movement and the animation slows to 6 frames
                // per second.
                if (m_spiderPos.X >= towerBorder)
                {
                    m_animationType = Animationtype.Attack;
                    m_animationSpeed = 6;
                    SpiderAttack(deltaTime);
                }
                else if (m_spiderPos.X < towerBorder && collision == false)
                {
                    m_spiderPos.X += m_spiderSpeed * deltaTime;
                    m_animationType = Animationtype.RunRight;
                }
            }
            else
            {
                m_animationType = Animationtype.Death;
                // Requiring reset_animationIndex to be false ensures DoAnimation has already
                // restarted the index, so a leftover index from running cannot end the death at
                // once.
                if (m_animationIndex >= 4 && reset_animationIndex == false) // if the death animation is finished
                {
                    dying = false;
                }
            }
        }
        public void DoAnimation(float deltaTime)
        {
            // For example, at speed 8 and 1/60 s per frame, the index grows by about 0.133 per
            // frame.
            m_animationIndex += deltaTime * m_animationSpeed;
            // The reset comes after the increment, so the first death frame shows column 0.
            if (reset_animationIndex)
            {
                m_animationIndex = 0;
                reset_animationIndex = false;
            }
                // The index wraps to 0 once it exceeds the current animation's frame count.
                if (m_animationIndex > m_animationTypeFramesCount[(int)m_animationType])
            {
                m_animationIndex = 0;
            }
            // The cast truncates, so index 3.7 shows column 3; the row is the animation type.
            m_sourceRect.X = (int)m_animationIndex * m_sourceRect.Width;
            m_sourceRect.Y = (int)m_animationType * m_sourceRect.Height;
        }
    }
}
