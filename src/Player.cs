/*
 * Drives the drilling vehicle each frame: Update either applies input, gravity and tile
 * collisions, or, while a drill Move is running, advances that move and moves the drilled block
 * into the inventory. CheckHitbox sets contact flags (limitedLeft, limitedRight, limitedBot) that
 * the next frame's PlayerInput reads and then clears, so a drill can only be armed while the
 * vehicle touches a block. Arming goes through ControlManager.Monitor, which receives
 * StartDrilling and DrillSetupInterrupted as callbacks. Those callbacks share targetBlock and
 * drillerTargetPosition with Drill. After the movement step, stats consumption, the drill arm
 * animation, the camera and the particle emitters are refreshed.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PELVENOR;

namespace PELVENOR
{
    public class Player : DynamicObject
    {
        private Texture2D body;
        /// <summary>
        /// Index 0 is the right-hand drill sprite and index 1 the left-hand one, matching the
        /// indices of drillerAnimation.
        /// </summary>
        private Texture2D[] driller;
        /// <summary>
        /// Set while arming a downward drill; it makes Drilleranimations retract both side drills,
        /// and moving up or an interrupted setup clears it.
        /// </summary>
        private bool isBottomDrillLockdown = false;
        private Point drillSize;

        #region LimitedMovement

        /// <summary>
        /// Written by CheckCollision during CheckHitbox and read by the next PlayerInput, which
        /// clears them at its end, so each flag means the vehicle touched that side in the previous
        /// frame.
        /// </summary>
        private bool limitedLeft = false;
        private bool limitedRight = false;
        private bool limitedBot = false;

        #endregion

        public enum Direction { _RIGHT = 0, _LEFT = 1, _TOP = 2, _BOT = 3 };
        /// <summary>
        /// Holds a Direction value as a byte; only _RIGHT and _LEFT are assigned here, and it
        /// decides which side drill Drilleranimations extends.
        /// </summary>
        private byte direction = 0;

        #region Animations
        /// <summary>
        /// Extension of each drill from 0 (retracted) to 1 (fully out), index 0 right and index 1
        /// left; Draw shifts the sprite by this fraction of drillSize.X.
        /// </summary>
        private double[] drillerAnimation = new double[2] { 0, 0 };
        /// <summary>
        /// Becomes true when the matching drill clamps at 0 and false when it clamps at 1.
        /// </summary>
        private bool[] isInside = new bool[2] { true, true };
        #endregion

        /// <summary>
        /// Tile index being drilled; Point.Zero stands for no target, and SetupDrilling,
        /// StartDrilling and Drill all test or reset to it.
        /// </summary>
        private Point targetBlock = Point.Zero;
        private Vector2 drillerTargetPosition = Vector2.Zero;
        #region Collision && Hitboxsystem && Momentum

            /// <summary>
            /// Two distinct values that CheckHitbox compares with hasCollided after the move to
            /// pick which momentum axis to zero.
            /// </summary>
            private readonly byte collidedTopBot = 0x00000001;
            private readonly byte collidedLeftRight = 0x00000002;
            private readonly uint timeWallpresson = 200;

            /// <summary>
            /// Holds the value CheckCollision assigned last in the frame, or 0; CheckHitbox resets
            /// it once used.
            /// </summary>
            private int hasCollided = 0x00000000;
            /// <summary>
            /// Caps horizontal speed in both directions and upward speed; maxFallingspeed limits
            /// gravity and is also handed to FallingDamage.
            /// </summary>
            private float maxMomentum = 8.0f;
            private float maxFallingspeed = 25.0f;

            /// <summary>
            /// Acceleration per elapsed millisecond; idxaccel stays 0 in this class, so at 16 ms a
            /// frame gravity adds 0.03 * 16 = 0.48 to Momentum.Y.
            /// </summary>
            private float[] acceleration = new float[] { 0.03f, 0.02f };
            private byte idxaccel = 0;
        #endregion

        private ParticleManager engineSoundIdle;
        private ParticleManager engineSound;
        private ParticleManager collision;
        private ParticleManager drilling;
        /// <summary>
        /// Health seen at the last bottom contact, compared after each landing to spot a health
        /// loss.
        /// </summary>
        private int hpBuffer;

        #region Camera
        private Camera cam;
        #endregion

        #region Stats && Inventory
        public Stats stats;
        public bool isDead = false;
        public Inventory inventory;
        #endregion

        /// <summary>
        /// The emitters start at the left edge of the hitbox, where UpdateEffects also places them
        /// each frame; hpBuffer starts at the fresh stats' health.
        /// </summary>
        public Player(Rectangle Hitbox, Point Drillsize, Texture2D Body, Texture2D[] Driller, Camera camera) : base(Hitbox)
        {
            engineSoundIdle = new ParticleManager(1, new Point(Hitbox.Left, Hitbox.Center.Y), Hitbox.Location + new Point(-Hitbox.Width / 2, 0), new Point(0, 0), new Point(25, 25), true, 1, 0.5, 2, 1000, "Brum!", Color.SlateGray);
            engineSound = new ParticleManager(8, new Point(Hitbox.Left, Hitbox.Center.Y), Hitbox.Location + new Point(-Hitbox.Width / 2, 0), new Point(0, 0), new Point(25, 25), false, 1, 0.6, 2, 7000, "Brrrr!", Color.SlateGray);
            collision = new ParticleManager(1, new Point(Hitbox.Left, Hitbox.Center.Y), Hitbox.Location + new Point(-Hitbox.Width / 2, 0), new Point(0, 0), new Point(25, 25), false, 1, 0.6, 4, 7000, "WUMM!", Color.SlateGray);

            inventory = new Inventory(10, true);

            body = Body;
            driller = Driller;
            cam = camera;
            drillSize = Drillsize;
            cam.Update(origin);
            Momentum = Vector2.Zero;
            stats = new Stats();
            hpBuffer = stats.currentHealth;
        }

        public void Update(GameTime gameTime, World world)
        {

            // isDead is only updated later in this method, so game over is raised at the start of
            // the frame after death.
            if (isDead) Game1.GameOver = true;

            // While a drill Move is running, input and collision are skipped and the vehicle only
            // follows the Move.
            if (_Move.Finished)
            {
                PlayerInput(gameTime, world);
                CheckHitbox(world);

                // On the ground or falling only horizontal speed is charged; when rising the full
                // speed counts, e.g. Momentum (3, -4) charges 5.
                if (Momentum.Y >= 0) isDead = stats.Consumption(gameTime, Math.Abs(Momentum.X));
                else isDead = stats.Consumption(gameTime, Math.Sqrt( Math.Pow(Momentum.X, 2) + Math.Pow(Momentum.Y, 2) ));              
            }
            else
            {
                Drill(gameTime, world);

                // Drilling charges a fixed amount of 4, whatever the movement.
                isDead = stats.Consumption(gameTime, 4);
            }

            if (!isDead) inventory.UpdateConsumables(gameTime, this, world);

            Drilleranimations(gameTime);
            // The camera follows the bottom centre of the hitbox.
            cam.UpdatePlayer(gameTime,new Vector2(Hitbox.X + (Hitbox.Width / 2), Hitbox.Y + Hitbox.Height));

            UpdateEffects(gameTime, world);
        }

        private void UpdateEffects(GameTime gameTime, World world)
        {
            Color particleColor;
            // Below the spawn height plus one division the engine particles turn white; above it
            // they stay slate gray.
            if (Hitbox.Y > world.GetSpawnPoint().Y + world.divisionsize) particleColor = Color.White; else particleColor = Color.SlateGray;

            engineSoundIdle.UpdatePos(new Point(Hitbox.Left, Hitbox.Center.Y), Hitbox.Location + new Point(-Hitbox.Width / 2, 0), new Point(0, 0), new Point(25, 25), particleColor);
            engineSoundIdle.Update(gameTime);

            engineSound.UpdatePos(new Point(Hitbox.Left, Hitbox.Center.Y), Hitbox.Location + new Point(-Hitbox.Width / 2, 0), new Point(0, 0), new Point(25, 25), particleColor);
            engineSound.Update(gameTime);

            collision.UpdatePos(Hitbox.Center, Hitbox.Center + new Point(0, 2 * -Hitbox.Width), new Point(0, 0), new Point(25, 25), Color.Red);
            collision.Update(gameTime);
            
            // Exactly one engine emitter is enabled: the idle one at zero momentum, the running
            // one otherwise.
            if (Momentum == Vector2.Zero)
            {
                engineSound.enabled = false;
                engineSoundIdle.enabled = true;
            }
            else
            {
                engineSound.enabled = true;
                engineSoundIdle.enabled = false;
            }
        }

        private void Drilleranimations(GameTime gameTime)
        {
            // Milliseconds for a full 0-to-1 extension; a 16 ms frame moves a drill by 0.08.
            int animationspeed = 200;

            if (!isBottomDrillLockdown)
            {

                // Turning left first retracts the right drill fully and only then extends the left
                // one, and the reverse for right, so the two drills are never out together.
                if (direction == (byte)Direction._LEFT && 1 > drillerAnimation[1])
                {
                    if (0 < drillerAnimation[0]) drillerAnimation[0] -= gameTime.ElapsedGameTime.Milliseconds / (double)animationspeed;
                    else drillerAnimation[1] += gameTime.ElapsedGameTime.Milliseconds / (double)animationspeed;
                }
                else if (direction == (byte)Direction._RIGHT && 1 > drillerAnimation[0])
                    if (0 < drillerAnimation[1]) drillerAnimation[1] -= gameTime.ElapsedGameTime.Milliseconds / (double)animationspeed;
                    else drillerAnimation[0] += gameTime.ElapsedGameTime.Milliseconds / (double)animationspeed;
            }                
            else
            {
                // During a downward drill both side drills retract.
                if (0 < drillerAnimation[0]) drillerAnimation[0] -= gameTime.ElapsedGameTime.Milliseconds / (double)animationspeed;
                if (0 < drillerAnimation[1]) drillerAnimation[1] -= gameTime.ElapsedGameTime.Milliseconds / (double)animationspeed;

            }

            // A step can overshoot past 0 or 1; it is clamped here and isInside is updated.
            for (int i = 0; i < drillerAnimation.Length; i++)
            {
                if (drillerAnimation[i] < 0)
                {
                    drillerAnimation[i] = 0;
                    isInside[i] = true;
                }
                if (drillerAnimation[i] > 1)
                {
                    drillerAnimation[i] = 1;
                    isInside[i] = false;
                }
            }

        }

        private void PlayerInput(GameTime gameTime, World world)
        {


            // Gravity applies only when no block was below in the previous frame; it is not
            // clamped after adding, so one step can pass 25 slightly.
            if (Momentum.Y < maxFallingspeed && !limitedBot) Momentum.Y += gameTime.ElapsedGameTime.Milliseconds * acceleration[idxaccel];

            // Thrust is twice the gravity step, so holding up at 16 ms nets -0.48 per frame until
            // -maxMomentum; it also ends ground contact and the downward drill lockdown.
            if (!isDead && ControlManager.Check(ControlManager._MOVEUP, gameTime))
            {
                limitedBot = false;
                isBottomDrillLockdown = false;

                Momentum.Y -= gameTime.ElapsedGameTime.Milliseconds * acceleration[idxaccel] * 2;
                if (Momentum.Y < -maxMomentum) Momentum.Y = -maxMomentum;
            }
            if (!isDead && ControlManager.Check(ControlManager._MOVEDOWN, gameTime))
            {
                // Down has no thrust; it only arms a drill while standing on a block.
                if (limitedBot) SetupDrilling(world, ControlManager._MOVEDOWN);
            }
            if (!isDead && ControlManager.Check(ControlManager._MOVERIGHT, gameTime))
            {
                // A side drill needs contact on that side and below in the same frame; otherwise
                // the key accelerates and turns the drill.
                if (limitedRight && limitedBot) SetupDrilling(world, ControlManager._MOVERIGHT);
                else
                {
                    // updating drill rotation
                    limitedLeft = false;
                    direction = (byte) Direction._RIGHT;

                    Momentum.X += gameTime.ElapsedGameTime.Milliseconds * acceleration[idxaccel];
                    if (Momentum.X > maxMomentum) Momentum.X = maxMomentum;
                }                                
            }
            else 
            {
                // Without right input, positive speed decays by the same step and stops at 0
                // instead of reversing.
                if (Momentum.X > 0)
                {
                    Momentum.X -= gameTime.ElapsedGameTime.Milliseconds * acceleration[idxaccel];
                    if (Momentum.X < 0) Momentum.X = 0;
                } 
            }
            
            // Left is ignored while right is held, so pressing both moves right.
            if (!isDead && ControlManager.Check(ControlManager._MOVELEFT, gameTime) && !ControlManager.Check(ControlManager._MOVERIGHT, gameTime))
            {
                if (limitedLeft && limitedBot)
                {
                    SetupDrilling(world, ControlManager._MOVELEFT);
                }                   
                else
                {
                    // updating drill rotation
                    limitedRight = false;
                    direction = (byte) Direction._LEFT ;

                    Momentum.X -= gameTime.ElapsedGameTime.Milliseconds * acceleration[idxaccel];
                    if (Momentum.X < -maxMomentum) Momentum.X = -maxMomentum;
                }
            }
            else
            {
                if (Momentum.X < 0)
                {
                    Momentum.X += gameTime.ElapsedGameTime.Milliseconds * acceleration[idxaccel];
                    if (Momentum.X > 0) Momentum.X = 0;
                }                  
            }

            // Cleared here and rebuilt by the CheckHitbox call that follows in Update.
            limitedBot = false;
            limitedLeft = false;
            limitedRight = false;
        }

        private void SetupDrilling(World world, Keys key)
        {
            if (key == ControlManager._MOVEDOWN) isBottomDrillLockdown = true;
            else isBottomDrillLockdown = false;

            // Recomputes only when ControlManager monitors a different key or no target is set, so
            // an armed drill is not re-registered while the same key is held.
            if (ControlManager.monitoredKey != key || targetBlock == Point.Zero)
            {
                Point nextBlock = Point.Zero;
                Direction returnDirection = Direction._BOT;

                if (key == ControlManager._MOVEDOWN)
                {
                    returnDirection = Direction._BOT;
                    // The tile under the hitbox centre is offset one tile in the drill direction,
                    // e.g. centre in tile (5, 7) drilling down targets (5, 8).
                    nextBlock = new Point(0, 1) + world.GetBlock(this.origin + new Vector2(Hitbox.Width / 2, Hitbox.Height / 2));
                }
                else if (key == ControlManager._MOVELEFT)
                {
                    returnDirection = Direction._LEFT;
                    nextBlock = new Point(-1, 0) + world.GetBlock(this.origin + new Vector2(Hitbox.Width / 2, Hitbox.Height / 2));
                }
                else if (key == ControlManager._MOVERIGHT)
                {
                    returnDirection = Direction._RIGHT;
                    nextBlock = new Point(1, 0) + world.GetBlock(this.origin + new Vector2(Hitbox.Width / 2, Hitbox.Height / 2));
                }

                // Only a drillable tile arms the monitor; otherwise the target is cleared so
                // StartDrilling does nothing.
                if (world.CheckIfDrillable(nextBlock))
                {
                    targetBlock = nextBlock;
                    drillerTargetPosition = world.GetDrillerEndPosition(returnDirection, nextBlock, Hitbox.Size);

                    ControlManager.Monitor(key, new Timer.TimeFunction(StartDrilling), timeWallpresson, -1, DrillSetupInterrupted, 0);
                }
                else
                {
                    targetBlock = Point.Zero;
                    drillerTargetPosition = Vector2.Zero;
                }

            }
        }

        public void Drill(GameTime gameTime, World world)
        {
            _Move.Update(gameTime);

            // Once the Move ends, the target tile is destroyed, its result is offered to the
            // inventory and the monitor goes back to the up key with no timer.
            if (_Move.Finished)
            {
                if (inventory.AddResource(world.DestroyBlock(targetBlock))) Console.WriteLine("Added new Object to Inventory: " + inventory.resources.Count);
                targetBlock = Point.Zero;
                drillerTargetPosition = Vector2.Zero;

                ControlManager.monitoredKey = ControlManager._MOVEUP;
                ControlManager.monitorTimer = null;
            }
        }

        public void StartDrilling(int direction)
        {
            // With a target set, a Move runs from the current origin to the stored end position;
            // its third argument is 30 divided by the driller upgrade stat at the current level.
            if (targetBlock == Point.Zero) ControlManager.monitorTimer = null;
            else _Move = new Move(this, origin, drillerTargetPosition, 30 / Upgrades.Stats[(byte)Upgrades.VehiclePart.Driller][stats.GetUpgradeLevel(Upgrades.VehiclePart.Driller)]);
        }

        /// <summary>
        /// Callback for an interrupted key hold: drops target, end position, lockdown and monitor
        /// timer.
        /// </summary>
        public void DrillSetupInterrupted(int i)
        {
            targetBlock = Point.Zero;
            drillerTargetPosition = Vector2.Zero;
            isBottomDrillLockdown = false;
            ControlManager.monitorTimer = null;
        }

        private void CheckHitbox(World world)
        {
            Rectangle area = world.GetArea(this.origin + new Vector2(Hitbox.Width / 2, Hitbox.Height / 2));

            // area.Width and area.Height serve as inclusive end tile indices here, not sizes.
            for (int i = area.X; i < area.Width + 1; i++)
            {
                for (int j = area.Y; j < area.Height + 1; j++)
                {

                    if (world.WorldMap[i][j] != null && world.WorldMap[i][j].collideable)
                    {
                        CheckCollision(world, new Point(i, j));
                    }
                    if (world.WorldMap[i][j] != null && !world.WorldMap[i][j].collideable)
                    {
                        if (!isDead && Hitbox.Intersects(world.WorldMap[i][j].Hitbox))
                        {
                            world.WorldMap[i][j].Interact();
                        }
                    }
                }
            }

            // CheckCollision has already cut Momentum on touching axes to the gap to the block, so
            // this lands the hitbox flush: block bottom 100 and hitbox top 104 give Momentum.Y -4.
            origin = origin + Momentum;
            // The hitbox takes the truncated origin, while origin keeps the fractional movement.
            Hitbox.X = (int)origin.X;
            Hitbox.Y = (int)origin.Y;

            // Only the axis of the collision recorded last this frame has its momentum zeroed
            // after the move.
            if (collidedTopBot == hasCollided)
            {
                Momentum.Y = 0;
                hasCollided = 0;
            }
            if (collidedLeftRight == hasCollided)
            {
                Momentum.X = 0;
                hasCollided = 0;
            }
        }

        /// <summary>
        /// Several sides can match for the same tile; each match overwrites hasCollided and the
        /// momentum for its axis.
        /// </summary>
        private void CheckCollision(World world, Point Object)
        {
            if (IsTouchingTop(world.WorldMap[Object.X][Object.Y].Hitbox))
            {
                hasCollided = collidedTopBot;
                Momentum.Y = world.WorldMap[Object.X][Object.Y].Hitbox.Bottom - Hitbox.Top;
            }
            if (IsTouchingBottom(world.WorldMap[Object.X][Object.Y].Hitbox))
            {
                hasCollided = collidedTopBot;
                limitedBot = true;
                // FallingDamage must read the landing speed before Momentum.Y is replaced by the
                // gap below.
                isDead = stats.FallingDamage(Momentum.Y, maxFallingspeed);
                // A health loss since the last landing emits one collision particle.
                if (stats.currentHealth < hpBuffer) collision.AddOne();
                hpBuffer = stats.currentHealth;
                Momentum.Y = world.WorldMap[Object.X][Object.Y].Hitbox.Top - Hitbox.Bottom;
            }
            if (IsTouchingLeft(world.WorldMap[Object.X][Object.Y].Hitbox))
            {
                limitedLeft = true;
                hasCollided = collidedLeftRight;
                Momentum.X = world.WorldMap[Object.X][Object.Y].Hitbox.Right - this.Hitbox.Left;
            }
            if (IsTouchingRight(world.WorldMap[Object.X][Object.Y].Hitbox))
            {
                hasCollided = collidedLeftRight;
                limitedRight = true;
                Momentum.X = world.WorldMap[Object.X][Object.Y].Hitbox.Left - Hitbox.Right;
            }
        }
        /// <summary>
        /// Drills are drawn before the body so it covers their retracted part; each sits at 36 % of
        /// the hitbox height, half of drillSize.Y tall. E.g. drillSize.X 40 at extension 0.5 puts
        /// the left drill 20 px left of the hitbox.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (0 < drillerAnimation[1])
                spriteBatch.Draw(driller[1],
                    new Rectangle((int)(Hitbox.X - drillerAnimation[1] * drillSize.X), (int)(Hitbox.Y + (Hitbox.Height * 0.36)), drillSize.X, (int)(drillSize.Y * 0.5)),
                    Color.White);

            if (0 < drillerAnimation[0])
                spriteBatch.Draw(driller[0],
                    new Rectangle((int)(Hitbox.Right - drillSize.X + drillerAnimation[0] * drillSize.X) , (int)(Hitbox.Y + (Hitbox.Height * 0.36)), drillSize.X, (int)(drillSize.Y * 0.5)),
                    Color.White);

            spriteBatch.Draw(body, Hitbox, Color.White);

            engineSoundIdle.Draw(spriteBatch);
            engineSound.Draw(spriteBatch);
            collision.Draw(spriteBatch);
        }
    }
}
