/*
 * Tests the souls game. Each test uses its own Game1, and GameManager holds the game state as
 * strings such as "Prologue", "Playing" and "GameOver". The body stays at Player.nullPosition on
 * the screen and the world moves under it, so BodyAt places the body by changing the private
 * worldVector. Play clicks through the prologue with Enter. Merge skips the prologue and steers
 * the ghost into the sealed room and into the body, and most tests start from that point.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static PELVENOR.Tests.GameTestKit;

namespace PELVENOR.Tests
{
    [Collection("MonoGame")]
    public class SoulsTests : IDisposable
    {
        /// <summary>
        /// The world offset at the start of play. A merged body and a fresh game must both have it.
        /// </summary>
        static readonly Vector2 Start = new Vector2(-464, -3104);
        readonly Game1 game = new Game1();

        public SoulsTests()
        {
            game.RunOneFrame();
        }

        public void Dispose() => DisposeGame(game);

        GameManager Gm => Get<GameManager>(game, "gm");
        MainMenu Menu => Get<MainMenu>(game, "mainMenu");
        Player Player => Get<Player>(game, "player");
        Initiator Level => Get<Initiator>(game, "init");
        Vector2 World => Get<Vector2>(game, "worldVector");

        void Press(Keys key, int frames = 1)
        {
            Hold(key);
            Frames(game, frames);
            Hold();
            Frames(game, 1);
        }

        /// <summary>
        /// Holds the key for at most 300 frames and lets go once the condition holds. When the cap
        /// is reached first, the caller's assertion fails.
        /// </summary>
        void HoldUntil(Keys key, Func<bool> done)
        {
            Hold(key);
            for (int i = 0; i < 300 && !done(); i++) Frames(game, 1);
            Hold();
        }

        /// <summary>Puts the body at a world pixel by moving the world under it.</summary>
        void BodyAt(float x, float y) => Set(game, "worldVector", Player.nullPosition - new Vector2(x, y));

        /// <summary>
        /// After 10 frames the first Enter starts the prologue. Each further Enter is held for 21
        /// frames, with at most 30 such presses, until the state changes from "Prologue" to
        /// "Playing".
        /// </summary>
        void Play()
        {
            Frames(game, 10);
            Press(Keys.Enter);
            for (int i = 0; i < 30 && Gm.gameState == "Prologue"; i++)
                Press(Keys.Enter, 21);
            Assert.Equal("Playing", Gm.gameState);
        }

        /// <summary>The ghost's way from its start into the sealed room, through the stone, to the body.</summary>
        void Merge()
        {
            Gm.gameState = "Playing"; // as the prologue's last line leaves it
            Frames(game, 1);
            // The ghost moves down until it reaches y 130, then left until it reaches x 310, then
            // down again until it merges with the body.
            HoldUntil(Keys.S, () => Player.ghostPosition.Y >= 130);
            HoldUntil(Keys.A, () => Player.ghostPosition.X <= 310);
            HoldUntil(Keys.S, () => !Player.isGhost);
            Assert.False(Player.isGhost);
        }

        [Fact]
        public void Menu_SMovesTheHighlight_CreditsAndBack()
        {
            Frames(game, 10);
            // One press of S moves the highlight from Start to Credits; Enter then opens Credits,
            // and Enter again returns to the main menu.
            Press(Keys.S);
            Assert.Same(Menu.credits.activeTexture, Menu.credits.texture);
            Assert.Same(Menu.startGame.inActiveTexture, Menu.startGame.texture);
            Press(Keys.Enter);
            Assert.Equal("Credits", Gm.gameState);
            Frames(game, 10);
            Press(Keys.Enter);
            Assert.Equal("MainMenu", Gm.gameState);
        }

        [Fact]
        public void Menu_QuitExits()
        {
            Frames(game, 10);
            // Two presses of S move the highlight to the third entry, and Enter there asks the
            // game to exit.
            Press(Keys.S);
            Frames(game, 10);
            Press(Keys.S);
            Press(Keys.Enter);
            Assert.True(ExitRequested(game));
        }

        [Fact]
        public void Prologue_ShowsItsThirteenLinesThenThePlayStartsDark()
        {
            Frames(game, 10);
            Press(Keys.Enter);
            Assert.Equal("Prologue", Gm.gameState);
            Assert.Equal("What.. what happened?", Gm.textboxMessages[0]);
            Play();
            Frames(game, 1);
            Assert.Equal("Why is everything so dark and colorless ? ....", Gm.textboxMessages[0]);
            Assert.Equal("But if I died, what is this?", Gm.textboxMessages[1]);
            Assert.Equal("Try to use WSAD to get to the body", Gm.tip);
            Assert.Same(Get<Texture2D>(game, "ghostBackground"), Get<Texture2D>(game, "activeBackground"));
        }

        [Fact]
        public void Ghost_WalksToTheBodyAndMerges()
        {
            Merge();
            Assert.Equal("What is happening? I'm ..alive...?", Gm.textboxMessages[0]);
            // After merging, the message, the progress counter of 4, the world offset, the
            // background and the stone texture must all be those of the living world.
            Assert.Equal(4, Gm.progressCounter);
            Assert.Equal(Start, World);
            Assert.Same(Get<Texture2D>(game, "normalBackground"), Get<Texture2D>(game, "activeBackground"));
            Assert.Same(Stone.stoneTexture, Stone.activeTexture);
        }

        [Fact]
        public void Body_ScrollsTheWorldAndWallsStopIt()
        {
            Merge();
            Hold(Keys.A);
            Frames(game, 40);
            Hold();
            // The room's west wall ends at screen x 267 and the body's box starts at 304.
            Assert.Equal(Start.X + 36, World.X, 2f);
            Assert.Equal(Player.PlayerAnimationtype.RunLeft, Player.playerAnimationType);
            // The body's screen position stays at nullPosition while the body runs, because the
            // world moves instead.
            Assert.Equal(Player.nullPosition, Player.playerPosition);
        }

        [Fact]
        public void Stone_IsPushedWhereFree_ResetMarkSendsItHome()
        {
            Merge();
            // stones[36] is the stone above the body. Holding W for 60 frames must push it more
            // than 50 px up.
            var stone = Level.stones[36];
            Hold(Keys.W);
            Frames(game, 60);
            Hold();
            Assert.True(stone.stonePositionOffset.Y < stone.originalStonePositionOffset.Y - 50);
            Assert.Equal("I should be able to push this smaller stone", Gm.textboxMessages[0]);
            // fields[0] is the reset mark. Putting the body on it must return the stone to its
            // original offset and add the message about the moving stone.
            var reset = Level.fields[0].fieldPositionOffset;
            BodyAt(reset.X + 4, reset.Y + 4);
            Frames(game, 2);
            Assert.Equal(stone.originalStonePositionOffset, stone.stonePositionOffset);
            Assert.Contains("Wait, did that stone back there just move?", Gm.textboxMessages);
        }

        [Fact]
        public void Q_SwitchesWorlds_TheGhostCollectsSouls()
        {
            Merge();
            // Q turns the body into the ghost and switches the stones to their ghost texture.
            Press(Keys.Q);
            Assert.True(Player.isGhost);
            Assert.Same(Stone.ghostStoneTexture, Stone.activeTexture);
            var soul = Level.souls[0];
            BodyAt(soul.soulPositionOffset.X, soul.soulPositionOffset.Y); // the soul lies under the ghost
            Frames(game, 2);
            Assert.True(soul.purified);
            Assert.Equal(1, Player.soulCounter);
            // A second check two frames later shows that a soul already purified is not counted
            // again.
            Frames(game, 2);
            Assert.Equal(1, Player.soulCounter);
            Press(Keys.Q);
            Assert.False(Player.isGhost);
            Assert.Same(Get<Texture2D>(game, "normalBackground"), Get<Texture2D>(game, "activeBackground"));
        }

        [Fact]
        public void Gate_HoldsThePlayerBackUntilEnoughSouls()
        {
            Merge();
            // fields[5] is a gate that needs one soul. With none, the world is moved back (World.Y
            // decreases) and the run-down animation plays. With one soul, the world stays where it
            // is.
            var gate = Level.fields[5].fieldPositionOffset; // progress1: one soul
            BodyAt(gate.X + 40, gate.Y + 20);
            var before = World;
            Frames(game, 1);
            Assert.True(World.Y < before.Y);
            Assert.Equal(Player.PlayerAnimationtype.RunDown, Player.playerAnimationType);
            Assert.Contains("There is something in this room.. I can feel it", Gm.textboxMessages);
            Player.soulCounter = 1;
            BodyAt(gate.X + 40, gate.Y + 20);
            before = World;
            Frames(game, 1);
            Assert.Equal(before, World);
        }

        [Fact]
        public void ExitWithAllSouls_Wins_EnterStartsAFreshGame()
        {
            Merge();
            var exit = Level.fields[8].fieldPositionOffset;
            // With 6 souls and the exit field reached, the game ends. Enter then resets the ghost,
            // the counters, the souls and the world offset.
            Player.soulCounter = 6;
            Level.souls[0].purified = true;
            BodyAt(exit.X + 4, exit.Y + 4);
            Frames(game, 1);
            Assert.Equal("GameOver", Gm.gameState);
            Press(Keys.Enter);
            Assert.Equal("MainMenu", Gm.gameState);
            Assert.True(Player.isGhost);
            Assert.Equal(0, Player.soulCounter);
            Assert.Equal(0, Gm.progressCounter);
            Assert.False(Level.souls[0].purified);
            Assert.Equal(Start, World);
            // After 25 frames in the menu, Enter starts the prologue again from its first line.
            Frames(game, 25);
            Press(Keys.Enter);
            Assert.Equal("Prologue", Gm.gameState);
            Assert.Equal("What.. what happened?", Gm.textboxMessages[0]);
        }
    }
}
