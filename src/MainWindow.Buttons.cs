/*
 * Wires the main window's buttons, menu bar and input controls to the device configuration
 * repository and to the secondary windows. Most menu handlers first close open child dialogs of
 * the listed types, then run their action, so no dialog keeps showing values from before a save,
 * load, firmware update or admin change. The handlers for the About, Standby, Developer, Admin,
 * Restore Defaults and name-change windows share one pattern: each keeps its window in a field and
 * reuses it while loaded, otherwise builds a new one. The name-change windows receive a delegate
 * that they call back with the edited name. Volume edits pass from the up-down box to the slider
 * and then to the repository, with the slider handler detached so the two controls do not feed
 * each other in a loop.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Media;
using Microsoft.Win32;

namespace DalviVia
{
    public partial class MainWindow : System.Windows.Window
    //----------------------------
    {
        /// <summary>
        /// Detaches every handler the panel and device controls use for user edits, so the controls
        /// can be set from code without running those handlers. For example, the shown up-down
        /// volume handler saves to the repository whenever its value changes. Removing a handler
        /// that is not attached does nothing, so calling this twice is harmless. Any code that
        /// calls this must re-attach the handlers afterwards, or the matching controls stop
        /// reacting to the user.
        /// </summary>
        private void MainWindowRemoveEventHandlers()
        {
            // The preset combo box has three handlers, for selection, opening and closing, and all
            // three must be removed.
            comboBox_preset_action.SelectionChanged -= ComboBox_preset_action_SelectionChanged;
            comboBox_preset_action.DropDownClosed -= ComboBox_preset_action_DropDownClosed;
            comboBox_preset_action.DropDownOpened -= ComboBox_preset_action_DropDownOpened;

            // The device-name text box opens its editor on mouse down rather than on focus or text
            // change, because the name is edited in a separate window.
            textBox_DeviceName.PreviewMouseDown -= Button_device_name_changed;

            // Input 5 is chosen through its own combo box, while inputs 1 to 4 have name buttons.
            comboBox_device_selection.SelectionChanged -= ComboBox_device_selection_SelectionChanged;
            comboBox_in5_selection.SelectionChanged -= ComboBox_in5_selection_SelectionChanged;

            // Input name buttons 1 to 4 react on PreviewMouseDown, the same event they are
            // attached to.
            button_in1.PreviewMouseDown -= Button_in1_name_Clicked;
            button_in2.PreviewMouseDown -= Button_in2_name_Clicked;
            button_in3.PreviewMouseDown -= Button_in3_name_Clicked;
            button_in4.PreviewMouseDown -= Button_in4_name_Clicked;

            // Each input has a slider and an up-down box for its volume, and both must be
            // detached, since each one sets the other.
            slider_vol_in1.ValueChanged -= Slider_vol_in1_ValueChanged;
            slider_vol_in2.ValueChanged -= Slider_vol_in2_ValueChanged;
            slider_vol_in3.ValueChanged -= Slider_vol_in3_ValueChanged;
            slider_vol_in4.ValueChanged -= Slider_vol_in4_ValueChanged;
            slider_vol_in5.ValueChanged -= Slider_vol_in5_ValueChanged;

            // Up-down boxes for inputs 1 to 5, the partners of the sliders above.
            UpDown_vol_in1.ValueChanged -= UpDown_vol_in1_ValueChanged;
            UpDown_vol_in2.ValueChanged -= UpDown_vol_in2_ValueChanged;
            UpDown_vol_in3.ValueChanged -= UpDown_vol_in3_ValueChanged;
            UpDown_vol_in4.ValueChanged -= UpDown_vol_in4_ValueChanged;
            UpDown_vol_in5.ValueChanged -= UpDown_vol_in5_ValueChanged;

            // The outputs have four channels, each with a name button, a slider and an up-down
            // box.
            button_out1.PreviewMouseDown -= Button_out1_name_Clicked;
            button_out2.PreviewMouseDown -= Button_out2_name_Clicked;
            button_out3.PreviewMouseDown -= Button_out3_name_Clicked;
            button_out4.PreviewMouseDown -= Button_out4_name_Clicked;

            // Output volume sliders 1 to 4, the partners of the output up-down boxes below.
            slider_vol_out1.ValueChanged -= Slider_vol_out1_ValueChanged;
            slider_vol_out2.ValueChanged -= Slider_vol_out2_ValueChanged;
            slider_vol_out3.ValueChanged -= Slider_vol_out3_ValueChanged;
            slider_vol_out4.ValueChanged -= Slider_vol_out4_ValueChanged;

            UpDown_vol_out1.ValueChanged -= UpDown_vol_out1_ValueChanged;
            UpDown_vol_out2.ValueChanged -= UpDown_vol_out2_ValueChanged;
            UpDown_vol_out3.ValueChanged -= UpDown_vol_out3_ValueChanged;
            UpDown_vol_out4.ValueChanged -= UpDown_vol_out4_ValueChanged;

            // The mix matrix has 20 radio buttons, 4 outputs by 5 inputs, and all of them share
            // one Checked handler. Only Checked is detached, because unchecking a radio button in
            // a group raises no event handled here.
            radioButton_mix_out1_in1.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out1_in2.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out1_in3.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out1_in4.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out1_in5.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out2_in1.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out2_in2.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out2_in3.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out2_in4.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out2_in5.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out3_in1.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out3_in2.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out3_in3.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out3_in4.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out3_in5.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out4_in1.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out4_in2.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out4_in3.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out4_in4.Checked -= MixRadioSelectionChanged;
            radioButton_mix_out4_in5.Checked -= MixRadioSelectionChanged;

            // Each output has a Hi/Lo type pair, 8 radio buttons in all, again sharing a single
            // handler.
            radioButton_out1_typeHi.Checked -= OutRadioSelectionChanged;
            radioButton_out1_typeLo.Checked -= OutRadioSelectionChanged;
            radioButton_out2_typeHi.Checked -= OutRadioSelectionChanged;
            radioButton_out2_typeLo.Checked -= OutRadioSelectionChanged;
            radioButton_out3_typeHi.Checked -= OutRadioSelectionChanged;
            radioButton_out3_typeLo.Checked -= OutRadioSelectionChanged;
            radioButton_out4_typeHi.Checked -= OutRadioSelectionChanged;
            radioButton_out4_typeLo.Checked -= OutRadioSelectionChanged;
        }

        //--Window movement functions--
        private void TopBanner_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        //------------------------------------------------------------------------------------------
        {
            // DragMove is valid only while the left mouse button is down, so other buttons are
            // ignored.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left) DragMove();
        }

        /// <summary>
        /// Closes the main window. Whether the application then exits depends on its shutdown
        /// settings, which are not set here.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        //--------------------------------------------------------------
        {
            Close();
        }

        /// <summary>
        /// Minimizes the main window without closing it, so its sub-windows and state stay as they
        /// are.
        /// </summary>
        private void Button_Minimize_Click(object sender, RoutedEventArgs e)
        //------------------------------------------------------------------
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Resizes the window to 1024x768, or a smaller 4:3 size that fits the working area of the
        /// monitor the window is on, then centres it on that monitor.
        /// </summary>
        private void Button_Restore_Click(object sender, RoutedEventArgs e)
        //-----------------------------------------------------------------
        {
            System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;

            // The monitor is found from the window's native handle, so on a multi-monitor setup
            // the window is resized on its current screen rather than the primary one.
            var helper = new System.Windows.Interop.WindowInteropHelper(System.Windows.Window.GetWindow(this));
            System.Windows.Forms.Screen currentScreen = System.Windows.Forms.Screen.FromHandle(helper.Handle);
            // Writes diagnostic lines to the console only; they have no effect on the window.
            Console.WriteLine("Current monitor is " + currentScreen.DeviceName);
            Console.WriteLine("Current monitor width = " + currentScreen.WorkingArea.Width.ToString());
            Console.WriteLine("Current monitor height = " + currentScreen.WorkingArea.Height.ToString());

            // WorkingArea leaves out the taskbar, so the fitted window does not sit under it.
            int screenWidth = currentScreen.WorkingArea.Width;
            int screenHeight = currentScreen.WorkingArea.Height;

            // Width is checked first, so when both dimensions are below 1024x768, only the width
            // sets the size. For example, an 800 px wide area gives 800 by 800*768/1024 = 600.
            if (screenWidth < 1024)
            {
                this.Width = screenWidth;
                this.Height = screenWidth * 768 / 1024;
            }
            else if (screenHeight < 768)
            {
                // A wide but short area, such as 1280x720, gives 720*1024/768 = 960 by 720.
                // Integer arithmetic truncates any fraction.
                this.Width = screenHeight * 1024 / 768;
                this.Height = screenHeight;
            }
            else
            {
                // Areas of at least 1024x768 get the fixed 1024x768 size.
                this.Width = 1024;
                this.Height = 768;
            }
            // Centring adds WorkingArea.Top and Left, because monitors other than the primary have
            // non-zero origins. For the 1280x720 case: Top = 360 - 360 + top, and Left = 640 - 480
            // + left = 160 + left.
            this.Top = screenHeight / 2 - this.Height / 2 + currentScreen.WorkingArea.Top;
            this.Left = screenWidth / 2 - this.Width / 2 + currentScreen.WorkingArea.Left;
        }



        //--Menubar click functions--
        private void Button_Connect_Click(object sender, RoutedEventArgs e)
        //-----------------------------------------------------------------
        {
            // When online, the current connection's helpers are shut down before the connection
            // window reopens. When offline, the user is instead offered a save, since connecting
            // replaces the offline configuration.
            if (OfflineModeFlag == false)
            {
                MainWindow_CloseSubFunctions();
            }
            else
            {
                MessageBoxResult result = MessageBox.Show("Your current offline configuration will be\noverwritten when connecting to a unit.\nSaved configurations can be loaded when Online.\n\nDo you want to save your current offline configuration?",
                                   "Warning",
                                   MessageBoxButton.YesNo,
                                   MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    // Raising the Click event runs Button_SaveConfig_Click at once, so the save
                    // dialog ends before the connection window appears.
                    button_SaveConfig.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                }
            }

            // The main window is hidden, not closed, so it can be shown again after a connection
            // is made.
            Application.Current.MainWindow.Hide();
            // The serial port list is rebuilt on each showing, so ports plugged in since the last
            // time appear.
            ConnectionSubWindow.ConnectionWindow_Populate_comboBox_comport();
            ConnectionSubWindow.Show();
            ConnectionSubWindow.Activate();
        }

        private void Button_Manual_Click(object sender, RoutedEventArgs e)
        //----------------------------------------------------------------
        {
            // Opens the product manual through Process.Start, which hands the address to the
            // default handler.
            System.Diagnostics.Process.Start("http://docs.vendor.example/website/Power%20Amplifiers/RENRELIA-Series-Manual.pdf");
        }

        private void Button_Website_Click(object sender, RoutedEventArgs e)
        //----------------------------------------------------------------
        {
            // Opens the vendor website the same way as the manual button.
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        private void Button_About_Click(object sender, RoutedEventArgs e)
        //---------------------------------------------------------------
        {
            // A window that has been closed reports IsLoaded as false and cannot be shown again,
            // so a new instance is built. A loaded one is only brought to the front.
            if (AboutSubWindow == null || !AboutSubWindow.IsLoaded)
            {
                AboutSubWindow = new AboutWindow();
                AboutSubWindow.ShowInTaskbar = false;
                // Setting the main window as Owner keeps the About window above it and makes it
                // minimize with it.
                AboutSubWindow.Owner = Application.Current.MainWindow;
                // The form values are filled before Show, so the window never appears with empty
                // fields.
                AboutSubWindow.UpdateFormValues();
                AboutSubWindow.Show();
            }
            else AboutSubWindow.Activate();
        }

        private void Button_Developer_Click(object sender, RoutedEventArgs e)
        //--------------------------------------------------------------------
        {
            // Same reuse pattern as About, but no form values are loaded before showing.
            if (DeveloperSubWindow == null || !DeveloperSubWindow.IsLoaded)
            {
                DeveloperSubWindow = new DeveloperWindow();
                DeveloperSubWindow.ShowInTaskbar = false;
                DeveloperSubWindow.Owner = Application.Current.MainWindow;
                DeveloperSubWindow.Show();
            }
            else DeveloperSubWindow.Activate();
        }

        private void Button_FirmwareUpdate_Click(object sender, RoutedEventArgs e)
        //------------------------------------------------------------------------
        {
            // All seven child window types are closed before a firmware update, because their
            // values may no longer match the device afterwards.
            foreach (OutputCompressorWindow childWindow in Application.Current.Windows.OfType<OutputCompressorWindow>())
            {
                childWindow.Close();
            }
            foreach (OutputFilterWindow childWindow in Application.Current.Windows.OfType<OutputFilterWindow>())
            {
                childWindow.Close();
            }
            foreach (NameChangeWindow childWindow in Application.Current.Windows.OfType<NameChangeWindow>())
            {
                childWindow.Close();
            }
            foreach (RestoreDefaultsConfirmationWindow childWindow in Application.Current.Windows.OfType<RestoreDefaultsConfirmationWindow>())
            {
                childWindow.Close();
            }
            foreach (StandbyWindow childWindow in Application.Current.Windows.OfType<StandbyWindow>())
            {
                childWindow.Close();
            }
            foreach (AdminWindow childWindow in Application.Current.Windows.OfType<AdminWindow>())
            {
                childWindow.Close();
            }
            foreach (AboutWindow childWindow in Application.Current.Windows.OfType<AboutWindow>())
            {
                childWindow.Close();
            }

            // The updater is stopped before flashing, so it does not talk to the device during the
            // update.
            StopUpdater();

            // If the update succeeds, both the device and active configurations are read again and
            // the window is redrawn. StartUpdater is called only on this path.
            if (UpdateFirmware())
            {
                if (GetDeviceRepo() && GetActiveRepo())
                {
                    MainWindowRedraw();
                    StartUpdater();
                }
                else
                {
                    // LastOperationError is searched for the denial marker, so a security refusal
                    // gets its own message, separate from a general read failure.
                    if (LastOperationError.Contains("error:Operation_Denied"))
                    {
                        MainWindow_ConfigUpdateFailHandler("Security access denied");
                    }
                    else
                    {
                        MainWindow_ConfigUpdateFailHandler("Error encountered reading device config data from device");
                    }
                }
            }
            else
            {
                // A failed update goes through the Connect button's handler, which shuts down the
                // connection helpers (or, offline, offers a save) and shows the connection window
                // again.
                button_connect.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
        }

        /// <summary>
        /// Closes the open child windows, then writes the configuration to the file the user picks.
        /// Nothing is written if the dialog is cancelled.
        /// </summary>
        private void Button_SaveConfig_Click(object sender, RoutedEventArgs e)
        //------------------------------------------------------------------------------------
        {
            foreach (OutputCompressorWindow childWindow in Application.Current.Windows.OfType<OutputCompressorWindow>())
            {
                childWindow.Close();
            }
            foreach (OutputFilterWindow childWindow in Application.Current.Windows.OfType<OutputFilterWindow>())
            {
                childWindow.Close();
            }
            foreach (NameChangeWindow childWindow in Application.Current.Windows.OfType<NameChangeWindow>())
            {
                childWindow.Close();
            }
            foreach (RestoreDefaultsConfirmationWindow childWindow in Application.Current.Windows.OfType<RestoreDefaultsConfirmationWindow>())
            {
                childWindow.Close();
            }
            foreach (StandbyWindow childWindow in Application.Current.Windows.OfType<StandbyWindow>())
            {
                childWindow.Close();
            }
            foreach (AdminWindow childWindow in Application.Current.Windows.OfType<AdminWindow>())
            {
                childWindow.Close();
            }
            foreach (AboutWindow childWindow in Application.Current.Windows.OfType<AboutWindow>())
            {
                childWindow.Close();
            }

            // The filter lists *.txt first, and FilterIndex is 1-based, so text files are the
            // default choice.
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Title = "Save configuration file";
            // An empty InitialDirectory leaves the start folder to the dialog's own default.
            dlg.InitialDirectory = @"";
            dlg.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 1;
            // CheckFileExists is false so a new file name can be typed. CheckPathExists still
            // requires an existing folder.
            dlg.CheckFileExists = false;
            dlg.CheckPathExists = true;

            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as cancel.
            if (dlg.ShowDialog() == true)
            {
                SaveConfigFile(dlg.FileName);
            }
        }

        /// <summary>
        /// Closes the open child windows, then loads the configuration from the file the user
        /// picks. The open dialog keeps its default check that the file exists.
        /// </summary>
        private void Button_LoadConfig_Click(object sender, RoutedEventArgs e)
        //------------------------------------------------------------------------------------
        {
            foreach (OutputCompressorWindow childWindow in Application.Current.Windows.OfType<OutputCompressorWindow>())
            {
                childWindow.Close();
            }
            foreach (OutputFilterWindow childWindow in Application.Current.Windows.OfType<OutputFilterWindow>())
            {
                childWindow.Close();
            }
            foreach (NameChangeWindow childWindow in Application.Current.Windows.OfType<NameChangeWindow>())
            {
                childWindow.Close();
            }
            foreach (RestoreDefaultsConfirmationWindow childWindow in Application.Current.Windows.OfType<RestoreDefaultsConfirmationWindow>())
            {
                childWindow.Close();
            }
            foreach (StandbyWindow childWindow in Application.Current.Windows.OfType<StandbyWindow>())
            {
                childWindow.Close();
            }
            foreach (AdminWindow childWindow in Application.Current.Windows.OfType<AdminWindow>())
            {
                childWindow.Close();
            }
            foreach (AboutWindow childWindow in Application.Current.Windows.OfType<AboutWindow>())
            {
                childWindow.Close();
            }

            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Title = "Load configuration file";
            openFileDialog.InitialDirectory = @"";
            openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            if (openFileDialog.ShowDialog() == true)
            {
                LoadConfigFile(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// The admin window is not closed in the loop here, since it is the one being opened. The
        /// other six child types are closed.
        /// </summary>
        private void Button_Admin_Click(object sender, RoutedEventArgs e)
        //------------------------------------------------------------------------------------
        {
            foreach (OutputCompressorWindow childWindow in Application.Current.Windows.OfType<OutputCompressorWindow>())
            {
                childWindow.Close();
            }
            foreach (OutputFilterWindow childWindow in Application.Current.Windows.OfType<OutputFilterWindow>())
            {
                childWindow.Close();
            }
            foreach (NameChangeWindow childWindow in Application.Current.Windows.OfType<NameChangeWindow>())
            {
                childWindow.Close();
            }
            foreach (RestoreDefaultsConfirmationWindow childWindow in Application.Current.Windows.OfType<RestoreDefaultsConfirmationWindow>())
            {
                childWindow.Close();
            }
            foreach (StandbyWindow childWindow in Application.Current.Windows.OfType<StandbyWindow>())
            {
                childWindow.Close();
            }
            foreach (AboutWindow childWindow in Application.Current.Windows.OfType<AboutWindow>())
            {
                childWindow.Close();
            }

            // Same reuse test as the other windows. Here, though, the window is shown with
            // ShowDialog and no Owner is set.
            if (AdminSubWindow == null || !AdminSubWindow.IsLoaded)
            {
                AdminSubWindow = new AdminWindow();
                AdminSubWindow.ShowInTaskbar = false;
                AdminSubWindow.TitleText = "Secure Access Admin";
                // The window starts from the repository's security settings: the enable flag, the
                // user1 name and password, and the timeout in seconds.
                AdminSubWindow.UserEnabledFlag = RepoGet_device_security_enable();
                AdminSubWindow.Username = RepoGet_device_security_user1_name();
                AdminSubWindow.Password = RepoGet_device_security_user1_password();
                AdminSubWindow.Timeout_s = RepoGet_device_security_user1_timeout();
                // Two callbacks are handed over: one saves user settings and one performs a login.
                // The admin window decides when to call each.
                AdminSubWindow.performUserUpdate = RepoSave_device_security;
                AdminSubWindow.performLogin = RepoSave_device_security_login;

                AdminSubWindow.UpdateFormValues();
                AdminSubWindow.ShowDialog();
            }
            else AdminSubWindow.Activate();
        }

        /// <summary>
        /// Closes every child type except the confirmation window itself, then shows that window or
        /// brings it to the front.
        /// </summary>
        private void Button_RestoreDefaults_Click(object sender, RoutedEventArgs e)
        //-------------------------------------------------------------------------
        {
            foreach (OutputCompressorWindow childWindow in Application.Current.Windows.OfType<OutputCompressorWindow>())
            {
                childWindow.Close();
            }
            foreach (OutputFilterWindow childWindow in Application.Current.Windows.OfType<OutputFilterWindow>())
            {
                childWindow.Close();
            }
            foreach (NameChangeWindow childWindow in Application.Current.Windows.OfType<NameChangeWindow>())
            {
                childWindow.Close();
            }
            foreach (StandbyWindow childWindow in Application.Current.Windows.OfType<StandbyWindow>())
            {
                childWindow.Close();
            }
            foreach (AdminWindow childWindow in Application.Current.Windows.OfType<AdminWindow>())
            {
                childWindow.Close();
            }
            foreach (AboutWindow childWindow in Application.Current.Windows.OfType<AboutWindow>())
            {
                childWindow.Close();
            }

            if (RestoreDefaultsConfirmationWindow == null || !RestoreDefaultsConfirmationWindow.IsLoaded)
            {
                RestoreDefaultsConfirmationWindow = new RestoreDefaultsConfirmationWindow();
                RestoreDefaultsConfirmationWindow.ShowInTaskbar = false;
                RestoreDefaultsConfirmationWindow.Owner = Application.Current.MainWindow;
                RestoreDefaultsConfirmationWindow.Show();
            }
            else RestoreDefaultsConfirmationWindow.Activate();
        }

        /// <summary>
        /// Unlike the other menu actions, this one closes no child windows before showing the
        /// standby window.
        /// </summary>
        private void Button_Standby_Click(object sender, System.Windows.RoutedEventArgs e)
        //---------------------------------------------------------------------------------
        {
            if (StandbySubWindow == null || !StandbySubWindow.IsLoaded)
            {
                StandbySubWindow = new StandbyWindow();
                StandbySubWindow.ShowInTaskbar = false;
                StandbySubWindow.Owner = Application.Current.MainWindow;
                // The form values are loaded before Show, as in the About window.
                StandbySubWindow.UpdateFormValues();
                StandbySubWindow.Show();
            }
            else StandbySubWindow.Activate();
        }

        //--Device Tab button functions--
        private void Button_device_name_changed(object sender, System.Windows.RoutedEventArgs e)
        //--------------------------------------------------------------------------------------
        {
            // The device name editor uses the same reuse test as the other windows. Its index 0 is
            // passed to UpdateFormValues.
            if (DeviceNameChangeWindow == null || !DeviceNameChangeWindow.IsLoaded)
            {
                DeviceNameChangeWindow = new NameChangeWindow();
                DeviceNameChangeWindow.ShowInTaskbar = false;
                DeviceNameChangeWindow.Owner = Application.Current.MainWindow;
                DeviceNameChangeWindow.TitleText = "Device name change";
                // The editor starts from the name stored in the device configuration, not from the
                // text box contents.
                DeviceNameChangeWindow.NameText = RepoGet_device_config_name();
                // The editor calls back UpdateTextBox_device_name with the new name. That method,
                // not this one, updates the repository and the text box.
                DeviceNameChangeWindow.performNameUpdate = UpdateTextBox_device_name;
                DeviceNameChangeWindow.UpdateFormValues(0);
                DeviceNameChangeWindow.Show();
            }
            else DeviceNameChangeWindow.Activate();
        }

        //--Panel Tab input button functions--
        private void Button_in1_name_Clicked(object sender, RoutedEventArgs e)
        //--------------------------------------------------------------------
        {
            // Each input has its own window field, so editors for different inputs can be open at
            // once, while a second click on the same input reuses its editor.
            if (In1NameChangeWindow == null || !In1NameChangeWindow.IsLoaded)
            {
                In1NameChangeWindow = new NameChangeWindow();
                In1NameChangeWindow.ShowInTaskbar = false;
                In1NameChangeWindow.Owner = Application.Current.MainWindow;
                In1NameChangeWindow.TitleText = "Input1 name change";
                In1NameChangeWindow.NameText = RepoGet_active_inX_name(INPUT_IN1);
                // All four input editors share UpdateButton_inX_name and are told apart by the
                // index passed to UpdateFormValues.
                In1NameChangeWindow.performNameUpdate = UpdateButton_inX_name;
                In1NameChangeWindow.UpdateFormValues(INPUT_IN1);
                In1NameChangeWindow.Show();
            }
            else In1NameChangeWindow.Activate();
        }

        /// <summary>
        /// Same as the input 1 handler, but for INPUT_IN2, with its own window field.
        /// </summary>
        private void Button_in2_name_Clicked(object sender, RoutedEventArgs e)
        //---------------------------------------------------------------------
        {
            if (In2NameChangeWindow == null || !In2NameChangeWindow.IsLoaded)
            {
                In2NameChangeWindow = new NameChangeWindow();
                In2NameChangeWindow.ShowInTaskbar = false;
                In2NameChangeWindow.Owner = Application.Current.MainWindow;
                In2NameChangeWindow.TitleText = "Input2 name change";
                In2NameChangeWindow.NameText = RepoGet_active_inX_name(INPUT_IN2);
                In2NameChangeWindow.performNameUpdate = UpdateButton_inX_name;
                In2NameChangeWindow.UpdateFormValues(INPUT_IN2);
                In2NameChangeWindow.Show();
            }
            else In2NameChangeWindow.Activate();
        }

        /// <summary>
        /// Same as the input 1 handler, but for INPUT_IN3.
        /// </summary>
        private void Button_in3_name_Clicked(object sender, RoutedEventArgs e)
        //---------------------------------------------------------------------
        {
            if (In3NameChangeWindow == null || !In3NameChangeWindow.IsLoaded)
            {
                In3NameChangeWindow = new NameChangeWindow();
                In3NameChangeWindow.ShowInTaskbar = false;
                In3NameChangeWindow.Owner = Application.Current.MainWindow;
                In3NameChangeWindow.TitleText = "Input3 name change";
                In3NameChangeWindow.NameText = RepoGet_active_inX_name(INPUT_IN3);
                In3NameChangeWindow.performNameUpdate = UpdateButton_inX_name;
                In3NameChangeWindow.UpdateFormValues(INPUT_IN3);
                In3NameChangeWindow.Show();
            }
            else In3NameChangeWindow.Activate();
        }

        /// <summary>
        /// Same as the input 1 handler, but for INPUT_IN4.
        /// </summary>
        private void Button_in4_name_Clicked(object sender, RoutedEventArgs e)
        //--------------------------
        {
            if (In4NameChangeWindow == null || !In4NameChangeWindow.IsLoaded)
            {
                In4NameChangeWindow = new NameChangeWindow();
                In4NameChangeWindow.ShowInTaskbar = false;
                In4NameChangeWindow.Owner = Application.Current.MainWindow;
                In4NameChangeWindow.TitleText = "Input4 name change";
                In4NameChangeWindow.NameText = RepoGet_active_inX_name(INPUT_IN4);
                In4NameChangeWindow.performNameUpdate = UpdateButton_inX_name;
                In4NameChangeWindow.UpdateFormValues(INPUT_IN4);
                In4NameChangeWindow.Show();
            }
            else In4NameChangeWindow.Activate();
        }

        //--Panel Tab output button functions--
        private void Button_out1_name_Clicked(object sender, RoutedEventArgs e)
        //---------------------------------------------------------------------
        {
            // The output editors pass plain indices 0 to 3 to both the repository getter and
            // UpdateFormValues, where the input editors pass INPUT_ constants.
            if (Out1NameChangeWindow == null || !Out1NameChangeWindow.IsLoaded)
            {
                Out1NameChangeWindow = new NameChangeWindow();
                Out1NameChangeWindow.ShowInTaskbar = false;
                Out1NameChangeWindow.Owner = Application.Current.MainWindow;
                Out1NameChangeWindow.TitleText = "Output1 name change";
                // Output 1 uses index 0 throughout.
                Out1NameChangeWindow.NameText = RepoGet_active_outX_name(0);
                Out1NameChangeWindow.performNameUpdate = UpdateButton_outX_name;
                Out1NameChangeWindow.UpdateFormValues(0);
                Out1NameChangeWindow.Show();
            }
            else Out1NameChangeWindow.Activate();
        }

        /// <summary>
        /// Output 2 uses index 1, with its own window field.
        /// </summary>
        private void Button_out2_name_Clicked(object sender, RoutedEventArgs e)
        //---------------------------------------------------------------------
        {
            if (Out2NameChangeWindow == null || !Out2NameChangeWindow.IsLoaded)
            {
                Out2NameChangeWindow = new NameChangeWindow();
                Out2NameChangeWindow.ShowInTaskbar = false;
                Out2NameChangeWindow.Owner = Application.Current.MainWindow;
                Out2NameChangeWindow.TitleText = "Output2 name change";
                Out2NameChangeWindow.NameText = RepoGet_active_outX_name(1);
                Out2NameChangeWindow.performNameUpdate = UpdateButton_outX_name;
                Out2NameChangeWindow.UpdateFormValues(1);
                Out2NameChangeWindow.Show();
            }
            else Out2NameChangeWindow.Activate();
        }

        /// <summary>
        /// Output 3 uses index 2.
        /// </summary>
        private void Button_out3_name_Clicked(object sender, RoutedEventArgs e)
        //---------------------------------------------------------------------
        {
            if (Out3NameChangeWindow == null || !Out3NameChangeWindow.IsLoaded)
            {
                Out3NameChangeWindow = new NameChangeWindow();
                Out3NameChangeWindow.ShowInTaskbar = false;
                Out3NameChangeWindow.Owner = Application.Current.MainWindow;
                Out3NameChangeWindow.TitleText = "Output3 name change";
                Out3NameChangeWindow.NameText = RepoGet_active_outX_name(2);
                Out3NameChangeWindow.performNameUpdate = UpdateButton_outX_name;
                Out3NameChangeWindow.UpdateFormValues(2);
                Out3NameChangeWindow.Show();
            }
            else Out3NameChangeWindow.Activate();
        }

        /// <summary>
        /// Output 4 uses index 3.
        /// </summary>
        private void Button_out4_name_Clicked(object sender, RoutedEventArgs e)
        //--------------------------
        {
            if (Out4NameChangeWindow == null || !Out4NameChangeWindow.IsLoaded)
            {
                Out4NameChangeWindow = new NameChangeWindow();
                Out4NameChangeWindow.ShowInTaskbar = false;
                Out4NameChangeWindow.Owner = Application.Current.MainWindow;
                Out4NameChangeWindow.TitleText = "Output4 name change";
                Out4NameChangeWindow.NameText = RepoGet_active_outX_name(3);
                Out4NameChangeWindow.performNameUpdate = UpdateButton_outX_name;
                Out4NameChangeWindow.UpdateFormValues(3);
                Out4NameChangeWindow.Show();
            }
            else Out4NameChangeWindow.Activate();
        }

        //--Panel Tab knob/slider functions--
        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        //------------------------------------------------------------------------------
        {
            // The focus change is queued at Background priority, so it runs after the spin has
            // been processed, not in the middle of it.
            Application.Current.Dispatcher.BeginInvoke(
            DispatcherPriority.Background,
            new Action(() =>
            {
                // Keyboard focus is cleared and then handed back to the spun control, so focus
                // leaves the control once and returns. This assumes the sender is a DoubleUpDown.
                System.Windows.Input.Keyboard.ClearFocus();
                (sender as Xceed.Wpf.Toolkit.DoubleUpDown).Focus();
            }));
        }

        private void UpDown_vol_in1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        //-----------------------------------------------------------------------------------------------
        {
            // The slider handler is detached while the slider is set from here, so this change
            // does not bounce back into Slider_vol_in1_ValueChanged and set this box again. It
            // must be re-attached afterwards, or slider drags would stop being handled.
            // Value is a nullable double; a cleared box changes nothing and is refilled from the
            // repository by the next update.
            if (UpDown_vol_in1.Value == null) return;
            this.slider_vol_in1.ValueChanged -= Slider_vol_in1_ValueChanged;
            // After the null check, .Value.Value reads the double held in the nullable.
            this.slider_vol_in1.Value = UpDown_vol_in1.Value.Value;
            this.slider_vol_in1.ValueChanged += Slider_vol_in1_ValueChanged;

            // The value is narrowed to float for the repository. If saving fails, an error box is
            // shown, but the slider has already been moved to the new value.
            if (!RepoSave_active_inX_vol(INPUT_IN1, (float)UpDown_vol_in1.Value)) MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
        }

    }
}
