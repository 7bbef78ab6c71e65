/*
 * Shows a tutorial screen's hints one at a time, driven by the player's straight-line distance
 * from the map's start position. After base drawing, each Draw call runs ManageTutorial, which
 * shows the current hint. Once that hint's distance test passes, it stores the hint in laststate
 * and switches to None. None counts frame time, and after more than half a second it plays a click
 * and moves to the enum value after laststate, so the enum's declaration order is the hint order.
 * From Coins onward, a hint clears when the distance drops below its threshold, which happens as
 * the player heads back toward the start. Enemies and collectables owned by the base screen load
 * their content together with the click sound.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace PELVENOR
{
    class Tutorial : Screen
    {

        private enum TutorialStates
        {
            /// <summary>
            /// Order matters because ++laststate picks the next hint. Adding or moving a value
            /// changes the sequence, and None must stay after Exit.
            /// </summary>
            Start,Time,Walker,Jump,Shield,Coins,Hearts,Exit,None
        }
        TutorialStates tutorialstate = TutorialStates.Start;
        TutorialStates laststate;

        /// <summary>
        /// Reset only when advancing to a new hint, so after Exit it keeps growing.
        /// </summary>
        float timer = 0f;
        SoundEffect click;

        public Tutorial()
        {
            this.inmenu = false;
        }

        public override void LoadContent()
        {
            base.LoadContent();
            click = content.Load<SoundEffect>("Audio/UI/click1loud");
            // Each enemy and collectable loads its content from this screen's content manager
            // after base.LoadContent has run.
            foreach(Enemy e in this.enemies)
            {
                e.LoadContent(content);
            }
            foreach(Collectable c in this.collectables)
            {
                c.LoadContent(content);
            }
        }
        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Update(GameTime gametime)
        {
            
            // Tutorial progress does not happen here; it advances from Draw, once per drawn frame.
            base.Update(gametime);
            

        }
        public override void Draw(SpriteBatch spritebatch)
        {
            base.Draw(spritebatch);
            ManageTutorial(spritebatch);
        }

        void ManageTutorial(SpriteBatch spritebatch)
        {
            switch(tutorialstate)
            {
                case TutorialStates.Start:
                    ScreenManager.Instance.uimanager.DrawText(spritebatch,"Use WASD to move", true, false, false, 1f);
                    // Distance is straight-line, not horizontal only. For example, a start of
                    // (100,500) and a player at (320,500) give 220, which is over 200, so the hint
                    // clears.
                    if (Vector2.Distance(ScreenManager.Instance.currentscreen.map.startposition, this.player.Position) > 200)
                    {
                        laststate = TutorialStates.Start;
                        tutorialstate = TutorialStates.None;
                    }
                    break;
                case TutorialStates.Time:
                    ScreenManager.Instance.uimanager.DrawText(spritebatch,"Time only moves when you move", true, false, false, 1f);
                    if (Vector2.Distance(ScreenManager.Instance.currentscreen.map.startposition, this.player.Position) > 550)
                    {
                        laststate = TutorialStates.Time;
                        tutorialstate = TutorialStates.None;
                    }
                    break;
                case TutorialStates.Walker:
                    ScreenManager.Instance.uimanager.DrawText(spritebatch,"Jump on the walker to destroy him", true, false, false, 1f);
                    if (Vector2.Distance(ScreenManager.Instance.currentscreen.map.startposition, this.player.Position) > 850)
                    {
                        laststate = TutorialStates.Walker;
                        tutorialstate = TutorialStates.None;
                    }
                    break;
                case TutorialStates.Jump:
                    ScreenManager.Instance.uimanager.DrawText(spritebatch,"Use double jump to get over high obstacles", true, false, false, 1f);
                    if (Vector2.Distance(ScreenManager.Instance.currentscreen.map.startposition, this.player.Position) > 1400)
                    {
                        laststate = TutorialStates.Jump;
                        tutorialstate = TutorialStates.None;
                    }
                    break;
                case TutorialStates.Shield:
                    ScreenManager.Instance.uimanager.DrawText(spritebatch,"The shield makes you invincible, use it to destroy enemies and to deflect bullets", true, false, false, 1f);
                    if (Vector2.Distance(ScreenManager.Instance.currentscreen.map.startposition, this.player.Position) > 2700)
                    {
                        laststate = TutorialStates.Shield;
                        tutorialstate = TutorialStates.None;
                    }
                    break;
                case TutorialStates.Coins:
                    ScreenManager.Instance.uimanager.DrawText(spritebatch,"Collect gems to get points", true, false, false, 1f);
                    // Shield clears only beyond 2700, so this hint stays up until the player comes
                    // back within 2100 of the start. For example, at distance 2800 it remains, and
                    // at 2050 it clears.
                    if (Vector2.Distance(ScreenManager.Instance.currentscreen.map.startposition, this.player.Position) < 2100)
                    {
                        laststate = TutorialStates.Coins;
                        tutorialstate = TutorialStates.None;
                    }
                    break;
                case TutorialStates.Hearts:
                    ScreenManager.Instance.uimanager.DrawText(spritebatch,"Collect special red crystals get lives", true, false, false, 1f);
                    if (Vector2.Distance(ScreenManager.Instance.currentscreen.map.startposition, this.player.Position) < 1500)
                    {
                        laststate = TutorialStates.Hearts;
                        tutorialstate = TutorialStates.None;
                    }
                    break;
                case TutorialStates.Exit:
                    ScreenManager.Instance.uimanager.DrawText(spritebatch,"and watch out for spikes", true, false, false, 1f);
                    
                    // Passing this test makes Exit the final laststate, and from then on None
                    // never advances, so no hint is shown again.
                    if (Vector2.Distance(ScreenManager.Instance.currentscreen.map.startposition, this.player.Position) < 1250)
                    {
                        laststate = TutorialStates.Exit;
                        tutorialstate = TutorialStates.None;
                    }
                    break;
                case TutorialStates.None:
                    // Accumulates seconds per drawn frame; the pause between hints lasts just over
                    // 0.5 seconds.
                    timer+=Game1.deltatime;
                    if(timer>0.5f)
                    {
                        if(laststate != TutorialStates.Exit)
                        {
                            timer = 0f;
                            click.Play();
                            // Incrementing the enum yields the next declared value, for example
                            // Start becomes Time and Hearts becomes Exit.
                            tutorialstate = ++laststate;
                        }
                    }
                    break;
                    
            }

        }
    }
}
