/*
 * Base for world objects that do not collide and cannot be destroyed, and that may carry a hint
 * reading "Press <interact control> <hintText>". The hint is placed at the hitbox's top-left
 * corner, moved down by offset, and shown in black unless a color is given. Both Interact and Draw
 * act only on that hint.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public abstract class InteractiveField : StaticObject
    {
        Hint OptionalHint;

        public InteractiveField(Rectangle Hitbox, string hintText = null, int offset = 0, Color? Textcolor = null, Hint.Hintfunction function = null, byte parameter = 0) : base(Hitbox, false, false)
        {
            if (hintText != null) OptionalHint = new Hint("Press " + ControlManager._INTERACT.ToString()+" " +hintText, new Point(Hitbox.X, Hitbox.Y + offset), Textcolor ?? Color.Black, function, parameter);
        }

        public override void Interact()
        {
            if (OptionalHint != null) OptionalHint.Update(true);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            if (OptionalHint != null) OptionalHint.Draw(spriteBatch, gameTime);
        }
    }
}
