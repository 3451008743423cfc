// Stand-in for Microsoft.WindowsMobile.Status (the phone's radio state) and
// Microsoft.WindowsMobile.Telephony (placing a call). WM_RADIO is on (the default), off,
// noservice or absent; a call is reported on standard error.
using System;

namespace Microsoft.WindowsMobile.Status
{
    public static class SystemState
    {
        private static string Radio
        {
            get { return Environment.GetEnvironmentVariable("WM_RADIO") ?? "on"; }
        }

        public static bool PhoneRadioPresent { get { return Radio != "absent"; } }
        public static bool PhoneRadioOff { get { return Radio == "off"; } }
        public static bool PhoneNoService { get { return Radio != "on"; } }
    }
}

namespace Microsoft.WindowsMobile.Telephony
{
    public class Phone
    {
        public void Talk(string number)
        {
            Report.Line("CALL " + number);
        }
    }
}
