/*
 * Base for store entries. Init puts the player in a static field and assigns each store type's
 * icon, and every subclass constructor then requires that player, throwing
 * InvalidOperationException if Init has not run. Subclasses supply values and transactions through
 * the abstract members. The shared helpers buy consumables, read tooltips and icons, and upgrade
 * or query vehicle parts by delegating to the player's inventory and stats.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace PELVENOR
{
    public abstract class StoreFunctionElement
    {
        /// <summary>
        /// One player shared by every store element.
        /// </summary>
        public static Player Spieler;
        protected StoreFunctionElement()
        {
            if (Spieler == null)
                throw new InvalidOperationException("Player has not been set!");
        }
        public Upgrades.VehiclePart toupgrade = Upgrades.VehiclePart.Tank;
        public Store.Storetype Type { get; protected set; }
        public string Title { get; protected set; }
        public string Unit { get; protected set; }
        public string ButtonInfo { get; protected set; }
        /// <summary>
        /// Expects at least four icons, in the order petrol station, workshop, mineral store,
        /// gadget store.
        /// </summary>
        public static void Init (Player cSpieler, Texture2D[] Icons)
        {
            Spieler = cSpieler;
            PetrolStation.Icon = Icons[0];
            Workshop.Icon = Icons[1];
            MineralStore.Icon = Icons[2];
            GadgetStore.Icon = Icons[3];
        }
        public bool InventoryFull()
        {
            return Spieler.inventory.isFull;
        }
        public abstract int GetMaxValue();
        public abstract bool CheckTransaction(int Balance);
        public abstract int Transact(int Balance);
        public abstract string GetDescription(int argument);
        public abstract double GetCurrentValue();
        public abstract Consumables.Consumable[] GetPurchaseableItems();
        public abstract double CalculateTransaction();
        /// <summary>
        /// Builds a temporary item of the given kind just to read its tooltip; GetIcon does the
        /// same to index Consumables.Icons by the item's base type.
        /// </summary>
        public string GetDescription(Consumables.Consumable consumable)
        {
            return Consumables.newItem(consumable).TooltipText();
        }
        public Texture2D GetIcon(Consumables.Consumable consumable)
        {
            Consumables item = Consumables.newItem(consumable);
            return Consumables.Icons[(byte)item.baseType];
        }
        /// <summary>
        /// Adds one new item per call; no balance is involved here.
        /// </summary>
        public void BuyItem(Consumables.Consumable itemtype)
        {
            Spieler.inventory.AddConsumable(Consumables.newItem(itemtype));
        }
        /// <summary>
        /// Upgrades a specified Vehiclepart of the player's vehicle
        /// </summary>
        public void UpgradeVehicle(Upgrades.VehiclePart vehiclePart)
        {
            Spieler.stats.Upgrade(vehiclePart);
        }
        /// <summary>
        /// Checks if a specific component can still be upgraded
        /// </summary>
        public bool IsUpgradeable(Upgrades.VehiclePart vehiclePart)
        {
            return Spieler.stats.IsUpgradeable(vehiclePart);
        }
        /// <summary>
        /// Get the current upgrade level of the specified part
        /// </summary>
        public int GetUpgradeLevel(Upgrades.VehiclePart vehiclePart)
        {
            return Spieler.stats.GetUpgradeLevel(vehiclePart);
        }
        public int GetItemCount(Consumables.Consumable itemtype)
        {
            return Spieler.inventory.GetAmount(itemtype);
        }
    }
}
