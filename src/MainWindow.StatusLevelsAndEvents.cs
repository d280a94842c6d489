using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DalviVia {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        /// <summary>
        /// Refreshes every level meter and amplifier label from the device status, or parks them at
        /// rest values when offline or in standby. Compressor windows are touched only when they
        /// exist and are loaded, so a closed or never-opened window costs nothing.
        /// </summary>
        private void UpdateStatusLevels() {
            // Offline mode never calls GetStatusRepo, so the failure counter is neither raised nor
            // cleared here. Meter foreground colours and label backgrounds keep whatever the last
            // online pass set; only values and label text are reset.
            if (OfflineModeFlag) {
                progressBar_leveli_in1.Value = MIN_SIGNAL_LEVEL_DB;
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
                label_amp_temperature_out1_2.Content = "OK";
                label_amp_temperature_out3_4.Content = "OK";
                label_amp_status_out1.Content = "OK";
                label_amp_status_out2.Content = "OK";
                label_amp_status_out3.Content = "OK";
                label_amp_status_out4.Content = "OK";
                if (Output1CompressorWindow != null && Output1CompressorWindow.IsLoaded) {
                    Output1CompressorWindow.progressBar_leveli.Value = MIN_SIGNAL_LEVEL_DB;
                    Output1CompressorWindow.progressBar_levelo.Value = MIN_SIGNAL_LEVEL_DB;
                    // Gain reduction rests at 0 rather than at the floor level, since it is a
                    // difference of two levels, not a level.
                    Output1CompressorWindow.progressBar_levelgr.Value = 0;
                }
                if (Output2CompressorWindow != null && Output2CompressorWindow.IsLoaded) {
                    Output2CompressorWindow.progressBar_leveli.Value = MIN_SIGNAL_LEVEL_DB;
                    Output2CompressorWindow.progressBar_levelo.Value = MIN_SIGNAL_LEVEL_DB;
                    Output2CompressorWindow.progressBar_levelgr.Value = 0;
                }
                if (Output3CompressorWindow != null && Output3CompressorWindow.IsLoaded) {
                    Output3CompressorWindow.progressBar_leveli.Value = MIN_SIGNAL_LEVEL_DB;
                    Output3CompressorWindow.progressBar_levelo.Value = MIN_SIGNAL_LEVEL_DB;
                    Output3CompressorWindow.progressBar_levelgr.Value = 0;
                }
                if (Output4CompressorWindow != null && Output4CompressorWindow.IsLoaded) {
                    Output4CompressorWindow.progressBar_leveli.Value = MIN_SIGNAL_LEVEL_DB;
                    Output4CompressorWindow.progressBar_levelo.Value = MIN_SIGNAL_LEVEL_DB;
                    Output4CompressorWindow.progressBar_levelgr.Value = 0;
                }
            }
            else {
                // A false result means the status read failed; the else branch counts it instead
                // of touching the UI, so the meters hold their last values.
                if (GetStatusRepo()) {
                    // In standby the meters are forced to the floor, but the colouring and the
                    // amplifier labels below still run from StatusRepo.
                    if (StatusRepo.device_mode_status.standby) {
                        progressBar_leveli_in1.Value = MIN_SIGNAL_LEVEL_DB;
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
                        if (Output1CompressorWindow != null && Output1CompressorWindow.IsLoaded) {
                            Output1CompressorWindow.progressBar_leveli.Value = MIN_SIGNAL_LEVEL_DB;
                            Output1CompressorWindow.progressBar_levelo.Value = MIN_SIGNAL_LEVEL_DB;
                            Output1CompressorWindow.progressBar_levelgr.Value = 0;
                        }
                        if (Output2CompressorWindow != null && Output2CompressorWindow.IsLoaded) {
                            Output2CompressorWindow.progressBar_leveli.Value = MIN_SIGNAL_LEVEL_DB;
                            Output2CompressorWindow.progressBar_levelo.Value = MIN_SIGNAL_LEVEL_DB;
                            Output2CompressorWindow.progressBar_levelgr.Value = 0;
                        }
                        if (Output3CompressorWindow != null && Output3CompressorWindow.IsLoaded) {
                            Output3CompressorWindow.progressBar_leveli.Value = MIN_SIGNAL_LEVEL_DB;
                            Output3CompressorWindow.progressBar_levelo.Value = MIN_SIGNAL_LEVEL_DB;
                            Output3CompressorWindow.progressBar_levelgr.Value = 0;
                        }
                        if (Output4CompressorWindow != null && Output4CompressorWindow.IsLoaded) {
                            Output4CompressorWindow.progressBar_leveli.Value = MIN_SIGNAL_LEVEL_DB;
                            Output4CompressorWindow.progressBar_levelo.Value = MIN_SIGNAL_LEVEL_DB;
                            Output4CompressorWindow.progressBar_levelgr.Value = 0;
                        }
                    }
                    else {
                        // Inputs 1-4 have both a pre (leveli) and post (levelo) meter; input 5 has
                        // only a post meter, read from index 4. StatusRepo.input_inX_status must
                        // therefore hold at least 5 entries and output_outX_status at least 4.
                        progressBar_leveli_in1.Value = StatusRepo.input_inX_status[0].leveli;
                        progressBar_leveli_in2.Value = StatusRepo.input_inX_status[1].leveli;
                        progressBar_leveli_in3.Value = StatusRepo.input_inX_status[2].leveli;
                        progressBar_leveli_in4.Value = StatusRepo.input_inX_status[3].leveli;
                        progressBar_levelo_in1.Value = StatusRepo.input_inX_status[0].levelo;
                        progressBar_levelo_in2.Value = StatusRepo.input_inX_status[1].levelo;
                        progressBar_levelo_in3.Value = StatusRepo.input_inX_status[2].levelo;
                        progressBar_levelo_in4.Value = StatusRepo.input_inX_status[3].levelo;
                        progressBar_levelo_in5.Value = StatusRepo.input_inX_status[4].levelo;
                        progressBar_levelo_out1.Value = StatusRepo.output_outX_status[0].levelo;
                        progressBar_levelo_out2.Value = StatusRepo.output_outX_status[1].levelo;
                        progressBar_levelo_out3.Value = StatusRepo.output_outX_status[2].levelo;
                        progressBar_levelo_out4.Value = StatusRepo.output_outX_status[3].levelo;
                        if (Output1CompressorWindow != null && Output1CompressorWindow.IsLoaded) {
                            Output1CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[0].leveli;
                            Output1CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[0].levelo;
                            // Gain reduction is input level minus output level, e.g. leveli -10
                            // and levelo -16 give 6. It is not clamped here, so an output above
                            // the input yields a negative value, which the bar then clamps to its
                            // own Minimum.
                            Output1CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[0].leveli - StatusRepo.output_outX_compressor_status[0].levelo;
                        }
                        if (Output2CompressorWindow != null && Output2CompressorWindow.IsLoaded) {
                            Output2CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[1].leveli;
                            Output2CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[1].levelo;
                            Output2CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[1].leveli - StatusRepo.output_outX_compressor_status[1].levelo;
                        }
                        if (Output3CompressorWindow != null && Output3CompressorWindow.IsLoaded) {
                            Output3CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[2].leveli;
                            Output3CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[2].levelo;
                            Output3CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[2].leveli - StatusRepo.output_outX_compressor_status[2].levelo;
                        }
                        if (Output4CompressorWindow != null && Output4CompressorWindow.IsLoaded) {
                            Output4CompressorWindow.progressBar_leveli.Value = StatusRepo.output_outX_compressor_status[3].leveli;
                            Output4CompressorWindow.progressBar_levelo.Value = StatusRepo.output_outX_compressor_status[3].levelo;
                            Output4CompressorWindow.progressBar_levelgr.Value = StatusRepo.output_outX_compressor_status[3].leveli - StatusRepo.output_outX_compressor_status[3].levelo;
                        }
                    }

                    // One converter is reused for every ConvertFrom call below; each call still
                    // builds a new brush.
                    BrushConverter bc = new BrushConverter();

                    // The threshold is tested on the bar's Value after assignment, which WPF's
                    // RangeBase has already clamped to Minimum..Maximum. A reading at or above 0
                    // turns the bar red; anything below 0 gets the normal colour. Pre-level bars
                    // use one normal colour and post-level bars another.
                    if (progressBar_leveli_in1.Value >= 0) {
                        progressBar_leveli_in1.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_leveli_in1.Foreground = ((Brush)bc.ConvertFrom("#FF013AD3"));
                    }

                    if (progressBar_leveli_in2.Value >= 0) {
                        progressBar_leveli_in2.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_leveli_in2.Foreground = ((Brush)bc.ConvertFrom("#FF013AD3"));
                    }

                    if (progressBar_leveli_in3.Value >= 0) {
                        progressBar_leveli_in3.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_leveli_in3.Foreground = ((Brush)bc.ConvertFrom("#FF013AD3"));
                    }

                    if (progressBar_leveli_in4.Value >= 0) {
                        progressBar_leveli_in4.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_leveli_in4.Foreground = ((Brush)bc.ConvertFrom("#FF013AD3"));
                    }

                    if (progressBar_levelo_in1.Value >= 0) {
                        progressBar_levelo_in1.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_levelo_in1.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                    }

                    if (progressBar_levelo_in2.Value >= 0) {
                        progressBar_levelo_in2.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_levelo_in2.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                    }

                    if (progressBar_levelo_in3.Value >= 0) {
                        progressBar_levelo_in3.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_levelo_in3.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                    }

                    if (progressBar_levelo_in4.Value >= 0) {
                        progressBar_levelo_in4.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_levelo_in4.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                    }

                    if (progressBar_levelo_in5.Value >= 0) {
                        progressBar_levelo_in5.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_levelo_in5.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                    }

                    if (progressBar_levelo_out1.Value >= 0) {
                        progressBar_levelo_out1.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_levelo_out1.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                    }

                    if (progressBar_levelo_out2.Value >= 0) {
                        progressBar_levelo_out2.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_levelo_out2.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                    }

                    if (progressBar_levelo_out3.Value >= 0) {
                        progressBar_levelo_out3.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_levelo_out3.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                    }

                    if (progressBar_levelo_out4.Value >= 0) {
                        progressBar_levelo_out4.Foreground = Brushes.Red;
                    }
                    else {
                        progressBar_levelo_out4.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                    }

                    // Gain reduction bars are not recoloured; only the compressor's input and
                    // output meters follow the at-or-above-0 rule.
                    if (Output1CompressorWindow != null && Output1CompressorWindow.IsLoaded) {
                        if (Output1CompressorWindow.progressBar_leveli.Value >= 0) {
                            Output1CompressorWindow.progressBar_leveli.Foreground = Brushes.Red;
                        }
                        else {
                            Output1CompressorWindow.progressBar_leveli.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                        }

                        if (Output1CompressorWindow.progressBar_levelo.Value >= 0) {
                            Output1CompressorWindow.progressBar_levelo.Foreground = Brushes.Red;
                        }
                        else {
                            Output1CompressorWindow.progressBar_levelo.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                        }
                    }

                    if (Output2CompressorWindow != null && Output2CompressorWindow.IsLoaded) {
                        if (Output2CompressorWindow.progressBar_leveli.Value >= 0) {
                            Output2CompressorWindow.progressBar_leveli.Foreground = Brushes.Red;
                        }
                        else {
                            Output2CompressorWindow.progressBar_leveli.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                        }

                        if (Output2CompressorWindow.progressBar_levelo.Value >= 0) {
                            Output2CompressorWindow.progressBar_levelo.Foreground = Brushes.Red;
                        }
                        else {
                            Output2CompressorWindow.progressBar_levelo.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                        }
                    }

                    if (Output3CompressorWindow != null && Output3CompressorWindow.IsLoaded) {
                        if (Output3CompressorWindow.progressBar_leveli.Value >= 0) {
                            Output3CompressorWindow.progressBar_leveli.Foreground = Brushes.Red;
                        }
                        else {
                            Output3CompressorWindow.progressBar_leveli.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                        }

                        if (Output3CompressorWindow.progressBar_levelo.Value >= 0) {
                            Output3CompressorWindow.progressBar_levelo.Foreground = Brushes.Red;
                        }
                        else {
                            Output3CompressorWindow.progressBar_levelo.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                        }
                    }

                    if (Output4CompressorWindow != null && Output4CompressorWindow.IsLoaded) {
                        if (Output4CompressorWindow.progressBar_leveli.Value >= 0) {
                            Output4CompressorWindow.progressBar_leveli.Foreground = Brushes.Red;
                        }
                        else {
                            Output4CompressorWindow.progressBar_leveli.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                        }

                        if (Output4CompressorWindow.progressBar_levelo.Value >= 0) {
                            Output4CompressorWindow.progressBar_levelo.Foreground = Brushes.Red;
                        }
                        else {
                            Output4CompressorWindow.progressBar_levelo.Foreground = ((Brush)bc.ConvertFrom("#FF01D328"));
                        }
                    }

                    // These brushes are built on every refresh and shared by the temperature and
                    // status labels below.
                    SolidColorBrush transparent = (SolidColorBrush)new BrushConverter().ConvertFrom("#00FFFFFF");
                    SolidColorBrush red = (SolidColorBrush)new BrushConverter().ConvertFrom("#99FF0000");
                    SolidColorBrush orange = (SolidColorBrush)new BrushConverter().ConvertFrom("#99FF8000");
                    SolidColorBrush yellow = (SolidColorBrush)new BrushConverter().ConvertFrom("#99FFFF00");
                    SolidColorBrush blue = (SolidColorBrush)new BrushConverter().ConvertFrom("#990080FF");

                    // One temperature label covers an output pair and is driven by the first
                    // channel of the pair only: index 0 for outputs 1-2, index 2 for outputs 3-4.
                    // Index 1 and 3 temperature flags are never shown. Precedence is overtemp,
                    // then hot, then warm, else "OK".
                    label_amp_temperature_out1_2.Content = StatusRepo.output_outX_amp_status[0].overtemp ? "Overtemp" : StatusRepo.output_outX_amp_status[0].temphot ? "Hot" : StatusRepo.output_outX_amp_status[0].tempwarm ? "Warm" : "OK";
                    // Background uses the same precedence as the text above it, so text and colour
                    // always describe the same condition.
                    label_amp_temperature_out1_2.Background = StatusRepo.output_outX_amp_status[0].overtemp ? red : StatusRepo.output_outX_amp_status[0].temphot ? orange : StatusRepo.output_outX_amp_status[0].tempwarm ? yellow : transparent;

                    label_amp_temperature_out3_4.Content = StatusRepo.output_outX_amp_status[2].overtemp ? "Overtemp" : StatusRepo.output_outX_amp_status[2].temphot ? "Hot" : StatusRepo.output_outX_amp_status[2].tempwarm ? "Warm" : "OK";
                    label_amp_temperature_out3_4.Background = StatusRepo.output_outX_amp_status[2].overtemp ? red : StatusRepo.output_outX_amp_status[2].temphot ? orange : StatusRepo.output_outX_amp_status[2].tempwarm ? yellow : transparent;

                    // When several flags are set, only the highest-priority one is shown: standby,
                    // overtemp, overload, reset, fault, mute, then "OK". Reordering the chain
                    // changes which condition the user sees.
                    label_amp_status_out1.Content = StatusRepo.output_outX_amp_status[0].standby ? "Standby" : StatusRepo.output_outX_amp_status[0].overtemp ? "Overtemp" : StatusRepo.output_outX_amp_status[0].overload ? "Overload" : StatusRepo.output_outX_amp_status[0].reset ? "Resetting" : StatusRepo.output_outX_amp_status[0].fault ? "Amp Fault" : StatusRepo.output_outX_amp_status[0].mute ? "Muted" : "OK";
                    // Mute turns the text red even when a higher-priority state such as standby or
                    // overload owns the text, so a muted amp stays visible under any status.
                    label_amp_status_out1.Foreground = StatusRepo.output_outX_amp_status[0].mute ? Brushes.Red : Brushes.Black;
                    // Background follows the same order as the text. Reset, mute and OK all map to
                    // transparent, so only standby, overtemp, overload and fault get a coloured
                    // background.
                    label_amp_status_out1.Background = StatusRepo.output_outX_amp_status[0].standby ? blue : StatusRepo.output_outX_amp_status[0].overtemp ? red : StatusRepo.output_outX_amp_status[0].overload ? red : StatusRepo.output_outX_amp_status[0].reset ? transparent : StatusRepo.output_outX_amp_status[0].fault ? red : StatusRepo.output_outX_amp_status[0].mute ? transparent : transparent;

                    label_amp_status_out2.Content = StatusRepo.output_outX_amp_status[1].standby ? "Standby" : StatusRepo.output_outX_amp_status[1].overtemp ? "Overtemp" : StatusRepo.output_outX_amp_status[1].overload ? "Overload" : StatusRepo.output_outX_amp_status[1].reset ? "Resetting" : StatusRepo.output_outX_amp_status[1].fault ? "Amp Fault" : StatusRepo.output_outX_amp_status[1].mute ? "Muted" : "OK";
                    label_amp_status_out2.Foreground = StatusRepo.output_outX_amp_status[1].mute ? Brushes.Red : Brushes.Black;
                    label_amp_status_out2.Background = StatusRepo.output_outX_amp_status[1].standby ? blue : StatusRepo.output_outX_amp_status[1].overtemp ? red : StatusRepo.output_outX_amp_status[1].overload ? red : StatusRepo.output_outX_amp_status[1].reset ? transparent : StatusRepo.output_outX_amp_status[1].fault ? red : StatusRepo.output_outX_amp_status[1].mute ? transparent : transparent;

                    label_amp_status_out3.Content = StatusRepo.output_outX_amp_status[2].standby ? "Standby" : StatusRepo.output_outX_amp_status[2].overtemp ? "Overtemp" : StatusRepo.output_outX_amp_status[2].overload ? "Overload" : StatusRepo.output_outX_amp_status[2].reset ? "Resetting" : StatusRepo.output_outX_amp_status[2].fault ? "Amp Fault" : StatusRepo.output_outX_amp_status[2].mute ? "Muted" : "OK";
                    label_amp_status_out3.Foreground = StatusRepo.output_outX_amp_status[2].mute ? Brushes.Red : Brushes.Black;
                    label_amp_status_out3.Background = StatusRepo.output_outX_amp_status[2].standby ? blue : StatusRepo.output_outX_amp_status[2].overtemp ? red : StatusRepo.output_outX_amp_status[2].overload ? red : StatusRepo.output_outX_amp_status[2].reset ? transparent : StatusRepo.output_outX_amp_status[2].fault ? red : StatusRepo.output_outX_amp_status[2].mute ? transparent : transparent;

                    label_amp_status_out4.Content = StatusRepo.output_outX_amp_status[3].standby ? "Standby" : StatusRepo.output_outX_amp_status[3].overtemp ? "Overtemp" : StatusRepo.output_outX_amp_status[3].overload ? "Overload" : StatusRepo.output_outX_amp_status[3].reset ? "Resetting" : StatusRepo.output_outX_amp_status[3].fault ? "Amp Fault" : StatusRepo.output_outX_amp_status[3].mute ? "Muted" : "OK";
                    label_amp_status_out4.Foreground = StatusRepo.output_outX_amp_status[3].mute ? Brushes.Red : Brushes.Black;
                    label_amp_status_out4.Background = StatusRepo.output_outX_amp_status[3].standby ? blue : StatusRepo.output_outX_amp_status[3].overtemp ? red : StatusRepo.output_outX_amp_status[3].overload ? red : StatusRepo.output_outX_amp_status[3].reset ? transparent : StatusRepo.output_outX_amp_status[3].fault ? red : StatusRepo.output_outX_amp_status[3].mute ? transparent : transparent;

                    // Any successful read clears the count, so only consecutive failures reach the
                    // threshold; a single good read in between starts the count again.
                    statusUpdateFailureCounter = 0;
                }
                else {
                    // Failures are reported on every third consecutive miss, not on each one. For
                    // example, six failed reads in a row raise two reports, after the 3rd and the
                    // 6th, because the counter is cleared when it reports.
                    statusUpdateFailureCounter++;
                    if (statusUpdateFailureCounter >= 3) {
                        statusUpdateFailureCounter = 0;
                        // The message is chosen by a substring match on the last error text. Only
                        // an "error:Operation_Denied" marker yields the access-denied message;
                        // every other failure is reported as a connection problem.
                        if (LastOperationError.Contains("error:Operation_Denied")) {
                            MainWindow_ConfigUpdateFailHandler("Security access denied");
                        }
                        else {
                            MainWindow_ConfigUpdateFailHandler("Cannot read status data from device.\n\nCheck connection to device.");
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Wires control events to their handlers. Each call adds another subscription to every
        /// event listed, so calling it twice makes every handler fire twice per event.
        /// </summary>
        private void MainWindowAddEventHandlers() {
            // PRESET LIBRARY
            comboBox_preset_action.SelectionChanged += new SelectionChangedEventHandler(this.ComboBox_preset_action_SelectionChanged);
            // DropDownOpened and DropDownClosed are hooked alongside SelectionChanged, so the
            // preset action handlers can tell a change made while the list is open from one made
            // without opening it.
            comboBox_preset_action.DropDownClosed += new EventHandler(this.ComboBox_preset_action_DropDownClosed);
            comboBox_preset_action.DropDownOpened += new EventHandler(this.ComboBox_preset_action_DropDownOpened);

            // SETUP
            textBox_DeviceName.PreviewMouseDown += new MouseButtonEventHandler(this.Button_device_name_changed);
            comboBox_device_selection.SelectionChanged += new SelectionChangedEventHandler(this.ComboBox_device_selection_SelectionChanged);

            // Input 5 has its own source selector, matching its single post-level meter in
            // UpdateStatusLevels.
            comboBox_in5_selection.SelectionChanged += new SelectionChangedEventHandler(this.ComboBox_in5_selection_SelectionChanged);

            // INPUT NAMES
            button_in1.PreviewMouseDown += new MouseButtonEventHandler(this.Button_in1_name_Clicked);
            button_in2.PreviewMouseDown += new MouseButtonEventHandler(this.Button_in2_name_Clicked);
            button_in3.PreviewMouseDown += new MouseButtonEventHandler(this.Button_in3_name_Clicked);
            button_in4.PreviewMouseDown += new MouseButtonEventHandler(this.Button_in4_name_Clicked);

            // INPUT VOLUME
            slider_vol_in1.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_vol_in1_ValueChanged);
            slider_vol_in2.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_vol_in2_ValueChanged);
            slider_vol_in3.ValueChanged +=new RoutedPropertyChangedEventHandler<double>( this.Slider_vol_in3_ValueChanged);
            slider_vol_in4.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_vol_in4_ValueChanged);
            slider_vol_in5.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_vol_in5_ValueChanged);

            // The up-down controls raise RoutedPropertyChangedEventHandler<object>, so their
            // handlers receive old and new values as object and must convert them. The sliders
            // deliver double directly.
            UpDown_vol_in1.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.UpDown_vol_in1_ValueChanged);
            UpDown_vol_in2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.UpDown_vol_in2_ValueChanged);
            UpDown_vol_in3.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.UpDown_vol_in3_ValueChanged);
            UpDown_vol_in4.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.UpDown_vol_in4_ValueChanged);
            UpDown_vol_in5.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.UpDown_vol_in5_ValueChanged);

            // OUTPUT NAME
            button_out1.PreviewMouseDown += new MouseButtonEventHandler(this.Button_out1_name_Clicked);
            button_out2.PreviewMouseDown += new MouseButtonEventHandler(this.Button_out2_name_Clicked);
            button_out3.PreviewMouseDown += new MouseButtonEventHandler(this.Button_out3_name_Clicked);
            button_out4.PreviewMouseDown += new MouseButtonEventHandler(this.Button_out4_name_Clicked);

            // OUTPUT VOLUME
            slider_vol_out1.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_vol_out1_ValueChanged);
            slider_vol_out2.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_vol_out2_ValueChanged);
            slider_vol_out3.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_vol_out3_ValueChanged);
            slider_vol_out4.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.Slider_vol_out4_ValueChanged);

            UpDown_vol_out1.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.UpDown_vol_out1_ValueChanged);
            UpDown_vol_out2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.UpDown_vol_out2_ValueChanged);
            UpDown_vol_out3.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.UpDown_vol_out3_ValueChanged);
            UpDown_vol_out4.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.UpDown_vol_out4_ValueChanged);

            // MIX OUTPUTS
            radioButton_mix_out1_in1.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out1_in2.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out1_in3.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out1_in4.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out1_in5.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);

            radioButton_mix_out2_in1.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out2_in2.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out2_in3.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out2_in4.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out2_in5.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);

            radioButton_mix_out3_in1.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out3_in2.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out3_in3.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out3_in4.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out3_in5.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);

            radioButton_mix_out4_in1.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out4_in2.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out4_in3.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out4_in4.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);
            radioButton_mix_out4_in5.Checked += new RoutedEventHandler(this.MixRadioSelectionChanged);

            // OUTPUT TYPES           
            radioButton_out1_typeHi.Checked += new RoutedEventHandler(this.OutRadioSelectionChanged);
            radioButton_out1_typeLo.Checked += new RoutedEventHandler(this.OutRadioSelectionChanged);

            radioButton_out2_typeHi.Checked += new RoutedEventHandler(this.OutRadioSelectionChanged);
            radioButton_out2_typeLo.Checked += new RoutedEventHandler(this.OutRadioSelectionChanged);

            radioButton_out3_typeHi.Checked += new RoutedEventHandler(this.OutRadioSelectionChanged);
            radioButton_out3_typeLo.Checked += new RoutedEventHandler(this.OutRadioSelectionChanged);

            radioButton_out4_typeHi.Checked += new RoutedEventHandler(this.OutRadioSelectionChanged);
            radioButton_out4_typeLo.Checked += new RoutedEventHandler(this.OutRadioSelectionChanged);

            // MAIN WINDOW
            Closing += MainWindow_Closing;
        }
    }
}
