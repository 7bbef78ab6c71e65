/*
 * Holds a run of text with its colour, screen position and an index, as read back through its
 * getters. The static Count rises with each construction and falls only when the garbage collector
 * finalizes an instance, so it can lag behind the number actually in use.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    public class Colorrect
    {
        public static int Count { get; private set; }
        private Color color;
        private string text = "";
        private Vector2 position = new Vector2(0, 0);
        private int index;



        public Colorrect(Color color, int index)
        {
            this.index = index;
            this.color = color;
            Count++;
        }

        /// <summary>
        /// X is added as given, and Y is scaled by the line height: origin (10,20), cpos (5,3) and
        /// Textheight 12 give (15,56).
        /// </summary>
        public static Vector2 Txtpos(Vector2 origin, Vector2 cpos, float Textheight)
        {
            return new Vector2(origin.X + cpos.X, origin.Y + Textheight * cpos.Y);
        }

        public Colorrect(Color color, Vector2 position, string text, int index)
        {
            this.index = index;
            this.color = color;
            this.position = position;
            this.text = text;
            Count++;
        }

        ~Colorrect()
        {
            Count--;
        }

        public int GetStrpos()
        {
            return index;
        }

        public void AddPos(Vector2 Postition, string Text)
        {
            text += Text;
            // Only the first non-zero position sticks. A position deliberately set to (0,0) counts
            // as unset and is replaced by the next AddPos.
            if (position == Vector2.Zero)
            {
                position = Postition;
            }
        }

        public string GetString()
        {
            return text;
        }

        public Color GetColor()
        {
            return color;
        }

        public Vector2 GetPosition()
        {
            return position;
        }
    }
}
