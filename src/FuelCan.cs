/*
 * Fuel item that takes effect instantly: it is built with no cooldown, and its Update adds the
 * full value to the current fuel on the first call, then marks itself used. It never calls the
 * base Update, so its Cooldown is never advanced.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public class FuelCan : Consumables
    {
        private int amount;

        public FuelCan(int gasvalue, Consumable Type)
            : base(gasvalue)
        {
            amount = gasvalue;
            this.Type = Type;
            baseType = ConsumableTypes.fuelcan;
        }

        public override void DrawEffect(SpriteBatch spriteBatch)
        {
            throw new NotImplementedException();
        }

        public override void Update(Player spieler, World world, GameTime gameTime)
        {
            spieler.stats.Refill(spieler.stats.currentFuel + totalvalue);
            active = false;
            used = true;
        }

        public override string TooltipText()
        {
            return "Refills " + amount + "l of your fuel tank. CD: 0s ";
        }
    }
}
