using Microsoft.Xna.Framework;

namespace PELVENOR
{
    /// <summary>The cell in front of a shop: its hint opens that shop's store.</summary>
    public class StoreField : InteractiveField
    {
        public StoreField(Rectangle Hitbox, Store.Storetype type, string hintText, int offset, Color textcolor)
            : base(Hitbox, hintText, offset, textcolor, Menu.Enable_Store, (byte)type)
        {
        }
    }
}
