/*
 * Abstract base for objects that advance with a GameTime and render through a caller-supplied
 * SpriteBatch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MonoGame.Framework;

namespace PELVENOR
{
   public abstract class Component
   {
      // Abstract methods
      public abstract void Draw(GameTime gameTime, SpriteBatch spriteBatch);

      public abstract void Update(GameTime gameTime);
   }
}
