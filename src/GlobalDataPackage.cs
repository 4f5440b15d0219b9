using System;
using System.Collections.Generic;
using System.IO;
using SlimDX.Direct3D9;
using SlimDX.DirectSound;

namespace Shooting
{
    /// <summary>
    /// What lasts across states: device, sprite, textures, sounds, difficulty and the chosen plane.
    /// </summary>
    public class GlobalDataPackage
    {
        public Device DeviceMain { get; set; }
        public SpriteWrapper SpriteMain { get; set; }
        public Dictionary<string, TextureObject> TextureObjectDictionary { get; set; }
        public DirectSound SoundMain { get; set; }
        public DifficultLevel Difficulty { get; set; }
        /// <summary>
        /// "MyPlane" or "MyPlane_Aya".
        /// </summary>
        public string PlaneName { get; set; }
        /// <summary>
        /// The player of the stage just ended, whose score, lives, bombs and power carry on.
        /// </summary>
        public MyPlane LastPlane { get; set; }

        public SecondarySoundBuffer BGM { get; private set; }
        public int BGMLoopStart { get; private set; }
        public int BGMLoopEnd { get; private set; }

        private readonly Dictionary<string, SecondarySoundBuffer> SoundDictionary = new Dictionary<string, SecondarySoundBuffer>();

        public GlobalDataPackage()
        {
            PlaneName = "MyPlane";
        }

        /// <summary>
        /// Plays a sound effect from the working folder, from its start.
        /// </summary>
        public void SoundPlay(string fileName)
        {
            SecondarySoundBuffer sound;
            if (!SoundDictionary.TryGetValue(fileName, out sound))
            {
                sound = new SecondarySoundBuffer(SoundMain, fileName);
                SoundDictionary.Add(fileName, sound);
            }
            sound.Stop();
            sound.CurrentPlayPosition = 0;
            sound.Play(0, PlayFlags.None);
        }

        /// <summary>
        /// Relative path, resolved against the process working directory. The track loops whole.
        /// </summary>
        public void BGM_Play(string path)
        {
            ChangeBGM(path, true, 0, 255, 0, 0);
        }

        /// <summary>
        /// Starts a track at startPosition (in samples); once it reaches loopEnd it goes back to
        /// loopStart. loopEnd 0 means the whole track loops when loop is true.
        /// </summary>
        public void ChangeBGM(string path, bool loop, int startPosition, int volume, int loopStart, int loopEnd)
        {
            if (BGM != null)
            {
                BGM.Stop();
                BGM.Dispose();
            }
            BGM = new SecondarySoundBuffer(SoundMain, path);
            BGMLoopStart = loopStart;
            BGMLoopEnd = loopEnd;
            BGM.Volume = (volume - 255) * 40;
            BGM.CurrentPlayPosition = Math.Min(startPosition * BGM.BlockAlign, BGM.Length);
            BGM.Play(0, loop || loopEnd > 0 ? PlayFlags.Looping : PlayFlags.None);
        }

        /// <summary>
        /// Called each frame: keeps the music within its loop points.
        /// </summary>
        public void BGM_Ctrl()
        {
            if (BGM != null && BGMLoopEnd > 0 && BGM.CurrentPlayPosition >= BGMLoopEnd * BGM.BlockAlign)
            {
                BGM.CurrentPlayPosition = BGMLoopStart * BGM.BlockAlign;
            }
        }
    }
}
