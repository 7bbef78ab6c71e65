/*
 * Steps through the prologue text, one message per Enter press, and then sets the game state to
 * "Playing". A frame cooldown keeps one held press from skipping several messages.
 */
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    public class Prologue
    {
        /// <summary>
        /// Counts down one per update. The starting 40 ignores Enter for the first 40 updates;
        /// after each press it is set to 20.
        /// </summary>
        private int cooldown = 40;
        public int prologueCounter = 0;

        public string[] prologueMessages = { "What.. what happened?", 
                                      "I .... can't remember...",
                                      "........",
                                      "My memories are coming back... slowly....",
                                      "I ... think I was on a .... mission?",
                                      "Ahh yes, I remember, I tried to stop him",
                                      "But I was too late",
                                      "He was done when I arrived",
                                      "He became immortal, and I couldn't stop him",
                                      "I failed.", 
                                      "And then.. I died?",
                                      ".............", 
                                      "But if I died, what is this?" };

        public void PrologueUpdate(GameManager gameManager)
        {
            // Holding Enter down advances once every 21 updates: the press itself, then 20 updates
            // of cooldown. Nothing else stops a held key.
            if(Keyboard.GetState().IsKeyDown(Keys.Enter) && cooldown == 0)
            {
                // The counter starts at 0 and a press moves to message 1, so message 0 is never
                // sent from this method.
                prologueCounter++;
                cooldown = 20;

                // With 13 messages, the 13th press makes the counter 13 and ends the prologue
                // without sending a message.
                if(prologueCounter == prologueMessages.Length)
                {
                    gameManager.gameState = "Playing";
                }
                else
                {
                    gameManager.UpdateMessages(prologueMessages[prologueCounter]);
                }
            }
            else
            {
                if(cooldown > 0)
                {
                    cooldown -= 1;
                }
            }
        }
    }
}
