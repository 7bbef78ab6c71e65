/*
 * Builds one menu screen and handles its hover logic and drawing. The static Init sizes the shared
 * button textures and the back-button rectangle from the current resolution, and it must run
 * before any page adds elements, because the Add methods read those textures' Bounds. A page is
 * built with either a text header or an image title. AddButton and AddOption then stack elements
 * downward from CurrentButtonPos. Each frame, Update decides which entry in Buttons is selected,
 * drives the optional info panel and updates the option arrows, and Draw paints everything in a
 * fixed back-to-front order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PELVENOR
{
    public class Menupage
    {
        /// <summary>
        /// Shared by all pages: the navigation textures are 10% of the screen width by 10% of its
        /// height, and the default textures are 40% by 10%, each in a black variant and a white
        /// variant.
        /// </summary>
        static Texture2D T_Navigation_def, T_Navigation_hov, T_Default_def, T_Default_hov;
        static Rectangle RB_Measures;
        public static void Init()
        {
            T_Navigation_def = Basic_Elements.CreateRectangle(new Vector2((float)(Gamesettings.Resolution.Width * .1), (float)(Gamesettings.Resolution.Height * .1)), Color.Black);
            T_Navigation_hov = Basic_Elements.CreateRectangle(new Vector2((float)(Gamesettings.Resolution.Width * .1), (float)(Gamesettings.Resolution.Height * .1)), Color.White);
            // Centres the back button horizontally on 10% of the width, with its top at 90% of the
            // height; at 1920x1080 the texture is 192x108, so x = 192 - 96 = 96 and y = 972, and
            // the button ends exactly at the bottom edge.
            RB_Measures = new Rectangle((int)(.1 * Gamesettings.Resolution.Width - .5 * T_Navigation_def.Bounds.Width), (int)(.9 * Gamesettings.Resolution.Height), T_Navigation_def.Bounds.Width, T_Navigation_def.Bounds.Height);

            T_Default_def = Basic_Elements.CreateRectangle(new Vector2((float)(Gamesettings.Resolution.Width * .4), (float)(Gamesettings.Resolution.Height * .1)), Color.Black);
            T_Default_hov = Basic_Elements.CreateRectangle(new Vector2((float)(Gamesettings.Resolution.Width * .4), (float)(Gamesettings.Resolution.Height * .1)), Color.White);
        }

        #region GUI Functions
        /// <summary>
        /// Called back by a button to swap the panel image; Infoimages holds one entry, possibly
        /// null, for every button added while an info panel exists, in the order they were added.
        /// </summary>
        void AlterInfoField(int index)
        {
            Infofield.hovereffect.UpdateTexture(Infoimages[index]);
        }

        #endregion

        /// <summary>
        /// selected is the index in Buttons of the button currently hovered, or -1 for none;
        /// CurrentButtonPos is the y where the next row is placed.
        /// </summary>
        int selected = -1, CurrentButtonPos;
        List<Button> Buttons = new List<Button>();
        /// <summary>
        /// Kept as parallel lists: AddOption appends to both together, and Update and Draw index
        /// them with the same i.
        /// </summary>
        public List<Button> ButtonsLeft = new List<Button>(), ButtonsRight = new List<Button>();
        /// <summary>
        /// Frames 2 pixels larger on every side than their button, drawn before the buttons so they
        /// sit underneath.
        /// </summary>
        List<Graphic_Element> ButtonBackground = new List<Graphic_Element>();
        /// <summary>
        /// For each option, the Infofields index of its value field, as returned by AddOption.
        /// </summary>
        public List<int> Optionindizes = new List<int>();
        StaticInfofield Title, Infofield = null;
        Text_Element Info = null, Impressum;
        List<Texture2D> Infoimages = new List<Texture2D>();
        public List<StaticInfofield> Infofields = new List<StaticInfofield>();

        /// <summary>
        /// FieldMeasures supplies only the size; the position comes from pospercent, centred
        /// horizontally at pospercent.X of the width, e.g. X = .5 and width 400 at 1920 wide gives
        /// x = 960 - 200 = 760.
        /// </summary>
        public Menupage(Rectangle FieldMeasures, Vector2 pospercent, Color Textcolor, string Text, Texture2D Menutexture = null, bool enableinfo = false, SpriteFont font = null)
        {
            SpriteFont f_Text = Gamesettings.MainMenuFont;
            if (font != null)
                f_Text = font;

            Rectangle r_Measures = new Rectangle((int)(Gamesettings.Resolution.Width * pospercent.X - .5 * FieldMeasures.Width), (int)(pospercent.Y * Gamesettings.Resolution.Height), FieldMeasures.Width, FieldMeasures.Height);
            Info = new Text_Element(r_Measures, Text, Textcolor, Menutexture, f_Text, 0, true, true, true);
            // The info panel is anchored at 3/4 of the width minus 150 and half the height minus
            // 150, with a 1x1 white texture until AlterInfoField replaces its hover image.
            if (enableinfo)
                Infofield = new StaticInfofield(null, new Graphic_Element(new Rectangle(Gamesettings.Resolution.Width * 3 / 4 - 150, (int)(Gamesettings.Resolution.Height /2 - 150), 1, 1),
                    Basic_Elements.CreateRectangle(Vector2.One, Color.White)), Color.White, null, true, true, true);
            // Rows start at 40% of the height here, leaving room for the text header above them.
            CurrentButtonPos = (int)(.4 * Gamesettings.Resolution.Height);
            // A fixed 200x120 text box in the bottom-right corner, drawn without a background
            // texture.
            Impressum = new Text_Element(new Rectangle(Gamesettings.Resolution.Width - 200, Gamesettings.Resolution.Height - 120, 200, 120),
                    "Impressum: \n MultiMediaProjekt 1 \n Studiengang: MultiMediaTechnology \n FHS: 10000 \n Autor: Max Mustermann", Color.Black, null, Gamesettings.MenuFont, 0, false, false);
        }

        /// <summary>
        /// This constructor leaves Info and Impressum null, and Draw skips them.
        /// </summary>
        public Menupage(Texture2D Menutexture, Vector2 pospercent, Color Textcolor, string Text = null, bool enableinfo = false)
        {
            // The title takes the image's own size and is centred at pospercent.X; a null
            // Menutexture throws here.
            Rectangle r_Assetmenu = new Rectangle((int)(Gamesettings.Resolution.Width * pospercent.X - .5 * Menutexture.Bounds.Width), (int)(pospercent.Y * Gamesettings.Resolution.Height), Menutexture.Bounds.Width, Menutexture.Bounds.Height);
            Title = new StaticInfofield(new Graphic_Element(r_Assetmenu, Menutexture), null, Textcolor,Text, true, true,true);

            if (enableinfo)
                Infofield = new StaticInfofield(null, new Graphic_Element(new Rectangle(0,0, 1, 1),
                    Basic_Elements.CreateRectangle(Vector2.One, Color.White)), Color.White, null, true, true, true);
            // Rows start higher, at 25% of the height, than with the text-header constructor.
            CurrentButtonPos = (int)(.25 * Gamesettings.Resolution.Height);
        }

        /// <summary>
        /// The argument is the page number handed to the button, whose action is Menu.ChangePage.
        /// The button always sits at RB_Measures and does not advance CurrentButtonPos.
        /// </summary>
        public void AddMenuNavigationButton(int Menupage)
        {
            Graphic_Element def = new Text_Element(RB_Measures, "Back", Color.White, T_Navigation_def, Gamesettings.MenuFont, 0, true, true, true);
            Graphic_Element hov = new Text_Element(RB_Measures, "Back", Color.Black, T_Navigation_hov, Gamesettings.MenuFont, 0, true, true, true);
            Buttons.Add(new Button(Menupage, def, hov, hov, Menu.ChangePage));
            ButtonBackground.Add(new Graphic_Element(new Rectangle(def.Measures.X - 2, def.Measures.Y - 2, def.Measures.Width + 4, def.Measures.Height + 4), def.Texture));
        }

        /// <summary>
        /// Without an info panel the button is centred at 50% of the width; with one it is centred
        /// at 25%, so the right side stays free for the panel. At 1920 wide the 768-wide button
        /// then starts at 480 - 384 = 96.
        /// </summary>
        public void AddButton(string text, Button.Buttonfunctions function, int functionnr, Texture2D Infoimage = null, bool enabled = true)
        {
            Rectangle r_Button;
            if (Infofield == null)
                r_Button = new Rectangle((int)(.5 * Gamesettings.Resolution.Width - .5 * T_Default_def.Bounds.Width), CurrentButtonPos, T_Default_def.Bounds.Width, T_Default_def.Bounds.Height);
            else
                r_Button = new Rectangle((int)(.25 * Gamesettings.Resolution.Width - .5 * T_Default_def.Bounds.Width), CurrentButtonPos, T_Default_def.Bounds.Width, T_Default_def.Bounds.Height);

            Graphic_Element def = new Text_Element(r_Button, text, Color.White, T_Default_def, Gamesettings.MenuFont, 0, true, true, true);
            Graphic_Element hov = new Text_Element(r_Button, text, Color.Black, T_Default_hov, Gamesettings.MenuFont, 0, true, true, true);

            // Only pages with an info panel keep an info image and show it on hover.
            if (Infofield != null)
                Infoimages.Add(Infoimage);
            // Only a button added while a panel exists and given an image gets the AlterInfoField
            // callback; the others change nothing on hover.
            if (Infofield != null && Infoimage != null)
                Buttons.Add(new Button(functionnr, def, hov, hov, function, enabled, AlterInfoField));
            else
                Buttons.Add(new Button(functionnr, def, hov, hov, function, enabled));
            ButtonBackground.Add(new Graphic_Element(new Rectangle(def.Measures.X - 2, def.Measures.Y - 2, def.Measures.Width + 4, def.Measures.Height + 4), def.Texture));
            // Each button takes 15% of the height: at 1080 that is 162 per row, so a 108-high
            // button leaves a 54-pixel gap before the next one.
            CurrentButtonPos += (int)(.15 * Gamesettings.Resolution.Height);
        }

        /// <summary>
        /// An option takes two rows: a label row, then a value row flanked by "&lt;" and "&gt;"
        /// arrows centred at 25% and 75% of the width. It returns the value field's index in
        /// Infofields.
        /// </summary>
        public int AddOption(string text, string definfo, Button.Buttonfunctions option_left, Button.Buttonfunctions option_right, bool enabled_left, bool enabled_right)
        {
            // Options use the centre column, so a page that has an info panel is rejected
            // outright.
            if (Infofield != null)
                throw new InvalidOperationException("Infofield exists in optionpage!");

            Rectangle r_Buttoninfo = new Rectangle((int)(.5 * Gamesettings.Resolution.Width - .5 * T_Default_def.Bounds.Width), CurrentButtonPos, T_Default_def.Bounds.Width, T_Default_def.Bounds.Height);
            CurrentButtonPos += (int)(.15 * Gamesettings.Resolution.Height);
            Rectangle r_Button = new Rectangle((int)(.5 * Gamesettings.Resolution.Width - .5 * T_Default_def.Bounds.Width), CurrentButtonPos, T_Default_def.Bounds.Width, T_Default_def.Bounds.Height);
            Rectangle r_option_left = new Rectangle((int)(.25 * Gamesettings.Resolution.Width - .5 * T_Navigation_def.Bounds.Width), CurrentButtonPos, T_Navigation_def.Bounds.Width, T_Navigation_def.Bounds.Height);
            Rectangle r_option_right = new Rectangle((int)(.75 * Gamesettings.Resolution.Width - .5 * T_Navigation_def.Bounds.Width), CurrentButtonPos, T_Navigation_def.Bounds.Width, T_Navigation_def.Bounds.Height);

            Graphic_Element Field_info = new Text_Element(r_Buttoninfo, text, Color.White, T_Default_def, Gamesettings.StoreFont, 0, true, true, true);
            Graphic_Element Field_Button = new Text_Element(r_Button, definfo, Color.White, T_Default_def, Gamesettings.StoreFont, 0, true, true,true);
            Graphic_Element Textdef_left = new Text_Element(r_option_left, "<", Color.White, T_Navigation_def, Gamesettings.StoreFont, 0, true, true, true);
            Graphic_Element Texthov_left = new Text_Element(r_option_left, "<", Color.Black, T_Navigation_hov, Gamesettings.StoreFont, 0, true, true, true);
            Graphic_Element Textdef_right = new Text_Element(r_option_right, ">", Color.White, T_Navigation_def, Gamesettings.StoreFont, 0, true, true, true);
            Graphic_Element Texthov_right = new Text_Element(r_option_right, ">", Color.Black, T_Navigation_hov, Gamesettings.StoreFont, 0, true, true, true);
            CurrentButtonPos += (int)(.15 * Gamesettings.Resolution.Height);

            // Each arrow button is numbered with the list count before it is added, so the first
            // option's arrows get 0, the second's get 1, and so on, matching the option's
            // position.
            ButtonsLeft.Add(new Button(ButtonsLeft.Count, Textdef_left, Texthov_left, Texthov_left, option_left, enabled_left));
            ButtonsRight.Add(new Button(ButtonsRight.Count, Textdef_right, Texthov_right, Texthov_right, option_right, enabled_right));
            ButtonBackground.Add(new Graphic_Element(new Rectangle(Textdef_left.Measures.X - 2, Textdef_left.Measures.Y - 2, Textdef_left.Measures.Width + 4, Textdef_left.Measures.Height + 4), Textdef_left.Texture));
            ButtonBackground.Add(new Graphic_Element(new Rectangle(Textdef_right.Measures.X - 2, Textdef_right.Measures.Y - 2, Textdef_right.Measures.Width + 4, Textdef_right.Measures.Height + 4), Textdef_right.Texture));

            // Every option adds a label and then a value field, so labels land on even indexes and
            // values on odd ones; the first option returns 1 and the second returns 3.
            Infofields.Add(new StaticInfofield(Field_info,null, Color.Black));
            Infofields.Add(new StaticInfofield(Field_Button,null, Color.Black));
            Optionindizes.Add(Infofields.Count - 1);
            return Infofields.Count - 1;
        }

        /// <summary>
        /// While a button is selected, only that button decides whether the selection stays. A
        /// button with Hoveredanimation still gets its Hovered call.
        /// </summary>
        public void Update(GameTime g, bool hoverednotclicked, Vector2 pos)
        {
            #region Buttons
            if (selected != -1)
            {
                if (!Buttons[selected].Hovered(g, hoverednotclicked, pos))
                    selected = -1;

                for (int i = 0; i < Buttons.Count; i++)
                    if (Buttons[i].Hoveredanimation)
                        Buttons[i].Hovered(g, hoverednotclicked, pos);
            }
            else
            {
                // With nothing selected, buttons are tested in list order and the first hovered
                // one wins. The else binds to the inner if, so once selected is set the remaining
                // buttons are skipped for the rest of this frame.
                for (int i = 0; i < Buttons.Count; i++)
                {
                    if (selected == -1)
                        if (Buttons[i].Hovered(g, hoverednotclicked, pos))
                            selected = i;
                        else if (Buttons[i].Hoveredanimation)
                            Buttons[i].Hovered(g, hoverednotclicked, pos);
                }
            }

            // The panel's Update receives true on every frame in which any button is selected.
            if (selected == -1 && Infofield != null)
                Infofield.Update(g,false);
            else if (selected != -1 && Infofield != null)
                Infofield.Update(g,true);

            // The arrows are polled every frame whatever the selection is; this relies on
            // ButtonsRight having the same count as ButtonsLeft.
            for (int i = 0; i < ButtonsLeft.Count; i++)
            {
                ButtonsLeft[i].Hovered(g, hoverednotclicked, pos);
                ButtonsRight[i].Hovered(g, hoverednotclicked, pos);
            }
            #endregion
        }

        /// <summary>
        /// Draw order sets the layering: the impressum, title, header and panel first, then the
        /// frames, the buttons, the arrows, and the option fields on top.
        /// </summary>
        public void Draw()
        {
            if (Impressum != null)
                Impressum.Draw(100);

            if (Title != null)
                Title.Draw(100);

            if (Info != null)
                Info.Draw(100);

            if (Infofield != null)
                Infofield.Draw(100);

            if (ButtonBackground.Count > 0)
            {
                for (int i = 0; i < ButtonBackground.Count; i++)
                    ButtonBackground[i].Draw(100);
            }

            if (Buttons.Count > 0)
            {
                for (int i = 0; i < Buttons.Count; i++)
                {
                    Buttons[i].Draw(100);
                }
            }

            if (ButtonsLeft.Count > 0)
            {
                for (int i = 0; i < ButtonsLeft.Count; i++)
                {
                    ButtonsLeft[i].Draw(100);
                    ButtonsRight[i].Draw(100);
                }
            }

            if (Infofields.Count > 0)
            {
                for (int i = 0; i < Infofields.Count; i++)
                    Infofields[i].Draw(100);
            }
        }
    }
}
