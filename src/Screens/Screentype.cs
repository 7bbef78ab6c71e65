/*
 * The kinds of screen that an IScreen can report.
 */
namespace PELVENOR.Screens
{
    public enum Screentype { Splash, Main, Game, Credits, Options }
}
