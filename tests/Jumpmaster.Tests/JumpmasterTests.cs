/*
 * Runs the SFML Game by calling its private Initialize, Update and Draw methods through
 * reflection. Input comes from writing straight into InputManager's "current" key array, indexed
 * by Keyboard.Key. That array belongs to a shared instance, so the constructor clears it before
 * Initialize, and the game does not start with keys left from an earlier test. Frames runs four
 * fixed updates and one draw, a sixtieth of a second, and can stop early on a condition. The tests
 * read the game's private fields by name and check positions, colliders, sounds and HUD text.
 */
using System.Reflection;
using BasicsGameDev;
using SFML.Audio;
using SFML.Graphics;
using SFML.System;
using SFML.Window;
using Xunit;

namespace PELVENOR.Tests
{
    /// <summary>Runs the real Game frame by frame (its Initialize, Update and Draw) in a window under Xvfb.</summary>
    public class JumpmasterTests : IDisposable
    {
        const float Step = 1 / 240f; // the game's frame rate cap
        /// <summary>
        /// Public and private instance members are included, so Get and Call reach private fields
        /// and methods; static members are not.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly Game game = new Game();

        public JumpmasterTests()
        {
            Array.Clear(Keys);
            Call("Initialize");
        }

        /// <summary>
        /// The window is closed after every test.
        /// </summary>
        public void Dispose() => Window.Close();

        /// <summary>
        /// The field is looked up on every call. A wrong name gives a null FieldInfo, and GetValue
        /// on it throws a NullReferenceException.
        /// </summary>
        T Get<T>(string name) => (T)typeof(Game).GetField(name, Any).GetValue(game);
        /// <summary>
        /// Invoke wraps any exception the game throws in a TargetInvocationException.
        /// </summary>
        void Call(string name, params object[] args) => typeof(Game).GetMethod(name, Any).Invoke(game, args);
        /// <summary>
        /// Keys returns the live array, so writing to its elements changes what the game reads on
        /// its next Update.
        /// </summary>
        static bool[] Keys => (bool[])typeof(InputManager).GetField("current", Any).GetValue(InputManager.Instance);

        RenderWindow Window => Get<RenderWindow>("window");
        Player Player => Get<Player>("player");
        HUD Hud => Get<HUD>("hud");
        ChotGPT Boss => Get<ChotGPT>("boss");
        List<GameObject> Objects => Get<List<GameObject>>("gameObjects");

        /// <summary>Sixtieths of a second: four updates, then one picture.</summary>
        void Frames(int count, Func<bool> until = null)
        {
            // until is checked before each frame, so the loop can stop without running any frames.
            for (int i = 0; i < count && (until == null || !until()); i++)
            {
                // Four updates of 1/240 s each make 1/60 s per frame.
                for (int j = 0; j < 4; j++)
                    Call("Update", Step);
                Call("Draw");
            }
        }

        void Hold(params Keyboard.Key[] keys)
        {
            Array.Clear(Keys);
            foreach (var key in keys) Keys[(int)key] = true;
        }

        void SkipIntro()
        {
            // The loop waits up to 600 frames for the intro to end. Two more frames let the player
            // join the objects.
            Frames(600, () => !Hud.introActive);
            Frames(2);
            Assert.Contains(Player, Objects);
        }

        /// <summary>Puts the player down here, on the floor below, where it stands still.</summary>
        void Teleport(float x, float y)
        {
            // spawn is set only for the Respawn call and then put back, so later respawns from
            // falling still use the old point.
            var spawn = Player.spawn;
            Player.spawn = new Vector2f(x, y);
            Player.Respawn(false);
            Player.spawn = spawn;
            Hold();
            Frames(30);
        }

        [Fact]
        public void Window_OpensWithItsTitleSize_CloseQuits()
        {
            Assert.True(Window.IsOpen);
            Assert.Equal(1920u, Window.Size.X);
            Assert.Equal(1080u, Window.Size.Y);
            // The close handler is called directly with a null sender.
            Call("OnWindowClosed", null, EventArgs.Empty);
            Assert.False(Window.IsOpen);
        }

        [Fact]
        public void Level_HasTheFloorsAndCheckpoints_BackgroundScrollsWithThePlayer()
        {
            var level = Get<Level>("level");
            Assert.Equal(2, level.checkPoints.Count);
            // Each of the four points must lie inside some platform's collider.
            foreach (var spot in new[] { new Vector2f(0, 21), new Vector2f(13460, 221), new Vector2f(25600, -3339), new Vector2f(28700, 21) })
                Assert.Contains(level.platforms, p => p.collider.bounds.Contains(spot.X, spot.Y));
            SkipIntro();
            var layers = (List<BackgroundLayer>)typeof(Background).GetField("layers", Any).GetValue(Get<Background>("background"));
            // This is the first sprite of the first background layer.
            var back = ((List<Sprite>)typeof(BackgroundLayer).GetField("sprites", Any).GetValue(layers[0]))[0];
            float x = back.Position.X, playerX = Player.Position.X;
            Hold(Keyboard.Key.D);
            Frames(30);
            // The sprite moves 0.8 times as far as the player, within 1 px. If the player moves
            // 300 px, the sprite moves 240 px.
            Assert.Equal((Player.Position.X - playerX) * 0.8f, back.Position.X - x, 1f);
        }

        [Fact]
        public void Intro_OnTheBossWithTypewriter_ThenPlayerAndMusic()
        {
            Frames(5);
            Assert.True(Hud.introActive);
            Assert.DoesNotContain(Player, Objects);
            // Y grows downward, so during the intro the view is centred 100 px above the boss.
            Assert.Equal(Boss.Position - new Vector2f(0, 100), Get<View>("view").Center);
            Assert.Equal(SoundStatus.Playing, AssetManager.Instance.sounds["Typewriter"].Status);
            SkipIntro();
            Assert.Equal(SoundStatus.Playing, AssetManager.Instance.music["background"].Status);
            Assert.Equal(SoundStatus.Stopped, AssetManager.Instance.sounds["Typewriter"].Status);
            Assert.Same(Hud, Objects[^1]);
        }

        [Fact]
        public void Player_RunsJumpsDucks_PlatformsBlock()
        {
            // 30 frames first let the player come to rest.
            SkipIntro();
            Frames(30);
            float x = Player.Position.X, y = Player.Position.Y;
            Hold(Keyboard.Key.D);
            Frames(30);
            Assert.True(Player.Position.X > x + 100);
            Hold(Keyboard.Key.Space);
            Frames(10);
            // Ten frames of Space must lift the player more than 100 px.
            Assert.True(Player.Position.Y < y - 100);
            Hold();
            Frames(60);
            // After 60 frames without keys, the player is back on its starting height, within 1
            // px.
            Assert.Equal(y, Player.Position.Y, 1f);
            x = Player.Position.X;
            Hold(Keyboard.Key.S, Keyboard.Key.D);
            Frames(20);
            // Ducking with S while holding D keeps x exactly unchanged.
            Assert.Equal(x, Player.Position.X);
            Teleport(8300, -80); // in front of the raised step at x 8490
            Hold(Keyboard.Key.D);
            Frames(120);
            // Left + Width is the collider's right edge.
            Assert.InRange(Player.collider.bounds.Left + Player.collider.bounds.Width, 8440, 8461); // the step's first tile starts at 8460
        }

        [Fact]
        public void FallingBelow200_RespawnsAtTheLastCheckpoint_CostsALife()
        {
            SkipIntro();
            Teleport(12600, -80);
            // Passing x 12600 has set the spawn to the first checkpoint.
            Assert.Equal(new Vector2f(12450, -60), Player.spawn); // touched checkpoint 1
            // The player is moved below the level, and one frame brings it back to that checkpoint
            // with one life fewer, 3 to 2.
            Player.Position = new Vector2f(9000, 250);
            Frames(1);
            Assert.Equal(new Vector2f(12450, -60), Player.Position);
            Assert.Equal(2, Player.lives);
        }

        [Fact]
        public void Npcs_Patrol_CyborgsChaseLessWhileDucking()
        {
            SkipIntro();
            var npc = Get<List<Enemy>>("enemies").OfType<Enemy_NPC>().First();
            float x = npc.Position.X;
            Frames(30);
            // The NPC moves on its own within 30 frames.
            Assert.NotEqual(x, npc.Position.X);
            var cyborg = Get<List<Enemy_Cyborg>>("cyborgs")[0]; // (5220, -30) on the ground
            Frames(60);
            float cx = cyborg.Position.X;
            // The player is placed 250 px to the left of the cyborg, inside its 550-wide chase
            // area.
            Teleport(cx - 250, -80);
            Assert.True(cyborg.isChasing);
            Assert.True(cyborg.Position.X < cx - 20); // towards the player
            Assert.Equal(550f, cyborg.chaseCollider.bounds.Width);
            Hold(Keyboard.Key.S);
            Frames(1);
            // After one frame of ducking, the chase area narrows from 550 to 230.
            Assert.Equal(230f, cyborg.chaseCollider.bounds.Width);
        }

        [Fact]
        public void LandingOnAnEnemy_KillsIt_ASideHitHurts()
        {
            SkipIntro();
            var enemies = Get<List<Enemy>>("enemies");
            var npc = enemies.OfType<Enemy_NPC>().First();
            Frames(1);
            var body = npc.collider.bounds;
            // The player starts 20 px to the left of the NPC and 120 px above it, and falls onto
            // it within 120 frames.
            Player.Position = new Vector2f(body.Left - 20, body.Top - 120);
            Frames(120, () => !npc.isAlive);
            Assert.False(npc.isAlive);
            Assert.DoesNotContain(npc, enemies);
            Assert.Equal(3, Player.lives); // a stomp costs nothing
            var next = enemies.OfType<Enemy_NPC>().First();
            Frames(1);
            body = next.collider.bounds;
            // The player is first put on the floor 200 px away and then moved 30 px from the NPC's
            // left edge, touching its side.
            Teleport(body.Left - 200, -80);
            Player.Position = new Vector2f(next.collider.bounds.Left - 30, Player.Position.Y);
            Frames(1);
            Assert.Equal(2, Player.lives);
            Assert.Equal(default, next.collider.bounds); // attacking
        }

        [Fact]
        public void Collider_OverlapsOverTheFarEdgesAndFromAbove()
        {
            // other spans 100 to 150 on both axes.
            var other = new Collider(new FloatRect(100, 100, 50, 50));
            // Here x runs from 130 to 170, which covers 130 to 150 of other, so the overlap is 20.
            Assert.True(new Collider(new FloatRect(130, 0, 40, 10)).overlapX(other, out float overlap));
            Assert.Equal(20f, overlap); // over the right edge
            // Here y runs from 120 to 160, which covers 120 to 150 of other, so the overlap is 30.
            Assert.True(new Collider(new FloatRect(0, 120, 10, 40)).overlapY(other, out overlap));
            Assert.Equal(30f, overlap); // over the bottom edge
            // Here y runs from 90 to 110 and enters other's top edge at 100.
            Assert.True(new Collider(new FloatRect(0, 90, 10, 20)).overlapY(other, out overlap)); // just above, Y growing downward
        }

        [Fact]
        public void AllSwitchesOff_DefeatTheBoss_WinText_EnterRestarts()
        {
            SkipIntro();
            var switches = Get<List<Switch>>("switches");
            foreach (var sw in switches)
            {
                Assert.False(Boss.defeated);
                // The player is placed 20 px to the left of each switch at its top. One frame
                // later the switch must be off.
                Player.Position = new Vector2f(sw.collider.bounds.Left - 20, sw.collider.bounds.Top);
                Frames(1);
                Assert.False(sw.activated);
            }
            // Two frames after the last switch goes off, the boss is defeated and the score stops
            // counting.
            Frames(2);
            Assert.True(Boss.defeated);
            Assert.False(Hud.countScore);
            Assert.StartsWith("ChotGPT is defeated", ((Text)typeof(HUD).GetField("message", Any).GetValue(Hud)).DisplayedString);
            // Enter is held for one frame and released. The restart then brings the boss back and
            // starts the score counting again.
            Hold(Keyboard.Key.Enter);
            Frames(1);
            Hold();
            Frames(1);
            Assert.False(Boss.defeated);
            Assert.True(Hud.countScore);
            // The HUD is again the last of the objects.
            Assert.Same(Hud, Objects[^1]);
        }

        [Fact]
        public void NoLivesLeft_GameOver_EnterRestarts_HudShowsLivesAndScore()
        {
            SkipIntro();
            var lives = (Text)typeof(HUD).GetField("lives", Any).GetValue(Hud);
            var score = (Text)typeof(HUD).GetField("score", Any).GetValue(Hud);
            Assert.Equal("Lives 3", lives.DisplayedString);
            Frames(130);
            // After 130 frames of standing, the score shows 2.
            Assert.Equal("Score 2", score.DisplayedString);
            Player.lives = 0;
            // Zero lives starts the game-over sound and stops the score counting.
            Frames(2);
            Assert.Equal(SoundStatus.Playing, AssetManager.Instance.sounds["GameOver"].Status);
            Assert.False(Hud.countScore);
            Frames(70);
            // The score still shows 2 after another 70 frames.
            Assert.Equal("Score 2", score.DisplayedString);
            Hold(Keyboard.Key.Enter);
            Frames(1);
            Hold();
            Frames(2);
            // Enter restarts the game with 3 lives and a score of 0.
            Assert.Equal(3, Player.lives);
            Assert.Equal("Score 0", score.DisplayedString);
        }
    }
}
