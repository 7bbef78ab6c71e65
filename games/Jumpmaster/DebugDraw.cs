using SFML.Graphics;

namespace PELVENOR
{
    /// <summary>The window that debug drawing would go to.</summary>
    public static class DebugDraw
    {
        public static RenderWindow ActiveWindow { get; set; }
    }
}
