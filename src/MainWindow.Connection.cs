/*
 * Runs the serial command link between the main window and the device: opening and probing a COM
 * port, sending one-line text commands and reading one-line replies, logging in, resetting
 * security settings, tearing everything down, and writing the whole configuration to a text file.
 * Connecting goes through MainWindow_ConnectToDevice, which builds a new SerialPort and probes it
 * with TestDeviceConnection; MainWindow_Opening then reads the repositories and starts the
 * updater, or hands off to a failure handler. Both failure handlers set OfflineModeFlag, call
 * MainWindow_CloseSubFunctions and show the connection window again. CMD_ComPort, OfflineModeFlag,
 * LastOperationError, ActiveRepo and PresetRepo are shared by all of these. Each raw exchange
 * discards both port buffers before writing, so that a reply is not mixed with stale bytes from an
 * earlier exchange.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Called after the connection step. Offline, or with no open port, it only redraws and
        /// shows the window with whatever the repositories hold. Online, both the device read and
        /// the active-repository read must succeed before the updater starts and the window is
        /// shown. If either fails, control passes to MainWindow_ConfigUpdateFailHandler, and this
        /// method does not show the window.
        /// </summary>
        public void MainWindow_Opening(bool offlineModeFlag)
        {
            PrintToDeveloperWindowEnabledFlag = true;
            OfflineModeFlag = offlineModeFlag;
            DefaultRepo('a');                                               // Reset all registry data values

            // The null test comes first so that the short-circuit never reads IsOpen on a port
            // that was never created.
            if (!OfflineModeFlag && CMD_ComPort != null && CMD_ComPort.IsOpen)
            {
                // Get the active repository from the device
                if (GetDeviceRepo() && GetActiveRepo())
                {
                    // Set only on the successful online path; the failure and offline paths leave
                    // it unchanged.
                    PerformVersionCheckFlag = true;

                    // Start refreshing data
                    StartUpdater();

                    // Initialise graphics with the data from the device
                    MainWindowRedraw();

                    // Show the app
                    this.Show();
                    this.Activate();
                }
                else
                {
                    // LastOperationError is filled by the failed read. A denial token gets its own
                    // short message instead of the version-mismatch text below.
                    if (LastOperationError.Contains("error:Operation_Denied"))
                    {
                        MainWindow_ConfigUpdateFailHandler("Security access denied");
                    }
                    else
                    {
                        // Both replies start empty so the message can still be built when the read
                        // below times out or throws, since the catch swallows any failure.
                        string reply = string.Empty;
                        string reply2 = string.Empty;
                        try
                        {
                            CMD_ComPort.DiscardInBuffer();
                            CMD_ComPort.DiscardOutBuffer();
                            // Sends the same query that TestDeviceConnection uses. The first reply
                            // line is shown as it is, and the second line is trimmed below.
                            CMD_ComPort.Write("ver\n");
                            reply = CMD_ComPort.ReadLine();
                            reply2 = CMD_ComPort.ReadLine();
                        }
                        catch { }

                        // The second line loses its first 11 characters when it has at least 11; a
                        // shorter line is appended whole, so Remove is never given a count larger
                        // than the string. For example, a 20-character line contributes only its
                        // last 9 characters after the word "Firmware".
                        MainWindow_ConfigUpdateFailHandler(
                            "Error encountered reading config data from device.\n\n" +
                            "Your RENRELIA Control Software version may be incompatible with the device firmware version.\n" +
                            "Please visit https://www.brightline-audio.example/ \n" +
                            "to download the latest RENRELIA Control Software\n" +
                            "or contact your Brightline Audio service department.\n\n" +
                            "PC Application Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version + "\n" +
                            reply + "\nFirmware" +
                            (reply2.Length >= 11 ? reply2.Remove(0, 11) : reply2));
                    }
                }
            }
            else
            {
                // Initialise graphics with the latest data
                MainWindowRedraw();

                // Show the app
                this.Show();
                this.Activate();
            }
        }

        /// <summary>
        /// Handler for the window's Closing event. It never sets e.Cancel, so closing always goes
        /// ahead after the teardown.
        /// </summary>
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MainWindow_CloseSubFunctions();
        }

        /// <summary>
        /// Stops the updater and progress screen first, then closes every sub window, then closes
        /// the port last. If any step throws, the message goes to the console and the remaining
        /// steps are skipped.
        /// </summary>
        private void MainWindow_CloseSubFunctions()
        {
            System.Console.WriteLine("CloseSubFunctions");

            try
            {
                // Stopped before the port is closed further down, so no periodic refresh starts
                // while teardown is under way.
                StopUpdater();                                              // Continuous update timer used to refresh the display
                ProgressStop();                                             // The screen used when copying and resetting

                // Subwindows
                if (DeveloperSubWindow != null)
                    DeveloperSubWindow.Close();                             // Debug console

                // Each window type is found through Application.Current.Windows, so open instances
                // are closed even when no field refers to them. Each type needs its own loop
                // because OfType filters by exact type.
                foreach (LoginWindow window in Application.Current.Windows.OfType<LoginWindow>())
                    window.Close();

                foreach (AdminWindow window in Application.Current.Windows.OfType<AdminWindow>())
                    window.Close();

                foreach (AboutWindow window in Application.Current.Windows.OfType<AboutWindow>())
                    window.Close();

                foreach (OutputCompressorWindow window in Application.Current.Windows.OfType<OutputCompressorWindow>())
                    window.Close();

                foreach (OutputFilterWindow window in Application.Current.Windows.OfType<OutputFilterWindow>())
                    window.Close();

                foreach (NameChangeWindow window in Application.Current.Windows.OfType<NameChangeWindow>())
                    window.Close();

                foreach (ConnectionHelpWindow window in Application.Current.Windows.OfType<ConnectionHelpWindow>())
                    window.Close();

                foreach (RestoreDefaultsConfirmationWindow window in Application.Current.Windows.OfType<RestoreDefaultsConfirmationWindow>())
                    window.Close();

                foreach (StandbyWindow window in Application.Current.Windows.OfType<StandbyWindow>())
                    window.Close();

                // Tested before closing because the port may never have been created or may
                // already be closed by a failure handler.
                if (CMD_ComPort != null && CMD_ComPort.IsOpen)
                    CMD_ComPort.Close();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Makes up to three attempts (RetryCount 0, 1, 2). Each attempt discards both buffers,
        /// writes the command plus a newline, and reads one line within the port's read timeout. A
        /// null or empty command returns an empty string without touching the port. A missing or
        /// closed port triggers MainWindow_ComPortFailHandler and returns an empty string.
        /// </summary>
        public string MainWindow_SendCommand(string command)
        {
            int RetryCount;
            string reply = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(command))
                    return reply;

                if (CMD_ComPort != null && CMD_ComPort.IsOpen)
                {
                    for (RetryCount = 0; RetryCount <= 2; RetryCount++)
                    {
                        CMD_ComPort.DiscardInBuffer();
                        CMD_ComPort.DiscardOutBuffer();
                        CMD_ComPort.Write(command + "\n");

                        try
                        {
                            // A timeout is caught here, inside the loop, so that the next attempt
                            // still runs. After a timeout, reply keeps the text from the previous
                            // attempt, which can only have been five characters or fewer.
                            reply = CMD_ComPort.ReadLine();
                        }
                        catch (Exception e)
                        {
                            System.Console.WriteLine(e.Message);
                        }

                        // Replies of five characters or fewer are treated as no answer and cause a
                        // resend.
                        if (reply.Length > 5)
                        {
                            // Remove echoed input from reply
                            if (reply.IndexOf("reply") > 0)
                            {
                                // Keeps everything from the first "reply" onward. For example, the
                                // line "abc x reply ok" has "reply" at index 6 and becomes "reply
                                // ok". An index of 0 means the line already starts with it, so the
                                // line is left unchanged.
                                reply = reply.Substring(reply.IndexOf("reply"), reply.Length - reply.IndexOf("reply"));
                            }
                            // Any reply longer than five characters ends the retries, whether or
                            // not it contains "reply".
                            break;
                        }
                    }
                }
                else
                {
                    MainWindow_ComPortFailHandler();
                    return reply;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            // Only an empty result is logged to the developer window. A short non-empty reply left
            // after three attempts is returned without a log entry.
            if (string.IsNullOrEmpty(reply))
            {
                PrintToDeveloperWindow(command);
                PrintToDeveloperWindow("ERROR: No reply.");
            }

            return reply;
        }

        /// <summary>
        /// Unlike MainWindow_ComPortFailHandler, this handler has no OfflineModeFlag guard, so
        /// every call repeats the teardown and the message. Any exception raised along the way is
        /// swallowed.
        /// </summary>
        public void MainWindow_ConfigUpdateFailHandler(string errorMsg)
        {
            try
            {
                // Switch to offline mode
                OfflineModeFlag = true;

                // Close the sub windows
                MainWindow_CloseSubFunctions();

                // Tell the user to re-do the connection
                MessageBox.Show("Device communication failure:\n" + errorMsg, "Error", MessageBoxButton.OK, MessageBoxImage.Error);

                // Go back to the connection window so the user can re-do the connection
                Application.Current.MainWindow.Hide();
                // The COM port list is rebuilt before the connection window is shown, so that it
                // lists the ports present now rather than at the previous connection.
                ConnectionSubWindow.ConnectionWindow_Populate_comboBox_comport();
                ConnectionSubWindow.Show();
                ConnectionSubWindow.Activate();
            }
            catch { }
        }

        /// <summary>
        /// Returns at once when OfflineModeFlag is already set, so one failure gives one message
        /// even if several callers report it.
        /// </summary>
        public void MainWindow_ComPortFailHandler()
        {
            // This will be the case if the device is disconnected from the PC and the app is closed & reopened
            // The only trigger for this function is when the COM port is open but not closed with GUI interaction.
            // Only handle once.
            if (!OfflineModeFlag)
            {
                // Set before the teardown and the modal message box, so a second call that arrives
                // while the box is open finds the flag set and returns at once.
                OfflineModeFlag = true;

                MainWindow_CloseSubFunctions();

                // Tell the user and make them select another COM port
                MessageBox.Show("COM Port failure. Closing Port.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);

                Application.Current.MainWindow.Hide();
                ConnectionSubWindow.ConnectionWindow_Populate_comboBox_comport();
                ConnectionSubWindow.Show();
                ConnectionSubWindow.Activate();
            }
        }

        /// <summary>
        /// Returns an empty string on success, otherwise a message for the user. Any earlier port
        /// is closed first; the exception that occurs when CMD_ComPort is still null on the first
        /// call is swallowed. A fresh SerialPort is created every time, with the default 8 data
        /// bits, no parity, one stop bit, no handshaking and 115200 baud.
        /// </summary>
        public string MainWindow_ConnectToDevice(string comPortName)
        {
            string errorMsg = string.Empty;

            try
            {
                try { CMD_ComPort.Close(); }
                catch { }

                // A new object is used instead of reopening the old one, so the port name can
                // change between calls. The previous object is simply dropped after being closed.
                CMD_ComPort = new SerialPort();
                CMD_ComPort.Handshake = Handshake.None;
                CMD_ComPort.Parity = Parity.None;
                CMD_ComPort.StopBits = StopBits.One;
                CMD_ComPort.BaudRate = 115200;
                // This 500 ms limit bounds every ReadLine in this file. Three attempts in
                // MainWindow_SendCommand can therefore wait about 1.5 s in reads before giving up.
                CMD_ComPort.ReadTimeout = 500;
                CMD_ComPort.PortName = comPortName;

                // Open CMD port
                CMD_ComPort.Open();

                if (CMD_ComPort.IsOpen)
                {
                    // Opening alone does not prove a device is there; success also requires the
                    // version banner.
                    if (TestDeviceConnection())
                    {
                        return string.Empty;
                    }
                    else
                    {
                        errorMsg =
                            "Could not connect to device.\n\n" +
                            "• Check the COM port selection\n" +
                            "• Check cable connection to device\n" +
                            "• Check the device is switched on\n" +
                            "• Try switching device off & on";
                    }
                }
                else
                {
                    errorMsg =
                        "Failed to open COM port.\n\n" +
                        "• Check if another application is using the COM port\n" +
                        "• Check your Device Manager COM port settings\n" +
                        "• Restart Windows";
                }
            }
            catch (Exception e)
            {
                // Told apart by the exception's message text: a port reported as not existing gets
                // power-cycle advice. Any other exception has its message embedded in the general
                // advice.
                if (e.Message.Contains("does not exist"))
                {
                    errorMsg =
                        "Failed to open COM port.\n\n" +
                        "• Power device off\n" +
                        "• Wait 2 seconds\n" +
                        "• Power device on";
                }
                else
                {
                    errorMsg =
                        "Failed to open COM port:\n" + e.Message + "\n\n" +
                        "• Check if another application is using the COM port\n" +
                        "• Check your Device Manager COM port settings\n" +
                        "• Restart Windows";
                }
            }

            return errorMsg;
        }

        /// <summary>
        /// Closes the port only when it exists and is open. Any exception from Close is swallowed,
        /// so this method never throws to its caller.
        /// </summary>
        public void MainWindow_DisconnectFromDevice()
        {
            try
            {
                if (CMD_ComPort != null && CMD_ComPort.IsOpen)
                {
                    CMD_ComPort.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Sends "ver" up to three times. Success needs a line longer than five characters that
        /// contains either banner text. A ReadLine timeout throws out of the loop into the outer
        /// catch, so only a line that arrives without a banner is retried.
        /// </summary>
        public bool TestDeviceConnection()
        {
            bool found = false;
            string reply = string.Empty;

            try
            {
                int RetryCount;

                for (RetryCount = 0; RetryCount <= 2; RetryCount++)
                {
                    CMD_ComPort.DiscardInBuffer();
                    CMD_ComPort.DiscardOutBuffer();
                    CMD_ComPort.Write("ver\n");
                    reply = CMD_ComPort.ReadLine();
                    System.Console.WriteLine("ver(" + RetryCount.ToString() + "): " + reply);
                    if (reply.Length > 5)
                    {
                        if (reply.Contains("Bootloader Version") || reply.Contains("Application Version"))
                        {
                            // The only place in this file that clears OfflineModeFlag, which makes
                            // MainWindow_ComPortFailHandler act again after an earlier failure.
                            OfflineModeFlag = false;
                            found = true;
                            break;
                        }
                    }
                }
            }
            catch { }

            return found;
        }

        /// <summary>
        /// The app version is cleared to a single space before the query. The query is sent as a
        /// get on section "device", group "version", param "app", and RepoSet_device_version_app
        /// stores the value. The result of ProcessCommand_get is returned unchanged.
        /// </summary>
        public bool TestDeviceApplicationConnection()
        {
            // get-device-version-app
            ActiveRepo.device_version.app = " ";
            CommandHandler operation;
            // Fields are assigned directly on the result of default(CommandHandler), which the
            // language allows only because CommandHandler is a value type. Any field not set here
            // keeps its default value.
            operation = default(CommandHandler);
            operation.operation = "get";
            operation.section = "device";
            operation.group = "version";
            operation.param = "app";
            operation.valueHandler = new CommandHandler.ValueHandler(RepoSet_device_version_app);
            return ProcessCommand_get(operation);
        }

        /// <summary>
        /// Returns true in three cases: the device lacks security support; the enable query
        /// succeeds and security is off; or the login dialog reports LoginResult_OK. It returns
        /// false when the query fails, when the login fails (after a message), or when the dialog
        /// ends with any other result.
        /// </summary>
        public bool LoginToDevice()
        {
            bool result = false;

            // Skip if this device does not support security
            if (DeviceSupportsSecurity() == false)
            {
                result = true;
            }
            else
            {
                CommandHandler operation;
                operation = default(CommandHandler);

                // get-device-security-enable
                operation.operation = "get";
                operation.section = "device";
                operation.group = "security";
                operation.param = "enable";
                operation.valueHandler = new CommandHandler.ValueHandler(RepoSet_device_security_enable);
                if (ProcessCommand_get(operation) == true)
                {
                    if (ActiveRepo.device_security.enable)
                    {
                        // The main window is hidden before the modal dialog and is not shown again
                        // here, so the caller decides what to show next.
                        Application.Current.MainWindow.Hide();
                        LoginSubWindow = new LoginWindow();

                        LoginSubWindow.ShowInTaskbar = true;
                        LoginSubWindow.TitleText = "Login";

                        // The dialog is given RepoSave_device_security_login as its login
                        // delegate, so it sends the credentials itself. The form is filled only
                        // after the title and delegate are set.
                        LoginSubWindow.performLogin = RepoSave_device_security_login;
                        LoginSubWindow.UpdateFormValues();

                        // ShowDialog blocks until the dialog closes, so Result is final when it is
                        // checked below.
                        LoginSubWindow.ShowDialog();

                        if (LoginSubWindow.Result == LoginWindow.LoginResult.LoginResult_Failed)
                        {
                            MessageBox.Show("Login attempt failed", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else if (LoginSubWindow.Result == LoginWindow.LoginResult.LoginResult_OK)
                        {
                            result = true;
                        }

                        // The reference is dropped once the result is read, so a later login
                        // creates a fresh window.
                        LoginSubWindow = null;
                    }
                    else
                    {
                        result = true;  // No security means no need to perform login
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sends no enable query. It relies on ActiveRepo.device_security.enable as last stored,
        /// and logs in again with the credentials held in user[0].
        /// </summary>
        public bool ReLoginToDevice()
        {
            bool result = false;

            // Skip if this device does not support security
            if (!DeviceSupportsSecurity())
            {
                result = true;
            }
            else
            {
                if (ActiveRepo.device_security.enable)
                {
                    // Login with the logged in details
                    result = RepoSave_device_security_login(ActiveRepo.device_security.user[0].name, ActiveRepo.device_security.user[0].password);  // Logged in user is always stored in index 0
                }
                else
                {
                    result = true;  // No security means no need to perform login
                }
            }

            return result;
        }

        /// <summary>
        /// Sends "reset", closes the port, then polls up to 100 times with 100 ms sleeps. Each poll
        /// reconnects through MainWindow_ConnectToDevice and then checks that the application
        /// answers its version query. Only then is "factory default security" written, and no reply
        /// is read. The sleep sets only the minimum spacing, because each failed reconnect can add
        /// its own read wait.
        /// </summary>
        public void FactoryDefaultSecurity()
        {
            int retry = 0;
            string errorMsg = "";

            if (CMD_ComPort != null && CMD_ComPort.IsOpen)
            {
                ProgressStart("Resetting security settings");
                try
                {
                    // Send reset command
                    System.Console.WriteLine("Resetting device...");
                    CMD_ComPort.DiscardInBuffer();
                    CMD_ComPort.DiscardOutBuffer();
                    CMD_ComPort.Write("reset\n");

                    // Wait for the device to reset before trying to open the port (otherwise we get random errors)
                    CMD_ComPort.Close();

                    // Wait up to 10 seconds to reconnect to the serial port and send the factory reset command
                    for (retry = 1; retry <= 100; retry++)
                    {
                        // The retry count doubles as the progress percentage, running from 1 to
                        // 100.
                        ProgressUpdate(retry);
                        Thread.Sleep(100);
                        try
                        {
                            // Check if the serial port opens
                            errorMsg = MainWindow_ConnectToDevice(CMD_ComPort.PortName);
                            if (string.IsNullOrEmpty(errorMsg))
                            {
                                // Check if the application is responding
                                if (TestDeviceApplicationConnection() == false)
                                    continue;

                                // For example, success on retry 7 logs 700 ms. That figure counts
                                // only the sleeps.
                                System.Console.WriteLine("Reconnected to device after " + (retry * 100) + "ms");
                                // Reset the security setting
                                CMD_ComPort.DiscardInBuffer();
                                CMD_ComPort.DiscardOutBuffer();
                                CMD_ComPort.Write("factory default security\n");
                                break;
                            }
                            else
                            {
                                System.Console.WriteLine("err " + errorMsg);
                            }
                        }
                        catch { }
                    }
                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e.Message);
                }

                ProgressStop();

                // Failed to reset the device
                if (!string.IsNullOrEmpty(errorMsg) || retry > 100)
                {
                    MessageBox.Show("Reset security settings failed", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Reads the serial through Application.Current.MainWindow rather than this instance.
        /// Returns an empty string when none of the six codes match.
        /// </summary>
        public string GetModelName()
        {
            // Get the device model number from the serial number
            string serial = ((MainWindow)Application.Current.MainWindow).RepoGet_device_version_serial();

            string modelNumber = "";
            // IndexOf(value, 8, 2) searches only positions 8 and 9, so a match equal to 8 means
            // the two-character code sits at offset 8. The serial must have at least ten
            // characters for this call to be valid. The codes differ, so at most one assignment
            // takes effect.
            if (serial.IndexOf("DD", 8, 2) == 8) { modelNumber = "HS120P"; }
            if (serial.IndexOf("DE", 8, 2) == 8) { modelNumber = "HS250P"; }
            if (serial.IndexOf("DF", 8, 2) == 8) { modelNumber = "HS2120P"; }
            if (serial.IndexOf("DG", 8, 2) == 8) { modelNumber = "HS2250P"; }
            if (serial.IndexOf("DH", 8, 2) == 8) { modelNumber = "HS4120P"; }
            if (serial.IndexOf("DJ", 8, 2) == 8) { modelNumber = "HS4250P"; }

            return modelNumber;
        }
        
        /// <summary>
        /// Returns the index just past the first occurrence of value, or -1 when value is absent.
        /// For example, source "abc=12" with value "=" gives 3 + 1 = 4. An empty value is found at
        /// 0 and gives 0.
        /// </summary>
        public int GetEndIndexOf(string source, string value)
        {
            int index = source.IndexOf(value);
            
            if (index >= 0)
            {
                index += value.Length;
            }
            
            return index;
        }

        /// <summary>
        /// A null or empty filename does nothing. Online, fresh preset data, and filter and
        /// compressor data for each real output, are read before the file is opened. A failed read
        /// therefore returns before anything is written. Offline, the repositories are written as
        /// they stand.
        /// </summary>
        private void SaveConfigFile(string filename)
        {
            if (!string.IsNullOrEmpty(filename))
            {
                if (OfflineModeFlag == false)
                {
                    ProgressStart("Reading Preset configuration from device");
                    for (int i = 0; i < MAX_NUM_PRESET; i++)
                    {
                        // Outputs' filter and compressor settings are read only here and by their editors
                        if (((i < ActiveRepo.device_config.numoutput) && ((GetActiveFilterRepo(i) == false) || (GetActiveCompressorRepo(i) == false))) || (GetPresetRepo(i) == false))
                        {
                            ProgressStop();
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                MainWindow_ConfigUpdateFailHandler("Security access denied");
                            }
                            else
                            {
                                MessageBox.Show("Could not read configuration from device", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            return;
                        }

                        // Integer arithmetic: with numpreset 4, i = 1 gives 100 * 1 / 4 = 25.
                        ProgressUpdate(100 * i / ActiveRepo.device_config.numpreset);
                    }
                    ProgressStop();
                }

                try
                {
                    // The StreamWriter creates or overwrites the file, and the using block closes
                    // it even when a write throws.
                    using (StreamWriter file = new StreamWriter(filename))
                    {
                        // Lines starting with '#' are comments. Each setting line is the
                        // space-separated words of a command path followed by its value.
                        file.WriteLine("# This is a configuration file for a Brightline Audio product");
                        file.WriteLine("# Device: " + GetModelName());
                        file.WriteLine("# Date:   " + DateTime.Now.ToLongDateString());
                        file.WriteLine("# Time:   " + DateTime.Now.ToLongTimeString());
                        file.WriteLine("# Note:   Name strings are a maximum of 32 characters, alphanumeric, no spaces or commas");
                        file.WriteLine("#         Volume range is from -96.0 to 12.0");

                        file.WriteLine("");
                        file.WriteLine("#--------------------------------------------");
                        file.WriteLine("# DEVICE SETTINGS: Do not modify this section");
                        file.WriteLine("#--------------------------------------------");
                        file.WriteLine("");

                        file.WriteLine("device version serial " + ActiveRepo.device_version.serial);
                        file.WriteLine("device version app " + ActiveRepo.device_version.app);
                        file.WriteLine("device version boot " + ActiveRepo.device_version.boot);
                        file.WriteLine("device version dsp " + ActiveRepo.device_version.dsp);
                        file.WriteLine("device version json " + ActiveRepo.device_version.json);
                        // The same check chooses pcbrev and mcu, or hardware and amp, here and the
                        // numpcbrev line below. Files from different hardware therefore carry
                        // different keys.
                        if (DeviceSupportsPcbRevision())
                        {
                            // The revision values are joined into one comma-separated token, so
                            // the line stays a single space-separated value.
                            file.WriteLine("device version pcbrev " + String.Join(",", ActiveRepo.device_version.pcbrev.Select(item => item)));
                            file.WriteLine("device version mcu " + ActiveRepo.device_version.mcu);
                        }
                        else
                        {
                            file.WriteLine("device version hardware " + ActiveRepo.device_version.hardware);
                            file.WriteLine("device version amp " + ActiveRepo.device_version.amp);
                        }

                        file.WriteLine("device config numinput " + ActiveRepo.device_config.numinput);
                        file.WriteLine("device config numoutput " + ActiveRepo.device_config.numoutput);
                        file.WriteLine("device config numfilterout " + ActiveRepo.device_config.numfilterout);
                        file.WriteLine("device config numpreset " + ActiveRepo.device_config.numpreset);
                        if (DeviceSupportsPcbRevision())
                        {
                            file.WriteLine("device config numpcbrev " + ActiveRepo.device_config.numpcbrev);
                        }

                        file.WriteLine("");
                        file.WriteLine("#------------------------------------");
                        file.WriteLine("# DEVICE SETTINGS: Modifiable section");
                        file.WriteLine("#------------------------------------");
                        file.WriteLine("");

                        file.WriteLine("device config name " + ActiveRepo.device_config.name);
                        // Booleans are written through ToString().ToLower(), giving "true" or
                        // "false". Enumerations are lowercased the same way further down.
                        file.WriteLine("device mode standby " + ActiveRepo.device_mode.standby.ToString().ToLower());
                        file.WriteLine("device mode autostandby " + ActiveRepo.device_mode.autostandby.ToString().ToLower());
                        file.WriteLine("device mode autotime " + ActiveRepo.device_mode.autotime);
                        file.WriteLine("device mode autolevel " + ActiveRepo.device_mode.autolevel);
                        for (int i = 0; i < MAX_NUM_PRESET; i++)
                        {
                            // Preset names are numbered from 1, so index 0 is written as "name1".
                            file.WriteLine("device preset name" + (i + 1) + " " + ActiveRepo.device_preset.name[i]);
                        }

                        // Only the user in index 0 is written, under the key "user1".
                        if (DeviceSupportsSecurity())
                        {
                            file.WriteLine("device security enable " + ActiveRepo.device_security.enable.ToString().ToLower());
                            file.WriteLine("device security user1 name " + ActiveRepo.device_security.user[0].name);
                            file.WriteLine("device security user1 password " + ActiveRepo.device_security.user[0].password);
                            file.WriteLine("device security user1 admin " + ActiveRepo.device_security.user[0].admin.ToString().ToLower());
                            file.WriteLine("device security user1 timeout " + ActiveRepo.device_security.user[0].timeout);
                        }

                        file.WriteLine("");
                        file.WriteLine("#---------------------");
                        file.WriteLine("# ACTIVE CONFIGURATION");
                        file.WriteLine("#---------------------");
                        file.WriteLine("");

                        // Every input gets mode, name and volume lines. Only the input at
                        // INPUT_IN5 also gets a frequency line, and its key uses the literal 5, so
                        // both must change together.
                        for (int inIndex = 0; inIndex < MAX_NUM_INPUT; inIndex++)
                        {
                            file.WriteLine("active in" + (inIndex + 1) + " mode " + ActiveRepo.input_in[inIndex].mode);
                            file.WriteLine("active in" + (inIndex + 1) + " name " + ActiveRepo.input_in[inIndex].name);
                            file.WriteLine("active in" + (inIndex + 1) + " vol " + ActiveRepo.input_in[inIndex].vol);
                        }
                        file.WriteLine("active in" + 5 + " freq " + ActiveRepo.input_in[INPUT_IN5].freq);

                        for (int outIndex = 0; outIndex < MAX_NUM_OUTPUT; outIndex++)
                        {
                            for (int inIndex = 0; inIndex < MAX_NUM_INPUT; inIndex++)
                            {
                                // Both numbers in the mixer key are 1-based: outIndex 1 with
                                // inIndex 2 writes "active mixout2in3 source ...".
                                file.WriteLine("active mixout" + (outIndex + 1) + "in" + (inIndex + 1) + " source " + ActiveRepo.mixer_mix[outIndex, inIndex].source.ToString().ToLower());
                            }
                        }

                        // Only filter[0] is written, under the name "filter1". The type line
                        // appears only when DeviceSupportsOutputType allows it.
                        for (int outIndex = 0; outIndex < MAX_NUM_OUTPUT; outIndex++)
                        {
                            file.WriteLine("active out" + (outIndex + 1) + " name " + ActiveRepo.output_out[outIndex].name);
                            if (DeviceSupportsOutputType())
                            {
                                file.WriteLine("active out" + (outIndex + 1) + " type " + ActiveRepo.output_out[outIndex].type);
                            }
                            file.WriteLine("active out" + (outIndex + 1) + " invert " + ActiveRepo.output_out[outIndex].invert.ToString().ToLower());
                            file.WriteLine("active out" + (outIndex + 1) + " mute " + ActiveRepo.output_out[outIndex].mute.ToString().ToLower());
                            file.WriteLine("active out" + (outIndex + 1) + " extmute " + ActiveRepo.output_out[outIndex].extmute.ToString().ToLower());
                            file.WriteLine("active out" + (outIndex + 1) + " vol " + ActiveRepo.output_out[outIndex].vol);
                            file.WriteLine("active out" + (outIndex + 1) + " filter1 enable " + ActiveRepo.output_out[outIndex].filter[0].enable.ToString().ToLower());
                            file.WriteLine("active out" + (outIndex + 1) + " filter1 type " + ActiveRepo.output_out[outIndex].filter[0].type.ToString().ToLower());
                            file.WriteLine("active out" + (outIndex + 1) + " filter1 freq " + ActiveRepo.output_out[outIndex].filter[0].freq);
                            file.WriteLine("active out" + (outIndex + 1) + " filter1 gain " + ActiveRepo.output_out[outIndex].filter[0].gain);
                            file.WriteLine("active out" + (outIndex + 1) + " filter1 q " + ActiveRepo.output_out[outIndex].filter[0].q);
                            file.WriteLine("active out" + (outIndex + 1) + " filter1 family " + ActiveRepo.output_out[outIndex].filter[0].family.ToString().ToLower());
                            file.WriteLine("active out" + (outIndex + 1) + " filter1 slope " + ActiveRepo.output_out[outIndex].filter[0].slope);
                            file.WriteLine("active out" + (outIndex + 1) + " compressor enable " + ActiveRepo.output_out[outIndex].compressor.enable.ToString().ToLower());
                            file.WriteLine("active out" + (outIndex + 1) + " compressor threshold " + ActiveRepo.output_out[outIndex].compressor.threshold);
                            file.WriteLine("active out" + (outIndex + 1) + " compressor makeup " + ActiveRepo.output_out[outIndex].compressor.makeup);
                            file.WriteLine("active out" + (outIndex + 1) + " compressor ratio " + ActiveRepo.output_out[outIndex].compressor.ratio);
                            file.WriteLine("active out" + (outIndex + 1) + " compressor knee  " + ActiveRepo.output_out[outIndex].compressor.knee);
                            file.WriteLine("active out" + (outIndex + 1) + " compressor attack " + ActiveRepo.output_out[outIndex].compressor.attack);
                            file.WriteLine("active out" + (outIndex + 1) + " compressor hold " + ActiveRepo.output_out[outIndex].compressor.hold);
                            file.WriteLine("active out" + (outIndex + 1) + " compressor release " + ActiveRepo.output_out[outIndex].compressor.release);
                        }

                        // Each preset section repeats the active layout, with "preset<n>" in place
                        // of "active", and reads its values from PresetRepo. Online, that
                        // repository was refreshed at the top of this method.
                        for (int presetIndex = 0; presetIndex < MAX_NUM_PRESET; presetIndex++)
                        {
                            file.WriteLine("");
                            file.WriteLine("#-----------------------");
                            file.WriteLine("# PRESET " + (presetIndex + 1) + " CONFIGURATION");
                            file.WriteLine("#-----------------------");

                            for (int inIndex = 0; inIndex < MAX_NUM_INPUT; inIndex++)
                            {
                                file.WriteLine("preset" + (presetIndex + 1) + " in" + (inIndex + 1) + " mode " + PresetRepo[presetIndex].input_in[inIndex].mode);
                                file.WriteLine("preset" + (presetIndex + 1) + " in" + (inIndex + 1) + " name " + PresetRepo[presetIndex].input_in[inIndex].name);
                                file.WriteLine("preset" + (presetIndex + 1) + " in" + (inIndex + 1) + " vol " + PresetRepo[presetIndex].input_in[inIndex].vol);
                            }
                            file.WriteLine("preset" + (presetIndex + 1) + " in" + 5 + " freq " + PresetRepo[presetIndex].input_in[INPUT_IN5].freq);

                            for (int outIndex = 0; outIndex < MAX_NUM_OUTPUT; outIndex++)
                            {
                                for (int inIndex = 0; inIndex < MAX_NUM_INPUT; inIndex++)
                                {
                                    file.WriteLine("preset" + (presetIndex + 1) + " mixout" + (outIndex + 1) + "in" + (inIndex + 1) + " source " + PresetRepo[presetIndex].mixer_mix[outIndex, inIndex].source.ToString().ToLower());
                                }
                            }

                            for (int outIndex = 0; outIndex < MAX_NUM_OUTPUT; outIndex++)
                            {
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " name " + PresetRepo[presetIndex].output_out[outIndex].name);
                                if (DeviceSupportsOutputType())
                                {
                                    file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " type " + PresetRepo[presetIndex].output_out[outIndex].type);
                                }
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " invert " + PresetRepo[presetIndex].output_out[outIndex].invert.ToString().ToLower());
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " mute " + PresetRepo[presetIndex].output_out[outIndex].mute.ToString().ToLower());
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " extmute " + PresetRepo[presetIndex].output_out[outIndex].extmute.ToString().ToLower());
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " vol " + PresetRepo[presetIndex].output_out[outIndex].vol);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " filter1 enable " + PresetRepo[presetIndex].output_out[outIndex].filter[0].enable.ToString().ToLower());
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " filter1 type " + PresetRepo[presetIndex].output_out[outIndex].filter[0].type.ToString().ToLower());
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " filter1 freq " + PresetRepo[presetIndex].output_out[outIndex].filter[0].freq);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " filter1 gain " + PresetRepo[presetIndex].output_out[outIndex].filter[0].gain);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " filter1 q " + PresetRepo[presetIndex].output_out[outIndex].filter[0].q);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " filter1 family " + PresetRepo[presetIndex].output_out[outIndex].filter[0].family.ToString().ToLower());
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " filter1 slope " + PresetRepo[presetIndex].output_out[outIndex].filter[0].slope);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " compressor enable " + PresetRepo[presetIndex].output_out[outIndex].compressor.enable.ToString().ToLower());
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " compressor threshold " + PresetRepo[presetIndex].output_out[outIndex].compressor.threshold);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " compressor makeup " + PresetRepo[presetIndex].output_out[outIndex].compressor.makeup);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " compressor ratio " + PresetRepo[presetIndex].output_out[outIndex].compressor.ratio);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " compressor knee  " + PresetRepo[presetIndex].output_out[outIndex].compressor.knee);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " compressor attack " + PresetRepo[presetIndex].output_out[outIndex].compressor.attack);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " compressor hold " + PresetRepo[presetIndex].output_out[outIndex].compressor.hold);
                                file.WriteLine("preset" + (presetIndex + 1) + " out" + (outIndex + 1) + " compressor release " + PresetRepo[presetIndex].output_out[outIndex].compressor.release);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // The file is written line by line, so it can be left partly written when the
                    // error is reported.
                    MessageBox.Show("Could not write file. Original error: " + e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
    }
}
