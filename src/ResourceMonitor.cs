/*
 * Builds a static bar along the bottom of the screen with one icon and one text label for each
 * Resource.Type value, spaced evenly across the width. Init must run before Draw or UpdateText,
 * and Set reports whether it has.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using static PELVENOR.Text_Element;

namespace PELVENOR
{
    /// <summary>
    /// Should only exist ones at a time and indicates the resources of the player.
    /// Ensure the Init function is called ones, since it's static.
    /// </summary>
    public static class ResourceMonitor
    {
        public static bool visible = false;
        public static Graphic_Element Background;
        public static readonly int RMHeight = 150;
        public static bool Set
        {
            get;
            private set;
        }

        private static Graphic_Element[] ResourceIcons;
        private static Text_Element[] ResourceInfo;
        /// <summary>
        /// Initializes the ResourceMonitor.
        /// </summary>
        public static void Init()
        {

            Point labelsize = new Point(100, 30), iconsize = new Point(100, 100);
            Texture2D monitorsprite = Basic_Elements.CreateRectangle(new Vector2(Gamesettings.Resolution.Width, RMHeight), Color.White); ;
            Background = new Graphic_Element(new Rectangle(0, Gamesettings.Resolution.Height - monitorsprite.Height, monitorsprite.Width, monitorsprite.Height), monitorsprite);
            ResourceIcons = new Graphic_Element[Enum.GetNames(typeof(Resource.Type)).Length];
            ResourceInfo = new Text_Element[Enum.GetNames(typeof(Resource.Type)).Length];
            // The leftover width is split into equal gaps, one more than the icon count. For
            // example, 1920 wide with 4 types gives (1920 - 400) / 5 = 304.
            int inbetweenspace = (Gamesettings.Resolution.Width - Enum.GetNames(typeof(Resource.Type)).Length * iconsize.X) / (Enum.GetNames(typeof(Resource.Type)).Length + 1);
            // This centres the icon-plus-label stack vertically in the bar: (150 - 30 - 100) / 2 =
            // 10 below the bar's top.
            Point origin = new Point(inbetweenspace, Background.Measures.Y + (monitorsprite.Height - labelsize.Y - iconsize.Y) / 2);

            for (int i = 0; i < ResourceIcons.Length; i++)
            {
                // Icon i sits at gap + i × (gap + 100). Resource.Textures is read by the same
                // index, so its order must match the enum.
                ResourceIcons[i] = new Graphic_Element(new Rectangle(origin + new Point(i * (inbetweenspace + iconsize.X), 0), new Point(iconsize.X, iconsize.Y)), Resource.Textures[i]);
                // Each label sits directly under its icon.
                ResourceInfo[i] = new Text_Element(new Rectangle(origin + new Point(i * (inbetweenspace + iconsize.X), iconsize.Y), labelsize), "not set", Color.Black, null, Gamesettings.MenuFont, 0, true, true, true);
            }
            Set = true;
        }
        public static void UpdateText(byte Index, string newValue)
        {
            // Index is the position in Resource.Type order. A value past the array's end throws,
            // and calling this before Init throws because the array is still null.
            ResourceInfo[Index].AlterText(newValue, Color.Black, true, true, true);
        }

        public static void Draw()
        {
            // The background is drawn first so the icons and labels appear over it.
            Background.Draw();
            foreach (Graphic_Element g in ResourceIcons)
                g.Draw();
            foreach (Graphic_Element t in ResourceInfo)
                t.Draw();

        }

        public static void Update(GameTime gameTime)
        {

        }

    }
}
