using System.Windows;
using System.Windows.Controls;

namespace SimonWPF
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {

        public Window1()
        {
            // Loads Window1.xaml, the window App starts with when multitouch is not ready.
            InitializeComponent();
        }
    }
}
