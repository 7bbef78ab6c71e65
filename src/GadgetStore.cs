/*
 * Sells upgrade levels for the vehicle part in the inherited toupgrade: prices and stats come from
 * Upgrades tables indexed by part and level, while Spieler.stats holds the current level.
 * CheckTransaction answers whether a purchase is allowed; Transact throws on a purchase it refuses
 * and otherwise raises the level and returns the new balance.
 */
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public class GadgetStore : StoreFunctionElement
    {
        public static Texture2D Icon;

        #region Fields
        // immutable fields
        private Consumables.Consumable[] purchasableObjects = new Consumables.Consumable[] { };
        #endregion

        public GadgetStore() : base()
        {
            Type = Store.Storetype.GadgetStore;
            Title = "gadget store";
            Unit = "";
            ButtonInfo = "upgrade";
        }

        public override Consumables.Consumable[] GetPurchaseableItems()
        {
            return purchasableObjects;
        }

        public override int GetMaxValue()
        {
            return Upgrades.maxupgrade;
        }

        public override double GetCurrentValue()
        {
            return Spieler.stats.GetUpgradeLevel(toupgrade);
        }

        public override double CalculateTransaction()
        {
            int currentupgrade = Spieler.stats.GetUpgradeLevel(toupgrade);
            // Row by part, column by current level: at level 2 the price read is Price[part][2].
            return Upgrades.Price[(byte)toupgrade][currentupgrade];
        }

        public override bool CheckTransaction(int Balance)
        {
            int currentupgrade = Spieler.stats.GetUpgradeLevel(toupgrade);
            // Also false from level maxupgrade - 1 on, so with a maxupgrade of 5 buying stops once
            // level 4 is reached.
            if (Upgrades.Price[(byte)toupgrade][currentupgrade] > Balance || currentupgrade >= Upgrades.maxupgrade - 1) return false;
            return true;
        }

        public override int Transact(int Balance)
        {
            double price = CalculateTransaction();
            // Buying is refused at the last level, because level+1 is read next; this check comes
            // before the level changes.
            if (price > Balance || Upgrades.maxupgrade - 1 == Spieler.stats.GetUpgradeLevel(toupgrade)) throw new Exception("something went wrong");

            if (toupgrade == Upgrades.VehiclePart.Cargo)
            {
                // The cargo size is set from the next level's stat before Upgrade raises the
                // level.
                Spieler.inventory.inventorySize = Upgrades.Stats[(byte)toupgrade][Spieler.stats.GetUpgradeLevel(toupgrade) + 1];
            }

            Spieler.stats.Upgrade(toupgrade);

            // The cast truncates toward zero: a price of 99.5 from a balance of 200 returns 100.
            return (int)(Balance - price);
        }

        public override string GetDescription(int argument) { return ""; }
    }
}
