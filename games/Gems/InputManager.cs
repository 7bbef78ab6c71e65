using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    /// <summary>The keyboard of this frame and the last one, so that a held key counts as one press.</summary>
    public class InputManager
    {
        public static InputManager Instance { get; } = new InputManager();

        private KeyboardState current, previous;

        public void Update()
        {
            previous = current;
            current = Keyboard.GetState();
        }

        public bool KeyPressed(Keys key)
        {
            return current.IsKeyDown(key) && previous.IsKeyUp(key);
        }
    }
}
