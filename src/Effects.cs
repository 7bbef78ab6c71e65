using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    //beide effekte gehen nur für ganze! objekte/elemente!
    //also wenn zb clicked bei einer schrift, dann wird die shcrift abgedunkelt
    public abstract class Effect
    {
        /// <summary>
        /// progress runs from 0 to 100 and is used directly as the draw transparency percentage.
        /// </summary>
        public double animationspeed = 0.1;
        protected Graphic_Element BaseGE;
        protected double progress = 0;

        public Effect(Graphic_Element GE, double animationspeed)
        {
            this.animationspeed = animationspeed;
            // The effect draws its own copy of the element, so later changes to the caller's
            // element do not show.
            BaseGE = (Graphic_Element)GE.Copy();
        }

        public void UpdateTexture(Texture2D texture)
        {
            BaseGE.SetTexture(texture);
        }

        public void AlterText(string newText, Color color, bool inboundary = true, bool centerver = false, bool centerhor = false)
        {
            // The argument order swaps centerhor and centerver to match the parameter order of
            // Text_Element.
            BaseGE = new Text_Element(BaseGE.Measures, newText, color, BaseGE.Texture, Gamesettings.MenuFont, 0, inboundary, centerhor, centerver);
        }

        /// <summary>
        /// Zeichnet den jeweilgen Effekt
        /// </summary>
        /// <param name="transp">Wie Transparent soll das objekt sein. 100 = direkt das Objekt selber. 0 = nur der Hover, kein Objekt</param>
        public abstract void Draw(int transp);


        /// <summary>
        /// Kopiert den Effekt.
        /// </summary>
        /// <returns>Eine Kopie des Effekts</returns>
        public abstract Effect Copy();

        /// <summary>
        /// Updated die Graphic_Element Position
        /// </summary>
        /// <param name="newpos"></param>
        /// <param name="angle"></param>
        /// <param name="angleorigin"></param>
        public abstract void UpdatePosition(Vector2 newpos, float angle, Vector2 angleorigin);

        /// <summary>
        /// Updated die zugehörige animation
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="inside"> Hovered within rectangle?</param>
        /// <returns>Still Left-Clicked?</returns>
        public abstract bool Update(GameTime gameTime, bool inside = true);
    }

    public class ClickedEffect : Effect
    {
        /// <summary>
        /// Wird immer UBER dem base Element angezeigt, und hat
        /// keinerlei Bewegenden Animationen.
        /// </summary>
        /// <param name="GE"></param>
        /// <param name="animationspeed"></param>
        public ClickedEffect(Graphic_Element GE, double animationspeed)
            : base(GE, animationspeed)
        {
            // The click highlight starts fully visible and fades down to 0.
            progress = 100;
        }

        public override Effect Copy()
        {
            // No copy is made here, but the base constructor copies BaseGE again.
            return new ClickedEffect((Graphic_Element)BaseGE, animationspeed);
        }

        public override void Draw(int transp)
        {
            // transp is ignored, so the highlight's visibility depends only on progress.
            BaseGE.Draw((int)progress);
        }

        /// <summary>
        /// At the speed of 0.2, 100 / (0.2 * 16 ms) gives a fade of about 31 frames at 60 fps.
        /// Milliseconds is only the millisecond component of ElapsedGameTime, so a frame of 1
        /// second or longer counts as less.
        /// </summary>
        public override bool Update(GameTime gameTime, bool inside = true)
        {
            progress -= animationspeed * gameTime.ElapsedGameTime.Milliseconds;

            //If progress <= 0 => Set progress to base value; return false;
            if (progress <= 0)
            {
                // Resetting to 100 readies the effect for the next click. The return value of
                // false ends the Clicked state in Button.
                progress = 100;
                return false;
            }
            else
                return true;
        }

        public override void UpdatePosition(Vector2 newpos, float angle, Vector2 angleorigin)
        {
            BaseGE.UpdatePosition(newpos, 0f, Vector2.Zero);
        }
    }

    public class HoverEffect : Effect
    {
        /// <summary>
        /// wird UNTER dem Button angezeigt, da sie als Hintergrund die position des Buttons verschieben soll.
        /// </summary>
        /// <param name="GE"></param>
        /// <param name="animationspeed"></param>
        public HoverEffect(Graphic_Element GE, double animationspeed)
            : base(GE, animationspeed)
        {
            // The hover highlight starts invisible and fades in.
            progress = 0;
        }

        public override void UpdatePosition(Vector2 newpos, float angle, Vector2 angleorigin)
        {
            BaseGE.UpdatePosition(newpos, 0f, Vector2.Zero);
        }

        public override Effect Copy()
        {
            return new HoverEffect(BaseGE.Copy(), animationspeed);
        }

        /// <summary>
        ///  Draws the Hovereffect.
        /// </summary>
        /// <param name="transp">How much content of the body?</param>
        public override void Draw(int transp=100)
        {
            BaseGE.Draw((int)progress);
        }


        /// <summary>
        /// Hides the hover highlight at once, for example when a click takes over.
        /// </summary>
        public void Reset()
        {
            progress = 0;
        }

        /// <summary>
        /// progress is clamped to 0..100. The method returns false only on the frame the fade-out
        /// reaches 0, which tells Button the hover has ended.
        /// </summary>
        public override bool Update(GameTime gameTime, bool inside = true)
        {
            if (inside)
            {
                if (progress < 100)
                {
                    // At the speed of 0.1 with 16 ms frames, each frame adds 1.6, so the fade-in
                    // takes about 63 frames.
                    progress += animationspeed * gameTime.ElapsedGameTime.Milliseconds;
                    if (progress > 100)
                        progress = 100;
                }
            }
            else
            {
                if (progress > 0)
                {
                    double s = gameTime.ElapsedGameTime.Milliseconds;
                    progress -= animationspeed * s;
                    if (progress <= 0)
                    {
                        progress = 0;
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
