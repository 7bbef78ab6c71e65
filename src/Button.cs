/*
 * A clickable on-screen button made of a base graphic plus a hover highlight and a click
 * highlight, each held as its own copy. Hovered is called once per frame with the pointer position
 * and a flag that is true for hover only and false for a press. It advances both effects, invokes
 * the callbacks with the button's function id, and reports whether the pointer is inside. Draw
 * then paints the base and, on top, the click highlight while Clicked holds, or otherwise the
 * hover highlight while Hoveredanimation holds. UpdatePosition moves all three elements together.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    public sealed class Button
    {//Iniaöisaierung von Buttontextur und anschließendes Kopieren in die KK von Button
        //Charakteristiken der Button class entscheiden über drumherum aussehen
        //die Funktionalität des Buttons soll in der Funktion evaluiert werden die der Konstruktor mitbekommt
        public delegate void Buttonfunctions(int id);

        /// <summary>
        /// Base element, also used as the hit area. UpdateStatus may replace it with a new text
        /// element.
        /// </summary>
        private Graphic_Element texture;

        public Rectangle Measures { get { return texture.Measures; } }

        /// <summary>
        /// Stays true while the click highlight fades. With ClickAnimationspeed 0.2 and 16 ms
        /// frames, progress drops by 3.2 per frame from 100, so the fade lasts about 32 frames.
        /// </summary>
        public bool Clicked { get; private set; }

        /// <summary>
        /// True while the hover highlight is visible, including while it fades out after the
        /// pointer leaves.
        /// </summary>
        public bool Hoveredanimation { get; private set; }

        /// <summary>
        /// Progress gained per millisecond, read only when a button is constructed. At 0.1, the
        /// highlight reaches full strength in 1000 ms.
        /// </summary>
        public static double HoverAnimationspeed = 0.1;

        public static double ClickAnimationspeed = 0.2;

        //zum überprüfen, on er beim letzten frame auch im button war!
        private bool isinside;

        /// <summary>
        /// May be null. When set, it is invoked both when the pointer enters and when it leaves,
        /// with the same id each time.
        /// </summary>
        private Buttonfunctions Hoverfunction;

        private Buttonfunctions ClickedFunction;

        /// <summary>
        /// Id handed to both callbacks so that one handler can serve many buttons.
        /// </summary>
        private int function;

        private ClickedEffect clickedEffect;

        private HoverEffect hovereffect;

        /// <summary>
        /// When false, Hovered ignores the pointer and returns false, but a running click fade
        /// still advances.
        /// </summary>
        private bool enabled;

        readonly bool dev_showhover = false;

        /// <summary>
        /// Moves the base element and the hover and click highlights to the new position and
        /// returns the old top-left corner.
        /// </summary>
        public Vector2 UpdatePosition(Vector2 newpos)
        {
            // Taken before the move so the caller gets the previous corner.
            Vector2 oldpos = new Vector2(texture.Measures.X, texture.Measures.Y);
            // Passing angle 0 resets the rotation and origin of all three elements, because
            // Graphic_Element only skips a negative angle.
            texture.UpdatePosition(newpos, 0f, Vector2.Zero);
            hovereffect.UpdatePosition(newpos, 0f, Vector2.Zero);
            clickedEffect.UpdatePosition(newpos, 0f, Vector2.Zero);
            return oldpos;
        }

        /// <summary>
        /// The text is replaced only when both the text and the colour are given. The hover and
        /// click highlights keep their old text.
        /// </summary>
        public void UpdateStatus(bool status, string newText = null, Color? newTextColor = null)
        {
            enabled = status;
            if (newText != null && newTextColor.HasValue)
                texture = new Text_Element(texture.Measures, newText,
                    newTextColor.Value, texture.Texture, Gamesettings.MenuFont, 0, true, true, true);

        }

        /// <summary>
        /// hovertexture and clicktexture must not be null because Copy is called on them; only the
        /// base texture is checked.
        /// </summary>
        public Button(int function, Graphic_Element texture, Graphic_Element hovertexture, Graphic_Element clicktexture,
            Buttonfunctions ClickedFunction, bool enabled = true, Buttonfunctions Hoverfunction = null)
        {
            if (texture == null) throw new ArgumentException("Die mitgegebene Textur darf icht null sein");
            this.function = function;
            this.texture = texture.Copy();
            hovereffect = new HoverEffect(hovertexture.Copy(), HoverAnimationspeed);
            clickedEffect = new ClickedEffect(clicktexture.Copy(), ClickAnimationspeed);
            if (clickedEffect == null && hovereffect != null) throw new
                    ArgumentException("Clickeffekt darf nicht null sein wenn hovereffect gesetzt ist!");
            this.enabled = enabled;
            this.ClickedFunction = ClickedFunction;
            this.Hoverfunction = Hoverfunction;
        }

        /// <summary>
        /// All three elements share the same measures, text and font, and differ only in text
        /// colour and background texture.
        /// </summary>
        public Button(int function, string Text, Color TextBaseColor, Color TextHoverColor, Color TextClickColor, Rectangle measures,
            Texture2D texture, Texture2D hovertexture, Texture2D clicktexture, Buttonfunctions ClickedFunction, bool enabled = true
            , Buttonfunctions Hoverfunction = null)
        {
            if (texture == null) throw new ArgumentException("Die mitgegebene Textur darf nicht null sein");
            this.function = function;
            this.texture = new Text_Element(measures, Text, TextBaseColor, texture, Gamesettings.MenuFont, 0, true, true, true);
            hovereffect = new HoverEffect(new Text_Element(measures, Text, TextHoverColor, hovertexture, Gamesettings.MenuFont, 0, true, true, true), HoverAnimationspeed);
            clickedEffect = new ClickedEffect(new Text_Element(measures, Text, TextClickColor, clicktexture, Gamesettings.MenuFont, 0, true, true, true), ClickAnimationspeed);
            if (clickedEffect == null && hovereffect != null) throw new
                    ArgumentException("Clickeffekt darf nicht null sein wenn hovereffect gesetzt ist!");
            this.enabled = enabled;
            this.ClickedFunction = ClickedFunction;
            this.Hoverfunction = Hoverfunction;
        }

        /// <summary>
        /// transp affects only the base element. Both highlights draw at their own animation
        /// progress.
        /// </summary>
        public void Draw(int transp = 100)
        {
            texture.Draw(transp);
            if (hovereffect == null) return;
            if (Clicked)
            {
                clickedEffect.Draw(transp);
            }
            else if (Hoveredanimation)
            {
                hovereffect.Draw(transp);
            }
        }

        public bool Hovered(GameTime g, bool hoverednotclicked, Vector2 pos)
        {
            // The click fade advances first, even when the button is disabled or the pointer is
            // outside.
            if (Clicked)
            {
                Clicked = clickedEffect.Update(g, true);
            }
            if (!enabled)
                return false;
            if(Toolbox.InRectangle(texture.Measures, pos))
            {
                // While the click fade runs, no new click is registered and ClickedFunction is not
                // invoked again.
                if (Clicked)
                {//state has already been clicked within the last update call
                    hovereffect.Reset();
                    Hoveredanimation = false;
                    return true;
                }
                else
                {
                    // Hoverfunction fires once when the pointer enters.
                    if (!isinside && Hoverfunction != null)
                        Hoverfunction.Invoke(function);
                    isinside = true;
                    if (!hoverednotclicked)
                    {//button has been clicked
                        if (dev_showhover)
                            Console.WriteLine("Button has been clicked!");
                        // Always true here, because this branch runs only when hoverednotclicked
                        // is false.
                        Clicked = !hoverednotclicked;
                        ClickedFunction.Invoke(function);
                        isinside = true;
                        hovereffect.Reset();
                        Hoveredanimation = false;
                        return true;
                    }
                    else
                    {//button has been hovered
                        Hoveredanimation = true;
                        // Fades the hover highlight in, clamped at 100.
                        hovereffect.Update(g);
                        return true;
                    }
                }
            }
            else
            {//button not hovered, setting hovered to false
                // Fires the leave call once and clears isinside, so the next entry fires again.
                if (isinside && Hoverfunction != null)
                {
                    Hoverfunction.Invoke(function);
                    isinside = false;
                }
                // The hover highlight stays hidden while the click fade is still running.
                if (Clicked)
                {//if button is still left-clicked
                    return false;
                }
                else
                {
                    if (Hoveredanimation)
                    {//was the button still hovered on the last update call?
                        // Fades the hover highlight out. Hoveredanimation turns false once
                        // progress reaches 0.
                        Hoveredanimation = hovereffect.Update(g, false); //return value set hovered()
                        if (dev_showhover)
                        Console.WriteLine("Hover has ended!");
                    }
                    return false;
                }
            }
        }
    }
}
