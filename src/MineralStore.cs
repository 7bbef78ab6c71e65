/*
 * Lets the player sell the whole inventory for money; nothing can be bought here. The store reads
 * and changes the player's inventory through Spieler.inventory. Before a sale, CheckTransaction
 * asks for at least one resource. Transact then pays out GetTotalValue and empties the resources.
 */
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public class MineralStore : StoreFunctionElement
    {
        public static Texture2D Icon;

        #region Fields
        // immutable fields
        private Consumables.Consumable[] purchasableObjects = new Consumables.Consumable[] { };
        #endregion

        public MineralStore() : base()
        {
            Type = Store.Storetype.MineralStore;
            Title = "mineral store";
            Unit = "Units";
            ButtonInfo = "sell";
        }

        /// <summary>
        /// The array is empty, so this store offers nothing to buy.
        /// </summary>
        public override Consumables.Consumable[] GetPurchaseableItems()
        {
            return purchasableObjects;
        }

        public override int GetMaxValue()
        {
            // The largest amount shown is the inventory's size, with resources and consumables
            // counted together as in GetCurrentValue.
            return Spieler.inventory.inventorySize;
        }

        public override double GetCurrentValue()
        {
            // Unit holds the consumable count while items are there, and "Units" otherwise.
            this.Unit = Spieler.inventory.consumableItems.Count > 0 ? " [+" + Spieler.inventory.consumableItems.Count + " Items]" : "Units";

            return Spieler.inventory.resources.Count + Spieler.inventory.consumableItems.Count;
        }
        public override double CalculateTransaction()
        {
            // This gives the same total that Transact adds to the balance, so the price shown
            // matches the payout.
            return Spieler.inventory.GetTotalValue();
        }

        public override bool CheckTransaction(int Balance)
        {
            // Only resources count here, so consumable items alone never allow a sale. Balance is
            // not used, because the player receives money instead of spending it.
            if (Spieler.inventory.resources.Count == 0) return false;
            return true;
        }

        public override int Transact(int Balance)
        {
            // The payout is computed before EmptyResources clears the resources it is based on.
            int newBalance = Balance + Spieler.inventory.GetTotalValue();
            
            Spieler.inventory.EmptyResources();

            return newBalance;
        }

        public override string GetDescription(int argument)
        {
            return Spieler.inventory.ToString();
        }
    }
}
