/*
 * Defines a frame-driven action base, whose subclasses advance in Update and report completion
 * through Finished, plus a Move that slides a DynamicObject from start to end. Move flags the unit
 * InAnimation when constructed and pushes it each frame by a share of the distance that depends on
 * elapsed time. Once the unit passes the end point, Move snaps it there and finishes. The
 * parameterless Move starts out finished and can serve as a no-op.
 */
using Microsoft.Xna.Framework;
using System;

namespace PELVENOR
{
    public abstract class Action
    {
        public bool Finished { get; protected set; }

        protected Action() { }

        public abstract void Update(GameTime gameTime);
        public abstract void Draw(GameTime gameTime);
    }

    public class Move : Action
    {
        private DynamicObject Unit;
        private Vector2 start;
        private Vector2 end;
        private Vector2 cpos;
        private int steps;
        private readonly int factor = 40;
        public Move()
        {
            Finished = true;
        }

        public Move(DynamicObject Unit, Vector2 start, Vector2 end, int steps)
        {
            this.Unit = Unit;
            this.start = start;
            this.end = end;
            this.cpos = start;
            this.steps = steps;
            this.Unit.InAnimation = true;
        }

        public override void Update(GameTime gameTime)
        {
            // Each frame covers elapsed/(steps*factor) of the full distance. For example, steps 5
            // gives a 200 ms move, so a 16 ms frame adds 0.08 of end-start and the move ends after
            // about 13 frames.
            Vector2 delta = new Vector2((end.X - start.X) * (gameTime.ElapsedGameTime.Milliseconds / ((float)steps * factor)), (end.Y - start.Y) * (gameTime.ElapsedGameTime.Milliseconds / ((float)steps * factor)));
            cpos = cpos + delta;
            Unit.ChangePosition(cpos);
            // Passing the end point on either axis snaps the unit to end, so overshoot never
            // remains visible; a move with no distance ends at once.
            if (start == end || (start.X < end.X && end.X < cpos.X) || (start.X > end.X && end.X > cpos.X) || (start.Y < end.Y && end.Y < cpos.Y) || (start.Y > end.Y && end.Y > cpos.Y))
            {
                Unit.ChangePosition(end);
                Finished = true;
            }
            else
                Unit.ChangePosition(cpos);
        }

        public override void Draw(GameTime gameTime)
        {
        }
    }
}
