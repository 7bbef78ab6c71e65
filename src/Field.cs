/*
 * Tracks tile-sized trigger areas placed relative to the world vector and applies their effects to
 * the player each frame. FieldUpdate should run before the static checks, or the checks test
 * rectangles from the previous world position. CheckReset puts every stone back at its starting
 * offset when the player stands fully inside a "reset" field. CheckProgress pushes the world back
 * at an exit until enough souls are collected, and at the last exit sets gameState to "GameOver".
 * Both return their result, so the caller has to store it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System;

namespace PELVENOR
{
    public class Field
    {
        public Rectangle fieldCollisionRect = new Rectangle(0, 0, Game1.tileSize, Game1.tileSize);
        public Vector2 fieldPositionOffset;
        public string category = "";
        /// <summary>
        /// Static, so it is shared by every field: once the reset message has been queued, it is
        /// not queued again.
        /// </summary>
        private static bool resetMessage = false;
        /// <summary>
        /// Shared by all fields and played directly by CheckReset, so it must be loaded before any
        /// reset can happen.
        /// </summary>
        public static SoundEffect stoneSound;
        public void FieldUpdate(Vector2 worldVector)
        {
            fieldCollisionRect.X = (int)worldVector.X + (int)fieldPositionOffset.X;
            fieldCollisionRect.Y = (int)worldVector.Y + (int)fieldPositionOffset.Y;
        }
        /// <summary>
        /// Returns the same array it received; the stones inside it are changed in place.
        /// </summary>
        public static Stone[] CheckReset(Field[] fields, Stone[] stones, Player player, GameManager gameManager)
        {
            bool resetField = false;
            foreach (Field field in fields)
            {
                // Contains needs the whole player rectangle inside the field, unlike the
                // Intersects test used for progress fields.
                if (field.category == "reset" && field.fieldCollisionRect.Contains(player.playerCollisionRect))
                {
                    foreach (Stone stone in stones)
                    {
                        // Any one moved stone is enough to reset all of them. When none has moved,
                        // nothing happens, so the sound plays once per reset rather than on every
                        // frame the player stands here.
                        if (stone.stonePositionOffset != stone.originalStonePositionOffset)
                            resetField = true;
                    }
                    if (resetField)
                    {
                        foreach (Stone stone in stones)
                        {
                            stone.stonePositionOffset = stone.originalStonePositionOffset;
                        }
                        if (!resetMessage)
                        {
                            gameManager.UpdateMessages("Wait, did that stone back there just move?");
                            resetMessage = true;
                        }
                        Field.stoneSound.Play(0.05f, 0, 0);
                        // Cleared so the next reset field in the loop starts from its own check.
                        resetField = false;
                    }
                }
            }
            return stones;
        }

        /// <summary>
        /// worldVector is passed by value, so the caller must assign the returned vector for the
        /// push to take effect.
        /// </summary>
        public static Vector2 CheckProgress(float deltaTime, Field[] fields, Player player, GameManager gameManager, Vector2 worldVector)
        {
            foreach (Field field in fields)
            {
                if (field.category != "reset" && field.fieldCollisionRect.Intersects(player.playerCollisionRect))
                {
                    // The exits need at least 1, 3, 4 and 6 souls. For example, with soulCounter 2
                    // a progress1 field lets the player through, but a progress2 field pushes them
                    // back.
                    if (field.category == "progress1" && player.soulCounter < 1)
                    {
                        // Shifts the world by one frame of player movement and forces the
                        // running-down animation. The message is queued only when it is not
                        // already the newest, so standing here does not flood the textbox.
                        worldVector.Y -= player.playerSpeed*deltaTime;
                        player.playerAnimationType = Player.PlayerAnimationtype.RunDown;
                        if (!gameManager.textboxMessages[0].Equals("There is something in this room.. I can feel it"))
                            gameManager.UpdateMessages("There is something in this room.. I can feel it");
                    }
                    else if (field.category == "progress2" && player.soulCounter < 3)
                    {
                        worldVector.Y -= player.playerSpeed * deltaTime;
                        player.playerAnimationType = Player.PlayerAnimationtype.RunDown;
                        if (!gameManager.textboxMessages[0].Equals("I am not done here yet"))
                            gameManager.UpdateMessages("I am not done here yet");
                    }
                    else if (field.category == "progress3" && player.soulCounter < 4)
                    {
                        worldVector.Y -= player.playerSpeed * deltaTime;
                        player.playerAnimationType = Player.PlayerAnimationtype.RunDown;
                        if (!gameManager.textboxMessages[0].Equals("I must have missed one of those souls"))
                            gameManager.UpdateMessages("I must have missed one of those souls");
                    }
                    else if (field.category == "progress4" && player.soulCounter < 6)
                    {
                        worldVector.Y -= player.playerSpeed * deltaTime;
                        player.playerAnimationType = Player.PlayerAnimationtype.RunDown;
                        if (!gameManager.textboxMessages[0].Equals("I can't leave while there are still souls left here!"))
                            gameManager.UpdateMessages("I can't leave while there are still souls left here!");
                    }
                    else if (field.category == "progress4" && player.soulCounter == 6)
                    {
                        gameManager.gameState = "GameOver";
                    }
                }
            }
            return worldVector;
        }
    }
}
