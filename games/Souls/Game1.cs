/*
 * Loads every asset once and hands textures and sounds to the menu, GameManager, Field, Stone and
 * Soul, then builds a run; the state string in gm decides both what Update advances and what Draw
 * renders. While playing, movement changes the level offset worldVector: player.Move returns a new
 * offset, Field.CheckProgress may shift it again, and RefreshLevel turns the final offset into
 * screen positions for walls, fields, souls and stones. The player can switch worlds only once
 * gm.progressCounter reaches 4, and a GameOver that returns to the menu rebuilds the whole run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PELVENOR
{
    /// <summary>
    /// Souls' game loop: runs the state named by GameManager.gameState (MainMenu, Credits,
    /// Prologue, Playing, GameOver, Quit) and, while playing, moves the player, the stones and the
    /// world, and switches between the ghost world and the living world.
    /// </summary>
    public class Game1 : Game
    {
        /// <summary>
        /// Tile edge in pixels; the start offset in StartNewRun is written in tiles and converted
        /// with it.
        /// </summary>
        public const int tileSize = 32;

        private GraphicsDeviceManager _graphics;
        private SpriteBatch _spriteBatch;
        private SpriteFont _font;

        /// <summary>
        /// gm carries the state string, the text box messages, the tip and progressCounter, and is
        /// passed to the menu, the prologue and Field, so it is the state they share with this
        /// class.
        /// </summary>
        private GameManager gm = new GameManager();
        private MainMenu mainMenu = new MainMenu();
        private Prologue prologue;
        private Player player;
        private Initiator init;
        /// <summary>
        /// Offset of the level from the screen: the background is drawn at it and every wall,
        /// field, soul and stone gets its screen position from it.
        /// </summary>
        private Vector2 worldVector;
        /// <summary>
        /// Last frame's keys, so a held Q switches worlds once per press rather than on every frame
        /// it stays down.
        /// </summary>
        private KeyboardState previousKeys;

        private Texture2D ghostBackground, normalBackground, activeBackground, soulTexture, purifiedSoulTexture, textbox, bodyTexture, ghostTexture;
        private Song menuMusic, ghostMusic, normalMusic;

        public Game1()
        {
            _graphics = new GraphicsDeviceManager(this);
            // 640 by 480 leaves room for the text box drawn from y 360 and the tip at y 454.
            _graphics.PreferredBackBufferWidth = 640;
            _graphics.PreferredBackBufferHeight = 480;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            _spriteBatch = new SpriteBatch(GraphicsDevice);
            _font = Content.Load<SpriteFont>("font");

            mainMenu.menuBackground = Content.Load<Texture2D>("menuBackground");
            var buttons = new[] { mainMenu.startGame, mainMenu.credits, mainMenu.quit };
            var names = new[] { "startGame", "credits", "quit" };
            // Each button loads its name plus Active and Inactive; only startGame starts
            // highlighted, and the buttons are stacked 80 pixels apart at y 180, 260 and 340.
            for (int i = 0; i < 3; i++)
            {
                buttons[i].activeTexture = Content.Load<Texture2D>(names[i] + "Active");
                buttons[i].inActiveTexture = Content.Load<Texture2D>(names[i] + "Inactive");
                buttons[i].texture = i == 0 ? buttons[i].activeTexture : buttons[i].inActiveTexture;
                buttons[i].position = new Vector2(220, 180 + i * 80);
            }
            gm.back.texture = Content.Load<Texture2D>("back");
            gm.back.position = new Vector2(220, 380);
            gm.blip = Content.Load<SoundEffect>("blip");
            // Static assets are set on the classes rather than on instances, so every Field and
            // Stone made later, in this run or the next, uses them.
            Field.stoneSound = Content.Load<SoundEffect>("stoneSound");

            ghostBackground = Content.Load<Texture2D>("ghostBackground");
            normalBackground = Content.Load<Texture2D>("normalBackground");
            Stone.stoneTexture = Content.Load<Texture2D>("stone");
            Stone.ghostStoneTexture = Content.Load<Texture2D>("ghostStone");
            soulTexture = Content.Load<Texture2D>("soul");
            purifiedSoulTexture = Content.Load<Texture2D>("purifiedSoul");
            bodyTexture = Content.Load<Texture2D>("body");
            ghostTexture = Content.Load<Texture2D>("ghost");
            textbox = Content.Load<Texture2D>("textbox");

            menuMusic = Content.Load<Song>("menuMusic");
            ghostMusic = Content.Load<Song>("ghostMusic");
            normalMusic = Content.Load<Song>("normalMusic");
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(menuMusic);

            // Runs last because it passes the body, ghost and soul textures loaded above into the
            // new objects.
            StartNewRun();
        }

        /// <summary>
        /// Everything a run changes, back at its start: the player as a ghost beside the body, the
        /// level, the world position, the dark world and the story.
        /// </summary>
        private void StartNewRun()
        {
            player = new Player { bodyTexture = bodyTexture, ghostTexture = ghostTexture };
            init = new Initiator();
            // Every slot gets a new object before the Initiate calls, so a new run shares no
            // stone, wall, field or soul with the last one.
            for (int i = 0; i < init.stones.Length; i++) init.stones[i] = new Stone();
            for (int i = 0; i < init.walls.Length; i++) init.walls[i] = new CollisionRectangle();
            for (int i = 0; i < init.fields.Length; i++) init.fields[i] = new Field();
            for (int i = 0; i < init.souls.Length; i++)
                init.souls[i] = new Soul { soulTexture = soulTexture, purifiedTexture = purifiedSoulTexture, activeTexture = soulTexture };
            init.InitiateSouls();
            init.InitiateFields();
            init.InitiateStones();
            init.InitiateWalls();
            // -15 tiles plus half a tile across and -97 tiles down: (-15*32 + 16, -97*32) = (-464,
            // -3104) pixels.
            worldVector = new Vector2(-15 * tileSize + tileSize / 2, -97 * tileSize);
            // Places everything from the start offset so the first Draw does not use default
            // positions.
            RefreshLevel();
            Stone.activeTexture = Stone.ghostStoneTexture;
            activeBackground = ghostBackground;
            gm.progressCounter = 0;
            gm.tip = "";
            prologue = new Prologue();
        }

        /// <summary>Screen positions of walls, fields, souls and stones from the world position.</summary>
        private void RefreshLevel()
        {
            foreach (var wall in init.walls) wall.CollisionRectangleUpdate(worldVector);
            foreach (var field in init.fields) field.FieldUpdate(worldVector);
            foreach (var soul in init.souls) soul.UpdateSoulPosition(worldVector);
            // Stones are placed last and receive the wall array, whose rectangles were just moved
            // to this offset.
            foreach (var stone in init.stones) stone.StonePositionUpdate(init.stones, init.walls, worldVector);
        }

        /// <summary>Q after the merge: the ghost leaves the body, or goes back into it.</summary>
        private void SwitchWorlds()
        {
            player.isGhost = !player.isGhost;
            if (player.isGhost)
            {
                activeBackground = ghostBackground;
                Stone.activeTexture = Stone.ghostStoneTexture;
                MediaPlayer.Play(ghostMusic);
            }
            else
            {
                // Going back into the body brings the ghost and its collision rectangle to the
                // body's position, so the next exit starts there; the int casts drop any fraction.
                player.ghostPosition = player.playerPosition;
                player.ghostCollisionRect.X = (int)player.playerPosition.X;
                player.ghostCollisionRect.Y = (int)player.playerPosition.Y;
                activeBackground = normalBackground;
                Stone.activeTexture = Stone.stoneTexture;
                MediaPlayer.Play(normalMusic);
            }
            foreach (var soul in init.souls)
                soul.activeTexture = player.isGhost && !soul.purified ? soul.soulTexture : soul.purifiedTexture;
        }

        protected override void Update(GameTime gameTime)
        {
            var keys = Keyboard.GetState();
            float deltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            switch (gm.gameState)
            {
                case "MainMenu":
                    mainMenu.MenuUpdate(gm, ghostMusic);
                    // PrologueUpdate shows lines 1 to 12; the first one is shown on the way in.
                    if (gm.gameState == "Prologue")
                        gm.UpdateMessages(prologue.prologueMessages[0]);
                    break;
                case "Credits":
                    gm.CreditsUpdate();
                    break;
                case "Quit":
                    Exit();
                    break;
                case "Prologue":
                    prologue.PrologueUpdate(gm);
                    break;
                case "Playing":
                    // Q counts only on the frame it goes down, down now and up last frame, and
                    // only once progressCounter is at least 4.
                    if (keys.IsKeyDown(Keys.Q) && previousKeys.IsKeyUp(Keys.Q) && gm.progressCounter >= 4)
                        SwitchWorlds();
                    worldVector = player.Move(keys, deltaTime, init, worldVector);
                    // Fields get the offset from the move before CheckProgress reads them; it may
                    // change the offset again, so RefreshLevel repositions everything from the
                    // final value.
                    foreach (var field in init.fields) field.FieldUpdate(worldVector);
                    worldVector = Field.CheckProgress(deltaTime, init.fields, player, gm, worldVector);
                    RefreshLevel();
                    // CheckReset returns the stone array to use from now on, stored back in
                    // init.stones whether or not it is the same array.
                    init.stones = Field.CheckReset(init.fields, init.stones, player, gm);
                    foreach (var soul in init.souls)
                    {
                        // Only the ghost purifies, and the purified flag keeps soulCounter from
                        // rising again on later frames while the ghost still touches the soul.
                        if (player.isGhost && !soul.purified && player.ghostCollisionRect.Intersects(soul.soulCollisionRect))
                        {
                            soul.purified = true;
                            soul.activeTexture = soul.purifiedTexture;
                            player.soulCounter++;
                        }
                    }
                    // UpdateGameManager gets the normal background and music and returns the
                    // background to draw from now on.
                    activeBackground = gm.UpdateGameManager(init.souls, player, worldVector, activeBackground, normalBackground, normalMusic);
                    break;
                case "GameOver":
                    // The new run is built on the same frame GameOverUpdate returns to the menu,
                    // so the next start begins from a fresh level, prologue and story.
                    gm.GameOverUpdate(menuMusic, mainMenu, prologue);
                    if (gm.gameState == "MainMenu")
                        StartNewRun();
                    break;
            }
            // Stored in every state, so the Q check compares with the last frame even right after
            // entering Playing.
            previousKeys = keys;
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            _spriteBatch.Begin();
            switch (gm.gameState)
            {
                case "MainMenu":
                    _spriteBatch.Draw(mainMenu.menuBackground, Vector2.Zero, Color.White);
                    foreach (var button in new[] { mainMenu.startGame, mainMenu.credits, mainMenu.quit })
                        _spriteBatch.Draw(button.texture, button.position, Color.White);
                    break;
                case "Credits":
                    _spriteBatch.DrawString(_font, "Souls\n\nA ghost, its body and six souls.\n\nPress Enter to return to the menu.", new Vector2(40, 60), Color.White);
                    _spriteBatch.Draw(gm.back.texture, gm.back.position, Color.White);
                    break;
                case "Prologue":
                    DrawTextbox();
                    break;
                case "Playing":
                    // Background first at the offset, then souls, stones, the player and the text
                    // box, each drawn over the ones before.
                    _spriteBatch.Draw(activeBackground, worldVector, Color.White);
                    foreach (var soul in init.souls)
                        _spriteBatch.Draw(soul.activeTexture, soul.soulPosition, Color.White);
                    for (int i = 0; i < init.stones.Length; i++)
                        if (i != 9) // stone 9 has no place in the level
                            _spriteBatch.Draw(Stone.activeTexture, init.stones[i].stonePosition, Color.White);
                    player.Draw(_spriteBatch);
                    DrawTextbox();
                    break;
                case "GameOver":
                    _spriteBatch.DrawString(_font, "You left with all six souls.\n\nPress Enter to return to the menu.", new Vector2(40, 180), Color.White);
                    break;
            }
            _spriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>The four newest messages, the newest on top, and the tip below them.</summary>
        private void DrawTextbox()
        {
            _spriteBatch.Draw(textbox, new Vector2(0, 360), Color.White);
            for (int i = 0; i < 4; i++)
                _spriteBatch.DrawString(_font, gm.textboxMessages[i], new Vector2(10, 364 + i * 22), i == 0 ? Color.White : Color.Gray);
            _spriteBatch.DrawString(_font, gm.tip, new Vector2(10, 454), Color.Yellow);
        }
    }
}
