using Microsoft.Xna.Framework;

namespace PELVENOR
{
    /// <summary>The pause menu on Escape: a panel on the left with Resume, Save and Main menu.</summary>
    public static class InGameMenu
    {
        /// <summary>The panel's width; the ability bar starts right of it.</summary>
        public static int MenuWidth = 300;

        private static Graphic_Element panel;
        private static Button[] buttons;

        public static void Init()
        {
            panel = new Graphic_Element(new Rectangle(0, 0, MenuWidth, Gamesettings.Resolution.Height - 150), Basic_Elements.CreateRectangle(Vector2.One, Color.Black * 0.8f));
            var normal = Basic_Elements.CreateRectangle(Vector2.One, Color.DimGray);
            var hovered = Basic_Elements.CreateRectangle(Vector2.One, Color.LightGray);
            string[] texts = { "Resume", "Save", "Main menu" };
            Button.Buttonfunctions[] functions = { Resume, Gamesettings.Save, Menu.ToMainmenu };
            buttons = new Button[texts.Length];
            for (int i = 0; i < texts.Length; i++)
                buttons[i] = new Button(0, texts[i], Color.White, Color.Black, Color.Black, new Rectangle(40, 120 + i * 90, MenuWidth - 80, 60), normal, hovered, hovered, functions[i]);
        }

        /// <summary>The pause menu has no sub-screens that Escape would close first.</summary>
        public static bool InnerMenuInstance()
        {
            return false;
        }

        public static void Update(GameTime g, bool hoverednotclicked, Vector2 pos)
        {
            foreach (var button in buttons)
                button.Hovered(g, hoverednotclicked, pos);
        }

        public static void Draw()
        {
            panel.Draw();
            foreach (var button in buttons)
                button.Draw();
        }

        private static void Resume(int i)
        {
            Menu.InGameMenu_ = false;
            Game1.Paused = false;
        }
    }
}
