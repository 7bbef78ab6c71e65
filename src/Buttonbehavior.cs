using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace PELVENOR
{
    /// <summary>
    /// Beinhaltet alle Funktionen welche von der Buttonklasse aufgerufen werden können.
    /// </summary>
    public class Buttonbehavior : Behaviour
    {
        /// <summary>
        /// These are empty placeholders. Clicked matches Button.Buttonfunctions.
        /// </summary>
        public void Clicked(int function)
        {

        }

        public void Hovered()
        {
        }
    }
}
