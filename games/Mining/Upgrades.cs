namespace PELVENOR
{
    /// <summary>The vehicle parts the gadget store upgrades, with their values and prices per level.</summary>
    public static class Upgrades
    {
        public enum VehiclePart { Tank, Cargo, Driller }

        public static int maxupgrade = 4;

        /// <summary>[part][level]: litres of fuel, inventory slots, and the divisor of the 30 drill steps.</summary>
        public static int[][] Stats =
        {
            new[] { 100, 150, 200, 300 },
            new[] { 10, 15, 20, 30 },
            new[] { 3, 5, 6, 10 },
        };

        /// <summary>[part][level]: the price of the step from that level to the next; the last level has none.</summary>
        public static int[][] Price =
        {
            new[] { 500, 1000, 2000, 0 },
            new[] { 400, 800, 1600, 0 },
            new[] { 600, 1200, 2400, 0 },
        };

        public static string[] Description = { "Fuel tank capacity", "Cargo slots", "Drill speed" };

        public static string[] Units = { "l", " slots", "" };
    }
}
