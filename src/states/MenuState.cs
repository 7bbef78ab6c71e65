/*
 * The main menu state. Its constructor loads the menu textures and fonts and builds three buttons
 * whose Click handlers start a new game, toggle a credits panel, or exit the game. Update forwards
 * to each button so it can detect clicks. Draw paints the background, then the credits panel when
 * it is on, then the title, and finally the buttons on top. Starting a game creates a fresh
 * GameState and hands it to the game's ChangeState.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PELVENOR.controls;
using PELVENOR;

namespace PELVENOR.states
{
    public class MenuState : State
    {
        // New list of components

        private List<Component> _components;
        // New backgground texture
        private Texture2D background;
        private Rectangle background_sourceRect;
        private string text;
        public Color penColor;
        private SpriteFont font, buttonFont, smallFont, largeFont;
        private Texture2D creditsTexture;
        private Rectangle creditsRectangle;
        /// <summary>
        /// Toggled by the credits button; Draw shows the panel only while it is true.
        /// </summary>
        private bool credits;
        /// <summary>
        /// All assets are loaded once, here, through the ContentManager passed to the base class;
        /// the paths are relative to its root.
        /// </summary>
        public MenuState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice, content)
        {
            var buttonTexture = _content.Load<Texture2D>("controls/button_long");
            var buttonTextureShort = _content.Load<Texture2D>("controls/button_short");


            buttonFont = _content.Load<SpriteFont>("fonts/File");
            background = _content.Load<Texture2D>("images/menu");
            background_sourceRect = new Rectangle(0, 0, background.Width, background.Height);

            creditsTexture = _content.Load<Texture2D>("images/background_credits");
            // Draws a 600 by 600 region from the top-left of the credits texture.
            creditsRectangle = new Rectangle(0, 0, 600, 600);
            credits = false;

            text = "Towerhold";
            penColor = Color.Gray;

            font = _content.Load<SpriteFont>("fonts/Font_Title");
            smallFont = _content.Load<SpriteFont>("fonts/Font_small");
            largeFont = _content.Load<SpriteFont>("fonts/Font_Large");
            // With the default scale of 1 and colour index 0, the buttons draw gray and turn white
            // on hover.
            var newGameButton = new Button(buttonTexture, buttonFont)
            {
                Position = new Vector2(200, 450),
                Text = "Starte Spiel",
            };
            newGameButton.Click += NewGameButton_Click;

            var creditsGameButton = new Button(buttonTextureShort, buttonFont)
            {
                Position = new Vector2(200, 550),
                Text = "Credits",
            };
            creditsGameButton.Click += CreditsGameButton_Click;

            var quitGameButton = new Button(buttonTextureShort, buttonFont)
            {
                Position = new Vector2(200, 650),
                Text = "Beenden",
            };
            quitGameButton.Click += QuitGameButton_Click;

            // Update and Draw visit the buttons in this list order.
            _components = new List<Component>()
            {
                newGameButton,
                quitGameButton,
                creditsGameButton
            };
        }
        private void QuitGameButton_Click(object sender, EventArgs e)
        {
            _game.Exit();
        }
        /// <summary>
        /// Each click flips the panel between shown and hidden.
        /// </summary>
        private void CreditsGameButton_Click(object sender, EventArgs e)
        {
            if (credits == false)
            {
                credits = true;
                
            }
            else
            {
                credits = false;
                
            }

        }

        /// <summary>
        /// Every click builds a new GameState, stores it in the _gameState field from State, and
        /// switches to it.
        /// </summary>
        private void NewGameButton_Click(object sender, EventArgs e)
        {
            
            _gameState = new GameState(_game, _graphicsDevice, _content);
            _game.ChangeState(_gameState);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The background is drawn first so that everything else appears on top of it.
            spriteBatch.Draw(background, Vector2.Zero, background_sourceRect, Color.White);

            if (credits == true)
            {
                // creditsY is the vertical base for the credit lines, which are spaced 60 px apart
                // from creditsY + 130. shiftX moves the whole panel horizontally.
                int creditsY = 320;
                int shiftX = 850;
                // The panel texture is tinted gray and placed at x = shiftX, y 220, with the text
                // lines drawn over it.
                spriteBatch.Draw(creditsTexture, new Vector2(shiftX, 220), creditsRectangle, Color.Gray);
                spriteBatch.DrawString(largeFont, "PELVENOR", new Vector2(shiftX + 10, 230), penColor);
                spriteBatch.DrawString(smallFont, "- Media Design / Example School", new Vector2(shiftX + 180, 280), penColor);
                spriteBatch.DrawString(smallFont, "Assets - Jamie Doe " +
                    "\nProgramming - Jamie Doe", new Vector2(shiftX +10, creditsY + 10), penColor);
                spriteBatch.DrawString(smallFont, "Sound", new Vector2(shiftX + 10, creditsY + 100), penColor);
                string buyingSound = "\"buying sound\" - Sam Reed" +
                                 "\nhttps://freesound.org/people/sam-reed/sounds/91924/";
                spriteBatch.DrawString(smallFont, buyingSound, new Vector2(shiftX + 10, creditsY + 130), penColor);

                string deathSound = "\"spider death sound\" - Lee Marsh" +
                    "\nhttps://opengameart.org/content/zombie-spider-and-monster";
                spriteBatch.DrawString(smallFont, deathSound, new Vector2(shiftX + 10, creditsY + 190), penColor);

                string attackSound = "\"spider attack sound\" - Alex Rowan" +
                    "\nhttps://opengameart.org/content/impact";
                spriteBatch.DrawString(smallFont, attackSound, new Vector2(shiftX + 10, creditsY + 250), penColor);


                string damagedSound = "\"spider damaged sound\" - Kit Varga" +
                    "\nhttps://freesound.org/people/kit-varga/sounds/554284/";
                spriteBatch.DrawString(smallFont, damagedSound, new Vector2(shiftX + 10, creditsY + 310), penColor);

                string soundWelle = "\"next wave sound\" - Noel Brand" +
                    "\nhttps://freesound.org/people/noel-brand/sounds/248182/";
                spriteBatch.DrawString(smallFont, soundWelle, new Vector2(shiftX + 10, creditsY + 370), penColor);

                string music = "\"music\" - Robin Hale" +
                    "\nhttps://opengameart.org/content/doom";
                spriteBatch.DrawString(smallFont, music, new Vector2(shiftX + 10, creditsY + 430), penColor);
            }

            spriteBatch.DrawString(font, text, new Vector2(200, 100), penColor);

            // Buttons are drawn last, above the background and the credits panel.
            foreach (var component in _components)
                component.Draw(gameTime, spriteBatch);

        }
        /// <summary>
        /// Clicks raised inside each button's Update run the handlers above, so a click can change
        /// the state during this loop.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            foreach (var component in _components)
                component.Update(gameTime);
        }
    }
}
