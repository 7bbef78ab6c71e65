/*
 * Keeps the tile grid as two jagged StaticObject arrays indexed [x][y], one for solid tiles and
 * one for backgrounds, with each cell divisionsize pixels square. GenerateWorld fills the outer
 * ring with WorldBorder, fills the rows from zeroline down with background and random Soil, and
 * places four store entrances just above zeroline. Draw renders only the cells in camera range.
 * GetBlock, DestroyBlock, CheckIfDrillable and GetDrillerEndPosition turn positions into cells so
 * tiles can be drilled away. LoadTextures must run before GenerateWorld.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public class World
    {
        /// <summary>
        /// GenerateWorld reads indices 0 to 3 for the workshop, gas station, mineral store and
        /// gadget store entrances, so at least four textures are needed.
        /// </summary>
        public static Texture2D[] Stores;

        //Properties
        private readonly Vector2 PlayerInitialSpawnPoint;
        public readonly Rectangle WorldDimensions;

        /// <summary>
        /// The grid row where the ground starts. Above it, only the border and the store row at
        /// zeroline-1 are filled.
        /// </summary>
        private int zeroline;
        public readonly int divisionsize;
        public StaticObject[][] WorldMap;
        public StaticObject[][] WorldBackground;
        public static void LoadTextures(Texture2D[] Textures)
        {
            Stores = Textures;
        }

        //Collisiondetection über ein Gitter!
        public World(int divisionsize, Rectangle WorldDimensions, int zeroline, Vector2 PlayerInitialSpawnPoint, Camera camera = null)
        {
            this.zeroline = zeroline;
            // Rectangle is a struct, so adding 2 changes only the parameter copy, which is then
            // stored. A 40x30 request yields a 42x32 grid whose outer ring becomes border.
            WorldDimensions.Height += 2;
            WorldDimensions.Width += 2;
            WorldMap = new StaticObject[WorldDimensions.Width][];
            WorldBackground = new StaticObject[WorldDimensions.Width][];
            for (int i = 0; i < WorldDimensions.Width; i++)
            {
                WorldMap[i] = new StaticObject[WorldDimensions.Height];
                WorldBackground[i] = new StaticObject[WorldDimensions.Height];
            }
            this.divisionsize = divisionsize;
            this.WorldDimensions = WorldDimensions;
            this.PlayerInitialSpawnPoint = PlayerInitialSpawnPoint;
            // The camera receives the enlarged size, so its view range includes the border cells.
            if (camera != null)
                camera.SetupViewRange(this.divisionsize, this.WorldDimensions.Size);
        }

        public Point GetSpawnPoint()
        {
            // The spawn point is given in cells and its fractions are dropped before scaling. For
            // example, (3.7, 2) with divisionsize 64 gives pixel (192, 128).
            return new Point((int)(PlayerInitialSpawnPoint.X) * divisionsize, (int)(PlayerInitialSpawnPoint.Y) * divisionsize);
        }

        public void GenerateWorld()
        {
            for (int i = 0; i < WorldDimensions.Height; i++)
            {
                // The left and right columns are filled first, then the top and bottom rows. The
                // four corners are written twice, and the second WorldBorder replaces the first.
                WorldMap[0][i] = new WorldBorder(new Rectangle(0, (i * divisionsize), divisionsize, divisionsize));
                WorldMap[WorldDimensions.Width - 1][i] = new WorldBorder(new Rectangle(divisionsize * (WorldDimensions.Width - 1), i * divisionsize, divisionsize, divisionsize));
            }
            for (int i = 0; i < WorldDimensions.Width; i++)
            {
                WorldMap[i][0] = new WorldBorder(new Rectangle(i * divisionsize, 0, divisionsize, divisionsize));
                WorldMap[i][WorldDimensions.Height - 1] = new WorldBorder(new Rectangle(i * divisionsize, (WorldDimensions.Height - 1) * divisionsize, divisionsize, divisionsize));
            }

            Random random = new Random();

            Texture2D backgroundElementTexture = Basic_Elements.CreateRectangle(new Vector2(divisionsize, divisionsize), Color.Gray);   

            for (int y = zeroline; y < WorldDimensions.Height - 1; y++)
            {
                for (int x = 1; x < WorldDimensions.Width - 1; x++)
                {
                    WorldBackground[x][y] = new BackgroundElement(new Rectangle(x * divisionsize, y * divisionsize, divisionsize, divisionsize), backgroundElementTexture);
                    // A mineral is generated for every cell from its row and the deepest interior
                    // row. It is used only when the 15 percent branch is taken and the mineral is
                    // not null. Otherwise the cell stays empty.
                    Resource type = Resource.MineralGenerator(y, this.WorldDimensions.Height - 1);
                    if(random.NextDouble()<0.85)
                        WorldMap[x][y] = new Soil(new Rectangle(x * divisionsize, y * divisionsize, divisionsize, divisionsize), null, true);
                    else if (type != null)
                        WorldMap[x][y] = new Soil(new Rectangle(x * divisionsize, y * divisionsize, divisionsize, divisionsize), type, true);
                }
            }

            // Entrances sit at columns 7, 14, 21 and 28 in the row above the ground, so the
            // enlarged grid needs at least 29 columns. The negative 1.5-cell offset and the text
            // color are handed to StoreField.
            WorldMap[7][zeroline - 1] = new StoreField(new Rectangle(7 * divisionsize, (zeroline - 1) * divisionsize, divisionsize, divisionsize), Store.Storetype.Workshop, "to enter the workshop!",(int)(-divisionsize*1.5),Color.Black);
            WorldMap[14][zeroline - 1] = new StoreField(new Rectangle(14 * divisionsize, (zeroline - 1) * divisionsize, divisionsize, divisionsize), Store.Storetype.PetrolStation, "to enter the gas station!", (int)(-divisionsize * 1.5), Color.Black);
            WorldMap[21][zeroline - 1] = new StoreField(new Rectangle(21 * divisionsize, (zeroline - 1) * divisionsize, divisionsize, divisionsize), Store.Storetype.MineralStore, "to enter the mineral store!", (int)(-divisionsize * 1.5), Color.Black);
            WorldMap[28][zeroline - 1] = new StoreField(new Rectangle(28 * divisionsize, (zeroline - 1) * divisionsize, divisionsize, divisionsize), Store.Storetype.GadgetStore, "to enter the gadget store!", (int)(-divisionsize * 1.5), Color.Black);

            WorldBackground[7][zeroline - 1] = new BackgroundElement(new Rectangle(7 * divisionsize, (zeroline - 1) * divisionsize, divisionsize, divisionsize), Stores[0]);
            WorldBackground[14][zeroline - 1] = new BackgroundElement(new Rectangle(14 * divisionsize, (zeroline - 1) * divisionsize, divisionsize, divisionsize), Stores[1]);
            WorldBackground[21][zeroline - 1] = new BackgroundElement(new Rectangle(21 * divisionsize, (zeroline - 1) * divisionsize, divisionsize, divisionsize), Stores[2]);
            WorldBackground[28][zeroline - 1] = new BackgroundElement(new Rectangle(28 * divisionsize, (zeroline - 1) * divisionsize, divisionsize, divisionsize), Stores[3]);

            // The soil directly under each entrance is not destroyable, so CheckIfDrillable
            // returns false there.
            WorldMap[7][zeroline] = new Soil(new Rectangle(7 * divisionsize, zeroline * divisionsize, divisionsize, divisionsize), null, false);
            WorldMap[14][zeroline] = new Soil(new Rectangle(14 * divisionsize, zeroline * divisionsize, divisionsize, divisionsize), null, false);
            WorldMap[21][zeroline] = new Soil(new Rectangle(21 * divisionsize, zeroline * divisionsize, divisionsize, divisionsize), null, false);
            WorldMap[28][zeroline] = new Soil(new Rectangle(28 * divisionsize, zeroline * divisionsize, divisionsize, divisionsize), null, false);


        }

        public void Draw(SpriteBatch spriteBatch,Camera camera, GameTime gameTime)
        {
            // The half-screen terms cancel. xMin reduces to center.X / divisionsize and xMax to
            // (center.X + width) / divisionsize, so camera.center acts as the view's top-left
            // pixel. For example, center.X 640, width 1280 and divisionsize 64 give columns 10 to
            // 30.
            int DeltaPlayerR = Gamesettings.Resolution.Width / 2;
            int DeltaPlayerD = Gamesettings.Resolution.Height / 2;

            int xMin = (int)((camera.center.X + Gamesettings.Resolution.Width / 2 - DeltaPlayerR) / divisionsize);
            int xMax = (int)((camera.center.X + Gamesettings.Resolution.Width / 2 + DeltaPlayerR) / divisionsize);
            int yMin = (int)((camera.center.Y + Gamesettings.Resolution.Height / 2 - DeltaPlayerD) / divisionsize);
            int yMax = (int)((camera.center.Y + Gamesettings.Resolution.Height / 2 + DeltaPlayerD) / divisionsize);

            if (xMin < 0)
                xMin = 0;
            if (yMin < 0)
                yMin = 0;

            // Maxima are clamped to the last valid index. The loops include xMax and yMax, so the
            // partly visible last column and row are drawn too.
            if (yMax > WorldDimensions.Height-1)
                yMax = WorldDimensions.Height-1;
            if (xMax > WorldDimensions.Width-1)
                xMax = WorldDimensions.Width-1;

            for (int i = xMin; i < xMax + 1; i++)
            {
                for (int j = yMin; j < yMax + 1; j++)
                {
                    if (WorldBackground[i][j] != null)
                        WorldBackground[i][j].Draw(spriteBatch, gameTime);
                    if (WorldMap[i][j] != null)
                        WorldMap[i][j].Draw(spriteBatch, gameTime);
                }
            }
        }

        public Rectangle GetArea(Vector2 pos)
        {
            // Math.Floor keeps negative positions negative, so -0.5 maps to -1 rather than 0 and
            // is rejected by the bounds check.
            int x = (int)Math.Floor(pos.X / divisionsize);
            int y = (int)Math.Floor(pos.Y / divisionsize);

            if (x < 1 || y < 1 || y > WorldDimensions.Height - 2 || x > WorldDimensions.Width - 2)
                throw new ArgumentOutOfRangeException("Der Spieler hat die Welt verlassen!");

            return new Rectangle(x - 1, y - 1, x + 1, y + 1);
        }

        /// <summary>
        /// Converts a pixel position to the interior cell that contains it. For example, (130, 70)
        /// with divisionsize 64 gives (2, 1). Border cells and outside points throw.
        /// </summary>
        public Point GetBlock(Vector2 pos)
        {
            int x = (int)Math.Floor(pos.X / divisionsize);
            int y = (int)Math.Floor(pos.Y / divisionsize);

            if (x < 1 || y < 1 || y > WorldDimensions.Height - 2 || x > WorldDimensions.Width - 2)
                throw new ArgumentOutOfRangeException("Der Punkt liegt auserhalb der Map!");

            return new Point(x, y);
        }

        public Resource DestroyBlock(Point Block)  // gibt eventuell aufgesammelte Ressource zurück
        {
            if (Block.X < 1 || Block.Y < 1 || Block.Y > WorldDimensions.Height - 2 || Block.X > WorldDimensions.Width - 2 || WorldMap[Block.X][Block.Y] == null)
                throw new ArgumentOutOfRangeException("Der Punkt liegt auserhalb der Map oder zeigt auf eine leere Stelle!");

            // Precondition: the cell must hold a Soil, otherwise this cast throws
            // InvalidCastException.
            Soil soil = (Soil)WorldMap[Block.X][Block.Y];
            Resource returnValue = null;
            if (soil.resource != null)
                returnValue = soil.resource.Copy();

            WorldMap[Block.X][Block.Y] = null;

            return returnValue;
        }

        /// <summary>
        /// There is no bounds check here, so Target must already lie inside the grid, for example
        /// as returned by GetBlock. Both empty cells and non-destroyable tiles return false.
        /// </summary>
        public bool CheckIfDrillable(Point Target)
        {
            if (WorldMap[Target.X][Target.Y] == null)
            {
                return false;
            }
            else
            {
                if (WorldMap[Target.X][Target.Y].destroyable)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public Vector2 GetDrillerEndPosition(Player.Direction side, Point TargetBlock, Point SizeOfPlayer)    // Drillerposition ist die linke untere Ecke + Hälfe des Spielers!
        {
            // Gives the player's pixel position after moving into TargetBlock. _BOT centers the
            // player horizontally, while _LEFT and _RIGHT align it to that side, and all three put
            // its bottom on the block's bottom edge. For example, divisionsize 64 and a 40x30
            // player with _BOT give an offset of (12, 34). Any other direction returns the block's
            // top-left corner.
            Vector2 BaseBlock = new Vector2(TargetBlock.X * divisionsize, TargetBlock.Y * divisionsize);
            Vector2 posJustifier = Vector2.Zero;
            switch (side)
            {
                case Player.Direction._BOT:
                    posJustifier = new Vector2(divisionsize / 2 - SizeOfPlayer.X/2, divisionsize-SizeOfPlayer.Y);
                    break;
                case Player.Direction._LEFT:
                    posJustifier = new Vector2(0, divisionsize-SizeOfPlayer.Y);
                    break;
                case Player.Direction._RIGHT:
                    posJustifier = new Vector2(divisionsize-SizeOfPlayer.X, divisionsize-SizeOfPlayer.Y);
                    break;
            }
            return BaseBlock + posJustifier;
        }

        /// <summary>
        /// Accepts any index inside the enlarged grid, including the border ring, and overwrites
        /// the cell with destroyable soil. Coordinates outside the grid throw ArgumentException.
        /// </summary>
        public void CreateSoil(int x, int y)
        {
            if (x >= 0 && x < WorldDimensions.Width && y >= 0 && y < WorldDimensions.Height)
                WorldMap[x][y] = new Soil(new Rectangle(x * divisionsize, y * divisionsize, divisionsize, divisionsize), null, true);
            else throw new ArgumentException("Invalid Worldcoordinates [x: " + x.ToString() + " / y: " + y.ToString() + " ]");
        }
    }
}
