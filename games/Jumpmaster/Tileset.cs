/*
 * Loads the texture into AssetManager under the given name, reads it back and derives the tile
 * size from the texture size and the grid. IsSolid answers from the given array by tile index.
 */
using BasicsGameDev;
using SFML.Graphics;
using SFML.System;

namespace PELVENOR
{
    /// <summary>A sheet of equal tiles, numbered row by row, and which of them are solid.</summary>
    public class Tileset
    {
        public Texture Texture { get; }
        public int Columns { get; }
        public int Rows { get; }
        public int TileWidth { get; }
        public int TileHeight { get; }
        public Vector2f Scale { get; }

        private readonly bool[] isSolid;

        public Tileset(string name, string texturePath, int columns, int rows, bool[] isSolid, Vector2f scale)
        {
            AssetManager.Instance.LoadTexture(name, texturePath);
            Texture = AssetManager.Instance.textures[name];
            Columns = columns;
            Rows = rows;
            // Integer division drops leftover pixels, so a 100-pixel-wide sheet with 3 columns
            // gives tiles 33 pixels wide.
            TileWidth = (int)Texture.Size.X / columns;
            TileHeight = (int)Texture.Size.Y / rows;
            this.isSolid = isSolid;
            Scale = scale;
        }

        public bool IsSolid(int index) => isSolid[index];
    }
}
