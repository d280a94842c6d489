using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace DalviVia
{
    public partial class StandbyWindow : Window
    {
        public StandbyWindow()
        {
            InitializeComponent();
            // Same 1024x768 reference scaling as the other dialogs: a main window 768 high gives
            // 330.
            Width = ((MainWindow)App.Current.MainWindow).Width * 900 / 1024;
            Height = ((MainWindow)App.Current.MainWindow).Height * 330 / 768; 
        }

        /// <summary>
        /// Handlers are detached while device values are loaded, so filling the controls is not
        /// sent back to the device as user changes.
        /// </summary>
        public void UpdateFormValues()
        {
            button_standby.Checked -= ToggleButton_standby_IsCheckedChanged;
            button_standby.Unchecked -= ToggleButton_standby_IsCheckedChanged;
            button_enable.Checked -= ToggleButton_enable_IsCheckedChanged;
            button_enable.Unchecked -= ToggleButton_enable_IsCheckedChanged;

            upDown_min.ValueChanged -= UpDown_min_Changed;
            upDown_sec.ValueChanged -= UpDown_sec_Changed;
            upDown_dB.ValueChanged -= UpDown_dB_Changed;

            button_standby.IsChecked = ((MainWindow)App.Current.MainWindow).RepoGet_device_mode_standby();
            button_enable.IsChecked = ((MainWindow)App.Current.MainWindow).RepoGet_device_mode_autostandby();
            int time = ((MainWindow)App.Current.MainWindow).RepoGet_device_mode_autotime();
            upDown_dB.Value = ((MainWindow)App.Current.MainWindow).RepoGet_device_mode_autolevel();
            // The stored delay is in seconds and is split for display: 125 shows as 2 min 5 sec.
            upDown_min.Value = (time / 60);
            upDown_sec.Value = (time % 60);

            // Reattach only after every control is set. Otherwise setting minutes would save a
            // total made from the new minutes and the old seconds.
            button_standby.Checked += ToggleButton_standby_IsCheckedChanged;
            button_standby.Unchecked += ToggleButton_standby_IsCheckedChanged;
            button_enable.Checked += ToggleButton_enable_IsCheckedChanged;
            button_enable.Unchecked += ToggleButton_enable_IsCheckedChanged;

            upDown_min.ValueChanged += UpDown_min_Changed;
            upDown_sec.ValueChanged += UpDown_sec_Changed;
            upDown_dB.ValueChanged += UpDown_dB_Changed;
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left) DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ToggleButton_standby_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable; only true counts as enabled.
            bool standbyEnabled = ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true);
            ((MainWindow)App.Current.MainWindow).RepoSave_device_mode_standby(standbyEnabled);
        }

        private void ToggleButton_enable_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            bool autoStandbyEnabled = ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true);
            ((MainWindow)App.Current.MainWindow).RepoSave_device_mode_autostandby(autoStandbyEnabled);
        }

        // This event needs to be attached to DecimalUpDown, to avoid keyboard focus from being retained upon spinning via buttons. 
        // Keyboard focus would mess with keyboard event detection ("Enter" keyed from the example.)
        private void DecimalUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // This will set the logical focus upon DecimalUpDown, while resetting keyboard focus, at proper order when run at a lower dispatch priority.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as DecimalUpDown).Focus();
            }));
        }

        private void UpDown_min_Changed(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            // Both fields are recombined on every change: 2 min 5 sec saves 125. While either field
            // is cleared nothing is saved.
            if (upDown_min.Value == null || upDown_sec.Value == null) return;
            int totalSec = (int)upDown_min.Value * 60 + (int)upDown_sec.Value;
            ((MainWindow)App.Current.MainWindow).RepoSave_device_mode_autotime(totalSec);
        }

        private void UpDown_sec_Changed(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            if (upDown_min.Value == null || upDown_sec.Value == null) return;
            int totalSec = (int)upDown_min.Value * 60 + (int)upDown_sec.Value;
            ((MainWindow)App.Current.MainWindow).RepoSave_device_mode_autotime(totalSec);
        }

        private void UpDown_dB_Changed(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            // The decimal value is truncated to a whole dB before saving; a cleared field saves nothing.
            if (upDown_dB.Value == null) return;
            ((MainWindow)App.Current.MainWindow).RepoSave_device_mode_autolevel((int)upDown_dB.Value);
        }
    }
}
