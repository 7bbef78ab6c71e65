/*
 * Tests the skydiving game. Each test creates its own Game1 and disposes of it afterwards, so
 * nothing carries over from one test to the next. The active screen is read through the game's
 * private ScreenManager, and the diver's private fields are read by reflection. ToMenu leaves the
 * splash screen and waits out the menu's one-second input lock. StartRun then starts a game and
 * jumps from the helicopter with Enter. Fall bypasses frame timing: it calls the screen manager's
 * Update directly with a fixed delta until the run ends, the height drops below a limit, or 100000
 * steps have passed.
 */
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using PELVENOR.Screens;
using Xunit;
using static PELVENOR.Tests.GameTestKit;

namespace PELVENOR.Tests
{
    [Collection("MonoGame")]
    public class SkyDiveTests : IDisposable
    {
        readonly Game1 game = new Game1();

        public SkyDiveTests()
        {
            // The first frame runs the game's initialisation and content loading, so the splash
            // screen is active when a test begins.
            game.RunOneFrame();
        }

        /// <summary>
        /// Disposing after every test lets the next test's new Game1 start without a previous
        /// game's state.
        /// </summary>
        public void Dispose() => DisposeGame(game);

        ScreenManager Screens => Get<ScreenManager>(game, "_screenManager");
        Screentype Active => Screens._activeScreen.screentype;
        Character Diver => game._character;

        /// <summary>
        /// The button is held for the given number of frames, three by default; the try-again click
        /// in the landing test passes 1.
        /// </summary>
        void Click(int x, int y, int frames = 3)
        {
            Mouse(x, y, true);
            Frames(game, frames);
            Mouse(x, y, false);
            Frames(game, 1);
        }

        void ToMenu()
        {
            Hold(Keys.Enter);
            Frames(game, 1);
            Hold();
            // Waits 65 frames, a little over one second, because the menu ignores clicks until a
            // second has passed.
            Frames(game, 65); // the menu accepts a click once a second has passed
        }

        void StartRun()
        {
            ToMenu();
            // A click at the screen centre starts the game screen. The Enter press that follows
            // makes the diver leave the helicopter.
            Click(640, 360);
            Assert.Equal(Screentype.Game, Active);
            Hold(Keys.Enter);
            Frames(game, 1);
            Hold();
        }

        /// <summary>Falls through the game screen's own Update in steps of delta, until the run ends or the height drops below a limit.</summary>
        void Fall(float delta, float untilHeight = float.NegativeInfinity)
        {
            // Stops at whichever comes first: the run ending, the height falling to the limit, or
            // the step cap, which keeps a run that never ends from hanging the test.
            for (int i = 0; i < 100000 && !game._inputSender.runFinished && Get<float>(Diver, "height") > untilHeight; i++)
                Screens.Update(delta);
        }

        [Fact]
        public void Splash_EnterOpensTheMainMenu()
        {
            Assert.Equal(Screentype.Splash, Active);
            ToMenu();
            Assert.Equal(Screentype.Main, Active);
        }

        [Fact]
        public void MainMenu_OptionsClickOnTheLeftPartStaysOnOptions()
        {
            ToMenu();
            // A click at (500, 440) lands on the left part of the options button; after 70 frames
            // the options screen must be showing, reached from the menu.
            Click(500, 440);
            Frames(game, 70);
            Assert.Equal(Screentype.Options, Active);
            Assert.True(game._inputSender.swapToOptionsScreenFromMenuScreen);
        }

        [Fact]
        public void Run_SteepFallBreaksTheParachuteAndEndsInDeath()
        {
            StartRun();
            Assert.False(Diver.inHelicopter);
            Assert.True(game._inputSender.helicopterSayBye);
            Hold(Keys.D);
            // Holding D until the height falls to 3000 tilts the diver to 85° and raises the speed
            // to at least 200. The colour must then differ from the standard one.
            Fall(0.05f, untilHeight: 3000);
            Assert.Equal(85f, Get<float>(Diver, "angle"));
            Assert.True(Get<float>(Diver, "speed") >= 200);
            Assert.NotEqual(game.standardColor, game._inputSender.color);
            // At that speed, opening the parachute with Space breaks it. The rest of the fall then
            // ends the run with 0 points, and the highscore stays 0.
            Hold(Keys.Space);
            Screens.Update(0.05f);
            Assert.True(Get<bool>(Diver, "parachuteBroken"));
            Hold();
            Fall(0.05f);
            Assert.True(game._inputSender.runFinished);
            Assert.Equal(0f, Get<float>(Diver, "points"));
            Assert.Equal(0, game._inputSender.highscore);
        }

        [Fact]
        public void Landing_WithTheParachuteRaisesTheHighscore_TryAgainResets()
        {
            StartRun();
            Hold(Keys.D);
            Screens.Update(0.3f); // 5 + 13.5 degrees: slow enough to stay under 200
            Hold();
            // After a short tilt, the diver falls freely down to 150 height. The parachute opens
            // there, and the landing must raise the highscore.
            Fall(0.05f, untilHeight: 150);
            Hold(Keys.Space);
            Screens.Update(0.05f);
            Hold();
            Assert.True(Get<bool>(Diver, "parachuteDrawn"));
            Fall(0.05f);
            Assert.True(game._inputSender.runFinished);
            Assert.True(game._inputSender.highscore > 0);
            // A click at (320, 360) starts a new run on the game screen, with the diver back in
            // the helicopter and the run no longer finished.
            Click(320, 360, 1);
            Assert.Equal(Screentype.Game, Active);
            Assert.True(Diver.inHelicopter);
            Assert.False(game._inputSender.runFinished);
        }

        [Fact]
        public void Escape_PausesTheRun_ResumeReturnsToIt()
        {
            StartRun();
            // Escape halfway through the fall opens the options screen. The height must not change
            // while it is open, and a click at (840, 408) returns to the running game.
            Fall(0.05f, untilHeight: 9000);
            Hold(Keys.Escape);
            Frames(game, 1);
            Hold();
            Assert.Equal(Screentype.Options, Active);
            var height = Get<float>(Diver, "height");
            Frames(game, 65);
            Assert.Equal(height, Get<float>(Diver, "height"));
            Click(840, 408);
            Assert.Equal(Screentype.Game, Active);
            Assert.False(Diver.inHelicopter);
        }

        [Fact]
        public void Options_SliderMutesAndMenuReturns()
        {
            ToMenu();
            Click(700, 440);
            Assert.Equal(Screentype.Options, Active);
            Frames(game, 65);
            // Dragging the slider handle from x 589 to x 400 at y 322, one frame per step, sets
            // the master volume to 0.
            foreach (var x in new[] { 589, 560, 520, 480, 440, 400 })
            {
                Mouse(x, 322, true);
                Frames(game, 1);
            }
            Mouse(400, 322, false);
            Assert.Equal(0f, SoundEffect.MasterVolume);
            Click(440, 408);
            Assert.Equal(Screentype.Main, Active);
            // SoundEffect.MasterVolume is static for the whole process, so it is set back to 0.09
            // for the tests that follow.
            SoundEffect.MasterVolume = 0.09f;
        }

        [Fact]
        public void Credits_OpenFromTheMenu_EnterReturns()
        {
            ToMenu();
            // A click at (640, 520) opens the credits; Enter returns to the main menu.
            Click(640, 520);
            Assert.Equal(Screentype.Credits, Active);
            Hold(Keys.Enter);
            Frames(game, 1);
            Assert.Equal(Screentype.Main, Active);
        }
    }
}
