/*
 * Loads a tile map from an XML file named after the current screen's class and turns it into three
 * layers over one tilesheet: solid, hurt and decoration. While reading, the solid layer sets the
 * start and end positions and creates the shared player. The hurt layer adds enemies and
 * collectables to the current screen, and both of these layers turn their other nonzero cells into
 * collision tiles. Update copies the static colliding flag into the player's grounded state, and
 * Draw paints every nonzero cell of each layer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace PELVENOR
{
    public class Map
    {
        private Texture2D tilesheet;

        /// <summary>
        /// Destination rectangle in world pixels for each map cell, indexed [column, row].
        /// </summary>
        private Rectangle[,] Rectangles;
        /// <summary>
        /// Source rectangles on the tilesheet, one per sheet cell, indexed row * tilecols + column.
        /// </summary>
        private Rectangle[] tiles;

        private int[,] Mapdata;
        //hurtarea
        private int[,] MapHurtData;

        private int[,] MapDecorationData;

        public int tilesize = 32;

        /// <summary>
        /// Size of the tilesheet grid in tiles, fixed at 24 by 44 in the constructor; it bounds the
        /// largest tile value Draw can use.
        /// </summary>
        private int tilerows;
        private int tilecols;

        /// <summary>
        /// Map size in cells; the constructor's 100 by 50 stays only when the XML has no Cols or
        /// Rows element.
        /// </summary>
        public int maprows;
        public int mapcols;

        private Rectangle tilepos;

        /// <summary>
        /// Static, so it is shared by every Map; Update reads it and resets it each frame.
        /// </summary>
        public static bool colliding;

        /// <summary>
        /// Filled by LoadContent from the solid and hurt layers; Screen.RandomSpawn keeps spawns
        /// away from these tiles.
        /// </summary>
        public List<Tile> collisiontiles = new List<Tile>();

        /// <summary>
        /// Top-left pixel of the cell holding stored value 730; the player is created there.
        /// </summary>
        public Vector2 startposition;
        /// <summary>
        /// Top-left pixel of the cell holding stored value 728. ScreenManager ends the level when
        /// the player comes within 20 pixels of it, and RandomSpawn keeps spawns 100 pixels away.
        /// </summary>
        public Vector2 endposition;

        public Map()
        {
            mapcols = 100;
            maprows = 50;
            tilerows = 24;
            tilecols = 44;
        }

        
        public void LoadContent(ContentManager content)
        {
            // The file name comes from the class of ScreenManager.Instance.currentscreen, so that
            // screen must already be set when this runs; for Level2 the path is
            // Content/Maps/Level2.xml under the application folder.
            var doc = XDocument.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "Content", "Maps", ScreenManager.Instance.currentscreen.GetType().Name + ".xml"));
            IEnumerable<XElement> cols = doc.Descendants("Cols");
            // If several Cols or Rows elements exist, the last one wins.
            foreach (var coldata in cols)
            {
                mapcols = (int)coldata;
            }

            IEnumerable<XElement> rows = doc.Descendants("Rows");
            foreach (var rowdata in rows)
            {
                maprows = (int)rowdata;
            }

            tiles = new Rectangle[tilerows * tilecols];

            // Allocated only after the size is read. Each layer array is created even when its
            // element is missing, so Draw never meets a null array.
            Mapdata = new int[mapcols, maprows];

            IEnumerable<XElement> tilemaps = doc.Descendants("TileMap");
            foreach (var tilemapdata in tilemaps)
            {
                // Values are comma separated in row-major order and must number at least maprows *
                // mapcols; fewer entries or a non-number throws.
                var tilemap = tilemapdata.Value.Split(',');
                int ctile = 0;
                for (int row = 0; row < maprows; row++)
                {
                    for (int col = 0; col < mapcols; col++)
                    {
                        // ctile walks the flat list as row * mapcols + col; with 100 columns, the
                        // cell at column 5 of row 2 reads entry 205.
                        var num = int.Parse(tilemap[ctile]);
                        // File values are one-based with 0 meaning empty, so 1 and 0 both store 0
                        // and are never drawn; a file value of 731 stores 730.
                        if (num != 0)
                            Mapdata[col, row] = (num - 1);
                        else
                            Mapdata[col, row] = num;

                        // Markers 729 and 772 to 774 stay in the layer and are drawn but make no
                        // collision tile; every other nonzero value becomes a solid Tile.
                        switch (Mapdata[col, row])
                        {
                            case 0:
                                break;
                            case 728:
                                endposition = new Vector2(col * tilesize, row * tilesize);
                                break;
                            case 729:
                                break;
                            case 730:
                                // Each 730 cell replaces the shared player with a new one at that
                                // corner; with 32-pixel tiles, column 3 of row 10 gives (96, 320).
                                startposition = new Vector2(col * tilesize, row * tilesize);
                                ScreenManager.Instance.player = new Player(startposition, 0f, new Vector2(1f, 1f), 250f, 400f, 4);
                                ScreenManager.Instance.player.LoadContent(content);
                                break;
                            case 772:
                                break;
                            case 773:
                                break;
                            case 774:
                                break;
                            default:
                                tilepos = new Rectangle(col * tilesize, row * tilesize, tilesize, tilesize);
                                var tile = new Tile(tilepos, Mapdata[col, row], false);
                                collisiontiles.Add(tile);
                                break;
                        }

                        ctile++;
                    }
                }
            }

            MapHurtData = new int[mapcols, maprows];
            IEnumerable<XElement> hurtareas = doc.Descendants("HurtArea");
            Vector2 spawnposition = Vector2.Zero;
            foreach (var hurtareadata in hurtareas)
            {
                var hurtarea = hurtareadata.Value.Split(',');
                int ctile = 0;
                for (int row = 0; row < maprows; row++)
                {
                    for (int col = 0; col < mapcols; col++)
                    {
                        var num = int.Parse(hurtarea[ctile]);
                        if (num != 0)
                            MapHurtData[col, row] = (num - 1);
                        else
                            MapHurtData[col, row] = num;

                        // Values 784 to 791 are spawn markers. Each adds an unloaded enemy or
                        // collectable to the current screen's lists and is then cleared to 0 so
                        // Draw skips it. Other nonzero values become Tiles created with true where
                        // the solid layer passes false.
                        switch (MapHurtData[col, row])
                        {
                            case 0:
                                break;
                            case 784:
                                // Offsets of 32/2.1 (about 15.2) and 32/2.75 (about 11.6) pixels
                                // move the spawn in from the cell's corner; column 4 of row 6
                                // gives about (143.2, 203.6).
                                spawnposition = new Vector2(col * tilesize + tilesize / 2.1f, row * tilesize + tilesize / 2.75f);
                                ScreenManager.Instance.currentscreen.enemies.Add(new Enemy(spawnposition, 0f, Vector2.One, 0f, Enemy.Type.Walking, 1));
                                MapHurtData[col, row] = 0;
                                break;
                            case 785:
                                spawnposition = new Vector2(col * tilesize + tilesize / 2.1f, row * tilesize + tilesize / 2.75f);
                                ScreenManager.Instance.currentscreen.enemies.Add(new Enemy(spawnposition, 0f, Vector2.One, 0f, Enemy.Type.Flying, 1));
                                MapHurtData[col, row] = 0;
                                break;
                            case 786:
                                spawnposition = new Vector2(col * tilesize + tilesize / 2.1f, row * tilesize + tilesize / 2.75f);
                                ScreenManager.Instance.currentscreen.enemies.Add(new Enemy(spawnposition, 0f, Vector2.One, 0f, Enemy.Type.Floating, 1));
                                MapHurtData[col, row] = 0;
                                break;
                            case 787:
                                spawnposition = new Vector2(col * tilesize + tilesize / 2.1f, row * tilesize + tilesize / 2.75f);
                                ScreenManager.Instance.currentscreen.enemies.Add(new Enemy(spawnposition, 0f, Vector2.One, 0f, Enemy.Type.Spike, 1));
                                MapHurtData[col, row] = 0;
                                break;
                            case 788:
                                spawnposition = new Vector2(col * tilesize + tilesize / 2.1f, row * tilesize + tilesize / 2.75f);
                                ScreenManager.Instance.currentscreen.collectables.Add(new Shield(Collectable.Color.Red, spawnposition, 0f, Vector2.One));
                                MapHurtData[col, row] = 0;
                                break;
                            case 789:
                                spawnposition = new Vector2(col * tilesize + tilesize / 2.1f, row * tilesize + tilesize / 2.75f);
                                ScreenManager.Instance.currentscreen.collectables.Add(new Crystal(Collectable.Color.Red, spawnposition, 0f, Vector2.One));
                                MapHurtData[col, row] = 0;
                                break;
                            case 790:
                                spawnposition = new Vector2(col * tilesize + tilesize / 2.1f, row * tilesize + tilesize / 2.75f);
                                ScreenManager.Instance.currentscreen.collectables.Add(new Gem(Collectable.Color.Blue, spawnposition, 0f, Vector2.One));
                                MapHurtData[col, row] = 0;
                                break;
                            case 791:
                                spawnposition = new Vector2(col * tilesize + tilesize / 2.1f, row * tilesize + tilesize / 2.75f);
                                ScreenManager.Instance.currentscreen.collectables.Add(new Jewel(Collectable.Color.Green, spawnposition, 0f, Vector2.One));
                                MapHurtData[col, row] = 0;
                                break;
                            default:
                                tilepos = new Rectangle(col * tilesize, row * tilesize, tilesize, tilesize);
                                var tile = new Tile(tilepos, MapHurtData[col, row], true);
                                collisiontiles.Add(tile);
                                break;
                        }

                        ctile++;
                    }
                }
            }

            MapDecorationData = new int[mapcols, maprows];

            IEnumerable<XElement> decoration = doc.Descendants("Decoration");
            foreach (var decodata in decoration)
            {
                // Decoration values are only stored for drawing; they create no tiles and spawn
                // nothing.
                var decor = decodata.Value.Split(',');
                int ctile = 0;
                for (int row = 0; row < maprows; row++)
                {
                    for (int col = 0; col < mapcols; col++)
                    {
                        var num = int.Parse(decor[ctile]);
                        if (num != 0)
                            MapDecorationData[col, row] = (num - 1);
                        else
                            MapDecorationData[col, row] = num;
                        ctile++;
                    }
                }
            }

            Rectangles = new Rectangle[mapcols, maprows];

            for (int i = 0; i < Rectangles.GetLength(0); i++)
            {
                for (int j = 0; j < Rectangles.GetLength(1); j++)
                {
                    Rectangles[i, j] = new Rectangle(i * tilesize, j * tilesize, tilesize, tilesize);
                }
            }
            tilesheet = content.Load<Texture2D>("Maps/tilesheet_complete");

            for (int r = 0; r < tilerows; r++)
            {
                for (int c = 0; c < tilecols; c++)
                {
                    // Source rectangles are numbered left to right, then down. Stored value 730
                    // maps to row 16, column 26, the 32-pixel square at (832, 512). Values of 1056
                    // or more fall outside this table.
                    tiles[r * tilecols + c] = new Rectangle(c * tilesize, r * tilesize, tilesize, tilesize);
                }
            }
        }


        public void UnloadContent()
        {

        }

        public void Update(GameTime gametime)
        {
            // The flag is read after every collision tile has updated and is then cleared, so the
            // player counts as grounded only if colliding was set since the previous Map.Update.
            foreach (var tile in collisiontiles)
            {
                tile.Update();
            }

            if (colliding)
                ScreenManager.Instance.player.isgrounded = true;
            else
                ScreenManager.Instance.player.isgrounded = false;
            colliding = false;
        }

        public void Draw(SpriteBatch spritebatch)
        {
            // For each cell the solid, hurt and decoration layers are drawn in that order, each
            // only when its stored value is nonzero.
            for (int i = 0; i < Rectangles.GetLength(0); i++)
            {
                for (int j = 0; j < Rectangles.GetLength(1); j++)
                {
                    if (Mapdata[i, j] != 0)
                        spritebatch.Draw(tilesheet, Rectangles[i, j], tiles[Mapdata[i, j]], Color.White);
                    if (MapHurtData[i, j] != 0)
                        spritebatch.Draw(tilesheet, Rectangles[i, j], tiles[MapHurtData[i, j]], Color.White);
                    if (MapDecorationData[i, j] != 0)
                        spritebatch.Draw(tilesheet, Rectangles[i, j], tiles[MapDecorationData[i, j]], Color.White);
                }
            }
        }
    }
}
