/*
 * A clickable textured button drawn at a scale, with an optional centred label. In the second
 * colour scheme it also shows a hover text at a fixed screen position. Update compares this
 * frame's mouse state with the previous one and raises Click when the left button is released over
 * the scaled bounds. Draw uses the hover flag set by Update to choose the tint and pen colour, so
 * Update must run before Draw for the hover look to be current.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace PELVENOR.controls
{
    public class Button : Component
    {
        private MouseState _currentMouse;

        private SpriteFont _font;

        private bool _isHovering;

        /// <summary>
        /// Last frame's state, needed to detect the press-to-release transition.
        /// </summary>
        private MouseState _previousMouse;

        public float _buttonScale = 1.0f;
        /// <summary>
        /// 0 means gray turning white on hover; 1 means a white tint turning gray on hover, with a
        /// black pen and hover text. Any other value draws with a black tint and the current
        /// PenColor.
        /// </summary>
        public float _colorIndex = 0.0f;

        private Texture2D _texture;
        public string displayedHoverText = "";
        public event EventHandler Click;
        public bool Clicked { get; private set; }
        public Color PenColor { get; set; }
        public string HoverText { get; set; }

        public SpriteFont Hoverfont { get; set; }
        public Vector2 Position { get; set; }
        /// <summary>
        /// Unscaled texture bounds at Position; Update and Draw apply _buttonScale themselves.
        /// </summary>
        public Rectangle Rectangle
        {
            get
            {
                return new Rectangle((int)Position.X, (int)Position.Y, _texture.Width, _texture.Height);
            }
        }

        public string Text { get; set; }

        public Button(Texture2D texture, SpriteFont font, float buttonScale = 1.0f, float colorIndex = 0.0f)
        {
            _texture = texture;

            _font = font;

            _buttonScale = buttonScale;
            
            _colorIndex = colorIndex;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            var color = Color.Black;
            if(_colorIndex == 0.0f)
            {
                color = Color.Gray;
                PenColor = Color.Gray;

                if (_isHovering)
                {
                    color = Color.White;
                    PenColor = Color.White;
                }
            }
            else if(_colorIndex == 1.0f)
            {
                PenColor = Color.Black;
                color = Color.White;

                if (_isHovering)
                {
                    color = Color.Gray;
                    // Hover text is only set in scheme 1, and it is cleared again as soon as the
                    // cursor leaves.
                    displayedHoverText = HoverText;
                }
                else
                {
                    displayedHoverText = "";
                }
            }

            var sourceRect = new Rectangle(0, 0, _texture.Width, _texture.Height);
            spriteBatch.Draw(_texture, Position, sourceRect, color, 0f,
                Vector2.Zero, _buttonScale, SpriteEffects.None, 0f);
            if (!string.IsNullOrEmpty(Text))
            {
                // Centres the label on the button as drawn, at its scale.
                var x = (Rectangle.X + (Rectangle.Width * _buttonScale / 2)) - (_font.MeasureString(Text).X / 2);
                var y = (Rectangle.Y + (Rectangle.Height * _buttonScale / 2)) - (_font.MeasureString(Text).Y / 2);
                spriteBatch.DrawString(_font, Text, new Vector2(x, y), PenColor);
            }
            if(displayedHoverText != "" && Hoverfont != null)
            {
                
                // Drawn at a fixed screen point rather than relative to the button.
                spriteBatch.DrawString(Hoverfont, displayedHoverText, new Vector2(1400, 155), PenColor);
            }
        }
        public override void Update(GameTime gameTime)
        {
            _previousMouse = _currentMouse;
            _currentMouse = Mouse.GetState();
            // A 1 by 1 rectangle turns the hover test into a point-in-rectangle check.
            var mouseRectangle = new Rectangle(_currentMouse.X, _currentMouse.Y, 1, 1);
            int new_width = (int)(Rectangle.Width * _buttonScale);
            int new_height = (int)(Rectangle.Height * _buttonScale);
            var rectangle = new Rectangle(Rectangle.X,Rectangle.Y,new_width ,new_height);
            _isHovering = false;
            if (mouseRectangle.Intersects(rectangle))
            {
                _isHovering = true;
                // Fires on the release edge: pressed on the last Update and released now with the
                // cursor over the button. On the first Update, the default previous state reads
                // Released, so no click can fire.
                if (_currentMouse.LeftButton == ButtonState.Released && _previousMouse.LeftButton == ButtonState.Pressed)
                {
                    Click?.Invoke(this, new EventArgs());
                }
            }
        }
    }
}
