/*
 * Contract for UI elements that react to clicks, given a function code, and to hovering.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    public interface Behaviour
    {
        void Clicked(int function);
        void Hovered();
    }
}
