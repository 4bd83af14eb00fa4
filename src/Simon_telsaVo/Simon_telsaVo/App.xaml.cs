/*
 * Picks the window the application opens at startup: a multitouch window when the digitizer
 * reports multitouch readiness, otherwise the standard window.
 */
using System;
using System.Windows;

namespace SimonWPF
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // The choice is made in the constructor so StartupUri is already set when the
            // application starts up and opens its first window.
            if (Windows7.Multitouch.Handler.DigitizerCapabilities.IsMultiTouchReady)
            {
                StartupUri = new Uri("MultiTouchWindow1.xaml", UriKind.Relative);
            }
            else
                StartupUri = new Uri("Window1.xaml", UriKind.Relative);
        }
    }
}
