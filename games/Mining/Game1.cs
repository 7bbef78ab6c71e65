/*
 * Reads settings.txt in the constructor to pick the back-buffer size and full screen, loads all
 * textures and fonts, hands them to the static UI and world classes, and opens the main menu.
 * StartGame builds a fresh camera, world and player. SaveGame writes key=value lines followed by a
 * character map of the world; LoadGame starts a fresh game and overwrites it from that file.
 * Update turns mouse state into one-shot clicks, runs the player unless paused and creates the end
 * screen on game over. Draw renders world and player through the camera, with the menu and the end
 * screen on top.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    /// <summary>
    /// The mining game's loop: the main menu, a game in its world with the stores, the pause menu
    /// and the HUD, game over; the settings and the saved game are text files beside the program.
    /// </summary>
    public class Game1 : Game
    {
        public static GraphicsDeviceManager graphics;
        /// <summary>[0] the widths, [1] the heights of the resolutions on offer.</summary>
        public static int[][] Resolution = { new[] { 1280, 1600, 1920 }, new[] { 720, 900, 1080 } };
        /// <summary>
        /// Indexes both rows of Resolution; for example, 1 means 1600×900.
        /// </summary>
        public static int selectedResolution;
        public static bool FullScreenEnabled;
        /// <summary>A saved game exists.</summary>
        public static bool Saved;
        public static bool GameLoaded;
        public static bool Paused;
        public static bool GameOver;

        private static readonly string SettingsPath = Path.Combine(AppContext.BaseDirectory, "settings.txt");
        private static readonly string SavePath = Path.Combine(AppContext.BaseDirectory, "savegame.txt");
        /// <summary>
        /// World cells are divisionsize units square, and the saved map starts at row zeroline.
        /// </summary>
        private const int divisionsize = 100, zeroline = 4;

        private SpriteBatch spriteBatch;
        private Camera camera;
        private World world;
        private Player player;
        private Endscreen endscreen;
        private bool wasPressed;
        private Texture2D body;
        private Texture2D[] drillers, storeIcons;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
            Gamesettings.gameref = this;

            var settings = ReadKeyValues(SettingsPath);
            // Out-of-range indices are clamped to 0..2, but a value that is not an integer, or not
            // true or false, makes Parse throw here.
            if (settings.TryGetValue("resolution", out var resolution))
                selectedResolution = Math.Clamp(int.Parse(resolution, CultureInfo.InvariantCulture), 0, Resolution[0].Length - 1);
            if (settings.TryGetValue("fullscreen", out var fullscreen))
                FullScreenEnabled = bool.Parse(fullscreen);
            graphics.PreferredBackBufferWidth = Resolution[0][selectedResolution];
            graphics.PreferredBackBufferHeight = Resolution[1][selectedResolution];
            graphics.IsFullScreen = FullScreenEnabled;
            Saved = File.Exists(SavePath);
        }

        /// <summary>
        /// Splits each line at its first '=', so a value may itself contain '='. Lines without '='
        /// are skipped, which is how a save file's world marker and map rows are ignored. A
        /// repeated key keeps its last value, and a missing file gives an empty dictionary.
        /// </summary>
        private static Dictionary<string, string> ReadKeyValues(string path)
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                    if (line.Contains('='))
                        values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return values;
        }

        private Texture2D Load(string name) => Content.Load<Texture2D>(name);

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Gamesettings.Resolution = new Rectangle(0, 0, GraphicsDevice.PresentationParameters.BackBufferWidth, GraphicsDevice.PresentationParameters.BackBufferHeight);

            var menuFont = Content.Load<SpriteFont>("fonts/Menu");
            Gamesettings.SetFonts(menuFont, menuFont, Content.Load<SpriteFont>("fonts/Effect"), Content.Load<SpriteFont>("fonts/Title"), Content.Load<SpriteFont>("fonts/Store"), menuFont);

            // Loads one texture per name of Resource.Type, in the order of the enum's values, each
            // from resources/ plus that name.
            Resource.LoadTextures(Enum.GetNames(typeof(Resource.Type)).Select(n => Load("resources/" + n)).ToArray());
            Consumables.LoadTextures(new[] { Load("items/repairtool"), Load("items/fuelcan"), Load("items/shield") });
            var workshop = Load("shops/workshop");
            var petrol = Load("shops/petrol");
            var mineral = Load("shops/mineral");
            var gadget = Load("shops/gadget");
            World.LoadTextures(new[] { workshop, petrol, mineral, gadget });
            // The icons use a different order from World's textures, with petrol before workshop.
            storeIcons = new[] { petrol, workshop, mineral, gadget };
            Soil.AddTexture(Load("world/soil1"));
            Soil.AddTexture(Load("world/soil2"));
            Endscreen.LoadTextures(Load("ui/skull"));
            Hint.Init(Load("ui/hint"));
            body = Load("player/body");
            drillers = new[] { Load("player/drillRight"), Load("player/drillLeft") };

            StoreUI.Load(Load("ui/purchase"));
            Store.Init(Load("ui/store"));
            InGameMenu.Init();
            AbilityMonitor.Init();
            ResourceMonitor.Init();
            HPInfo.Init();
            Menu.Init(Load("menu/title"), Load("menu/quitInfo"), Load("menu/settingsInfo"), Load("menu/resumeInfo"), Load("menu/newGameInfo"));
            Menu.ToMainmenu(0);
        }

        public void StartGame()
        {
            // A drill timer of an earlier game would still call into its old vehicle.
            ControlManager.monitorTimer = null;
            camera = new Camera(GraphicsDevice.Viewport);
            world = new World(divisionsize, new Rectangle(0, 0, 30, 300), zeroline, new Vector2(2, zeroline - 1), camera);
            world.GenerateWorld();
            player = new Player(new Rectangle(world.GetSpawnPoint(), new Point(80, 60)), new Point(30, 30), body, drillers, camera);
            StoreFunctionElement.Init(player, storeIcons);
            // Every new game, including one that LoadGame is about to fill, starts with a balance
            // of 2000, which LoadGame then overwrites.
            StoreUI.Balance = 2000;
            endscreen = null;
            GameLoaded = true;
            GameOver = false;
            Paused = false;
            Menu.InMainMenu_ = false;
        }

        public void SaveGame()
        {
            var lines = new List<string>
            {
                "balance=" + StoreUI.Balance,
                "health=" + player.stats.currentHealth,
                "fuel=" + player.stats.currentFuel.ToString(CultureInfo.InvariantCulture),
                "upgrades=" + string.Join(",", Enum.GetValues(typeof(Upgrades.VehiclePart)).Cast<Upgrades.VehiclePart>().Select(p => player.stats.GetUpgradeLevel(p))),
                "inventory=" + player.inventory.SaveInventory(),
                "position=" + player.Hitbox.X + "," + player.Hitbox.Y,
                "world",
            };
            // One line per row from the surface down, one character per playable column.
            for (int y = zeroline; y < world.WorldDimensions.Height - 1; y++)
            {
                // The border columns and the last row are not stored. With the 30×300 world each
                // row has 28 characters, and rows 4 to 298 give 295 lines.
                var row = new char[world.WorldDimensions.Width - 2];
                for (int x = 1; x < world.WorldDimensions.Width - 1; x++)
                {
                    var soil = world.WorldMap[x][y] as Soil;
                    // '.' is any cell that is not Soil, 'X' is soil that cannot be destroyed, '#'
                    // is plain soil, and a letter is a resource type counted from 'a', so type 2
                    // is written as 'c'.
                    row[x - 1] = soil == null ? '.' : !soil.destroyable ? 'X' : soil.resource == null ? '#' : (char)('a' + (int)soil.resource.cResource);
                }
                lines.Add(new string(row));
            }
            File.WriteAllLines(SavePath, lines);
            Saved = true;
        }

        public void LoadGame()
        {
            StartGame();
            var lines = File.ReadAllLines(SavePath);
            var values = ReadKeyValues(SavePath);
            // The map starts on the line after the literal "world" marker, so row y is at first +
            // y - zeroline.
            int first = Array.IndexOf(lines, "world") + 1;
            for (int y = zeroline; y < world.WorldDimensions.Height - 1; y++)
            {
                for (int x = 1; x < world.WorldDimensions.Width - 1; x++)
                {
                    char cell = lines[first + y - zeroline][x - 1];
                    var hitbox = new Rectangle(x * divisionsize, y * divisionsize, divisionsize, divisionsize);
                    // '.', '#' and 'X' all sort below 'a', so only letters become resources, and
                    // destroyable is false only for 'X'.
                    world.WorldMap[x][y] = cell == '.' ? null : new Soil(hitbox, cell >= 'a' ? new Resource((Resource.Type)(cell - 'a')) : null, cell != 'X');
                }
            }
            StoreUI.Balance = int.Parse(values["balance"], CultureInfo.InvariantCulture);
            // Upgrade levels are replayed one Upgrade call at a time, in the order they were
            // saved. levels[(int)part] relies on the parts being numbered from 0 in that order.
            var levels = values["upgrades"].Split(',').Select(int.Parse).ToArray();
            foreach (Upgrades.VehiclePart part in Enum.GetValues(typeof(Upgrades.VehiclePart)))
                for (int i = 0; i < levels[(int)part]; i++)
                    player.stats.Upgrade(part);
            player.inventory.inventorySize = Upgrades.Stats[(byte)Upgrades.VehiclePart.Cargo][levels[(int)Upgrades.VehiclePart.Cargo]];
            // Health, fuel, position and inventory are assigned after the replay, so the saved
            // values are the ones that remain. The inventory size is set before the inventory is
            // loaded into it.
            player.stats.currentHealth = int.Parse(values["health"], CultureInfo.InvariantCulture);
            player.stats.currentFuel = double.Parse(values["fuel"], CultureInfo.InvariantCulture);
            var position = values["position"].Split(',').Select(int.Parse).ToArray();
            player.ChangePosition(new Vector2(position[0], position[1]));
            player.inventory.LoadInventory(values["inventory"]);
        }

        public void SaveSettings()
        {
            // Writes the state that graphics actually has, in lower case, which bool.Parse in the
            // constructor reads back.
            File.WriteAllLines(SettingsPath, new[] { "resolution=" + selectedResolution, "fullscreen=" + graphics.IsFullScreen.ToString().ToLowerInvariant() });
        }

        /// <summary>Gamesettings flips FullScreenEnabled after this.</summary>
        public void ToggleFullscreen()
        {
            graphics.IsFullScreen = !graphics.IsFullScreen;
            graphics.ApplyChanges();
            // Saved from graphics, so the file is right even before FullScreenEnabled is flipped.
            SaveSettings();
        }

        protected override void Update(GameTime gameTime)
        {
            var mouse = Mouse.GetState();
            bool pressed = mouse.LeftButton == ButtonState.Pressed;
            // A click counts once, on the frame the button goes down.
            Menu.Update(gameTime, !(pressed && !wasPressed), mouse.Position.ToVector2());
            // Stored for the next frame's comparison, so the menu receives false only on the frame
            // the button goes down.
            wasPressed = pressed;

            if (GameLoaded && !Paused)
                player.Update(gameTime, world);
            if (GameOver)
            {
                // Created once per game over and kept until StartGame clears it.
                endscreen ??= new Endscreen();
                endscreen.Update(gameTime);
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.SkyBlue);
            if (GameLoaded)
            {
                // World and player go through the camera's transform; the menu and the end screen
                // draw afterwards, on top.
                spriteBatch.Begin(transformMatrix: camera.transform);
                world.Draw(spriteBatch, camera, gameTime);
                player.Draw(spriteBatch);
                spriteBatch.End();
            }
            Menu.Draw();
            if (GameOver && endscreen != null)
                endscreen.Draw(spriteBatch);
            base.Draw(gameTime);
        }
    }
}
