using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Content;

namespace PELVENOR
{
    /// <summary>
    /// Manages the collected mineral items in an self defined inventory
    /// </summary>
    public class Inventory
    {
        /// <summary>
        /// new items to inventory list, but false if full
        /// </summary>
        public int inventorySize { get; set; }
        /// <summary>
        /// Ore and consumables share one capacity, so both lists count toward the limit.
        /// </summary>
        public bool isFull { get { if (resources.Count + consumableItems.Count == inventorySize) return true; else return false; } }
        public bool isMonitored;

        int[] ResourcesCounter;
        int[] consumableCounter;
        bool[] consumableActiveWatch;

        public string SaveInventory()
        {
            string save = "@";
            for (int i = 0; i < resources.Count; i++)
            {
                save += (byte)resources[i].cResource + ",";
            }
            save += "#";
            for (int i = 0; i < consumableItems.Count; i++)
            {
                save += (byte)consumableItems[i].Type + ",";
            }
            return save;
        }
        public bool LoadInventory(string content)
        {
            try
            {
                string[] ContentRes, ContentCons;
                // A string with no "#" makes contentsplit[1] throw, and the catch turns that into
                // false.
                string[] contentsplit = content.Split(new string[] { "#" }, StringSplitOptions.None);
                ContentRes = contentsplit[0].TrimStart('@').Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                ContentCons = contentsplit[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Adds through AddResource and AddConsumable, so the counters and the monitors see
                // the loaded items.
                foreach (string item in ContentRes)
                    AddResource(new Resource((Resource.Type)int.Parse(item)));
                foreach (string item in ContentCons)
                    AddConsumable(Consumables.newItem((Consumables.Consumable)int.Parse(item)));
                // Items parsed before a failure stay in the lists even when false is returned.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// list of collected resources-items saved in inventory
        /// </summary>
        public List<Resource> resources { get; private set; } = new List<Resource>();

        /// <summary>
        /// all self-used items saved in inventor like healing capsule or flammable gas
        /// </summary>
        public List<Consumables> consumableItems { get; private set;} = new List<Consumables>();

        bool isItemsActive = false;
        bool isPressed = false;
        /// <summary>
        /// Picks which item of a category is used next. Items are ranked by their Consumable value,
        /// and a higher value counts as stronger.
        /// </summary>
        bool weakestFirst = false;      // false = stronger first

        /// <summary>
        /// Creates a new "inventory", the max size cannot be changed after generation
        /// </summary>
        /// <param name="inventorySize"></param>
        public Inventory(int inventorySize, bool monitored = true)
        {
            isMonitored = monitored;
            // The counters are indexed by enum value, one slot per enum member.
            ResourcesCounter = new int[Enum.GetNames(typeof(Resource.Type)).Length];
            consumableCounter = new int[Enum.GetNames(typeof(Consumables.ConsumableTypes)).Length];
            consumableActiveWatch = new bool[consumableCounter.Length];
            this.inventorySize = inventorySize;

            // ResourceMonitor.Set guards the monitor calls, since the monitor may not be ready
            // when the inventory is created.
            if (monitored && ResourceMonitor.Set)
            {
                for (int i = 0; i < ResourcesCounter.Length; i++)
                    ResourceMonitor.UpdateText(
                        (byte)i,
                        Enum.GetName(typeof(Resource.Type), i) + " x " + ResourcesCounter[i].ToString()
                        );
            }
        }

        /// <summary>
        /// expect to be called every time an item from inventory used or obtained by player
        /// </summary>
        /// <returns>String with a formatted income</returns>
        public override string ToString()
        {
            string output = "";
            string[] types = Enum.GetNames(typeof(Resource.Type));

            output = "income:\n";
            foreach (Resource.Type mineral in (Resource.Type[])Enum.GetValues(typeof(Resource.Type)))
            {
                // Skips energystone, whose value is 0.
                if ((byte)mineral != 0)
                    output += ">" + types[(byte)mineral] + " [" + Resource.GetMineralValue(mineral) + "$/item] x" + ResourcesCounter[(byte)mineral] + "=>" +
                        Resource.GetMineralValue(mineral)*ResourcesCounter[(byte)mineral] + "$\n";
            }
            output += "=> total cash: " + GetTotalValue() + "$";
            return output;
        }

        /// <summary>
        /// performing mineraladd 
        /// </summary>
        /// <param name="newResource"> new resource</param>
        /// <returns>false if inventory is full, retaining held value</returns>
        public bool AddResource(Resource newResource)
        {
            // A null resource still returns true when there is room, without adding anything.
            if (inventorySize <= resources.Count + consumableItems.Count)
                return false;
            else
            {
                if (newResource != null)
                {
                    resources.Add(newResource);
                    ResourcesCounter[(byte)newResource.cResource]++;
                    if (isMonitored && ResourceMonitor.Set) ResourceMonitor.UpdateText((byte)newResource.cResource, Enum.GetName(typeof(Resource.Type), newResource.cResource) + " x " + ResourcesCounter[(byte)newResource.cResource]);
                }
            }
            return true;
        }

        /// <summary>
        /// used for navigation computer
        /// </summary>
        /// <param name="type">R-Type to remove</param>
        /// <returns>True if item exist in list</returns>
        public bool RemoveResource(Resource.Type type)
        {
            for (int i = 0; i < resources.Count; i++)
            {
                if (resources[i].cResource == (type))
                {
                    // Removes the first matching item and then returns, so one call removes at
                    // most one item.
                    resources.Remove(resources[i]);
                    ResourcesCounter[(byte)type]--;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// total value of all resources in inventory
        /// </summary>
        /// <returns>total value in $</returns>
        public int GetTotalValue()
        {
            int value = 0;
            for (int i = 0; i < resources.Count; i++)
                value += resources[i].GetValue();
            return value;
        }

        /// <summary>
        /// Should be called after finished deal for selling items or similar
        /// </summary>
        public void EmptyResources()
        {
            resources.Clear();
            // A fresh counter array resets every count to zero, and the resource monitor shows it.
            ResourcesCounter = new int[Enum.GetNames(typeof(Resource.Type)).Length];
            if (isMonitored && ResourceMonitor.Set)
                for (int i = 0; i < ResourcesCounter.Length; i++)
                    ResourceMonitor.UpdateText((byte)i, Enum.GetName(typeof(Resource.Type), i) + " x 0");
        }

        /// <summary>
        /// adding a new used consumable to list and activates consumable as printable-false
        /// </summary>
        /// <param name="newconsumable"></param>
        /// <returns>false if player's inventory (mineral and consumables) is full</returns>
        public bool AddConsumable(Consumables newconsumable)
        {
            if (inventorySize <= resources.Count + consumableItems.Count)
                return false;
            else
            {
                consumableItems.Add(newconsumable);
                consumableCounter[(byte)newconsumable.baseType]++;
                UpdateDisplay();
            }
            return true;
        }

        /// <summary>
        /// Draws the effects of every active and collected item like the fuel can and such!
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void Draw(SpriteBatch spriteBatch)
        {
            // isItemsActive is set only by using an item, so items that are only held are never
            // drawn.
            if (consumableItems.Count == 0 || !isItemsActive)
                return;

            for (int i = 0; i < consumableItems.Count; i++)
            {
                if (consumableItems[i].active)
                    consumableItems[i].DrawEffect(spriteBatch);
            }
        }

        /// <summary>
        /// Updates logic in every frame for any consumable update and un-/registrations
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spieler"></param>
        /// <param name="world"></param>
        public void UpdateConsumables(GameTime gameTime, Player spieler, World world)
        {
            // Input is polled before the early return, so the keys still work while no item is
            // active.
            CheckInput();
            if (consumableItems.Count == 0 || !isItemsActive)
                return;

            int itemsactive = 0;

            for (int i = 0; i < consumableItems.Count; i++)
            {
                if (consumableItems[i].active)
                {
                    itemsactive++;
                    consumableItems[i].Update(spieler, world, gameTime);
                    if (consumableItems[i].used)
                    {
                        // The item no longer counts as active once it has been used up.
                        itemsactive--;
                        consumableCounter[(byte)consumableItems[i].baseType]--;

                        // When the last item of a category is used, its ability slot is cleared.
                        if (consumableCounter[(byte)consumableItems[i].baseType] == 0)
                            AbilityMonitor.RemovePossibleConsumable(consumableItems[i].baseType);

                        // The lock set in UseItemOfType is cleared only here, so one item per
                        // category can be running at a time.
                        consumableActiveWatch[(byte)consumableItems[i].baseType] = false;                   // unlock item for another use
                        consumableItems.RemoveAt(i);                              // removes used item
                        // Steps back so that the item moved into index i by RemoveAt is not
                        // skipped.
                        i--;
                        UpdateDisplay();
                    }
                }
            }

            if (itemsactive == 0) isItemsActive = false; // optional speedup, when no items importend in terms of logic updated!
        }

        /// <summary>
        /// Quick access to "tank/hull" and "fuel"-apparatus updated each frame, checks keyboard input for "use instantly"
        /// </summary>
        private void CheckInput()
        {
            // Only the first matching key in this chain is handled each frame, in this order:
            // repair, refuel, shield, priority toggle.
            if (ControlManager.Check(ControlManager._REPAIR)
                    && consumableCounter[(byte)Consumables.ConsumableTypes.repairtool] > 0)
            {
                UseItemOfType(Consumables.ConsumableTypes.repairtool);
            }
            else if (ControlManager.Check(ControlManager._REFILL)
                    && consumableCounter[(byte)Consumables.ConsumableTypes.fuelcan] > 0)
            {
                UseItemOfType(Consumables.ConsumableTypes.fuelcan);
            }
            else if(ControlManager.Check(ControlManager._SHIELD)
                    && consumableCounter[(byte)Consumables.ConsumableTypes.shield] > 0)
            {
                UseItemOfType(Consumables.ConsumableTypes.shield);
            }
            else if (ControlManager.Check(ControlManager._PRIORITY))
            {
                if (!isPressed) weakestFirst = !weakestFirst;
                UpdateDisplay(true);
            }
            else
                isPressed = false;   
        }

        /// <summary>
        /// counting every single item of an class-enumerator in consumables list 
        /// (eg. 2 repairtools => returns 2)
        /// </summary>
        /// <param name="itemtype"></param>
        /// <returns> the number of items in list with base of itemtype</returns>
        public int GetAmount(Consumables.Consumable itemtype)
        {
            int count = 0;
            for (int i = 0; i < consumableItems.Count; i++)
            {
                if (consumableItems[i].Type == itemtype)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Updated count and items to printed text field (column)
        /// </summary>
        /// <param name="fromInput"> true if called from "Chek Input"-function</param>
        void UpdateDisplay(bool fromInput = false)
        {
            // Ignores input calls while the key is held. Calls from add and use always go through.
            if (isPressed && fromInput)         // ignore if called from input and holding the key longer than a periode
                return;

            if (fromInput)        // if called from input but not already pressed
                isPressed = true;

            // With no consumables left, the monitor keeps whatever it showed before.
            if (consumableItems.Count == 0)     // omitting a potentional nullpo
                return;


            foreach (Consumables.ConsumableTypes categorie in (Consumables.ConsumableTypes[])Enum.GetValues(typeof(Consumables.ConsumableTypes)))
            {
                if (consumableCounter[(byte)categorie] > 0)
                {
                    int itemindex = GetIndexOfItemType(categorie);
                    // The counter says the category has items, but none are found in the list, so
                    // the ability slot is cleared to keep them in step.
                    if (itemindex == -1 && AbilityMonitor.ActiveAbilities[(byte)categorie] != null)
                        AbilityMonitor.RemovePossibleConsumable(categorie);
                    else if(itemindex != -1)
                    AbilityMonitor.AddPossibleConsumable((consumableItems[itemindex]));
                }
            }
        }

        /// <summary>
        /// finds the weakest/strongest item of an given category in inventory list
        /// </summary>
        /// <param name="consumable">the type of item (not strength or amount!)</param>
        /// <returns>index of consumable item in list</returns>
        int GetIndexOfItemType(Consumables.ConsumableTypes consumable)
        {
            // The first match is the starting choice, and later matches replace it only when they
            // rank strictly lower or higher, so ties keep the earliest item.
            int itemindex = -1;
            for (int i = 0; i < consumableItems.Count; i++)
            {
                    if(itemindex == -1 && consumableItems[i].baseType == consumable)
                        itemindex = i;
                    else
                    {
                        if(weakestFirst && consumableItems[i].baseType == consumable 
                            && (byte)consumableItems[i].Type < (byte)consumableItems[itemindex].Type)
                        {
                            itemindex = i;
                        }
                        else if (!weakestFirst && consumableItems[i].baseType == consumable 
                            && (byte)consumableItems[i].Type > (byte)consumableItems[itemindex].Type)
                        {
                            itemindex = i;
                        }
                    }
            }
            return itemindex;
        }

        /// <summary>
        /// uses an specific consumable by the type of item rather than use an item at specific index
        /// </summary>
        /// <param name="consumable">the type of item (not strength or amount!)</param>
        void UseItemOfType(Consumables.ConsumableTypes consumable)
        {
            // The press flag is set before the lock check, so a blocked press still counts as held
            // until the key is released.
            if(isPressed)
                return;
            isPressed = true;

            if (consumableActiveWatch[(byte)consumable]) // is used at least once and not done yet
            {
                return;
            }
            else
            {
                int itemindex = GetIndexOfItemType(consumable);
                // The callers check consumableCounter first, so a missing item means the counter
                // and the list no longer agree.
                if (itemindex == - 1) throw new Exception("ConsumableCounter funktioniert nicht richtig");

                consumableItems[itemindex].Use();
                AbilityMonitor.AddCooldown(consumable);
                consumableActiveWatch[(byte)consumable] = true;
                // Turns on per-frame updates and drawing in UpdateConsumables and Draw.
                isItemsActive = true;
            }
        }
    }
}
