using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELVENOR
{
    /// <summary>
    /// A particlemanager that contains and manages particles.
    /// </summary>
    public class ParticleManager
    {
        /// <summary>
        /// The particles in this particlemanager.
        /// </summary>
        private List<Particle> particles = new List<Particle>();
        /// <summary>
        /// The maximal particles it contains.
        /// </summary>
        private int MaxParticles, generationinterval, timer;
        /// <summary>
        /// The sprayfield values are half-extents used as random offsets around target and
        /// destination.
        /// </summary>
        public Point sprayfieldtarget, target, sprayfielddestination, destination;
        /// <summary>
        /// The scale of the particletexture.
        /// </summary>
        private float scale;
        /// <summary>
        /// The traveling speed of the particles.
        /// </summary>
        private double speed, despawn;
        private string basetext;
        private Texture2D texture;
        private Color Textcolor;
        /// <summary>
        /// If new particles may be created or not.
        /// </summary>
        public bool enabled
        {
            // The getter is private, so the flag can be set from outside but read only inside the
            // class.
            private get;
            set;
        }
        /// <summary>
        /// An instance of random, the use of random here, was just a personal preferenced decision, to handle everything self implamented. 
        /// </summary>
        private Random random = new Random();

        /// <summary>
        /// Changes the spawn points only for future particles; particles already moving keep their
        /// paths.
        /// </summary>
        public void UpdatePos(Point target, Point destination, Point sprayfieldtarget, Point sprayfielddestination, Color? newcolor = null)
        {

            this.target = target;
            this.destination = destination;
            this.sprayfieldtarget = sprayfieldtarget;
            this.sprayfielddestination = sprayfielddestination;
            // The colour stays unchanged when no colour is passed.
            if (newcolor != null)
                Textcolor = (Color)newcolor;

        }
        /// <summary>
        /// Creates an instance of particlemanager
        /// </summary>
        /// <param name="MaxParticles">Maximal of containing particles.</param>
        /// <param name="target">origin</param>
        /// <param name="destination">The destination the particles.</param>
        /// <param name="sprayfieldTarget">The area in witch the position may be randomized</param>
        /// <param name="sprayfieldDestination">The area in witch the destination may be randomized</param>
        /// <param name="enabled">Should the Particles spawn on default?</param>
        /// <param name="despawn">At which percentage it should be faded out. e.g 0.98 untill 98% of it's way.</param>
        /// <param name="speed">The particles traveling speed.</param>
        /// <param name="scale">To which size the particles grown. It scales from 1 to the given value.</param>
        /// <param name="generationspeed">Every x milliseconds gameTime one particle will spawned. Instead of creating multiple particles per call.</param>
        /// <param name="basetext">The text it's supposed to contain.</param>
        /// <param name="TextColor">The Textcolor in case of a textparticle.</param>
        public ParticleManager(int MaxParticles, Point target, Point destination, Point sprayfieldtarget, Point sprayfielddestination, bool enabled,
            double despawn, double speed, float scale, int generationspeed, string basetext, Color TextColor)
        {
            this.MaxParticles = MaxParticles;
            // Sprayfield components are used as random.Next bounds, so negative values throw.
            this.sprayfielddestination = sprayfielddestination;
            this.sprayfieldtarget = sprayfieldtarget;
            this.enabled = enabled;
            this.speed = speed;
            this.basetext = basetext;
            this.target = target;
            this.destination = destination;
            this.generationinterval = generationspeed;
            this.despawn = despawn;
            this.scale = scale;
            Textcolor = TextColor;
        }/// <summary>
         /// Creates an instance of particlemanager
         /// </summary>
         /// <param name="MaxParticles">Maximal of containing particles.</param>
         /// <param name="target">origin</param>
         /// <param name="destination">The destination the particles.</param>
         /// <param name="sprayfieldTarget">The area in witch the position may be randomized</param>
         /// <param name="sprayfieldDestination">The area in witch the destination may be randomized</param>
         /// <param name="enabled">Should the Particles spawn on default?</param>
         /// <param name="despawn">At which percentage it should be faded out. e.g 0.98 untill 98% of it's way.</param>
         /// <param name="speed">The particles traveling speed.</param>
         /// <param name="scale">To which size the particles grown. It scales from 1 to the given value.</param>
         /// <param name="generationspeed">Every x milliseconds gameTime one particle will spawned. Instead of creating multiple particles per call.</param>
         /// <param name="texture">The texture of the particles.</param>
        public ParticleManager(int MaxParticles, Point target, Point destination, Point sprayfieldtarget, Point sprayfielddestination, bool enabled,
            double despawn, double speed, float scale, int generationspeed, Texture2D texture)
        {
            this.MaxParticles = MaxParticles;
            this.sprayfielddestination = sprayfielddestination;
            this.sprayfieldtarget = sprayfieldtarget;
            this.enabled = enabled;
            this.speed = speed;
            // A non-null texture selects sprite particles over text in AddParticle.
            this.texture = texture;
            this.target = target;
            this.destination = destination;
            this.generationinterval = generationspeed;
            this.despawn = despawn;
            this.scale = scale;
        }
        /// <summary>
        /// If enable the particlemanager generates into it's particle list every <see cref="generationinterval"/> milliseconds a particle untill it's full
        /// </summary>
        /// <param name="gameTime"></param>
        private void Generate(GameTime gameTime)
        {
            // Generation stops at the cap, and the timer does not accumulate while the list is
            // full.
            if (particles.Count >= MaxParticles)
                return;

            timer += gameTime.ElapsedGameTime.Milliseconds;
            // With the strict comparison and the modulo, at most one particle spawns per frame
            // even after a long frame, so the timer keeps only the remainder.
            if (generationinterval < timer)
            {
                // A generationinterval of zero throws on the modulo.
                timer %= generationinterval;
                AddParticle();
            }
        }
        /// <summary>
        /// Adds a particle in regard to <see cref="random"/>.
        /// </summary>
        private void AddParticle()
        {
            if (texture == null)
                particles.Add(new Particle(target + new Point(random.Next(-sprayfieldtarget.X, sprayfieldtarget.X), random.Next(-sprayfieldtarget.Y, sprayfieldtarget.Y)),
                destination + new Point(random.Next(-sprayfielddestination.X, sprayfielddestination.X), random.Next(-sprayfielddestination.Y, sprayfielddestination.Y)),
                despawn, speed, 1000, scale, basetext, Textcolor));
            else
                particles.Add(new Particle(target + new Point(random.Next(-sprayfieldtarget.X, sprayfieldtarget.X), random.Next(-sprayfieldtarget.Y, sprayfieldtarget.Y)),
                destination + new Point(random.Next(-sprayfielddestination.X, sprayfielddestination.X), random.Next(-sprayfielddestination.Y, sprayfielddestination.Y)),
                despawn, speed, 1000, scale, texture));
        }
        /// <summary>
        /// Updates the particlemanager and its containing particles.
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            if (enabled)
                Generate(gameTime);
            for (int i = 0; i < particles.Count; i++)
            {
                // Updates each particle before checking whether it has finished; after a removal
                // the next particle moves into index i and is taken next.
                particles[i].Update(gameTime);
                if (particles[i].finished)
                    particles.RemoveAt(i--);
            }
        }
        /// <summary>
        /// Draws the particles of this manager.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (Particle p in particles)
                p.Draw(spriteBatch);
        }
        public void AddOne()
        {
            // Spawns one particle immediately, ignoring enabled, the interval and MaxParticles.
            AddParticle();
        }
    }
}
