using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using static PELVENOR.Text_Element;

namespace PELVENOR
{
    /// <summary>
    /// This library contains functions to be added as a value for a <see cref="ButtonAction"/>(or similar).
    /// The functions created in this class are supposed to be void functions, able to take an integer argument provided by the parameter the towerobject contains.
    /// </summary>
    public static class ButtonFunctionLibrary
    {/// <summary>
     /// Primarily test function that doesnt do anything but write something in the console.
     /// </summary>
     /// <param name="i">Random argument, sure to be passed to the function.</param>
        public static void Test(int i)
        {
            // Writes the received value to the console so that a binding can be checked without
            // any effect on the game state.
            Console.WriteLine("Intvalue:" + i);
        }

    }
}
