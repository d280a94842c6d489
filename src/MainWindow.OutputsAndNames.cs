/*
 * Keeps the main window's four input channels, four output channels, device name and preset names
 * in step with the values read and written through the Repo accessors. UpdateOutputs copies each
 * output's stored name, volume, mute, filter, compressor, external mute and invert state into its
 * controls, with index 0 feeding the controls numbered 1. The name update methods save first and
 * change the screen only when the save reports success; otherwise they show an error box and leave
 * the controls as they were. Each Redraw method reads the text box's current line count, so it has
 * to run after that box's text is set.
 */
using System.Windows;

namespace DalviVia
{
    public partial class MainWindow
    {
        /// <summary>
        /// Refreshes every output control from the active values. The name boxes are filled before
        /// their Redraw calls because each Redraw sizes the font from the line count of the text
        /// that is already in place.
        /// </summary>
        public void UpdateOutputs()
        {
            textbox_out1.Text = RepoGet_active_outX_name(0);
            textbox_out2.Text = RepoGet_active_outX_name(1);
            textbox_out3.Text = RepoGet_active_outX_name(2);
            textbox_out4.Text = RepoGet_active_outX_name(3);

            RedrawButton_out1_name();
            RedrawButton_out2_name();
            RedrawButton_out3_name();
            RedrawButton_out4_name();

            // The slider and the up-down box for a channel read the same getter, so both show one
            // volume; the getter is called twice per channel.
            slider_vol_out1.Value = RepoGet_active_outX_vol(0);
            slider_vol_out2.Value = RepoGet_active_outX_vol(1);
            slider_vol_out3.Value = RepoGet_active_outX_vol(2);
            slider_vol_out4.Value = RepoGet_active_outX_vol(3);

            UpDown_vol_out1.Value = RepoGet_active_outX_vol(0);
            UpDown_vol_out2.Value = RepoGet_active_outX_vol(1);
            UpDown_vol_out3.Value = RepoGet_active_outX_vol(2);
            UpDown_vol_out4.Value = RepoGet_active_outX_vol(3);

            // Mute, external mute and invert toggles take their checked state straight from the
            // stored flags.
            button_mute_out1.IsChecked = RepoGet_active_outX_mute(0);
            button_mute_out2.IsChecked = RepoGet_active_outX_mute(1);
            button_mute_out3.IsChecked = RepoGet_active_outX_mute(2);
            button_mute_out4.IsChecked = RepoGet_active_outX_mute(3);

            // Filter and compressor state is shown through the button Tag rather than a checked
            // state, so these two helpers are called instead of setting IsChecked.
            UpdateOutputFilterButtons();
            UpdateOutputCompressorButtons();

            button_extmute_out1.IsChecked = RepoGet_active_outX_extmute(0);
            button_extmute_out2.IsChecked = RepoGet_active_outX_extmute(1);
            button_extmute_out3.IsChecked = RepoGet_active_outX_extmute(2);
            button_extmute_out4.IsChecked = RepoGet_active_outX_extmute(3);

            button_invert_out1.IsChecked = RepoGet_active_outX_invert(0);
            button_invert_out2.IsChecked = RepoGet_active_outX_invert(1);
            button_invert_out3.IsChecked = RepoGet_active_outX_invert(2);
            button_invert_out4.IsChecked = RepoGet_active_outX_invert(3);
        }

        /// <summary>
        /// Puts the new name into the text box only after the save succeeds, then resizes it to
        /// fit; on failure the box keeps its previous text.
        /// </summary>
        private void UpdateTextBox_device_name(int nameIndex, string name)
        {
            if (RepoSave_device_config_name(name))
            {
                textBox_DeviceName.Text = name;
                RedrawTextBox_device_name();
            }
            else
            {
                MessageBox.Show("Failed to update name.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Starts from 16 each time so a shorter name grows back after a long one. A name that
        /// wraps at 16 drops to 12, but the line count is not checked again at 12.
        /// </summary>
        private void RedrawTextBox_device_name()
        {
            textBox_DeviceName.FontSize = 16;
            if (textBox_DeviceName.LineCount > 1)
            {
                textBox_DeviceName.FontSize = 12;
            }
        }

        /// <summary>
        /// Only saves the preset name and reports failure; no control on this window is updated
        /// here.
        /// </summary>
        private void Update_device_preset_nameX(int nameIndex, string name)
        {
            if (!RepoSave_device_preset_nameX(nameIndex, name))
            {
                MessageBox.Show("Failed to update name.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void UpdateButton_inX_name(int nameIndex, string name)
        {
            if (RepoSave_active_inX_name(nameIndex, name))
            {
                // A nameIndex outside 0 to 3 matches no case, so a successful save then changes
                // nothing on screen.
                switch(nameIndex){
                    case 0: textbox_in1.Text = name; RedrawButton_in1_name(); break;
                    case 1: textbox_in2.Text = name; RedrawButton_in2_name(); break;
                    case 2: textbox_in3.Text = name; RedrawButton_in3_name(); break;
                    case 3: textbox_in4.Text = name; RedrawButton_in4_name(); break;
                }
            }
            else
            {
                MessageBox.Show("Failed to update name.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void UpdateButton_outX_name(int nameIndex, string name)
        {
            if (RepoSave_active_outX_name(nameIndex, name))
            {
                switch(nameIndex){
                    case 0: textbox_out1.Text = name; RedrawButton_out1_name(); break;
                    case 1: textbox_out2.Text = name; RedrawButton_out2_name(); break;
                    case 2: textbox_out3.Text = name; RedrawButton_out3_name(); break;
                    case 3: textbox_out4.Text = name; RedrawButton_out4_name(); break;
                }
            }
            else
            {
                MessageBox.Show("Failed to update name.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// All eight Redraw methods follow one pattern: reset to font 12 with zero padding, then,
        /// if the text wraps to more than one line, drop to font 8 and set the top and bottom
        /// padding to -3. Resetting first lets a box recover its normal size when a long name is
        /// replaced by a short one.
        /// </summary>
        private void RedrawButton_in1_name()
        {
            textbox_in1.FontSize = 12;
            textbox_in1.Padding = new System.Windows.Thickness(0, 0, 0, 0);

            if (textbox_in1.LineCount > 1)
            {
                textbox_in1.FontSize = 8;
                textbox_in1.Padding = new System.Windows.Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in2_name()
        {
            textbox_in2.FontSize = 12;
            textbox_in2.Padding = new System.Windows.Thickness(0, 0, 0, 0);

            if (textbox_in2.LineCount > 1)
            {
                textbox_in2.FontSize = 8;
                textbox_in2.Padding = new System.Windows.Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in3_name()
        {
            textbox_in3.FontSize = 12;
            textbox_in3.Padding = new System.Windows.Thickness(0, 0, 0, 0);

            if (textbox_in3.LineCount > 1)
            {
                textbox_in3.FontSize = 8;
                textbox_in3.Padding = new System.Windows.Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in4_name()
        {
            textbox_in4.FontSize = 12;
            textbox_in4.Padding = new System.Windows.Thickness(0, 0, 0, 0);

            if (textbox_in4.LineCount > 1)
            {
                textbox_in4.FontSize = 8;
                textbox_in4.Padding = new System.Windows.Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out1_name()
        {
            textbox_out1.FontSize = 12;
            textbox_out1.Padding = new System.Windows.Thickness(0, 0, 0, 0);

            if (textbox_out1.LineCount > 1)
            {
                textbox_out1.FontSize = 8;
                textbox_out1.Padding = new System.Windows.Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out2_name()
        {
            textbox_out2.FontSize = 12;
            textbox_out2.Padding = new System.Windows.Thickness(0, 0, 0, 0);

            if (textbox_out2.LineCount > 1)
            {
                textbox_out2.FontSize = 8;
                textbox_out2.Padding = new System.Windows.Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out3_name()
        {
            textbox_out3.FontSize = 12;
            textbox_out3.Padding = new System.Windows.Thickness(0, 0, 0, 0);

            if (textbox_out3.LineCount > 1)
            {
                textbox_out3.FontSize = 8;
                textbox_out3.Padding = new System.Windows.Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out4_name()
        {
            textbox_out4.FontSize = 12;
            textbox_out4.Padding = new System.Windows.Thickness(0, 0, 0, 0);

            if (textbox_out4.LineCount > 1)
            {
                textbox_out4.FontSize = 8;
                textbox_out4.Padding = new System.Windows.Thickness(0, -3, 0, -3);
            }
        }

        /// <summary>
        /// Checks only filter index 0 of each output, not every filter on it. The Tag is "Green"
        /// when that filter is enabled and an empty string otherwise.
        /// </summary>
        public void UpdateOutputFilterButtons()
        {
            button_filter_out1.Tag = RepoGet_active_outX_filterX_enable(0, 0) ? "Green" : "";
            button_filter_out2.Tag = RepoGet_active_outX_filterX_enable(1, 0) ? "Green" : "";
            button_filter_out3.Tag = RepoGet_active_outX_filterX_enable(2, 0) ? "Green" : "";
            button_filter_out4.Tag = RepoGet_active_outX_filterX_enable(3, 0) ? "Green" : "";
        }

        /// <summary>
        /// Same Tag pattern as the filter buttons, driven by each output's compressor enable flag,
        /// with index 0 mapped to the out1 button.
        /// </summary>
        public void UpdateOutputCompressorButtons()
        {
            button_compressor_out1.Tag = RepoGet_active_outX_compressor_enable(0) ? "Green" : "";
            button_compressor_out2.Tag = RepoGet_active_outX_compressor_enable(1) ? "Green" : "";
            button_compressor_out3.Tag = RepoGet_active_outX_compressor_enable(2) ? "Green" : "";
            button_compressor_out4.Tag = RepoGet_active_outX_compressor_enable(3) ? "Green" : "";
        }
    }
}
