/*
 * Tests that drive a real Game1 through simulated mouse and key input and read its private state
 * with the reflection helper Get. Each test builds a fresh game and runs one frame so the menu is
 * in place. StartGame then clicks the start button and expects a GameState. Play calls that
 * state's Update directly in 50 ms steps, with no drawing. Several checked values are static, such
 * as Tower.health, GameState.gameOver and Waves.waveNr, so they carry over between game instances.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PELVENOR.Objects;
using PELVENOR.states;
using Xunit;
using static PELVENOR.Tests.GameTestKit;

namespace PELVENOR.Tests
{
    /// <summary>
    /// xUnit runs tests in one collection one after another, so they never race on the shared
    /// static game values or the simulated mouse.
    /// </summary>
    [Collection("MonoGame")]
    public class TowerholdTests : IDisposable
    {
        readonly Game1 game = new Game1();
        /// <summary>
        /// Accumulates across Play calls, so the total game time keeps rising between calls in the
        /// same test.
        /// </summary>
        TimeSpan time;

        public TowerholdTests()
        {
            game.RunOneFrame();
        }

        public void Dispose() => DisposeGame(game);

        State Current => Get<State>(game, "_currentState");

        /// <summary>
        /// Each change is followed by two frames, so the game sees the press and the release in
        /// separate updates.
        /// </summary>
        void Click(int x, int y)
        {
            Mouse(x, y, true);
            Frames(game, 2);
            Mouse(x, y, false);
            Frames(game, 2);
        }

        GameState StartGame()
        {
            Click(250, 480);
            return Assert.IsType<GameState>(Current);
        }

        /// <summary>Runs the game state's own Update for simulated seconds, without drawing.</summary>
        void Play(GameState state, double seconds, Func<bool> until = null)
        {
            var step = TimeSpan.FromSeconds(0.05);
            // The until check runs before every step, so a condition that is already met runs no
            // step at all; 60 seconds allows up to 1200 steps.
            for (double t = 0; t < seconds && (until == null || !until()); t += 0.05)
            {
                time += step;
                state.Update(new GameTime(time, step));
            }
        }

        [Fact]
        public void Menu_CreditsToggles_StartOpensAGame()
        {
            Assert.IsType<MenuState>(Current);
            Click(250, 580);
            Assert.True(Get<bool>(Current, "credits"));
            Click(250, 580);
            Assert.False(Get<bool>(Current, "credits"));
            StartGame();
        }

        [Fact]
        public void Shooting_OneShotPerPressInThePlayArea()
        {
            var shot = Get<MouseShot>(StartGame(), "mouseShot");
            Frames(game, 50); // the 0.8 s fire rate
            Click(600, 600);
            Frames(game, 50);
            // One click costs one round: 200 becomes 199.
            Assert.Equal(199, shot.weaponAmmunition);
            // Holding the button for 60 frames still fires only once, so the count drops by just
            // one more.
            Mouse(600, 600, true);
            Frames(game, 60);
            Mouse(600, 600, false);
            Frames(game, 1);
            Assert.Equal(198, shot.weaponAmmunition);
            Click(600, 200); // above the play area
            Assert.Equal(198, shot.weaponAmmunition);
        }

        [Fact]
        public void Spiders_ReachTheTowerAndAttackIt()
        {
            var state = StartGame();
            Play(state, 60, () => Tower.health < 200);
            Assert.True(Tower.health < 200);
            Assert.False(GameState.gameOver);
        }

        [Fact]
        public void ClearedWave_PaysPerKillAndStartsTheNext()
        {
            var state = StartGame();
            var waves = Get<Waves>(state, "waves");
            var spiders = Get<Spider[]>(state, "spiders");
            Play(state, 0.1);
            // The current wave covers spider indices from totalLastWaveSpiders up to, but not
            // including, totalWaveSpiders.
            int count = waves.totalWaveSpiders - waves.totalLastWaveSpiders;
            for (int i = waves.totalLastWaveSpiders; i < waves.totalWaveSpiders; i++)
                spiders[i].spiderState = false;
            Play(state, 0.1);
            // Money must equal exactly 12 per cleared spider, so the player starts with none; for
            // example, 5 kills give 60.
            Assert.Equal(12 * count, Get<Player>(state, "player").money);
            Assert.Equal(1, Waves.waveNr);
        }

        [Fact]
        public void Shop_AmmunitionUpgradesAndHoverTexts()
        {
            var state = StartGame();
            var player = Get<Player>(state, "player");
            var shot = Get<MouseShot>(state, "mouseShot");
            player.money = 100;
            Click(1050, 180);
            // The ammunition button raises ammunition from 200 to 250 for 20 money, which leaves
            // 80 of the 100.
            Assert.Equal(250, shot.weaponAmmunition);
            Assert.Equal(80, player.money);
            Click(1250, 30); // Precision, 20$, then 35$
            Assert.Equal(0.3f, shot.weaponPrecision, 3);
            Assert.Equal(35, state.precisionPrice);
            Mouse(1250, 100, false);
            Frames(game, 1);
            Assert.Contains(Get<System.Collections.Generic.List<Component>>(state, "_gameComponent"),
                c => ((controls.Button)c).displayedHoverText == "Waffengeschaden +1");
        }

        [Fact]
        public void GameOver_EndPanelRestartsAFreshGame()
        {
            var state = StartGame();
            // With health at 1, the first hit ends the game, and the assert below shows health
            // stops at 0.
            Tower.health = 1;
            Play(state, 60, () => GameState.gameOver);
            Assert.True(GameState.gameOver);
            Assert.Equal(0, Tower.health);
            Click(800, 530);
            var fresh = Assert.IsType<GameState>(Current);
            Assert.NotSame(state, fresh);
            Assert.False(GameState.gameOver);
            // Restarting resets the static health to 200 even though it outlives the old state.
            Assert.Equal(200, Tower.health);
        }

        [Fact]
        public void Escape_QuitsDuringAGame()
        {
            var state = StartGame();
            Hold(Keys.Escape);
            // Calling Update directly with a made-up GameTime reads the held Escape key without
            // running a full frame.
            state.Update(new GameTime(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(0.016)));
            Assert.True(Get<bool>(game, "_shouldExit"));
        }
    }
}
