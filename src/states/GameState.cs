/*
 * Runs the playing screen: it loads the assets, builds the shop and end-of-game buttons, then
 * drives one round of spider defence each frame. Update advances music, buttons, the mouse shot,
 * waves, tower, player and every active spider, then pays coins for dead spiders. Draw renders the
 * scene, the HUD, the shop prices and the end panel from the same state. The shop click handlers
 * spend player.money and change mouseShot and tower values; they also change the price and cross
 * fields that Draw shows. The public static gameOver and gameWon flags are reset to false by the
 * constructor and only read here, and they switch Update and Draw between running play and the
 * finished panel.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using PELVENOR.controls;
using PELVENOR.Objects;

namespace PELVENOR.states
{
    /// <summary>
    /// One instance holds one round; restarting builds a new instance, and its constructor resets
    /// the shared static values to their starting numbers.
    /// </summary>
    public class GameState : State
    {
        //Meine Listen erstellen
        private List<Component> _gameComponent;
        /// <summary>
        /// Buttons shown after a loss or win (Menu, Restart, Close); Update and Draw only touch
        /// them while gameOver or gameWon is set.
        /// </summary>
        private List<Component> _finishedGameComponent;

        //MonoTime
        private float deltaTime;
        /// <summary>
        /// Taken from total game time, so it is not reset when a new GameState is created; it is
        /// compared against each spider's spawnTime to decide whether that spider is active yet.
        /// </summary>
        private float totalTime;

        //Weitere Variablen
        private Color _backgroundColor = Color.CornflowerBlue;
        /// <summary>
        /// Static so code outside this instance can end the round; while both are false, Update
        /// runs game logic and Draw renders the tower, player and spiders.
        /// </summary>
        public static bool gameOver, gameWon;
        /// <summary>
        /// Makes the switch back to the arrow cursor happen only once after the round ends, not on
        /// every frame.
        /// </summary>
        private bool changedCursor;
        private MouseShot mouseShot;
        private Tower tower;
        private Player player;
        private Waves waves;
        /// <summary>
        /// Allocated at Waves.spiderSum entries; Update and Draw only index it from
        /// waves.totalLastWaveSpiders up to waves.totalWaveSpiders, so entries in that range must
        /// be filled before they are read.
        /// </summary>
        private Spider[] spiders;


        //Preise der Dinger im GameOver-Feld erstellen
        public int ammunitionPrice;
        public int fireRatePrice;
        /// <summary>
        /// Each *Cross flag is set once its upgrade reaches its cap; Draw then lays the red line
        /// over that price, and the handler's cap check blocks further purchases.
        /// </summary>
        public bool fireRateCross;
        public int precisionPrice;
        public bool precisionCross;
        public int damagePrice;
        public bool damageCross;
        public int automaticPrice;
        public bool automaticCross;
        public int towerHealingPrice;
        public int towerUpgradePrice;
        public bool towerUpgradeCross;
        public int fenceUpgradePrice;
        public bool fenceUpgradeCross;
        /// <summary>
        /// The handlers compare Waves.waveNr &gt; priceChange, so with 12 a purchase during waveNr
        /// 12 still adds the small step (for example +10 for damage), and from waveNr 13 each
        /// purchase adds 30. The ammunition and healing prices are never raised.
        /// </summary>
        public int priceChange;//Items erhöhen ihren Preis nach einer gewissen Anzahl an Wellen pro Klick
        /// <summary>
        /// Y positions of the shop rows: 1 and 2 place the icon buttons, and 3 to 5 place the three
        /// text-button rows together with their price strings and red crosses in Draw.
        /// </summary>
        public int heightButton1, heightButton2, heightButton3, heightButton4, heightButton5;//festlegen der Höhe der Buttons

        


        //Zusätzliche Waffen- und Turm-features erstellen
        private Button weaponAutomatic;//Button, um die Automatikfunction freizuschalten


        //Rect & Texture erstellen
        public Texture2D backgroundTexture;
        public Rectangle background_sourceRect;
        public Vector2 backgroundPos = new Vector2(0, 0);

        public Texture2D hudBackTexture;
        public Rectangle hudBackRect;
        public Vector2 hudBackPos = new Vector2(0, 0);

        public Texture2D coinTexture;
        public Rectangle coinRectangle;
        public float coinScale;
        public Vector2 coinPos = new Vector2(0, 0);

        public Texture2D bulletTexture;
        public Rectangle bulletRectangle;
        public float bulletScale;
        public Vector2 bulletPos = new Vector2(0, 0);

        public Texture2D bulletBackgroundTexture;
        public Rectangle bulletBackgroundRectangle;
        public Vector2 bulletBackgroundPos = new Vector2(0, 0);

        public Texture2D bloodTexture;
        public Rectangle bloodRectangle;

        public Texture2D textFeldTexture;
        public Rectangle textFeldRectangle;

        public Texture2D redLineTexture;
        public Rectangle redLineRectangle;

        public Texture2D destroyedTowerTexture;
        public Texture2D gameFinishedTexture;
        /// <summary>
        /// screenWidth is used to centre the end panel and its buttons horizontally; it is not read
        /// from the graphics device.
        /// </summary>
        public int gameOverWidth = 400, gameOverHeight = 500, screenWidth = 1600;
        /// <summary>
        /// Also used as the source rectangle when the panel texture is drawn, so it picks the
        /// region of gameFinishedTexture as well as the screen spot.
        /// </summary>
        public Rectangle gameOverBack_Rect;

        //Schiftfarbe & - größe definieren
        private Color penColor;
        /// <summary>
        /// Used only for the signed money change that appears next to the balance.
        /// </summary>
        private Color penColorGray = new Color(80, 80, 80);
        private SpriteFont font_small;
        private SpriteFont font_medium;
        private SpriteFont font_large;

        //Sounds erstellen
        public static SoundEffect gunSound;
        /// <summary>
        /// Static fields that are reloaded on every construction, which lets other objects share
        /// them.
        /// </summary>
        public static SoundEffect cashSound;
        public static SoundEffect spiderAttack;
        public static SoundEffect spiderDeath;
        public static SoundEffect spiderDamageSound;
        public static SoundEffect nextWave;
        public static Song music;

        //Bestimmen des GameStates
        public GameState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice, content)
        {
            //Preise im Shop bestimmen
            ammunitionPrice = 20; fireRatePrice = 20; fireRateCross = false; precisionPrice = 20; precisionCross = false; damagePrice = 20; damageCross = false; 
            automaticPrice = 200; automaticCross = false; towerHealingPrice = 10; towerUpgradePrice = 20; 
            towerUpgradeCross = false; fenceUpgradePrice = 20; fenceUpgradeCross = false; 
            // Only the precision, damage, fire rate, tower upgrade and fence prices rise after
            // clicks; the ammunition and healing prices stay fixed.
            priceChange = 12; // alle Items erhöhen nach Welle 12 ihren Preis um 30
            //GameOverButtons bestimmen
            heightButton1 = 130; heightButton2 = 20; heightButton3 = 10; heightButton4 = 76; heightButton5 = 142;
            //Konstruktoren der verschiedenen Obejekte
            gameOver = false; gameWon = false; changedCursor = false;
            // Fresh objects each round, so mouse upgrades, ammunition and player state start over
            // on restart.
            mouseShot = new MouseShot(); tower = new Tower(); player = new Player(); waves = new Waves();
            // Only the array is created here; the Spider objects in it are not.
            spiders = new Spider[Waves.spiderSum];
            // Tower.health and Tower.fenceDefence are static, so they must be reset here or a
            // restarted round would keep the previous round's tower damage and fence level.
            Tower.health = 200; tower.maxHealth = 200; Tower.fenceDefence = 0; player.money = 0;
            //Texturen für weitgehende Dinge erstellen
            //Sounds
            gunSound = content.Load<SoundEffect>("sounds/multiple_shots3");
            cashSound = content.Load<SoundEffect>("sounds/cash_register");
            spiderAttack = content.Load<SoundEffect>("sounds/spider_attack");
            spiderDeath = content.Load<SoundEffect>("sounds/spider_death");
            spiderDamageSound = content.Load<SoundEffect>("sounds/damage_sound");
            nextWave = content.Load<SoundEffect>("sounds/next_wave");
            music = content.Load<Song>("music/aosi_doom");
            //Buttons
            weaponAutomatic = new Button(content.Load<Texture2D>("controls/Button_automatic"), content.Load<SpriteFont>("fonts/Font_Small"), 1f, 1f)
            { Position = new Vector2(890, heightButton1),HoverText = "Vollautomatisch  |  " + automaticPrice + "$",
                Hoverfont = _content.Load<SpriteFont>("fonts/Font_tiny")};
            // The hover text joins in the price once, at construction; this is fine because
            // automaticPrice never changes. The upgrade buttons below leave the price out of their
            // hover text, because their prices change and Draw prints them separately every frame.
            weaponAutomatic.Click += WeaponAutomatic_Click;
            Button weaponAmmunition = new Button(content.Load<Texture2D>("controls/Button_ammunition"), content.Load<SpriteFont>("fonts/Font_Small"), 1f, 1f)
            { Position = new Vector2(1000, heightButton1),HoverText = "kaufe 50 Munition" + "  |  " + ammunitionPrice + "$",
                Hoverfont = _content.Load<SpriteFont>("fonts/Font_tiny")};
            weaponAmmunition.Click += Ammunition_Click;
            Button towerHeal = new Button(content.Load<Texture2D>("controls/Button_healTower"), content.Load<SpriteFont>("fonts/Font_Small"), 1f, 1f)
            { Position = new Vector2(1000, heightButton2),HoverText = "Health +20HP"+ "  |  " + towerHealingPrice + "$",
                Hoverfont = _content.Load<SpriteFont>("fonts/Font_tiny")};
            towerHeal.Click += HealTower_Click;
            Button weaponPrecision = new Button(content.Load<Texture2D>("controls/Button_small"), content.Load<SpriteFont>("fonts/Font_Small"), 1f, 1f)
            { Position = new Vector2(1180, heightButton3),Text = "Precison",
                HoverText = "Waffengenauigkeit +1", Hoverfont = _content.Load<SpriteFont>("fonts/Font_tiny")};
            weaponPrecision.Click += WeaponPrecision_Click;
            Button weaponDamage = new Button(content.Load<Texture2D>("controls/Button_small"), content.Load<SpriteFont>("fonts/Font_Small"), 1f, 1f)
            { Position = new Vector2(1180, heightButton4),Text = "Damage",
                HoverText = "Waffengeschaden +1", Hoverfont = _content.Load<SpriteFont>("fonts/Font_tiny")};
            weaponDamage.Click += WeaponDamage_Click;
            Button weaponFireRate = new Button(content.Load<Texture2D>("controls/Button_small"), content.Load<SpriteFont>("fonts/Font_Small"), 1f, 1f)
            { Position = new Vector2(1180, heightButton5),Text = "Fire Rate",
                HoverText = "Feuerrate +1", Hoverfont = _content.Load<SpriteFont>("fonts/Font_tiny")};
            weaponFireRate.Click += weaponFireRate_Click;
            Button increaseTowerHealth = new Button(content.Load<Texture2D>("controls/Button_small"), content.Load<SpriteFont>("fonts/Font_Small"), 1f, 1f)
            { Position = new Vector2(1430, heightButton3), Text = "upgrade Tower",HoverText = "maximale Tower-HP +25",
                Hoverfont = _content.Load<SpriteFont>("fonts/Font_tiny") };
            increaseTowerHealth.Click += IncreaseTowerHealth_Click;
            Button upgradeFence = new Button(content.Load<Texture2D>("controls/Button_small"), content.Load<SpriteFont>("fonts/Font_Small"), 1f, 1f)
            { Position = new Vector2(1430, heightButton4), Text = "upgrade Fence", HoverText = "erlittener Schaden -0.5",
                Hoverfont = _content.Load<SpriteFont>("fonts/Font_tiny") };
            upgradeFence.Click += upgradeFenceButton_Click;
            // weaponAutomatic is left out of this list so that Update and Draw can drop it on
            // their own once it has been bought.
            _gameComponent = new List<Component>()
            { weaponPrecision, weaponDamage, upgradeFence,
              weaponAmmunition, weaponFireRate, towerHeal, increaseTowerHealth};
            //GameOver KLasse
            int buttonWidth = 204, buttonWidth2 = 276;
            Button menuBtn = new Button(content.Load<Texture2D>("controls/Button_short"), content.Load<SpriteFont>("fonts/File"))
            { Position = new Vector2(screenWidth/2-buttonWidth/2, 400), Text = "Menu"};
            menuBtn.Click += Menu_Click;
            Button restartBtn = new Button(content.Load<Texture2D>("controls/Button_long"), content.Load<SpriteFont>("fonts/File"))
            { Position = new Vector2(screenWidth/2-buttonWidth2/2, 500), Text = "Erneut versuchen"};
            restartBtn.Click += Restart_Click;
            Button closeBtn = new Button(content.Load<Texture2D>("controls/Button_short"), content.Load<SpriteFont>("fonts/File"))
            { Position = new Vector2(screenWidth/2 - buttonWidth/2, 600), Text = "Beenden"};
            closeBtn.Click += Beenden_Click;
            _finishedGameComponent = new List<Component>()
            { menuBtn, restartBtn, closeBtn
            };
            //Schriftart etc. laden
            penColor = Color.Black;
            font_small = _content.Load<SpriteFont>("fonts/Font_Small");
            font_medium = _content.Load<SpriteFont>("fonts/File");
            font_large = _content.Load<SpriteFont>("fonts/Font_Large");
            //HUD erstellen
            hudBackTexture = content.Load<Texture2D>("images/hud_background");
            // The source rectangle covers the whole texture, so the HUD is drawn at full size at
            // hudBackPos.
            hudBackRect = new Rectangle(0, 0, hudBackTexture.Width, hudBackTexture.Height);
            hudBackPos = new Vector2(1100, 0);
            textFeldTexture = content.Load<Texture2D>("images/Textfeld");
            textFeldRectangle = new Rectangle(0, 0, textFeldTexture.Width, textFeldTexture.Height);
            redLineTexture = content.Load<Texture2D>("images/roter_strich");
            redLineRectangle = new Rectangle(0, 0, redLineTexture.Width, redLineTexture.Height);
            //Towerhealth-Bar erstellen
            tower.barTexture = content.Load<Texture2D>("images/Healthbar_green");
            // The health bar starts at the tower's full barWidth; Draw renders whatever rectangle
            // the tower holds at that time.
            tower.healthBar_Rect = new Rectangle(tower.positionBarX, tower.positionBarY, tower.barWidth, tower.barHeight);
            tower.barPosition = new Vector2(tower.positionBarX, tower.positionBarY);
            tower.backBarTexture = content.Load<Texture2D>("images/hud_background");
            // A frame 10 px wider on each side, starting 50 px above the bar. Draw uses this same
            // rectangle both as the screen position and as the region sampled from the texture.
            tower.backBar_Rect = new Rectangle(tower.positionBarX-10, tower.positionBarY-50, tower.barWidth + 20, tower.barHeight + 60);
            //Muni/Coinbilder erstellen
            coinTexture = content.Load<Texture2D>("images/Coin");
            coinRectangle = new Rectangle(0, 0, coinTexture.Width, coinTexture.Height);
            coinScale = 0.3f;
            coinPos = new Vector2(60, 77);
            bulletTexture = content.Load<Texture2D>("images/bullet");
            bulletRectangle = new Rectangle(0, 0, bulletTexture.Width, bulletTexture.Height);
            bulletScale = 0.2f;
            bulletPos = new Vector2(60, 118);
            int bulletBackgroundPos_x = -10, bulletBackgroundPos_y = -10;
            bulletBackgroundTexture = content.Load<Texture2D>("images/redBackground");
            bulletBackgroundRectangle = new Rectangle(0, 0, bulletBackgroundTexture.Width, bulletBackgroundTexture.Height);
            // Offsets the low-ammo background 10 px up and left of the bullet icon, which gives
            // (50, 108).
            bulletBackgroundPos = new Vector2(bulletPos.X + bulletBackgroundPos_x, bulletPos.Y + bulletBackgroundPos_y);
            //gameObjects
            player.playerTexture = content.Load<Texture2D>("images/Player_Spritesheet");
            // The source rectangle covers one frame of the spritesheet: the texture width divided
            // by the frame count per row, and the height divided by the number of rows.
            player.sourceRect = new Rectangle(0, 0, player.playerTexture.Width / player.playerTillingX, player.playerTexture.Height / player.playerTillingY);
            backgroundTexture = content.Load<Texture2D>("images/Hintergrund");
            background_sourceRect = new Rectangle(0, 0, backgroundTexture.Width, backgroundTexture.Height);
            mouseShot.shotTexture = content.Load<Texture2D>("images/bullet_hole");
            mouseShot.sourceRect = new Rectangle(0, 0, mouseShot.shotTexture.Width, mouseShot.shotTexture.Height);
            mouseShot.gunSound = gunSound;
            mouseShot.mouseCrosshair = content.Load<Texture2D>("images/crosshair");
            // The hotspot is set to the texture centre, so the shot lands under the middle of the
            // crosshair rather than its top-left corner.
            Mouse.SetCursor(MouseCursor.FromTexture2D(mouseShot.mouseCrosshair, mouseShot.mouseCrosshair.Width / 2, mouseShot.mouseCrosshair.Height / 2));
            bloodTexture = content.Load<Texture2D>("images/blood_splatter");
            bloodRectangle = new Rectangle(0, 0, bloodTexture.Width, bloodTexture.Height);
            tower.towerTexture = content.Load<Texture2D>("images/Tower");
            tower.towerFrontTexture = content.Load<Texture2D>("images/Tower_front");
            tower.sourceRect = new Rectangle(0, 0, tower.towerTexture.Width, tower.towerTexture.Height);
            destroyedTowerTexture = content.Load<Texture2D>("images/Tower_gameOver");
            gameFinishedTexture = content.Load<Texture2D>("images/gameFinishedBackground");
            // Centred horizontally: 800 - 200 = 600, giving a 400x500 panel starting at y 200.
            gameOverBack_Rect = new Rectangle(screenWidth / 2 - gameOverWidth / 2, 200, gameOverWidth, gameOverHeight);
            Spider.m_spiderTexture = content.Load<Texture2D>("images/Spider_spritesheet");
            // Static, so every spider starts from the same single-frame rectangle cut from the
            // shared spritesheet.
            Spider.staticSourceRect = new Rectangle(0, 0, Spider.m_spiderTexture.Width / Spider.spiderTillingX, Spider.m_spiderTexture.Height / Spider.spiderTillingY);
            waves.nextWave = nextWave;
        }

        //Button-Click-Funktionen erstellen
        private void Beenden_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not just the round.
            _game.Exit();
        }
        private void Restart_Click(object sender, EventArgs e)
        {
            // A new instance reloads content and, in its constructor, resets the static flags,
            // tower health and fence level.
            _gameState = new GameState(_game, _graphicsDevice, _content);
            _game.ChangeState(_gameState);
        }
        private void Menu_Click(object sender, EventArgs e)
        {
            // Drops the stored game state before switching, so the menu starts without a paused
            // round.
            _gameState = null;
            _game.ChangeState(new MenuState(_game, _graphicsDevice, _content));
        }
        private void WeaponAutomatic_Click(object sender, EventArgs e)
        {
            // A one-time purchase: setting automaticCross also stops the button from being updated
            // or drawn, so it cannot be clicked again.
            if(mouseShot.weaponAutomatic == false && player.money >= automaticPrice)
            {
                mouseShot.weaponAutomatic = true;//bearbeitet Eigenschaft in MouseShot
                player.money -= automaticPrice;
                automaticCross = true;
                cashSound.Play();
            }
        }
        private void IncreaseTowerHealth_Click(object sender, EventArgs e)
        {
            // Cap on maxHealth: starting from 200, four +25 upgrades reach 300. Before wave 13
            // these cost 20, 25, 30 and 35, which is 110 in total, and the cross appears after the
            // fourth.
            int maxTowerHealth = 300;
            if(tower.maxHealth < maxTowerHealth && player.money >= towerUpgradePrice)//überprüft Preis und ob Upgrade überhaupt möglich ist
            {
                tower.maxHealth += 25;
                player.money -= towerUpgradePrice;
                cashSound.Play();
                //nach bestimmter anzahl an Wellen Kosten sich erhöhen --> Hat Gleichgewicht
                if (Waves.waveNr > priceChange) { towerUpgradePrice += 30; } else { towerUpgradePrice += 5; }
                if(tower.maxHealth >= maxTowerHealth)//wenn man am maximalen Level angekommen ist, wird's durchgestrichen
                {
                    towerUpgradeCross = true;
                }
            }
        }
        private void HealTower_Click(object sender, EventArgs e)
        {
            // Tower.health is static while maxHealth belongs to this tower. Example: at 190/200 a
            // heal gives 210, which the clamp below brings back to 200 while still charging the
            // full price.
            if (Tower.health < tower.maxHealth && player.money >= towerHealingPrice)//überprüfen, ob man überhaupt noch heilen muss und Geld hat
            {
                Tower.health += 20;
                player.money -= towerHealingPrice;
                cashSound.Play();
                if (Tower.health > tower.maxHealth) { Tower.health = tower.maxHealth; }
            }
        }
        private void weaponFireRate_Click(object sender, EventArgs e)
        {
            // The same 0.1 serves as both the floor and the step: each purchase subtracts 0.1 from
            // weaponFireRate, and buying stops once the value is no longer above 0.1.
            float maxFireRate = 0.1f;
            if(mouseShot.weaponFireRate > maxFireRate && player.money >= fireRatePrice)//überprüft Geld und ob Fire Rate schon maximal ist (maximales Upgrade vorhanden)
            {
                mouseShot.weaponFireRate -= maxFireRate;
                player.money -= fireRatePrice;
                cashSound.Play();
                if (Waves.waveNr > priceChange) { fireRatePrice += 30; }//nach bestimmter Anzahl an Wellen wird Preis der Upgrades erhöht
                else { fireRatePrice += 15; }
                if (mouseShot.weaponFireRate <= maxFireRate)
                {
                    fireRateCross = true;//überprüfen, ob verbesserung maximal ist
                }
            }
        }
        private void Ammunition_Click(object sender, EventArgs e)
        {
            // No cap and no price increase: every purchase adds 50 rounds for the same price.
            if(player.money >= ammunitionPrice)
            {
                mouseShot.weaponAmmunition += 50;
                player.money -= ammunitionPrice;
                cashSound.Play();
            }
        }
        private void WeaponDamage_Click(object sender, EventArgs e)//genau das gleiche wie oben
        {
            // Damage rises by 1 per purchase until it reaches 30, and the check happens before
            // buying, so the last purchase is the one that makes it 30.
            float maxWeaponDamage = 30f;
            if (mouseShot.weaponDamage < maxWeaponDamage && player.money >= damagePrice)
            {
                mouseShot.weaponDamage += 1;
                player.money -= damagePrice;
                cashSound.Play();
                if (Waves.waveNr > priceChange) 
                {
                    damagePrice += 30;
                }
                else
                {
                    damagePrice += 10;
                }
                if(mouseShot.weaponDamage >= maxWeaponDamage) { damageCross = true; }
            }
        }
        private void WeaponPrecision_Click(object sender, EventArgs e)//genau das gleiche wie oben
        {
            // Precision rises in steps of 0.1 up to 1, and the cross appears once the float
            // reaches or passes 1.
            float maxPrecision = 1f;
            if (mouseShot.weaponPrecision < maxPrecision && player.money >= precisionPrice)
            {
                mouseShot.weaponPrecision += 0.1f;
                player.money -= precisionPrice;
                cashSound.Play();
                if (Waves.waveNr > priceChange) 
                {
                    precisionPrice += 30;
                }
                else
                {
                    precisionPrice += 15;
                }
                if (mouseShot.weaponPrecision >= maxPrecision)
                {
                    precisionCross = true;
                }
            }
        }
        private void upgradeFenceButton_Click(object sender, EventArgs e)//genau das gleiche wie oben
        {
            // Starting from 0, twelve purchases of +0.5 reach 6. Before wave 13 the prices run 20,
            // 30, and so on up to 130, which is 900 in total.
            int maxFenceDefence = 6;
            if (Tower.fenceDefence < maxFenceDefence && player.money >= fenceUpgradePrice)
            {
                Tower.fenceDefence += 0.5f;
                player.money -= fenceUpgradePrice;
                cashSound.Play();
                if (Waves.waveNr > priceChange) { fenceUpgradePrice += 30; } 
                else { fenceUpgradePrice += 10; }
                if(Tower.fenceDefence >= maxFenceDefence) { fenceUpgradeCross = true; }
            }
        }

        //Draw-Methode erstellen
        public override void Draw(GameTime gameTime, SpriteBatch _spriteBatch)
        {
            // The background is drawn first on every frame, so everything else is layered on top
            // of it.
            _spriteBatch.Draw(backgroundTexture, backgroundPos, background_sourceRect, Color.White, 0f, Vector2.Zero, 0.8333333f, SpriteEffects.None, 0);

            if (!gameOver)
            {
                // The tower back, the player and then the tower front are drawn in this order, so
                // the player appears between the two tower layers.
                _spriteBatch.Draw(tower.towerTexture, tower.towerPos, tower.sourceRect, Color.White, 0f, Vector2.Zero, tower.spriteSize, SpriteEffects.None, 0);
                _spriteBatch.Draw(player.playerTexture, player.playerPos, player.sourceRect, Color.White, 0f, Vector2.Zero, player.spriteSize, SpriteEffects.None, 0);
                _spriteBatch.Draw(tower.towerFrontTexture, tower.towerPos, tower.sourceRect, Color.White, 0f, Vector2.Zero, tower.spriteSize, SpriteEffects.None, 0);
            }
            if (!gameOver && !gameWon)
            {

                // The spider animation advances here, inside Draw, only for spiders in the current
                // wave's index range that have reached their spawn time and are alive or still
                // dying.
                for (int i = waves.totalLastWaveSpiders; i < waves.totalWaveSpiders; i++)
                {
                    if (spiders[i].spawnTime <= totalTime && (spiders[i].spiderState || spiders[i].dying))
                    {
                        spiders[i].DoAnimation(deltaTime);
                    }
                }
                // A second pass draws the spiders after all of them have advanced a frame, using
                // each spider's own source rectangle with the shared static texture and scale.
                for(int i = waves.totalLastWaveSpiders; i < waves.totalWaveSpiders; i++)
                {
                    if ((spiders[i].spiderState || spiders[i].dying) && spiders[i].spawnTime <= totalTime)
                        _spriteBatch.Draw(Spider.m_spiderTexture, spiders[i].m_spiderPos, spiders[i].m_sourceRect, Color.White, 0f, Vector2.Zero, Spider.spriteSize, SpriteEffects.None, 0);
                }
            }

            // The HUD and buttons are drawn after the scene, so they stay visible over the
            // spiders.
            _spriteBatch.Draw(hudBackTexture, hudBackPos, hudBackRect, Color.White);//HUD-Background rendern
            _spriteBatch.Draw(textFeldTexture, new Vector2(1380, heightButton5), textFeldRectangle, Color.White);//Textfeld rendern

            foreach (var component in _gameComponent)
            { component.Draw(gameTime, _spriteBatch);} //Buttons rendern
            if (!automaticCross) { weaponAutomatic.Draw(gameTime, _spriteBatch); }//und Automatik-Button rendern

            _spriteBatch.Draw(tower.backBarTexture, new Vector2(tower.backBar_Rect.X, tower.backBar_Rect.Y), tower.backBar_Rect, Color.White);//Rendert den Hintergrund der Towerbar
            _spriteBatch.Draw(tower.barTexture, tower.barPosition, tower.healthBar_Rect, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);//Rendert Towerbar

            _spriteBatch.Draw(coinTexture, coinPos, coinRectangle, Color.White, 0f, Vector2.Zero, coinScale, SpriteEffects.None, 0);//Rendert Geld-Icon
            // The red background appears under the bullet icon once ammunition drops to 20 or
            // below.
            if (mouseShot.weaponAmmunition <= 20) { _spriteBatch.Draw(bulletBackgroundTexture, bulletBackgroundPos, bulletBackgroundRectangle, Color.White); }//roten Background beim Muni-Icon rendern
            _spriteBatch.Draw(bulletTexture, bulletPos, bulletRectangle, Color.White, 0f, Vector2.Zero, bulletScale, SpriteEffects.None, 0);//Rendert Munitions-Icon

            _spriteBatch.DrawString(font_small, player.money.ToString(), new Vector2(100, 80), penColor);//Gibt Player GELD
            // Shows the last money change beside the balance. A positive value gets a "+" added by
            // hand, while a negative one already carries its minus from ToString.
            if(player.newMoney != 0)//wenn sich Wert ändert, dann anzeigen lassen
            {
                string toBeSigned;
                if (player.newMoney > 0)
                {
                    toBeSigned = "+" + player.newMoney.ToString();
                }
                else { toBeSigned = player.newMoney.ToString(); } 
                _spriteBatch.DrawString(font_small, toBeSigned, new Vector2(150,80), penColorGray);
            }

            _spriteBatch.DrawString(font_small, mouseShot.weaponAmmunition.ToString(), new Vector2(100, 115), penColor);//Gibt Ammunition (Wert übergeben bearbeiten)

            // Prices share the button rows' Y values plus this margin, so moving a heightButton
            // value moves its price with it.
            int marginButton = 8;//Margin für Text
            //String, die Preise ausgibt + Positionen auf Bildschirm festlegen
            _spriteBatch.DrawString(font_small, precisionPrice.ToString() + " $", new Vector2(1120, heightButton3 + marginButton), penColor);
            
            _spriteBatch.DrawString(font_small, damagePrice.ToString() + " $", new Vector2(1120, heightButton4 + marginButton), penColor);

            _spriteBatch.DrawString(font_small, fireRatePrice.ToString() + " $", new Vector2(1120, heightButton5 + marginButton), penColor);

            _spriteBatch.DrawString(font_small, towerUpgradePrice.ToString() + " $", new Vector2(1380, heightButton3 + marginButton), penColor);

            _spriteBatch.DrawString(font_small, fenceUpgradePrice.ToString() + " $", new Vector2(1380, heightButton4 + marginButton), penColor);

            int healthTextToBarPosX = -45;//Position des TexxtHealth beim Tower
            string playerToMaxBarHealth = Tower.health.ToString()+"  /  " + tower.maxHealth.ToString();
            // The text is placed at the bar's horizontal middle (maxBarWidth/2), shifted 45 px
            // left, so it stays put while the bar shrinks.
            _spriteBatch.DrawString(font_small, playerToMaxBarHealth, new Vector2(tower.positionBarX + tower.maxBarWidth / 2 + healthTextToBarPosX, tower.positionBarY), penColor);

            //Overkill, um roten Kreuze über ausgegraute Buttons zu legen
            int crossPosYOffset = 16;
            int crossPosXOffset = 15;
            if (precisionCross) { _spriteBatch.Draw(redLineTexture, new Vector2(1120-crossPosXOffset, heightButton3 + crossPosYOffset), redLineRectangle, Color.White); }
            if (damageCross) { _spriteBatch.Draw(redLineTexture, new Vector2(1120 - crossPosXOffset, heightButton4 + crossPosYOffset), redLineRectangle, Color.White); }
            if (fireRateCross) { _spriteBatch.Draw(redLineTexture, new Vector2(1120 - crossPosXOffset, heightButton5 + crossPosYOffset), redLineRectangle, Color.White); }
            if (towerUpgradeCross) { _spriteBatch.Draw(redLineTexture, new Vector2(1380 - crossPosXOffset, heightButton3 + crossPosYOffset), redLineRectangle, Color.White); }
            if (fenceUpgradeCross) { _spriteBatch.Draw(redLineTexture, new Vector2(1380 - crossPosXOffset, heightButton4 + crossPosYOffset), redLineRectangle, Color.White); }

            _spriteBatch.DrawString(font_small, "Health", new Vector2(tower.backBar_Rect.X+20, 30), penColor);//text über towerBar
            _spriteBatch.DrawString(font_medium, "Wave", new Vector2(60, 20), penColor);
            // Waves.waveNr is shown plus one, so a waveNr of 0 is displayed as wave 1.
            _spriteBatch.DrawString(font_medium, (Waves.waveNr+1).ToString(), new Vector2(140, 20), penColor);

            // When the left button is pressed, either blood or a bullet hole is drawn at shotPos.
            if (mouseShot.leftButtonPressed)//Schuss rendern
            {
                if (Spider.bloodSplatter)//Blut an Spinnenposition rendern
                {
                    _spriteBatch.Draw(bloodTexture, new Vector2(mouseShot.shotPos.X, mouseShot.shotPos.Y), bloodRectangle, Color.White, 0,
                        Vector2.Zero, 0.7f, SpriteEffects.None, 0);
                    // The flag is cleared once the blood has been drawn, so the next shot shows a
                    // bullet hole unless a spider sets the flag again.
                    Spider.bloodSplatter = false;
                }
                else//Einschussloch am Bildschirm, wenn man nicht trifft
                {
                    _spriteBatch.Draw(mouseShot.shotTexture, mouseShot.shotPos, mouseShot.sourceRect, Color.White, 0,
                    Vector2.Zero, mouseShot.spriteSize, SpriteEffects.None, 0);
                }

            }

            //gameOver
            if (gameOver || gameWon)
            {//Wenn das Spiel vorbei ist (verloren oder gewonnen)
                // Reuses gameOverBack_Rect as both position and source, like the tower back bar.
                _spriteBatch.Draw(gameFinishedTexture, new Vector2(gameOverBack_Rect.X, gameOverBack_Rect.Y), gameOverBack_Rect, Color.White);//Hintergrund des Gameotext rendern
                if (gameOver)//Zerstöter Tower wird gerendert + Text, dass man verloren hat
                {
                    _spriteBatch.DrawString(font_large, "Game Over", new Vector2(660, 250), penColor);
                    // The destroyed tower is drawn in place of the normal one, which the earlier
                    // !gameOver check skipped.
                    _spriteBatch.Draw(destroyedTowerTexture, tower.towerPos, tower.sourceRect, Color.White, 0f, Vector2.Zero, tower.spriteSize, SpriteEffects.None, 0);
                }
                else//wenn man alle Wellen überlebt hat, dann ist Spiel gewonnen - Text anzeigen
                {
                    _spriteBatch.DrawString(font_large, "Gewonnen", new Vector2(655, 250), penColor);
                }

                // Drawn last, so the end buttons sit on top of the panel.
                foreach (var component in _finishedGameComponent)
                {component.Draw(gameTime, _spriteBatch);}//Menu- Uppgrade-Beenden-Buttons rendern
            }
        }

        //Update-Methode erstellen
        public override void Update(GameTime gameTime)
        {
            // Restarts the song whenever it is not playing, so the music loops and also resumes
            // after the menu.
            if (MediaPlayer.State != MediaState.Playing) MediaPlayer.Play(music);
            // The shop buttons keep updating after the round ends, so they can still be clicked
            // behind the end panel.
            foreach (var component in _gameComponent)
            {component.Update(gameTime);}

            if (!automaticCross)
            {
                weaponAutomatic.Update(gameTime);
            }

            // Only the end-of-game buttons are updated here; the cursor swap below runs once,
            // guarded by changedCursor.
            if (gameOver || gameWon)//wenn das Spiel vorbei ist, dann ist einmalig der Cursor zum Pfeil und MEHRMALIG,,,
            {                      //Menu- Uppgrade-Beenden-Buttons sind nun klickbar
                foreach (var component in _finishedGameComponent)
                {component.Update(gameTime);}
                if (!changedCursor)
                {
                    Mouse.SetCursor(MouseCursor.Arrow);
                    changedCursor = true;
                }
            }
            // Escape or gamepad Back closes the application from any point in the round.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
                _game.Exit();//Spiel mit esc/gamepad back beenden

            //MonoTimen erstellen
            deltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // deltaTime drives the animation and movement steps; totalTime is the clock that spawn
            // times are compared against.
            totalTime = (float)gameTime.TotalGameTime.TotalSeconds;


            // All game logic stops once the round is lost or won, so spiders, waves and the tower
            // freeze on the final frame.
            if (!gameOver && !gameWon)
            {
                //MouseUpdate bis zum entgültigen Tod und wenn man noch lebt
                mouseShot.UpdateMouse(deltaTime);

                waves.UpdateWave(totalTime, spiders);

                tower.UpdateTower();

                player.UpdatePlayer(mouseShot.weaponShot, deltaTime);

                // Rebuilt on every frame: they hold only the spiders active in this frame, in
                // index order.
                List<Rectangle> spiderRects = new List<Rectangle>();
                List<float> originNrsIndex = new List<float>();
                
                

                //Spider-Neu-Zeichnungen DoAnim + UpdateCollision
                int updateSpiderCollisionOrigins = 0;
                // The first pass updates each active spider and records its collision rectangle
                // and its origin value, so that the second pass can see every spider's position
                // for this frame.
                for (int i = waves.totalLastWaveSpiders; i < waves.totalWaveSpiders; i++)
                {

                    //Spawntime checken und wenn man lebt oder noch am Sterben ist
                    if (spiders[i].spawnTime <= totalTime && (spiders[i].spiderState || spiders[i].dying))
                    {
                        // weaponShot is passed by ref, so a spider can change the shared shot flag
                        // that later spiders and the player then read.
                        spiders[i].UpdateSpider(mouseShot.mouseState, mouseShot.mousePosition, ref mouseShot.weaponShot, mouseShot.weaponDamage,
                            deltaTime, spiderDamageSound, spiderDeath, spiderAttack);
                        //Referenzen speichern
                        spiderRects.Add(spiders[i].m_spiderCollisionRect);
                        // Must stay in step with spiderRects, since both lists are filled at the
                        // same time for the same spider.
                        originNrsIndex.Add(Waves.arraySpiderOrigins[i, 1]);
                    }
                    //Taler-Gutschrift
                    if (spiders[i].spiderState == false && spiders[i].dying == false && Waves.arraySpiderOrigins[i, 3] == 0)
                    {
                        Waves.arraySpiderOrigins[i, 3] = 1;//merkt sich, ob man schon für dieses Spinnenstück Geld bekam
                        player.money += 12;
                    }
                }

                //UpdateSpiderCollision wird mit Werten versorgt
                for (int i = waves.totalLastWaveSpiders; i < waves.totalWaveSpiders; i++)
                {
                    // Uses the same filter and index order as the first loop, so
                    // updateSpiderCollisionOrigins counts up to this spider's position in
                    // spiderRects and originNrsIndex.
                    if (spiders[i].spawnTime <= totalTime && (spiders[i].spiderState || spiders[i].dying))
                    {//referenzen werden gespeichert und updateCol wird aufgerufen
                        spiders[i].UpdateSpiderCollision(spiderRects, deltaTime, updateSpiderCollisionOrigins, originNrsIndex);
                        updateSpiderCollisionOrigins++;
                    }
                }
            }
        }
    }
}
