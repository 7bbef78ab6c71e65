using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    /// <summary>
    /// The view onto the world: Position is the world point at the centre of the screen. It
    /// follows a target inside the map and can shake for a moment.
    /// </summary>
    public class Camera
    {
        public Vector2 Position;
        public int ViewPortWidth { get; private set; }
        public int ViewPortHeight { get; private set; }
        public Vector2 ViewPortCenter => new Vector2(ViewPortWidth / 2f, ViewPortHeight / 2f);
        public bool isshaking;

        private readonly Random random = new Random();
        private Vector2 shakeoffset;
        private float shaketimer, shakeduration, shakeamount;

        public Camera(Viewport viewport)
        {
            ViewPortWidth = viewport.Width;
            ViewPortHeight = viewport.Height;
            Position = ViewPortCenter;
        }

        public Matrix Transform => Matrix.CreateTranslation(new Vector3(-Position + ViewPortCenter + shakeoffset, 0));

        /// <summary>Centres the view on the target, but keeps it inside a map of the given size (or at its top left when the map is smaller).</summary>
        public void Center(Vector2 target, int maprows, int mapcols, int tilesize)
        {
            Position.X = MathHelper.Clamp(target.X, ViewPortWidth / 2f, mapcols * tilesize - ViewPortWidth / 2f);
            Position.Y = MathHelper.Clamp(target.Y, ViewPortHeight / 2f, maprows * tilesize - ViewPortHeight / 2f);
        }

        /// <summary>
        /// Shakes the view for duration seconds by up to intensity × 20 px; the start and
        /// frequency values are taken but not used.
        /// </summary>
        public void Shake(float start, float duration, float frequency, float intensity)
        {
            isshaking = true;
            shaketimer = 0f;
            shakeduration = duration;
            shakeamount = intensity * 20f;
        }

        public void Update(float deltatime)
        {
            if (!isshaking)
                return;
            shaketimer += deltatime;
            if (shaketimer >= shakeduration)
            {
                isshaking = false;
                shakeoffset = Vector2.Zero;
            }
            else
                shakeoffset = new Vector2((float)(random.NextDouble() * 2 - 1), (float)(random.NextDouble() * 2 - 1)) * shakeamount;
        }

        public bool IsInView(Vector2 point)
        {
            return Math.Abs(point.X - Position.X) <= ViewPortWidth / 2f && Math.Abs(point.Y - Position.Y) <= ViewPortHeight / 2f;
        }
    }
}
