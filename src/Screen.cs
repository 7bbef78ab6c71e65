/*
 * Base for levels and menus: it owns a per-screen content manager, the enemy and collectable
 * lists, the map and the background music. LoadContent builds the map unless the screen is a menu,
 * loads four songs, starts one and then picks up the player the map created. Subclasses must call
 * it before RandomSpawn, which places enemies or collectables away from collision tiles, the
 * player and the level end. Each Update advances the player, map and entities, rotates songs when
 * one ends, keeps the camera on the player and removes finished entities, adding collected points
 * to Score.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;

namespace PELVENOR
{
    public class Screen
    {
        
        /// <summary>
        /// Holds the four tracks loaded in LoadContent; PlaySongs picks indices 0 to 3, so the two
        /// must change together.
        /// </summary>
        private List<SoundEffect> songs = new List<SoundEffect>();

        protected ContentManager content;

        protected UIManager uimanager;

        public enum ScreenState
        {
            Playing,
            Paused
        }
        public ScreenState screenstate;

        public int Score { get; set; }

        protected Player player;

        public List<Character> enemies = new List<Character>();

        public List<Collectable> collectables = new List<Collectable>();

        private SoundEffectInstance soundinstance;
        private int nextsong;
        private int lastsong = -1;

        private float timer;

        protected float musicvolume;

        public Map map;

        private float collisiondistance = 50f;

        public bool levelended;

        public int totalcoins;

        public bool inmenu;

        public Screen()
        {
            screenstate = ScreenState.Playing;
            Game1.slowmo = false;
            levelended = false;
        }

        protected void RandomSpawn(int amount, List<int> enemytypes = null, List<int> collectcolors = null, List<string> collecttypes = null)
        {
            // Returns without spawning unless exactly one mode is asked for: enemy types alone, or
            // both collectable lists without enemy types. Enemy types with a collectable list, or
            // only one collectable list, does nothing.
            if ((enemytypes != null && (collectcolors != null || collecttypes != null)) || ((collectcolors == null || collecttypes == null) && enemytypes == null))
                return;

            Random r = new Random();

            Vector2 position = Vector2.Zero;
            Vector2 scale = Vector2.One;

            int index = 0;
            int colorindex = 0;

            bool colliding = false;

            for (int i = 0; i < amount; i++)
            {
                do
                {
                    colliding = false;
                    // Positions stay 75 pixels inside the map edge; with 100 columns and 50 rows,
                    // X is drawn from 75 to 3124 and Y from 75 to 1524.
                    position = new Vector2(r.Next(75, (map.mapcols * 32) - 75), r.Next(75, (map.maprows * 32) - 75));

                    // A position is rejected if it is within 50 pixels on both axes of a tile's
                    // middle, within 350 pixels of the player, or within 100 of the end position.
                    foreach (var tile in map.collisiontiles)
                        if ((Math.Abs(position.X - tile.GetMiddle().X) < collisiondistance && Math.Abs(position.Y - tile.GetMiddle().Y) < collisiondistance) || Vector2.Distance(position, player.Position) < 350f || Vector2.Distance(position, map.endposition) < 100f)
                            colliding = true;

                    // Collectables also keep 50 pixels clear of existing enemies and collectables;
                    // enemies only keep clear of other enemies.
                    if (enemytypes == null)
                    {
                        foreach (Enemy en in enemies)
                            if (Math.Abs(position.X - en.Position.X) < collisiondistance && Math.Abs(position.Y - en.Position.Y) < collisiondistance)
                                colliding = true;
                        foreach (var c in collectables)
                            if (Math.Abs(position.X - c.Position.X) < collisiondistance && Math.Abs(position.Y - c.Position.Y) < collisiondistance)
                                colliding = true;
                    }
                    if (enemytypes != null)
                    {
                        foreach (Enemy en in enemies)
                            if (Math.Abs(position.X - en.Position.X) < collisiondistance && Math.Abs(position.Y - en.Position.Y) < collisiondistance)
                                colliding = true;
                    }

                } while (colliding);

                if (enemytypes != null)
                {
                    index = r.Next(0, enemytypes.Count);
                    enemies.Add(new Enemy(position, 0f, scale, 60f, (Enemy.Type)enemytypes[index], 1));
                }
                else if (collecttypes != null && collectcolors != null)
                {
                    index = r.Next(0, collecttypes.Count);
                    colorindex = r.Next(0, collectcolors.Count);
                    // The name must be a class in PELVENOR with a (Color, Vector2, float, Vector2)
                    // constructor. Otherwise Type.GetType gives null and creation throws.
                    collectables.Add((Collectable)Activator.CreateInstance(Type.GetType("PELVENOR." + collecttypes[index]), (Collectable.Color)collectcolors[colorindex], position, 0f, scale));
                }

            }

        }

        public virtual void LoadContent()
        {
            content = new ContentManager(ScreenManager.Instance.Content.ServiceProvider, "Content");
            if (!inmenu)
            {
                map = new Map();
                // Map.LoadContent creates the player and adds map-placed enemies and collectables
                // to ScreenManager.Instance.currentscreen, which must be this screen.
                map.LoadContent(content);
            }

            songs.Add(content.Load<SoundEffect>("Audio/Music/FuriousFreak"));
            songs.Add(content.Load<SoundEffect>("Audio/Music/LatinIndustries"));
            songs.Add(content.Load<SoundEffect>("Audio/Music/Nonstop"));
            songs.Add(content.Load<SoundEffect>("Audio/Music/Ouroboros"));

            musicvolume = 0.2f;

            PlaySongs();

            // Taken after the map is loaded, so a level gets the player the map just created; a
            // menu keeps whatever player ScreenManager already holds.
            player = ScreenManager.Instance.player;
        }

        public virtual void UnloadContent()
        {
            content.Unload();
        }

        public virtual void Update(GameTime gametime)
        {
            timer += Game1.deltatime;

            // The player still updates during slow motion while the map, enemies and collectables
            // freeze. In menus the inmenu and null map checks come first, so the player is never
            // read.
            if (!inmenu && !player.isdead)
                player.Update(gametime);

            if (map != null && !Game1.slowmo && !player.isdead)
                map.Update(gametime);

            if (!inmenu && !Game1.slowmo && !player.isdead)
            {
                foreach (Enemy e in enemies)
                {
                    e.Update(gametime);
                }

                foreach (var c in collectables)
                {
                    c.Update(gametime);
                }
            }

            // nextsong still indexes the playing track, so the next song starts once the timer
            // passes that track's length.
            if (songs.Count > nextsong && timer > songs[nextsong].Duration.TotalSeconds)
            {
                timer = 0f;
                PlaySongs();
            }

            if (!inmenu && !Game1.camera.isshaking)
                Game1.camera.Center(ScreenManager.Instance.player.Position, map.maprows, map.mapcols, map.tilesize);

            Remove();

            // Slow motion lowers the music pitch, except once the level has ended.
            if (Game1.slowmo && !levelended)
                soundinstance.Pitch = -0.3f;
            else
                soundinstance.Pitch = 0f;
        }


        public virtual void Draw(SpriteBatch spritebatch)
        {
            if (map != null)
                map.Draw(spritebatch);

            if (!inmenu && !player.isdead)
            {
                player.Draw(spritebatch);

                foreach (Enemy e in enemies)
                {

                    e.Draw(spritebatch);
                }

                foreach (var c in collectables)
                {
                    c.Draw(spritebatch);
                }
            }
        }

        public void PlaySongs()
        {
            Random r = new Random();
            // Repeats until the pick differs from the last song, so a track never plays twice in a
            // row; with lastsong 2 only 0, 1 or 3 is accepted.
            nextsong = r.Next(0, 4);
            do
                nextsong = r.Next(0, 4);
            while (nextsong == lastsong);
            // The finished song's instance is released before the next one is made.
            if (soundinstance != null)
                soundinstance.Dispose();
            soundinstance = songs[nextsong].CreateInstance();
            soundinstance.Play();
            soundinstance.Volume = musicvolume;

            lastsong = nextsong;
        }

        protected void Remove()
        {
            // Stepping i back after RemoveAt keeps the element that slides into slot i from being
            // skipped.
            for (int i = 0; i < enemies.Count; i++)
            {
                if ((enemies[i] as Enemy).canremove)
                {
                    // A removable flying enemy stays in the list, still updating and drawing,
                    // until its bullets list is empty; other types go at once.
                    if ((enemies[i] as Enemy).type != Enemy.Type.Flying)
                    {
                        enemies.RemoveAt(i);
                        i--;
                    }
                    else if ((enemies[i] as Enemy).type == Enemy.Type.Flying && (enemies[i] as Enemy).bullets.Count == 0)
                    {
                        enemies.RemoveAt(i);
                        i--;
                    }
                }
            }
            for (int i = 0; i < collectables.Count; i++)
            {
                if (collectables[i].canremove)
                {
                    // Points are added as the item leaves the list, so picking up a blue Jewel
                    // adds 8 to Score.
                    Score += collectables[i].points;
                    collectables.RemoveAt(i);
                    i--;
                }
            }
        }
    }
}
