// Stand-in for Microsoft.Xna.Framework.Audio (XNA Framework 3.1): the XACT engine and banks open
// their (placeholder) files below the program's folder; cues are silent.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Audio
{
    public class AudioEngine
    {
        public AudioEngine(string settingsFile)
        {
            Open(settingsFile);
        }

        internal static void Open(string file)
        {
            File.OpenRead(Path.Combine(AppContext.BaseDirectory, file.Replace('\\', '/'))).Dispose();
        }
    }

    public class WaveBank
    {
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename)
        {
            AudioEngine.Open(nonStreamingWaveBankFilename);
        }
    }

    public class SoundBank
    {
        public SoundBank(AudioEngine audioEngine, string filename)
        {
            AudioEngine.Open(filename);
        }

        public void PlayCue(string name) { }
    }
}
