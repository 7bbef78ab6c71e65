/*
 * Runs a three-entry keyboard menu: S and W move the highlight down and up, swapping the textures
 * of the two MenuButtons involved, and Enter writes the chosen entry's state name into
 * gameManager.gameState. Two countdowns throttle input, menuCooldown for moves and choiceCooldown
 * for Enter, and each drops by one only on calls where its own group of branches fires nothing.
 * Cooldowns therefore count calls, so MenuUpdate is expected once per frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace PELVENOR
{
    public class MainMenu
    {
        /// <summary>
        /// 1 is start game, 2 is credits, 3 is quit; moves only go to a neighbour, so the value
        /// stays within 1 to 3.
        /// </summary>
        private int activeButton = 1;
        /// <summary>
        /// Starting at 10 means S and W are ignored for the first ten calls.
        /// </summary>
        private int menuCooldown = 10;
        public int choiceCooldown = 10;

        public Texture2D menuBackground;

        public MenuButton startGame = new MenuButton();
        public MenuButton credits = new MenuButton();
        public MenuButton quit = new MenuButton();

        public void MenuUpdate(GameManager gameManager, Song ghostMusic)
        {
            if(Keyboard.GetState().IsKeyDown(Keys.S) && activeButton == 1 && menuCooldown == 0)
            {
                activeButton = 2;
                menuCooldown = 10;
                startGame.texture = startGame.inActiveTexture;
                credits.texture = credits.activeTexture;
            }
            else if(Keyboard.GetState().IsKeyDown(Keys.S) && activeButton == 2 && menuCooldown == 0)
            {
                activeButton = 3;
                menuCooldown = 10;
                credits.texture = credits.inActiveTexture;
                quit.texture = quit.activeTexture;
            }
            else if(Keyboard.GetState().IsKeyDown(Keys.W) && activeButton == 2 && menuCooldown == 0)
            {
                activeButton = 1;
                menuCooldown = 10;
                credits.texture = credits.inActiveTexture;
                startGame.texture = startGame.activeTexture;
            }
            else if(Keyboard.GetState().IsKeyDown(Keys.W) && activeButton == 3 && menuCooldown == 0)
            {
                activeButton = 2;
                menuCooldown = 10;
                credits.texture = credits.activeTexture;
                quit.texture = quit.inActiveTexture;
            }
            else
            {
                // Reached also while S or W is held during the cooldown, so holding S steps one
                // entry every 11 calls: a move sets 10, ten calls count it to 0, and the next call
                // moves.
                if(menuCooldown > 0)
                {
                    menuCooldown -= 1;
                }
            }

            // Moves and choices are checked independently, so both can fire in one frame.
            if(Keyboard.GetState().IsKeyDown(Keys.Enter) && activeButton == 1 && choiceCooldown == 0)
            {
                // choiceCooldown is not reset here, unlike the credits branch.
                gameManager.gameState = "Prologue";
                MediaPlayer.Play(ghostMusic);
            }
            else if(Keyboard.GetState().IsKeyDown(Keys.Enter) && activeButton == 2 && choiceCooldown == 0)
            {
                gameManager.gameState = "Credits";
                // Enter is then ignored for the next ten calls that find it at zero, so a held key
                // does not act again at once.
                choiceCooldown = 10;
            }
            else if(Keyboard.GetState().IsKeyDown(Keys.Enter) && activeButton == 3)
            {
                // This branch does not check choiceCooldown.
                gameManager.gameState = "Quit";
            }
            else
            {
                if(choiceCooldown > 0)
                {
                    choiceCooldown -= 1;
                }
            }
        }
    }

    /// <summary>
    /// texture holds whichever of the two other textures MainMenu last assigned.
    /// </summary>
    public class MenuButton
    {
        public Vector2 position;
        public Texture2D texture;

        public Texture2D inActiveTexture;
        public Texture2D activeTexture;
    }
}
