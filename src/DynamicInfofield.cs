/*
 * Shows a hover popup that follows the cursor while the cursor is inside a fixed rectangle. Update
 * tests the cursor against Hoverfield, moves the HoverEffect to the cursor and advances it with
 * true while hovered. After the cursor leaves, it keeps moving and advancing the effect with false
 * until the effect's own Update reports that it is finished. Draw renders the effect only while
 * that animation flag is set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public sealed class DynamicInfofield
    {
        public static double Animationspeed = 0.4;
        public Rectangle Hoverfield;
        public bool Hoveredanimation { get; private set; }

        private HoverEffect hovereffect;

        public DynamicInfofield(Rectangle Hoverfield, Graphic_Element hovertexture, Color Textcolor, String Hovertext = null, bool inboundary = true, bool centerver = false, bool centerhor = false)
        {
            this.Hoverfield = Hoverfield;
            // Without text, a copy of the given graphic is the popup; with text, a Text_Element in
            // MenuFont is built over that graphic's measures and texture.
            if(Hovertext == null) hovereffect = new HoverEffect(hovertexture.Copy(), Animationspeed);
            else hovereffect = new HoverEffect(new Text_Element(hovertexture.Measures, Hovertext, Textcolor, hovertexture.Texture, Gamesettings.MenuFont, 0, inboundary, centerver, centerhor), Animationspeed);
        }

        /// <summary>
        /// Builds the popup's rectangle from the texture's own width and height at the origin; the
        /// cursor position supplied in Update places it.
        /// </summary>
        public DynamicInfofield(Rectangle Hoverfield, Texture2D hovertexture, Color Textcolor, String Hovertext, bool inboundary = true, bool centerver = false, bool centerhor = false)
        {
            this.Hoverfield = Hoverfield;
            hovereffect = new HoverEffect(new Text_Element(new Rectangle(0, 0, hovertexture.Width, hovertexture.Height), Hovertext, Textcolor, hovertexture, Gamesettings.MenuFont, 0, inboundary, centerver, centerhor), Animationspeed);
        }

        public void AlterText(String newText, Color color, bool inboundary = true, bool centerver = false, bool centerhor = false)
        { hovereffect.AlterText(newText, color, inboundary, centerver, centerhor); }

        /// <summary>
        /// Returns true while hovered and while the leave animation is still running, and false
        /// once neither applies.
        /// </summary>
        public bool Update(GameTime g, Vector2 pos)
        {
            if (Toolbox.InRectangle(Hoverfield, pos))
            {
                Hoveredanimation = true;
                hovereffect.Update(g, true);
                hovereffect.UpdatePosition(pos, 0f, Vector2.Zero);
                return true;
            }
            else if(Hoveredanimation)
            {
                hovereffect.UpdatePosition(pos, 0f, Vector2.Zero);
                // The flag stays true until the effect's Update returns false, so leaving the
                // field does not hide the popup at once.
                Hoveredanimation = hovereffect.Update(g, false);
                return true;
            }
            return false;
        }

        public void Draw(int transp = 100)
        {
            if (Hoveredanimation) hovereffect.Draw(transp);
        }
    }
}
