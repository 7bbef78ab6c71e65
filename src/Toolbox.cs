using Microsoft.Xna.Framework;

namespace PELVENOR
{
    public static class Toolbox
    {
        #region Converting
        public static Rectangle ConverttoRectangle(Vector2 pos, Vector2 size)
        {
            return new Rectangle((int)pos.X, (int)pos.Y, (int)size.X, (int)size.Y);
        }
        #endregion

        /// <summary>
        /// Returns o plus p percent of v; each argument has to be a boxed float or the cast throws.
        /// For example v=200, p=10, o=5 gives 25.
        /// </summary>
        public static int Perc(object v, object p, object o)
        {
            return (int)((float)o + ((float)v * (float)p / 100));
        }

        /// <summary>
        /// Each test is a cross product with the point raised to z=1; a positive dot product means
        /// the point is outside that edge. Points on an edge count as inside.
        /// </summary>
        public static bool InRectangle(Rectangle rect, Vector2 pos)
        {
            bool isIn = true;

            Vector3 Coordinate = new Vector3(pos, 1);

            Vector3 a = new Vector3(rect.X, rect.Y, 0); //upper left corner of rectangle
            Vector3 b = new Vector3(rect.X + rect.Width, rect.Y, 0); //upper right corner of rectangle
            Vector3 c = new Vector3(rect.X + rect.Width, rect.Y + rect.Height, 0); //bottom right corner of rectangle
            Vector3 d = new Vector3(rect.X, rect.Y + rect.Height, 0); //bottom left corner of rectangle

            Vector3 ab = b - a; //imaginary horizontal line that connects a and b
            Vector3 ad = d - a; //imaginary vertical line that connects a and d
            Vector3 ap = Coordinate - a; //connects the corner a with the coordinate
            if (Vector3.Dot(Vector3.Cross(ad, ab), Vector3.Cross(ab, ap)) > 0)
            {
                isIn = false;
            }

            Vector3 ba = a - b;
            Vector3 bc = c - b;
            Vector3 bp = Coordinate - b;
            if (Vector3.Dot(Vector3.Cross(ba, bc), Vector3.Cross(bc, bp)) > 0)
            {
                isIn = false;
            }

            Vector3 cb = b - c;
            Vector3 cd = d - c;
            Vector3 cp = Coordinate - c;
            if (Vector3.Dot(Vector3.Cross(cb, cd), Vector3.Cross(cd, cp)) > 0)
            {
                isIn = false;
            }

            Vector3 da = a - d;
            Vector3 dc = c - d;
            Vector3 dp = Coordinate - d;
            if (Vector3.Dot(Vector3.Cross(dc, da), Vector3.Cross(da, dp)) > 0)
            {
                isIn = false;
            }

            return isIn;
        }
    }


}
