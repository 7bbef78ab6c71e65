/*
 * Static controller for every menu mode: the main menu pages, the in-game menu, the store and the
 * HUD. Init builds the main page at index 0 and the settings page at index 1. Gamesettings'
 * callbacks rely on this order when they reach Pages[1]. Update sends input to exactly one mode
 * each frame, in this order: in-game menu, then store (active or still dissolving), then main menu
 * page, otherwise the HP and ability monitors. Draw follows a similar order, but the HUD is drawn
 * whenever the main menu is not shown, and the in-game menu is drawn under it. Init reads fonts
 * and Game1 resolution state, so those must be set before it runs.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PELVENOR
{
    public static class Menu
    {
        /// <summary>
        /// Remembers that the menu key was down last frame, so holding it toggles the in-game menu
        /// only once.
        /// </summary>
        private static bool pressed = false;
        public static List<Menupage> Pages = new List<Menupage>();
        private static int currentmenupage = 0;
        /// <summary>
        /// True when the previous Update received a click, meaning hoverednotclicked was false.
        /// </summary>
        private static bool clicked = false;
        
        public static bool InMainMenu_ = false;
        public static bool InGameMenu_ = false;
        public static bool InStore_ = false;
        public static byte selectedStore_ = 0;

        public static void Init(Texture2D IconTitle, Texture2D IconNewGame, Texture2D IconLoad, Texture2D IconOptions, Texture2D IconClose)
        {
            Menupage.Init();
            Menupage optionmenupage = new Menupage(new Rectangle(0, 0, 500, 200), new Vector2(0.5f, 0.125f), Color.Black, "Settings", null, false, Gamesettings.TitleFont);
            // The left arrow is enabled unless the index is 0, and the right arrow unless the
            // index is at the last entry.
            optionmenupage.AddOption("Resolution", Game1.Resolution[0][Game1.selectedResolution] + "x" + Game1.Resolution[1][Game1.selectedResolution], Gamesettings.DecreaseResolution, Gamesettings.IncreaseResolution, Game1.selectedResolution != 0, Game1.selectedResolution != Game1.Resolution[0].Length - 1);
            if(Game1.FullScreenEnabled) optionmenupage.AddOption("Fullscreen", "enabled", Gamesettings.ToggleFullscreen, Gamesettings.ToggleFullscreen, true, true);
            else optionmenupage.AddOption("Fullscreen", "disabled", Gamesettings.ToggleFullscreen, Gamesettings.ToggleFullscreen, true, true);
            optionmenupage.AddMenuNavigationButton(0);

            Menupage mainmenupage = new Menupage(new Rectangle(0, 0, 300, 300), new Vector2(0.25f, 0), Color.Black, "", IconTitle, true, Gamesettings.TitleFont);
            mainmenupage.AddButton("New Game", Gamesettings.StartGame, 3, IconClose, true);
            // Resume is only enabled when Game1.Saved reports an existing save.
            if(Game1.Saved) mainmenupage.AddButton("Resume", Gamesettings.LoadGame, 2, IconOptions, true);
            else mainmenupage.AddButton("Resume", Gamesettings.LoadGame, 2, IconOptions, false);
            mainmenupage.AddButton("Settings", ChangePage, 1, IconLoad, true);
            mainmenupage.AddButton("Quit", Environment.Exit, 0, IconNewGame, true);

            // The main page must be added first so that index 0 is the main menu and index 1 is
            // settings.
            Pages.Add(mainmenupage);
            Pages.Add(optionmenupage);
        }

        /// <summary>
        /// Returns to page 0 and clears the loaded, paused and game-over state, leaving only the
        /// main menu flag set.
        /// </summary>
        public static void ToMainmenu(int i)
        {
            currentmenupage = 0;
            Game1.GameLoaded = false;
            Game1.Paused = false;
            Game1.GameOver = false;
            InMainMenu_ = true;
            InGameMenu_ = false;
            InStore_ = false;
        }

        public static void ChangePage(int pagenr)
        {
            if (pagenr >= Pages.Count && pagenr < -1) throw new ArgumentException("Invalid reference on pagenr.");
            // -1 leaves the main menu; ToMainmenu shows page 0 again.
            if (pagenr == -1) InMainMenu_ = false;
            currentmenupage = pagenr;
        }

        /// <summary>
        /// Toggles the in-game menu and the pause together, only on the first frame the menu key is
        /// down, and not while the store, the main menu or an inner in-game menu is open.
        /// </summary>
        public static void Enable_Menu()
        {
            if (ControlManager.Check(ControlManager._MENU))
            {
                if (!InStore_ && !InMainMenu_ && !pressed && !InGameMenu.InnerMenuInstance())
                {
                    InGameMenu_ = !InGameMenu_;
                    Game1.Paused = !Game1.Paused;
                }
                // Set even when the toggle was blocked, so the menu opens only after a fresh
                // press.
                pressed = true;
            }
            else pressed = false;
        }

        /// <summary>
        /// Store.Enable runs only on the first call while the store is closed, so repeated calls
        /// just keep the game paused.
        /// </summary>
        public static void Enable_Store(int type)
        {
            Game1.Paused = true;
            if (!InStore_) Store.Enable(type);
            InStore_ = true;
        }

        public static void Disable_Store()
        {
            InStore_ = false;
            Game1.Paused = false;
        }

        public static void Draw()
        {
            if (InGameMenu_)
            {
                InGameMenu.Draw();
                ResourceMonitor.Draw();
            }
            if (!InMainMenu_)
            {
                HPInfo.Draw();
                AbilityMonitor.Draw();
            }

            // While the store is fading out (dissolvecomplete false), it is still drawn and takes
            // priority over the main menu page.
            if (InStore_ || !Store.dissolvecomplete)
            {
                Store.Draw();
            }
            else if (InMainMenu_)
            {
                Pages[currentmenupage].Draw();
            }
        }

        /// <summary>
        /// A click reaches the pages and the in-game menu only on its first frame: for the inputs
        /// false, false, true, they receive false, true, true. The store gets the raw value.
        /// </summary>
        public static void Update(GameTime g, bool hoverednotclicked, Vector2 pos)
        {
            bool hoverednotclicked_ = hoverednotclicked;
            if (clicked) hoverednotclicked_ = true;
            clicked = !hoverednotclicked;
            // The menu key is only watched during a running game that is not over.
            if (Game1.GameLoaded && !Game1.GameOver) Enable_Menu();

            if (InGameMenu_)
            {
                InGameMenu.Update(g, hoverednotclicked_, pos);
            }
            else if (InStore_ || !Store.dissolvecomplete)
            {
                Store.Update(g, hoverednotclicked, pos);
            }
            else if (InMainMenu_ && Pages.Count > 0)
            {
                Pages[currentmenupage].Update(g, hoverednotclicked_ ,pos);
            }
            else
            {
                HPInfo.Update(g);
                AbilityMonitor.Update(g, pos);
            }
        }
    }
}
