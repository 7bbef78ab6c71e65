using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using static PELVENOR.Text_Element;

namespace PELVENOR
{
    /// <summary>
    /// A simple implamentation of an infobox which works by appearing if interacted with.
    /// </summary>
    public class Hint
    {
        protected Text_Element HintVisual;
        private readonly int distance = 150;
        private int visibility = 0;
        private static Texture2D BaseBackground;
        private static Point BackgroundSize;
        /// <summary>
        /// Enables and disables if the Hint can be interacted with. This is different from the <see cref="Interacted"/> attribute. E.g if a slot is in course of displaying a value.
        /// </summary>
        public bool disabled;
        /// <summary>
        /// Set/Reset every time <see cref="Update"/> is called.
        /// </summary>
        private bool Interacted = false;
        private bool pressed = false;
        /// <summary>
        /// The origin the text should appear at.
        /// </summary>
        private Point origin;
        private Hintfunction OnInteraction;
        private byte parameter;

        /// <summary>
        /// Initializes the base background for the Hints.
        /// Must be called in <see cref="Game1.LoadContent"/>.
        /// </summary>
        /// <param name="Hinttexture">The hintbackground.</param>
        public static void Init(Texture2D Hinttexture)
        {
            // Both sides come from the resolution width, so the background is square, e.g. 1920
            // wide gives 192 x 192.
            BackgroundSize = new Point((int)(Gamesettings.Resolution.Width * 0.1), (int)(Gamesettings.Resolution.Width * 0.1));
            BaseBackground = Hinttexture;
        }

        /// <summary>
        /// Creates a Infofield to provide quick informtion.
        /// </summary>
        /// <param name="Infotext">The text it is supposed to contain</param>
        /// <param name="Position">It's orign/position</param>
        /// <param name="Textcolor"></param>
        public Hint(string Infotext, Point Position, Color Textcolor, Hintfunction OnInteraction = null, byte parameter = 0)
        {
            this.parameter = parameter;
            // Centres the box horizontally on Position, so Init must have run first or
            // BackgroundSize is zero.
            HintVisual = new Text_Element(new Rectangle(new Point(Position.X - BackgroundSize.X / 2, Position.Y),
                          new Point(BackgroundSize.X, BackgroundSize.Y)),
                         Infotext, Textcolor, BaseBackground, Gamesettings.MenuFont, 0, true, true, true);
            origin = Position;
            this.OnInteraction = OnInteraction;
        }

        /// <summary>
        /// Determines whether the object should be beaing animated and if it's action is to be invoked.
        /// </summary>
        /// <param name="Interacted">Telling the object if it is in interactable/visualable range.</param>
        public void Update(bool Interacted = true)
        {
            // While disabled the stored flag is left untouched and the action below is blocked.
            if (!disabled)
                this.Interacted = Interacted;

            if (!disabled && Interacted && OnInteraction != null)
            {
                if (ControlManager.Check(ControlManager._INTERACT))
                {
                    // Edge detection: the action runs once per press, and holding the key does not
                    // repeat it.
                    if (!pressed)
                        OnInteraction(parameter);
                    pressed = true;
                }
                else pressed = false;
            }
        }

        /// <summary>
        /// Takes care of the screenlabels animation, if it should appear or not.
        /// </summary>
        /// <param name="gameTime">The gametime</param>
        private void VisualAnimation(GameTime gameTime)
        {
            // Slides the box down by one pixel per elapsed millisecond until it sits distance
            // pixels below origin.
            if (!Interacted && (HintVisual.Measures.Y < origin.Y + distance))
            {
                HintVisual.UpdatePosition(new Vector2(origin.X, HintVisual.Measures.Y + gameTime.ElapsedGameTime.Milliseconds));
                if (HintVisual.Measures.Y > origin.Y + distance)
                    HintVisual.UpdatePosition(new Vector2(origin.X, origin.Y + distance));
                // Opacity falls linearly with the offset, e.g. 75 px down of 150 gives 50, and at
                // full distance it is 0, which hides the box.
                visibility = 100 - (100) * (HintVisual.Measures.Y - origin.Y) / distance;
            }
            else if (Interacted && (HintVisual.Measures.Y > origin.Y))
            {
                HintVisual.UpdatePosition(new Vector2(origin.X, HintVisual.Measures.Y - gameTime.ElapsedGameTime.Milliseconds));
                if (HintVisual.Measures.Y < origin.Y)
                    HintVisual.UpdatePosition(new Vector2(origin.X, origin.Y));
                visibility = 100 - (100) * (HintVisual.Measures.Y - origin.Y) / distance;
            }
            // Cleared every frame, so Update must be called before each Draw or the box retracts.
            Interacted = false;
        }

        /// <summary>
        /// Draws the HintBox.
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="gameTime"></param>
        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The animation is advanced from Draw, so the slide speed depends on draw calls rather
            // than update calls.
            VisualAnimation(gameTime);
            if (visibility > 0)
                HintVisual.DrawAsGameObject(spriteBatch, visibility);
        }

        /// <summary>
        /// The action the Hintbox invoces on interaction.
        /// </summary>
        /// <param name="i">The parameter given on starting the action.</param>
        public delegate void Hintfunction(int i);
    }
}
