/*
 * Shows a typed intro in a box at the view's centre, then the lives and score texts at the view's
 * top left, plus a win or game-over line. Update types the intro with a typewriter sound. Once the
 * intro and its pause are over, it adds frame time to the score while countScore is true.
 * SetLives, ShowWinText and HideWinText set the flags that pick the message. Every position is
 * derived from the view each frame, so the HUD follows the camera.
 */
using BasicsGameDev;
using SFML.Graphics;
using SFML.System;

namespace PELVENOR
{
    /// <summary>
    /// The typed intro, then lives and score at the top left of the view; the score counts the
    /// seconds of play while countScore. Shows the win and game-over texts.
    /// </summary>
    public class HUD : GameObject
    {
        private const string IntroText = "ChotGPT has made itself immortal.\nSix switches keep it alive.\nFind them and turn them all off.";
        private const float CharactersPerSecond = 30f, PauseAfterIntro = 1.5f;

        public bool introActive = true;
        public bool countScore = true;

        private readonly View view;
        private Text intro, lives, score, message;
        private RectangleShape introBox;
        private float introTime, seconds;
        private bool won, lost;

        public HUD(View view)
        {
            this.view = view;
        }

        public override void Initialize()
        {
            var font = AssetManager.Instance.fonts["Pixel"];
            intro = new Text("", font, 40);
            lives = new Text("", font, 40);
            score = new Text("", font, 40);
            message = new Text("", font, 56) { FillColor = Color.Yellow, OutlineColor = Color.Black, OutlineThickness = 3 };
            introBox = new RectangleShape(new Vector2f(1200, 220)) { FillColor = new Color(0, 0, 0, 200), OutlineColor = Color.White, OutlineThickness = 3 };
            AssetManager.Instance.sounds["Typewriter"].Play();
        }

        public override void Update(float deltaTime)
        {
            if (introActive)
            {
                introTime += deltaTime;
                // After 0.5 s the first 15 characters show; the cast truncates, and Math.Min stops
                // at the full text.
                int typed = Math.Min(IntroText.Length, (int)(introTime * CharactersPerSecond));
                intro.DisplayedString = IntroText.Substring(0, typed);
                if (typed == IntroText.Length)
                    AssetManager.Instance.sounds["Typewriter"].Stop();
                // The division is by a float, so the time is not rounded down to whole seconds.
                if (introTime > IntroText.Length / CharactersPerSecond + PauseAfterIntro)
                    introActive = false;
            }
            else if (countScore)
                seconds += deltaTime;
            score.DisplayedString = "Score " + (int)seconds;
            // Won takes precedence when both flags are set, and an empty string hides the message
            // in Draw.
            message.DisplayedString = won ? "ChotGPT is defeated! Press Enter to play again." : lost ? "Game over. Press Enter to restart." : "";
        }

        public override void Draw(RenderWindow window)
        {
            var topLeft = view.Center - view.Size * 0.5f;
            // During the intro only the box and its text are drawn; the early return hides lives,
            // score and message.
            if (introActive)
            {
                introBox.Position = view.Center - introBox.Size * 0.5f;
                intro.Position = introBox.Position + new Vector2f(30, 30);
                window.Draw(introBox);
                window.Draw(intro);
                return;
            }
            lives.Position = topLeft + new Vector2f(30, 20);
            score.Position = topLeft + new Vector2f(30, 70);
            window.Draw(lives);
            window.Draw(score);
            if (message.DisplayedString != "")
            {
                // Centred horizontally on the view by half its measured width, and placed 200
                // pixels above the centre.
                message.Position = view.Center - new Vector2f(message.GetLocalBounds().Width / 2, 200);
                window.Draw(message);
            }
        }

        public void ShowWinText()
        {
            won = true;
        }

        public void HideWinText()
        {
            won = false;
        }

        /// <summary>Called every frame; the first time no life is left it is game over.</summary>
        public void SetLives(int lives)
        {
            this.lives.DisplayedString = "Lives " + lives;
            // The sound plays only on the frame lives first drop to 0 or below, and lost clears
            // again if lives rise above 0.
            if (lives <= 0 && !lost)
                AssetManager.Instance.sounds["GameOver"].Play();
            lost = lives <= 0;
        }

        /// <summary>A new run starts from 0, won or not.</summary>
        public void ResetScore(bool bossDefeated)
        {
            seconds = 0;
        }
    }
}
