/*
 * Confirmation dialog that resets configuration to defaults in one of three scopes, passing 'c'
 * from the Active button, 'p' from Preset and 'a' from All. In offline mode it resets the main
 * window's local repo with DefaultRepo. Otherwise it asks the device for a factory restore and
 * then reads the device's config back, so the main window shows what the device now holds. All
 * shared state lives on the MainWindow reached through Application.Current.MainWindow; the dialog
 * only orders the calls, redraws the main window and closes.
 */
namespace DalviVia
{
    using OxyPlot;
    using OxyPlot.Annotations;
    using OxyPlot.Axes;
    using OxyPlot.Series;
    using System;
    using System.IO.Ports;
    using System.Linq;
    using System.Management;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for RestoreDefaultsConfirmationWindow.xaml
    /// </summary>
    public partial class RestoreDefaultsConfirmationWindow : Window
    {
        public RestoreDefaultsConfirmationWindow()
        {
            this.InitializeComponent();
            // Size scales with the main window: at 1024x768 the dialog is 300x246, at 2048x1536 it
            // is 600x492. The cast requires the application's main window to be a MainWindow, or
            // these lines throw a NullReferenceException.
            this.Width = (Application.Current.MainWindow as MainWindow).Width * 300 / 1024;
            this.Height = (Application.Current.MainWindow as MainWindow).Height * 246 / 768;
        }

        // Dragging the window
        private void TopBanner_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove must be called while the left mouse button is down, so other buttons are
            // ignored.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left) this.DragMove();
        }

        // Window default handlers
        private void Button_Exit_Click(object sender, System.Windows.RoutedEventArgs e) { this.Close(); }

        // Main Default Button Handlers
        private void Button_Active_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The offline branch never contacts the device, so it goes straight to the redraw and
            // close below.
            if ((Application.Current.MainWindow as MainWindow).OfflineModeFlag) 
                (Application.Current.MainWindow as MainWindow).DefaultRepo('c');
            else if ((Application.Current.MainWindow as MainWindow).RepoSave_device_mode_factory('c'))
            {
                // Both repos are read back so the local copy matches the restored device; with
                // short-circuit evaluation, GetActiveRepo is not called when GetDeviceRepo fails.
                if (!(Application.Current.MainWindow as MainWindow).GetDeviceRepo() || !(Application.Current.MainWindow as MainWindow).GetActiveRepo())
                {
                    // A denied operation is reported as a security error rather than as the fatal
                    // read error.
                    if ((Application.Current.MainWindow as MainWindow).LastOperationError.Contains("error:Operation_Denied"))
                    {
                        (Application.Current.MainWindow as MainWindow).MainWindow_ConfigUpdateFailHandler("Security access denied");
                        // Returning here skips the redraw and leaves this dialog open.
                        return;
                    }
                    (Application.Current.MainWindow as MainWindow).MainWindow_ConfigUpdateFailHandler("FATAL ERROR encountered reading new config data from device.\nPlease perform firmware update and reset device to factory settings.");
                    // As with the denied case, the dialog stays open and the main window is not
                    // redrawn.
                    return;
                }
            }
            else
            {
                // A failed restore request still falls through to the redraw and close, unlike a
                // failed read-back.
                System.Windows.MessageBox.Show("Device communication failure", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            (Application.Current.MainWindow as MainWindow).MainWindowRedraw();
            this.Close();
        }
        private void Button_Preset_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if ((Application.Current.MainWindow as MainWindow).OfflineModeFlag)
                (Application.Current.MainWindow as MainWindow).DefaultRepo('p');
            else if ((Application.Current.MainWindow as MainWindow).RepoSave_device_mode_factory('p'))
            {
                // Unlike the Active and All handlers, only the device repo is read back after a
                // preset restore; the active repo is not re-read.
                if (!(Application.Current.MainWindow as MainWindow).GetDeviceRepo())
                {
                    if ((Application.Current.MainWindow as MainWindow).LastOperationError.Contains("error:Operation_Denied"))
                    {
                        (Application.Current.MainWindow as MainWindow).MainWindow_ConfigUpdateFailHandler("Security access denied");
                        return;
                    }
                    (Application.Current.MainWindow as MainWindow).MainWindow_ConfigUpdateFailHandler("FATAL ERROR encountered reading new config data from device.\nPlease perform firmware update and reset device to factory settings.");
                    // Same early exit as the Active handler: no redraw, dialog stays open.
                    return;
                }
            }
            else
            {
                // A failed restore request still redraws and closes.
                System.Windows.MessageBox.Show("Device communication failure", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            (Application.Current.MainWindow as MainWindow).MainWindowRedraw();
            this.Close();
        }
        private void Button_All_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if ((Application.Current.MainWindow as MainWindow).OfflineModeFlag)
                (Application.Current.MainWindow as MainWindow).DefaultRepo('a');
            else if ((Application.Current.MainWindow as MainWindow).RepoSave_device_mode_factory('a'))
            {
                // Restoring everything re-reads both repos, as in the Active handler.
                if (!(Application.Current.MainWindow as MainWindow).GetDeviceRepo() || !(Application.Current.MainWindow as MainWindow).GetActiveRepo())
                {
                    if ((Application.Current.MainWindow as MainWindow).LastOperationError.Contains("error:Operation_Denied"))
                    {
                        (Application.Current.MainWindow as MainWindow).MainWindow_ConfigUpdateFailHandler("Security access denied");
                        return;
                    }
                    (Application.Current.MainWindow as MainWindow).MainWindow_ConfigUpdateFailHandler("FATAL ERROR encountered reading new config data from device.\nPlease perform firmware update and reset device to factory settings.");
                    return;
                }
            }
            else
            {
                // A failed restore request falls through to the redraw and close.
                System.Windows.MessageBox.Show("Device communication failure", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            (Application.Current.MainWindow as MainWindow).MainWindowRedraw();
            // Closing comes after the redraw, so the main window is already updated when the
            // dialog goes away.
            this.Close();
        }
    }
}
