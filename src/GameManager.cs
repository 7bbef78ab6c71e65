/*
 * Drives the scripted opening, the four-line message log and the Enter handling on the game-over
 * and credits screens. UpdateGameManager is a one-way state machine on progressCounter: each call
 * checks only the current stage, advances at most one step and queues a line through
 * UpdateMessages. textboxMessages keeps the newest line at index 0. gameState is a string that
 * this class sets back to "MainMenu" and that Field sets to "GameOver".
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PELVENOR
{
    public class GameManager
    {
        public string[] textboxMessages = { "Where am I ?", "", "", "" };
        public string gameState = "MainMenu";
        public string tip = "";
        public int progressCounter;
        public MenuButton back = new MenuButton();
        /// <summary>
        /// Returns activeBackground because reassigning the parameter changes only a local
        /// reference. The caller must store the result to see the switch made at stage 3.
        /// </summary>
        public Texture2D UpdateGameManager(Soul[] souls, Player player, Vector2 worldVector, Texture2D activeBackground, Texture2D normalBackground, Song normalMusic)
        {
                // Stage 0 fires on the very first call, whatever the positions.
                if (progressCounter == 0)
                {
                    progressCounter++;
                    UpdateMessages("Why is everything so dark and colorless ? ....");
                    tip = "Try to use WSAD to get to the body";
                }
                else if (progressCounter == 1 && (player.ghostPosition.X < Player.nullPosition.X + 3 * Game1.tileSize || player.ghostPosition.Y > Player.nullPosition.Y - 3 * Game1.tileSize))
                {
                    // Reached once the ghost is less than three tiles to the right of
                    // nullPosition, or less than three tiles above it, in world pixels. Stage 2
                    // repeats the test with two tiles.
                    progressCounter++;
                    UpdateMessages("What the ****? Is that my body over there?");
                }
                else if (progressCounter == 2 && (player.ghostPosition.X < Player.nullPosition.X + 2 * Game1.tileSize || player.ghostPosition.Y > Player.nullPosition.Y - 2 * Game1.tileSize))
                {
                    progressCounter++;
                    UpdateMessages("What does this mean? I should try to get back to my body");
                    tip = "";
                }
                else if (progressCounter == 3 && player.playerCollisionRect.Intersects(player.ghostCollisionRect))
                {
                    // Reached when the body and ghost rectangles touch. The player leaves ghost
                    // form, the ghost moves onto the body, and the background, stone texture,
                    // music and soul textures switch to the normal set.
                    progressCounter++;
                    UpdateMessages("What is happening? I'm ..alive...?");
                    player.isGhost = false;
                    // The ghost position and its rectangle both follow the body, so the two agree
                    // afterwards.
                    player.ghostPosition = player.playerPosition;
                    player.ghostCollisionRect.X = (int)player.playerPosition.X;
                    player.ghostCollisionRect.Y = (int)player.playerPosition.Y;
                    activeBackground = normalBackground;
                    Stone.activeTexture = Stone.stoneTexture;
                    MediaPlayer.Play(normalMusic);
                    foreach (Soul soul in souls)
                    {
                        soul.activeTexture = soul.purifiedTexture;
                    }
                }
                else if (progressCounter == 4 && (worldVector.X != -15 * Game1.tileSize + Game1.tileSize / 2 || worldVector.Y != -97 * Game1.tileSize))
                {
                    // Stage 4 advances the first time the world vector leaves the point of -15
                    // tiles plus half a tile by -97 tiles.
                    progressCounter++;
                    UpdateMessages("Maybe not only he got the immortality he wished for?");
                }
                else if (progressCounter == 5)
                {
                    // Stage 5 has no condition, so its line follows stage 4's on the next call.
                    progressCounter++;
                    UpdateMessages("Whatever.. I have to get out of here");
                }
                else if (progressCounter == 6 && worldVector.Y > -97 * Game1.tileSize + Game1.tileSize / 2)
                {
                    // Stages 6 and 7 trigger when world Y passes -97 tiles plus half a tile, and
                    // then -91 tiles.
                    progressCounter++;
                    UpdateMessages("I should be able to push this smaller stone");
                    tip = "To switch worlds, press Q.";
                }
                else if (progressCounter == 7 && worldVector.Y > -91 * Game1.tileSize)
                {
                    progressCounter++;
                    UpdateMessages("That mark on the ground looks like the one I woke up on");
                }
            return activeBackground;
        }
        /// <summary>
        /// Shifts the log down one slot and drops the oldest of the four lines. It then puts input
        /// at index 0 and plays blip, which must be assigned before the first call.
        /// </summary>
        public void UpdateMessages(string input)
        {
            textboxMessages[3] = textboxMessages[2];
            textboxMessages[2] = textboxMessages[1];
            textboxMessages[1] = textboxMessages[0];
            textboxMessages[0] = input;
            blip.Play(0.1f, 0, 0);
        }
        public void GameOverUpdate(Song menuMusic, MainMenu mainMenu, Prologue prologue)
        {
            // Restores the opening message log and the prologue position, then returns to the menu
            // with its choiceCooldown set.
            if (Keyboard.GetState().IsKeyDown(Keys.Enter))
            {
                gameState = "MainMenu";
                prologue.prologueCounter = 0;
                textboxMessages[0] = "Where am I ?";
                textboxMessages[1] = "";
                textboxMessages[2] = "";
                textboxMessages[3] = "";
                mainMenu.choiceCooldown = 20;
                MediaPlayer.Play(menuMusic);
            }
        }
        /// <summary>
        /// Counts calls down to 0 before Enter is accepted, and is set back to 10 on leaving, so
        /// each visit waits again. Example: Enter held on entry is ignored for 10 calls and acted
        /// on at the 11th.
        /// </summary>
        private int backCooldown = 10;
        public void CreditsUpdate()
        {
            if (Keyboard.GetState().IsKeyDown(Keys.Enter)&& backCooldown == 0)
            {
                gameState = "MainMenu";
                backCooldown = 10;
            }
            else if (backCooldown > 0)
                backCooldown--;
        }

        public SoundEffect blip;
    }
}
