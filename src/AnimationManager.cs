using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace PELVENOR
{
    // Controls the animations of all the characters
    public class AnimationManager
    {
        // Characters
        private Player player;
        private Enemy enemy;

        // Time management
        private float time;
        private float playanimationtimer;
        private float blinktime;
        private float deathtimer = 0f;

        // The frame of the animation
        private int frame = 0;

        // Animation speed
        private float animationspeed = 0.15f;

        // State of the player (last frame)
        private Player.State laststate;

        /// <summary>
        /// Holds exactly one of player or enemy; the other stays null, so any cast here must match
        /// the character's real type or it throws.
        /// </summary>
        public AnimationManager(Character character)
        {
            if (character is Player)
                player = (Player)character;
            else
                enemy = (Enemy)character;
        }

        /// <summary>
        /// State is only used for players and type only for enemies; the defaults let each caller
        /// pass just its own kind.
        /// </summary>
        public void Update(GameTime gametime, Player.State state = Player.State.Idle, Enemy.Type type = Enemy.Type.Walking)
        {
            // Skip the animation update when the game is in slowmotion
            if (Game1.slowmo)
                return;

            // Reset these values when each animation is done
            if (laststate != state)
            {
                // Restarting at frame 0 keeps a shorter new animation from indexing past its last
                // frame with an old frame number.
                frame = 0;
                time = 0;
                playanimationtimer = 0;
                blinktime = 0;
                // Reached for enemies too whenever state differs from laststate, where player is
                // null and this line throws.
                player.IsVisible = true;
                // Undoes the spike override, so the 0.3 speed never carries into another state.
                animationspeed = 0.15f;
            }

            // Update the animation depending on the character and its state
            if (player != null)
            {
                switch (state)
                {
                    case Player.State.Idle:     // Idle
                        PlayAnimation(gametime, player.idleanimation);
                        break;
                    case Player.State.Walking:  // Walking
                        PlayAnimation(gametime, player.walkinganimation);
                        break;
                    case Player.State.Jumping:  // Jumping
                        PlayAnimation(gametime, player.jumpanimation);
                        break;
                    case Player.State.Falling:  // Falling
                        PlayAnimation(gametime, player.fallinganimation);
                        break;
                    case Player.State.Hurt:     // Hurt
                        PlayAnimation(gametime, player.hurtanimation);
                        PlayBlinkAnimation(gametime);
                        break;
                }
            }
            else if (enemy != null && !enemy.isdead)
            {
                switch (type)
                {
                    case Enemy.Type.Spike:      // Spike
                        // Set on every call, so spikes always advance one frame every 0.3 seconds
                        // instead of 0.15.
                        animationspeed = 0.3f;  // Speed is an exception here
                        PlayAnimation(gametime, enemy.spikeanimation);
                        break;
                    case Enemy.Type.Walking:    // Walking
                        PlayAnimation(gametime, enemy.walkinganimation);
                        break;
                    case Enemy.Type.Floating:   // Floating
                        PlayAnimation(gametime, enemy.floatinganimation);
                        break;
                    case Enemy.Type.Flying:     // Flying
                        PlayAnimation(gametime, enemy.flyinganimation);
                        break;
                    case Enemy.Type.Swimming:   // Swimming
                        PlayAnimation(gametime, enemy.swimminganimation);
                        break;
                }
            }
            
            // Set last frame
            laststate = state;

            // Play death animation separately
            if (enemy != null && enemy.isdead)
            {
                // Runs after the switch is skipped, so a dead enemy only shows its first death
                // frame.
                PlayDeathAnim(gametime);
            }
        }

        // Plays a given animation
        private void PlayAnimation(GameTime gametime, List<Texture2D> animation)
        {
            // Uses the global frame delta, so the gametime argument goes unused here.
            time += Game1.deltatime;
            
            // Plays this timer when hurt animation plays for the player
            if (player != null && player.Animationstate == Player.State.Hurt)
                playanimationtimer += Game1.deltatime;
            
            // Set frame
            if (time > animationspeed)
            {
                // Wraps to 0 after the last frame; a list of one frame always stays at 0.
                if (frame == animation.Count - 1)
                    frame = 0;
                else if (frame < (animation.Count - 1))
                    frame++;

                // Resetting to 0 rather than subtracting drops the overshoot, so frames run
                // slightly slower than animationspeed.
                time = 0;
            }

            // Set sprite
            if (player != null)
                player.Sprite = animation[frame];
            else if (enemy != null)
                enemy.Sprite = animation[frame];

            // Stop hurt animation after 1 second
            // Switch to idle animation
            if (playanimationtimer > 1)
            {
                // Ends the hurt state after about one second, which also lets RemoveLives take a
                // life again.
                player.Animationstate = Player.State.Idle;
                playanimationtimer = 0;
            }
        }

        // Plays a blinking animation to indicate invulnerability (only for players)
        public void PlayBlinkAnimation(GameTime gametime, bool isshield = false)
        {
            // Shares blinktime with Update's reset, so a state change restarts the flicker.
            blinktime += Game1.deltatime;
            
            // Flicker different for hurt animation than the shield powerup
            if (!isshield)
            {
                // Toggling every 0.125 seconds gives four full blinks per second.
                if (blinktime > 0.125f)
                {
                    player.IsVisible = !player.IsVisible;
                    blinktime = 0;
                }
            }
            else
            {
                if (blinktime > 0.25f)
                {
                    // The shield flickers by tint rather than visibility, at half the hurt rate.
                    player.colorswitch = !player.colorswitch;
                    blinktime = 0;
                }
            }
        }

        private void PlayDeathAnim(GameTime gametime)
        {
            // Plays death animation for three quarters of a second then removes the enemy
            deathtimer += Game1.deltatime;

            // Fixed on the first death frame; the enemy is removed after 0.75 seconds of this.
            enemy.Sprite = enemy.deathanim[0];

            if (deathtimer > 0.75f)
                enemy.canremove = true;
        }
    }
}
