using Microsoft.Xna.Framework;

namespace PELVENOR
{
    /// <summary>
    /// A classical cooldown with an intrinictic time of invokation which it manages.
    /// </summary>
    public class Cooldown
    {
        public int totalcooldown
        {
            get;
            private set;
        }
        public bool active
        {
            get;
            private set;
        } = true;
        public int totalduration
        {
            get;
            private set;
        }
        public int tickrate
        {
            get;
            private set;
        }
        public double remainingcooldown
        {
            get;
            private set;
        }
        public double remainingduration
        {
            get;
            private set;
        }
        /// <summary>
        /// Is set to false if the duration is over.
        /// </summary>
        private bool durationactive = true;
        /// <summary>
        /// The remaining ticks before calling the attribute <see cref="function"/>
        /// </summary>
        private int remainingticks;
        private int argument = 0;
        private CoolDownFunction function;

        /// <summary>
        /// Describes the function it has to invoke with teh argument given in the constructor on its initialization.
        /// </summary>
        /// <param name="value">The argument given on the cooldown's construction</param>
        public delegate void CoolDownFunction(int value = 0);

        /// <summary>
        /// Creates an Cooldown.
        /// </summary>
        /// <param name="totalduration">DurationInmilliseconds</param>
        /// <param name="tickrate">The duration between function is invoked.</param>
        /// <param name="function">The value it should invoke at each tick.</param>
        /// <param name="argument">The argument passed into function.</param>
        /// <param name="totalcooldown">The time in milliseconds until the cooldown is invoked.</param>
        public Cooldown(int totalduration, int tickrate, CoolDownFunction function, int argument, int totalcooldown = 0)
        {
            this.argument = argument;
            this.function = function;
            this.tickrate = tickrate;
            this.totalduration = totalduration;
            remainingduration = totalduration;
            // Integer division, e.g. a duration of 1000 with a tickrate of 300 gives 3 ticks. A
            // tickrate of zero throws.
            remainingticks = totalduration / tickrate;
            // The cooldown is never shorter than the duration, and 0 means it equals the duration.
            if (totalcooldown == 0 || totalcooldown < totalduration)
            {
                this.totalcooldown = totalduration;
                remainingcooldown = totalduration;
            }
            else
            {
                this.totalcooldown = totalcooldown;
                remainingcooldown = totalcooldown;
            }
        }
        /// <summary>
        /// Updates the cooldown and invokes <see cref="function"/> if the time has expired
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            if (active)
            {
                remainingcooldown -= gameTime.ElapsedGameTime.TotalMilliseconds;
                // The cooldown goes inactive only once the time drops strictly below zero, and
                // nothing resets it.
                if (remainingcooldown < 0)
                    active = false;
                if (durationactive)
                {
                    remainingduration -= gameTime.ElapsedGameTime.TotalMilliseconds;
                    // At most one tick fires per update, so a long frame can delay ticks rather
                    // than firing several at once.
                    if (remainingduration / tickrate < remainingticks)
                    {
                        remainingticks--;
                        // The function is required; a null function throws on the first tick.
                        function(argument);
                    }
                    if (remainingduration < 0)
                        durationactive = false;
                }
            }
        }
    }
}
