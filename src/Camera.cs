/*
 * Keeps a world offset, center, and turns it into the transform that places that world point at
 * the screen's top-left. Update jumps straight to a given offset. UpdatePlayer eases the offset
 * toward the player each call. Once SetupViewRange has run, the eased target is clamped so the
 * screen stays inside the world minus a one-division border.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PELVENOR
{
    public class Camera
    {
        public Matrix transform;
        public Viewport view;
        public Vector2 center;
        public Vector2 balance;

        private Rectangle viewrange;
        private readonly Rectangle maxdistance;
        private readonly double screenfactor = 0.45;
        private readonly float followspeed = 0.03f;
        public Camera(Viewport view)
        {
            this.view = view;
            maxdistance.Width = (int)(Gamesettings.Resolution.Width * screenfactor);
            maxdistance.Height = (int)(Gamesettings.Resolution.Height * screenfactor);
            balance = new Vector2(Gamesettings.Resolution.Width / 2, Gamesettings.Resolution.Height / 2);
        }
        /// <summary>
        /// Sets the maximum of the viewable area of the camera.
        /// </summary>
        /// <param name="WorldDimension"></param>
        public void SetupViewRange(int Divisionsize, Point WorldDimension)
        {
            // The range drops one division on every side: for example, Divisionsize 100 and
            // WorldDimension (30, 20) give (100, 100, 2800, 1800).
            viewrange = new Rectangle(Divisionsize, Divisionsize, (WorldDimension.X - 2) * Divisionsize, (WorldDimension.Y - 2) * Divisionsize);
        }
        /// <summary>
        /// Updates the camera relative to a provided basecenter.
        /// </summary>
        /// <param name="center"></param>
        public void Update(Vector2 center)
        {
            this.center = center;
            // The transform translates by -center, so drawing with it maps world point center to
            // screen (0, 0).
            transform = Matrix.CreateScale(new Vector3(1, 1, 0)) * Matrix.CreateTranslation(new Vector3(-center.X, -center.Y, 0));
        }

        /// <summary>
        /// Updates the camera relative to it's acutal target.
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="playerpos"></param>
        public void UpdatePlayer(GameTime gameTime, Vector2 playerpos)
        {
            // An empty range means SetupViewRange was not called, so the camera eases toward
            // playerpos itself with no clamping.
            if (viewrange != Rectangle.Empty)
            {
                // Within half a screen of the bottom edge, the camera aims at the offset that puts
                // the screen's bottom on the range's bottom. With range Y 100, height 1800 and a
                // 1080 screen, that starts past 1360 and aims at 820.
                if (playerpos.Y > viewrange.Y + viewrange.Height - Gamesettings.Resolution.Height / 2)
                {
                    center.Y = MathHelper.Lerp(center.Y, viewrange.Y + viewrange.Height - Gamesettings.Resolution.Height, followspeed);
                }
                else if (playerpos.Y < viewrange.Y + Gamesettings.Resolution.Height / 2)
                {
                    // Near the top edge, the camera aims at the range's top so nothing above it
                    // shows.
                    center.Y = MathHelper.Lerp(center.Y, viewrange.Y, followspeed);
                }

                else center.Y = MathHelper.Lerp(center.Y, playerpos.Y - Gamesettings.Resolution.Height / 2, followspeed);

                // This is the same clamping as the vertical case, applied to width.
                if (playerpos.X > viewrange.X + viewrange.Width - Gamesettings.Resolution.Width / 2)
                {
                    center.X = MathHelper.Lerp(center.X, viewrange.X + viewrange.Width - Gamesettings.Resolution.Width, followspeed);
                }
                else if (playerpos.X < viewrange.X + Gamesettings.Resolution.Width / 2)
                {
                    center.X = MathHelper.Lerp(center.X, viewrange.X, followspeed);
                }

                else center.X = MathHelper.Lerp(center.X, playerpos.X - Gamesettings.Resolution.Width / 2, followspeed);
            }
            else
            {
                center.Y = MathHelper.Lerp(center.Y, playerpos.Y, followspeed);
                center.X = MathHelper.Lerp(center.X, playerpos.X, followspeed);
            }

            // Each call closes 3% of the remaining gap regardless of gameTime, so the follow speed
            // depends on how often this is called.
            transform = Matrix.CreateScale(new Vector3(1, 1, 0)) * Matrix.CreateTranslation(new Vector3(-center.X, -center.Y, 0));
        }
    }
}
