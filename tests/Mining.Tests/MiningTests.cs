/*
 * Drives the mining game from start to finish through one shared Game1. Each test feeds keys and
 * mouse input through the GameTestKit helpers, advances whole frames, and then reads the game's
 * state from public members or through reflection. MiningSession builds the game once and deletes
 * the settings and save files both before and after the run, so no test starts with a save. The
 * MiningTests constructor returns to the first page of the main menu, so the tests can run in any
 * order. Start, OpenStore and CloseStore chain the steps many tests share: begin a new game,
 * flatten the ground at the spawn point, and walk to a store column and open it with I. One test
 * instead launches the built program as its own process and clicks Quit with xdotool.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static PELVENOR.Tests.GameTestKit;

namespace PELVENOR.Tests
{
    /// <summary>One program session for all tests: Menu, AbilityMonitor and the stores keep static state across games, as they do in a real run.</summary>
    public class MiningSession : IDisposable
    {
        /// <summary>
        /// Path of the settings file in the output folder; the Settings test reads it back to check
        /// what was written.
        /// </summary>
        public static readonly string Settings = Path.Combine(AppContext.BaseDirectory, "settings.txt");
        /// <summary>
        /// Path of the save file; the Save test checks that it exists after saving.
        /// </summary>
        public static readonly string Save = Path.Combine(AppContext.BaseDirectory, "savegame.txt");
        /// <summary>
        /// The one game instance that every test in MiningTests shares through the class fixture.
        /// </summary>
        public readonly Game1 Game;

        /// <summary>
        /// The files are deleted before the game is built, so it starts with default settings and
        /// no save; the Resume test relies on there being no save. File.Delete does nothing when
        /// the file is absent.
        /// </summary>
        public MiningSession()
        {
            File.Delete(Settings);
            File.Delete(Save);
            Game = new Game1();
            // The first RunOneFrame runs the game's initialisation and content loading, so the
            // menu exists before any test touches it.
            Game.RunOneFrame();
        }

        /// <summary>
        /// Runs once after the last test. It disposes the game, then removes the files that the
        /// Settings and Save tests wrote.
        /// </summary>
        public void Dispose()
        {
            DisposeGame(Game);
            File.Delete(Settings);
            File.Delete(Save);
        }
    }

    /// <summary>
    /// Every test class placed in the "MonoGame" collection runs one at a time, never in parallel
    /// with another. This matters because the games share static state and the simulated input.
    /// </summary>
    [Collection("MonoGame")]
    public class MiningTests : IClassFixture<MiningSession>
    {
        // Main menu buttons at 1280×720.
        static readonly Point NewGame = new Point(318, 323), Resume = new Point(318, 431), Settings = new Point(318, 540), Quit = new Point(318, 648);
        /// <summary>
        /// Row index of the ground under the spawn point. Tiles are 100 px, so this row starts at y
        /// 400. The rows above it (zeroline - 1, zeroline - 2) are used for the shop field and for
        /// the ceiling block in the driving test.
        /// </summary>
        const int zeroline = 4;
        readonly Game1 game;

        /// <summary>
        /// The fixture outlives each test, so whatever one test leaves behind must be undone here.
        /// That means held keys, a pressed mouse button, an open page, or a game still loaded.
        /// </summary>
        public MiningTests(MiningSession session)
        {
            game = session.Game;
            // Calling Hold with no key, as the tests do everywhere after holding one, lets go of
            // any key a previous test left pressed.
            Hold();
            Mouse(0, 0, false);
            Menu.ToMainmenu(0);
            Menu.ChangePage(0);
            // Waits 60 frames so that any click effect started in the previous test ends while its
            // page is still on screen.
            Frames(game, 60); // a button's click effect ends while its page is shown

        }

        /// <summary>
        /// Read again on every use, so a test always sees the player object the game holds at that
        /// moment, including after a new game or a load.
        /// </summary>
        Player Player => Get<Player>(game, "player");
        World World => Get<World>(game, "world");
        /// <summary>
        /// Reads a non-public static field by name. GetField returns null for a wrong name, and the
        /// call then throws.
        /// </summary>
        static T Static<T>(Type type, string name) => (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        /// <summary>
        /// The press and the release fall on separate frames, so the game sees a full click. The
        /// two frames after the release let the click's action run before the caller checks its
        /// result.
        /// </summary>
        void Click(Point at)
        {
            Mouse(at.X, at.Y, true);
            Frames(game, 1);
            Mouse(at.X, at.Y, false);
            Frames(game, 2);
        }

        /// <summary>
        /// Clicks the centre of the button's texture rectangle, so the test does not depend on
        /// screen coordinates.
        /// </summary>
        void Click(Button button) => Click(Get<Graphic_Element>(button, "texture").Measures.Center);

        /// <summary>
        /// The extra frame after the release makes sure the next action starts with every key up.
        /// </summary>
        void HoldFor(Keys key, int frames)
        {
            Hold(key);
            Frames(game, frames);
            Hold();
            Frames(game, 1);
        }

        /// <summary>New Game, then wait until the vehicle stands on the ground.</summary>
        void Start()
        {
            // Clicking New Game is expected to load a game at once; the assertion stops a test
            // early if the menu did not react.
            Click(NewGame);
            Assert.True(Game1.GameLoaded);
            // The surface has random holes: plain soil along the start keeps the ground flat.
            for (int x = 1; x < 7; x++)
                World.WorldMap[x][zeroline] = new Soil(new Rectangle(x * 100, zeroline * 100, 100, 100));
            // Gives the vehicle 60 frames to drop onto the rebuilt ground and settle.
            Frames(game, 60);
        }

        void Teleport(int x, int y) => Player.ChangePosition(new Vector2(x, y));

        /// <summary>
        /// The store column is turned into a pixel position inside that column. For example, column
        /// 7 gives x 710, which lies in the shop field at WorldMap[7][zeroline - 1]. The y of 340
        /// falls inside that row, which spans 300 to 400.
        /// </summary>
        void OpenStore(int column)
        {
            Teleport(column * 100 + 10, 340);
            Frames(game, 2);
            HoldFor(Keys.I, 2);
            Assert.True(Menu.InStore_);
            Assert.True(Game1.Paused);
            // The store must be open and the game paused before the wait; the 90 frames then let
            // the panel finish sliding in.
            Frames(game, 90); // the panel slides in
        }

        /// <summary>
        /// Escape closes the store. The same 90-frame wait lets the panel slide out before the
        /// assertion.
        /// </summary>
        void CloseStore()
        {
            HoldFor(Keys.Escape, 2);
            Frames(game, 90);
            Assert.False(Menu.InStore_);
        }

        /// <summary>
        /// The store's main action button, read from StoreUI's static ButtonBase. The same field
        /// serves whichever store is open: repair, refill, sell or upgrade.
        /// </summary>
        Button StoreButton => Static<Button>(typeof(StoreUI), "ButtonBase");

        [Fact]
        public void MainMenu_ResumeNeedsASave_NewGameStarts()
        {
            // The session deleted the save file, so Resume must not load a game.
            Click(Resume);
            Assert.False(Game1.GameLoaded);
            Click(NewGame);
            Assert.True(Game1.GameLoaded);
            Assert.False(Menu.InMainMenu_);
            // A new game starts with a balance of 2000. The store tests compute their expected
            // balances from this figure.
            Assert.Equal(2000, StoreUI.Balance);
            Assert.Equal(200, Player.Hitbox.X); // the spawn point
            Assert.InRange(Player.Hitbox.Y, 300, 310);
        }

        [Fact]
        public void MenuParts_ButtonsHoverAndClick_PagesDrawAndReturn()
        {
            // The hover callback counts calls. The sequence inside, outside gives 2; back inside
            // gives 3; staying inside adds nothing, so the count is still 3.
            int hovers = 0;
            var texture = Basic_Elements.CreateRectangle(new Vector2(10, 10), Color.White);
            var button = new Button(0, "b", Color.Black, Color.Black, Color.Black, new Rectangle(0, 0, 10, 10), texture, texture, texture, i => { }, true, i => hovers++);
            var frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));
            button.Hovered(frame, true, new Vector2(5, 5));
            button.Hovered(frame, true, new Vector2(50, 5));
            Assert.Equal(2, hovers); // once on entering, once on leaving
            button.Hovered(frame, true, new Vector2(5, 5));
            button.Hovered(frame, true, new Vector2(5, 5));
            Assert.Equal(3, hovers);

            bool clicked = false;
            var page = new Menupage(new Rectangle(0, 0, 100, 100), Vector2.Zero, Color.Black, "");
            page.AddButton("x", i => clicked = true, 0);
            // The point (640, 324) is where the page's only button sits once it is centred, so the
            // update fires its click action.
            page.Update(frame, false, new Vector2(640, 324)); // a page without an info panel centres its buttons
            Assert.True(clicked);
            // A page built straight from a texture is only drawn here, to show that drawing it
            // does not throw.
            new Menupage(texture, Vector2.Zero, Color.Black).Draw();

            // Leaving through page -1 and the main menu must land back on page 0.
            Menu.ChangePage(-1);
            Menu.ToMainmenu(0);
            Frames(game, 1);
            Assert.Equal(0, Static<int>(typeof(Menu), "currentmenupage"));
        }

        [Fact]
        public void Shapes_AreLaidOutRowByRow()
        {
            // GetData fills the array row by row, so a pixel's index is row × width + column.
            var pixels = new Color[6 * 4];
            // In a 6×4 rectangle with a 1 px border, index 6 is row 1, column 0, which is border;
            // index 7 is row 1, column 1, which is inside.
            Basic_Elements.CreateRectangleWithBorder(new Vector2(6, 4), Color.White, 1, Color.Black).GetData(pixels);
            Assert.Equal(Color.Black, pixels[6]); // row 1, column 0: the left border
            Assert.Equal(Color.White, pixels[7]);
            pixels = new Color[8 * 4];
            Basic_Elements.CreateTriangle(new Vector2(8, 4), Color.White).GetData(pixels);
            // In the 8×4 triangle, index 24 (3 × 8) is the bottom row at column 0, and index 28 is
            // the same row at column 4.
            Assert.Equal(Color.Transparent, pixels[3 * 8]); // the bottom row's left corner
            Assert.Equal(Color.White, pixels[3 * 8 + 4]);
        }

        [Fact]
        public void Settings_ResolutionIsSaved_FullscreenToggles_BackReturns()
        {
            // Pages[1] is the settings page that this click opens. The right arrows change a
            // setting up and the left arrows change it back, and each change is written to the
            // settings file at once.
            Click(Settings);
            var page = Menu.Pages[1];
            Click(page.ButtonsRight[0]);
            Assert.Equal(1, Game1.selectedResolution);
            Assert.Contains("resolution=1", File.ReadAllLines(MiningSession.Settings));
            Click(page.ButtonsLeft[0]);
            Assert.Equal(0, Game1.selectedResolution);
            Click(page.ButtonsRight[1]);
            Assert.True(Game1.FullScreenEnabled);
            Assert.True(Game1.graphics.IsFullScreen);
            Gamesettings.ToggleFullscreen(1); // the other arrow does the same; the window has changed under the pointer
            Assert.False(Game1.FullScreenEnabled);
            Assert.Contains("fullscreen=false", File.ReadAllLines(MiningSession.Settings));
            // "Buttons" is the page's list of other buttons; its first entry takes the menu back
            // to page 0.
            Click(Get<System.Collections.Generic.List<Button>>(page, "Buttons")[0]);
            Assert.Equal(0, Static<int>(typeof(Menu), "currentmenupage"));
        }

        /// <summary>
        /// Quit can only be checked with a real process, because it ends the program. The test
        /// waits up to 100 × 100 ms for a window whose title is exactly "Mining". It then moves the
        /// pointer to the Quit button in that window's coordinates and sends a press and a release
        /// with pauses between them. The program must exit within 10 s with code 0.
        /// </summary>
        [Fact]
        public void Quit_EndsTheProgram()
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Mining.dll")) { RedirectStandardOutput = true };
            using var program = Process.Start(start);
            string window = "";
            for (int i = 0; i < 100 && window == ""; i++)
            {
                System.Threading.Thread.Sleep(100);
                // xdotool prints nothing when no window matches, so the first line stays empty and
                // the loop keeps polling.
                window = Run("xdotool search --name ^Mining$").Split('\n')[0];
            }
            Assert.NotEqual("", window);
            // The one-second pause gives the menu time to be drawn and to accept input before the
            // click.
            System.Threading.Thread.Sleep(1000);
            Run($"xdotool mousemove --window {window} {Quit.X} {Quit.Y}");
            System.Threading.Thread.Sleep(300);
            Run("xdotool mousedown 1");
            System.Threading.Thread.Sleep(200);
            Run("xdotool mouseup 1");
            Assert.True(program.WaitForExit(10000));
            Assert.Equal(0, program.ExitCode);
        }

        /// <summary>
        /// Splits the command at the first space into the program and a single argument string. It
        /// reads all of the output before waiting for exit, so a full output pipe cannot block the
        /// child process while the test waits on it.
        /// </summary>
        static string Run(string command)
        {
            var parts = command.Split(' ', 2);
            using var p = Process.Start(new ProcessStartInfo(parts[0], parts[1]) { RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            return output;
        }

        /// <summary>
        /// Thrust to the right for 30 frames must carry the vehicle more than 50 px. Thrust upward
        /// must lift it more than 50 px. Gravity must then return it to its starting height within
        /// 2 px, and flying must have used fuel.
        /// </summary>
        [Fact]
        public void Driving_SidewaysThrustAndGravity()
        {
            Start();
            var at = Player.Hitbox.Location;
            HoldFor(Keys.Right, 30);
            Assert.True(Player.Hitbox.X > at.X + 50);
            HoldFor(Keys.Up, 30);
            var top = Player.Hitbox.Y;
            Assert.True(top < at.Y - 50);
            Frames(game, 120);
            Assert.InRange(Player.Hitbox.Y, at.Y - 2, at.Y + 2);
            Assert.True(Player.stats.currentFuel < Player.stats.maxFuel);
            // Climbing under a block stops flush against it, with no bounce back down.
            for (int x = Player.Hitbox.Left / 100; x <= Player.Hitbox.Right / 100; x++)
                World.WorldMap[x][zeroline - 2] = new Soil(new Rectangle(x * 100, (zeroline - 2) * 100, 100, 100));
            Hold(Keys.Up);
            // Top may only stay the same or shrink from frame to frame, so any bounce back down
            // fails the test. It must end flush at (4 - 1) × 100 = 300, the bottom edge of the
            // block row that spans 200 to 300.
            for (int i = 0, last = Player.Hitbox.Top; i < 40; i++, last = Player.Hitbox.Top)
            {
                Frames(game, 1);
                Assert.True(Player.Hitbox.Top <= last);
            }
            Assert.Equal((zeroline - 1) * 100, Player.Hitbox.Top);
            // Releases Up so that the held key does not leak into the constructor of the next
            // test.
            Hold();
        }

        [Fact]
        public void Drilling_DownAndSideways_OreGoesIntoTheInventory()
        {
            Start();
            // The cell under the vehicle's centre. It gets soil holding coal, and the cell below
            // it gets plain soil, so after drilling the vehicle falls one row and lands on solid
            // ground.
            var below = World.GetBlock(new Vector2(Player.Hitbox.Center.X, Player.Hitbox.Center.Y)) + new Point(0, 1);
            foreach (var cell in new[] { below, below + new Point(0, 1) })
                World.WorldMap[cell.X][cell.Y] = new Soil(new Rectangle(cell.X * 100, cell.Y * 100, 100, 100), cell == below ? new Resource(Resource.Type.coal) : null);
            // Drilling down for 42 frames must remove the coal block and add coal to the
            // inventory.
            HoldFor(Keys.Down, 42);
            Assert.Null(World.WorldMap[below.X][below.Y]);
            Assert.Contains(Player.inventory.resources, r => r.cResource == Resource.Type.coal);
            Frames(game, 60); // falls into the hole
            var right = World.GetBlock(new Vector2(Player.Hitbox.Center.X, Player.Hitbox.Center.Y)) + new Point(1, 0);
            // The cell to the right of the vehicle must be in the drilled row, which proves the
            // vehicle dropped into the hole before it drills sideways.
            Assert.Equal(below.Y, right.Y);
            World.WorldMap[right.X][right.Y] = new Soil(new Rectangle(right.X * 100, right.Y * 100, 100, 100));
            HoldFor(Keys.Right, 60);
            Assert.Null(World.WorldMap[right.X][right.Y]);
        }

        /// <summary>
        /// Down held for only 5 frames and then released must leave no drill timer running.
        /// </summary>
        [Fact]
        public void QuickRelease_CancelsTheDrill()
        {
            Start();
            HoldFor(Keys.Down, 5);
            Frames(game, 1);
            Assert.Null(ControlManager.monitorTimer);
        }

        /// <summary>
        /// Dropped from y 100 onto the ground near y 300, the vehicle takes damage. A second drop
        /// with the shield on costs no health and uses up the shield.
        /// </summary>
        [Fact]
        public void HardLanding_DamagesTheHull_UnlessShielded()
        {
            Start();
            Teleport(200, 100);
            Frames(game, 60);
            int health = Player.stats.currentHealth;
            Assert.True(health < Player.stats.maxHealth);
            Player.stats.shield = true;
            Teleport(200, 100);
            Frames(game, 60);
            Assert.Equal(health, Player.stats.currentHealth);
            Assert.False(Player.stats.shield);
        }

        [Fact]
        public void ShopHint_ReadsPressIToEnter()
        {
            Start();
            // The shop field sits in column 7, one row above the ground.
            var field = (InteractiveField)World.WorldMap[7][zeroline - 1];
            Assert.Equal("Press I to enter the workshop!", Get<string>(Get<Text_Element>(Get<Hint>(field, "OptionalHint"), "HintVisual"), "baseText"));
            // A word longer than a line is split instead of wrapping forever.
            var visual = Get<Text_Element>(Get<Hint>(field, "OptionalHint"), "HintVisual");
            // The text change runs on another task with a 5-second limit, so a wrap that never
            // ends fails the test instead of hanging the run.
            Assert.True(System.Threading.Tasks.Task.Run(() => visual.AlterText("Press I to enter the gasstationworkshopmineralstore!", Color.Black, true, true, true)).Wait(5000));
            Get<Hint>(field, "OptionalHint").disabled = true;
            Teleport(710, 340);
            Frames(game, 2);
            HoldFor(Keys.I, 2);
            Assert.False(Menu.InStore_);
        }

        /// <summary>
        /// The workshop at column 7 repairs to full health from 20 and leaves a balance of 2000 −
        /// 180 = 1820. The gas station at column 14 refills the tank.
        /// </summary>
        [Fact]
        public void Workshop_RepairsAndGasStation_Refills()
        {
            Start();
            Player.stats.currentHealth = 20;
            Player.stats.currentFuel = 40;
            OpenStore(7);
            Click(StoreButton);
            Assert.Equal(Player.stats.maxHealth, Player.stats.currentHealth);
            Assert.Equal(2000 - 30 * 6, StoreUI.Balance);
            CloseStore();
            // A balance of 1300 leaves 1300 − 180 = 1120 after the refill. That is below the big
            // can's price of 1200, so the first buy button must fail and the last one must
            // succeed.
            StoreUI.Balance = 1300;
            OpenStore(14);
            Click(StoreButton);
            Assert.Equal(Player.stats.maxFuel, Player.stats.currentFuel);
            Assert.Equal(1300 - 60 * 3, StoreUI.Balance);
            var buy = Static<System.Collections.Generic.List<Button>>(typeof(StoreUI), "ButtonBuy");
            Click(buy.First()); // the big can (1200$) is out of reach after the refill
            Assert.Empty(Player.inventory.consumableItems);
            Click(buy.Last());
            Assert.Single(Player.inventory.consumableItems);
            CloseStore();
            // After the store closes, the game must be running again.
            Assert.False(Game1.Paused);
        }

        [Fact]
        public void MineralStore_BuysTheOre()
        {
            Start();
            Player.inventory.AddResource(new Resource(Resource.Type.iron));
            Player.inventory.AddResource(new Resource(Resource.Type.coal));
            // Selling at the mineral store must add exactly the inventory's total value to the
            // starting 2000 and empty the resource list.
            int value = Player.inventory.GetTotalValue();
            Assert.True(value > 0);
            OpenStore(21);
            Click(StoreButton);
            Assert.Equal(2000 + value, StoreUI.Balance);
            Assert.Empty(Player.inventory.resources);
            CloseStore();
            // Opened again, as in a program that has opened no store with buy rows yet.
            typeof(StoreUI).GetField("types", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            OpenStore(21);
            CloseStore();
        }

        [Fact]
        public void GadgetStore_UpgradesTheTank_NotPastTheLastLevel()
        {
            Start();
            // The balance is raised far enough that no upgrade can fail for lack of money.
            StoreUI.Balance = 100000;
            OpenStore(28);
            Click(StoreButton);
            // The first click at the gadget store (column 28) raises the tank to level 1 and
            // maxFuel to 150.
            Assert.Equal(1, Player.stats.GetUpgradeLevel(Upgrades.VehiclePart.Tank));
            Assert.Equal(150, Player.stats.maxFuel);
            for (int i = 0; i < 2; i++)
            {
                // A button accepts a new click only after its click effect has ended, so the test
                // waits 60 frames between clicks.
                Frames(game, 60); // the click effect ends
                Click(StoreButton);
            }
            // Three clicks in all are expected to reach the last level, Upgrades.maxupgrade - 1.
            Assert.Equal(Upgrades.maxupgrade - 1, Player.stats.GetUpgradeLevel(Upgrades.VehiclePart.Tank));
            int balance = StoreUI.Balance;
            Frames(game, 60);
            // At the last level the click must leave the balance unchanged.
            Click(StoreButton); // at the last level the button is disabled
            Assert.Equal(balance, StoreUI.Balance);
            CloseStore();
        }

        [Fact]
        public void Consumables_QWEAndPriority()
        {
            Start();
            var stats = Player.stats;
            // Stocks a small and two big fuel cans, a small repair tool and a shield. The W
            // presses below use them in a set order: a big can, then the small can after P changes
            // the priority, then the last big can.
            foreach (var item in new[] { Consumables.Consumable.smallfuelcan, Consumables.Consumable.bigfuelcan, Consumables.Consumable.bigfuelcan, Consumables.Consumable.smallrepairtool, Consumables.Consumable.shield })
                Player.inventory.AddConsumable(Consumables.newItem(item));
            stats.currentFuel = 10;
            HoldFor(Keys.W, 2);
            Assert.InRange(stats.currentFuel, 49, 50); // the strongest can first
            // Using a can puts the fuel can slot of AbilityMonitor.ActiveAbilities into use; that
            // slot is indexed by the consumable type.
            Assert.NotNull(AbilityMonitor.ActiveAbilities[(int)Consumables.ConsumableTypes.fuelcan]);
            // P changes which can is used first; after it, W takes the weakest can instead of the
            // strongest.
            HoldFor(Keys.P, 2);
            stats.currentFuel = 10;
            HoldFor(Keys.W, 2);
            Assert.InRange(stats.currentFuel, 19, 20); // now the weakest
            stats.currentHealth = 10;
            HoldFor(Keys.Q, 2);
            // About 130 frames of healing from 10 health must land between 15 and 25.
            Frames(game, 130);
            Assert.InRange(stats.currentHealth, 15, 25); // 5 hp a second
            HoldFor(Keys.E, 2);
            Assert.True(stats.shield);
            // The last can is used, and a new one comes while its slot still fades out.
            HoldFor(Keys.W, 2);
            var can = Consumables.newItem(Consumables.Consumable.mediumfuelcan);
            Player.inventory.AddConsumable(can);
            Frames(game, 60);
            // The can added while the empty slot fades out must become the slot's active item.
            Assert.Same(can, AbilityMonitor.ActiveAbilities[(int)Consumables.ConsumableTypes.fuelcan]);
        }

        [Fact]
        public void OutOfFuel_GameOver_EscapeReturnsToTheMenu()
        {
            Start();
            // With the tank empty, one press of a movement key ends the game.
            Player.stats.currentFuel = 0;
            HoldFor(Keys.Right, 2);
            Frames(game, 2);
            Assert.True(Game1.GameOver);
            Frames(game, 30);
            // Escape on the game-over screen unloads the game and goes to the main menu; the 30
            // frames before it let the game-over screen show first.
            HoldFor(Keys.Escape, 2);
            Assert.True(Menu.InMainMenu_);
            Assert.False(Game1.GameLoaded);
        }

        [Fact]
        public void Escape_PausesTheGame_ResumeContinues()
        {
            Start();
            // The first Escape opens the in-game menu and pauses the game, so holding Right must
            // not move the vehicle.
            HoldFor(Keys.Escape, 2);
            Assert.True(Menu.InGameMenu_);
            Assert.True(Game1.Paused);
            var at = Player.Hitbox.Location;
            HoldFor(Keys.Right, 20);
            Assert.Equal(at, Player.Hitbox.Location);
            // A second Escape closes the menu. A third opens it again so that its Resume button
            // can be clicked.
            HoldFor(Keys.Escape, 2);
            Assert.False(Game1.Paused);
            HoldFor(Keys.Escape, 2);
            Click(new Point(150, 150)); // Resume
            Assert.False(Menu.InGameMenu_);
            Assert.False(Game1.Paused);
        }

        /// <summary>
        /// Changes the position, inventory, a cargo upgrade, health, balance and one map cell. It
        /// saves through the pause menu, goes back to the main menu, reloads, and checks each
        /// value.
        /// </summary>
        [Fact]
        public void Save_MainMenu_ResumeRestoresTheGame()
        {
            Start();
            HoldFor(Keys.Right, 20);
            Frames(game, 60);
            Player.inventory.AddResource(new Resource(Resource.Type.iron));
            Player.inventory.AddConsumable(Consumables.newItem(Consumables.Consumable.mediumfuelcan));
            Player.stats.Upgrade(Upgrades.VehiclePart.Cargo);
            Player.stats.currentHealth = 33;
            StoreUI.Balance = 1234;
            // The emptied cell must still be empty after loading, so changes to the map are part
            // of the save.
            World.WorldMap[10][zeroline + 2] = null;
            var at = Player.Hitbox.Location;
            // Fuel is compared to 3 decimal places after loading.
            double fuel = Player.stats.currentFuel;
            HoldFor(Keys.Escape, 2);
            Click(new Point(150, 240)); // Save
            Assert.True(File.Exists(MiningSession.Save));
            Assert.True(Game1.Saved);
            Click(new Point(150, 330)); // Main menu
            Assert.True(Menu.InMainMenu_);
            Assert.False(Game1.GameLoaded);

            game.LoadGame(); // the main menu's Resume, enabled at the next start
            Assert.Equal(1234, StoreUI.Balance);
            Assert.Equal(33, Player.stats.currentHealth);
            Assert.Equal(fuel, Player.stats.currentFuel, 3);
            Assert.Equal(at, Player.Hitbox.Location);
            Assert.Equal(1, Player.stats.GetUpgradeLevel(Upgrades.VehiclePart.Cargo));
            // After one cargo upgrade the inventory size is expected to be 15.
            Assert.Equal(15, Player.inventory.inventorySize);
            Assert.Null(World.WorldMap[10][zeroline + 2]);
            Assert.Single(Player.inventory.resources, r => r.cResource == Resource.Type.iron);
            Player.stats.currentFuel = 10;
            HoldFor(Keys.W, 2);
            Assert.True(Player.stats.currentFuel > 25); // the loaded fuel can works
        }
    }
}
