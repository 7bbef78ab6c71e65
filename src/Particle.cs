using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using static PELVENOR.Text_Element;

namespace PELVENOR
{
    /// <summary>
    /// A Particle that in destined to be used in an particle systems.
    /// </summary>
    public class Particle
    {
        private Vector2 step, origin, destination;
        private double totaltraveldistance, traveldistance, speed, despawn;
        private string text;
        private Texture2D texture;
        private float scale, endscale, fade = 1, fadebuf = 1;
        private Color textColor;

        /// <summary>
        /// Indicates if the Particle is supposed to be removed.
        /// </summary>
        public bool finished
        {
            get;
            private set;
        }
        /// <summary>
        /// Creates a <see cref="Particle"/> of the provided texture.
        /// </summary>
        /// <param name="origin">The position it should appear at.</param>
        /// <param name="destination">Its destination it insigs towards.</param>
        /// <param name="despawn">Immediatly despawns when reaching the destination, (e.g. an arrow). And seeking to dissapear at the provided end.ds</param>
        /// <param name="speed">traveling speed</param>
        /// <param name="steps">Motility accuracy</param>
        /// <param name="scale">Texturescale</param>
        /// <param name="texture">The texture</param>
        public Particle(Point origin, Point destination, double despawn, double speed, int steps, float scale, Texture2D texture)
        {
            this.speed = speed;
            this.despawn = despawn;
            this.origin = new Vector2(origin.X, origin.Y);
            this.destination = new Vector2(destination.X, destination.Y);
            Vector2 totaltraveldistancevector = this.destination - this.origin;
            // Each step is 1/steps of the whole path, so speed times elapsed milliseconds gives
            // the number of steps advanced.
            step = totaltraveldistancevector / steps;
            // The full path length is kept so that progress can be expressed as a ratio of the
            // remaining distance.
            totaltraveldistance = Math.Sqrt(Math.Pow(totaltraveldistancevector.X, 2) + Math.Pow(totaltraveldistancevector.Y, 2));
            this.texture = texture;
            endscale = scale;
        }
        /// <summary>
        /// Creates a <see cref="Particle"/> of the provided string.
        /// </summary>
        /// <param name="origin">The position it should appear at.</param>
        /// <param name="destination">Its destination it insigs towards.</param>
        /// <param name="despawn">Immediatly despawns when reaching the destination, (e.g. an arrow). And seeking to dissapear at the provided end.ds</param>
        /// <param name="speed">traveling speed</param>
        /// <param name="steps">Motility accuracy</param>
        /// <param name="scale">Texturescale</param>
        /// <param name="text">The texts content</param>
        public Particle(Point origin, Point destination, double despawn, double speed, int steps, float scale, string text, Color textColor)
        {
            this.speed = speed;
            this.despawn = despawn;
            this.origin = new Vector2(origin.X, origin.Y);
            this.destination = new Vector2(destination.X, destination.Y);
            Vector2 totaltraveldistancevector = this.destination - this.origin;
            step = totaltraveldistancevector / steps;
            totaltraveldistance = Math.Sqrt(Math.Pow(totaltraveldistancevector.X, 2) + Math.Pow(totaltraveldistancevector.Y, 2));
            this.text = text;
            endscale = scale;
            this.textColor = textColor;
        }
        public void Update(GameTime gameTime)
        {
            if (finished)
                return;
            // The motion is linear and does not stop at the destination; the fade check below ends
            // the particle.
            origin.X += (float)(gameTime.ElapsedGameTime.Milliseconds * speed * step.X);
            origin.Y += (float)(gameTime.ElapsedGameTime.Milliseconds * speed * step.Y);
            Vector2 traveldistancevector = destination - origin;
            traveldistance = Math.Sqrt(Math.Pow(traveldistancevector.X, 2) + Math.Pow(traveldistancevector.Y, 2));

            // Fading starts once the remaining fraction drops below despawn, e.g. despawn 0.2
            // begins fading in the last 20% of the path.
            if (traveldistance / totaltraveldistance < despawn)
                fade = (float)(traveldistance / totaltraveldistance / despawn);

            // Scale goes from endscale at the start to 1 at the destination, since the ratio goes
            // from 1 to 0.
            scale = (float)(1 + (endscale - 1) * traveldistance / totaltraveldistance);


            // After passing the destination the distance grows again, which raises fade; that rise
            // is what marks the particle finished.
            if (fade > fadebuf)
                finished = true;
            fadebuf = fade;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (finished)
                return;
            if (texture != null)
                spriteBatch.Draw(texture, new Rectangle((int)origin.X, (int)origin.Y, (int)(texture.Width * scale), (int)(texture.Height * scale)), Color.White * fade);
            else
                spriteBatch.DrawString(Gamesettings.EffectFont, text, origin, textColor * fade, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }
    }
}
