/*
 * Schedules twenty waves of spiders. The constructor sums the spider counts in wavesInfo (422 in
 * all) to size arraySpiderOrigins, with one row per spider in spawn order. Each UpdateWave call
 * checks whether every spider of the current wave has a nonzero entry in column 3, then advances
 * waveNr or sets GameState.gameWon. When a wave starts, it creates that wave's Spider objects in
 * the caller's array at their global indices, each with a random row and start time. The spiders
 * array must hold at least spiderSum entries, and Spider's static texture and source rectangle
 * must be loaded first.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

using PELVENOR.Objects;
using PELVENOR.states;

namespace PELVENOR.Objects
{
    class Waves
    {
        /// <summary>
        /// Row i describes wave i: how many spiders it has, and the window in seconds over which
        /// their start times are spread.
        /// </summary>
        public int[,] wavesInfo; // [,0] = number, [,1] = time
        public static int spiderSum;   // total number of the spider
        public static float[,] arraySpiderOrigins; // [spider , ]: 0 = origin x, 1 = origin y, 2 = spawn time, 3 = dead time
        int[] spiderLocationsY;
        public SoundEffect nextWave { get; set; }
        int spiderCount;

        bool waveInit = true; // To initialize the arraySpiderOrigins
        bool waveComplete = false;
        int waveTime;       // time till next wave in seconds
        /// <summary>
        /// Written as each new spider's death time; UpdateWave treats zero in that column as still
        /// alive.
        /// </summary>
        public int dead;
        /// <summary>
        /// Zero-based and static, so Spider can read it for its speed tiers.
        /// </summary>
        public static int waveNr;
        /// <summary>
        /// The current wave occupies the indices from totalLastWaveSpiders up to, but not
        /// including, totalWaveSpiders.
        /// </summary>
        public int totalWaveSpiders; // total spiders in current wave
        public int totalLastWaveSpiders; // total spiders in last wave

        public Waves()
        {
            wavesInfo = new int[20, 2] // new int[,] -> more comfortable
            {
                // Number, time
                {1, 3},
                {2, 10},
                {3, 20},
                {4, 15},
                {5, 20},
                {6, 25},
                {7, 25},
                {8, 25},
                {9, 25},
                {10, 25},
                {12, 25},
                {15, 25},
                {20, 25},
                {25, 28},
                {30, 28},
                {40, 30},
                {45, 30},
                {50, 32},
                {60, 35},
                {70, 40},
            };

            spiderLocationsY = new int[7] { 450, 500, 550, 600, 650 , 700, 750};

            spiderSum = 0;
            spiderCount = 0;
            waveNr = 0;
            dead = 0;

            for (int i = 0; i < wavesInfo.GetLength(0); i++)
            {
                spiderSum += wavesInfo[i, 0];
            }
            arraySpiderOrigins = new float[spiderSum, 4];
            totalWaveSpiders = wavesInfo[waveNr, 0];
            totalLastWaveSpiders = 0; // start
        }

        public void UpdateWave(float totaltime, Spider[] spiders)
        {
            waveComplete = true;
            // On the very first call, no spiders exist yet and their entries are zero, so the wave
            // counts as incomplete until waveInit creates them.
            for (int i = totalLastWaveSpiders; i < totalWaveSpiders; i++)
            {
                if (arraySpiderOrigins[i, 3] == 0)
                    waveComplete = false;
            }
            // Requiring spiderCount to reach totalWaveSpiders ensures the wave's spiders were
            // created. For example, after wave 0's single spider, waveNr becomes 1 and the range
            // becomes indices 1 to 2.
            if (spiderCount >= totalWaveSpiders && waveComplete == true && waveNr < wavesInfo.GetLength(0) - 1) // New Wave
            {
                waveNr += 1;
                totalWaveSpiders += wavesInfo[waveNr, 0];
                totalLastWaveSpiders += wavesInfo[waveNr - 1, 0];
                waveInit = true;
                nextWave.Play();
            }
            else if (spiderCount >= totalWaveSpiders && waveComplete == true)
            {
                GameState.gameWon = true;
            }
            waveTime = wavesInfo[waveNr, 1];


            if (waveInit)
            {
                waveInit = false;
                // One generator for the whole wave, so its spiders draw different times and rows.
                var random = new Random();
                for (int i = totalLastWaveSpiders; i < totalWaveSpiders; i++)
                {
                    spiderCount += 1;
                    // Both operands are integers, so the division yields whole seconds. For
                    // example, a waveTime of 10 draws 0 to 109, which gives 0 to 10.
                    float tEvent = random.Next(0, (waveTime + 1) * 10)  / 10; // random number in seconds
                    int array_spiderLocationYNr = random.Next(0, spiderLocationsY.Length);

                    // Starts the spider one scaled frame width left of x 0, so it enters the
                    // screen from outside.
                    arraySpiderOrigins[i, 0] = -(Spider.m_spiderTexture.Width / Spider.spiderTillingX * Spider.spriteSize);
                    arraySpiderOrigins[i, 1] = spiderLocationsY[array_spiderLocationYNr];
                    // The spawn time is absolute: the current total time plus the random delay.
                    arraySpiderOrigins[i, 2] = totaltime + tEvent;
                    arraySpiderOrigins[i, 3] = dead;

                    Spider spider = new Spider(arraySpiderOrigins[i, 0], arraySpiderOrigins[i, 1], arraySpiderOrigins[i, 2]);
                    spiders[i] = spider;

                    int spiderRectWidth = (int)(Spider.staticSourceRect.Width * Spider.spriteSize);
                    int spiderRectHeight = (int)(Spider.staticSourceRect.Height * Spider.spriteSize);
                    // The collision rectangle takes the scaled frame size here, and UpdateSpider
                    // moves it to the spider's position.
                    spiders[i].m_spiderCollisionRect = new Rectangle(0, 0, spiderRectWidth, spiderRectHeight);
                }
            }
        }
    }
}
