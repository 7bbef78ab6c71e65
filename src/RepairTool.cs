/*
 * Repair item that heals over ten seconds: its Cooldown is given healvalue / 10 as the per-step
 * value and PeriodicEffect as the callback.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public class RepairTool : Consumables
    {
        private int amount;

        public RepairTool(int healvalue, Consumable Type)
            : base(healvalue, 10)
        {
            this.Type = Type;
            baseType = ConsumableTypes.repairtool;
            amount = healvalue;
        }

        public override void DrawEffect(SpriteBatch spriteBatch)
        {
            throw new NotImplementedException();
        }

        public override void Update(Player spieler, World world, GameTime gameTime)
        {
            base.Update(spieler, world, gameTime);
            // Applies what PeriodicEffect has added since the last frame; zeroing cvalue keeps it
            // from being applied twice.
            spieler.stats.Repair(spieler.stats.currentHealth + cvalue);
            cvalue = 0;
        }

        public override string TooltipText()
        {
            return "Repairs your hull by " + amount + "hp over 10s. CD: 10s";
        }
    }
}
