namespace PELVENOR
{
    /// <summary>
    /// The name src/Program.cs starts; SkyDive is the whole game.
    /// </summary>
    public class Game1 : SkyDive { }
}
