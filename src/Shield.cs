/*
 * Shield item built with 20 seconds and a longer-cooldown argument of 20. Its total value is 0, so
 * the per-step value is 0 and PeriodicEffect adds nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public class Shield : Consumables
    {

        /// <summary>
        /// Guards the first Update so the player's shield flag is raised only once; later calls
        /// just advance the base cooldown, which marks the item used when it ends.
        /// </summary>
        private bool unset = true;

        public Shield()
            : base(0, 20, 20)
        {
            Type = Consumable.shield;
            baseType = ConsumableTypes.shield;

        }

        public override void DrawEffect(SpriteBatch spriteBatch)
        {
            throw new NotImplementedException();
        }

        public override void Update(Player spieler, World world, GameTime gameTime)
        {
            if (unset == true)
            {
                spieler.stats.shield = true;
                unset = false;
            }
            base.Update(spieler, world, gameTime);

        }

        public override string TooltipText()
        {
            return "Generates a shield that blocks one instance of damage. Cooldown: 20s";
        }


        public void Method()
        {
            throw new NotImplementedException();
        }
    }
}
