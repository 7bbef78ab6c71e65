using System;
using Microsoft.Xna.Framework;

namespace PELVENOR
{
    /// <summary>The vehicle's fuel, hull and part levels.</summary>
    public class Stats
    {
        /// <summary>Litres used per second for each px/frame of speed.</summary>
        private const double fuelPerSpeed = 0.05;
        /// <summary>Landing faster than this (px/frame) damages the hull.</summary>
        private const float safeLandingSpeed = 12f;

        public int currentHealth;
        public int maxHealth = 50;
        public double currentFuel;
        public double maxFuel;
        /// <summary>Blocks the next damage.</summary>
        public bool shield;

        private readonly int[] levels = new int[Enum.GetValues(typeof(Upgrades.VehiclePart)).Length];

        public Stats()
        {
            maxFuel = Upgrades.Stats[(byte)Upgrades.VehiclePart.Tank][0];
            currentFuel = maxFuel;
            currentHealth = maxHealth;
        }

        private bool IsDead => currentFuel <= 0 || currentHealth <= 0;

        /// <summary>Uses fuel for driving at the given speed; true when the vehicle is dead.</summary>
        public bool Consumption(GameTime gameTime, double speed)
        {
            currentFuel = Math.Max(0, currentFuel - speed * fuelPerSpeed * gameTime.ElapsedGameTime.TotalSeconds);
            return IsDead;
        }

        /// <summary>Damages the hull after a hard landing, unless a shield takes the hit; true when the vehicle is dead.</summary>
        public bool FallingDamage(float impactSpeed, float maxFallingspeed)
        {
            if (impactSpeed > safeLandingSpeed)
            {
                if (shield)
                    shield = false;
                else
                    currentHealth = Math.Max(0, currentHealth - (int)((Math.Min(impactSpeed, maxFallingspeed) - safeLandingSpeed) * 4));
            }
            return IsDead;
        }

        /// <summary>Sets the fuel, at most the tank's size; 0 fills the tank.</summary>
        public void Refill(double newFuel)
        {
            currentFuel = newFuel == 0 ? maxFuel : Math.Min(newFuel, maxFuel);
        }

        /// <summary>Sets the hull, at most its maximum; 0 repairs it fully.</summary>
        public void Repair(int newHealth)
        {
            currentHealth = newHealth == 0 ? maxHealth : Math.Min(newHealth, maxHealth);
        }

        public void Upgrade(Upgrades.VehiclePart part)
        {
            levels[(byte)part]++;
            if (part == Upgrades.VehiclePart.Tank)
                maxFuel = Upgrades.Stats[(byte)part][levels[(byte)part]];
        }

        public int GetUpgradeLevel(Upgrades.VehiclePart part)
        {
            return levels[(byte)part];
        }

        public bool IsUpgradeable(Upgrades.VehiclePart part)
        {
            return levels[(byte)part] < Upgrades.maxupgrade - 1;
        }
    }
}
