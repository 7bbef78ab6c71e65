/*
 * Describes a mined item by its Type, whose numeric value indexes the static value, weight, spawn
 * and probability tables and the shared texture array. MineralGenerator rolls a random resource
 * for a depth: first for the two special types, then by a rarity level derived from the depth
 * fraction. It caches that level in static fields, so consecutive calls at the same depth skip the
 * level search. LoadTextures fills the array that Draw reads.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public class Resource
    {
        /// <summary>
        /// A cache shared by all calls: the last depth seen and the rarity level worked out for it.
        /// </summary>
        static int lastdepth, lastrlevel;
        /// <summary>
        /// The order matters, because each member's number indexes the 11-entry tables and
        /// Textures.
        /// </summary>
        public enum Type
        {
            energystone, skull, coal, iron, relic, gold,
            treasure, lithium, emerald, diamond, smithchart
        }
        public static Texture2D[] Textures = new Texture2D[11];
        public static void LoadTextures(Texture2D[] textures)
        {
            for (int i = 0; i < Textures.Length; i++)
                Textures[i] = textures[i];
        }

        /// <summary>
        /// Parallel tables indexed by Type: value in $, weight, the depth fraction where a type
        /// starts, and its base chance.
        /// </summary>
        readonly static int[] MineralValue = { 0, 10, 50, 100, 250, 750, 2000, 5000, 20000, 50000, 200000 };
        readonly static int[] Weight = new int[] { 5, 20, 10, 20, 20, 20, 30, 50, 70, 100, 100 };
        readonly static double[] Spawnbegin = new double[] {0, 0, 0, 0, .2, .3, .4, .55, .7, .8, .9 };
        readonly static double[] Probability = new double[] { .01, .1, .3, .3, .2, .3, .2, .15, .3, .2, .2 };

        static Random worldgenerator = new Random();
        public static Resource MineralGenerator(int depth, int mapheight)
        {
            if (worldgenerator.NextDouble() < Probability[0])
                return new Resource(Resource.Type.energystone);
            else if (worldgenerator.NextDouble() < Probability[1])
                return new Resource(Resource.Type.skull);

            // The depth as a fraction of the map height, from 0 at the top to 1 at the bottom.
            double normtief = (double)depth / mapheight;
            double probabilityperscale;
            if (lastdepth != depth)
            {
                int raritylevel = -1;
                // Only indexes 2 and 3 are checked, and both start at 0, so any depth fraction of
                // 0 or more ends on level 3.
                for (int i = 2; i < 4; i++)
                {
                    if (normtief < Spawnbegin[i])
                        break;
                    else
                        raritylevel = i;
                }
                lastdepth = depth;
                lastrlevel = raritylevel;
            }
            // Level 3 scales from its start to the bottom. Since Spawnbegin[3] is 0, the scale
            // equals the depth fraction: depth 50 of 200 gives 0.25, and a chance of .3 * .25 =
            // .075 for iron.
            if (lastrlevel == 3)
                probabilityperscale = (normtief - Spawnbegin[lastrlevel]) / (1 - Spawnbegin[lastrlevel]);
            else
                probabilityperscale = (normtief - Spawnbegin[lastrlevel]) / (Spawnbegin[lastrlevel + 1] - Spawnbegin[lastrlevel]);
            if (worldgenerator.NextDouble() < Probability[lastrlevel] * probabilityperscale)
            {
                return new Resource((Resource.Type)lastrlevel);
            }
            else if (lastrlevel - 1 > 1 && worldgenerator.NextDouble() < Probability[lastrlevel - 1])
            {
                return new Resource((Resource.Type)(lastrlevel - 1));
            }
            else if (lastrlevel - 2 > 1)
            {
                // Two levels down, with the chance shrinking as the depth grows; from level 3 this
                // is level 1, which the check above excludes.
                if (worldgenerator.NextDouble() < Probability[lastrlevel - 2] * (1 - probabilityperscale))
                {
                    return new Resource((Resource.Type)(lastrlevel - 2));
                }
            }

            // Null means the tile holds no resource.
            return null;
        }

        /// <summary>
        ///     0 = Energiestein (special)
        ///     1 = Skull (special)
        ///     2 = Kohle
        ///     3 = Eisen
        ///     4 = Relikt
        ///     5 = Gold
        ///     6 = Thresaure
        ///     7 = Lithium
        ///     8 = Smaragd
        ///     9 = Diamant
        ///     10 = Smithchart
        /// </summary>
        public Type cResource { get; private set; }

        public Resource(Type cResource)
        {
            this.cResource = cResource;
        }

        /// <summary>
        /// getting value
        /// </summary>
        /// <returns> returns globalvariable "mineralvalue" in $, when empty returns 0.</returns>
        public int GetValue()
        {
            return (MineralValue[(byte)cResource]);
        }

        /// <summary>
        /// value of the given mineral type
        /// </summary>
        /// <returns>the value in $</returns>
        public static int GetMineralValue(Resource.Type mineral)
        {
            return MineralValue[(byte)mineral];
        }
        /// <summary>
        /// The weight for this type, read from the Weight table.
        /// </summary>
        public int GetWeight()
        {
            return Weight[(byte)cResource];
        }

        /// <summary>
        /// draws the mineral in inventory to hud
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="dimensions"></param>
        public void Draw(SpriteBatch spriteBatch, Rectangle dimensions)
        {
            spriteBatch.Draw(Textures[(byte)cResource], dimensions, Color.White);
        }

        /// <summary>
        /// Returns a new instance of the same type, so changes to one do not touch the other.
        /// </summary>
        public Resource Copy()
        {
            return new Resource(cResource);
        }
    }
}
