/*
 * Drives a MonoGame platformer through the ScreenManager singleton: menus, the tutorial and
 * levels, the player, enemies and pick-ups. Before building each Game1, the constructor clears
 * ScreenManager's static instance field by reflection. Current and Player then read the manager's
 * screen and player on every access, so they follow each screen change. Press holds a key for one
 * frame and releases it for one, so two presses of the same key count as two presses, not one
 * hold. Time in the game freezes while the player stands still, so Move keeps it running by
 * switching between D and A.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static PELVENOR.Tests.GameTestKit;

namespace PELVENOR.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which matters because the ScreenManager
    /// and Game1 flags are static.
    /// </summary>
    [Collection("MonoGame")]
    public class GemsTests : IDisposable
    {
        readonly Game1 game;

        public GemsTests()
        {
            // One ScreenManager per game, as in a real run.
            typeof(ScreenManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            game = new Game1();
            game.RunOneFrame();
        }

        public void Dispose() => DisposeGame(game);

        static Screen Current => ScreenManager.Instance.currentscreen;
        static Player Player => ScreenManager.Instance.player;

        void Press(Keys key)
        {
            Hold(key);
            Frames(game, 1);
            Hold();
            Frames(game, 1);
        }

        /// <summary>Main menu → Select Level → the n-th entry (Tutorial, Level1, Level2, Level3, Back).</summary>
        void SelectLevel(int entry)
        {
            Press(Keys.Down);
            Press(Keys.Enter);
            Assert.Equal("LevelSelectMenu", Current.GetType().Name);
            // Each Down moves one entry. Entry 0 is Tutorial, so SelectLevel(1) opens Level1 and
            // SelectLevel(4) chooses Back.
            for (int i = 0; i < entry; i++) Press(Keys.Down);
            Press(Keys.Enter);
        }

        void Tutorial()
        {
            // Enter on the main menu's starting entry opens the Tutorial directly, without the
            // level-select menu.
            Press(Keys.Enter);
            Assert.Equal("Tutorial", Current.GetType().Name);
            // Only the first frames of the Tutorial run here, so the player is grounded before a
            // test acts.
            Frames(game, 40); // the player falls onto the ground
            Assert.True(Player.isgrounded);
        }

        Enemy Spawn(Enemy.Type type, Vector2 position, float speed = 0f)
        {
            // The enemy loads its content from the current screen's ContentManager before it joins
            // that screen's list, so the screen never updates an enemy without textures.
            var enemy = new Enemy(position, 0f, Vector2.One, speed, type, 1);
            enemy.LoadContent(Get<ContentManager>(Current, "content"));
            Current.enemies.Add(enemy);
            return enemy;
        }

        /// <summary>Runs frames, holding D and A by turns so that time keeps moving while the player stays put.</summary>
        void Move(int frames, Func<bool> until = null)
        {
            // until is checked before each frame, so the loop can end having run no frames at all.
            for (int i = 0; i < frames && (until == null || !until()); i++)
            {
                // i / 2 % 2 gives D on frames 0–1, A on 2–3, D on 4–5, and so on. Two frames each
                // way keep the net drift near zero.
                Hold(i / 2 % 2 == 0 ? Keys.D : Keys.A);
                Frames(game, 1);
            }
            // Keys are released at the end so the next Frames call does not move the player.
            Hold();
        }

        [Fact]
        public void Menu_SelectLevelEscapeReturns_CreditsBack()
        {
            Assert.IsType<Menu>(Current);
            // Entry 4 is Back and returns to the main menu.
            SelectLevel(4);
            Assert.IsType<Menu>(Current);
            // A single Down reaches Select Level again, so the returned menu starts on its first
            // entry.
            Press(Keys.Down);
            Press(Keys.Enter);
            Assert.Equal("LevelSelectMenu", Current.GetType().Name);
            Press(Keys.Escape);
            Assert.IsType<Menu>(Current);
            // Two Downs from the first entry reach Credits.
            Press(Keys.Down);
            Press(Keys.Down);
            Press(Keys.Enter);
            Assert.Equal("Credits", Current.GetType().Name);
            Press(Keys.Enter);
            Assert.IsType<Menu>(Current);
        }

        [Fact]
        public void Menu_QuitExits()
        {
            // Up from the first entry wraps to the last one, Quit.
            Press(Keys.Up);
            Press(Keys.Enter);
            // Enter only sets canquit; the exit is requested on the following frame.
            Assert.True(((Menu)Current).canquit);
            Frames(game, 1);
            Assert.True(ExitRequested(game));
        }

        [Fact]
        public void Level1_LoadsItsMapWithPlayerSpawnsAndHud()
        {
            SelectLevel(1);
            Assert.Equal("Level1", Current.GetType().Name);
            Assert.Equal(new Vector2(96, 992), Current.map.startposition);
            Assert.Equal(15, Current.enemies.Count);
            Assert.Equal(30, Current.collectables.Count);
            Assert.Equal(4, Player.Lives);
            Assert.True(Current.totalcoins > 0);
            // The level's music instance is checked after two more frames, by which time it must
            // be playing.
            Frames(game, 2);
            Assert.Equal(SoundState.Playing, Get<SoundEffectInstance>(Current, "soundinstance").State);
        }

        [Fact]
        public void Level3Next_LoadsTheMenuOnce()
        {
            SelectLevel(3);
            // Standing on the end position ends Level3 within three frames.
            Player.Position = Current.map.endposition;
            Frames(game, 3);
            Assert.True(Current.levelended);
            Press(Keys.Enter);
            Assert.IsType<Menu>(Current);
            // Exactly four songs after this single Enter check that the menu's content was not
            // loaded a second time.
            Assert.Equal(4, Get<System.Collections.Generic.List<SoundEffect>>(Current, "songs").Count);
        }

        [Fact]
        public void Player_RunsJumpsTwiceAndLands()
        {
            Tutorial();
            var x = Player.Position.X;
            Hold(Keys.D);
            Frames(game, 20);
            // Twenty frames of D must cover more than 50 px and show the walking animation.
            Assert.True(Player.Position.X > x + 50);
            Assert.Equal(Player.State.Walking, Player.Animationstate);
            Press(Keys.W);
            // Y grows downward, so a negative vertical velocity means the jump has started.
            Assert.True(Player.velocity.Y < 0);
            Frames(game, 10);
            var y = Player.Position.Y;
            Press(Keys.W);
            Frames(game, 5);
            Assert.True(Player.Position.Y < y); // the second jump lifts it again
            Press(Keys.W);
            // A velocity.Y above −350 right after the third press is taken to mean that no new
            // jump was given.
            Assert.True(Player.velocity.Y > -350); // no third jump in the air
            // The loop waits up to 150 frames to land. One more frame is then needed before the
            // animation switches to Idle.
            for (int i = 0; i < 150 && !Player.isgrounded; i++) Frames(game, 1);
            Assert.True(Player.isgrounded);
            Frames(game, 1);
            Assert.Equal(Player.State.Idle, Player.Animationstate);
            Press(Keys.W);
            Assert.True(Player.velocity.Y < 0); // landing gives the jumps back
        }

        [Fact]
        public void Tutorial_HintsFollowTheWayOutAndBack()
        {
            Tutorial();
            var start = Current.map.startposition;
            var hints = new System.Collections.Generic.List<string>();
            // The player goes out to 2900 and comes back. On the way back, 1100 gives None
            // although 1200 on the way out gave Jump, so the hint follows the player's progress
            // and not only the distance.
            foreach (var distance in new[] { 400, 700, 1200, 1600, 2900, 2000, 1400, 1100 })
            {
                Player.Position = new Vector2(start.X + distance, start.Y);
                Frames(game, 40); // half a second between two hints
                hints.Add(Get<object>(Current, "tutorialstate").ToString());
            }
            Assert.Equal(new[] { "Time", "Walker", "Jump", "Shield", "Coins", "Hearts", "Exit", "None" }, hints);
        }

        [Fact]
        public void StandingStill_FreezesTime()
        {
            Tutorial();
            var walker = Spawn(Enemy.Type.Walking, Player.Position + new Vector2(600, -200), 60f);
            Frames(game, 10);
            // The player has not moved for ten frames, so slow motion is on.
            Assert.True(Game1.slowmo);
            var at = walker.Position;
            Frames(game, 10);
            // While time is frozen, the walker does not move at all, despite its speed of 60.
            Assert.Equal(at, walker.Position);
            // The music pitch is lowered to −0.3 while time is frozen.
            Assert.Equal(-0.3f, Get<SoundEffectInstance>(Current, "soundinstance").Pitch, 3);
            // Walking starts time again, so the walker must move.
            Move(10);
            Assert.NotEqual(at, walker.Position);
        }

        [Fact]
        public void PickUps_ScoreLivesAndShield()
        {
            Tutorial();
            var content = Get<ContentManager>(Current, "content");
            foreach (var item in new Collectable[] { new Gem(Collectable.Color.Blue, Player.Position, 0f, Vector2.One),
                new Crystal(Collectable.Color.Red, Player.Position, 0f, Vector2.One), new Shield(Collectable.Color.Red, Player.Position, 0f, Vector2.One) })
            {
                item.LoadContent(content);
                Current.collectables.Add(item);
            }
            Move(2);
            // The three pick-ups together add 14 to the score, raise lives from 4 to 5 and turn on
            // the shield.
            Assert.Equal(10 + 4, Current.Score);
            Assert.Equal(5, Player.Lives);
            Assert.True(Player.Invulnerable);
            bool tinted = false;
            // Up to 400 frames run until the shield ends. Any frame with a non-white tint is
            // recorded along the way.
            Move(400, () => { tinted |= Get<Color>(Player, "color") != Color.White; return !Player.Invulnerable; });
            Assert.True(tinted); // the shield blinks
            Player.colorswitch = true; // it ends on a tinted frame
            Move(2);
            // Two frames after the shield ends, the colour must be white again, even though the
            // last frame was tinted.
            Assert.Equal(Color.White, Get<Color>(Player, "color"));
        }

        [Fact]
        public void HurtTiles_CostLivesWithGrace_DeathMenuRestarts()
        {
            Tutorial();
            // The first tile that hurts serves for all four hits.
            var hurt = Current.map.collisiontiles.First(t => t.doeshurt);
            var ground = Player.Position.Y;
            // Each round walks into the tile from 40 px to its left and waits up to 60 frames for
            // one life to go. In the first round, lives drop from 4 to 3.
            for (int lives = 3; lives >= 0; lives--)
            {
                Player.Position = new Vector2(hurt.position.Left - 40, ground);
                Hold(Keys.D);
                for (int i = 0; i < 60 && Player.Lives > lives; i++) Frames(game, 1);
                Assert.Equal(lives, Player.Lives);
                // The last hit, which drops lives to 0, does not have to shake the camera.
                Assert.True(Game1.camera.isshaking || lives == 0);
                // The player is moved 300 px away and kept walking for 70 frames, and its lives
                // must not drop again.
                Player.Position = new Vector2(hurt.position.Left - 300, ground);
                Move(70); // the grace of the hurt animation
                Assert.Equal(lives, Player.Lives);
            }
            Assert.True(Player.isdead);
            // After the fourth hit the player is dead, and Enter on the death menu loads the
            // Tutorial again with 4 lives.
            Press(Keys.Enter); // Restart
            Assert.Equal("Tutorial", Current.GetType().Name);
            Assert.Equal(4, Player.Lives);
        }

        [Fact]
        public void Exit_EndsTheLevelInSlowMotion_NextLeadsOn()
        {
            Tutorial();
            Current.Score = 500;
            // The player is placed 8 px below the exit point, and that still ends the level.
            Player.Position = Current.map.endposition + new Vector2(0, 8);
            Frames(game, 3);
            Assert.True(Current.levelended);
            Assert.True(Game1.slowmo);
            game.TargetElapsedTime = TimeSpan.FromMilliseconds(30); // frames as on a slower machine
            // At 30 ms per frame, 90 frames are 2.7 s, longer than the count-up, so the counter
            // must reach the full 500.
            Frames(game, 90); // the score counts up for 2.2 s
            Assert.Equal(500, Get<int>(ScreenManager.Instance.uimanager, "scorecounter"));
            var at = Player.Position;
            // Once the level has ended, D no longer moves the player.
            Hold(Keys.D);
            Frames(game, 5);
            Hold();
            Assert.Equal(at, Player.Position);
            Press(Keys.Enter);
            // Next after the Tutorial leads to Level1.
            Assert.Equal("Level1", Current.GetType().Name);
        }

        [Fact]
        public void Escape_PausesAndResumes()
        {
            Tutorial();
            // While paused, held keys must not move the player.
            Press(Keys.Escape);
            Assert.Equal(Screen.ScreenState.Paused, Current.screenstate);
            var at = Player.Position;
            Hold(Keys.D);
            Frames(game, 5);
            Hold();
            Assert.Equal(at, Player.Position);
            Press(Keys.Enter); // Resume
            Assert.Equal(Screen.ScreenState.Playing, Current.screenstate);
        }

        [Fact]
        public void Enemies_SpawnedMoveAndPlacedStand()
        {
            SelectLevel(1);
            // The first enemy of Level1 comes from the map.
            var spawned = (Enemy)Current.enemies[0];
            var at = spawned.Position;
            // This enemy is placed on Level1 despite the helper's name. It keeps Spawn's default
            // speed of 0, so it must stand still while the map's enemy moves.
            Tutorial_Placed(out var placed, out var placedAt);
            Move(30);
            Assert.NotEqual(at, spawned.Position);
            Assert.Equal(placedAt, placed.Position);
        }

        void Tutorial_Placed(out Enemy placed, out Vector2 at)
        {
            placed = Spawn(Enemy.Type.Walking, Player.Position + new Vector2(800, -300));
            at = placed.Position;
        }

        [Fact]
        public void FlyingEnemy_ShootsAndItsBulletsHurt()
        {
            Tutorial();
            var flyer = Spawn(Enemy.Type.Flying, Player.Position + new Vector2(400, -100));
            // The player walks on the spot until the flyer has fired. The player must then lose
            // exactly one life to the bullets.
            Move(200, () => flyer.bullets.Count > 0);
            Assert.NotEmpty(flyer.bullets);
            Move(200, () => Player.Lives < 4);
            Assert.Equal(3, Player.Lives);
        }

        [Fact]
        public void Bullets_BounceOffAShieldBackAtTheShooter()
        {
            Tutorial();
            var flyer = Spawn(Enemy.Type.Flying, Player.Position + new Vector2(400, -100));
            // With the shield on, the flyer's bullets come back and kill it, and the player keeps
            // all 4 lives.
            Player.Invulnerable = true;
            Move(400, () => flyer.isdead);
            Assert.True(flyer.isdead);
            Assert.Equal(4, Player.Lives);
        }

        [Fact]
        public void Bullets_HitOtherEnemiesAndStopAtWalls()
        {
            Tutorial();
            var flyer = Spawn(Enemy.Type.Flying, Player.Position + new Vector2(400, -100));
            // The walker stands between the player and the flyer. It is killed while the player
            // keeps 4 lives.
            var target = Spawn(Enemy.Type.Walking, Player.Position + new Vector2(200, -50));
            Move(400, () => target.isdead);
            Assert.True(target.isdead);
            Assert.Equal(4, Player.Lives);
            // Tile positions are multiples of 32, so this finds the tile in column 35, row 30.
            var wall = Current.map.collisiontiles.First(t => t.position.X == 35 * 32 && t.position.Y == 30 * 32);
            // The shooter is 200 px to the right of the wall and the player 100 px to its left.
            var shooter = Spawn(Enemy.Type.Flying, new Vector2(wall.position.Right + 200, Player.Position.Y - 20));
            Player.Position = new Vector2(wall.position.Left - 100, Player.Position.Y);
            Move(300, () => shooter.bullets.Count > 0);
            Move(60);
            // After 60 more frames, no bullet has reached the player and the shooter's list is
            // empty.
            Assert.Equal(4, Player.Lives);
            Assert.Empty(shooter.bullets);
        }

        [Fact]
        public void Spikes_Hurt()
        {
            Tutorial();
            // A spike placed on the player does no harm while the player stands still.
            Spawn(Enemy.Type.Spike, Player.Position);
            Frames(game, 3);
            Assert.Equal(4, Player.Lives); // time stands still
            Move(3);
            Assert.Equal(3, Player.Lives);
        }

        [Fact]
        public void LandingOnAnEnemy_KillsItForItsPoints()
        {
            Tutorial();
            // The walker is 40 px above the player's spot. The player starts 120 px up, falling at
            // 200, so it lands on the walker from above.
            var walker = Spawn(Enemy.Type.Walking, Player.Position + new Vector2(0, -40));
            Player.Position += new Vector2(0, -120);
            Player.velocity = new Vector2(0, 200);
            Player.isgrounded = false;
            Frames(game, 20);
            Assert.True(walker.isdead);
            Assert.Equal(4, Player.Lives);
            // The stomp adds exactly the walker's points to a score that was 0.
            Assert.Equal(walker.points, Current.Score);
            Move(60);
            // The dead walker stays in the list for a while and is gone after 60 frames.
            Assert.DoesNotContain(walker, Current.enemies);
        }

        [Fact]
        public void ShieldedPlayer_KillsEnemiesByTouch()
        {
            Tutorial();
            Player.Invulnerable = true;
            // The shielded player walks into a walker 60 px away. The walker dies and no life is
            // lost.
            var walker = Spawn(Enemy.Type.Walking, Player.Position + new Vector2(60, 0));
            Hold(Keys.D);
            Frames(game, 20);
            Hold();
            Assert.True(walker.isdead);
            Assert.Equal(4, Player.Lives);
        }
    }
}
