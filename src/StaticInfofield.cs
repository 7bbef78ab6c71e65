/*
 * Menu widget that always draws a base graphic and, on top of it, an optional hover overlay while
 * its animation runs. The caller passes the hover state to Update, and Draw shows the overlay only
 * while the effect's Update returns true. AlterText replaces the base with centered MenuFont text,
 * so a base graphic is needed for it and for Measures.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public sealed class StaticInfofield
    {
        public static double Animationspeed = 0.4;

        public Rectangle Measures { get { return basetexture.Measures; } }

        public bool Hoveredanimation { get; private set; }

        private Graphic_Element basetexture = null;
        public HoverEffect hovereffect = null;

        public StaticInfofield(Graphic_Element basetexture, Graphic_Element hovertexture, Color Textcolor, String Hovertext = null, bool inboundary = true, bool centerver = true, bool centerhor = true, SpriteFont font = null)
        {
            if (basetexture != null)
            {
                // With text but no hover graphic, the text goes onto the base instead; otherwise
                // the base is a plain copy and any text goes onto the hover overlay.
                if (hovertexture == null && Hovertext != null) this.basetexture = new Text_Element(basetexture.Measures, Hovertext, Textcolor, basetexture.Texture, font ?? Gamesettings.MenuFont, 0, inboundary, centerver, centerhor);
                else this.basetexture = basetexture.Copy();
            }

            SpriteFont usedfont;
            if (font != null) usedfont = font;
            else usedfont = Gamesettings.MenuFont;

            // Without a hover graphic, hovereffect stays null, and Update and Draw skip it.
            if (hovertexture == null) return;

            if (Hovertext == null) hovereffect = new HoverEffect(hovertexture.Copy(), Animationspeed);
            else hovereffect = new HoverEffect(new Text_Element(hovertexture.Measures, Hovertext, Textcolor, hovertexture.Texture, usedfont, 0, inboundary, centerver, centerhor), Animationspeed);
        }

        public void Update(GameTime g, bool hover)
        {
            if (hovereffect != null) Hoveredanimation = hovereffect.Update(g, hover);
        }

        /// <summary>
        /// Always uses MenuFont, in-boundary and both centerings, whatever font or options the
        /// constructor was given.
        /// </summary>
        public void AlterText(String Text, Color TextColor)
        {
            basetexture = new Text_Element(basetexture.Measures, Text, TextColor, basetexture.Texture, Gamesettings.MenuFont, 0, true, true, true);
        }

        /// <summary>
        /// Replaces any earlier hover effect, including a text one, with a plain copy of the
        /// graphic.
        /// </summary>
        public void SetHoverTexture(Graphic_Element hovertexture)
        {
            hovereffect = new HoverEffect(hovertexture.Copy(), Animationspeed);
        }

        public void Draw(int transp = 100)
        {
            if (basetexture != null) basetexture.Draw(transp);
            if (Hoveredanimation && hovereffect != null) hovereffect.Draw(transp);
        }
    }
}
