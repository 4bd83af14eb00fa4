// Stands in for the Windows 7 Multitouch .NET library, which no package registry serves.
using System.Windows;

namespace Windows7.Multitouch.WPF
{
    public static class Factory
    {
        public static void EnableStylusEvents(Window window)
        {
            // Nothing to switch on: WPF 4 already raises stylus events for each touch contact.
        }

        public static System.Drawing.PointF ToDrawingPointF(this Point point)
        {
            return new System.Drawing.PointF((float)point.X, (float)point.Y);
        }
    }
}
