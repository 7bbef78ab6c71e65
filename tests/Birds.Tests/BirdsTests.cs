/*
 * Runs a MonoGame Game1 frame by frame with the GameTestKit helpers, holding keys and reading the
 * game's private fields by name. The constructor builds a fresh game for every test. It first
 * zeroes the static Globals.wavetimer, which would otherwise carry the spawn clock over from the
 * previous test. Tests that wait on the game go through RunUntil, so a condition that never comes
 * true ends the wait after a fixed number of frames and the next assertion fails.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PELVENOR.Entities;
using Xunit;
using static PELVENOR.Tests.GameTestKit;

namespace PELVENOR.Tests
{
    /// <summary>
    /// Classes in the same xUnit collection never run in parallel, so tests that share the static
    /// Globals cannot overlap.
    /// </summary>
    [Collection("MonoGame")]
    public class BirdsTests : IDisposable
    {
        readonly Game1 game;

        public BirdsTests()
        {
            Globals.wavetimer = 0;
            game = new Game1();
            game.RunOneFrame();
        }

        public void Dispose() => DisposeGame(game);

        /// <summary>
        /// Each read looks the field up again by name, so a test always sees the object the game
        /// holds at that moment.
        /// </summary>
        Bird Bird => Get<Bird>(game, "_bird");
        Level Level => Get<Level>(game, "_level");
        Boat Boat => Get<Boat>(game, "_boat");
        Sprite[] Tiles => Get<Sprite[]>(game, "_backgroundTiles");

        void RunUntil(Func<bool> done)
        {
            // The 600-frame cap stops a wait that never ends; the caller's assertion then reports
            // the failure.
            for (int i = 0; i < 600 && !done(); i++) Frames(game, 1);
        }

        /// <summary>Puts the bird into the gap of a row so that the row cannot hit it.</summary>
        void IntoTheGap(Wave wave)
        {
            // hole is the index of the one null slot in the row of boxes.
            int hole = Array.IndexOf(wave._wave, null);
            // 1920 / 11 is integer division and gives 174; for hole 3 the bird goes to 174·3 + 148
            // = 670.
            Bird.Position.X = 1920 / 11 * hole + 148; // Rectangle2 (x+14, 133 wide) inside the slot at 142 + 174·hole
        }

        [Fact]
        public void Bird_ArrowKeysMoveItAndTheScreenEdgesStopIt()
        {
            Hold(Keys.Right);
            Frames(game, 90);
            // The bird may stop anywhere from 1740 to 1759.
            float right = 1920 - 160 - 20;
            Assert.InRange(Bird.Position.X, right, right + 19);
            Hold(Keys.Up);
            Frames(game, 30);
            Assert.InRange(Bird.Position.Y, -19, 0);
            // Hold with no keys releases everything; the bird must then not drift, so it has no
            // momentum.
            Hold();
            var still = Bird.Position;
            Frames(game, 5);
            Assert.Equal(still, Bird.Position);
        }

        [Fact]
        public void Rows_OfTenWithOneGapRiseEveryOneAndAHalfSeconds()
        {
            RunUntil(() => Level._waves.Count == 1);
            // The first row appears when wavetimer is near 3 s and the second near 4.5 s, which
            // gives the 1.5 s spacing.
            Assert.InRange(Globals.wavetimer, 2.9f, 3.1f);
            var first = Level._waves[0];
            Assert.Equal(10, first._wave.Length);
            Assert.Single(first._wave, b => b == null);
            // With the bird in the gap, the row passes it, and isrunning still being true at the
            // end confirms that.
            IntoTheGap(first);
            var box = first._wave.First(b => b != null);
            var y = box.Position.Y;
            RunUntil(() => Level._waves.Count == 2);
            Assert.InRange(Globals.wavetimer, 4.4f, 4.6f);
            Assert.True(box.Position.Y < y - 1000);
            // For example, a first gap at 4 and a second at 6 gives step 2. A new gap at slot 2 or
            // 7 is accepted whatever the step.
            int step = Math.Abs(Array.IndexOf(Level._waves[1]._wave, null) - Array.IndexOf(first._wave, null));
            Assert.True(step == 2 || step == 3 || Array.IndexOf(Level._waves[1]._wave, null) is 2 or 7);
            Assert.True(Globals.isrunning);
        }

        [Fact]
        public void Background_ScrollsUpAndWraps_BoatCrossesToTheLeft()
        {
            Frames(game, 60);
            Assert.True(Tiles[0].Position.Y < -90); // 100 px/s
            // The second tile stays exactly one screen height, 1080, below the first.
            Assert.Equal(Tiles[0].Position.Y + 1080, Tiles[1].Position.Y, 0.01f);
            // The boat starts at 1920 and moves five times as far as the tile. A tile at −100 puts
            // the boat at 1420.
            Assert.Equal(-5 * Tiles[0].Position.Y, 1920 - Boat._positionX, 1f); // 500 px/s
            // The tile is set just short of its wrap point, so one more frame must move it back
            // down below the screen.
            Tiles[0].Position.Y = -1079;
            Frames(game, 1);
            Assert.True(Tiles[0].Position.Y > 1000);
        }

        [Fact]
        public void TouchingABox_EndsTheRunAndEverythingStops()
        {
            RunUntil(() => Level._waves.Count == 1);
            var row = Level._waves[0];
            var box = row._wave.First(b => b != null);
            // The bird is placed in the box's column, in the path of the rising row.
            Bird.Position = new Vector2(box.Position.X, 500);
            RunUntil(() => !Globals.isrunning);
            Assert.False(Globals.isrunning);
            var bird = Bird.Position;
            var boat = Boat._positionX;
            var boxY = box.Position.Y;
            var tile = Tiles[0].Position;
            // Left is held after the crash to show that every update has stopped, not only the
            // bird's.
            Hold(Keys.Left);
            Frames(game, 10);
            Assert.Equal(bird, Bird.Position);
            Assert.Equal(boat, Boat._positionX);
            Assert.Equal(boxY, box.Position.Y);
            Assert.Equal(tile, Tiles[0].Position);
        }

        [Fact]
        public void Escape_Quits()
        {
            Hold(Keys.Escape);
            Frames(game, 1);
            Assert.True(ExitRequested(game));
        }
    }
}
