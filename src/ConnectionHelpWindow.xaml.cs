using System.Windows;
using System.Windows.Input;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for ConnectionHelpWindow.xaml
    /// </summary>
    public partial class ConnectionHelpWindow : System.Windows.Window
    {
        public ConnectionHelpWindow()
        {
            InitializeComponent();

            // Resize to match the main window's size in case the user has maximized or shrunk the main window
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 520/1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 350/768;
        }

        #region "Borderless Window Helpers"
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left) DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        private void Button_DeviceManager_Click(object sender, RoutedEventArgs e)
        {
            // Opens the Windows Device Manager console so the user can check COM port assignments.
            System.Diagnostics.Process.Start("devmgmt.msc");
        }
    }
}
