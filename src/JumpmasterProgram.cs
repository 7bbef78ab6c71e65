/*
 * Entry point: creates the game and hands control to its Run method.
 */
using PELVENOR;

internal class Program
{
    static void Main(string[] args)
    {
        var game = new Game();
        game.Run();
    }
}
