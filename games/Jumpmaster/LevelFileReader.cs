using SFML.Graphics;
using SFML.System;

namespace PELVENOR
{
    /// <summary>
    /// Reads the map's layers, one CSV file each (Tiled's export: one line per tile row, 0-based
    /// tile numbers, -1 or nothing for no tile).
    /// </summary>
    public static class LevelFileReader
    {
        /// <summary>
        /// Builds the tile sprites of every layer at offset, one platform for each row of
        /// neighbouring solid tiles, and takes the extra colliders as the checkpoints.
        /// </summary>
        public static Level ReadLevelFromFile(Dictionary<string, Tileset> tilesets, View view, Vector2f offset, Collider[] extra)
        {
            var level = new Level(view);
            level.checkPoints.AddRange(extra);
            foreach (var (path, tileset) in tilesets)
            {
                float width = tileset.TileWidth * tileset.Scale.X, height = tileset.TileHeight * tileset.Scale.Y;
                var lines = File.ReadAllLines(path);
                for (int row = 0; row < lines.Length; row++)
                {
                    var cells = lines[row].Split(',');
                    int solidFrom = -1;
                    for (int col = 0; col <= cells.Length; col++)
                    {
                        int index = col < cells.Length && cells[col].Trim() != "" ? int.Parse(cells[col]) : -1;
                        if (index >= tileset.Columns * tileset.Rows)
                            throw new FormatException($"{path}, row {row + 1}, column {col + 1}: there is no tile {index}");
                        var position = offset + new Vector2f(col * width, row * height);
                        if (index >= 0)
                        {
                            var sprite = new Sprite(tileset.Texture, new IntRect(index % tileset.Columns * tileset.TileWidth, index / tileset.Columns * tileset.TileHeight, tileset.TileWidth, tileset.TileHeight))
                            {
                                Position = position,
                                Scale = tileset.Scale,
                            };
                            level.AddTile(new FloatRect(position, new Vector2f(width, height)), sprite);
                        }
                        bool solid = index >= 0 && tileset.IsSolid(index);
                        if (solid && solidFrom < 0)
                            solidFrom = col;
                        else if (!solid && solidFrom >= 0)
                        {
                            level.platforms.Add(new Platform(new FloatRect(offset.X + solidFrom * width, position.Y, (col - solidFrom) * width, height)));
                            solidFrom = -1;
                        }
                    }
                }
            }
            return level;
        }
    }
}
