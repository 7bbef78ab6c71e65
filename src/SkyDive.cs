/*
 * Sets up the window, loads the assets, and builds one Character and one Helicopter shared by the
 * screens, all wired to a single InputSender. Each Update turns the flags left on that InputSender
 * into screen switches or resets. It then handles the keys that leave the splash, credits and game
 * screens, and updates the active screen. Draw clears to the shared background colour and has the
 * screen manager draw inside one sprite batch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PELVENOR.Helpers;
using PELVENOR.Screens;

namespace PELVENOR
{
    public class SkyDive : Game
    {
        /// <summary>
        /// Static so that field initializers in Character, Helicopter and ActualGame can read them.
        /// Initialize also uses them as the back buffer size.
        /// </summary>
        public static int screenWidth = 1280;
        public static int screenHeight = 720;
        private GraphicsDeviceManager _graphics;
        private SpriteBatch _spriteBatch;
        public Character _character;
        public Helicopter _helicopter;
        public InputSender _inputSender = new InputSender();
        private ScreenManager _screenManager;

        public readonly Color standardColor = new Color(40,60,120);

        public SkyDive()
        {
            _graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
        }

        protected override void Initialize()
        {
            _graphics.PreferredBackBufferWidth = screenWidth;
            _graphics.PreferredBackBufferHeight = screenHeight;
            // Scales the volume of every sound effect. ApplyChanges sets the back buffer size
            // before base.Initialize leads on to LoadContent.
            SoundEffect.MasterVolume = 0.09f;
            _graphics.ApplyChanges();

            base.Initialize();
        }

        protected override void LoadContent()
        {
            _spriteBatch = new SpriteBatch(GraphicsDevice);

            var character = Content.Load<Texture2D>("Charactersheet");
            var helicopter = Content.Load<Texture2D>("Helikoptersheet");
            var splashScreen = Content.Load<Texture2D>("Logo_menue");
            var mainMenu = Content.Load<Texture2D>("main_menu");
            var optionsMenu = Content.Load<Texture2D>("Options");
            var ground = Content.Load<Texture2D>("ground");

            var spriteFont = Content.Load<SpriteFont>("Font");

            var click = Content.Load<SoundEffect>("clickSound");
            var anotherOne = Content.Load<SoundEffect>("anotherOneSound");
            var tooFast = Content.Load<SoundEffect>("tooFastSound");
            var victory = Content.Load<SoundEffect>("victorySound");

            // These two instances are passed to several screens, so their state persists across
            // screen switches until Reset.
            _character = new Character(character, ground, spriteFont, anotherOne, tooFast, victory, _inputSender);
            _helicopter = new Helicopter(helicopter, _inputSender);

            _screenManager = new ScreenManager(
                new SplashScreen(splashScreen, spriteFont),
                new MainMenu(mainMenu, click, _character, _helicopter, _inputSender),
                new ActualGame(mainMenu, click, _character, _helicopter, _inputSender, spriteFont),
                new Credits(_character, _helicopter, spriteFont),
                new OptionsMenu(optionsMenu, click, _character, _helicopter, _inputSender));
            // Every screen change in this class is SetScreen followed by SwitchToNextScreen.
            _screenManager.SetScreen(Screentype.Splash);
            _screenManager.SwitchToNextScreen();
        }

        protected override void Update(GameTime gameTime)
        {
            if (_inputSender.exit)
            {
                Exit();
            }
            var delta = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Only one pending request is handled per update, in the order credits, game, menu,
            // options, try again. Lower requests stay set for a later update.
            if (_inputSender.swapToCreditsScreen)
            {
                _screenManager.SetScreen(Screentype.Credits);
                _screenManager.SwitchToNextScreen();
                _inputSender.swapToCreditsScreen = false;
            }
            else if (_inputSender.swapToGameScreen)
            {
                _screenManager.SetScreen(Screentype.Game);
                _screenManager.SwitchToNextScreen();
                _inputSender.swapToGameScreen = false;
            }
            else if (_inputSender.swapToMenuScreen)
            {
                // Returning to the menu clears the run flags and colour and resets both entities,
                // so the next game starts in the helicopter. It also clears the options request.
                _inputSender.runFinished = false;
                _inputSender.helicopterSayBye = false;
                _inputSender.swapToOptionsScreenFromMenuScreen = false;
                _inputSender.color = standardColor;
                _character.Reset();
                _helicopter.Reset();
                _screenManager.SetScreen(Screentype.Main);
                _screenManager.SwitchToNextScreen();
                _inputSender.swapToMenuScreen = false;
            }
            else if(_inputSender.swapToOptionsScreenFromMenuScreen && _screenManager._activeScreen.screentype != Screentype.Options)
            {
                _screenManager.SetScreen(Screentype.Options);
                _screenManager.SwitchToNextScreen();
            }
            else if (_inputSender.tryAgain)
            {
                _inputSender.runFinished = false;
                _inputSender.helicopterSayBye = false;
                _inputSender.color = standardColor;
                _character.Reset();
                _helicopter.Reset();
                _inputSender.tryAgain = false;
            }
            // Space or Enter leaves the splash or credits screen for the main menu.
            if (_screenManager._activeScreen.screentype == Screentype.Splash || _screenManager._activeScreen.screentype == Screentype.Credits)
            {
                if (Keyboard.GetState().IsKeyDown(Keys.Space) || Keyboard.GetState().IsKeyDown(Keys.Enter))
                {
                    _screenManager.SetScreen(Screentype.Main);
                    _screenManager.SwitchToNextScreen();
                }
            }
            else if (_screenManager._activeScreen.screentype == Screentype.Game && _inputSender.runFinished == false)
            {
                if(GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
                {
                    _screenManager.SetScreen(Screentype.Options);
                    _screenManager.SwitchToNextScreen();
                }
            }
            _screenManager.Update(delta);

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Character changes this colour with height during free fall, so the background
            // follows the descent.
            GraphicsDevice.Clear(_inputSender.color);

            _spriteBatch.Begin();
            _screenManager.Draw(_spriteBatch);
            _spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
