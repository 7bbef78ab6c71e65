/*
 * Countdown in milliseconds, driven by game time. Start arms it, Update subtracts each frame's
 * elapsed time, and Pause freezes it until Start is called again. When the time runs out, the
 * timer deactivates, marks itself finished and calls the callback once: with the stored parameter,
 * or with no argument when that parameter is -1.
 */
using Microsoft.Xna.Framework;

namespace PELVENOR
{
	public class Timer
    {
        public bool isPaused { get; private set; }
        public bool isActive { get; private set; }
        public bool isFinished { get; private set; }

        public uint rem_time_ms { get; private set; }
        public uint defaultTime { get; private set; }

        private TimeFunction timeFunction;
        private int functionParameter;
        public delegate void TimeFunction(int value = 0);

        public Timer(uint defaulttime_ms, TimeFunction timeFunction, int functionparameter = -1) { defaultTime = defaulttime_ms; this.timeFunction = timeFunction; functionParameter = functionparameter; }

        /// <summary>
        /// On an active timer, Start only unpauses and keeps the remaining time; on a fresh start,
        /// a nonzero argument also becomes the new default.
        /// </summary>
        public void Start(uint milliseconds = 0)
        {
            isFinished = false;

            if (!isActive)
            {
                if (milliseconds == 0) rem_time_ms = defaultTime;
                else { rem_time_ms = milliseconds; defaultTime = milliseconds; }
                isActive = true;
            }
            else isPaused = false;
        }

        public virtual void Pause() { isPaused = true; }

        public virtual void Stop() { isActive = false; isPaused = false; isFinished = false; rem_time_ms = 0; }

        public virtual void Update(GameTime gameTime)
        {
            // Fractions are truncated, so a 16.7 ms frame counts as 16.
            uint mSecElapsed = (uint)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (isActive && !isPaused)
            {
                // The unsigned difference wraps, and the int cast makes it negative: remaining 10
                // and elapsed 16 give -6, so the timer fires. Remaining 16 and elapsed 16 give 0,
                // so it only fires on the next frame.
                if ((int)(rem_time_ms - mSecElapsed) < 0)
                {
                    isActive = false;
                    isFinished = true;
                    rem_time_ms = 0;
                    // With -1, the callback runs with its default argument of 0.
                    if (functionParameter == -1) timeFunction(); else timeFunction(functionParameter);
                }
                else rem_time_ms -= mSecElapsed;
            }
        }
    }
}
