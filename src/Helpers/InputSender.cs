/*
 * A mutable set of flags and values shared by the game, its screens, the character and the
 * helicopter. Components set flags here, and SkyDive reads, acts on and clears most of them.
 */
using Microsoft.Xna.Framework;

namespace PELVENOR.Helpers
{
    public class InputSender
    {
        public bool exit;
        public bool pauseMenu;
        public bool bigScreen;
        public bool swapToGameScreen;
        public bool swapToCreditsScreen;
        public bool swapToMenuScreen;
        public bool swapToOptionsScreenFromMenuScreen;
        public bool helicopterSayBye;

        /// <summary>
        /// Starts equal to SkyDive.standardColor. Character overwrites it from the height during
        /// free fall, and SkyDive restores it on reset.
        /// </summary>
        public Color color = new Color(40,60,120);
        public int highscore;
        public bool runFinished;
        public bool tryAgain;

    }
}
