/*
 * Handles the main window's output toggles, the preset action list, the device-model and input-5
 * source pickers, the background status updater, repository defaults and the version reads used
 * before a firmware update. UI handlers pass zero-based channel indices to RepoSave_* methods and
 * show an error box when one of them returns false. Preset actions branch on OfflineModeFlag:
 * online they go through device commands, while offline they copy fields in memory between
 * ActiveRepo and a PresetRepo slot. Updater events arrive off the UI thread, are marshalled with
 * Dispatcher.Invoke, and are dropped once statusUpdater has been set to null. DefaultRepo rebuilds
 * device, channel and preset defaults, chosen by a one-letter action code.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.IO.Ports;

using System.Linq;

using System.Management;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //
        // Main Window Event Handling
        //

        private void ToggleButton_invert_out2_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a bool?, so comparing it with true maps the indeterminate null state to
            // false. The output index passed on is zero-based, so the second output's button sends
            // 1.
            bool invert = ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true);
            if (!RepoSave_active_outX_invert(1, invert)) {
                System.Windows.MessageBox.Show("Failed to update invert.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same pattern for the third output, which is index 2.
        /// </summary>
        private void ToggleButton_invert_out3_Click(object sender, RoutedEventArgs e)
        {
            bool invert = ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true);
            if (!RepoSave_active_outX_invert(2, invert)) {
                System.Windows.MessageBox.Show("Failed to update invert.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same pattern for the fourth output, which is index 3.
        /// </summary>
        private void ToggleButton_invert_out4_Click(object sender, RoutedEventArgs e)
        {
            bool invert = ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true);
            if (!RepoSave_active_outX_invert(3, invert)) {
                System.Windows.MessageBox.Show("Failed to update invert.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// External-mute toggles follow the invert pattern, with out1 mapped to index 0 through
        /// out4 mapped to index 3.
        /// </summary>
        private void ToggleButton_extMuteEnable_out1_Click(object sender, RoutedEventArgs e)
        {
            bool extmute = ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true);
            // On failure the button's checked state is left as the user set it; only the message
            // box reports that the update did not go through.
            if (!RepoSave_active_outX_extmute(0, extmute)) {
                System.Windows.MessageBox.Show("Failed to update external mute.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ToggleButton_extMuteEnable_out2_Click(object sender, RoutedEventArgs e)
        {
            bool extmute = ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true);
            if (!RepoSave_active_outX_extmute(1, extmute)) {
                System.Windows.MessageBox.Show("Failed to update external mute.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ToggleButton_extMuteEnable_out3_Click(object sender, RoutedEventArgs e)
        {
            bool extmute = ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true);
            if (!RepoSave_active_outX_extmute(2, extmute)) {
                System.Windows.MessageBox.Show("Failed to update external mute.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ToggleButton_extMuteEnable_out4_Click(object sender, RoutedEventArgs e)
        {
            bool extmute = ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true);
            if (!RepoSave_active_outX_extmute(3, extmute)) {
                System.Windows.MessageBox.Show("Failed to update external mute.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        //
        // preset combo box
        //

        int ComboBox_preset_action_GetPresetNumFromListIndex(int listIndex)
        {
            int presetNum;

            // Maps a position in the preset action list to a one-based preset number. The list has
            // three blocks of ten entries: recall at 4–13, save at 17–26 and rename at 30–39.
            // Every other position yields 0. Example: index 22 falls in the save block, so 22 − 17
            // + 1 = 6.
            switch (listIndex) {
            //== RECALL =============================
            case 4:   presetNum = 1;  break;
            case 5:   presetNum = 2;  break;
            case 6:   presetNum = 3;  break;
            case 7:   presetNum = 4;  break;
            case 8:   presetNum = 5;  break;
            case 9:   presetNum = 6;  break;
            case 10:  presetNum = 7;  break;
            case 11:  presetNum = 8;  break;
            case 12:  presetNum = 9;  break;
            case 13:  presetNum = 10; break;
            //== SAVE ===============================
            case 17:  presetNum = 1;  break;
            case 18:  presetNum = 2;  break;
            case 19:  presetNum = 3;  break;
            case 20:  presetNum = 4;  break;
            case 21:  presetNum = 5;  break;
            case 22:  presetNum = 6;  break;
            case 23:  presetNum = 7;  break;
            case 24:  presetNum = 8;  break;
            case 25:  presetNum = 9;  break;
            case 26:  presetNum = 10; break;
            //== RENAME =============================
            case 30:  presetNum = 1;  break;
            case 31:  presetNum = 2;  break;
            case 32:  presetNum = 3;  break;
            case 33:  presetNum = 4;  break;
            case 34:  presetNum = 5;  break;
            case 35:  presetNum = 6;  break;
            case 36:  presetNum = 7;  break;
            case 37:  presetNum = 8;  break;
            case 38:  presetNum = 9;  break;
            case 39:  presetNum = 10; break;
            // => default:
            default:  presetNum = 0;  break;
            }

            // Callers treat 0 as no preset, because SelectionMade rejects any number outside
            // 1..MAX_NUM_PRESET.
            return presetNum;
        }

        private void ComboBox_preset_action_DropDownOpened(object sender, EventArgs e)
        {
            Console.WriteLine("ComboBox_preset_action_DropDownOpened");

            // preset names can only be read from devices that support them
            if (!DeviceSupportsPresetName()) {
                return;
            }

            // One CommandHandler is reused for every request and only param changes between them.
            // Each request asks for device/preset/nameN, and each reply is handed to
            // RepoSet_device_preset_nameX.
            CommandHandler ch = new CommandHandler();
            ch.operation = "get";
            ch.valueHandler = new CommandHandler.ValueHandler(RepoSet_device_preset_nameX);

            ch.section = "device";
            ch.group = "preset";

            // The loop is one-based and bounded by device_config.numpreset: a count of 10 requests
            // name1 through name10, and a count of 0 sends nothing. The result of each get is not
            // checked, so one failed read does not stop the remaining ones.
            for (int i=1; i<=ActiveRepo.device_config.numpreset; i++) {
                ch.param = "name" + i.ToString();
                ProcessCommand_get(ch);
            }

            // Called once, after all name requests have been issued.
            UpdatePresetAction();
        }

        private void ComboBox_preset_action_DropDownClosed(object sender, EventArgs e)
        {
            Console.WriteLine("ComboBox_preset_action_DropDownClosed");
            // SelectionMade runs here only while the flag is still true. SelectionChanged clears
            // the flag when the change happened with the list open, so a pick made with the mouse
            // is handled once, in SelectionChanged, and not a second time on close.
            if (comboBox_Preset_handleFlag) {
                ComboBox_preset_action_SelectionMade();
            }
            // Restores the flag for the next open/close cycle.
            comboBox_Preset_handleFlag = true;
        }

        private void ComboBox_preset_action_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Console.WriteLine("ComboBox_preset_action_SelectionChanged");

            var cb = (sender as ComboBox);
            if (cb.IsDropDownOpen) {
                comboBox_Preset_handleFlag = false;
            } else {
                comboBox_Preset_handleFlag = true;
            }
            // Runs on every change, including the change SelectionMade causes itself when it
            // resets the list to item 0. That nested call returns at once, because index 0 maps to
            // preset 0.
            ComboBox_preset_action_SelectionMade();
        }

        private void ComboBox_preset_action_SelectionMade() {
            // Guards against a cleared selection (index -1) or an empty item before the index is
            // mapped.
            if (comboBox_preset_action.SelectedIndex < 0  ||  comboBox_preset_action.SelectedValue == null)  {
                return;
            }

            int presetNum = ComboBox_preset_action_GetPresetNumFromListIndex(comboBox_preset_action.SelectedIndex);
            int presetIndex = presetNum - 1;
            // An out-of-range number also skips the reset to item 0 at the end. Example: index 14
            // maps to 0 and returns here, so that position stays selected.
            if (presetNum < 1 || presetNum > MAX_NUM_PRESET) {
                return;
            }

            Console.WriteLine("ComboBox_preset_action_SelectionMade");

            // case 0:  ComboBox_preset_action.Default  ==> select nothing
            if ((comboBox_preset_action.SelectedIndex > 3) && (comboBox_preset_action.SelectedIndex < 17)) {
                if (!OfflineModeFlag) {
                    if (RepoSave_device_preset_recall(presetIndex)) {
                        UpdateAllOpenWindows();
                    } else {
                        System.Windows.MessageBox.Show("Failed to recall Preset", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                } else {
                    // Offline - update from PresetRepo
                    int i,j;

                    //==== INPUTS ======
                    for (i=0; i<MAX_NUM_INPUT; i++) {
                        // Offline recall copies the stored slot into ActiveRepo field by field.
                        // Only filter[0] of each output is copied, and type and monitor keep their
                        // current values.
                        ActiveRepo.input_in[i].name = PresetRepo[presetIndex].input_in[i].name;
                        ActiveRepo.input_in[i].mode = PresetRepo[presetIndex].input_in[i].mode;
                        ActiveRepo.input_in[i].vol = PresetRepo[presetIndex].input_in[i].vol;
                    }
                    // freq is copied for INPUT_IN5 alone; the other inputs' freq values are not
                    // transferred.
                    ActiveRepo.input_in[INPUT_IN5].freq = PresetRepo[presetIndex].input_in[INPUT_IN5].freq;

                    //=== MIXER ========
                    for (i=0; i<MAX_NUM_OUTPUT; i++) {
                        for (j=0; j<MAX_NUM_INPUT; j++) {
                            // mixer_mix is indexed [output, input], and every routing flag of
                            // every output is copied.
                            ActiveRepo.mixer_mix[i,j].source = PresetRepo[presetIndex].mixer_mix[i,j].source;
                        }
                    }

                    //==== OUTPUTS =====
                    for (i=0; i<MAX_NUM_OUTPUT; i++) {
                        ActiveRepo.output_out[i].name = PresetRepo[presetIndex].output_out[i].name;
                        //type is read only
                        //monitor is read only
                        ActiveRepo.output_out[i].invert = PresetRepo[presetIndex].output_out[i].invert;
                        ActiveRepo.output_out[i].mute = PresetRepo[presetIndex].output_out[i].mute;
                        ActiveRepo.output_out[i].extmute = PresetRepo[presetIndex].output_out[i].extmute;
                        ActiveRepo.output_out[i].vol = PresetRepo[presetIndex].output_out[i].vol;
                        ActiveRepo.output_out[i].filter[0].enable = PresetRepo[presetIndex].output_out[i].filter[0].enable;
                        ActiveRepo.output_out[i].filter[0].type = PresetRepo[presetIndex].output_out[i].filter[0].type;
                        ActiveRepo.output_out[i].filter[0].freq = PresetRepo[presetIndex].output_out[i].filter[0].freq;
                        ActiveRepo.output_out[i].filter[0].gain = PresetRepo[presetIndex].output_out[i].filter[0].gain;
                        ActiveRepo.output_out[i].filter[0].q = PresetRepo[presetIndex].output_out[i].filter[0].q;
                        ActiveRepo.output_out[i].filter[0].family = PresetRepo[presetIndex].output_out[i].filter[0].family;
                        ActiveRepo.output_out[i].filter[0].slope = PresetRepo[presetIndex].output_out[i].filter[0].slope;
                        ActiveRepo.output_out[i].compressor.enable = PresetRepo[presetIndex].output_out[i].compressor.enable;
                        ActiveRepo.output_out[i].compressor.threshold = PresetRepo[presetIndex].output_out[i].compressor.threshold;
                        ActiveRepo.output_out[i].compressor.makeup = PresetRepo[presetIndex].output_out[i].compressor.makeup;
                        ActiveRepo.output_out[i].compressor.ratio = PresetRepo[presetIndex].output_out[i].compressor.ratio;
                        ActiveRepo.output_out[i].compressor.knee = PresetRepo[presetIndex].output_out[i].compressor.knee;
                        ActiveRepo.output_out[i].compressor.attack = PresetRepo[presetIndex].output_out[i].compressor.attack;
                        ActiveRepo.output_out[i].compressor.hold = PresetRepo[presetIndex].output_out[i].compressor.hold;
                        ActiveRepo.output_out[i].compressor.release = PresetRepo[presetIndex].output_out[i].compressor.release;
                    }

                    // Offline, only the main window is redrawn, whereas the online path calls
                    // UpdateAllOpenWindows.
                    MainWindowRedraw();
                }
            } else if ((comboBox_preset_action.SelectedIndex > 16) && (comboBox_preset_action.SelectedIndex < 30)) {
                // Save block. The test admits 17–29, which in effect means 17–26. Online, the
                // device stores its current settings in the slot and no UI refresh follows.
                if (!OfflineModeFlag) {
                    if (!RepoSave_device_preset_save(presetIndex)) {
                        System.Windows.MessageBox.Show("Failed to save to Preset", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                } else {
                    // Offline - update from ActiveRepo to PresetRepo
                    int i,j;

                    //==== INPUTS =====
                    for (i=0; i<MAX_NUM_INPUT; i++) {
                        // Offline save mirrors offline recall in the opposite direction, copying
                        // from ActiveRepo into PresetRepo[presetIndex] over the same set of
                        // fields.
                        PresetRepo[presetIndex].input_in[i].name = ActiveRepo.input_in[i].name;
                        PresetRepo[presetIndex].input_in[i].mode = ActiveRepo.input_in[i].mode;
                        PresetRepo[presetIndex].input_in[i].vol = ActiveRepo.input_in[i].vol;
                    }
                    PresetRepo[presetIndex].input_in[INPUT_IN5].freq = ActiveRepo.input_in[INPUT_IN5].freq;

                    //=== MIXER =======
                    for (i=0; i<MAX_NUM_OUTPUT; i++) {
                        for (j=0; j<MAX_NUM_INPUT; j++) {
                            PresetRepo[presetIndex].mixer_mix[i,j].source = ActiveRepo.mixer_mix[i,j].source;
                        }
                    }

                    //==== OUTPUTS =====
                    for (i=0; i<MAX_NUM_OUTPUT; i++) {
                        PresetRepo[presetIndex].output_out[i].name = ActiveRepo.output_out[i].name;
                        //type is read only
                        //monitor is read only
                        PresetRepo[presetIndex].output_out[i].invert = ActiveRepo.output_out[i].invert;
                        PresetRepo[presetIndex].output_out[i].mute = ActiveRepo.output_out[i].mute;
                        PresetRepo[presetIndex].output_out[i].extmute = ActiveRepo.output_out[i].extmute;
                        // vol should not be saved in preset
                        PresetRepo[presetIndex].output_out[i].vol = PresetRepo[presetIndex].output_out[i].vol;
                        PresetRepo[presetIndex].output_out[i].filter[0].enable = ActiveRepo.output_out[i].filter[0].enable;
                        PresetRepo[presetIndex].output_out[i].filter[0].type = ActiveRepo.output_out[i].filter[0].type;
                        PresetRepo[presetIndex].output_out[i].filter[0].freq = ActiveRepo.output_out[i].filter[0].freq;
                        PresetRepo[presetIndex].output_out[i].filter[0].gain = ActiveRepo.output_out[i].filter[0].gain;
                        PresetRepo[presetIndex].output_out[i].filter[0].q = ActiveRepo.output_out[i].filter[0].q;
                        PresetRepo[presetIndex].output_out[i].filter[0].family = ActiveRepo.output_out[i].filter[0].family;
                        PresetRepo[presetIndex].output_out[i].filter[0].slope = ActiveRepo.output_out[i].filter[0].slope;
                        PresetRepo[presetIndex].output_out[i].compressor.enable = ActiveRepo.output_out[i].compressor.enable;
                        PresetRepo[presetIndex].output_out[i].compressor.threshold = ActiveRepo.output_out[i].compressor.threshold;
                        PresetRepo[presetIndex].output_out[i].compressor.makeup = ActiveRepo.output_out[i].compressor.makeup;
                        PresetRepo[presetIndex].output_out[i].compressor.ratio = ActiveRepo.output_out[i].compressor.ratio;
                        PresetRepo[presetIndex].output_out[i].compressor.knee = ActiveRepo.output_out[i].compressor.knee;
                        PresetRepo[presetIndex].output_out[i].compressor.attack = ActiveRepo.output_out[i].compressor.attack;
                        PresetRepo[presetIndex].output_out[i].compressor.hold = ActiveRepo.output_out[i].compressor.hold;
                        PresetRepo[presetIndex].output_out[i].compressor.release = ActiveRepo.output_out[i].compressor.release;
                    }
                }
            } else if ((comboBox_preset_action.SelectedIndex > 29) && (comboBox_preset_action.SelectedIndex < 40)) {
                // open a window for preset name change
                if (PresetNameChangeWindow == null || !PresetNameChangeWindow.IsLoaded) {
                    // A new window is created when none exists or the previous one is no longer
                    // loaded. A loaded window is hidden and then reconfigured, so only one rename
                    // window is in use at a time.
                    PresetNameChangeWindow = new NameChangeWindow();
                }
                else {
                    PresetNameChangeWindow.Hide();
                }

                PresetNameChangeWindow.ShowInTaskbar = false;
                // With the main window as Owner, WPF keeps the dialog above it and minimizes it
                // along with it.
                PresetNameChangeWindow.Owner = App.Current.MainWindow;
                // The title uses the one-based number: list index 32 gives preset 3 and the title
                // "Preset3 name change".
                PresetNameChangeWindow.TitleText = "Preset" + (presetIndex + 1).ToString() + " name change";
                // The current name is read from the repository with the zero-based index.
                PresetNameChangeWindow.NameText = RepoGet_device_preset_nameX(presetIndex);
                // The window calls this delegate back to apply the edited name.
                PresetNameChangeWindow.performNameUpdate = Update_device_preset_nameX;
                PresetNameChangeWindow.UpdateFormValues(presetIndex);
                PresetNameChangeWindow.Show();
                PresetNameChangeWindow.Activate();
            }

            // reselect 'Default' item
            comboBox_preset_action.SelectedIndex = 0;
        }

        //
        // device combo box
        //

        private void ComboBox_device_selection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Sets the model name, serial and channel counts for the chosen entry. Entry 1 changes
            // the repository only in offline mode. Every selection, including one outside 0..5,
            // ends with a redraw.
            int index = comboBox_device_selection.SelectedIndex;

            if (index == 0) {
                ActiveRepo.device_config.name = "HS120P";
                ActiveRepo.device_version.serial = "NSNF0000DDA00000";
                ActiveRepo.device_config.numinput = 2;
                ActiveRepo.device_config.numoutput = 1;
            }
            if (index == 1) {
                if (OfflineModeFlag) {
                    ActiveRepo.device_config.name = "HS250P";
                    ActiveRepo.device_version.serial = "NSNU0000DEA00000";
                    ActiveRepo.device_config.numinput = 2;
                    ActiveRepo.device_config.numoutput = 1;
                }
            }
            else if (index == 2) {
                ActiveRepo.device_config.name = "HS2120P";
                ActiveRepo.device_version.serial = "NSNU0000DFA00000";
                ActiveRepo.device_config.numinput = 3;
                ActiveRepo.device_config.numoutput = 2;
            }
            else if (index == 3) {
                ActiveRepo.device_config.name = "HS2250P";
                ActiveRepo.device_version.serial = "NSNU0000DGA00000";
                ActiveRepo.device_config.numinput = 3;
                ActiveRepo.device_config.numoutput = 2;
            }
            else if (index == 4) {
                ActiveRepo.device_config.name = "HS4120P";
                ActiveRepo.device_version.serial = "NSNU0000DHA00000";
                ActiveRepo.device_config.numinput = 5;
                ActiveRepo.device_config.numoutput = 4;
            }
            else if (index == 5) {
                ActiveRepo.device_config.name = "HS4250P";
                ActiveRepo.device_version.serial = "NSNU0000DJA00000";
                ActiveRepo.device_config.numinput = 5;
                ActiveRepo.device_config.numoutput = 4;
            }
            MainWindowRedraw();
        }

        //
        // input5 source combo box
        //

        private void ComboBox_in5_selection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 sets input 5's mode to 'n'. Indices 1–4 set mode 't' together with a
            // frequency of 500, 1000, 5000 or 10000.
            int index = comboBox_in5_selection.SelectedIndex;
            bool success_flag = false;

            if (index == 0) {
                success_flag = RepoSave_active_inX_mode(INPUT_IN5, 'n');
            }
            else if (index == 1) {
                success_flag =  RepoSave_active_inX_mode(INPUT_IN5, 't');
                // &= on bool does not short-circuit, so the frequency is still sent even when the
                // mode update failed. The flag ends true only when both calls succeed.
                success_flag &= RepoSave_active_inX_freq(INPUT_IN5, 500);
            }
            else if (index == 2) {
                success_flag =  RepoSave_active_inX_mode(INPUT_IN5, 't');
                success_flag &= RepoSave_active_inX_freq(INPUT_IN5, 1000);
            }
            else if (index == 3) {
                success_flag =  RepoSave_active_inX_mode(INPUT_IN5, 't');
                success_flag &= RepoSave_active_inX_freq(INPUT_IN5, 5000);
            }
            else if (index == 4) {
                success_flag =  RepoSave_active_inX_mode(INPUT_IN5, 't');
                success_flag &= RepoSave_active_inX_freq(INPUT_IN5, 10000);
            }

            // An index outside 0..4, such as -1, leaves success_flag false, and the error box is
            // shown.
            if (!success_flag) {
                System.Windows.MessageBox.Show("Failed to update Input selection.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The updater is created only once. Both handlers are attached before Start, so no event
        /// raised by the new thread arrives before they are registered.
        /// </summary>
        private void StartUpdater()
        {
            if (statusUpdater == null) {
                statusUpdater = new Updater();
                if (statusUpdater != null) {
                    // register delegates
                    statusUpdater.performStatusUpdate += this.PerformStatusUpdate;
                    statusUpdater.performConfigUpdate += this.PerformConfigUpdate;
                    // start the updater thread
                    statusUpdater.Start();
                }
            }
        }
        /// <summary>
        /// Stops the thread before clearing the field. Handlers that still fire afterwards see null
        /// and return without touching the UI.
        /// </summary>
        private void StopUpdater()
        {
            if (statusUpdater != null) {
                statusUpdater.Stop();
                statusUpdater = null;
            }
        }

        /// <summary>
        /// Called on the updater's thread. Dispatcher.Invoke runs UpdateStatusLevels on the UI
        /// thread and blocks the caller until it finishes.
        /// </summary>
        public void PerformStatusUpdate(object s, DataEventArgs e)
        {
            // Drops events raised after StopUpdater.
            if (statusUpdater == null) {
                return;
            }

            // need to dispatch to a GUI thread
            Dispatcher.Invoke(new Action(() => {
                UpdateStatusLevels();
            }));
        }
        /// <summary>
        /// Also raised on the updater's thread, and every UI call inside it is marshalled through
        /// the Dispatcher.
        /// </summary>
        public  void PerformConfigUpdate(object s, DataEventArgs e)
        {
            if (statusUpdater == null) {
                return;
            }

            // The flag is cleared before dispatching, so the firmware check runs on the first
            // config update only. Because Invoke is synchronous, the check completes before
            // UpdateMainWindow is dispatched below.
            if (PerformVersionCheckFlag) {
                PerformVersionCheckFlag = false;
                // need to dispatch to a GUI thread
                Dispatcher.Invoke(new Action(() => {
                    // check to see if firmware update is required
                    PerformFirmwareVersionCheck();
                }));
                // NOTE: other updates get performed after
            }

            // need to dispatch to a GUI thread
            Dispatcher.Invoke(new Action(() => {
                // Runs on every config update, including the first one.
                UpdateMainWindow();
            }));
        }

        /// <summary>
        /// Action 'a' resets everything: device info, channel settings and presets. 'c' resets only
        /// the ActiveRepo channel settings and the mixer and output-type view state. 'p' resets
        /// only preset names and PresetRepo. Any other character changes nothing.
        /// </summary>
        public void DefaultRepo(char action)
        {
            if (action == 'a') {
                // Every PCB revision slot up to MAX_NUM_PCBREV is reset to the string "0".
                for (int i=0; i<MAX_NUM_PCBREV; i++) {
                    ActiveRepo.device_version.pcbrev[i] = "0";
                }
                ActiveRepo.device_version.app  = "1.4.0";
                ActiveRepo.device_version.boot = "1.0.0";
                ActiveRepo.device_version.dsp  = "1.0.0";
                ActiveRepo.device_version.json = "1.4.0";
                ActiveRepo.device_version.serial = "NSNU0000DJA00000";
                ActiveRepo.device_version.mcu = "F070RB";

                ActiveRepo.device_config.name = "HS4250P";
                ActiveRepo.device_config.numinput = 5;
                ActiveRepo.device_config.numoutput = 4;
                ActiveRepo.device_config.numfilterout = 2;
                // numpreset bounds the name-request loop in DropDownOpened.
                ActiveRepo.device_config.numpreset = 10;

                ActiveRepo.device_mode.standby = false;
                ActiveRepo.device_mode.autostandby = false;
                ActiveRepo.device_mode.autotime = 300;
                ActiveRepo.device_mode.autolevel = -70;

                ActiveRepo.device_security.enable = false;
                ActiveRepo.device_security.user[0].name = "admin";
                ActiveRepo.device_security.user[0].password = "admin";
                ActiveRepo.device_security.user[0].admin = true;
                ActiveRepo.device_security.user[0].timeout = 300;
            }
            if (action == 'a' || action == 'c') {
                int i;

                //==== INPUTS ======
                for (i=0; i<MAX_NUM_INPUT; i++) {
                    // The ref local aliases the array slot, so a write through input changes the
                    // element in place. The lines after it index the array directly and reach the
                    // same element.
                    ref Input_In input = ref ActiveRepo.input_in[i];
                    input.name = "Input" + (i+1);
                    ActiveRepo.input_in[i].mode = 'l';
                    ActiveRepo.input_in[i].vol  = 0.0f;
                }
                // After the loop, input 5 is overridden: mode 'n', frequency 1000, and volume
                // MIN_VOLUME_LEVEL_DB instead of 0.
                ActiveRepo.input_in[INPUT_IN5].mode = 'n';  // NONE
                ActiveRepo.input_in[INPUT_IN5].freq = 1000;
                ActiveRepo.input_in[INPUT_IN5].vol = MIN_VOLUME_LEVEL_DB;

                //=== MIXER ========
                int j;
                for (i=0; i<MAX_NUM_OUTPUT; i++) {
                    for (j=0; j<MAX_NUM_INPUT; j++) {
                        // Each output row is cleared first, so exactly one source stays set for
                        // each output.
                        ActiveRepo.mixer_mix[i,j].source = false;
                    }
                    // Output i is routed from input i alone, so output 0 takes input 0 and output
                    // 3 takes input 3. The [i,i] index needs MAX_NUM_INPUT to be larger than every
                    // output index.
                    ActiveRepo.mixer_mix[i,i].source = true;
                }

                //==== OUTPUTS =====
                for (i=0; i<MAX_NUM_OUTPUT; i++) {
                    ref Output_Out output = ref ActiveRepo.output_out[i];
                    output.name = "Output" + (i+1);
                    ActiveRepo.output_out[i].type = 'F';
                    ActiveRepo.output_out[i].invert = false;
                    ActiveRepo.output_out[i].mute = false;
                    ActiveRepo.output_out[i].extmute = false;
                    ActiveRepo.output_out[i].vol = 0.0f;
                    ActiveRepo.output_out[i].filter[0].enable = false;
                    ActiveRepo.output_out[i].filter[0].type = "hp";
                    ActiveRepo.output_out[i].filter[0].freq = 1000;
                    ActiveRepo.output_out[i].filter[0].gain = 0.0f;
                    ActiveRepo.output_out[i].filter[0].q = 1.41f;
                    ActiveRepo.output_out[i].filter[0].family = "b";
                    ActiveRepo.output_out[i].filter[0].slope = 6;
                    ActiveRepo.output_out[i].compressor.enable = false;
                    ActiveRepo.output_out[i].compressor.threshold = -20.0f;
                    ActiveRepo.output_out[i].compressor.makeup = 0.0f;
                    ActiveRepo.output_out[i].compressor.ratio = 2.0f;
                    ActiveRepo.output_out[i].compressor.knee = 0;
                    ActiveRepo.output_out[i].compressor.attack = 100;
                    ActiveRepo.output_out[i].compressor.hold = 100;
                    ActiveRepo.output_out[i].compressor.release = 500;
                }
                // update UserDataContext
                UserDataContext.MixerSource.Out1InputEnum = InputEnum.Input_1;
                UserDataContext.MixerSource.Out2InputEnum = InputEnum.Input_2;
                UserDataContext.MixerSource.Out3InputEnum = InputEnum.Input_3;
                UserDataContext.MixerSource.Out4InputEnum = InputEnum.Input_4;

                UserDataContext.OutputType.Out1TypeEnum = OutputTypeEnum.OutputTypeHiZ;
                UserDataContext.OutputType.Out2TypeEnum = OutputTypeEnum.OutputTypeHiZ;
                UserDataContext.OutputType.Out3TypeEnum = OutputTypeEnum.OutputTypeHiZ;
                UserDataContext.OutputType.Out4TypeEnum = OutputTypeEnum.OutputTypeHiZ;
            }
            if (action == 'a' || action == 'p') {
                for (int k=0; k<MAX_NUM_PRESET; k++) {
                    // Preset names are one-based, so slot k = 0 gets "Preset1".
                    ActiveRepo.device_preset.name[k] = "Preset" + (k+1);

                    int i, j;

                    //==== INPUTS ======
                    for (i=0; i<MAX_NUM_INPUT; i++) {
                        // Each preset slot gets the same input, mixer and output reset as
                        // ActiveRepo, except for the compressor values below.
                        ref Input_In input = ref PresetRepo[k].input_in[i];
                        input.name = "Input" + (i+1);
                        PresetRepo[k].input_in[i].mode = 'l';
                        PresetRepo[k].input_in[i].vol  = 0.0f;
                    }
                    PresetRepo[k].input_in[INPUT_IN5].mode = 'n';   // NONE
                    PresetRepo[k].input_in[INPUT_IN5].freq = 1000;
                    PresetRepo[k].input_in[INPUT_IN5].vol = MIN_VOLUME_LEVEL_DB;

                    //=== MIXER ========
                    for (i=0; i<MAX_NUM_OUTPUT; i++) {
                        for (j=0; j<MAX_NUM_INPUT; j++) {
                            PresetRepo[k].mixer_mix[i,j].source = false;
                        }
                        PresetRepo[k].mixer_mix[i,i].source = true;
                    }

                    //==== OUTPUTS =====
                    for (i=0; i<MAX_NUM_OUTPUT; i++) {
                        ref Output_Out output = ref PresetRepo[k].output_out[i];
                        output.name = "Output" + (i+1);
                        PresetRepo[k].output_out[i].type = 'F';
                        PresetRepo[k].output_out[i].invert = false;
                        PresetRepo[k].output_out[i].mute = false;
                        PresetRepo[k].output_out[i].extmute = false;
                        PresetRepo[k].output_out[i].vol = 0.0f;
                        PresetRepo[k].output_out[i].filter[0].enable = false;
                        PresetRepo[k].output_out[i].filter[0].type = "hp";
                        PresetRepo[k].output_out[i].filter[0].freq = 1000;
                        PresetRepo[k].output_out[i].filter[0].gain = 0.0f;
                        PresetRepo[k].output_out[i].filter[0].q = 1.41f;
                        PresetRepo[k].output_out[i].filter[0].family = "b";
                        PresetRepo[k].output_out[i].filter[0].slope = 6;
                        PresetRepo[k].output_out[i].compressor.enable = false;
                        // Preset compressor defaults differ from ActiveRepo's: threshold 0 instead
                        // of -20, ratio 1 instead of 2, attack and hold 72 instead of 100, and
                        // release 868 instead of 500.
                        PresetRepo[k].output_out[i].compressor.threshold = 0.0f;
                        PresetRepo[k].output_out[i].compressor.makeup = 0.0f;
                        PresetRepo[k].output_out[i].compressor.ratio = 1.0f;
                        PresetRepo[k].output_out[i].compressor.knee = 0;
                        PresetRepo[k].output_out[i].compressor.attack = 72;
                        PresetRepo[k].output_out[i].compressor.hold = 72;
                        PresetRepo[k].output_out[i].compressor.release = 868;
                    }
                }
            }
        }

        // FOR Firmware Update
        public bool GetDeviceRepo_GetPCBRevVersionForFirmwareUpdate()
        {
            // APP version
            CommandHandler ch = new CommandHandler();
            // The app version is read first. Each get uses a new CommandHandler, and any failed
            // get returns false at once, so the later reads are skipped.
            ch.operation = "get";
            ch.section = "device";
            ch.group = "version";
            ch.param = "app";
            ch.valueHandler = new CommandHandler.ValueHandler(RepoSet_device_version_app);
            if (!ProcessCommand_get(ch)) {
                return false;
            }

            // Models that support PCB revisions report pcbrev. Other models report hardware and
            // amp versions through two separate reads, and both must succeed.
            if (DeviceSupportsPcbRevision()) {
                // PCBREV versions
                ch = new CommandHandler();
                ch.operation = "get";
                ch.section = "device";
                ch.group = "version";
                ch.param = "pcbrev";
                ch.valueHandler = new CommandHandler.ValueHandler(RepoSet_device_version_pcbrev);
                if (!ProcessCommand_get(ch)) {
                    return false;
                }
            } else {
                // otherwise get hardware and AMP version
                ch = new CommandHandler();
                ch.operation = "get";
                ch.section = "device";
                ch.group = "version";
                ch.param = "hardware";
                ch.valueHandler = new CommandHandler.ValueHandler(RepoSet_device_version_hardware);
                if (!ProcessCommand_get(ch)) {
                    return false;
                }

                ch = new CommandHandler();
                ch.operation = "get";
                ch.section = "device";
                ch.group = "version";
                ch.param = "amp";
                ch.valueHandler = new CommandHandler.ValueHandler(RepoSet_device_version_amp);
                if (!ProcessCommand_get(ch)) {
                    return false;
                }
            }

            // Reached only when every issued read has succeeded.
            return true;
        }

        // FOR Firmware Update
        public bool GetDeviceRepo_GetMicroVersionForFirmwareUpdate()
        {
            // APP version
            CommandHandler ch = new CommandHandler();
            // Same app-version read as in the PCB-revision method. A failure here returns false
            // before the MCU check.
            ch.operation = "get";
            ch.section = "device";
            ch.group = "version";
            ch.param = "app";
            ch.valueHandler = new CommandHandler.ValueHandler(RepoSet_device_version_app);
            if (!ProcessCommand_get(ch)) {
                return false;
            }

            // The MCU version is read only when the model supports it. Otherwise a successful app
            // read alone returns true.
            if (DeviceSupportsMcuVersion()) {
                // MCU version
                ch = new CommandHandler();
                ch.operation = "get";
                ch.section = "device";
                ch.group = "version";
                ch.param = "mcu";
                ch.valueHandler = new CommandHandler.ValueHandler(RepoSet_device_version_mcu);
                if (!ProcessCommand_get(ch)) {
                    return false;
                }
            }

            return true;
        }
    }
}
