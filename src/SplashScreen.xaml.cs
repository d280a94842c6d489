using System.Windows;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            InitializeComponent();
            Activate();
            // Topmost keeps the splash screen above the windows that open behind it during
            // startup.
            Topmost = true;
        }
    }
}
