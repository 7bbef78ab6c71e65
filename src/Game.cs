/*
 * Runs an SFML platformer: it opens a 1920×1080 window, loads assets, builds the level, boss,
 * player, enemies and HUD, then loops over events, update and draw until the window closes. Most
 * objects live in one ordered list that is updated and drawn in sequence, so list position decides
 * draw order, and the HUD is kept last so it draws on top. Each frame first sets the player's
 * movement flags from platform contacts, then updates the objects, then resolves collisions,
 * removes dead enemies and advances input state. Restarting rebuilds the boss, enemies and player
 * in place and reuses the level and HUD.
 */
using System;
using SFML.Graphics;
using SFML.Window;
using SFML.System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BasicsGameDev;

namespace PELVENOR
{
    public class Game
    {   
        private RenderWindow window;
        private VideoMode mode;
        private View view;
        private Player player;
        private Level level;
        /// <summary>
        /// Ordered list of everything updated and drawn each frame; later entries draw over earlier
        /// ones, which is why the level is added first and the HUD is moved to the end.
        /// </summary>
        private List<GameObject> gameObjects = new List<GameObject>();
        private Background background = new Background();
        /// <summary>
        /// Every spawned enemy, cyborgs included; used for contact damage and stomps, and replaced
        /// with a new list on each spawn.
        /// </summary>
        private List<Enemy> enemies;
        /// <summary>
        /// Subset of the enemies that also get chase detection and per-frame platform movement
        /// flags; replaced together with the enemies list.
        /// </summary>
        private List<Enemy_Cyborg> cyborgs;
        /// <summary>
        /// Switches built in SpawnBoss and handed to the boss; they are not in the game object
        /// list, so this class only tests them for player contact.
        /// </summary>
        private List<Switch> switches;
        private HUD hud;
        private ChotGPT boss;
        /// <summary>
        /// True until the HUD reports its intro finished; while true the player is kept out of the
        /// object list and the camera stays on the boss.
        /// </summary>
        private bool introActive = true;

        public Game()
        {   
            mode = new VideoMode(1920, 1080);
            window = new RenderWindow(mode, "Jumpmaster - Jamie Doe - Game Studio - PELVENOR");
            // Centres the view on the middle of the video mode, (960, 540), and sizes it to the
            // window.
            view = new View(new Vector2f(mode.Width / 2, mode.Height / 2), (Vector2f)window.Size);
            window.Closed += OnWindowClosed;
            window.Resized += OnResizeWindow;
            DebugDraw.ActiveWindow = window;
        }

        private void OnResizeWindow(object? sender, SizeEventArgs e)
        {
        }

        private void OnWindowClosed(object? sender, EventArgs e)
        {
            window.Close();
        }

        private void HandleEvents()
        {
            window.DispatchEvents();
        }

        public void Run()
        {
            Initialize();

            Clock clock = new Clock();
            while (window.IsOpen)
            {
                // Restart returns the time since the previous restart, so each frame's delta is
                // the duration of the frame before it; the first frame measures from the clock's
                // creation.
                float deltaTime = clock.Restart().AsSeconds();

                HandleEvents();
                Update(deltaTime);
                Draw();
            }
        }

        private void Initialize()
        {
            // Input must be bound to the window before anything reads key state in Update.
            InputManager.Instance.Initialize(window);

            // Assets are loaded before the background layers and the level are built, because
            // those steps refer to textures by the keys registered here.
            LoadAssets();

            window.SetView(view);  
            window.SetFramerateLimit(240);

            // Each layer takes a texture key loaded in LoadAssets, a factor, a scale and a start
            // position; the first four start four window widths left of the view centre.
            background.AddLayer("background_back", 0.8f, new Vector2f(7f, 7f), new Vector2f(view.Center.X - window.Size.X * 4, -1300));
            background.AddLayer("background_middle", 0.6f, new Vector2f(7f, 7f), new Vector2f(view.Center.X - window.Size.X * 4, -600));
            background.AddLayer("background_front", 0.2f, new Vector2f(7f, 7f), new Vector2f(view.Center.X - window.Size.X * 4, -1000));
            background.AddLayer("background_ground", 0.000000001f, new Vector2f(7f, 7f), new Vector2f(view.Center.X - window.Size.X * 4, 40));
            background.AddLayer("background_base", 0f, new Vector2f(1f, 1f), new Vector2f(25460f, -3660));
            background.Initialize(window);

            Dictionary<string, Tileset> tilesets = new Dictionary<string, Tileset>();

            // One flag per tile in the 10 × 8 grid passed below (80 entries); the list order must
            // stay in step with the tile image.
            bool[] floorWallSolidIndexes = {
                false, false, false, false, false, false,   true,       true,   true,   true, 
                false, false, false, false, false, false,   true,      false,  false,   true, 
                 true,  true,  true,  true, false, false,   true,      false,  false,   true, 
                false, false, false, false, false, false,   true,      false,  false,   true, 
                false, false, false, false, false, false,   true,      false,  false,   true, 
                false, false, false, false, false, false,   true,      false,  false,   true, 
                false, false, false, false, false, false,   true,      false,  false,   true, 
                false, false, false, false, false, false,  false,      false,  false,  false
                };

            // Tilesets are keyed by the CSV path they belong to, so the level reader can pair each
            // map layer with its tile image and flags.
            tilesets.Add("./Assets/Map/Map1_Floor_Walls.csv", new Tileset(
                "floors_walls",
                "./Assets/Map/Tiles/floor_walls.png",
                10,
                8,
                floorWallSolidIndexes,
                new Vector2f(2.5f,2.5f)
            ));
            

            // 55 entries, one per tile of the 11 × 5 grid passed below.
            bool[] platformSolidIndexes = {
                false, false, true,  true,  true,  true,  true,  true,  true,  true,  true,
                true,  true,  true,  false, true,  true,  false, true,  true,  false, true,
                true,  true,  true,  true,  true,  true,  true,  true,  true,  true,  true,
                true,  true,  false, false, false, false, false, false, false, false, false,
                true,  true,  false, false, false, false, false, false, false, false, false
                };

            tilesets.Add("./Assets/Map/Map1_Platform.csv", new Tileset(
                "platforms",
                "./Assets/Map/Tiles/platform.png",
                11,
                5,
                platformSolidIndexes,
                new Vector2f(2.5f, 2.5f)
            ));

            // 176 entries for the 11 × 16 decor grid, all false, so no decor tile is solid.
            bool[] decorSolidIndexes = Enumerable.Repeat(false, 176).ToArray();

            tilesets.Add("./Assets/Map/Map1_Decor.csv", new Tileset(
                "decor",
                "./Assets/Map/Tiles/decor.png",
                11,
                16,
                decorSolidIndexes,
                new Vector2f(2.5f, 2.5f)
            ));

            // Extra colliders are handed to the level reader together with the tile data.
            Collider[] extraColliders = new Collider[2];
            extraColliders[0] = new Collider( new FloatRect(12450, -60, 360, 80));
            extraColliders[1] = new Collider( new FloatRect(24580, -3460, 800, 120));

            // The level is added to the object list first, so it is updated and drawn before
            // everything else.
            level = LevelFileReader.ReadLevelFromFile(tilesets, view, new Vector2f(-1500, -3900), extraColliders);
            gameObjects.Add(level);

            // The boss is spawned before the player, and the player is taken straight back out of
            // the object list so it is neither updated nor drawn during the intro; Update inserts
            // it when the intro ends.
            SpawnBoss();
            SpawnPlayer();
            gameObjects.Remove(player);

            // Enemies
            SpawnEnemies();

            hud = new HUD(view);
            hud.Initialize();
            gameObjects.Add(hud);
        }

        private void Update(float deltaTime)
        {
            // Holds the start-of-frame position; after all updates it becomes the frame's movement
            // delta, which drives the background.
            Vector2f PrePlayerPos = player.Position;
            
            if (introActive)
            {
                // Runs once, on the first frame the HUD reports the intro finished: the player is
                // inserted just before the HUD so the HUD still draws on top, and the looping
                // background music starts.
                if(hud.introActive == false)
                {
                    introActive = false;
                    gameObjects.Insert(gameObjects.IndexOf(hud), player);
                    AssetManager.Instance.music["background"].Play();
                }

                
                // During the intro the camera follows the boss, 100 pixels above its position.
                view.Center = boss.Position - new Vector2f(0, 100);
                window.SetView(view);
            }
            else
            {
                if (boss.defeated)
                    hud.ShowWinText();

                // After a loss (no lives left) or a win, the score stops counting and Enter
                // restarts; RestartGame runs before the object loop below, so the list is not
                // changed while it is being enumerated.
                if (player.lives <= 0 || boss.defeated)
                {
                    hud.countScore = false;

                    if (InputManager.Instance.GetKeyDown(Keyboard.Key.Enter))
                    {
                        RestartGame();
                    }
                }

                // Y grows downward, so reaching 200 or more means the player fell below the level;
                // this costs a respawn and plays the death sound.
                if (player.Position.Y >= 200)
                {
                    AssetManager.Instance.sounds["Death"].Play();
                    player.Respawn(true);
                }
                UpdateView();
            }

            // Movement flags are set from platform contacts before any object updates, so the
            // player and cyborgs move this frame with up-to-date blocking.
            PlayerMovementRestriction();
            // Nothing may add to or remove from the object list inside this loop, because changing
            // a List during foreach throws; dead enemies are therefore removed afterwards.
            foreach (GameObject gameObject in gameObjects)
            {
                if (gameObject is Enemy_Cyborg)
                    EnemyMovementRestriction((Enemy_Cyborg)gameObject);
                gameObject.Update(deltaTime);
            }
            CollisionDetection();
            RemoveDeadEnemies();
            hud.SetLives(player.lives);

            // Example: a start at (100, -80) and an end at (104, -80) give a delta of (4, 0),
            // which is passed to the background.
            PrePlayerPos = player.Position - PrePlayerPos;
            background.Update(PrePlayerPos);

            // Input state advances only after every key query of this frame, including the Enter
            // check above.
            InputManager.Instance.Update(deltaTime);
        }

        private void Draw()
        {
            // Background layers are drawn right after clearing, so every game object draws over
            // them.
            window.Clear(new Color(0, 0, 60));
            background.Draw(window);
            foreach (GameObject gameObject in gameObjects)
            {
                gameObject.Draw(window);
            }


            window.Display();
        }


        // manual update of the camera view (bigger than the default view)
        public void UpdateView()
        {
            // Horizontal dead zone of 50 pixels: with the player at X 500 and the centre at 420
            // the gap is 80, so the centre moves to 450 and the player sits exactly at the zone's
            // edge.
            if (player.Position.X - view.Center.X > 50)
            {
                view.Center = new Vector2f(player.Position.X - 50, view.Center.Y);
            }
            if (player.Position.X - view.Center.X < -50)
            {
                view.Center = new Vector2f(player.Position.X + 50, view.Center.Y);
            }
            // Vertically the centre tracks a point 100 pixels above the player, with the same
            // 50-pixel dead zone: player Y 0 and centre Y -200 give 0 + 200 - 100 = 100 > 50, so
            // the centre becomes -150.
            if (player.Position.Y - view.Center.Y - 100 > 50)
            {
                view.Center = new Vector2f(view.Center.X, (player.Position.Y - 100) - 50);
            }
            if (player.Position.Y - view.Center.Y - 100 < -50)
            {
                view.Center = new Vector2f(view.Center.X, (player.Position.Y - 100) + 50);
            }
            window.SetView(view);
        }

        
        /// <summary>
        /// Only cyborgs from the object list come here; an enemy whose collider bounds are still
        /// the default empty rectangle is skipped and keeps its previous flags.
        /// </summary>
        private void EnemyMovementRestriction(Enemy enemy)
        {
            if (enemy.collider.bounds != default)
            {
                // All four flags are reset to true each call and then cleared by any blocking
                // platform, so a side freed this frame is unblocked again.
                enemy.left = true;
                enemy.right = true;
                enemy.up = true;
                enemy.down = true;
                foreach (var platform in level.platforms)
                {
                    // The platform rectangle is raised 2 pixels at the top with the same bottom
                    // edge, so an enemy resting just on top still counts as touching.
                    FloatRect platformBounds = new FloatRect(platform.collider.bounds.Left, platform.collider.bounds.Top - 2, platform.collider.bounds.Width, platform.collider.bounds.Height + 2);
                    if (platformBounds.Intersects(enemy.collider.bounds))
                    {
                        // The enemy is standing when its bottom edge lies inside the widened
                        // platform span; if the real overlap is under 10 pixels deep it is lifted
                        // 1 pixel, stopping it from sinking further into the platform.
                        if (platformBounds.Top < enemy.collider.bounds.Top + enemy.collider.bounds.Height && platformBounds.Top + platformBounds.Height > enemy.collider.bounds.Top + enemy.collider.bounds.Height)
                        {
                            enemy.down = false;

                            FloatRect overlap;
                            if (enemy.collider.Intersects(platform.collider, out overlap) && overlap.Height < 10)
                            enemy.Position = new Vector2f(enemy.Position.X, enemy.Position.Y - 1);
                        }
                    }

                    
                    if (platform.collider.Intersects(enemy.collider))
                    {
                        if (platform.collider.bounds.Top - platform.collider.bounds.Height < enemy.collider.bounds.Top && platform.collider.bounds.Top - platform.collider.bounds.Height > enemy.collider.bounds.Top - enemy.collider.bounds.Height)
                        {
                            enemy.up = false;
                        }
                        // Blocks moving right when the platform's left edge lies inside the enemy
                        // and the platform reaches past its right edge: enemy 100–140 against
                        // platform 130–330 gives 130 < 140 and 330 > 140, so right is false.
                        if (platform.collider.bounds.Left < enemy.collider.bounds.Left + enemy.collider.bounds.Width && platform.collider.bounds.Left + platform.collider.bounds.Width > enemy.collider.bounds.Left + enemy.collider.bounds.Width)
                        {
                            enemy.right = false;
                        }
                        // The mirror case: the platform's right edge lies inside the enemy, so the
                        // platform sticks out on the enemy's left and blocks that side.
                        if (platform.collider.bounds.Left + platform.collider.bounds.Width > enemy.collider.bounds.Left && platform.collider.bounds.Left + platform.collider.bounds.Width < enemy.collider.bounds.Left + enemy.collider.bounds.Width)
                        {
                            enemy.left = false;
                        }
                    }

                }
            }
        }

        
        /// <summary>
        /// Same contact rules as for the cyborgs, applied every frame with no default-bounds check
        /// and with no nudge upward.
        /// </summary>
        private void PlayerMovementRestriction()
        {
            player.left = true;
            player.right = true;
            player.up = true;
            player.down = true;
            foreach (var platform in level.platforms)
            {
                // Unlike the enemy version, this widened rectangle grows 1 pixel above and 1 pixel
                // below the platform, so contact is sensed on both faces.
                FloatRect platformBounds = new FloatRect(platform.collider.bounds.Left, platform.collider.bounds.Top - 1, platform.collider.bounds.Width, platform.collider.bounds.Height + 2);
                if (platformBounds.Intersects(player.collider.bounds))
                {
                    if (platformBounds.Top < player.collider.bounds.Top + player.collider.bounds.Height && platformBounds.Top + platformBounds.Height > player.collider.bounds.Top + player.collider.bounds.Height)
                    {

                        player.down = false;
                    }
                }


                if (platform.collider.Intersects(player.collider))
                {
                    if (platform.collider.bounds.Top - platform.collider.bounds.Height < player.collider.bounds.Top && platform.collider.bounds.Top - platform.collider.bounds.Height > player.collider.bounds.Top - player.collider.bounds.Height)
                    {
                        player.up = false;
                    }
                    if (platform.collider.bounds.Left < player.collider.bounds.Left + player.collider.bounds.Width && platform.collider.bounds.Left + platform.collider.bounds.Width > player.collider.bounds.Left + player.collider.bounds.Width)
                    {
                        player.right = false;
                    }
                    if (platform.collider.bounds.Left + platform.collider.bounds.Width > player.collider.bounds.Left && platform.collider.bounds.Left + platform.collider.bounds.Width < player.collider.bounds.Left + player.collider.bounds.Width)
                    {
                        player.left = false;
                    }
                }

            }
        }


        // Enemy Platform Collision
        private void CollisionDetection()
        {
            foreach (Platform platform in level.platforms)
            {
                FloatRect overlap;

                // Each platform overlap is passed to the player separately, so one frame may apply
                // several corrections.
                if (player.collider.Intersects(platform.collider, out overlap))
                {
                    player.ResolveCollision(overlap);
                }
            }

            foreach (Enemy enemy in enemies)
            {
                // Once the boss is defeated, enemy contact has no effect at all.
                if (!boss.defeated && enemy.collider.Intersects(player.collider))
                {
                    // A contact counts as a stomp only when the player's bottom edge is less than
                    // 5 pixels below the enemy's top edge; it kills the enemy and costs nothing. Any
                    // deeper overlap is treated as a side hit.
                    if (player.collider.bounds.Top + player.collider.bounds.Height - enemy.collider.bounds.Top < 5)
                    {
                        AssetManager.Instance.sounds["Kill"].Play();
                        enemy.Die();
                    }
                    else
                    {
                        AssetManager.Instance.sounds["Hit"].Play();
                        player.Hurt(enemy.collider.bounds);
                        enemy.Attack(player.collider.bounds);
                    }
                };
            }

            // Chasing is recomputed every frame from the chase area, so a cyborg stops chasing on
            // the first frame the player is outside it; while chasing it gets the player's current
            // position.
            foreach (Enemy_Cyborg cyborg in cyborgs)
            {
                if (cyborg.chaseCollider.Intersects(player.collider))
                {
                    cyborg.isChasing = true;
                    cyborg.playerPosition = player.Position;
                }
                else
                    cyborg.isChasing = false;
            }

            foreach (Switch switchi in switches)
            {
                // Collision is called on every frame the player overlaps a switch, not only on
                // first contact.
                if (switchi.collider.Intersects(player.collider))
                    switchi.Collision();
            }

            // A touched checkpoint moves the respawn point to its top-left corner; when several
            // overlap, the last one in the list wins.
            foreach (Collider checkpoint in level.checkPoints)
            {
                if (checkpoint.Intersects(player.collider))
                    player.spawn = new Vector2f(checkpoint.bounds.Left, checkpoint.bounds.Top);
            }
        }

        private void RemoveDeadEnemies()
        {
            // Dead enemies are taken out of both the object list and the enemy list, outside the
            // update loop.
            for (int i = 0; i < enemies.Count; i++)
            {
                if (!enemies[i].isAlive)
                {
                    gameObjects.Remove(enemies[i]);
                    // Decrementing i re-checks the index that the next element shifted into: with
                    // [A dead, B dead, C], removing A makes i -1, then 0, so B is still examined.
                    enemies.RemoveAt(i--);
                    
                }
            }
        }


        private void RestartGame()
        {
            AssetManager.Instance.music["background"].Play();

            // The reset is told whether the boss was defeated, read before the boss is replaced
            // below.
            hud.ResetScore(boss.defeated);
            hud.HideWinText();

            // The old boss is removed before SpawnBoss replaces the field; the new boss and a
            // fresh switch list are appended to the end of the object list.
            gameObjects.Remove(boss);
            SpawnBoss();

            // Old enemies must be removed from the object list before SpawnEnemies swaps in new
            // lists, because afterwards nothing refers to the old ones.
            foreach (Enemy enemy in enemies)
                gameObjects.Remove(enemy);
            SpawnEnemies();

            gameObjects.Remove(player);
            // The intro flag is not reset, so the new player goes straight into the object list
            // instead of waiting for an intro.
            SpawnPlayer();

            // Moving the HUD to the end puts it after the newly appended boss, enemies and player,
            // so it again draws on top of them.
            gameObjects.Remove(hud);
            gameObjects.Add(hud);

            hud.countScore = true;
        }

        private void SpawnEnemies()
        {   
            cyborgs = new List<Enemy_Cyborg>();
            enemies = new List<Enemy>();

            Vector2f[] cyborgPos = {
                new Vector2f(5220, -30),
                new Vector2f(14500, -3340),
                new Vector2f(10800, -140),
                new Vector2f(13460, 140),
                new Vector2f(23780, -3580),
                new Vector2f(26660, -3100),
                new Vector2f(26620, -1580),
                new Vector2f(26380, -60),
                new Vector2f(28700, -60),
            };
            

            // Each cyborg joins both the enemy list, so stomps and hits apply to it, and the
            // cyborg list, so it also gets chase and movement checks.
            foreach (Vector2f pos in cyborgPos)
            {   
                Enemy_Cyborg cyborg = new Enemy_Cyborg(pos, level.platforms);
                enemies.Add(cyborg);
                gameObjects.Add(cyborg);
                cyborg.Initialize();
                cyborgs.Add(cyborg);
            }

            // Each row holds seven values: start x and y, a lower and an upper bound point, and an
            // enemy type; in every row the three y values are equal, and the types are 1 to 6,
            // matching the texture prefixes loaded in LoadAssets.
            int[] npc_attributes = {
                2500, -25, 2000, -25, 3500, -25, 1,
                3500, -25, 2000, -25, 3500, -25, 3,
                4000, -25, 3700, -25, 4500, -25, 2,
                8000, -25, 7420, -25, 8020, -25, 5,
                7500, -25, 7420, -25, 8020, -25, 6,
                8600, -105, 8540, -105, 8660, -105, 1,
                9500, 125, 9460, 125, 9580, 125, 2,
                10500, -105, 10100, -105, 10940, -105, 3,
                13500, 170, 12820, 170, 14740, 170, 4,
                14000, 170, 12820, 170, 14740, 170, 2,
                14500, 170, 12820, 170, 14740, 170, 6,
                12850, 170, 12820, 170, 14740, 170, 1,
                17000, -710, 16900, -710, 18300, -710, 4,
                18000, -710, 16900, -710, 18300, -710, 2,
                24060, -3390, 23260, -3390, 24960, -3390, 1,
                27000, -3230, 26860, -3230, 27220, -3230, 2,
                26500, -2585, 26300, -2585, 26900, -2585, 3,
                26000, -1870, 25700, -1870, 26300, -1870, 4,
                27700, -750, 27020, -750, 27800, -750, 5,
                27100, -750, 27020, -750, 27780, -750, 6,
                27000, -590, 26620, -590, 27060, -590, 1,
                26000, -30, 25460, -30, 26540, -30, 2,
                26500, -30, 25460, -30, 26540, -30, 3,
                27500, -30, 27460, -30, 27980, -30, 4
            };

            // Steps through the table one seven-value row at a time, giving 24 NPCs from 168
            // values; the table length must stay a multiple of 7 or the last row reads past the
            // end.
            for (int i = 0; i < npc_attributes.Length; i+=7)
            {
                int x_pos = npc_attributes[i];
                int y_pos = npc_attributes[i + 1];
                int x_min = npc_attributes[i + 2];
                int y_min = npc_attributes[i + 3];
                int x_max = npc_attributes[i + 4];
                int y_max = npc_attributes[i + 5];
                int enemyType = npc_attributes[i + 6];

                Enemy_NPC npc = new Enemy_NPC(level.platforms, new Vector2f(x_pos, y_pos), new Vector2f(x_min, y_min), new Vector2f(x_max, y_max), enemyType);
                enemies.Add(npc);
                gameObjects.Add(npc);
                npc.Initialize();
            }
        }

        private void SpawnPlayer()
        {
            // The player starts at (0, -80); this is separate from the spawn point that
            // checkpoints change.
            player = new Player(new Vector2f(0, -80));
            player.Initialize();
            gameObjects.Add(player);
        }
        
        private void SpawnBoss()
        {
            // A new switch list is built on every call, so a restart gives the new boss fresh
            // switches.
            switches = new List<Switch>();
            Vector2f[] swPos = {
                new Vector2f(28620, -60),
                new Vector2f(25580, -3420),
                new Vector2f(26620, -3100),
                new Vector2f(26340, -1580),
                new Vector2f(27600, -780),
                new Vector2f(25500, -60)
            };
            // Six switches are created and only handed to the boss; the boss is the only object in
            // the game list that holds them.
            foreach(Vector2f vector2f in swPos)
            {
                Switch sw = new Switch(vector2f);
                switches.Add(sw);
            }
            
            boss = new ChotGPT(new Vector2f(28780, -115), switches);
            boss.Initialize();
            gameObjects.Add(boss);
        }


        private void LoadAssets()
        {
            //Music
            AssetManager.Instance.LoadMusic("background", "./Assets/Music/Backgroundmusic.ogg");
            // Volume uses SFML's 0 to 100 scale; the music loops so it keeps playing until
            // stopped.
            AssetManager.Instance.music["background"].Loop = true;
            AssetManager.Instance.music["background"].Volume = 8;
            //Sounds
            AssetManager.Instance.LoadSound("Death", "./Assets/Sounds/Death.wav");
            AssetManager.Instance.sounds["Death"].Volume = 10;
            AssetManager.Instance.LoadSound("GameOver", "./Assets/Sounds/GameOver.wav");
            AssetManager.Instance.sounds["GameOver"].Volume = 10;
            AssetManager.Instance.LoadSound("Hit", "./Assets/Sounds/Hit.wav");
            AssetManager.Instance.sounds["Hit"].Volume = 10;
            AssetManager.Instance.LoadSound("Jump", "./Assets/Sounds/Jump.wav");
            AssetManager.Instance.sounds["Jump"].Volume = 10;
            AssetManager.Instance.LoadSound("Kill", "./Assets/Sounds/Kill.wav");
            AssetManager.Instance.sounds["Kill"].Volume = 10;
            AssetManager.Instance.LoadSound("Switch", "./Assets/Sounds/Switch.wav");
            AssetManager.Instance.sounds["Switch"].Volume = 10;
            AssetManager.Instance.LoadSound("Typewriter", "./Assets/Sounds/Typewriter.wav");
            // Only this sound is set to loop, and its volume is left at the default.
            AssetManager.Instance.sounds["Typewriter"].Loop = true;
            //Background
            AssetManager.Instance.LoadTexture("background_back", "./Assets/Background/background_back.png");
            AssetManager.Instance.LoadTexture("background_middle", "./Assets/Background/background_middle.png");
            AssetManager.Instance.LoadTexture("background_front", "./Assets/Background/background_front.png");
            AssetManager.Instance.LoadTexture("background_ground", "./Assets/Background/background_ground.png");
            AssetManager.Instance.LoadTexture("background_base", "./Assets/Background/background_base.png");
            //Player
            AssetManager.Instance.LoadTexture("Idle1", "./Assets/Player/Idle/Idle1.png");
            AssetManager.Instance.LoadTexture("Idle2", "./Assets/Player/Idle/Idle2.png");
            AssetManager.Instance.LoadTexture("Idle3", "./Assets/Player/Idle/Idle3.png");
            AssetManager.Instance.LoadTexture("Idle4", "./Assets/Player/Idle/Idle4.png");
            AssetManager.Instance.LoadTexture("Run1", "./Assets/Player/Run/Run1.png");
            AssetManager.Instance.LoadTexture("Run2", "./Assets/Player/Run/Run2.png");
            AssetManager.Instance.LoadTexture("Run3", "./Assets/Player/Run/Run3.png");
            AssetManager.Instance.LoadTexture("Run4", "./Assets/Player/Run/Run4.png");
            AssetManager.Instance.LoadTexture("Run5", "./Assets/Player/Run/Run5.png");
            AssetManager.Instance.LoadTexture("Run6", "./Assets/Player/Run/Run6.png");
            AssetManager.Instance.LoadTexture("Run7", "./Assets/Player/Run/Run7.png");
            AssetManager.Instance.LoadTexture("Run8", "./Assets/Player/Run/Run8.png");
            AssetManager.Instance.LoadTexture("Jump1", "./Assets/Player/Jump/Jump1.png");
            AssetManager.Instance.LoadTexture("Jump2", "./Assets/Player/Jump/Jump2.png");
            AssetManager.Instance.LoadTexture("Jump3", "./Assets/Player/Jump/Jump3.png");
            AssetManager.Instance.LoadTexture("Jump4", "./Assets/Player/Jump/Jump4.png");
            AssetManager.Instance.LoadTexture("Jump5", "./Assets/Player/Jump/Jump5.png");
            AssetManager.Instance.LoadTexture("Jump6", "./Assets/Player/Jump/Jump6.png");
            AssetManager.Instance.LoadTexture("Jump7", "./Assets/Player/Jump/Jump7.png");
            AssetManager.Instance.LoadTexture("Duck1", "./Assets/Player/Duck/Duck1.png");
            AssetManager.Instance.LoadTexture("Duck2", "./Assets/Player/Duck/Duck2.png");
            AssetManager.Instance.LoadTexture("Duck3", "./Assets/Player/Duck/Duck3.png");
            AssetManager.Instance.LoadTexture("Hurt1", "./Assets/Player/Hurt/Hurt1.png");
            //Boss
            AssetManager.Instance.LoadTexture("boss", "./Assets/ChotGPT/Boss.png");
            AssetManager.Instance.LoadTexture("switch", "./Assets/Switch/switch.png");
            //Enemy_NPC
            AssetManager.Instance.LoadTexture("1_Walk", "./Assets/Enemy/1/Walk.png");
            AssetManager.Instance.LoadTexture("1_Attack", "./Assets/Enemy/1/Attack.png");
            AssetManager.Instance.LoadTexture("1_Die", "./Assets/Enemy/1/Death.png");
            AssetManager.Instance.LoadTexture("2_Walk", "./Assets/Enemy/2/Walk.png");
            AssetManager.Instance.LoadTexture("2_Attack", "./Assets/Enemy/2/Attack.png");
            AssetManager.Instance.LoadTexture("2_Die", "./Assets/Enemy/2/Death.png");
            AssetManager.Instance.LoadTexture("3_Walk", "./Assets/Enemy/3/Walk.png");
            AssetManager.Instance.LoadTexture("3_Attack", "./Assets/Enemy/3/Attack.png");
            AssetManager.Instance.LoadTexture("3_Die", "./Assets/Enemy/3/Death.png");
            AssetManager.Instance.LoadTexture("4_Walk", "./Assets/Enemy/4/Walk.png");
            AssetManager.Instance.LoadTexture("4_Attack", "./Assets/Enemy/4/Attack.png");
            AssetManager.Instance.LoadTexture("4_Die", "./Assets/Enemy/4/Death.png");
            AssetManager.Instance.LoadTexture("5_Walk", "./Assets/Enemy/5/Walk.png");
            AssetManager.Instance.LoadTexture("5_Attack", "./Assets/Enemy/5/Attack.png");
            AssetManager.Instance.LoadTexture("5_Die", "./Assets/Enemy/5/Death.png");
            AssetManager.Instance.LoadTexture("6_Walk", "./Assets/Enemy/6/Walk.png");
            AssetManager.Instance.LoadTexture("6_Attack", "./Assets/Enemy/6/Attack.png");
            AssetManager.Instance.LoadTexture("6_Die", "./Assets/Enemy/6/Death.png");
            //Enemy_Cyborg
            AssetManager.Instance.LoadTexture("Cyborg_Run", "./Assets/Enemy/Cyborg/Cyborg_run.png");
            AssetManager.Instance.LoadTexture("Cyborg_Attack", "./Assets/Enemy/Cyborg/Cyborg_attack.png");
            AssetManager.Instance.LoadTexture("Cyborg_Death", "./Assets/Enemy/Cyborg/Cyborg_death.png");
            AssetManager.Instance.LoadTexture("Cyborg_Idle", "./Assets/Enemy/Cyborg/Cyborg_idle.png");

            // Font
            AssetManager.Instance.LoadFont("Pixel", "./Assets/Fonts/Pixel.ttf");
        }
    }
}
