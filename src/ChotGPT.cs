/*
 * Drives a boss whose sprite is cut from a sheet of six columns and two rows, with the row picked
 * by its state. The boss also owns a list of switches that it initializes, updates and draws along
 * with itself. Each update, the boss stays in its alive animation while any switch reports
 * activated; once none do, it moves to the dead row and sets defeated.
 */
using SFML.Graphics;
using SFML.Window;
using SFML.System;
using BasicsGameDev;

namespace PELVENOR
{
    public class ChotGPT : GameObject
    {
        private Sprite sprite;
        private int[] animationFrameCounts;
        private float animationSpeed = 5f;
        private BossAnimation currentAnimation;
        private const int SPRITE_TILING_X = 6;
        private const int SPRITE_TILING_Y = 2;
        float animationTime;


        public bool defeated { get; private set; }
        public List<Switch> switches { get; private set; }

        private enum BossAnimation
        {
            alive,
            dead
        }

        public ChotGPT(Vector2f position, List<Switch> switches)
        {
            this.switches= switches;
            this.Position = position;  
        }

        public override void Initialize()
        {
            defeated = false;
            animationFrameCounts = new int[2];
            animationFrameCounts[0] = 6;
            animationFrameCounts[1] = 4;

            sprite = new Sprite(AssetManager.Instance.textures["boss"]);
            // One cell of the sheet: the texture width over 6 and the height over 2.
            sprite.TextureRect = new IntRect(0, 0, (int)(AssetManager.Instance.textures["boss"].Size.X/SPRITE_TILING_X), (int)(AssetManager.Instance.textures["boss"].Size.Y/ SPRITE_TILING_Y));
            sprite.Scale= new Vector2f(5f, 5f);
            sprite.Position = Position;

            foreach (Switch switch_ in switches)
                switch_.Initialize();
        }

        public override void Update(float deltaTime)
        {
            // animationTime counts frames, advancing five per second.
            animationTime += deltaTime * animationSpeed;
            CheckSwitches();

            //sets where the texture is
            int frameX = (int)(animationTime % animationFrameCounts[(int)currentAnimation]) * sprite.TextureRect.Width;
            // Row 0 holds the alive frames and row 1 the dead ones; e.g. alive at animationTime
            // 7.3 shows column floor(7.3 % 6) = 1.
            int frameY = (int)currentAnimation * sprite.TextureRect.Height;
            sprite.TextureRect = new IntRect(frameX, frameY, sprite.TextureRect.Width, sprite.TextureRect.Height);
            // Switches update after CheckSwitches, so the boss reacts to their state from the
            // previous frame.
            foreach (Switch switch_ in switches)
                switch_.Update(deltaTime);
        }

        public override void Draw(RenderWindow window)
        {
            window.Draw(sprite);
            foreach (Switch switch_ in switches)
                switch_.Draw(window);
        }

        /// <summary>
        /// With an empty switch list the loop finds nothing, and the boss counts as defeated on its
        /// first update.
        /// </summary>
        private void CheckSwitches()
        {
            foreach(Switch switch_ in switches)
            {
                if (switch_.activated) 
                {
                    currentAnimation = BossAnimation.alive;
                    return;
                }       
            }
            currentAnimation = BossAnimation.dead;
            defeated = true;
        }

    }
}
