/*
 * Entry point: it creates the game, runs its loop and disposes of it on exit.
 */
using System;

namespace PELVENOR
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
