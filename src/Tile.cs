/*
 * Resolves collisions between the player and one rectangular map tile. Update returns early unless
 * the player is within 100 units and the tile's center is in camera view. It then compares the
 * width and height of the overlap to choose a vertical response (landing on or bumping under the
 * tile) or a horizontal one (nudging the player sideways, or pushing with velocity on border
 * tiles). Hurting tiles remove a life on any overlap, and the static Map.colliding flag is raised
 * when the player lands on the tile or hovers just above it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace PELVENOR
{
	public class Tile
	{

        public Rectangle position;
        public BoundingBox box;
		public int id;
		public bool doeshurt;


        public Tile(Rectangle position,int id, bool doeshurt = false)
		{
            this.position = position;
			this.id = id;
            // The box is built from the rectangle as passed in, before the trims below, so for the
            // listed ids it keeps the full size while position shrinks by 20.
            this.box = new BoundingBox(new Vector3(position.Left,position.Top,0),new Vector3(position.Right,position.Bottom,0));
			this.doeshurt = doeshurt;
			if (id == 306 || id == 307 || id == 350 || id == 351) this.position.Width -= 20;
			if (id == 394 || id == 395 || id == 438 || id == 439 || id == 210 || id == 211 || id == 388 || id == 432) this.position.Height -= 20;

		}

        public Vector2 GetMiddle()
        {
            // Uses a fixed 16 offset, so the middle assumes a 32-unit tile and ignores the trims.
            // For example, a tile at (64,128) gives (80,144).
            return new Vector2(position.X + 32/2, position.Y + 32/2);
        }

        public void Update()
        {
            Player player = ScreenManager.Instance.player;
            if(Vector2.Distance(player.Position,GetMiddle()) > 100 || !Game1.camera.IsInView(new Vector2(position.Center.X,position.Center.Y)))
                return;

            if(position.Intersects(player.collisionrectangle))
            {

                Rectangle intersection = Rectangle.Intersect(position,player.collisionrectangle);
                
                // A wider-than-tall overlap means the vertical penetration is smaller, so it is
                // resolved vertically. When width equals height, neither branch runs and the
                // player is not moved.
                if(intersection.Width>intersection.Height)
                {
                    // An overlap ending above the tile's bottom means the player entered from the
                    // top.
                    if(intersection.Bottom<position.Bottom)
                    {
                        Map.colliding=true;
                        player.ResetJump();
                        // Treats Position as the sprite's vertical center, placing the sprite's
                        // bottom on the overlap's top edge.
                        player.Position = new Vector2(player.Position.X,intersection.Top-player.Sprite.Height/2);
                        Console.WriteLine("above");
                    }
                    else
                    {
                        player.Position = new Vector2(player.Position.X,intersection.Bottom+player.Sprite.Height/2);
                        player.additionalvelocity.Y = 0;
                        player.velocity.Y = 0;
                        Console.WriteLine("below");
                    }
                }
                else if (intersection.Width<intersection.Height)
                {
                    // An overlap ending left of the tile's right edge means the player is on the
                    // tile's left side, so the push is to the left.
                    if(intersection.Right<position.Right)
                    {
                        if(this.IsBorder())
                            player.ApplyAdditionalVelocity(-200,0);
                        else
                        {
                            // Non-border tiles move the player only 2.5 units per update, so a
                            // deep overlap takes several updates to clear.
                            player.Position = new Vector2(player.Position.X-2.5f,player.Position.Y);
                            Console.WriteLine("right");
                        }

                    }
                    else
                    {
                        if(this.IsBorder())
                            player.ApplyAdditionalVelocity(200,0);
                        else
                        {
                            player.Position = new Vector2(player.Position.X+2.5f,player.Position.Y);
                            Console.WriteLine("left");
                        }
                    }
                }

                // Damage applies on any overlap, including the equal-size case where no push
                // happened.
                if(doeshurt)
                    player.gamestatemanager.RemoveLives();
            }
            
            // Counts as grounded without overlap when the tile's top is within 3 units of a point
            // 10 below the player's collision bottom and the horizontal centers are under 40
            // apart. For example, a player bottom of 190 and a tile top of 200 give |200-200| = 0.
            if(Math.Abs(position.Top-(player.collisionrectangle.Bottom+10))<3 && Math.Abs(position.X+position.Width/2-(player.collisionrectangle.X+player.collisionrectangle.Width/2))<40)
                Map.colliding = true;
        }
        public bool IsBorder()
        {
            // Matches a fixed set of tile ids; any other id is not a border.
            if( id == 176 || id == 177 || id == 220 || id == 221 || id == 616 || id == 617 || id == 660 || id == 661)
                return true;
            return false;
        }
	}
}
