/*
 * Builds solid-colour textures on the game's graphics device at runtime: plain rectangles,
 * rectangles with a border, triangles and circles. The shape methods fill a jagged Color array one
 * row at a time and pass it to SetMuster, which flattens it into one array and uploads it with
 * SetData. Every method needs Game1.graphics to hold a graphics device already.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public static class Basic_Elements
    {
        public static Texture2D CreateRectangle(Vector2 size, Color color)
        {
            // Float sizes are truncated to whole pixels, so a size of 10.7 by 4.2 gives a 10 by 4
            // texture.
            Texture2D texture = new Texture2D(Game1.graphics.GraphicsDevice,
                (int)size.X, (int)size.Y);
            // One colour per pixel, in the row-by-row order SetData expects.
            Color[] data = new Color[(int)(size.X * size.Y)];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = color;
            }
            texture.SetData(data);
            return texture;
        }
        public static Texture2D CreateRectangleWithBorder(Vector2 totalsize, Color color,
            int borderstrength, Color Bordercolor)
        {
            int width;
            int height;

            try
            {
                width = (int)totalsize.X;
                height = (int)totalsize.Y;
                // The border must leave room inside on both axes: a width of 10 gives width/2 = 5,
                // so borderstrength may be at most 4, and the same limit applies to the height.
                if (width / 2 <= borderstrength || !(height / 2 > borderstrength))
                {
                    // The exception is thrown and caught right here, so bad sizes only log a
                    // message and return null. Callers must therefore handle a null texture.
                    throw new ArgumentException();
                }
            }
            catch (ArgumentException e)
            {
                Console.WriteLine("ungültige Parameter! " + e.ToString());
                return null;
            }

            Texture2D texture = new Texture2D(Game1.graphics.GraphicsDevice,
                (int)totalsize.X, (int)totalsize.Y);
            // The array is indexed as data[row][column], the order in which SetMuster writes it
            // into the texture.
            Color[][] data = new Color[height][];

            for (int i = 0; i < height; i++)
            {
                data[i] = new Color[width];
                for (int x = 0; x < width; x++)
                {
                    data[i][x] = color;
                }
            }

            // Top and bottom rows.
            for (int i = 0; i < width; i++)
            {
                data[0][i] = Bordercolor;
                data[height - 1][i] = Bordercolor;
            }
            // Left and right columns. The corners are written twice, with the same colour both
            // times.
            for (int i = 0; i < height; i++)
            {
                data[i][0] = Bordercolor;
                data[i][width - 1] = Bordercolor;
            }
            return SetMuster(totalsize, data);
        }

        /// <summary>
        /// Flattens a jagged pattern in outer-then-inner order, so the outer index is the row of
        /// the texture and the inner one the column. The pattern must hold exactly
        /// size.X*size.Y colours, or the index overflows the array or leaves unset pixels at the
        /// end.
        /// </summary>
        private static Texture2D SetMuster(Vector2 size, Color[][] muster)
        {
            Texture2D texture = new Texture2D(Game1.graphics.GraphicsDevice,
                                (int)size.X, (int)size.Y);
            // k runs on across row boundaries, so row r starts at offset r times the row length.
            int k = 0;
            Color[] data = new Color[(int)(size.X * size.Y)];
            for (int i = 0; i < muster.Length; i++)
            {
                for (int j = 0; j < muster[i].Length; j++)
                {
                    data[k] = muster[i][j];
                    k++;
                }
            }
            texture.SetData(data);
            return texture;
        }

        public static Texture2D CreateTriangle(Vector2 size, Color color)
        {
            // The width-to-height ratio sets how fast the filled span widens from one row to the
            // next.
            double d = ((size.X / size.Y));
            double xup = 0;
            // The apex starts at the middle column, and the span grows outward from here.
            int start = (int)size.X / 2;

            // One entry per row, each as wide as the triangle.
            Color[][] muster = new Color[(int)size.Y][];
            for (int i = 0; i < (int)size.Y; i++)
            {
                muster[i] = new Color[(int)size.X];
            }

            for (int i = 0; i < muster.Length; i++)
            {
                // xup gains d on each row, and each time it passes 2 the span widens by one column
                // per side. For a 40 by 20 triangle, d = 2: row 0 keeps start at 20 and fills
                // nothing; row 1 moves start to 19 and fills column 20 only; row 2 moves it to 18
                // and fills columns 19 to 21.
                xup += d;
                if (xup > 2)
                {
                    xup -= 2;
                    start--;
                }
                for (int j = 0; j < muster[i].Length; j++)
                {
                    // The inner index is the column, filled between start and its mirror.
                    if (j > start && j < (size.X - start))
                    {
                        muster[i][j] = color;
                    }
                    else
                    {
                        muster[i][j] = Color.Transparent;
                    }
                }
            }
            return SetMuster(size, muster);
        }
        public static Texture2D CreateCircle(int radius, Color color)
        {
            Color[][] muster = new Color[radius * 2][];
            for (int i = 0; i < radius * 2; i++)
            {
                muster[i] = new Color[radius * 2];
            }
            for (int i = 0; i < muster.Length; i++)
            {
                for (int j = 0; j < muster[i].Length; j++)
                {
                    // A pixel is coloured when its distance from the point (radius, radius) is at
                    // most radius. With radius 2, pixel (0,0) lies sqrt(8), about 2.83, away and
                    // stays transparent, while pixel (0,2) lies exactly 2 away and is coloured.
                    if (Math.Sqrt(Math.Pow(i - radius, 2) + Math.Pow(j - radius, 2)) > radius)
                    {
                        muster[i][j] = Color.Transparent;
                    }
                    else { muster[i][j] = color; }
                }
            }
            // The pattern is square, 2*radius on each side, so SetMuster gets a matching size.
            return SetMuster(new Vector2(radius * 2, radius * 2), muster);
        }
    }
}
