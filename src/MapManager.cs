/*
 * An empty class with only a parameterless constructor; it holds no state.
 */
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public class MapManager
    {
        public MapManager() { }
    }
}
