using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    /*
     * Ist die Grundlage für alle Objekte welche bewegt werden können, welche man zeichnen kann und für welche man einen
     * Effekt machen will.
     * Jeder andere Zweig der von hier abgeleitet wird ist auf darstellung und aktualisierung von diesen Elementen bass
     * Diese Elemente sollen selber einfach bleiben
     */
    public class Graphic_Element
    {
        public int layer { get; private set; }
        protected Rectangle measures;
        public Rectangle Measures
        {
            get { return measures; }
        }

        public Texture2D Texture { get; private set; }
        protected SpriteBatch Spriteobj;
        protected float angle = 0;
        protected Vector2 angleorigin = new Vector2(0, 0);
        /// <summary>One state for every clipped draw, instead of a new one on each call.</summary>
        protected static readonly RasterizerState ScissorState = new RasterizerState { ScissorTestEnable = true };

        /// <summary>
        /// Each element makes its own SpriteBatch and a pixel copy of the texture, so it requires
        /// Game1.graphics to be initialized. A null texture gives an element that is never drawn.
        /// </summary>
        public Graphic_Element(Rectangle measures, Texture2D texture, int layer = 0)
        {
            this.measures = new Rectangle(measures.X, measures.Y, measures.Width, measures.Height);//Nodecopy

            this.layer = layer;
            Spriteobj = new SpriteBatch(Game1.graphics.GraphicsDevice);
            if (texture == null) return;
            Texture = new Texture2D(Game1.graphics.GraphicsDevice, texture.Width, texture.Height);
            Color[] text = new Color[texture.Width * texture.Height];
            texture.GetData(text);
            Texture.SetData(text);
        }

        /// <summary>
        /// Replace the current texture with a new one.
        /// </summary>
        /// <param name="texture"></param>
        public virtual void SetTexture(Texture2D texture)
        {
            // Unlike the constructor, this keeps a reference without copying and resizes the
            // measures to the texture.
            Texture = texture;
            measures.Height = texture.Height;
            measures.Width = texture.Width;
        }

        /// <summary>
        /// Alters the Text within the Graphic_Element
        /// </summary>
        /// <param name="newtext">The new Text</param>
        public virtual void AlterText(string newtext, Color newTextColor, bool inboundary = false,
            bool centerhorzontally = true, bool centervertically = true)
        {
            Console.WriteLine("Unavaliable in this class");
        }

        /// <summary>
        /// Copy the current Graphic_Element (not a Reference Copy) into a new one.
        /// </summary>
        /// <returns>The copied Graphic</returns>
        public virtual Graphic_Element Copy()
        {
            // The constructor copies the texture pixels again, so every copy owns a separate GPU
            // texture. The angle and origin are not carried over.
            return new Graphic_Element(measures, Texture, layer);
        }

        /// <summary>
        /// Updates the position of the Graphic, causing it to shift to the specified Vector2.
        /// </summary>
        /// <param name="newpos">The new Position of the Textures Origin</param>
        /// <param name="angle">The angle the element should drawn flipped, -1 if no new angle should be set</param>
        public virtual void UpdatePosition(Vector2 newpos, float angle = -1,
            Vector2? angleorigin = null)
        {
            if (angleorigin.HasValue)
                this.angleorigin = angleorigin.Value;
            measures.X = (int)newpos.X;
            measures.Y = (int)newpos.Y;

            if (angle < 0)
                //no valid new angle value
                return;
            if ((angle > 2 * Math.PI) || angle < 0)
                throw new Exception("New angle value is either greater than " +
                    "360deg or smaller than 0!");
            this.angle = angle;
        }

        /// <summary>
        /// Draws the texture in the passed Spritebatch.
        /// </summary>
        /// <param name="transp">Transparency in %</param>
        public virtual void Draw(int transp = 100)
        {
            //Texture kann null sein was dazu führt das Draw() methoden aufgerufen werden die ingorie werden müssen
            if (Texture == null) return;
            if (transp < 0 || transp > 100)
            {
                //Prevents the passing of transparency values greater than 100%
                throw new Exception("transp ist ein prozentueller wert");
            }
            // transp 0..100 is mapped to an alpha of 0..1. For example, 50 gives white * 0.5.
            float a = ((float)transp / 100);

            // Each call runs its own Begin/End, so it must not be called inside another batch on
            // this element.
            Spriteobj.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            Spriteobj.Draw(Texture,
                measures, null,
                Color.White * a,
                angle, angleorigin, SpriteEffects.None, 0f);
            Spriteobj.End();
        }

        /// <summary>
        /// Draws the texture as a game object
        /// </summary>
        /// <param name="spriteBatch">Passes a spritebatch reference</param>
        /// <param name="transp">Transparency in %</param>
        /// <param name="visibleArea">Defines the visible area it should draw (should be the playing area)</param>
        public virtual void DrawAsGameObject(SpriteBatch spriteBatch, int transp = 100, Rectangle? visibleArea = null)
        {

            //Texture kann null sein was dazu führt das Draw() methoden aufgerufen werden die ingorie werden müssen
            if (Texture == null) return;
            if (transp < 0 || transp > 100)
            {
                //Prevents the passing of transparency values greater than 100%
                throw new Exception("transp ist ein prozentueller wert");
            }
            RasterizerState rasterizerState;
            Rectangle currentScissorRect = new Rectangle();
            //if the target area is smaller than the screen itself
            if (visibleArea.HasValue)
            {
                rasterizerState = ScissorState;
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, rasterizerState);
                // The scissor is saved and restored after the draw so later draws are not clipped.
                currentScissorRect = Spriteobj.GraphicsDevice.ScissorRectangle;
                spriteBatch.GraphicsDevice.ScissorRectangle = visibleArea.Value;
            }
            float a = ((float)transp / 100);

            // The visible area only clips through the scissor; the whole texture is drawn.
            spriteBatch.Draw(Texture,
                measures, null,
                Color.White * a,
                angle, angleorigin, SpriteEffects.None, 0f);
            if (visibleArea.HasValue)
            {
                spriteBatch.GraphicsDevice.ScissorRectangle = currentScissorRect;
                spriteBatch.End();
            }
        }
    }
}
