using System;
using System.Windows;

namespace SimonWPF
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        public App()
        {
            if (Windows7.Multitouch.Handler.DigitizerCapabilities.IsMultiTouchReady)
            {
                StartupUri = new System.Uri("MultiTouchWindow1.xaml", System.UriKind.Relative);
            }
            else
                StartupUri = new System.Uri("Window1.xaml", System.UriKind.Relative);
        }
    }
}
