/*
 * Shows a store panel covering the central 75 percent of the screen over a dimmed backdrop, with
 * StoreUI supplying the contents. Init must run before Update or Draw. Enable starts a slide
 * upward through BuildUp, and the menu control starts a slide downward through Dissolve, which
 * waits for StoreUI to finish first. Both slides move the panel one pixel per elapsed millisecond
 * and derive visibility from its distance to the resting place. Draw uses that value for the panel
 * and, halved, for the backdrop.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    public static class Store
    {
        private static bool buildupcomplete = true;
        private static bool disabled = true;
        public static bool dissolvecomplete = true;
        private static byte activeMenu = 0;
        private static Graphic_Element BackgroundEffect;
        /// <summary>
        /// Slide length in pixels between the panel's resting place and its lowest, fully hidden
        /// position.
        /// </summary>
        private static int distance = 200;
        /// <summary>
        /// Runs from 0 to 100: 100 when the panel is at origin, 0 when it is distance below.
        /// </summary>
        private static int visibility = 0;
        private static Point origin;
        private static Graphic_Element StoreBackground;

        public enum Storetype
        {
            PetrolStation,
            MineralStore,
            Workshop,
            GadgetStore
        }

        public static void Init(Texture2D Background)
        {
            Vector2 relProp = new Vector2(0.75f, 0.75f);
            // Centres the panel, so at 1920x1080 it is 1440x810 starting at (240, 135).
            Rectangle position = new Rectangle((int)(Gamesettings.Resolution.Width * (1 - relProp.X) / 2), (int)(Gamesettings.Resolution.Height * (1 - relProp.Y) / 2), (int)(Gamesettings.Resolution.Width * relProp.X), (int)(Gamesettings.Resolution.Height * relProp.Y));
            origin = position.Location;
            Texture2D black = Basic_Elements.CreateRectangle(new Vector2(Gamesettings.Resolution.Width, Gamesettings.Resolution.Height), Color.Black);
            BackgroundEffect = new Graphic_Element(Gamesettings.Resolution, black, 0);
            // Without a texture, a plain white panel of the same size is used.
            if (Background != null)
                StoreBackground = new Graphic_Element(position, Background, 0);
            else
            {
                Texture2D white = Basic_Elements.CreateRectangle(new Vector2(position.Width, position.Height), Color.White);
                StoreBackground = new Graphic_Element(position, white, 0);
            }

            StoreUI.Init(position);
        }

        private static void BuildUp(GameTime gameTime)
        {
            // Moves up by the elapsed milliseconds in pixels, then clamps at origin.
            StoreBackground.UpdatePosition(new Vector2(origin.X, StoreBackground.Measures.Y - gameTime.ElapsedGameTime.Milliseconds), -1);
            if (StoreBackground.Measures.Y < origin.Y)
            {
                StoreBackground.UpdatePosition(new Vector2(origin.X, origin.Y), -1);
                buildupcomplete = true;
            }
            // Integer arithmetic: 100 px below origin gives 100 - 100 * 100 / 200 = 50.
            visibility = 100 - 100 * (StoreBackground.Measures.Y - origin.Y) / distance;
        }

        public static void Dissolve(GameTime gameTime)
        {
            StoreBackground.UpdatePosition(new Vector2(origin.X, StoreBackground.Measures.Y + gameTime.ElapsedGameTime.Milliseconds), -1);
            // Clamped at distance below origin, where visibility works out to 0.
            if (StoreBackground.Measures.Y > origin.Y + distance)
            {
                StoreBackground.UpdatePosition(new Vector2(origin.X, origin.Y + distance), -1);
                dissolvecomplete = true;
            }
            visibility = 100 - 100 * (StoreBackground.Measures.Y - origin.Y) / distance;
        }

        public static void Enable(int type)
        {
            disabled = false;
            // Cancels any dissolve still running and starts the build-up.
            dissolvecomplete = true;
            buildupcomplete = false;
            StoreUI.Enable(type);
        }

        public static void StoreCloseEvent()
        {
            if (ControlManager.Check(ControlManager._MENU, null))
            {
                Menu.Disable_Store();
                // Marking the build-up complete stops BuildUp from fighting the slide down that
                // starts here.
                buildupcomplete = true;
                dissolvecomplete = false;
                disabled = true;
                StoreUI.StoreCloseEvent();
            }
        }

        public static void Update(GameTime gameTime, bool hoverednotclicked, Vector2 pos)
        {
            if (!buildupcomplete)
                BuildUp(gameTime);
            // The panel only starts sliding away after StoreUI reports its own dissolve finished.
            if (!dissolvecomplete && StoreUI.dissolvecomplete)
                Dissolve(gameTime);
            if (!disabled)
                StoreCloseEvent();
            // StoreUI receives input only while no build-up is running.
            if (buildupcomplete)
                StoreUI.Update(gameTime, hoverednotclicked, pos);
        }

        public static void Draw()
        {
            // The backdrop uses half the panel's value, so it reaches at most 50.
            BackgroundEffect.Draw((int)(0.5 * visibility));
            StoreBackground.Draw(visibility);
            StoreUI.Draw();
        }
    }
}
