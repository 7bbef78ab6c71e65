/*
 * Shared mutable state. isrunning gates background scrolling, and wavetimer gates wave spawning.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

public static class Globals
{
    public static bool isrunning = false;
    public static float time = 0;
    public static int counta = 0; 
    public static bool gameSongStartedPlaying = true;
    public static float wavetimer = 0;
}
