using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR.Screens
{
    // to be implemented by each game entity
    public interface IGameEntity
    {
        /// <summary>
        /// Advances state by the elapsed time before Draw.
        /// </summary>
        void Update(float delta);
        void Draw(SpriteBatch spriteBatch);
    }
}
