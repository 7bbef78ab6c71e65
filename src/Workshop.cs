/*
 * A workshop store element that repairs the shared Spieler's health at RepairCostPerHp per hit
 * point and lists three repair tools for purchase. As at the gas station, CheckTransaction refuses
 * on a zero balance and CalculateTransaction prices the missing health. Transact then either
 * spends everything on a proportional partial repair or repairs fully and returns the change.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public class Workshop : StoreFunctionElement
    {
        public static Texture2D Icon;
        private readonly Consumables.Consumable[] purchasableObjects = new Consumables.Consumable[] { Consumables.Consumable.smallrepairtool, Consumables.Consumable.mediumrepairtool, Consumables.Consumable.bigrepairtool };
        static int RepairCostPerHp = 6;    // Wieviel wird bezahlt pro HP?

        #region Ctors
        public Workshop()
        {
            Type = Store.Storetype.Workshop;
            Title = "workshop";
            Unit = "hp";
            ButtonInfo = "repair";
        }
        #endregion

        #region StoreFunctionElement Implementation
        public override Consumables.Consumable[] GetPurchaseableItems()
        {
            return purchasableObjects;
        }

        public override int GetMaxValue()
        {
            return Spieler.stats.maxHealth;
        }

        public override double GetCurrentValue()
        {
            return Spieler.stats.currentHealth;
        }

        public override bool CheckTransaction(int Balance)
        {
            // There is no margin here. At exactly full health the check passes, the computed cost
            // is 0, and Transact takes the full-repair branch and returns the whole balance.
            if (Balance == 0 || Spieler.stats.maxHealth < Spieler.stats.currentHealth)
                return false;
            return true;
        }

        public override double CalculateTransaction()
        {
            double delta = StoreFunctionElement.Spieler.stats.maxHealth - StoreFunctionElement.Spieler.stats.currentHealth;
            return delta * RepairCostPerHp;
        }

        public override int Transact(int Balance)
        {
            double TotalAmount = CalculateTransaction();
            if (TotalAmount > Balance)
            {
                double delta = StoreFunctionElement.Spieler.stats.maxHealth - StoreFunctionElement.Spieler.stats.currentHealth;
                // Example: 10 hp missing costs 60. A balance of 30 restores 30*10/60 = 5 hp, and
                // the new level is truncated to an int before Repair.
                double deltaCoinFraction = (Balance * delta) / TotalAmount;
                Spieler.stats.Repair((int)(Spieler.stats.currentHealth + deltaCoinFraction));
                return 0;
            }
            else
            {
                double rest = (double)Balance;
                rest -= TotalAmount;
                Spieler.stats.Repair(0);
                // The cast truncates any fractional change.
                return (int)rest;
            }
        }

        public override string GetDescription(int argument)
        {
            throw new NotImplementedException();
        }


        #endregion
    }
}
