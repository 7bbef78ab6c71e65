/*
 * Shows a row of ability slots on the HUD, each holding at most one consumable along with its key
 * label, cooldown countdown, cooldown overlay and tooltip. Init must run first, because it
 * allocates every per-slot array and list. Each of these is indexed by the slot number, which is
 * the consumable's base type. AddPossibleConsumable and RemovePossibleConsumable fill or clear a
 * slot and raise isfading, while AddCooldown raises cooldownactive. Update does its main work only
 * while one of those flags is set: it advances the slide animations through Fade, rewrites the
 * countdown text, then lowers the flags when nothing is left to do. Draw reads the same state to
 * place and tint each slot.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace PELVENOR
{
    public static class AbilityMonitor
    {
        /// <summary>
        /// Raised by AddCooldown and recomputed by each Update that gets past its early return, so
        /// it stays true only while some filled, active slot is still cooling down.
        /// </summary>
        private static bool cooldownactive = false;
        /// <summary>
        /// Sizes every per-slot array and list built in Init, so slot indices run from 0 to 3.
        /// </summary>
        private static byte maxAbilities = 4;
        /// <summary>
        /// How far, in pixels, a slot sits above its resting place when its fade value is 0; Draw
        /// scales this offset by the fade value.
        /// </summary>
        private static int fadingdistance = 50;
        /// <summary>
        /// One entry per slot, indexed by (byte)baseType; null means the slot is empty or fading
        /// out.
        /// </summary>
        public static Consumables[] ActiveAbilities { get; private set; }

        private static Texture2D BackgroundAbility;
        private static Texture2D ToolTipBackground;
        private static Texture2D CooldownBackground;
        private static SpriteBatch spriteBatch;

        /// <summary>
        /// Per-slot key label under the icon, extended with the remaining seconds while a cooldown
        /// runs.
        /// </summary>
        private static List<Text_Element> Countdowns = new List<Text_Element>();
        /// <summary>
        /// Per-slot overlays drawn across the icon and clipped to the share of cooldown still left.
        /// </summary>
        private static List<Graphic_Element> CooldownEffekt = new List<Graphic_Element>();
        private static List<Rectangle> IconPosition = new List<Rectangle>();
        private static List<Rectangle> CooldownRectangles = new List<Rectangle>();
        private static List<Rectangle> CoolDownPosition = new List<Rectangle>();
        private static List<DynamicInfofield> Tooltip = new List<DynamicInfofield>();
        /// <summary>
        /// True while a slot is fading out after removal, so it is still drawn even though its
        /// ActiveAbilities entry is already null.
        /// </summary>
        private static bool[] todestroy;
        /// <summary>
        /// Per-slot animation progress, from 0 (hidden and shifted up) to 1 (fully shown in place).
        /// </summary>
        private static float[] fadingAnimation;
        private static float[] pressAnimation;
        /// <summary>
        /// Set whenever a slot starts a fade; Update clears it once Fade reports no slot still
        /// moving.
        /// </summary>
        private static bool isfading = false;

        /// <summary>
        /// Display text of the control bound to each slot, used as that slot's label.
        /// </summary>
        private static string[] keys;

        public static void Init()
        {
            // Each icon is 60 by 60, while both background textures are twice as wide; slots are
            // spaced one background width apart.
            Point dims = new Point(60, 60);
            spriteBatch = new SpriteBatch(Game1.graphics.GraphicsDevice);
            ActiveAbilities = new Consumables[maxAbilities];
            keys = new string[maxAbilities];
            pressAnimation = new float[maxAbilities];
            fadingAnimation = new float[maxAbilities];
            todestroy = new bool[maxAbilities];
            ToolTipBackground = Basic_Elements.CreateRectangle(new Vector2(dims.X * 2, dims.Y), Color.White);
            BackgroundAbility = Basic_Elements.CreateRectangle(new Vector2(dims.X * 2, dims.Y), Color.White);

            // Slots start just right of the in-game menu, along the top edge of the screen.
            int initialposwidth = (int)InGameMenu.MenuWidth;

            CooldownBackground = Basic_Elements.CreateRectangle(new Vector2(dims.X, dims.Y / 3), Color.White);

            for (int i = 0; i < maxAbilities; i++)
            {
                // Slot i sits at x = MenuWidth + i * 120, so with a 300 px menu slot 2 starts at x
                // = 540.
                IconPosition.Add(new Rectangle(new Point(initialposwidth + i * dims.X * 2, 0), dims));
                Tooltip.Add(new DynamicInfofield(IconPosition[i], ToolTipBackground, Color.Black, " ", true, true, true));
                CooldownRectangles.Add(IconPosition[i]);
                // The countdown label sits directly under the icon, at y 60, 60 wide and 20 high.
                CoolDownPosition.Add(new Rectangle(IconPosition[i].Location + new Point(0, IconPosition[i].Height), new Point(dims.X, dims.Y / 3)));
                Countdowns.Add(new Text_Element(CoolDownPosition[i], "", Color.Black, CooldownBackground, Gamesettings.MenuFont, 0, true, true, true));
                CooldownEffekt.Add(new Graphic_Element(IconPosition[i], BackgroundAbility, 0));
            }

            // This slot order must follow the base type numbering, since AddPossibleConsumable
            // writes the label for slot (byte)baseType.
            keys[0] = ControlManager._REPAIR.ToString();
            keys[1] = ControlManager._REFILL.ToString();
            keys[2] = ControlManager._SHIELD.ToString();
            keys[3] = ControlManager._TELEPORT.ToString();
        }

        /// <summary>
        /// Fügt identifizierten Slots mögliche Consumables hinzu oder ersetzt sie
        /// </summary>
        public static void AddPossibleConsumable(Consumables selected)
        {
            // Replaces any item already in that base type's slot, and stops a fade-out that would
            // empty it.
            ActiveAbilities[(byte)selected.baseType] = selected;
            todestroy[(byte)selected.baseType] = false;
            // A fade-in only needs starting for a fully hidden slot. A slot caught partway through
            // a fade-out has todestroy cleared above, so Fade turns it around from its current
            // value while isfading is still set.
            if (fadingAnimation[(byte)selected.baseType] == 0)
                isfading = true;
            // Resets the label to the bare key name, dropping any leftover countdown.
            Countdowns[(byte)selected.baseType].AlterText(keys[(byte)selected.baseType], Color.Black, true, true, false);
            // The tooltip joins the item's own text with a hint naming the priority key.
            Tooltip[(byte)selected.baseType].AlterText(selected.TooltipText() + "Press " + ControlManager._PRIORITY + " to toggle.", Color.Black, true, true, true);
        }

        /// <summary>
        /// Advances one slot's animation by elapsed milliseconds / 400, so a full fade takes about
        /// 400 ms (25 steps at 16 ms per frame). Takes the running count of slots still animating
        /// and returns it plus one if this slot is still mid-fade; when the fade ends in this call,
        /// the increment is undone.
        /// </summary>
        private static int Fade(GameTime gameTime, int i, int stillfading)
        {
            if (todestroy[i])
            {
                stillfading++;
                fadingAnimation[i] -= ((float)gameTime.ElapsedGameTime.Milliseconds) / 400;
                if (fadingAnimation[i] < 0)
                {
                    // Clamping at 0 leaves the slot fully hidden, which lets a later
                    // AddPossibleConsumable start a fresh fade-in.
                    fadingAnimation[i] = 0;
                    todestroy[i] = false;
                    ActiveAbilities[i] = null;
                    stillfading--;
                }
            }
            else if (ActiveAbilities[i] != null)
            {
                // Only a filled slot fades in; an empty one stays hidden at 0.
                if (fadingAnimation[i] < 1)
                {
                    stillfading++;
                    fadingAnimation[i] += ((float)gameTime.ElapsedGameTime.Milliseconds) / 400;
                    if (fadingAnimation[i] > 1)
                    {
                        stillfading--;
                        fadingAnimation[i] = 1;
                        // Once fully shown, the label is put back at its resting place, because
                        // Draw only moves it while isfading is set.
                        Countdowns[i].UpdatePosition(new Vector2(CoolDownPosition[i].X, CoolDownPosition[i].Y), -1);
                    }
                }
            }
            return stillfading;
        }

        /// <summary>
        /// Löscht Verknüpfung mit Consumable
        /// </summary>
        public static void RemovePossibleConsumable(Consumables.ConsumableTypes instance)
        {
            // The slot empties at once but stays drawn through todestroy until Fade brings its
            // animation down to 0.
            ActiveAbilities[(byte)instance] = null;
            todestroy[(byte)instance] = true;
            isfading = true;
            // Draw skips tooltips of empty slots, and the text is cleared as well.
            Tooltip[(byte)instance].AlterText("", Color.Black, true, true, true);
        }

        /// <summary>
        /// Setzt das übergebene Consumable als bestehendes bis zum überschreiben
        /// </summary>
        public static void AddCooldown(Consumables.ConsumableTypes consumable)
        {
            // Wakes Update so it tracks cooldowns and countdown text from the next frame on;
            // Update lowers the flag again once no slot is cooling.
            cooldownactive = true;
            Tooltip[(byte)consumable].AlterText("The ability is cooling down.", Color.Black, true, true, true);
        }

        private static void PressEffect()
        {
        }

        /// <summary>
        /// Zeichnet eigene GUI
        /// </summary>
        public static void Draw()
        {

            for (int i = 0; i < maxAbilities; i++)
            {
                // Slots being removed keep being drawn while their fade-out runs.
                if (ActiveAbilities[i] != null || todestroy[i])
                {
                    if (isfading)
                    {
                        spriteBatch.Begin();
                        // The offset is (fade - 1) * 50 px, so at 0.5 the icon sits 25 px above
                        // its resting place and its background is drawn at a quarter of full
                        // white.
                        spriteBatch.Draw(BackgroundAbility, new Rectangle(IconPosition[i].X, IconPosition[i].Y + (int)((fadingAnimation[i] - 1) * fadingdistance), IconPosition[i].Width, IconPosition[i].Height), Color.White * fadingAnimation[i] * 0.5f);
                        spriteBatch.Draw(Consumables.Icons[i], new Rectangle(IconPosition[i].X, IconPosition[i].Y + (int)((fadingAnimation[i] - 1) * fadingdistance), IconPosition[i].Width, IconPosition[i].Height), Color.White * fadingAnimation[i]);
                        spriteBatch.End();
                        Vector2 posi = new Vector2(CoolDownPosition[i].X, CoolDownPosition[i].Y + (int)((fadingAnimation[i] - 1) * fadingdistance));
                        // The label slides together with the icon while the animation runs.
                        Countdowns[i].UpdatePosition(posi, -1);
                    }
                    else
                    {
                        spriteBatch.Begin();
                        spriteBatch.Draw(BackgroundAbility, IconPosition[i], Color.White * 0.5f);
                        spriteBatch.Draw(Consumables.Icons[i], IconPosition[i], Color.White);
                        spriteBatch.End();
                    }
                    // The label is drawn with the fade value scaled to 0 to 100.
                    Countdowns[i].Draw((int)(fadingAnimation[i] * 100));
                }

                if (cooldownactive && ActiveAbilities[i] != null)
                {
                    if (ActiveAbilities[i].active)
                    {
                        // The overlay shrinks with the remaining cooldown: a 60 px icon with 2500
                        // of 10000 left gets a 15 px overlay.
                        Rectangle clippedcooldown = new Rectangle(IconPosition[i].X, IconPosition[i].Y, (int)((double)IconPosition[i].Width * ActiveAbilities[i].Cooldown.remainingcooldown / (double)ActiveAbilities[i].Cooldown.totalcooldown), IconPosition[i].Height);
                        CooldownEffekt[i].DrawAsGameObject(spriteBatch, 40, clippedcooldown);
                    }
                }
            }

            // Tooltips are drawn in a second pass so they lie above every slot's icon.
            for (int i = 0; i < maxAbilities; i++)
                if (ActiveAbilities[i] != null)
                    Tooltip[i].Draw(100);
        }


        public static void Update(GameTime gameTime, Vector2 pos)
        {
            // Tooltips get the pointer position every frame, before the early return below.
            for (int i = 0; i < maxAbilities; i++)
                if (ActiveAbilities != null)
                    Tooltip[i].Update(gameTime, pos);

            // No other work is needed while no slot is animating or cooling down.
            if (!cooldownactive && !isfading)
                return;
            int stillfading = 0;
            bool newcooldownactive = false;
            for (int i = 0; i < maxAbilities; i++)
            {
                if (isfading)
                    stillfading = Fade(gameTime, i, stillfading);
                if (ActiveAbilities[i] != null)
                {
                    // Countdown text is shown only while the item is in use and its cooldown is
                    // running.
                    if (ActiveAbilities[i].hasaCooldown && ActiveAbilities[i].Cooldown.active && ActiveAbilities[i].active)
                    {
                        newcooldownactive = true;
                        // Below 1.1 s the time shows one decimal (600 ms becomes 0.6s); otherwise
                        // it shows whole seconds (4300 ms becomes 4s).
                        if (ActiveAbilities[i].Cooldown.remainingcooldown / 1000.0 < 1.1)
                        {
                            Countdowns[i].AlterText(keys[i] + " " + Math.Round((double)ActiveAbilities[i].Cooldown.remainingcooldown / 1000.0, 1) + "s", Color.Black, true, true, false);
                        }
                        else
                        {
                            Countdowns[i].AlterText(keys[i] + " " + Math.Round((double)ActiveAbilities[i].Cooldown.remainingcooldown / 1000.0, 0) + "s", Color.Black, true, true, false);
                        }
                    }
                    else
                    {
                        Countdowns[i].AlterText(keys[i], Color.Black, true, true, false);
                    }
                }
            }

            // Fading only counts as finished when no slot reported motion this frame.
            if (stillfading == 0)
                isfading = false;
            cooldownactive = newcooldownactive;
        }
    }
}
