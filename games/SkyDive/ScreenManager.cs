/*
 * SetScreen only queues a screen found by its screentype; the swap happens at the next
 * SwitchToNextScreen call, so a screen that asks for a change during its own Update keeps running
 * until then.
 */
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR.Screens
{
    /// <summary>
    /// Keeps the five screens for the whole session and forwards Update and Draw to the active one.
    /// </summary>
    public class ScreenManager
    {
        private readonly IScreen[] _screens;
        private IScreen _nextScreen;
        public IScreen _activeScreen;

        public ScreenManager(IScreen splash, IScreen main, IScreen game, IScreen credits, IScreen options)
        {
            _screens = new[] { splash, main, game, credits, options };
        }

        public void SetScreen(Screentype type)
        {
            // Array.Find gives the first screen with that type, or null when none matches, and
            // SwitchToNextScreen ignores a null request.
            _nextScreen = System.Array.Find(_screens, s => s.screentype == type);
        }

        public void SwitchToNextScreen()
        {
            if (_nextScreen != null)
            {
                _activeScreen = _nextScreen;
                _nextScreen = null;
            }
        }

        public void Update(float delta)
        {
            _activeScreen.Update(delta);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            _activeScreen.Draw(spriteBatch);
        }
    }
}
