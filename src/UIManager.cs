/*
 * Builds and runs the game's on-screen interface: the in-level header with hearts, shield and
 * score, and the keyboard-driven main, credits, level select, death, level end and pause menus.
 * LoadContent must run before anything else, because it creates the ContentManager, loads every
 * texture and sound and captures the screen that Update reads the score from. Each menu has a
 * public entry method that runs its update step and then its draw step. The update step moves a
 * wrapping enum selection, marks the matching slot in a shared button texture list and acts on
 * Enter. All the menus share one start position, one button texture list and one text helper,
 * DrawText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    /// <summary>
    /// Holds one selection field per menu, and those fields persist across frames. All the menus
    /// also write into the same buttontextures list, so whichever menu ran last leaves its
    /// highlight in the list.
    /// </summary>
    public class UIManager
    {
        // Stores Players inforamtions, to display lifes and colors of an active shield
        Player player; 

        // The textures for the header of the game, to display lifes and colors of an active shield
        Texture2D heart, shield, scoreitem;
        /// <summary>
        /// Kept the same length as the player's life count by Update, and Draw then draws one heart
        /// per entry.
        /// </summary>
        List<Texture2D> hearts = new List<Texture2D>(); // stores the exact amount of hearts that have to get drawn
        /// <summary>
        /// Horizontal step between hearts, so heart i sits 75 units to the right of heart 0.
        /// </summary>
        Vector2 heartoffset; // stores the offset between hearts

        /// <summary>
        /// Captured once in LoadContent. Update reads the score from it and the level end Next
        /// action reads its type name, so both depend on the screen that was current at that
        /// moment.
        /// </summary>
        Screen currentscreen; // the current screen, that is currently active
        /// <summary>
        /// Created in LoadContent and passed to ScreenManager.LoadContent on every menu transition,
        /// so the next screen loads through this manager.
        /// </summary>
        ContentManager content; // The Content currently loaded
        
        // Button textures, offset, starting position and what button is currently active, bool for background drawing from text, textrectangle to draw stuff at, start position of buttons, offset of buttons
        public MainMenuButtons mainbuttonstate;
        /// <summary>
        /// Each menu's selection holds the enum value of the highlighted button. Its integer value
        /// doubles as the index into buttontextures and the row index for layout.
        /// </summary>
        public PauseButtons pausebuttonstate;
        public LevelEndButtons levelendbuttonstate;
        public DeathMenuButtons deathbuttonstate;
        public LevelSelectMenuButtons levelselectbuttonstate;
        public CreditsMenuButtons creditbuttonstate;
        Texture2D button, buttonselected;
        /// <summary>
        /// Slot i holds the texture drawn for button row i. Index 0 starts as the selected texture
        /// and 1 to 10 as plain ones, which leaves room for up to 11 rows.
        /// </summary>
        List<Texture2D> buttontextures = new List<Texture2D>();
        /// <summary>
        /// A 500x500 texture filled in the constructor with translucent black. It is stretched over
        /// textrectangle to darken the band behind titles and score text.
        /// </summary>
        Texture2D textbackground = new Texture2D(Game1.graphics.GraphicsDevice, 500, 500, false, SurfaceFormat.Color);
        /// <summary>
        /// Rebuilt on every DrawText call from buttonstartposition, the screen width and the button
        /// offset.
        /// </summary>
        Rectangle textrectangle;
        /// <summary>
        /// Recomputed at the top of every menu draw. DrawText can also move it: resetting it to the
        /// camera center, or shifting it down one offset per stacked line.
        /// </summary>
        Vector2 buttonstartposition;
        Vector2 buttonoffset;

        // Score management
        float score = 0;
        /// <summary>
        /// Score seen on the previous Update. A mismatch with the current score is what starts the
        /// pop animation.
        /// </summary>
        float lastscore = 0;
        /// <summary>
        /// Scale used when drawing the header score. AnimateScore changes it and Update puts it
        /// back to 1 when no animation is running.
        /// </summary>
        float scoresize = 1;
        /// <summary>
        /// Seconds into the current pop animation. A value of 0 means idle, and it drops back to 0
        /// once it reaches animationtime.
        /// </summary>
        float scoretimer = 0;
        /// <summary>
        /// Total length of one pop in seconds. The size grows during the first half and shrinks
        /// during the second.
        /// </summary>
        float animationtime = 0.5f;
        Color scorecolor = Color.DarkRed;
        float buttontextsize = 0.75f;
        SoundEffect selectsound;

        // variables for animating the score
        float counttimer = 0;
        /// <summary>
        /// Integer shown on the level end screen while it counts up toward the score.
        /// </summary>
        int scorecounter = 0;

        // font storing
        SpriteFont currentfont;

        // sounds
        SoundEffect scoringsound;
        SoundEffect completionsound;
        /// <summary>
        /// playscoringonce guards the count-up sound and playcompletiononce the medal sound.
        /// Nothing shown resets them, so each plays at most once per UIManager instance.
        /// </summary>
        bool playscoringonce = false;
        bool playcompletiononce = false;

        // remarkable amount of scors
        Texture2D bronzemedal, silvermedal, goldmedal;
        

        /// <summary>
        /// Only stores the player and sets the fixed layout offsets. Textures and sounds stay
        /// unloaded until LoadContent is called.
        /// </summary>
        public UIManager(Player player)
        {
            this.player = player;
            heartoffset = new Vector2(75, 0);
            buttonstartposition = Vector2.Zero;
            buttonoffset = new Vector2(0, 100);

            // Set background color for text
            Color[] data = new Color[textbackground.Width * textbackground.Height];
            // Reads the texture into the array before it is overwritten, so the array has one
            // entry per pixel (250000).
            textbackground.GetData(data);
            for (int i = 0; i < data.Length; i++)
                data[i] = new Color(0, 0, 0, 225);
            // Every pixel becomes black with alpha 225, giving a mostly opaque backdrop once
            // stretched.
            textbackground.SetData(data);

            // Header score text uses this font. DrawText reads ScreenManager's roboto font
            // directly instead.
            currentfont = ScreenManager.Instance.roboto;
        }

        /// <summary>
        /// Load all neccesary content for all ui
        /// </summary>
        public void LoadContent()
        {
            // A separate ContentManager rooted at "Content", built from the ScreenManager's
            // service provider. All assets below load through it.
            content = new ContentManager(ScreenManager.Instance.Content.ServiceProvider, "Content");

            heart = content.Load<Texture2D>("Sprites/UI/OnScreen/heartsmaller");
            shield = content.Load<Texture2D>("Sprites/Collectables/Shield/shield");
            scoreitem = content.Load<Texture2D>("Sprites/UI/OnScreen/diamant2");

            // The buttons themself
            button = content.Load<Texture2D>("Sprites/UI/Buttons/blue_button");
            buttonselected = content.Load<Texture2D>("Sprites/UI/Buttons/blue_button_selected");

            selectsound = content.Load<SoundEffect>("Audio/UI/click1");
            scoringsound = content.Load<SoundEffect>("Audio/UI/coinscorring");
            completionsound = content.Load<SoundEffect>("Audio/UI/makebigger");

            // medals
            goldmedal = content.Load<Texture2D>("Sprites/UI/OnScreen/goldmedal");
            silvermedal = content.Load<Texture2D>("Sprites/UI/OnScreen/silvermedal");
            bronzemedal = content.Load<Texture2D>("Sprites/UI/OnScreen/bronzemedal");

            // Fill available textures for buttoms
            buttontextures.Add(buttonselected);
            // Ten plain slots after the selected one, enough for the level select menu's five
            // rows.
            for (int i = 0; i < 10; i++)
            {
                buttontextures.Add(button);
            }


            // Must come after the assets are loaded, because Update and the level end logic depend
            // on this screen reference from here on.
            currentscreen = ScreenManager.Instance.currentscreen;
        }

        public void UnloadContent()
        {

        }

        /// <summary>
        /// Update stored textures, scores etc.
        /// </summary>
        /// <param name="gametime"></param>
        public void Update(GameTime gametime)
        {
            // Updates texures of score and lifes
            while (hearts.Count < player.Lives)
            {
                // Adds hearts until the list matches the life count. With 3 lives and an empty
                // list, three entries are added.
                hearts.Add(heart);
            }
            // Removes hearts down to the life count. The Count > 0 check stops the loop on an
            // empty list even if Lives is negative.
            while (hearts.Count > player.Lives && hearts.Count > 0)
            {
                // Every entry is the same texture, so removing one match just shortens the list by
                // one.
                hearts.Remove(heart);
            }

            // get score
            score = currentscreen.Score;

            // animate
            if (lastscore != score)
                AnimateScore();
            else
            {
                // No new change this frame, but a pop already in progress keeps running until the
                // timer wraps back to 0.
                if(scoretimer > 0 && scoretimer < animationtime)
                    AnimateScore();
                else
                {
                    // Idle: the score is drawn at normal size.
                    scoresize = 1;
                }
                    
               
            }
            // Stored after the comparison so the next frame only reacts to a fresh change.
            lastscore = score;
        }

        /// <summary>
        /// Draws ingame on screen hearts, score and stuff
        /// </summary>
        public void Draw(SpriteBatch spritebatch)
        {
            // Draws hearts onscreen
            for (int i = 0; i < hearts.Count; i++)
            {
                // Hearts start 250 units right of the view's left edge and 200 units above its
                // bottom edge, then step right by heartoffset per index.
                Vector2 position = new Vector2(Game1.camera.Position.X - Game1.camera.ViewPortWidth / 2 + 250, Game1.camera.Position.Y + Game1.camera.ViewPortHeight / 2 - 200) + heartoffset * i;
                // The origin is the heart's center and the scale is 0.4, so the position marks the
                // center of a shrunken heart.
                spritebatch.Draw(hearts[i], position, null, Color.White, 0f, new Vector2(heart.Width / 2, heart.Height / 2), new Vector2(0.4f, 0.4f), SpriteEffects.None, 0f);
            }

            // The shield icon appears only while the player is invulnerable.
            if (player.Invulnerable)
            {
                // It is drawn only on frames where colorswitch is also true, so the icon shows or
                // hides as that flag changes.
                if (player.colorswitch)
                {
                    // Same row as the hearts, one heartoffset to the left of the first heart.
                    Vector2 shieldafterimageposition = new Vector2(Game1.camera.Position.X - Game1.camera.ViewPortWidth / 2 + 250 - heartoffset.X, Game1.camera.Position.Y + Game1.camera.ViewPortHeight / 2 - 200);
                    spritebatch.Draw(shield, shieldafterimageposition, null, Color.White, 0f, new Vector2(shield.Width / 2, shield.Height / 2), new Vector2(1.2f, 1.2f), SpriteEffects.None, 0f);
                }
            }

            // Draws score and pointicon onscreen
            Vector2 scoreposition = new Vector2(Game1.camera.Position.X + Game1.camera.ViewPortWidth / 2 - 100, Game1.camera.Position.Y - Game1.camera.ViewPortHeight / 2 + 100);
            // Measures the score text so it is centered on scoreposition, which is 100 units left
            // of the view's right edge and 100 below its top.
            Vector2 scoreorigin = new Vector2(currentfont.MeasureString(score.ToString()).X / 2, currentfont.MeasureString(score.ToString()).Y / 2);
            spritebatch.DrawString(currentfont, score.ToString(), scoreposition, scorecolor, 0f, scoreorigin, scoresize, SpriteEffects.None, 0f);
            // The score icon sits 50 units left of the score text's center.
            Vector2 scoreitemposition = new Vector2(Game1.camera.Position.X + Game1.camera.ViewPortWidth / 2 - 150, Game1.camera.Position.Y - Game1.camera.ViewPortHeight / 2 + 100);
            spritebatch.Draw(scoreitem, scoreitemposition, null, Color.White, 0f, new Vector2(scoreitem.Width / 2, scoreitem.Height / 2), new Vector2(1.0f, 1.0f), SpriteEffects.None, 0f);
        }

        /// <summary>
        /// Animates score through size modifications
        /// </summary>
        private void AnimateScore()
        {
            // Advances by the frame time. The size follows the timer, not the frame count.
            scoretimer += Game1.deltatime;
            // With animationtime 0.5 and frames of 0.1s, amount runs 0.2, 0.4, 0.6, 0.8, 1.0.
            float amount = scoretimer / animationtime;
            // First half grows from 1 toward 2.5. At amount 0.2 the size is 1.3, and at 0.4 it is
            // 1.6.
            if (scoretimer < animationtime / 2)
                scoresize = MathHelper.Lerp(1, 2.5f, amount);
            else
                scoresize = MathHelper.Lerp(2.5f, 1, amount);
            // Second half uses Lerp(2.5, 1, amount) with amount at or above 0.5: 0.6 gives 1.6,
            // 0.8 gives 1.3, 1.0 gives 1. The timer then wraps to 0, which ends the pop.
            if (scoretimer >= animationtime)
                scoretimer = 0;
        }

        /* 
         * MAINMENU
         * ALL LAYOUT FOR THE MAINMENU
         */

        /// <summary>
        /// just to reverence in the lambda expression
        /// </summary>
        /// <param name="spritebatch"></param>
        public void MainMenu(SpriteBatch spritebatch)
        {
            // Update runs before draw, so a selection change is highlighted in the same frame.
            UpdateMainMenu();
            DrawMainMenu(spritebatch);
        }

        /// <summary>
        /// Logic for controlling the main menu
        /// </summary>
        private void UpdateMainMenu()
        {
            if (InputManager.Instance.KeyPressed(Keys.Down))
            {
                // Down moves to the next enum value and the click sound plays before the wrap
                // check.
                mainbuttonstate++;
                selectsound.Play();
                // Wraps past the last value to the first. Quit (3) plus one is 4, which exceeds
                // the max, so the selection becomes Start (0).
                if (mainbuttonstate > Enum.GetValues(typeof(MainMenuButtons)).Cast<MainMenuButtons>().Max())
                    mainbuttonstate = Enum.GetValues(typeof(MainMenuButtons)).Cast<MainMenuButtons>().Min();
            }
            else if (InputManager.Instance.KeyPressed(Keys.Up))
            {
                mainbuttonstate--;
                selectsound.Play();
                if (mainbuttonstate < Enum.GetValues(typeof(MainMenuButtons)).Cast<MainMenuButtons>().Min())
                    mainbuttonstate = Enum.GetValues(typeof(MainMenuButtons)).Cast<MainMenuButtons>().Max();
            }

            // determine selected button
            for (int i = 0; i <= (int)Enum.GetValues(typeof(MainMenuButtons)).Cast<MainMenuButtons>().Max(); i++)
            {
                // Row i gets the selected texture only when it equals the current selection, and
                // every other row up to the enum's max gets the plain one.
                if (i == (int)mainbuttonstate)
                    buttontextures[i] = buttonselected;
                else
                    buttontextures[i] = button;
            }

            // actions for enter
            if(InputManager.Instance.KeyPressed(Keys.Enter))
            {
                // Enter acts on the current selection. It is read after the Up/Down handling, so
                // both keys in one frame act on the moved selection.
                switch (mainbuttonstate)
                {
                    case MainMenuButtons.Start:
                        // Every screen change pairs LoadLevel with LoadContent, passing this
                        // manager's ContentManager.
                        ScreenManager.Instance.LoadLevel("Tutorial");
                        ScreenManager.Instance.LoadContent(content);
                        break;
                    case MainMenuButtons.Select_Level:
                        ScreenManager.Instance.LoadLevel("LevelSelectMenu");
                        ScreenManager.Instance.LoadContent(content);
                        break;
                    case MainMenuButtons.Credits:
                        ScreenManager.Instance.LoadLevel("Credits");
                        ScreenManager.Instance.LoadContent(content);
                        break;
                    case MainMenuButtons.Quit:
                        ((Menu)ScreenManager.Instance.currentscreen).canquit = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Drawing for the main menu
        /// </summary>
        /// <param name="spritebatch"></param>
        private void DrawMainMenu(SpriteBatch spritebatch)
        {
            // calculate real start
            buttonstartposition = new Vector2(Game1.camera.Position.X, Game1.camera.Position.Y - buttonoffset.Y * ((int)Enum.GetValues(typeof(MainMenuButtons)).Cast<MainMenuButtons>().Max() - 1));
            // draw title
            DrawText(spritebatch, "Lost in Time", false, false, false, 1f);
            
            // draw buttons
            for (int i = 0; i <= (int)Enum.GetValues(typeof(MainMenuButtons)).Cast<MainMenuButtons>().Max(); i++)
            {
                // Rows sit buttonoffset apart around a start of camera Y minus 100×(max−1). For
                // the main menu (max 3) that is Y−200, so the rows fall at Y−200, Y−100, Y and
                // Y+100.
                spritebatch.Draw(buttontextures[i], buttonstartposition + buttonoffset * i, null, Color.White, 0f, new Vector2(buttontextures[i].Width / 2, buttontextures[i].Height / 2), Vector2.One, SpriteEffects.None, 0f);
                // Underscores in enum names become spaces, so Select_Level is labelled "Select
                // Level". The label is centered on the button's center.
                spritebatch.DrawString(currentfont, ((MainMenuButtons)i).ToString().Replace('_',' '),buttonstartposition + buttonoffset * i, Color.Black, 0f, new Vector2(currentfont.MeasureString(((MainMenuButtons)i).ToString()).X/2, currentfont.MeasureString(((MainMenuButtons)i).ToString()).Y/2), buttontextsize, SpriteEffects.None, 0f);
            }
            
        }

        /*
         * 
         * 
         * CREDITSMENU
         * 
         * 
         */
        /// <summary>
        /// just to reverence in the lambda expression
        /// </summary>
        /// <param name="spritebatch"></param>
        public void CreditsMenu(SpriteBatch spritebatch)
        {
            // Update runs before draw, as in every menu.
            UpdateCreditsMenu();
            DrawCreditsMenu(spritebatch);
        }

        /// <summary>
        /// Controlls for the credits menu
        /// </summary>
        private void UpdateCreditsMenu()
        {
            // The credits screen has one button, so Enter always returns to the main menu.
            if (InputManager.Instance.KeyPressed(Keys.Enter))
            {
                // LoadMenu loads the "Menu" level and its content.
                LoadMenu();
                
            }
        }

        /// <summary>
        /// Drawing for credits menu
        /// </summary>
        /// <param name="spritebatch"></param>
        private void DrawCreditsMenu(SpriteBatch spritebatch)
        {
            // calc real starting
            buttonstartposition = new Vector2(Game1.camera.Position.X, Game1.camera.Position.Y - buttonoffset.Y * ((int)Enum.GetValues(typeof(MainMenuButtons)).Cast<MainMenuButtons>().Max() - 1));
            // draw title
            DrawText(spritebatch, "Credits", false, false, false, 1f);
            // draw text
            DrawText(spritebatch, "Lost in Time by Alex Morgan", false, false, true, 1f);
            // Each call with stacktext true moves buttonstartposition down by one offset before
            // drawing, so these lines and their bands fall 100 units apart below the title.
            DrawText(spritebatch, "Northfield University of Applied Sciences, Multimedia Technology, Multimediaprojekt 1", false, false, true, 1f);
            DrawText(spritebatch, "Music: 'Nonstop', 'Furious Freak', 'Ouroboros', 'Latin Industries' by Kevin MacLeod (incompetech.com) Licensed under Creative Commons: By Attribution 3.0 License", false, false, true, 0.75f);
            DrawText(spritebatch, "Recommended screen resolution: 1080p", false, false, true, 0.75f);

            // Draw back button
            for (int i = 0; i <= (int)Enum.GetValues(typeof(CreditsMenuButtons)).Cast<CreditsMenuButtons>().Max(); i++)
            {
                // CreditsMenuButtons has only Back (0), so this draws a single button, using
                // texture slot 0.
                spritebatch.Draw(buttontextures[i], buttonstartposition + buttonoffset * i, null, Color.White, 0f, new Vector2(buttontextures[i].Width / 2, buttontextures[i].Height / 2), Vector2.One, SpriteEffects.None, 0f);
                spritebatch.DrawString(currentfont, ((CreditsMenuButtons)i).ToString().Replace('_', ' '), buttonstartposition + buttonoffset * i, Color.Black, 0f, new Vector2(currentfont.MeasureString(((CreditsMenuButtons)i).ToString()).X / 2, currentfont.MeasureString(((CreditsMenuButtons)i).ToString()).Y / 2), buttontextsize, SpriteEffects.None, 0f);
            }

        }

        /*
         * 
         * 
         * LEVELMENU
         * 
         * 
         */
        /// <summary>
        /// just to reverence in the lambda expression
        /// </summary>
        /// <param name="spritebatch"></param>
        public void LevelSelectMenu(SpriteBatch spritebatch)
        {
            // Update runs before draw, as in the other menus.
            UpdateLevelSelectMenu();
            DrawLevelSelectMenu(spritebatch);
        }

        /// <summary>
        /// Logic for controlling the level select menu
        /// </summary>
        private void UpdateLevelSelectMenu()
        {
            // Same wrap-around navigation as the main menu over five rows: Back (4) plus one goes
            // to Tutorial (0).
            if (InputManager.Instance.KeyPressed(Keys.Down))
            {
                levelselectbuttonstate++;
                selectsound.Play();
                // The enum's max is computed again on every check, so adding a value to the enum
                // extends the menu without other changes.
                if (levelselectbuttonstate > Enum.GetValues(typeof(LevelSelectMenuButtons)).Cast<LevelSelectMenuButtons>().Max())
                    levelselectbuttonstate = Enum.GetValues(typeof(LevelSelectMenuButtons)).Cast<LevelSelectMenuButtons>().Min();
            }
            else if (InputManager.Instance.KeyPressed(Keys.Up))
            {
                levelselectbuttonstate--;
                selectsound.Play();
                if (levelselectbuttonstate < Enum.GetValues(typeof(LevelSelectMenuButtons)).Cast<LevelSelectMenuButtons>().Min())
                    levelselectbuttonstate = Enum.GetValues(typeof(LevelSelectMenuButtons)).Cast<LevelSelectMenuButtons>().Max();
            }

            // determine selected button
            for (int i = 0; i <= (int)Enum.GetValues(typeof(LevelSelectMenuButtons)).Cast<LevelSelectMenuButtons>().Max(); i++)
            {
                // The highlight covers slots 0 to 4, the largest range used by any menu here.
                if (i == (int)levelselectbuttonstate)
                    buttontextures[i] = buttonselected;
                else
                    buttontextures[i] = button;
            }

            // actions for enter
            if (InputManager.Instance.KeyPressed(Keys.Enter))
            {
                // Each level entry loads the level whose name matches the enum value.
                switch (levelselectbuttonstate)
                {
                    case LevelSelectMenuButtons.Tutorial:
                        ScreenManager.Instance.LoadLevel("Tutorial");
                        ScreenManager.Instance.LoadContent(content);
                        break;
                    case LevelSelectMenuButtons.Level1:
                        ScreenManager.Instance.LoadLevel("Level1");
                        ScreenManager.Instance.LoadContent(content);
                        break;
                    case LevelSelectMenuButtons.Level2:
                        ScreenManager.Instance.LoadLevel("Level2");
                        ScreenManager.Instance.LoadContent(content);
                        break;
                    case LevelSelectMenuButtons.Level3:
                        ScreenManager.Instance.LoadLevel("Level3");
                        ScreenManager.Instance.LoadContent(content);
                        break;
                    // Back returns to the main menu, not to the previous screen.
                    case LevelSelectMenuButtons.Back:
                        LoadMenu();
                        break;
                }
            }
        }

        /// <summary>
        /// Drawing for the level select menu
        /// </summary>
        /// <param name="spritebatch"></param>
        private void DrawLevelSelectMenu(SpriteBatch spritebatch)
        {
            // calculate real start
            buttonstartposition = new Vector2(Game1.camera.Position.X, Game1.camera.Position.Y - buttonoffset.Y * ((int)Enum.GetValues(typeof(LevelSelectMenuButtons)).Cast<LevelSelectMenuButtons>().Max() - 1));
            // draw title
            DrawText(spritebatch, "Select a level", false, false, false, 1f);

            // draw buttons
            for (int i = 0; i <= (int)Enum.GetValues(typeof(LevelSelectMenuButtons)).Cast<LevelSelectMenuButtons>().Max(); i++)
            {
                // The max is 4, so the start is camera Y minus 300, and the rows run from Y−300 to
                // Y+100.
                spritebatch.Draw(buttontextures[i], buttonstartposition + buttonoffset * i, null, Color.White, 0f, new Vector2(buttontextures[i].Width / 2, buttontextures[i].Height / 2), Vector2.One, SpriteEffects.None, 0f);
                spritebatch.DrawString(currentfont, ((LevelSelectMenuButtons)i).ToString(), buttonstartposition + buttonoffset * i, Color.Black, 0f, new Vector2(currentfont.MeasureString(((LevelSelectMenuButtons)i).ToString()).X / 2, currentfont.MeasureString(((LevelSelectMenuButtons)i).ToString()).Y / 2), buttontextsize, SpriteEffects.None, 0f);
            }
        }




        /*
         * 
         * 
         * DEATHMENU
         * 
         * 
         */

        /// <summary>
        /// just to reverence in the lambda expression
        /// </summary>
        /// <param name="spritebatch"></param>
        public void DeathMenu(SpriteBatch spritebatch)
        {
            // Update runs before draw, as in the other menus.
            UpdateDeathMenu();
            DrawDeathMenu(spritebatch);
        }

        /// <summary>
        /// Logic for controlling the death menu
        /// </summary>
        private void UpdateDeathMenu()
        {
            if (InputManager.Instance.KeyPressed(Keys.Down))
            {
                deathbuttonstate++;
                selectsound.Play();
                if (deathbuttonstate > Enum.GetValues(typeof(DeathMenuButtons)).Cast<DeathMenuButtons>().Max())
                    deathbuttonstate = Enum.GetValues(typeof(DeathMenuButtons)).Cast<DeathMenuButtons>().Min();
            }
            else if (InputManager.Instance.KeyPressed(Keys.Up))
            {
                deathbuttonstate--;
                selectsound.Play();
                if (deathbuttonstate < Enum.GetValues(typeof(DeathMenuButtons)).Cast<DeathMenuButtons>().Min())
                    deathbuttonstate = Enum.GetValues(typeof(DeathMenuButtons)).Cast<DeathMenuButtons>().Max();
            }

            // determine selected button
            for (int i = 0; i <= (int)Enum.GetValues(typeof(DeathMenuButtons)).Cast<DeathMenuButtons>().Max(); i++)
            {
                if (i == (int)deathbuttonstate)
                    buttontextures[i] = buttonselected;
                else
                    buttontextures[i] = button;
            }

            // actions for enter
            if (InputManager.Instance.KeyPressed(Keys.Enter))
            {
                switch (deathbuttonstate)
                {
                    // Restart reloads the level named after the current screen's type.
                    case DeathMenuButtons.Restart:
                        RestartLevel();
                        break;
                    case DeathMenuButtons.Menu:
                        LoadMenu();
                        break;
                }
            }
        }

        /// <summary>
        /// Drawing for the death menu
        /// </summary>
        /// <param name="spritebatch"></param>
        private void DrawDeathMenu(SpriteBatch spritebatch)
        {
            // calculate real start
            buttonstartposition = new Vector2(Game1.camera.Position.X, Game1.camera.Position.Y - buttonoffset.Y * ((int)Enum.GetValues(typeof(DeathMenuButtons)).Cast<DeathMenuButtons>().Max() - 1));
            // draw title
            DrawText(spritebatch, "Try again", false, false, false, 1f);

            // draw buttons
            for (int i = 0; i <= (int)Enum.GetValues(typeof(DeathMenuButtons)).Cast<DeathMenuButtons>().Max(); i++)
            {
                // The death menu has max 1, so the start is camera Y itself, and the two rows fall
                // at Y and Y+100.
                spritebatch.Draw(buttontextures[i], buttonstartposition + buttonoffset * i, null, Color.White, 0f, new Vector2(buttontextures[i].Width / 2, buttontextures[i].Height / 2), Vector2.One, SpriteEffects.None, 0f);
                spritebatch.DrawString(currentfont, ((DeathMenuButtons)i).ToString(), buttonstartposition + buttonoffset * i, Color.Black, 0f, new Vector2(currentfont.MeasureString(((DeathMenuButtons)i).ToString()).X / 2, currentfont.MeasureString(((DeathMenuButtons)i).ToString()).Y / 2), buttontextsize, SpriteEffects.None, 0f);
            }
        }



        /*
         * 
         * 
         * LEVELEND
         * 
         * 
         */

        /// <summary>
        /// just to reverence in the lambda expression
        /// </summary>
        /// <param name="spritebatch"></param>
        public void LevelEndMenu(SpriteBatch spritebatch)
        {
            // Update runs before draw, as in the other menus.
            UpdateLevelEndMenu();
            DrawLevelEndMenu(spritebatch);
        }

        /// <summary>
        /// Logic for controlling the level end menu
        /// </summary>
        private void UpdateLevelEndMenu()
        {
            if (InputManager.Instance.KeyPressed(Keys.Down))
            {
                levelendbuttonstate++;
                selectsound.Play();
                if (levelendbuttonstate > Enum.GetValues(typeof(LevelEndButtons)).Cast<LevelEndButtons>().Max())
                    levelendbuttonstate = Enum.GetValues(typeof(LevelEndButtons)).Cast<LevelEndButtons>().Min();
            }
            else if (InputManager.Instance.KeyPressed(Keys.Up))
            {
                levelendbuttonstate--;
                selectsound.Play();
                if (levelendbuttonstate < Enum.GetValues(typeof(LevelEndButtons)).Cast<LevelEndButtons>().Min())
                    levelendbuttonstate = Enum.GetValues(typeof(LevelEndButtons)).Cast<LevelEndButtons>().Max();
            }

            // determine selected button
            for (int i = 0; i <= (int)Enum.GetValues(typeof(LevelEndButtons)).Cast<LevelEndButtons>().Max(); i++)
            {
                if (i == (int)levelendbuttonstate)
                    buttontextures[i] = buttonselected;
                else
                    buttontextures[i] = button;
            }

            // actions for enter
            if (InputManager.Instance.KeyPressed(Keys.Enter))
            {
                switch (levelendbuttonstate)
                {
                    case LevelEndButtons.Next:
                        // Next chooses the following level by the type name of the screen captured
                        // in LoadContent. Tutorial is special-cased to go to Level1.
                        if (currentscreen.GetType().Name == "Tutorial")
                        {
                            ScreenManager.Instance.LoadLevel("Level1");
                            ScreenManager.Instance.LoadContent(content);
                        }
                        else
                        {
                            // Other levels are named by a prefix followed by a number, and only
                            // the last character is treated as that number.
                            string levelname = currentscreen.GetType().Name;
                            // For "Level2" the last character "2" is parsed to 2, then incremented
                            // to 3.
                            int nextlevel = int.Parse(levelname.Substring(levelname.Length - 1));
                            nextlevel++;
                            // The prefix is everything but the last character, so "Level2" gives
                            // "Level" and the level loaded is "Level3".
                            string prefix = levelname.Substring(0, levelname.Length - 1);
                            ScreenManager.Instance.LoadLevel(prefix + nextlevel);
                            ScreenManager.Instance.LoadContent(content);
                        }
                        break;
                    // Restart uses RestartLevel, which reads the live current screen, unlike Next
                    // above.
                    case LevelEndButtons.Restart:
                        RestartLevel();
                        break;
                    case LevelEndButtons.Menu:
                        LoadMenu();
                        break;
                }
            }
        }

        /// <summary>
        /// Drawing for the level end menu
        /// </summary>
        /// <param name="spritebatch"></param>
        private void DrawLevelEndMenu(SpriteBatch spritebatch)
        {
            // calculate real start
            buttonstartposition = new Vector2(Game1.camera.Position.X, Game1.camera.Position.Y - buttonoffset.Y * ((int)Enum.GetValues(typeof(LevelEndButtons)).Cast<LevelEndButtons>().Max() - 1));
            // draw title
            DrawText(spritebatch, "", false, true, false, 1f);

            // draw buttons
            for (int i = 0; i <= (int)Enum.GetValues(typeof(LevelEndButtons)).Cast<LevelEndButtons>().Max(); i++)
            {
                // The level end menu has max 2, so the start is camera Y−100, and the three rows
                // fall at Y−100, Y and Y+100.
                spritebatch.Draw(buttontextures[i], buttonstartposition + buttonoffset * i, null, Color.White, 0f, new Vector2(buttontextures[i].Width / 2, buttontextures[i].Height / 2), Vector2.One, SpriteEffects.None, 0f);
                spritebatch.DrawString(currentfont, ((LevelEndButtons)i).ToString(), buttonstartposition + buttonoffset * i, Color.Black, 0f, new Vector2(currentfont.MeasureString(((LevelEndButtons)i).ToString()).X / 2, currentfont.MeasureString(((LevelEndButtons)i).ToString()).Y / 2), buttontextsize, SpriteEffects.None, 0f);
            }
            
        }





        /*
         * 
         * 
         * PAUSEMENU
         * 
         * 
         */

        /// <summary>
        /// just to reverence in the lambda expression
        /// </summary>
        /// <param name="spritebatch"></param>
        public void PauseMenu(SpriteBatch spritebatch)
        {
            UpdatePauseMenu();
            DrawPauseMenu(spritebatch);
        }

        /// <summary>
        /// Logic for controlling the pause menu
        /// </summary>
        private void UpdatePauseMenu()
        {
            if (InputManager.Instance.KeyPressed(Keys.Down))
            {
                pausebuttonstate++;
                selectsound.Play();
                if (pausebuttonstate > Enum.GetValues(typeof(PauseButtons)).Cast<PauseButtons>().Max())
                    pausebuttonstate = Enum.GetValues(typeof(PauseButtons)).Cast<PauseButtons>().Min();
            }
            else if (InputManager.Instance.KeyPressed(Keys.Up))
            {
                pausebuttonstate--;
                selectsound.Play();
                if (pausebuttonstate < Enum.GetValues(typeof(PauseButtons)).Cast<PauseButtons>().Min())
                    pausebuttonstate = Enum.GetValues(typeof(PauseButtons)).Cast<PauseButtons>().Max();
            }

            // determine selected button
            for (int i = 0; i <= (int)Enum.GetValues(typeof(PauseButtons)).Cast<PauseButtons>().Max(); i++)
            {
                if (i == (int)pausebuttonstate)
                    buttontextures[i] = buttonselected;
                else
                    buttontextures[i] = button;
            }

            // actions for enter
            if (InputManager.Instance.KeyPressed(Keys.Enter))
            {
                switch (pausebuttonstate)
                {
                    case PauseButtons.Resume:
                        // Resume only switches the current screen back to Playing, and no level is
                        // reloaded.
                        ScreenManager.Instance.currentscreen.screenstate = Screen.ScreenState.Playing;
                        break;
                    case PauseButtons.Restart:
                        RestartLevel();
                        break;
                    case PauseButtons.Menu:
                        LoadMenu();
                        break;
                }
            }
        }

        /// <summary>
        /// Drawing for the pause menu
        /// </summary>
        /// <param name="spritebatch"></param>
        private void DrawPauseMenu(SpriteBatch spritebatch)
        {
            // calculate real start
            buttonstartposition = new Vector2(Game1.camera.Position.X, Game1.camera.Position.Y - buttonoffset.Y * ((int)Enum.GetValues(typeof(PauseButtons)).Cast<PauseButtons>().Max() - 1));
            // draw title
            DrawText(spritebatch, "Paused", false, false, false, 1f);

            // draw buttons
            for (int i = 0; i <= (int)Enum.GetValues(typeof(PauseButtons)).Cast<PauseButtons>().Max(); i++)
            {
                spritebatch.Draw(buttontextures[i], buttonstartposition + buttonoffset * i, null, Color.White, 0f, new Vector2(buttontextures[i].Width / 2, buttontextures[i].Height / 2), Vector2.One, SpriteEffects.None, 0f);
                spritebatch.DrawString(currentfont, ((PauseButtons)i).ToString(), buttonstartposition + buttonoffset * i, Color.Black, 0f, new Vector2(currentfont.MeasureString(((PauseButtons)i).ToString()).X / 2, currentfont.MeasureString(((PauseButtons)i).ToString()).Y / 2), buttontextsize, SpriteEffects.None, 0f);
            }
        }




        /// <summary>
        /// Reloads the current screen's level by its runtime type name and then loads its content.
        /// </summary>
        private void RestartLevel()
        {
            // Reads ScreenManager's current screen at call time, not the one captured in
            // LoadContent.
            ScreenManager.Instance.LoadLevel(ScreenManager.Instance.currentscreen.GetType().Name);
            ScreenManager.Instance.LoadContent(content);
        }

        /// <summary>
        /// Returns to the main menu by loading the screen named "Menu".
        /// </summary>
        private void LoadMenu()
        {
            ScreenManager.Instance.LoadLevel("Menu");
            ScreenManager.Instance.LoadContent(content);
        }


        /// <summary>
        /// Draws text into the screen center
        /// </summary>
        public void DrawText(SpriteBatch spritebatch, string text, bool nopause = false, bool levelend = false, bool stacktext = false, float size = 1f)
        {
            // so I can pass variable which buttonstartposition to use
            if (nopause)
                buttonstartposition = new Vector2(Game1.camera.Position.X, Game1.camera.Position.Y);

            // Stacking adds one offset to the start for each call, so successive stacked calls
            // walk down the screen.
            if (stacktext)
                buttonstartposition += buttonoffset;

            // determine position
            textrectangle = new Rectangle((int)(buttonstartposition.X - ScreenManager.Instance.Dimensions.X / 2), (int)(buttonstartposition.Y - buttonoffset.Y * 1.5), (int)ScreenManager.Instance.Dimensions.X, (int)buttonoffset.Y);

            //draw
            spritebatch.Draw(textbackground, textrectangle, Color.White);
            // The band spans 150 to 50 units above the start, and the text is centered 100 above
            // it, in the band's middle. With levelend true, no text is drawn and the counting
            // score goes there instead. A medal appears once counting ends, chosen by score over
            // total coins: below 0.4 bronze, 0.4 up to 0.7 silver, otherwise gold. For example, 12
            // of 20 coins gives 0.6, which is silver.
            if(!levelend)
                spritebatch.DrawString(ScreenManager.Instance.roboto, text, buttonstartposition - buttonoffset, Color.White, 0f, new Vector2(ScreenManager.Instance.roboto.MeasureString(text).X / 2, ScreenManager.Instance.roboto.MeasureString(text).Y / 2), size, SpriteEffects.None, 0f); 
            else
            {
                // increase score
                IncreaseScore();

                // draw score
                spritebatch.DrawString(ScreenManager.Instance.roboto, scorecounter.ToString(), buttonstartposition - buttonoffset, Color.White, 0f, new Vector2(ScreenManager.Instance.roboto.MeasureString(scorecounter.ToString()).X / 2, ScreenManager.Instance.roboto.MeasureString(scorecounter.ToString()).Y / 2), size, SpriteEffects.None, 0f);

                // Medal if finished
                DetermineMedal(spritebatch);

                // sound
                if (!playscoringonce)
                {
                    // The flag is set before playing, so the scoring sound starts on the first
                    // level end frame only. It plays at volume 0.4 with no pitch or pan change.
                    playscoringonce = true;
                    scoringsound.Play(0.4f,0, 0);
                }
            }
            
        }

        /// <summary>
        /// Determines if and which medal to draw
        /// </summary>
        /// <param name="spritebatch"></param>
        private void DetermineMedal(SpriteBatch spritebatch)
        {
            // only if finished
            if (scorecounter < score)
                return;

            // determines number of Coins to evaluate medal
            
            if ((score / currentscreen.totalcoins) < 0.4f)
                DrawMedal(bronzemedal, spritebatch);
            else if ((score / currentscreen.totalcoins) >= 0.4f && (score / currentscreen.totalcoins) < 0.7f)
                DrawMedal(silvermedal, spritebatch);
            else
                DrawMedal(goldmedal, spritebatch);
        }

        /// <summary>
        /// Draws medal textures
        /// </summary>
        /// <param name="medal"></param>
        /// <param name="spritebatch"></param>
        private void DrawMedal(Texture2D medal, SpriteBatch spritebatch)
        {
            // The medal is centered 100 units to the right of the counted score's center.
            spritebatch.Draw(medal, buttonstartposition - buttonoffset + new Vector2(100,0), null, Color.White, 0f, new Vector2(medal.Width / 2, medal.Height / 2), Vector2.One, SpriteEffects.None, 0f);
            if(!playcompletiononce)
            {
                // As with the scoring sound, the completion sound plays on the first frame a medal
                // is drawn and then stays silent.
                playcompletiononce = true;
                completionsound.Play();
            }
        }

        /// <summary>
        /// Animates score counter, lerps it up to the score
        /// </summary>
        private void IncreaseScore()
        {
            // Once the counter has reached the score it stops advancing, and it is not reset here.
            if (scorecounter >= score)
                return;
            // Accumulates frame time, so the count-up speed depends on elapsed seconds and not on
            // the frame rate.
            counttimer += Game1.deltatime;
            // The count-up spans about 2.2 seconds. For example, with a score of 50 at counttimer
            // 1.1, amount is 0.5 and the counter shows 25. It stops at 1, so the last frame shows
            // the score itself.
            float amount = MathHelper.Min(counttimer / 2.2f, 1f);
            scorecounter = (int)MathHelper.Lerp(0, score, amount);
        }

        // Buttons of the different menus
        public enum CreditsMenuButtons
        {
            /// <summary>
            /// One row only, at index 0.
            /// </summary>
            Back = 0
        }

        /// <summary>
        /// Two rows, so the death menu's layout starts at the camera's Y.
        /// </summary>
        public enum DeathMenuButtons
        {
            Restart = 0,
            Menu = 1
        }

        /// <summary>
        /// Next, Restart and Menu map to rows 0 to 2. Row 0 is the one Enter acts on by default,
        /// because the field starts at 0.
        /// </summary>
        public enum LevelEndButtons
        {
            Next = 0,
            Restart = 1,
            Menu = 2
        }

        /// <summary>
        /// Five rows, the most of any menu, and within buttontextures' 11 slots. The names double
        /// as button labels.
        /// </summary>
        public enum LevelSelectMenuButtons
        {
            Tutorial = 0,
            Level1 = 1,
            Level2 = 2,
            Level3 = 3,
            Back = 4
        }

        /// <summary>
        /// Select_Level's underscore is turned into a space when its label is drawn.
        /// </summary>
        public enum MainMenuButtons
        {
            Start = 0,
            Select_Level = 1,
            Credits = 2,
            Quit = 3
        }

        /// <summary>
        /// Values start at 0 and are consecutive, which the index loops and the Min/Max wrap-around
        /// rely on.
        /// </summary>
        public enum PauseButtons
        {
            Resume = 0,
            Restart = 1,
            Menu = 2
        }
    }
}
