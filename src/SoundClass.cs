using System;
using System.Runtime.InteropServices;

namespace LordaVel
{
    /// <summary>
    /// Plays a sound file through coredll's PlaySound at the volume COptions.Signal_Volume; nothing
    /// plays in silent mode (COptions.Signal_Mute).
    /// </summary>
    public class SoundClass
    {
        private const int SND_ASYNC = 0x0001;
        private const int SND_NODEFAULT = 0x0002;
        private const int SND_FILENAME = 0x00020000;

        [DllImport("coredll.dll", CharSet = CharSet.Unicode)]
        private static extern bool PlaySound(string szSound, IntPtr hMod, int fdwSound);

        [DllImport("coredll.dll")]
        private static extern int waveOutSetVolume(IntPtr hwo, uint dwVolume);

        public static bool isPlaying = false;

        public static void StartPlay(string FileName)
        {
            if (COptions.Signal_Mute)
            {
                return;
            }
            // The byte volume is spread over 0..0xFFFF, the same for the left and right channel.
            uint v = (uint)COptions.Signal_Volume * 0x101;
            waveOutSetVolume(IntPtr.Zero, v | (v << 16));
            isPlaying = PlaySound(FileName, IntPtr.Zero, SND_ASYNC | SND_FILENAME | SND_NODEFAULT);
        }

        public static void StopPlay()
        {
            PlaySound(null, IntPtr.Zero, 0);
            isPlaying = false;
        }
    }
}
