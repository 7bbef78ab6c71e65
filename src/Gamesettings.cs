/*
 * Holds global game settings and shared references: the fonts, the game, world and camera objects,
 * gravity and the resolution rectangle. Its int-taking methods act as menu button callbacks. The
 * resolution and fullscreen ones change Game1 state and then refresh the widgets of Menu.Pages[1],
 * which is the settings page because Menu.Init adds it second. For those, i picks the button pair,
 * and Optionindizes[i] picks the matching info field. Fonts, gameref and the Game1 resolution
 * arrays must be set before these are used.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public static class Gamesettings
    {
        public static SpriteFont MenuFont { get; private set; }
        public static SpriteFont TitleFont { get; private set; }
        public static SpriteFont SpeechFont { get; private set; }
        public static SpriteFont EffectFont { get; private set; }
        public static SpriteFont StoreFont { get; private set; }
        public static SpriteFont MainMenuFont { get; private set; }

        public static Game1 gameref = null;
        public static Rectangle Resolution;
        public static World MainWorld = null;
        public static Camera camera;

        /// <summary>
        /// Only non-null arguments overwrite a font, so fonts can be set across several calls; a
        /// font never set stays null.
        /// </summary>
        public static void SetFonts(SpriteFont Menufont = null, SpriteFont Speechfont = null, SpriteFont Effectfont = null, SpriteFont MenuTitleFont = null, SpriteFont StoreMainFont = null, SpriteFont MainMenuTitleFont = null)
        {
            if (Menufont != null) MenuFont = Menufont;
            if (Speechfont != null) SpeechFont = Speechfont;
            if (Effectfont != null) EffectFont = Effectfont;
            if (MenuTitleFont != null) TitleFont = MenuTitleFont;
            if (StoreMainFont != null) StoreFont = StoreMainFont;
            if (MainMenuTitleFont != null) MainMenuFont = MainMenuTitleFont;
        }

        public static double Gravity = 10;

        /// <summary>
        /// The int is unused here, as in StartGame and LoadGame; it gives the method the same shape
        /// as the other callbacks.
        /// </summary>
        public static void Save(int i) { gameref.SaveGame(); gameref.SaveSettings(); }

        /// <summary>
        /// Steps the index up unless it is already at the last entry of Resolution[0]; for example,
        /// with 3 entries and index 1, it becomes 2, the right button is disabled and the left one
        /// re-enabled.
        /// </summary>
        public static void IncreaseResolution(int i)
        {
            if (Game1.Resolution[0].Length - 1 > Game1.selectedResolution)
            {
                ++Game1.selectedResolution;
                Menu.Pages[1].ButtonsLeft[i].UpdateStatus(true);
            }
            // This check runs even without a step, so the right button stays disabled at the top
            // end.
            if (Game1.Resolution[0].Length - 1 == Game1.selectedResolution) Menu.Pages[1].ButtonsRight[i].UpdateStatus(false);
            // The label is rebuilt as the first array's entry, "x", then the second array's entry
            // at the same index.
            Menu.Pages[1].Infofields[Menu.Pages[1].Optionindizes[i]].AlterText(Game1.Resolution[0][Game1.selectedResolution] + "x" + Game1.Resolution[1][Game1.selectedResolution], Color.White);
            gameref.SaveSettings();
        }

        /// <summary>
        /// Mirrors IncreaseResolution: it stops at index 0, re-enables the right button after a
        /// step and disables the left one at the bottom.
        /// </summary>
        public static void DecreaseResolution(int i)
        {
            if (0 < Game1.selectedResolution)
            {
                --Game1.selectedResolution;
                Menu.Pages[1].ButtonsRight[i].UpdateStatus(true);
            }
            if (0 == Game1.selectedResolution) Menu.Pages[1].ButtonsLeft[i].UpdateStatus(false);
            Menu.Pages[1].Infofields[Menu.Pages[1].Optionindizes[i]].AlterText(Game1.Resolution[0][Game1.selectedResolution] + "x" + Game1.Resolution[1][Game1.selectedResolution], Color.White);
            gameref.SaveSettings();
        }

        public static void ToggleFullscreen(int i)
        {
            gameref.ToggleFullscreen();
            // The flag is flipped after the game call, so the label below shows the new state.
            Game1.FullScreenEnabled = !Game1.FullScreenEnabled;
            if (Game1.FullScreenEnabled) Menu.Pages[1].Infofields[Menu.Pages[1].Optionindizes[i]].AlterText("enabled", Color.White);
            else Menu.Pages[1].Infofields[Menu.Pages[1].Optionindizes[i]].AlterText("disabled", Color.White);
        }

        public static void StartGame(int i) { gameref.StartGame(); }

        public static void LoadGame(int i) { gameref.LoadGame(); }
    }


}
