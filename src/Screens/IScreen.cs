/*
 * Contract for game entities that also report which kind of screen they are.
 */
namespace PELVENOR.Screens
{
    public interface IScreen : IGameEntity
    {
        Screentype screentype { get; }
    }
}
