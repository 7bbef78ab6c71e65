using SFML.Graphics;
using SFML.Window;

namespace PELVENOR
{
    /// <summary>The keys held now and at the end of the last frame, from the window's key events.</summary>
    public class InputManager
    {
        public static InputManager Instance { get; } = new InputManager();

        private readonly bool[] current = new bool[(int)Keyboard.Key.KeyCount];
        private readonly bool[] previous = new bool[(int)Keyboard.Key.KeyCount];

        public void Initialize(RenderWindow window)
        {
            window.KeyPressed += (sender, e) => Set(e.Code, true);
            window.KeyReleased += (sender, e) => Set(e.Code, false);
        }

        private void Set(Keyboard.Key key, bool down)
        {
            if (key != Keyboard.Key.Unknown)
                current[(int)key] = down;
        }

        /// <summary>Called last in the frame.</summary>
        public void Update(float deltaTime)
        {
            Array.Copy(current, previous, current.Length);
        }

        /// <summary>Pressed in this frame.</summary>
        public bool GetKeyDown(Keyboard.Key key) => key != Keyboard.Key.Unknown && current[(int)key] && !previous[(int)key];

        /// <summary>Held.</summary>
        public bool GetKeyPressed(Keyboard.Key key) => key != Keyboard.Key.Unknown && current[(int)key];
    }
}
