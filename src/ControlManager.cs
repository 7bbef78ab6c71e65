using Microsoft.Xna.Framework.Input;
using System;

namespace PELVENOR
{
    /// <summary>
    /// Holds the configurable key bindings and one global hold-to-trigger timer.
    /// </summary>
    public static class ControlManager
    {

        // Keyboard-Configuration
        public static Keys _MOVEUP { get; set; } = Keys.Up;
        public static Keys _MOVEDOWN { get; set; } = Keys.Down;
        public static Keys _MOVELEFT { get; set; } = Keys.Left;
        public static Keys _MOVERIGHT { get; set; } = Keys.Right;
        public static Keys _INTERACT { get; set; } = Keys.I;
        public static Keys _REPAIR { get; set; } = Keys.Q;
        public static Keys _REFILL { get; set; } = Keys.W;
        public static Keys _SHIELD { get; set; } = Keys.E;
        public static Keys _TELEPORT { get; set; } = Keys.R;
        public static Keys _MENU { get; set; } = Keys.Escape;
        public static Keys _PRIORITY { get; set; } = Keys.P;

        // Timerspecific Objects
        public static Timer monitorTimer;
        public static Keys monitoredKey;
        private static Interrupt KeyInterrupt;
        private static int iparam;
        private static int fparameter;

        public delegate void Interrupt(int value = 0);
        public enum Action { MOVE, INTERACT, ABILITY }

        /// <summary>
        /// Function to start the monitoring of a pressed key
        /// </summary>
        /// <param name="key"> The key you want to monitor</param>
        /// <param name="function"> the function, which will be invoked after a while</param>
        /// <param name="time"> The time, e.g. for fueldrain</param>
        /// <param name="parameter"> input for the timefunction </param>
        /// <param name="Interrupt"> The function, which will be invoked after releasing the key before the given time has run out</param>
        /// <param name="intparameter"> parameter for the interruptfunction </param>
        public static void Monitor(Keys key, Timer.TimeFunction function, uint time, int parameter = -1, Interrupt Interrupt = null, int intparameter = 0)
        {
            // Only one key can be monitored at a time; calls made while a timer exists are
            // ignored, so the previous monitoring must be stopped and monitorTimer set back to
            // null first.
            if (monitorTimer == null)
            {
                fparameter = parameter;
                monitorTimer = new Timer(time, function, parameter);
                KeyInterrupt = Interrupt;
                iparam = intparameter;
                // The key is stored after the timer is created and started.
                monitorTimer.Start(0);
                monitoredKey = key;
            }
        }

        /// <summary>
        /// Checks if the given key is pressed. It also updates the existing timer, if the monitored key is pressed
        /// </summary>
        public static bool Check(Keys input, Microsoft.Xna.Framework.GameTime gameTime = null)
        {
            bool isPressed = Keyboard.GetState().IsKeyDown(input);

            if (!isPressed && input == monitoredKey && monitorTimer != null && monitorTimer.isActive)
            {
                if (KeyInterrupt != null) KeyInterrupt(iparam); else monitorTimer = null;
            }

            // The timer advances only on frames where Check is called for the monitored key and
            // that key is held; releasing it calls the interrupt above, or drops the timer if none.
            if (monitorTimer != null & isPressed && input == monitoredKey)
            {
                monitorTimer.Update(gameTime);
            }

            return isPressed;
        }
    }
}
