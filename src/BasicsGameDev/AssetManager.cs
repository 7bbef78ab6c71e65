/*
 * Caches SFML textures, sounds, music and fonts under caller-chosen names in one lazily created
 * shared instance. Each Load method builds the asset from its file only when that name is not yet
 * in the matching dictionary, and callers then read the public dictionaries directly.
 */
using System.Collections.Generic;

using SFML.Audio;
using SFML.Graphics;

namespace BasicsGameDev
{
    public class AssetManager
    {
        private static AssetManager instance;
        public static AssetManager Instance
        {
            get
            {
                // Built on first access; the private constructor makes this the only way to obtain
                // an instance.
                if (instance == null)
                {
                    instance = new AssetManager();
                }
                return instance;
            }
        }

        #region dictionaries of loaded assets
        public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public readonly Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();
        public readonly Dictionary<string, Music> music = new Dictionary<string, Music>();
        public readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();
        #endregion

        private AssetManager()
        {
        }

        public void LoadTexture(string name, string fileName)
        {
            // An existing name returns early, so calling again with a different file keeps the
            // first texture.
            if (textures.ContainsKey(name))
            {
                return;
            }
            textures.Add(name, new Texture(fileName));
        }

        public void LoadSound(string name, string fileName)
        {
            if (sounds.ContainsKey(name))
            {
                return;
            }
            // Each name gets its own buffer, so two names for one file load it twice.
            sounds.Add(name, new Sound(new SoundBuffer(fileName)));
        }

        public void LoadMusic(string name, string fileName)
        {
            if (music.ContainsKey(name))
            {
                return;
            }
            music.Add(name, new Music(fileName));
        }

        public void LoadFont(string name, string fileName)
        {
            if (fonts.ContainsKey(name))
            {
                return;
            }
            fonts.Add(name, new Font(fileName));
        }
    }
}
