/*
 * Draws a string over a textured element, wrapping it to the element's rectangle and optionally
 * centring it. Textmeasures is where the text goes. Adapttexttosize inserts line breaks, then
 * Textalignment shifts Textmeasures and records its offset from the element in difference, which
 * UpdatePosition reuses so the text follows moves. AlterText and SetTexture reset the layout to
 * the element rectangle and run these steps again, while baseText keeps the constructor text for
 * Copy and for restoring.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public sealed class Text_Element : Graphic_Element
    {
        #region Fields
        // immutable fields
        private string baseText;

        // editable fields
        private Color Textcolor;
        private SpriteFont font;

        /// <summary>
        /// inboundary enables wrapping and alignment at all; the centring flags only act when it is
        /// set.
        /// </summary>
        private bool inboundary, centervertically, centerhorzontally;
        #endregion

        #region Field encapsulation
        /// <summary>
        /// Text position and line width limit; starts equal to the element rectangle.
        /// </summary>
        private Rectangle Textmeasures;

        public string Text { get; private set; }

        /// <summary>
        /// Only X and Y are used: the text's offset from the element position, zero unless centring
        /// moved it.
        /// </summary>
        private Rectangle difference;
        #endregion

        public Text_Element(Rectangle measures, string Text, Color Textcolor, Texture2D texture, SpriteFont font, int layer = 0, bool inboundary = true, bool centerhorzontally = false, bool centervertically = false)
            : base(measures, texture, layer)
        {
            Textmeasures = new Rectangle(measures.X, measures.Y, measures.Width, measures.Height);

            this.Textcolor = new Color(Textcolor.R, Textcolor.G, Textcolor.B, Textcolor.A);
            this.font = font;
            this.Text = Text;
            this.baseText = Text;

            this.inboundary = inboundary;
            this.centervertically = centervertically;
            this.centerhorzontally = centerhorzontally;

            // Without inboundary no wrapping or centring happens and the text is drawn at the
            // element's top-left corner.
            if (inboundary)
            {
                Adapttexttosize();

                if (centervertically || centerhorzontally) Textalignment();
            }
        }

        public override Graphic_Element Copy()
        {
            // Passes baseText, so the copy lays out the constructor text again, not any altered
            // text.
            return new Text_Element(measures, baseText, Textcolor, Texture, font, layer, inboundary, centerhorzontally, centervertically);
        }

        /// <summary>
        /// Wraps by character count: the line count comes from the measured pixel width, and each
        /// line aims for an equal share of characters.
        /// </summary>
        private void Adapttexttosize()
        {
            Vector2 Textsize = font.MeasureString(Text);

            if (Textmeasures.Width < Textsize.X)
            {
                // a line splits
                int linecount = (int)Math.Ceiling(Textsize.X / Textmeasures.Width);
                int idealamountofchars = Text.Length / linecount;

                // Example: text measuring 250 px in a 100 px box needs 3 lines; 60 characters give
                // 20 per line, so the first break is searched from index 22 back to the nearest
                // space.
                for (int i = idealamountofchars + 2, lastbreak = 0; i < Text.Length; i += idealamountofchars + 2)
                {
                    int start = i;
                    while (Text[i] != ' ')
                    {
                        i--;

                        // When no space follows the last break, the word is split where the search
                        // started.
                        if (i <= lastbreak)
                        {
                            i = start;
                            break;
                        }
                    }

                    // The break goes before the space, which then starts the next line; Text grows
                    // by one, so the loop bound grows with it.
                    Text = Text.Insert(i, "\n");
                    lastbreak = i + 1;
                }

            }

        }

        /// <summary>
        /// Vertical centring applies only when the text is shorter than the box, e.g. box height 50
        /// and text height 20 move it down 15; horizontal centring always applies, so wider text
        /// gets a negative offset.
        /// </summary>
        private void Textalignment()
        {
            Vector2 Textsize = font.MeasureString(Text);

            if (centervertically && Textsize.Y < Textmeasures.Height)
            {
                int Hoffset = (int)(Textmeasures.Height - Textsize.Y) / 2;

                Textmeasures.Y = Textmeasures.Y + Hoffset;
            }
            if (centerhorzontally)
            {
                int Woffset = (int)(Textmeasures.Width - Textsize.X) / 2;

                Textmeasures.X = Textmeasures.X + Woffset;
            }

            // Kept so UpdatePosition can place the text relative to a new position.
            difference.X = Textmeasures.X - measures.X;
            difference.Y = Textmeasures.Y - measures.Y;
        }

        public override void AlterText(string newtext, Color newTextColor, bool inboundary = false, bool centerhorzontally = true, bool centervertically = true)
        {
            // Stored flags are replaced only when an argument differs from its default (false,
            // true, true); a call with all defaults keeps the earlier settings.
            if ((inboundary || !centervertically || !centerhorzontally) == true)
            {
                this.inboundary = inboundary;
                this.centerhorzontally = centerhorzontally;
                this.centervertically = centervertically;
            }
            // An empty string restores the constructor text.
            if (newtext != "") this.Text = newtext;
            else this.Text = this.baseText;

            // Layout restarts from the element rectangle so earlier centring offsets do not add
            // up.
            Textmeasures = measures;
            Textcolor = newTextColor;

            // calculates line-splits and alignment of the text within the rectangle
            if (this.inboundary)
            {
                Adapttexttosize();
                Textalignment();
            }
        }

        public override void UpdatePosition(Vector2 newpos, float angle = -1, Vector2? angleorigin = null)
        {
            base.UpdatePosition(newpos, angle, angleorigin);

            // The text keeps its recorded offset from the new position.
            Textmeasures.X = (int)newpos.X + difference.X;
            Textmeasures.Y = (int)newpos.Y + difference.Y;
        }
        public override void SetTexture(Texture2D texture)
        {
            if (texture == null) throw new ArgumentException("Textur darf nicht null sein!");

            base.SetTexture(texture);

            // Start Alignment Zone

            // if the input texture differs in size
            if (Textmeasures.Width != texture.Width || Textmeasures.Height != texture.Height)
            {
                // The text box takes the texture's size at the element position, and wrapping
                // starts over from baseText.
                Textmeasures.Width = texture.Width;
                Textmeasures.Height = texture.Height;
                Textmeasures.X = measures.X;
                Textmeasures.Y = measures.Y;

                // Weil sich die Textmeasures ändert muss der Text wieder auf die Zone verändert werden
                Text = baseText;
                if (inboundary)
                {
                    Adapttexttosize();
                    Textalignment();

                }

            }

            // End Alignment Zone
        }
        public override void Draw(int transp = 100)
        {
            base.Draw(transp);

            Vector2 TextcoordinatesPosition = new Vector2(Textmeasures.X, Textmeasures.Y);

            // Convert people friendly integers to values that monogame can process
            float realTransp = (float)(transp) / 100;

            // Uses its own immediate batch on Spriteobj; the colour is scaled by transp / 100,
            // e.g. 50 gives 0.5.
            Spriteobj.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            Spriteobj.DrawString(font, Text, TextcoordinatesPosition, Textcolor * realTransp, angle, Vector2.Zero, 1f, SpriteEffects.None, 0);
            Spriteobj.End();
        }

        /// <summary>
        /// Draws into the caller's batch; with a visibleArea the batch restarts in immediate mode
        /// with ScissorState, and the scissor rectangle is clipped to that area and restored after
        /// the string is drawn.
        /// </summary>
        public override void DrawAsGameObject(SpriteBatch spriteBatch, int transp = 100, Rectangle? visibleArea = null)
        {
            base.DrawAsGameObject(spriteBatch, transp, visibleArea);

            Vector2 TextcoordinatesPosition = new Vector2(Textmeasures.X, Textmeasures.Y);

            // Convert people friendly integers to values that monogame can process
            float realTransp = (float)(transp) / 100;

            RasterizerState rasterizerState = null;
            Rectangle TempVisibleArea = new Rectangle();

            if (visibleArea != null)
            {
                rasterizerState = ScissorState;

                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, rasterizerState);
                TempVisibleArea = Spriteobj.GraphicsDevice.ScissorRectangle;
                spriteBatch.GraphicsDevice.ScissorRectangle = (Rectangle)visibleArea;
            }

            spriteBatch.DrawString(font, Text, TextcoordinatesPosition, Textcolor * realTransp, angle, Vector2.Zero, 1f, SpriteEffects.None, 0);

            if (visibleArea != null) spriteBatch.GraphicsDevice.ScissorRectangle = TempVisibleArea;
        }
    }
}
