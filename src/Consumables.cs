/*
 * Abstract base for shop items held in the ability slots, with newItem as the factory that turns a
 * Consumable value into a RepairTool, FuelCan or Shield. The constructor builds a Cooldown and
 * hands it PeriodicEffect as a callback, which adds into cvalue for subclasses to consume. Use
 * only raises active; the owner then calls Update each frame. The default Update advances the
 * Cooldown and, once it stops, clears active and sets used.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace PELVENOR
{
    public abstract class Consumables
    {
        /// <summary>
        /// Concrete item sizes; the order matters because price is indexed by these values.
        /// </summary>
        public enum Consumable
        {
            smallrepairtool,
            mediumrepairtool,
            bigrepairtool,
            smallfuelcan,
            mediumfuelcan,
            bigfuelcan,
            shield
        }

        /// <summary>
        /// Slot groups; their numbers index Icons and the AbilityMonitor slots.
        /// </summary>
        public enum ConsumableTypes
        {
            repairtool,
            fuelcan,
            shield
        }

        public static Texture2D[] Icons = new Texture2D[3];
        /// <summary>
        /// Prices in Consumable order, so price[(int)Consumable.mediumfuelcan] is 800.
        /// </summary>
        public static int[] price = new int[] { 200, 500, 1000, 300, 800, 1200, 1000 };

        public abstract string TooltipText();

        public abstract void DrawEffect(SpriteBatch spriteBatch);

        /// <summary>
        /// Speichert alle Texturen der ConsumableIcons
        /// </summary>
        public static void LoadTextures(Texture2D[] textures)
        {
            // Copies only the first Icons.Length (three) textures, so the caller's array needs at
            // least three entries.
            for (int i=0; i < Icons.Length; i++)
                Icons[i] = textures[i];
        }

        /// <summary>
        /// Fabrik für Item-Erzeugung
        /// </summary>
        public static Consumables newItem(Consumable newObject)
        {
            switch (newObject)
            {
                case Consumable.smallrepairtool:
                    return new RepairTool(50, Consumable.smallrepairtool);
                case Consumable.mediumrepairtool:
                    return new RepairTool(150, Consumable.mediumrepairtool);
                case Consumable.bigrepairtool:
                    return new RepairTool(450, Consumable.bigrepairtool);
                case Consumable.smallfuelcan:
                    return new FuelCan(10, Consumable.smallfuelcan);
                case Consumable.mediumfuelcan:
                    return new FuelCan(20, Consumable.mediumfuelcan);
                case Consumable.bigfuelcan:
                    return new FuelCan(40, Consumable.bigfuelcan);
                case Consumable.shield:
                    return new Shield();
                default: throw new NotImplementedException("Unbekanntes Consumable!");
            }
        }

        public Cooldown Cooldown { get; set; }
        public bool hasaCooldown { get; private set; }
        public bool active { get; protected set; }
        public bool used { get; protected set; }

        public ConsumableTypes baseType;
        public Consumable Type;
        protected int totalvalue;
        protected int cvalue;

        /// <summary>
        /// With sec 0 the item has no cooldown but still gets a placeholder Cooldown(1, 1, ..., 1),
        /// so Update can call it. Otherwise the per-step value is totalvalue / sec in integer
        /// division, for example 450 / 10 = 45 for the big repair tool. longercooldown is forwarded
        /// only when it is non-zero.
        /// </summary>
        protected Consumables(int totalvalue, int sec = 0, int longercooldown = 0)
        {
            this.totalvalue = totalvalue;
            if (sec != 0)
            {
                hasaCooldown = true;
                if (longercooldown == 0)
                {
                    Cooldown = new Cooldown(sec * 1000, 1000, PeriodicEffect, totalvalue / sec);
                }
                else
                {
                    Cooldown = new Cooldown(sec * 1000, 1000, PeriodicEffect, totalvalue / sec, longercooldown);
                }
            }
            else
            {
                Cooldown = new Cooldown(1, 1, PeriodicEffect, 1);
                hasaCooldown = false;
            }
        }

        /// <summary>
        /// Initialisation der Aktion
        /// Muss dem realen Aufruf erst vorher getätigt werden um Dopplungen zu vermeiden
        /// </summary>
        public void Use ()
        {
            active = true;
        }

        /// <summary>
        /// Aktionseffekt für alle Consumables
        /// </summary>
        private void PeriodicEffect(int i)
        {
            // Callback from Cooldown; the amount builds up until a subclass reads and resets
            // cvalue.
            cvalue += i;
        }

        /// <summary>
        /// Falls nicht überschrieben wird handelt es sich um eine Konsumptionsaktion
        /// </summary>
        public virtual void Update(Player spieler, World world, GameTime gameTime)
        {
            Cooldown.Update(gameTime);
            if (!Cooldown.active)
            {
                active = false;
                used = true;
            }
        }
    }
}
