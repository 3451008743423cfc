// Shared by the stand-ins for the Windows Mobile SDK: each action a stand-in is asked to do is
// reported as one line on standard error, since there is no phone to do it.
using System;

namespace Microsoft.WindowsMobile
{
    internal static class Report
    {
        public static void Line(string text)
        {
            Console.Error.WriteLine(text);
            Console.Error.Flush();
        }
    }
}
