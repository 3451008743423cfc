/*
 * Drives the LED channel used as the vibrator and forces the screen's power state on. The
 * constructor asks NLedGetDeviceInfo for the LED count and keeps it in m_count. Vibrate hands the
 * work to a background thread running VibrateProc, which switches the channel on, sleeps
 * Signal_VibroLength, switches it off and sleeps Signal_VibroPause, once per round. SetLed builds
 * a fresh settings block for each switch. The COptions fields are read again at every round, so a
 * change made while vibrating applies to the rounds still to come.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace LordaVel
{
    /// <summary>
    /// The phone's notification LEDs through coredll's NLed calls; the vibrator is one of them,
    /// COptions.Signal_VibroChanel counting from 1. Also wakes the screen.
    /// </summary>
    public class LED
    {
        private const uint NLED_COUNT_INFO_ID = 0;
        private const uint NLED_SETTINGS_INFO_ID = 2;
        private const uint POWER_STATE_ON = 0x00010000;
        private const uint POWER_FORCE = 0x00001000;

        /// <summary>
        /// Passed by ref to NLedSetDevice; C# structs default to sequential layout, so the field
        /// order here is the order the native call reads and must not change.
        /// </summary>
        private struct NLED_SETTINGS_INFO
        {
            public uint LedNum;
            public int OffOnBlink;
            public int TotalCycleTime;
            public int OnTime;
            public int OffTime;
            public int MetaCycleOn;
            public int MetaCycleOff;
        }

        [DllImport("coredll.dll")]
        private static extern bool NLedGetDeviceInfo(uint nInfoId, out uint pOutput);

        [DllImport("coredll.dll")]
        private static extern bool NLedSetDevice(uint nDeviceId, ref NLED_SETTINGS_INFO pInput);

        [DllImport("coredll.dll", CharSet = CharSet.Unicode)]
        private static extern uint SetSystemPowerState(string psState, uint StateFlags, uint Options);

        public int m_count;

        public LED()
        {
            uint count;
            // If the call fails, m_count keeps its default of 0.
            if (NLedGetDeviceInfo(NLED_COUNT_INFO_ID, out count))
            {
                m_count = (int)count;
            }
        }

        public void TurnScreenOn()
        {
            // No state name is passed, so only the flags pick the state; the return value is
            // ignored.
            SetSystemPowerState(null, POWER_STATE_ON, POWER_FORCE);
        }

        /// <summary>
        /// Runs the vibration pattern of the options on its own thread, so the window goes on.
        /// </summary>
        public static void Vibrate()
        {
            Thread t = new Thread(new ThreadStart(VibrateProc));
            // A background thread does not keep the process alive once the window has closed.
            t.IsBackground = true;
            t.Start();
        }

        private static void VibrateProc()
        {
            // A Signal_VibroRepeate of 0 or less runs no round. With 3 rounds, a length of 500 and
            // a pause of 200, the pattern lasts 3 × 700 = 2100 ms.
            for (int i = 0; i < COptions.Signal_VibroRepeate; i++)
            {
                SetLed(1);
                Thread.Sleep(COptions.Signal_VibroLength);
                SetLed(0);
                Thread.Sleep(COptions.Signal_VibroPause);
            }
        }

        private static void SetLed(int OffOnBlink)
        {
            NLED_SETTINGS_INFO info = new NLED_SETTINGS_INFO();
            // Channel 2 in the options gives LedNum 1.
            info.LedNum = (uint)(COptions.Signal_VibroChanel - 1);
            // VibrateProc passes 1 to switch on and 0 to switch off.
            info.OffOnBlink = OffOnBlink;
            NLedSetDevice(NLED_SETTINGS_INFO_ID, ref info);
        }
    }
}
