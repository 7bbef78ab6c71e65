using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    /// <summary>
    /// Turns lives into death and score for one character.
    /// </summary>
    public class GameStateManager
    {
        private Character character; // This is a variable for this manager instance

        // Constructor
        public GameStateManager(Character character) // This should be set to this in the Player/Enemy class
        {
            this.character = character;
        }

        public void Update(GameTime gametime) // Update method called in the players/enemies update method
        {
            // Check if character is dead (lives <= 0)
            if (character.Lives <= 0)
            {
                // The player is clamped to 0 so a negative count never shows.
                if (character is Player) // Player
                {
                    // Mark the player as dead
                    character.isdead = true;
                    character.Lives = 0;
                }
                else if (character is Enemy) // Enemy
                {
                    // Remove enemy and add points
                    Enemy enemy = (Enemy)character;

                    // The isdead check adds points once, even though this runs every frame while
                    // lives stay at or below 0.
                    if (!enemy.isdead)
                    {
                        ScreenManager.Instance.currentscreen.Score += enemy.points;
                    }

                    enemy.isdead = true;
                }
            }
        }

        // This is a handy method to remove lives
        public void RemoveLives()
        {
            // Do nothing if invincible or 0 lives are present
            if (character.Lives <= 0 || character.Invulnerable)
                return;

            // A player already hurt loses nothing, which gives about one second of grace after
            // each hit.
            if (character is Player && !(((Player)character).Animationstate == Player.State.Hurt))
            {
                // Remove one life and trigger hurt animation
                character.Lives--;
                character.hurtsound.Play(0.5f, 0, 0);
                ((Player)character).Animationstate = Player.State.Hurt;
                // Only player hits shake the camera.
                Game1.camera.Shake(0f, 0.3f, 1.5f, 0.4f);
            }
            else if (character is Enemy)
            {
                // Enemies have no hurt grace, so a life is lost on every hit.
                character.Lives--;
                character.hurtsound.Play(1f, 0, 0);
            }
        }
    }
}
