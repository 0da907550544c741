/*
 * Wraps the Windows PlaySound API to play a wave file from the application's startup folder.
 * PlayMySound plays the stored file name once and then clears it. The other Play methods pass a
 * fixed file name to PlaySoundInThread.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace BELNETEC.LORVORIX
{
    public class Sound
    {
        private Thread oThread;
        private string m_strSoundFile = "online.wav";
        [DllImport("winmm.dll", EntryPoint = "PlaySound")]
        private static extern bool PlaySoundNative(String lpszName, IntPtr hModule, uint dwFlags);

        /// <summary>
        /// Exposes the native call with long arguments and turns its bool result into 1 or 0;
        /// dwFlags is cut to 32 bits.
        /// </summary>
        public static long PlaySound(String lpszName, long hModule, long dwFlags)
        {
            return PlaySoundNative(lpszName, new IntPtr(hModule), (uint)dwFlags) ? 1 : 0;
        }

        public Sound()
        {
        }

        public void PlayMySound()
        {
            if (m_strSoundFile.Length > 0)
            {
                // With flags 0 the call waits until the sound has finished.
                PlaySound(Application.StartupPath + "\\" + m_strSoundFile, 0, 0);
            }

            // Clearing the name makes playback one-shot: a second call finds Length 0 and plays
            // nothing.
            m_strSoundFile = "";
            if (oThread != null)
                oThread.Abort();


        }

        public void PlaySoundInThread(string wavefile)
        {
        }

        public void PlayErrorSound()
        {
            PlaySoundInThread("boo.wav");
        }

        public void PlayWarningSound()
        {
            PlaySoundInThread("REMINDER.WAV");
        }

        public void PlayGPSReportSound()
        {
            PlaySoundInThread("online.wav");
        }
    }
}
