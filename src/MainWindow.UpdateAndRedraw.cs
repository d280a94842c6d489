namespace DalviVia
{
    using System;
    using System.IO.Ports;
    using System.Linq;
    using System.Management;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Threading;
    using Xceed.Wpf.Toolkit;
    using Microsoft.Win32;
    using System.Security.Cryptography;


    public partial class MainWindow : Window
    {

        #region UpdateAllOpenWindows()

        /// <summary>
        /// Update all open windows form GUI to match the current settings
        /// </summary>
        public void UpdateAllOpenWindows()
        {
            // if offline dont
            if (OfflineModeFlag)
            {
                // In offline mode nothing is read, so every control and the developer print flag
                // keep their current state.
                return;
            }

            // Cleared before the first repo read, so every read in this pass runs with it off,
            // including the standby, filter and compressor reads further down.
            PrintToDeveloperWindowEnabledFlag = false;  // dont print the reads too if printing function is enabled

            /* Update all open windows form GUI to match the current settings */
            if (GetActiveRepo())  // Main window variables (returns upon failure to read device settings)
            {
                // Setting Text, IsChecked and Value from code raises the controls' change events.
                // Detaching the handlers first keeps these assignments from reaching them. They
                // are re-attached only after all the main window controls have been set.
                MainWindowRemoveEventHandlers();

                // The text is assigned before RedrawTextBox_device_name runs, so the redraw sees
                // the name just read.
                textBox_DeviceName.Text = RepoGet_device_config_name();
                RedrawTextBox_device_name();

                // These four read ActiveRepo, which GetActiveRepo has just refreshed.
                // UpdateOutputRadioSelection sets type radios only for outputs 1 to
                // device_config.numoutput.
                UpdateInputRadioSelection();
                UpdateOutputRadioSelection();
                UpdateInputs();
                UpdateOutputs();

                // On the failure branch below the handlers were never removed, so this is the only
                // place they need restoring.
                MainWindowAddEventHandlers();

                // Update the about window if it is already open
                if (AboutSubWindow != null && AboutSubWindow.IsLoaded)
                {
                    // The null check covers an About window that was never created. IsLoaded skips
                    // one that exists but has not loaded.
                    AboutSubWindow.UpdateFormValues();
                }

            }
            else
            {
                // The message is chosen by a substring match on LastOperationError. Any error text
                // without "error:Operation_Denied" gets the generic read-error message.
                if (LastOperationError.Contains("error:Operation_Denied"))
                {
                    MainWindow_ConfigUpdateFailHandler("Security access denied");
                }
                else
                {
                    MainWindow_ConfigUpdateFailHandler("Error encountered reading active config data from device");
                }
                // Returning here leaves the standby, filter and compressor windows unrefreshed for
                // this pass.
                return;
            }


            // Standby window update
            if (StandbySubWindow != null && StandbySubWindow.IsLoaded)
            {
                // The device config is fetched only while the standby window is open. The main
                // window and the other sub-windows use the active config instead.
                if (GetDeviceRepo())
                {
                    // Standby window reads the device config not the active config
                    StandbySubWindow.UpdateFormValues();
                }
                else
                {
                    if (LastOperationError.Contains("error:Operation_Denied"))
                    {
                        MainWindow_ConfigUpdateFailHandler("Security access denied");
                    }
                    else
                    {
                        MainWindow_ConfigUpdateFailHandler("Error encountered reading device config data from device");
                    }
                    // A failed standby read ends the pass before any filter or compressor window
                    // is refreshed.
                    return;
                }
            }


            // update all filter windows
            for (int i = 0; i < MAX_NUM_OUTPUT; i++)
            {
                // Update FilterWindow
                OutputFilterWindow FilterWindow = GetOutputFilterWindow(i);
                // i is the zero-based output index. GetOutputFilterWindow can return null when no
                // window exists for that output, and then both checks skip it.
                if (FilterWindow != null && FilterWindow.IsLoaded)
                {
                    // Each open filter window gets its own read of that output's filter config
                    // right before UpdateFormValues consumes it.
                    if (GetActiveFilterRepo(i))
                    {
                        FilterWindow.UpdateFormValues();
                    }
                    else
                    {
                        if (LastOperationError.Contains("error:Operation_Denied"))
                        {
                            MainWindow_ConfigUpdateFailHandler("Security access denied");
                        }
                        else
                        {
                            MainWindow_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                        }
                        // The first failed read ends the whole loop. For example, if output 2's
                        // filter read fails, output 2's compressor window and every later output
                        // are skipped.
                        return;
                    }
                }

                // Update compressor window
                OutputCompressorWindow CompressorWindow = GetOutputCompressorWindow(i);
                // The compressor window is checked independently of the filter window, so an
                // output may have either, both or neither refreshed.
                if (CompressorWindow != null && CompressorWindow.IsLoaded)
                {
                    if (GetActiveCompressorRepo(i))
                    {
                        CompressorWindow.UpdateFormValues();
                    }
                    else
                    {
                        if (LastOperationError.Contains("error:Operation_Denied"))
                        {
                            MainWindow_ConfigUpdateFailHandler("Security access denied");
                        }
                        else
                        {
                            MainWindow_ConfigUpdateFailHandler("Error encountered reading compressor config data from device");
                        }
                        return;
                    }
                }
            }

            // The flag is set again only after the main, about, standby and all per-output windows
            // have been handled.
            PrintToDeveloperWindowEnabledFlag = true;
        }

        #endregion


        #region UpdateMainWindow()

        /// <summary>
        /// Update the main window form GUI to match the current settings
        /// </summary>
        public void UpdateMainWindow()
        {
            // if offline dont
            if (OfflineModeFlag)
            {
                // Offline mode skips the pass entirely, and mainWindowUpdateFailureCounter is left
                // unchanged.
                return;
            }

            // As in the full pass, reads made during this refresh run with developer printing
            // turned off.
            PrintToDeveloperWindowEnabledFlag = false;  // dont print the reads too if printing function is enabled

            // Unlike UpdateAllOpenWindows, a failed read here does not return: the sub-windows
            // below are still refreshed and the failure only adds to the counter. The device name
            // box and the about and standby windows are not touched by this pass.
            if (GetActiveRepo_FastMethod()) // Main window variables
            {
                // On a failed read this block is skipped, so the main window controls keep the
                // values from the last successful pass.
                MainWindowRemoveEventHandlers();

                UpdateInputRadioSelection();
                UpdateOutputRadioSelection();
                UpdateInputs();
                UpdateOutputs();

                MainWindowAddEventHandlers();

                // The counter is reset only when the main read succeeds, and before the sub-window
                // loop. Trace: call 1 main read fails, counter 1; call 2 fails, counter 2; call 3
                // succeeds, counter 0, then one filter read fails, counter 1, so no report is
                // made.
                mainWindowUpdateFailureCounter = 0;
            }
            else
            {
                // try again later
                mainWindowUpdateFailureCounter++;
            }

            // Each failed sub-window read adds one. A single call can therefore add up to 1 + 2 ×
            // MAX_NUM_OUTPUT when the main read and every open window's read fail.
            for (int outputNumZeroBase = 0; outputNumZeroBase < MAX_NUM_OUTPUT; outputNumZeroBase++)
            {
                // Update FilterWindow
                OutputFilterWindow FilterWindow = GetOutputFilterWindow(outputNumZeroBase);
                if (FilterWindow != null && FilterWindow.IsLoaded)
                {
                    // Same per-output filter read as the full pass, but a failure moves on to the
                    // next window instead of ending the loop.
                    if (GetActiveFilterRepo(outputNumZeroBase))
                    {
                        FilterWindow.UpdateFormValues();
                    }
                    else
                    {
                        // try again later
                        mainWindowUpdateFailureCounter++;
                    }
                }

                // Update compressor window
                OutputCompressorWindow CompressorWindow = GetOutputCompressorWindow(outputNumZeroBase);
                // The compressor read for the same output is attempted even if that output's
                // filter read just failed.
                if (CompressorWindow != null && CompressorWindow.IsLoaded)
                {
                    if (GetActiveCompressorRepo(outputNumZeroBase))
                    {
                        CompressorWindow.UpdateFormValues();
                    }
                    else
                    {
                        // try again later
                        mainWindowUpdateFailureCounter++;
                    }
                }
            }

            // Unlike the full pass, this pass always reaches this line, so the flag is restored
            // even after failed reads.
            PrintToDeveloperWindowEnabledFlag = true;

            // The report fires once the count reaches 3, whether across calls or within one call.
            // For example, one call whose main read fails and two of whose open window reads also
            // fail gives 3 and reports at once.
            if (mainWindowUpdateFailureCounter >= 3)
            {
                // The counter is zeroed before the handler is called, so the next pass starts
                // counting from nothing.
                mainWindowUpdateFailureCounter = 0;
                if (LastOperationError.Contains("error:Operation_Denied"))
                {
                    MainWindow_ConfigUpdateFailHandler("Security access denied");
                }
                else
                {
                    MainWindow_ConfigUpdateFailHandler("Error encountered reading active config data from device");
                }
            }
        }

        #endregion


        #region MainWindowRedraw

        /// <summary>
        /// Draw all of the elements on the main window that are dependant on the offline/online method, and other settings
        /// </summary>
        public void MainWindowRedraw()
        {
            // This method sets radios, text and enabled state from code, so the change handlers
            // are detached first and re-attached near the end.
            MainWindowRemoveEventHandlers();

            // Offline-mode specific formatting
            if (OfflineModeFlag)
            {
                // Offline shows the device selection combobox and a Connect button and hides the
                // device name area. The online branch does the reverse and relabels the same
                // button Disconnect.
                rectangle_DeviceName.Visibility = Visibility.Hidden;
                textBox_DeviceName.Visibility = Visibility.Hidden;

                // comport selection options
                label_offline_select_device.Visibility = Visibility.Visible;
                comboBox_device_selection.Visibility = Visibility.Visible;
                button_connect.Visibility = Visibility.Visible;
                button_connect.Content = "Connect";
                label_comport_status.Content = "Status: Offline";

                // Developer mode option
                button_Developer.Visibility = Visibility.Hidden;

                // Update Firmware
                button_UpdateFirmware.Visibility = Visibility.Hidden;

                // Output monitor levels
                progressBar_leveli_in1.Value = MIN_SIGNAL_LEVEL_DB;
                // All thirteen meter bars (four levelo-free input bars, five levelo input bars,
                // four output bars) are pinned to MIN_SIGNAL_LEVEL_DB. The online branch leaves
                // them as they are.
                progressBar_leveli_in2.Value = MIN_SIGNAL_LEVEL_DB;
                progressBar_leveli_in3.Value = MIN_SIGNAL_LEVEL_DB;
                progressBar_leveli_in4.Value = MIN_SIGNAL_LEVEL_DB;

                progressBar_levelo_in1.Value = MIN_SIGNAL_LEVEL_DB;
                progressBar_levelo_in2.Value = MIN_SIGNAL_LEVEL_DB;
                progressBar_levelo_in3.Value = MIN_SIGNAL_LEVEL_DB;
                progressBar_levelo_in4.Value = MIN_SIGNAL_LEVEL_DB;
                progressBar_levelo_in5.Value = MIN_SIGNAL_LEVEL_DB;

                progressBar_levelo_out1.Value = MIN_SIGNAL_LEVEL_DB;
                progressBar_levelo_out2.Value = MIN_SIGNAL_LEVEL_DB;
                progressBar_levelo_out3.Value = MIN_SIGNAL_LEVEL_DB;
                progressBar_levelo_out4.Value = MIN_SIGNAL_LEVEL_DB;
            }

            // Online formatting
            else
            {
                // Online mode shows the device name, developer and firmware buttons and hides the
                // device selection controls.
                rectangle_DeviceName.Visibility = Visibility.Visible;
                textBox_DeviceName.Visibility = Visibility.Visible;


                // comport selection options
                label_offline_select_device.Visibility = Visibility.Hidden;
                comboBox_device_selection.Visibility = Visibility.Hidden;
                button_connect.Visibility = Visibility.Visible;
                button_connect.Content = "Disconnect";
                label_comport_status.Content = "Status: Connected";

                // Developer mode option
                button_Developer.Visibility = Visibility.Visible;

                // Update Firmware
                button_UpdateFirmware.Visibility = Visibility.Visible;
            }

            // This runs in both modes, so offline the name and controls come from whatever the
            // repo getters currently hold.
            textBox_DeviceName.Text = RepoGet_device_config_name();
            RedrawTextBox_device_name();

            UpdateInputRadioSelection();
            // When output type is unsupported, all eight type radios are disabled and
            // UpdateOutputRadioSelection is not called, so their checked state is not refreshed
            // from the repo.
            if (DeviceSupportsOutputType())
            {
                radioButton_out1_typeHi.IsEnabled = true;
                radioButton_out2_typeHi.IsEnabled = true;
                radioButton_out3_typeHi.IsEnabled = true;
                radioButton_out4_typeHi.IsEnabled = true;

                radioButton_out1_typeLo.IsEnabled = true;
                radioButton_out2_typeLo.IsEnabled = true;
                radioButton_out3_typeLo.IsEnabled = true;
                radioButton_out4_typeLo.IsEnabled = true;

                // Output type radios are refreshed only for devices that report output type
                // support.
                UpdateOutputRadioSelection();
            }
            else
            {
                // Disabling all eight keeps the user from changing a setting the device does not
                // support.
                radioButton_out1_typeHi.IsEnabled = false;
                radioButton_out2_typeHi.IsEnabled = false;
                radioButton_out3_typeHi.IsEnabled = false;
                radioButton_out4_typeHi.IsEnabled = false;

                radioButton_out1_typeLo.IsEnabled = false;
                radioButton_out2_typeLo.IsEnabled = false;
                radioButton_out3_typeLo.IsEnabled = false;
                radioButton_out4_typeLo.IsEnabled = false;
            }
            // Input and output values are refreshed for every device, regardless of the output
            // type support check.
            UpdateInputs();
            UpdateOutputs();



            // device specific-feature enabling/disabling
            button_Admin.IsEnabled = DeviceSupportsSecurity();

            // -------- product specific settings ------- //
            string device_version = ((MainWindow)Application.Current.MainWindow).RepoGet_device_version_serial();

            // IndexOf(value, 8, 2) == 8 holds only when the characters at positions 8 and 9 equal
            // the code, using the default culture-sensitive comparison. The serial must be at
            // least 10 characters long, or the call throws ArgumentOutOfRangeException. The
            // branches are tested in order and the first match wins. For example, a serial with
            // "DF" at positions 8 and 9 takes the third branch. If no code matches, every grid
            // size and both temperature labels keep the values they had before this call.
            if (device_version.IndexOf("DD", 8, 2) == 8)  // 4x2, (in5 line), in8,out4
            {
                // disable features
                // Grid Width
                grid_Input_in2_width.Width = new GridLength(0);
                // A zero GridLength collapses the column or row so its controls take no space. In
                // this branch only the in1 and out1 columns keep their sizes.
                grid_Input_in3_width.Width = new GridLength(0);
                grid_Input_in4_width.Width = new GridLength(0);
                grid_Output_out2_width.Width = new GridLength(0);
                grid_Output_out3_width.Width = new GridLength(0);
                grid_Output_out4_width.Width = new GridLength(0);

                // Rows for inputs 2 to 4 are collapsed in every output's input selection column,
                // along with their label rows. The out2 to out4 selection and control columns are
                // collapsed just below.
                grid_InputSelection_out1_in2_height.Height = new GridLength(0);   // in x, out x
                grid_InputSelection_out1_in3_height.Height = new GridLength(0);
                grid_InputSelection_out1_in4_height.Height = new GridLength(0);

                grid_InputSelection_out2_in2_height.Height = new GridLength(0);
                grid_InputSelection_out2_in3_height.Height = new GridLength(0);
                grid_InputSelection_out2_in4_height.Height = new GridLength(0);

                grid_InputSelection_out3_in2_height.Height = new GridLength(0);
                grid_InputSelection_out3_in3_height.Height = new GridLength(0);
                grid_InputSelection_out3_in4_height.Height = new GridLength(0);

                grid_InputSelection_out4_in2_height.Height = new GridLength(0);
                grid_InputSelection_out4_in3_height.Height = new GridLength(0);
                grid_InputSelection_out4_in4_height.Height = new GridLength(0);

                grid_InputSelection_label_in2_height.Height = new GridLength(0);
                grid_InputSelection_label_in3_height.Height = new GridLength(0);
                grid_InputSelection_label_in4_height.Height = new GridLength(0);

                grid_InputSelection_out2_width.Width = new GridLength(0);
                grid_InputSelection_out3_width.Width = new GridLength(0);
                grid_InputSelection_out4_width.Width = new GridLength(0);

                grid_OutputControl_out2_width.Width = new GridLength(0);
                grid_OutputControl_out3_width.Width = new GridLength(0);
                grid_OutputControl_out4_width.Width = new GridLength(0);

                // With only one output column visible, the out1_2 temperature label is narrowed to
                // 70 and given a fixed top margin of 244 (Thickness is left, top, right, bottom).
                label_amp_temperature_out1_2.Width = 70;
                label_amp_temperature_out1_2.Margin = new Thickness(0, 244, 0, 0);

                // The out3_4 temperature label is hidden in all four of the one- and two-output
                // layouts. Only the DH and DJ branches make it visible.
                label_amp_temperature_out3_4.Visibility = Visibility.Hidden;
            }
            else if (device_version.IndexOf("DE", 8, 2) == 8)  // 4x2, in8/in1 optional, out4
            {
                // disable features
                // Grid Width
                grid_Input_in2_width.Width = new GridLength(0);
                // The DE branch makes exactly the same assignments as the DD branch, leaving only
                // in1 and out1 sized.
                grid_Input_in3_width.Width = new GridLength(0);
                grid_Input_in4_width.Width = new GridLength(0);
                grid_Output_out2_width.Width = new GridLength(0);
                grid_Output_out3_width.Width = new GridLength(0);
                grid_Output_out4_width.Width = new GridLength(0);

                grid_InputSelection_out1_in2_height.Height = new GridLength(0);   // in x, out x
                grid_InputSelection_out1_in3_height.Height = new GridLength(0);
                grid_InputSelection_out1_in4_height.Height = new GridLength(0);

                grid_InputSelection_out2_in2_height.Height = new GridLength(0);
                grid_InputSelection_out2_in3_height.Height = new GridLength(0);
                grid_InputSelection_out2_in4_height.Height = new GridLength(0);

                grid_InputSelection_out3_in2_height.Height = new GridLength(0);
                grid_InputSelection_out3_in3_height.Height = new GridLength(0);
                grid_InputSelection_out3_in4_height.Height = new GridLength(0);

                grid_InputSelection_out4_in2_height.Height = new GridLength(0);
                grid_InputSelection_out4_in3_height.Height = new GridLength(0);
                grid_InputSelection_out4_in4_height.Height = new GridLength(0);

                grid_InputSelection_label_in2_height.Height = new GridLength(0);
                grid_InputSelection_label_in3_height.Height = new GridLength(0);
                grid_InputSelection_label_in4_height.Height = new GridLength(0);

                grid_InputSelection_out2_width.Width = new GridLength(0);
                grid_InputSelection_out3_width.Width = new GridLength(0);
                grid_InputSelection_out4_width.Width = new GridLength(0);

                grid_OutputControl_out2_width.Width = new GridLength(0);
                grid_OutputControl_out3_width.Width = new GridLength(0);
                grid_OutputControl_out4_width.Width = new GridLength(0);


                label_amp_temperature_out1_2.Width = 70;
                label_amp_temperature_out1_2.Margin = new Thickness(0, 244, 0, 0);

                label_amp_temperature_out3_4.Visibility = Visibility.Hidden;
            }
			else if (device_version.IndexOf("DF", 8, 2) == 8)  // 2x2, in8 optional, out4
            {
                // disable features
                // Grid Width
                grid_Input_in2_width.Width = grid_Input_in1_width.Width;
                grid_Input_in3_width.Width = new GridLength(0);
                grid_Input_in4_width.Width = new GridLength(0);
                grid_Output_out2_width.Width = grid_Output_out1_width.Width;
                grid_Output_out3_width.Width = new GridLength(0);
                grid_Output_out4_width.Width = new GridLength(0);

                // The in2 rows for out3 and out4 are also restored here, but those columns are
                // collapsed below, so they stay hidden.
                grid_InputSelection_out1_in2_height.Height = grid_InputSelection_out1_in1_height.Height;   // in x1, out x
                grid_InputSelection_out1_in3_height.Height = new GridLength(0);
                grid_InputSelection_out1_in4_height.Height = new GridLength(0);

                grid_InputSelection_out2_in2_height.Height = grid_InputSelection_out2_in1_height.Height;
                grid_InputSelection_out2_in3_height.Height = new GridLength(0);
                grid_InputSelection_out2_in4_height.Height = new GridLength(0);

                grid_InputSelection_out3_in2_height.Height = grid_InputSelection_out3_in1_height.Height;
                grid_InputSelection_out3_in3_height.Height = new GridLength(0);
                grid_InputSelection_out3_in4_height.Height = new GridLength(0);

                grid_InputSelection_out4_in2_height.Height = grid_InputSelection_out4_in1_height.Height;
                grid_InputSelection_out4_in3_height.Height = new GridLength(0);
                grid_InputSelection_out4_in4_height.Height = new GridLength(0);

                grid_InputSelection_label_in2_height.Height = grid_InputSelection_label_in1_height.Height;
                grid_InputSelection_label_in3_height.Height = new GridLength(0);
                grid_InputSelection_label_in4_height.Height = new GridLength(0);

                grid_InputSelection_out2_width.Width = grid_InputSelection_out1_width.Width;
                grid_InputSelection_out3_width.Width = new GridLength(0);
                grid_InputSelection_out4_width.Width = new GridLength(0);

                grid_OutputControl_out2_width.Width = grid_OutputControl_out1_width.Width;
                grid_OutputControl_out3_width.Width = new GridLength(0);
                grid_OutputControl_out4_width.Width = new GridLength(0);

                // The label spans both visible output columns: width 210 with a negative right
                // margin of -105 lets it extend past its own column.
                label_amp_temperature_out1_2.Width = 210;
                label_amp_temperature_out1_2.Margin = new Thickness(34, 244, -105, 0);

                label_amp_temperature_out3_4.Visibility = Visibility.Hidden;
            }
            else if (device_version.IndexOf("DG", 8, 2) == 8)  // 2x2, audio level control, in8 optional, out4
            {
                // disable features
                // Grid Width
                grid_Input_in2_width.Width = grid_Input_in1_width.Width;
                // The DG branch makes exactly the same assignments as the DF branch: channels 1
                // and 2 are sized and channels 3 and 4 are collapsed.
                grid_Input_in3_width.Width = new GridLength(0);
                grid_Input_in4_width.Width = new GridLength(0);
                grid_Output_out2_width.Width = grid_Output_out1_width.Width;
                grid_Output_out3_width.Width = new GridLength(0);
                grid_Output_out4_width.Width = new GridLength(0);

                grid_InputSelection_out1_in2_height.Height = grid_InputSelection_out1_in1_height.Height;   // in x1, out x
                grid_InputSelection_out1_in3_height.Height = new GridLength(0);
                grid_InputSelection_out1_in4_height.Height = new GridLength(0);

                grid_InputSelection_out2_in2_height.Height = grid_InputSelection_out2_in1_height.Height;
                grid_InputSelection_out2_in3_height.Height = new GridLength(0);
                grid_InputSelection_out2_in4_height.Height = new GridLength(0);

                grid_InputSelection_out3_in2_height.Height = grid_InputSelection_out3_in1_height.Height;
                grid_InputSelection_out3_in3_height.Height = new GridLength(0);
                grid_InputSelection_out3_in4_height.Height = new GridLength(0);

                grid_InputSelection_out4_in2_height.Height = grid_InputSelection_out4_in1_height.Height;
                grid_InputSelection_out4_in3_height.Height = new GridLength(0);
                grid_InputSelection_out4_in4_height.Height = new GridLength(0);

                grid_InputSelection_label_in2_height.Height = grid_InputSelection_label_in1_height.Height;
                grid_InputSelection_label_in3_height.Height = new GridLength(0);
                grid_InputSelection_label_in4_height.Height = new GridLength(0);

                grid_InputSelection_out2_width.Width = grid_InputSelection_out1_width.Width;
                grid_InputSelection_out3_width.Width = new GridLength(0);
                grid_InputSelection_out4_width.Width = new GridLength(0);

                grid_OutputControl_out2_width.Width = grid_OutputControl_out1_width.Width;
                grid_OutputControl_out3_width.Width = new GridLength(0);
                grid_OutputControl_out4_width.Width = new GridLength(0);

                label_amp_temperature_out1_2.Width = 210;
                label_amp_temperature_out1_2.Margin = new Thickness(34, 244, -105, 0);

                label_amp_temperature_out3_4.Visibility = Visibility.Hidden;
            }
            else if (device_version.IndexOf("DH", 8, 2) == 8)  // 4x4, in8 optional, out4
            {
                // disable features
                // Grid Width
                grid_Input_in2_width.Width = grid_Input_in1_width.Width;
                // Every in2 to in4 and out2 to out4 column and row copies the channel 1 size,
                // which undoes any zeroing left by a previous redraw for a smaller model.
                grid_Input_in3_width.Width = grid_Input_in1_width.Width;
                grid_Input_in4_width.Width = grid_Input_in1_width.Width;
                grid_Output_out2_width.Width = grid_Output_out1_width.Width;
                grid_Output_out3_width.Width = grid_Output_out1_width.Width;
                grid_Output_out4_width.Width = grid_Output_out1_width.Width;

                grid_InputSelection_out1_in2_height.Height = grid_InputSelection_out1_in1_height.Height;   // in x, out x
                grid_InputSelection_out1_in3_height.Height = grid_InputSelection_out1_in1_height.Height;
                grid_InputSelection_out1_in4_height.Height = grid_InputSelection_out1_in1_height.Height;

                grid_InputSelection_out2_in2_height.Height = grid_InputSelection_out2_in1_height.Height;
                grid_InputSelection_out2_in3_height.Height = grid_InputSelection_out2_in1_height.Height;
                grid_InputSelection_out2_in4_height.Height = grid_InputSelection_out2_in1_height.Height;

                grid_InputSelection_out3_in2_height.Height = grid_InputSelection_out3_in1_height.Height;
                grid_InputSelection_out3_in3_height.Height = grid_InputSelection_out3_in1_height.Height;
                grid_InputSelection_out3_in4_height.Height = grid_InputSelection_out3_in1_height.Height;

                grid_InputSelection_out4_in2_height.Height = grid_InputSelection_out4_in1_height.Height;
                grid_InputSelection_out4_in3_height.Height = grid_InputSelection_out4_in1_height.Height;
                grid_InputSelection_out4_in4_height.Height = grid_InputSelection_out4_in1_height.Height;

                grid_InputSelection_label_in2_height.Height = grid_InputSelection_label_in1_height.Height;
                grid_InputSelection_label_in3_height.Height = grid_InputSelection_label_in1_height.Height;
                grid_InputSelection_label_in4_height.Height = grid_InputSelection_label_in1_height.Height;

                grid_InputSelection_out2_width.Width = grid_InputSelection_out1_width.Width;
                grid_InputSelection_out3_width.Width = grid_InputSelection_out1_width.Width;
                grid_InputSelection_out4_width.Width = grid_InputSelection_out1_width.Width;

                grid_OutputControl_out2_width.Width = grid_OutputControl_out1_width.Width;
                grid_OutputControl_out3_width.Width = grid_OutputControl_out1_width.Width;
                grid_OutputControl_out4_width.Width = grid_OutputControl_out1_width.Width;

                // For four outputs the out1_2 label is sized to 152 and shifted to share space
                // with the out3_4 label shown below.
                label_amp_temperature_out1_2.Width = 152;
                label_amp_temperature_out1_2.Margin = new Thickness(6, 244, -76, 0);

                // This and the DJ branch are the only places the out3_4 temperature label is made
                // visible.
                label_amp_temperature_out3_4.Visibility = Visibility.Visible;
            }
            else if (device_version.IndexOf("DJ", 8, 2) == 8)  // 4x4, audio level control, in8 optional, out4
            {
                // disable features
                // Grid Width
                grid_Input_in2_width.Width = grid_Input_in1_width.Width;
                // The DJ branch makes exactly the same assignments as the DH branch, with all four
                // inputs and outputs sized.
                grid_Input_in3_width.Width = grid_Input_in1_width.Width;
                grid_Input_in4_width.Width = grid_Input_in1_width.Width;
                grid_Output_out2_width.Width = grid_Output_out1_width.Width;
                grid_Output_out3_width.Width = grid_Output_out1_width.Width;
                grid_Output_out4_width.Width = grid_Output_out1_width.Width;

                grid_InputSelection_out1_in2_height.Height = grid_InputSelection_out1_in1_height.Height;   // in x, out x
                grid_InputSelection_out1_in3_height.Height = grid_InputSelection_out1_in1_height.Height;
                grid_InputSelection_out1_in4_height.Height = grid_InputSelection_out1_in1_height.Height;

                grid_InputSelection_out2_in2_height.Height = grid_InputSelection_out2_in1_height.Height;
                grid_InputSelection_out2_in3_height.Height = grid_InputSelection_out2_in1_height.Height;
                grid_InputSelection_out2_in4_height.Height = grid_InputSelection_out2_in1_height.Height;

                grid_InputSelection_out3_in2_height.Height = grid_InputSelection_out3_in1_height.Height;
                grid_InputSelection_out3_in3_height.Height = grid_InputSelection_out3_in1_height.Height;
                grid_InputSelection_out3_in4_height.Height = grid_InputSelection_out3_in1_height.Height;

                grid_InputSelection_out4_in2_height.Height = grid_InputSelection_out4_in1_height.Height;
                grid_InputSelection_out4_in3_height.Height = grid_InputSelection_out4_in1_height.Height;
                grid_InputSelection_out4_in4_height.Height = grid_InputSelection_out4_in1_height.Height;

                grid_InputSelection_label_in2_height.Height = grid_InputSelection_label_in1_height.Height;
                grid_InputSelection_label_in3_height.Height = grid_InputSelection_label_in1_height.Height;
                grid_InputSelection_label_in4_height.Height = grid_InputSelection_label_in1_height.Height;

                grid_InputSelection_out2_width.Width = grid_InputSelection_out1_width.Width;
                grid_InputSelection_out3_width.Width = grid_InputSelection_out1_width.Width;
                grid_InputSelection_out4_width.Width = grid_InputSelection_out1_width.Width;

                grid_OutputControl_out2_width.Width = grid_OutputControl_out1_width.Width;
                grid_OutputControl_out3_width.Width = grid_OutputControl_out1_width.Width;
                grid_OutputControl_out4_width.Width = grid_OutputControl_out1_width.Width;

                label_amp_temperature_out1_2.Width = 152;
                label_amp_temperature_out1_2.Margin = new Thickness(6, 244, -76, 0);

                label_amp_temperature_out3_4.Visibility = Visibility.Visible;
            }





            // Handlers come back only after every control value and layout size above has been
            // set.
            MainWindowAddEventHandlers();

            // Schedule GUI
            if (ProgressBarWindow != null)
            {
                // When a progress bar window exists, Activate brings it back to the foreground
                // after the redraw.
                ProgressBarWindow.Activate();
            }
        }

        #endregion


        #region UpdatePresetAction()

        /// <summary>
        /// Update the preset action window
        /// </summary>
        public void UpdatePresetAction()
        {
            // update the combobox items
            int i, PresetListNum, PresetNum;
            // Queried once before the loop, so every entry is handled under the same support
            // answer.
            bool supports_labels = DeviceSupportsPresetName();

            // rebuild list of items
            for (i = 0; i < comboBox_preset_action.Items.Count; i++)
            {
                // The mapping returns a 1-based preset number, and PresetNum is its zero-based
                // index into device_preset.name. For example, an entry that maps to preset 3 reads
                // name[2].
                PresetListNum = ComboBox_preset_action_GetPresetNumFromListIndex(i);
                PresetNum = PresetListNum - 1;

                // Entries that map to 0 or to a number above MAX_NUM_PRESET are not presets and
                // are left unchanged.
                if (PresetListNum > 0 && PresetListNum <= MAX_NUM_PRESET)
                {
                    if (supports_labels)  // update item name 
                    {
                        // PresetActionDataList is indexed with the same i as the combobox items,
                        // so it must run parallel to them and hold at least Items.Count entries.
                        PresetActionDataList[i].Name = ActiveRepo.device_preset.name[PresetNum].ToString();
                        PresetActionDataList[i].IsSelectable = true;
                    }
                    else if (i >= PRESET_ACTION_RENAME_ROW) // mark the RENAME entries as unselectable
                    {
                        // Without label support, entries before PRESET_ACTION_RENAME_ROW keep
                        // their current name and selectable state. Names are never rewritten in
                        // this case.
                        PresetActionDataList[i].IsSelectable = false;
                    }
                }
            }

            // Refresh makes the combobox re-read its items, so the changed Name and IsSelectable
            // values appear.
            comboBox_preset_action.Items.Refresh();
            // Each call leaves the first entry selected, whatever the user had picked before.
            comboBox_preset_action.SelectedIndex = 0;
        }

        #endregion


        #region UpdateInputRadioSelection()

        /// <summary>
        /// Update the input selection radio controls
        /// </summary>
        public void UpdateInputRadioSelection()
        {
            // The loop starts at MIN_NUM_OUT and runs up to and including MAX_NUM_INPUT.
            for (int inputNum = MIN_NUM_OUT; inputNum <= MAX_NUM_INPUT; inputNum++)
            {
                // Input 5 is handled whatever device_config.numinput says. The other inputs are
                // handled only while strictly below numinput.
                if (inputNum < ActiveRepo.device_config.numinput || inputNum == 5)
                {
                    // The radio switches below compare this zero-based value against INPUT_IN1 to
                    // INPUT_IN5.
                    int inputNumZeroBase = inputNum - 1;

                    // Set the mixout source selection 
                    if (RepoGet_active_mixoutXinY_source(INPUT_IN1, inputNumZeroBase))
                    {
                        // If the repo reports this input as a source for the out1 group, its radio
                        // in the out1 column is checked. Only true is ever assigned, so no radio
                        // button is cleared explicitly. An index with no matching case does
                        // nothing.
                        switch (inputNumZeroBase)
                        {
                            case INPUT_IN1:
                                radioButton_mix_out1_in1.IsChecked = true;
                                break;
                            case INPUT_IN2:
                                radioButton_mix_out1_in2.IsChecked = true;
                                break;
                            case INPUT_IN3:
                                radioButton_mix_out1_in3.IsChecked = true;
                                break;
                            case INPUT_IN4:
                                radioButton_mix_out1_in4.IsChecked = true;
                                break;
                            case INPUT_IN5:
                                radioButton_mix_out1_in5.IsChecked = true;
                                break;
                            default:
                                break;
                        }
                    }


                    // Same mapping for the out2 radio group, which is queried with INPUT_IN2 as
                    // the first argument. The out3 and out4 groups below follow the same pattern
                    // with INPUT_IN3 and INPUT_IN4.
                    if (RepoGet_active_mixoutXinY_source(INPUT_IN2, inputNumZeroBase))
                    {
                        switch (inputNumZeroBase)
                        {
                            case INPUT_IN1:
                                radioButton_mix_out2_in1.IsChecked = true;
                                break;
                            case INPUT_IN2:
                                radioButton_mix_out2_in2.IsChecked = true;
                                break;
                            case INPUT_IN3:
                                radioButton_mix_out2_in3.IsChecked = true;
                                break;
                            case INPUT_IN4:
                                radioButton_mix_out2_in4.IsChecked = true;
                                break;
                            case INPUT_IN5:
                                radioButton_mix_out2_in5.IsChecked = true;
                                break;
                            default:
                                break;
                        }
                    }


                    if (RepoGet_active_mixoutXinY_source(INPUT_IN3, inputNumZeroBase))
                    {
                        switch (inputNumZeroBase)
                        {
                            case INPUT_IN1:
                                radioButton_mix_out3_in1.IsChecked = true;
                                break;
                            case INPUT_IN2:
                                radioButton_mix_out3_in2.IsChecked = true;
                                break;
                            case INPUT_IN3:
                                radioButton_mix_out3_in3.IsChecked = true;
                                break;
                            case INPUT_IN4:
                                radioButton_mix_out3_in4.IsChecked = true;
                                break;
                            case INPUT_IN5:
                                radioButton_mix_out3_in5.IsChecked = true;
                                break;
                            default:
                                break;
                        }
                    }


                    if (RepoGet_active_mixoutXinY_source(INPUT_IN4, inputNumZeroBase))
                    {
                        switch (inputNumZeroBase)
                        {
                            case INPUT_IN1:
                                radioButton_mix_out4_in1.IsChecked = true;
                                break;
                            case INPUT_IN2:
                                radioButton_mix_out4_in2.IsChecked = true;
                                break;
                            case INPUT_IN3:
                                radioButton_mix_out4_in3.IsChecked = true;
                                break;
                            case INPUT_IN4:
                                radioButton_mix_out4_in4.IsChecked = true;
                                break;
                            case INPUT_IN5:
                                radioButton_mix_out4_in5.IsChecked = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        #endregion


        #region UpdateOutputRadioSelection()

        /// <summary>
        /// Update Output radio selections
        /// </summary>
        public void UpdateOutputRadioSelection()
        {
            // Outputs 1 to device_config.numoutput are visited. Only the first four have radio
            // pairs, and any higher number falls to the default case.
            for (int OutputNum = MIN_NUM_OUT; OutputNum <= ActiveRepo.device_config.numoutput; OutputNum++)
			{
                // The repo getter takes a zero-based output index, while the switch below uses the
                // 1-based number.
                int OutputNumZeroBase = OutputNum-1;
                // The type is read once per output and compared with the OutputTypeLoZ enum value
                // as an int.
                int selected_type = RepoGet_active_outX_type(OutputNumZeroBase);

                switch (OutputNum)
                {
                    case MIN_NUM_OUT:
                        // Any value other than OutputTypeLoZ, including an unrecognised one,
                        // checks the Hi radio.
                        if (selected_type == (int)OutputTypeEnum.OutputTypeLoZ)
                        {
                            radioButton_out1_typeLo.IsChecked = true;
                        }
                        else
                        {
                            radioButton_out1_typeHi.IsChecked = true;
                        }
                        break;
                    case MIN_NUM_OUT + 1:
                        if (selected_type == (int)OutputTypeEnum.OutputTypeLoZ)
                        {
                            radioButton_out2_typeLo.IsChecked = true;
                        }
                        else
                        {
                            radioButton_out2_typeHi.IsChecked = true;
                        }
                        break;
                    case MIN_NUM_OUT + 2:
                        if (selected_type == (int)OutputTypeEnum.OutputTypeLoZ)
                        {
                            radioButton_out3_typeLo.IsChecked = true;
                        }
                        else
                        {
                            radioButton_out3_typeHi.IsChecked = true;
                        }
                        break;
                    case MIN_NUM_OUT + 3:
                        if (selected_type == (int)OutputTypeEnum.OutputTypeLoZ)
                        {
                            radioButton_out4_typeLo.IsChecked = true;
                        }
                        else
                        {
                            radioButton_out4_typeHi.IsChecked = true;
                        }
                        break;
                    default:
                        break;
                }
			}
        }

        #endregion


        #region UpdateInputs()

        /// <summary>
        /// Update the input names and levels
        /// </summary>
        public void UpdateInputs()
        {
            // Update the web-control text
            textbox_in1.Text = RepoGet_active_inX_name(INPUT_IN1);
            // Only inputs 1 to 4 have name boxes. Input 5 gets a volume and a mode but no name
            // here.
            textbox_in2.Text = RepoGet_active_inX_name(INPUT_IN2);
            textbox_in3.Text = RepoGet_active_inX_name(INPUT_IN3);
            textbox_in4.Text = RepoGet_active_inX_name(INPUT_IN4);


            // Each button is redrawn after its text box is assigned, so it sees the updated name.
            RedrawButton_in1_name();
            RedrawButton_in2_name();
            RedrawButton_in3_name();
            RedrawButton_in4_name();


            // All five volumes go to both the slider and the UpDown so the two controls agree.
            // Each value is fetched separately for each control.
            slider_vol_in1.Value = RepoGet_active_inX_vol(INPUT_IN1);
            slider_vol_in2.Value = RepoGet_active_inX_vol(INPUT_IN2);
            slider_vol_in3.Value = RepoGet_active_inX_vol(INPUT_IN3);
            slider_vol_in4.Value = RepoGet_active_inX_vol(INPUT_IN4);
            slider_vol_in5.Value = RepoGet_active_inX_vol(INPUT_IN5);

            // These assignments raise ValueChanged while the caller has the handlers detached.
            UpDown_vol_in1.Value = RepoGet_active_inX_vol(INPUT_IN1);
            UpDown_vol_in2.Value = RepoGet_active_inX_vol(INPUT_IN2);
            UpDown_vol_in3.Value = RepoGet_active_inX_vol(INPUT_IN3);
            UpDown_vol_in4.Value = RepoGet_active_inX_vol(INPUT_IN4);
            UpDown_vol_in5.Value = RepoGet_active_inX_vol(INPUT_IN5);

            // in5 mode set
            if (RepoGet_active_inX_mode(INPUT_IN5) == 't')
            {
                // Mode 't' selects one of the frequency entries. Any other mode selects entry 0.
                int freq = RepoGet_active_inX_freq(INPUT_IN5);
                // Mapping from frequency to combobox entry: 500 → 1, 2000 → 2, 5000 → 3, 10000 →
                // 4.
                if (freq == 500)
                {
                    comboBox_in5_selection.SelectedIndex = 1;
                }
                else if (freq == 5000)
                {
                    comboBox_in5_selection.SelectedIndex = 3;
                }
                else if (freq == 10000)
                {
                    comboBox_in5_selection.SelectedIndex = 4;
                }
                else // 2000
                {
                    // Any frequency not listed above falls here. For example, a stored 1000 also
                    // shows entry 2.
                    comboBox_in5_selection.SelectedIndex = 2;
                }
            }
            else
            {
                // Every mode other than 't' shows entry 0, regardless of the stored frequency.
                comboBox_in5_selection.SelectedIndex = 0; // audio board mode
            }
        }
        #endregion
    }
}
