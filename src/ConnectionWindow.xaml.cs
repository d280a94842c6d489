/*
 * Finds serial devices through a WMI query, connects to the selected port through the main window,
 * then either opens the main window or runs a firmware update. Loading hides the window and tries
 * to connect automatically when the device's port is recognised. The window is shown again only
 * when that attempt or a later one fails. All device I/O and state live on the application's
 * MainWindow, which each handler reaches through Application.Current.MainWindow. Clicking the port
 * label sends a boot request over a temporary serial port, so a later update can find the device
 * in bootloader mode.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;


namespace DalviVia
{
    /// <summary>
    /// Interaction logic for ConnectionWindow.xaml
    /// </summary>
    public partial class ConnectionWindow : Window
    {
        public ConnectionWindow()
        {
            InitializeComponent();

            // Startup work waits for Loaded, so the XAML controls such as comboBox_comport exist
            // before the port list is filled.
            Loaded += ConnectionWindow_Loaded;
        }

        void ConnectionWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Hiding first keeps the window from showing while the automatic connection is tried.
            // If that connection succeeds, the user only ever sees the main window.
            Hide();

            if (ConnectionWindow_Populate_comboBox_comport())
            {
                ConnectionWindow_TryOpenMainWindow();
            }
            else
            {
                Show();
                Activate();
            }
        }

        /// <summary>
        /// Populates the comboBox_comport with available devices.
        /// </summary>
        /// <returns>true if SPT is found, false otherwise.</returns>
        public bool ConnectionWindow_Populate_comboBox_comport()
        {
            // Stays false unless a port's DeviceID contains the known identifier string. Ports
            // that are listed but don't match never start an automatic connection.
            bool devicePortFound = false;
            comboBox_comport.SelectedItem = -1;
            comboBox_comport.Items.Clear();

            //Search for the RENRELIA's COM ports
            try
            {
                // Lists every Plug and Play entity whose caption contains "(COM", which is how
                // Windows labels serial ports.
                using (var searcher = new ManagementObjectSearcher("root\\cimv2",
                 "SELECT * FROM Win32_PnPEntity WHERE Caption like '%(COM%'"))
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        var property_Caption = queryObj["Caption"].ToString(); //this will be something like "STM32 Virtual ComPort in FS Mode (COM12)"
                        var property_DeviceID = queryObj["DeviceID"].ToString();

                        if (property_Caption != null && property_DeviceID != null)
                        {
                            comboBox_comport.Items.Add(property_Caption);
                            // A matching port becomes the combo box text. If several ports match,
                            // the last one found stays selected.
                            if (property_DeviceID.IndexOf("VID_0483&PID_5740") > -1)
                            {
                                comboBox_comport.Text = property_Caption;
                                devicePortFound = true;
                            }
                        }
                    }

                    //if no device is found, make the top device on the list the default
                    if (comboBox_comport.Text == "")
                    {
                        comboBox_comport.SelectedIndex = 0;
                    }
                }
            }

            //If any issues arose, report the error
            catch
            {
                // Any failure in the query or the loop ends up here, so the method returns
                // whatever it had found before the failure.
                MessageBox.Show("Error encountered while searching for COM ports", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            return devicePortFound;
        }

        /// <summary>
        /// Open the active port
        /// </summary>
        private bool ConnectionWindow_Connect_To_Device()
        {
            bool success = false;
            if (String.IsNullOrEmpty(comboBox_comport.Text))
            {
                MessageBox.Show("No COM Port selected.\n\n• Click the \"Refresh List\" button.\n• Select the COM Port from the drop-down list", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // Pulls the port name out of the caption. For "Serial Device (COM12)" (21
                // characters), idx is 14, the substring starts at 15 and takes 21 - 16 = 5
                // characters, giving "COM12". This drops the closing parenthesis and assumes the
                // caption ends with it.
                int idx = comboBox_comport.Text.IndexOf("(COM");
                string comPort = comboBox_comport.Text.Substring(idx + 1, comboBox_comport.Text.Length - (idx + 2));
                // The main window opens the port and returns an empty or null string on success,
                // or a message to show on failure.
                var errorMessage = ((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(comPort);

                if (String.IsNullOrEmpty(errorMessage))
                {
                    success = true;
                }
                else
                {
                    MessageBox.Show(errorMessage, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }

            return success;
        }

        /// <summary>
        /// Tries to connect, checks that the device's application is running and logs in. Only if
        /// all of these succeed is this window hidden and the main window opened. Every other path,
        /// including a failed login, falls through to show this window again.
        /// </summary>
        private void ConnectionWindow_TryOpenMainWindow()
        {
            if (ConnectionWindow_Connect_To_Device())
            {
                // A false result means the port opened but the application isn't answering, which
                // is treated as bootloader mode. The port is then disconnected so that a firmware
                // update can reopen it.
                if (((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection())
                {
                    // If R is held down when opening the app, requests that the device factory default its security settings.
                    if (Keyboard.IsKeyDown(Key.R))
                        ((MainWindow)Application.Current.MainWindow).FactoryDefaultSecurity();

                    // Open the main window once logged in to the device.
                    if (((MainWindow)Application.Current.MainWindow).LoginToDevice())
                    {
                        // Returning here skips the Show and Activate at the end, which run for
                        // every path that fails.
                        Hide();
                        ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(false);
                        return;
                    }
                }
                else
                {
                    ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                    MessageBox.Show("Device in Bootloader Mode.\nPlease update firmware.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }

            Show();
            Activate();
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left) DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Shutting down the whole application, rather than closing this window, is needed
            // because the main window may still exist while hidden.
            System.Windows.Application.Current.Shutdown();
        }

        private void Button_refreshCOMs_Click(object sender, RoutedEventArgs e)
        {
            ConnectionWindow_Populate_comboBox_comport();
        }

        private void Button_connect_Click(object sender, RoutedEventArgs e)
        {
            ConnectionWindow_TryOpenMainWindow();
        }
        
        /// <summary>
        /// Called by the "offline" button.
        /// Opens the instruments window without communicating with the device.
        /// </summary>
        private void Button_offline_Click(object sender, RoutedEventArgs e)
        {
            // Passing true opens the main window without a device connection. No port is opened
            // first.
            Hide();
            ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(true);
        }

        private void Button_fw_update_Click(object sender, RoutedEventArgs e)
        {
            // Starts true so that a device without a running application, as in bootloader mode,
            // skips the login and still reaches the update.
            bool devLoginSuccess = true;

            //disable buttons while processing firmware
            button_Connect.IsEnabled = false;
            // The buttons stay disabled for the whole update sequence and are enabled again at the
            // end on every path that returns normally.
            button_Offline.IsEnabled = false;
            button_FwUpdate.IsEnabled = false;

            //clear bootloader recover mode flags at the start of the firmware update sequence
            ((MainWindow)Application.Current.MainWindow).bootloaderRecoveryActiveFlag = false;
            ((MainWindow)Application.Current.MainWindow).bootloaderL100RCSelectedFlag = false;

            // If the connection fails, the error has already been shown, and the method goes
            // straight to re-enabling the buttons.
            if (ConnectionWindow_Connect_To_Device())
            {
                // Attempt to log in to the device if its application is running.
                if (((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection())
                    devLoginSuccess = ((MainWindow)Application.Current.MainWindow).LoginToDevice();

                // A failed login leaves the port as it is and skips the update.
                if (devLoginSuccess)
                {                  
                    // Attempt to retrieve device version information, but
                    // continue with bootloader recovery if version retrieval fails.
                    if (((MainWindow)Application.Current.MainWindow).GetDeviceRepo_GetPCBRevVersionForFirmwareUpdate())
                    {
                        // A micro PCB revision of "0" goes straight to the update without reading
                        // the micro version. Any other revision needs that version to be read
                        // first.
                        if (((MainWindow)Application.Current.MainWindow).RepoGet_device_version_pcbrev(MainWindow.PcbRevisionIndex.PcbRevisionIndex_Micro) == "0")
                        {
                            ((MainWindow)Application.Current.MainWindow).UpdateFirmware();
                            ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                        }
                        else if (((MainWindow)Application.Current.MainWindow).GetDeviceRepo_GetMicroVersionForFirmwareUpdate())
                        {
                            ((MainWindow)Application.Current.MainWindow).UpdateFirmware();
                            ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                        }
                        else
                        {
                            // The device stays connected here, because the disconnect only follows
                            // an update.
                            MessageBox.Show("Cannot retrieve device version.\n\n" +
                                            "• Please try again.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                    else
                    {
                        // Flag for Bootloader recovery mode.
                        // Prompt to select the target MCU.
                        MessageBoxResult choice = MessageBox.Show("Bootloader recovery mode detected.\r\n" +
                                        "Is the target MCU an STM32F070?", "Select Target MCU",
                                        MessageBoxButton.YesNo);
                     
                        ((MainWindow)Application.Current.MainWindow).bootloaderRecoveryActiveFlag = true;
                        // The recovery flag is always set on this path. Answering No also selects
                        // the alternative bootloader target, and Yes leaves that flag cleared from
                        // the start of the method.
                        if (choice == MessageBoxResult.No)
                        {
                            ((MainWindow)Application.Current.MainWindow).bootloaderL100RCSelectedFlag = true;
                        }
                        
                        ((MainWindow)Application.Current.MainWindow).UpdateFirmware();
                        ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                    }
                }
            }

            // Runs after every path through the sequence, including failures, so that the user can
            // try again.
            button_Connect.IsEnabled = true;
            button_Offline.IsEnabled = true;
            button_FwUpdate.IsEnabled = true;
        }


        private void Button_connectionHelp_Click(object sender, RoutedEventArgs e)
        {
                // Owner ties the help window to this one, so it stays in front of this window and
                // closes with it. ShowInTaskbar false keeps it off the taskbar.
                var connectionHelpWindow = new ConnectionHelpWindow();
                connectionHelpWindow.ShowInTaskbar = false;
                connectionHelpWindow.Owner = this;
                connectionHelpWindow.Show();
        }

        /// <summary>
        /// Clicking the port label asks the device to enter bootloader mode. It uses the same port
        /// name parsing as the connect path, but opens the port directly instead of going through
        /// MainWindow_ConnectToDevice.
        /// </summary>
        private void label_comport_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (String.IsNullOrEmpty(comboBox_comport.Text))
            {
                MessageBox.Show("No COM Port selected.\n\n• Click the \"Refresh List\" button.\n• Select the COM Port from the drop-down list", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                int idx = comboBox_comport.Text.IndexOf("(COM");

                string comPort = comboBox_comport.Text.Substring(idx + 1, comboBox_comport.Text.Length - (idx + 2));
                string error_string = string.Empty;

                try
                {
                    // Any port the main window already holds is closed first, because the same
                    // port can't be opened twice. Errors are ignored, since the port may be
                    // unopened or missing.
                    try
                    {
                        ((MainWindow)Application.Current.MainWindow).CMD_ComPort.Close();
                    }
                    catch { }

                    ((MainWindow)Application.Current.MainWindow).CMD_ComPort = new SerialPort();
                    ((MainWindow)Application.Current.MainWindow).CMD_ComPort.Handshake = Handshake.None;
                    ((MainWindow)Application.Current.MainWindow).CMD_ComPort.Parity = Parity.None;
                    ((MainWindow)Application.Current.MainWindow).CMD_ComPort.StopBits = StopBits.One;
                    ((MainWindow)Application.Current.MainWindow).CMD_ComPort.BaudRate = 115200;
                    ((MainWindow)Application.Current.MainWindow).CMD_ComPort.ReadTimeout = 500;
                    ((MainWindow)Application.Current.MainWindow).CMD_ComPort.PortName = comPort;
                    ((MainWindow)Application.Current.MainWindow).CMD_ComPort.Open();

                    // Open() throws on failure, so this else branch is only a second check. Most
                    // failures reach the catch block below.
                    if (((MainWindow)Application.Current.MainWindow).CMD_ComPort.IsOpen)
                    {
                        // send "boot" command to force instrument to bootoader mode
                        ((MainWindow)Application.Current.MainWindow).CMD_ComPort.Write("boot\r\n");
                        // The command is sent three times with short pauses, 10 ms and then 20 ms,
                        // and the port is closed right after. The main window is left without an
                        // open port.
                        Thread.Sleep(10);
                        ((MainWindow)Application.Current.MainWindow).CMD_ComPort.Write("boot\r\n");
                        Thread.Sleep(20);
                        ((MainWindow)Application.Current.MainWindow).CMD_ComPort.Write("boot\r\n");
                        ((MainWindow)Application.Current.MainWindow).CMD_ComPort.Close();
                    }
                    else
                    {
                        {
                            error_string = "Failed to open COM port.\n\n• Check if another application is using the COM port\n• Check your Device Manager COM port settings\n• Restart Windows";
                            MessageBox.Show(error_string, "Note", MessageBoxButton.OK);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message is matched by text: a port that no longer exists gets
                    // power-cycle advice, and any other error shows the exception message with
                    // general port advice.
                    if (ex.Message.Contains("does not exist"))
                    {
                        error_string = "Failed to open COM port.\n\n• Power device off\n• Wait 2 seconds\n• Power device on";
                    }
                    else
                    {
                        error_string = "Failed to open COM port:\n" + ex.Message + "\n\n• Check if another application is using the COM port\n• Check your Device Manager COM port settings\n• Restart Windows";
                    }
                    MessageBox.Show(error_string, "Note", MessageBoxButton.OK);
                }
            }
        }
    }
}
