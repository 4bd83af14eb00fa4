// Stands in for the Windows 7 Multitouch .NET library, which no package registry serves.
using System.Runtime.InteropServices;

namespace Windows7.Multitouch.Handler
{
    public static class DigitizerCapabilities
    {
        private const int SM_DIGITIZER = 94;
        private const int NID_MULTI_INPUT = 0x40;
        private const int NID_READY = 0x80;

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);

        // True when Windows reports a digitizer that is ready and takes several contacts at once.
        public static bool IsMultiTouchReady
        {
            get
            {
                int wanted = NID_READY | NID_MULTI_INPUT;
                return (GetSystemMetrics(SM_DIGITIZER) & wanted) == wanted;
            }
        }
    }
}
