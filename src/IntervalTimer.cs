/*
 * Repeats a base Timer either a fixed number of times or forever. After each base Update, a
 * finished run increments Circles, and the timer either ends the interval or starts again with
 * Start(0). Interval_Active becomes true only through Restart, which also resets the counter. Stop
 * clears both before stopping the base timer.
 */
using Microsoft.Xna.Framework;

namespace PELVENOR
{
    class IntervalTimer : Timer
    {
        public bool Interval_Active { get; private set; }
        private bool runinfinite;
        private uint circles;
        public uint Circles { get; private set; }

        /// <summary>
        /// Defines a timer-object which runs between intervals
        /// </summary>
        /// <param name="defaulttime_ms"> time in ms to the next interval</param>
        /// <param name="circles"> How many intrervals you want to run</param>
        public IntervalTimer(uint defaulttime_ms, TimeFunction timeFunction, uint circles = 0, int functionp = -1) : base(defaulttime_ms, timeFunction, functionp)
        {
            // Zero circles means no limit. The private circles field then stays 0 and is never
            // compared, because runinfinite short-circuits the check in Update.
            if (circles == 0) runinfinite = true;
            else this.circles = circles;
        }

        public void Restart(uint milliseconds = 0)
        {
            Circles = 0;
            Interval_Active = true;
            Start(milliseconds);
        }

        public override void Pause()
        {
            base.Pause();
        }

        public override void Stop()
        {
            Interval_Active = false;
            Circles = 0;
            base.Stop();
        }

        public override void Update(GameTime gameTime)
        {

            base.Update(gameTime);

            if (isFinished)
            {
                Circles++;
                if (!runinfinite && Circles == circles)
                    Interval_Active = false;
                else
                    Start(0);
            }
        }
    }
}
