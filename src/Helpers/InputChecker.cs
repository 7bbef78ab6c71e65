/*
 * Reads the keyboard on each call and turns a held key into one action on the shared Character.
 * ActualGame calls it on every update, just before the character's own update, so the action takes
 * effect in that same frame.
 */
using Microsoft.Xna.Framework.Input;
using PELVENOR.Screens;

namespace PELVENOR.Helpers
{
    public class InputChecker
    {
        private Character _character;

        public InputChecker(Character character)
        {
            _character = character;
        }

        public void ProcessControls(float delta)
        {
            var state = Keyboard.GetState();

            // The else-if chain handles only one key per call, in the order Enter, Space, D, A, so
            // holding D and A together applies only D.
            if (state.IsKeyDown(Keys.Enter))
            {
                _character.Jump();
            }
            else if (state.IsKeyDown(Keys.Space))
            {
                _character.Parachute();
            }
            else if (state.IsKeyDown(Keys.D))
            {
                _character.RotateVertical(delta);
            }
            else if (state.IsKeyDown(Keys.A))
            {
                _character.RotateHorizontal(delta);
            }
        }
    }
}
