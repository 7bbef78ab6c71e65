/*
 * A gas-station store element that sells fuel to the shared Spieler at LiterPrice per liter and
 * lists two fuel cans and a shield for purchase. CheckTransaction refuses when the balance is zero
 * or the tank is nearly full. CalculateTransaction prices the missing fuel. Transact then either
 * spends the whole balance on a proportional partial refill or fills the tank and returns the
 * change.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public class PetrolStation : StoreFunctionElement
    {
        public static Texture2D Icon;
        private readonly Consumables.Consumable[] purchasableObjects = new Consumables.Consumable[] { Consumables.Consumable.bigfuelcan, Consumables.Consumable.mediumfuelcan, Consumables.Consumable.shield };
        static double LiterPrice = 3;

        #region Ctors
        public PetrolStation()
        {
            Type = Store.Storetype.PetrolStation;
            Title = "gas station";
            Unit = "l";
            ButtonInfo = "refill";
        }
        #endregion

        #region StoreFunctionElement Implementation
        public override Consumables.Consumable[] GetPurchaseableItems()
        {
            return purchasableObjects;
        }

        public override int GetMaxValue()
        {
            return (int)StoreFunctionElement.Spieler.stats.maxFuel;
        }

        public override double GetCurrentValue()
        {
            return StoreFunctionElement.Spieler.stats.currentFuel;
        }

        public override bool CheckTransaction(int Balance)
        {
            // The 0.1 margin treats a tank within a tenth of a liter of full as full, so a
            // purchase of less than 0.1 l is refused.
            if (Balance == 0 || Spieler.stats.maxFuel < Spieler.stats.currentFuel + 0.1)
                return false;
            return true;
        }

        public override double CalculateTransaction()
        {
            double delta = Spieler.stats.maxFuel - Spieler.stats.currentFuel;
            return delta * LiterPrice;
        }

        public override int Transact(int Balance)
        {
            double TotalAmount = CalculateTransaction();
            if (TotalAmount > Balance)
            {
                double delta = Spieler.stats.maxFuel - Spieler.stats.currentFuel;
                // Example: 10 l missing costs 30. With a balance of 12, the refill adds 12*10/30 =
                // 4 l and the full balance is spent, so the method returns 0.
                double deltaCoinFraction = (Balance * delta) / TotalAmount;
                Spieler.stats.Refill(Spieler.stats.currentFuel + deltaCoinFraction);
                return 0;
            }
            else
            {
                double rest = (double)Balance;
                rest -= TotalAmount;
                Spieler.stats.Refill(0);
                // The cast truncates the change, so 12.6 left over returns 12.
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
