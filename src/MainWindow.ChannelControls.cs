using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO.Ports;
using System.Management;
using Microsoft.Win32;
using Forms = System.Windows.Forms;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Handlers for the number boxes of inputs 2 to 5 and outputs 1 to 4. Each one moves its
        /// slider to match and then saves the value. Indexes are zero-based, so input 2 is saved at
        /// index 1 and output 1 at index 0.
        /// </summary>
        private void UpDown_vol_in2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (UpDown_vol_in2.Value == null) return;  // a cleared box changes nothing
            //Update slider
            slider_vol_in2.ValueChanged -= Slider_vol_in2_ValueChanged; //Solve looping issue caused by updown => slider => updown ->...
            // The slider handler is detached around this assignment. Otherwise it would round the
            // value, write it back into this box and save a second time. The device is written
            // only once, from this handler.
            slider_vol_in2.Value = (double)UpDown_vol_in2.Value;
            slider_vol_in2.ValueChanged += Slider_vol_in2_ValueChanged;

            // This is the one device write for a change made in the number box. The box value is
            // sent as typed; only the slider path rounds it to 0.5.
            if (!RepoSave_active_inX_vol(INPUT_IN2, (float)UpDown_vol_in2.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Input 3 is saved at index 2.
        /// </summary>
        private void UpDown_vol_in3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (UpDown_vol_in3.Value == null) return;  // a cleared box changes nothing
            //Update slider
            slider_vol_in3.ValueChanged -= Slider_vol_in3_ValueChanged; //Solve looping issue caused by updown => slider => updown ->...
            slider_vol_in3.Value = (double)UpDown_vol_in3.Value;
            slider_vol_in3.ValueChanged += Slider_vol_in3_ValueChanged;

            // A failed save only shows a message. Both controls keep the new value.
            if (!RepoSave_active_inX_vol(INPUT_IN3, (float)UpDown_vol_in3.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Input 4 is saved at index 3.
        /// </summary>
        private void UpDown_vol_in4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (UpDown_vol_in4.Value == null) return;  // a cleared box changes nothing
            //Update slider
            slider_vol_in4.ValueChanged -= Slider_vol_in4_ValueChanged; //Solve looping issue caused by updown => slider => updown ->...
            slider_vol_in4.Value = (double)UpDown_vol_in4.Value;
            slider_vol_in4.ValueChanged += Slider_vol_in4_ValueChanged;

            if (!RepoSave_active_inX_vol(INPUT_IN4, (float)UpDown_vol_in4.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Input 5 is saved at index 4.
        /// </summary>
        private void UpDown_vol_in5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (UpDown_vol_in5.Value == null) return;  // a cleared box changes nothing
            //Update slider
            slider_vol_in5.ValueChanged -= Slider_vol_in5_ValueChanged; //Solve looping issue caused by updown => slider => updown ->...
            slider_vol_in5.Value = (double)UpDown_vol_in5.Value;
            slider_vol_in5.ValueChanged += Slider_vol_in5_ValueChanged;

            if (!RepoSave_active_inX_vol(INPUT_IN5, (float)UpDown_vol_in5.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Output volumes go through a separate save call. The index restarts at 0 for output 1.
        /// </summary>
        private void UpDown_vol_out1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (UpDown_vol_out1.Value == null) return;  // a cleared box changes nothing
            //Update slider
            slider_vol_out1.ValueChanged -= Slider_vol_out1_ValueChanged; //Solve looping issue caused by updown => slider => updown ->...
            slider_vol_out1.Value = (double)UpDown_vol_out1.Value;
            slider_vol_out1.ValueChanged += Slider_vol_out1_ValueChanged;

            // The device call and the message follow the same rule as the input handlers.
            if (!RepoSave_active_outX_vol(0, (float)UpDown_vol_out1.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Output 2 is saved at index 1.
        /// </summary>
        private void UpDown_vol_out2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (UpDown_vol_out2.Value == null) return;  // a cleared box changes nothing
            //Update slider
            slider_vol_out2.ValueChanged -= Slider_vol_out2_ValueChanged; //Solve looping issue caused by updown => slider => updown ->...
            slider_vol_out2.Value = (double)UpDown_vol_out2.Value;
            slider_vol_out2.ValueChanged += Slider_vol_out2_ValueChanged;

            if (!RepoSave_active_outX_vol(1, (float)UpDown_vol_out2.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Output 3 is saved at index 2.
        /// </summary>
        private void UpDown_vol_out3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (UpDown_vol_out3.Value == null) return;  // a cleared box changes nothing
            //Update slider
            slider_vol_out3.ValueChanged -= Slider_vol_out3_ValueChanged; //Solve looping issue caused by updown => slider => updown ->...
            slider_vol_out3.Value = (double)UpDown_vol_out3.Value;
            slider_vol_out3.ValueChanged += Slider_vol_out3_ValueChanged;

            if (!RepoSave_active_outX_vol(2, (float)UpDown_vol_out3.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Output 4 is saved at index 3.
        /// </summary>
        private void UpDown_vol_out4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (UpDown_vol_out4.Value == null) return;  // a cleared box changes nothing
            //Update slider
            slider_vol_out4.ValueChanged -= Slider_vol_out4_ValueChanged; //Solve looping issue caused by updown => slider => updown ->...
            slider_vol_out4.Value = (double)UpDown_vol_out4.Value;
            slider_vol_out4.ValueChanged += Slider_vol_out4_ValueChanged;

            if (!RepoSave_active_outX_vol(3, (float)UpDown_vol_out4.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        
        /// <summary>
        /// Slider handlers snap the value to a 0.5 step, copy it into the number box and save it.
        /// Input 1 is saved at index 0.
        /// </summary>
        private void Slider_vol_in1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //Stop updown event to prevent feedback looping when updating updown textbox
            UpDown_vol_in1.ValueChanged -= UpDown_vol_in1_ValueChanged;
            // This slider's own handler is also detached, because the slider is reassigned below.
            // Without it, setting the slider would run this handler again.
            slider_vol_in1.ValueChanged -= Slider_vol_in1_ValueChanged;

            //Round to nearest 0.5
            double value = Math.Round(slider_vol_in1.Value * 2, MidpointRounding.AwayFromZero) / 2;

            //Update slider and update box regardless of if at max/min or not
            slider_vol_in1.Value = value;
            // The box handler is detached at this point, so this assignment does not cause a
            // second save.
            UpDown_vol_in1.Value = value;

            //Restart events
            slider_vol_in1.ValueChanged += Slider_vol_in1_ValueChanged;
            // Both handlers are reattached before the save. A modal error box would otherwise
            // leave the two controls unlinked while it is open.
            UpDown_vol_in1.ValueChanged += UpDown_vol_in1_ValueChanged;

            // The value is read back from the slider after rounding. For example, 3.26 becomes
            // 6.52, rounds to 7 and gives 3.5. A negative value such as -1.25 becomes -2.5, rounds
            // away from zero to -3 and gives -1.5.
            if (!RepoSave_active_inX_vol(INPUT_IN1, (float)slider_vol_in1.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Same steps as input 1, for input 2 at index 1.
        /// </summary>
        private void Slider_vol_in2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //Stop updown event to prevent feedback looping when updating updown textbox
            UpDown_vol_in2.ValueChanged -= UpDown_vol_in2_ValueChanged;
            // This detach stops the reassignment below from running this handler again.
            slider_vol_in2.ValueChanged -= Slider_vol_in2_ValueChanged;

            //Round to nearest 0.5
            double value = Math.Round(slider_vol_in2.Value * 2, MidpointRounding.AwayFromZero) / 2;

            //Update slider and update box regardless of if at max/min or not
            slider_vol_in2.Value = value;
            // No save is triggered here while the box handler is detached.
            UpDown_vol_in2.Value = value;

            //Restart events
            slider_vol_in2.ValueChanged += Slider_vol_in2_ValueChanged;
            // Reattached before the save so the link holds during any error message.
            UpDown_vol_in2.ValueChanged += UpDown_vol_in2_ValueChanged;

            // The rounded slider value is what the device receives.
            if (!RepoSave_active_inX_vol(INPUT_IN2, (float)slider_vol_in2.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Same steps for input 3 at index 2.
        /// </summary>
        private void Slider_vol_in3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //Stop updown event to prevent feedback looping when updating updown textbox
            UpDown_vol_in3.ValueChanged -= UpDown_vol_in3_ValueChanged;
            // This detach stops the reassignment below from running this handler again.
            slider_vol_in3.ValueChanged -= Slider_vol_in3_ValueChanged;

            //Round to nearest 0.5
            double value = Math.Round(slider_vol_in3.Value * 2, MidpointRounding.AwayFromZero) / 2;

            //Update slider and update box regardless of if at max/min or not
            slider_vol_in3.Value = value;
            // No save is triggered here while the box handler is detached.
            UpDown_vol_in3.Value = value;

            //Restart events
            slider_vol_in3.ValueChanged += Slider_vol_in3_ValueChanged;
            // Reattached before the save so the link holds during any error message.
            UpDown_vol_in3.ValueChanged += UpDown_vol_in3_ValueChanged;

            // The rounded slider value is what the device receives.
            if (!RepoSave_active_inX_vol(INPUT_IN3, (float)slider_vol_in3.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Same steps for input 4 at index 3.
        /// </summary>
        private void Slider_vol_in4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //Stop updown event to prevent feedback looping when updating updown textbox
            UpDown_vol_in4.ValueChanged -= UpDown_vol_in4_ValueChanged;
            // This detach stops the reassignment below from running this handler again.
            slider_vol_in4.ValueChanged -= Slider_vol_in4_ValueChanged;

            //Round to nearest 0.5
            double value = Math.Round(slider_vol_in4.Value * 2, MidpointRounding.AwayFromZero) / 2;

            //Update slider and update box regardless of if at max/min or not
            slider_vol_in4.Value = value;
            // No save is triggered here while the box handler is detached.
            UpDown_vol_in4.Value = value;

            //Restart events
            slider_vol_in4.ValueChanged += Slider_vol_in4_ValueChanged;
            // Reattached before the save so the link holds during any error message.
            UpDown_vol_in4.ValueChanged += UpDown_vol_in4_ValueChanged;

            // The rounded slider value is what the device receives.
            if (!RepoSave_active_inX_vol(INPUT_IN4, (float)slider_vol_in4.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Same steps for input 5 at index 4.
        /// </summary>
        private void Slider_vol_in5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //Stop updown event to prevent feedback looping when updating updown textbox
            UpDown_vol_in5.ValueChanged -= UpDown_vol_in5_ValueChanged;
            // This detach stops the reassignment below from running this handler again.
            slider_vol_in5.ValueChanged -= Slider_vol_in5_ValueChanged;

            //Round to nearest 0.5
            double value = Math.Round(slider_vol_in5.Value * 2, MidpointRounding.AwayFromZero) / 2;

            //Update slider and update box regardless of if at max/min or not
            slider_vol_in5.Value = value;
            // No save is triggered here while the box handler is detached.
            UpDown_vol_in5.Value = value;

            //Restart events
            slider_vol_in5.ValueChanged += Slider_vol_in5_ValueChanged;
            // Reattached before the save so the link holds during any error message.
            UpDown_vol_in5.ValueChanged += UpDown_vol_in5_ValueChanged;

            // The rounded slider value is what the device receives.
            if (!RepoSave_active_inX_vol(INPUT_IN5, (float)slider_vol_in5.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Output sliders follow the same rounding and detach order, starting with output 1 at
        /// index 0.
        /// </summary>
        private void Slider_vol_out1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //Stop updown event to prevent feedback looping when updating updown textbox
            UpDown_vol_out1.ValueChanged -= UpDown_vol_out1_ValueChanged;
            // This detach stops the reassignment below from running this handler again.
            slider_vol_out1.ValueChanged -= Slider_vol_out1_ValueChanged;

            //Round to nearest 0.5
            double value = Math.Round(slider_vol_out1.Value * 2, MidpointRounding.AwayFromZero) / 2;

            //Update slider and update box regardless of if at max/min or not
            slider_vol_out1.Value = value;
            // No save is triggered here while the box handler is detached.
            UpDown_vol_out1.Value = value;

            //Restart events
            slider_vol_out1.ValueChanged += Slider_vol_out1_ValueChanged;
            // Reattached before the save so the link holds during any error message.
            UpDown_vol_out1.ValueChanged += UpDown_vol_out1_ValueChanged;

            // The rounded value goes to the output volume save.
            if (!RepoSave_active_outX_vol(0, (float)slider_vol_out1.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Same steps for output 2 at index 1.
        /// </summary>
        private void Slider_vol_out2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //Stop updown event to prevent feedback looping when updating updown textbox
            UpDown_vol_out2.ValueChanged -= UpDown_vol_out2_ValueChanged;
            // This detach stops the reassignment below from running this handler again.
            slider_vol_out2.ValueChanged -= Slider_vol_out2_ValueChanged;

            //Round to nearest 0.5
            double value = Math.Round(slider_vol_out2.Value * 2, MidpointRounding.AwayFromZero) / 2;

            //Update slider and update box regardless of if at max/min or not
            slider_vol_out2.Value = value;
            // No save is triggered here while the box handler is detached.
            UpDown_vol_out2.Value = value;

            //Restart events
            slider_vol_out2.ValueChanged += Slider_vol_out2_ValueChanged;
            // Reattached before the save so the link holds during any error message.
            UpDown_vol_out2.ValueChanged += UpDown_vol_out2_ValueChanged;

            // The rounded value goes to the output volume save.
            if (!RepoSave_active_outX_vol(1, (float)slider_vol_out2.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Same steps for output 3 at index 2.
        /// </summary>
        private void Slider_vol_out3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //Stop updown event to prevent feedback looping when updating updown textbox
            UpDown_vol_out3.ValueChanged -= UpDown_vol_out3_ValueChanged;
            // This detach stops the reassignment below from running this handler again.
            slider_vol_out3.ValueChanged -= Slider_vol_out3_ValueChanged;

            //Round to nearest 0.5
            double value = Math.Round(slider_vol_out3.Value * 2, MidpointRounding.AwayFromZero) / 2;

            //Update slider and update box regardless of if at max/min or not
            slider_vol_out3.Value = value;
            // No save is triggered here while the box handler is detached.
            UpDown_vol_out3.Value = value;

            //Restart events
            slider_vol_out3.ValueChanged += Slider_vol_out3_ValueChanged;
            // Reattached before the save so the link holds during any error message.
            UpDown_vol_out3.ValueChanged += UpDown_vol_out3_ValueChanged;

            // The rounded value goes to the output volume save.
            if (!RepoSave_active_outX_vol(2, (float)slider_vol_out3.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Same steps for output 4 at index 3.
        /// </summary>
        private void Slider_vol_out4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            //Stop updown event to prevent feedback looping when updating updown textbox
            UpDown_vol_out4.ValueChanged -= UpDown_vol_out4_ValueChanged;
            // This detach stops the reassignment below from running this handler again.
            slider_vol_out4.ValueChanged -= Slider_vol_out4_ValueChanged;

            //Round to nearest 0.5
            double value = Math.Round(slider_vol_out4.Value * 2, MidpointRounding.AwayFromZero) / 2;

            //Update slider and update box regardless of if at max/min or not
            slider_vol_out4.Value = value;
            // No save is triggered here while the box handler is detached.
            UpDown_vol_out4.Value = value;

            //Restart events
            slider_vol_out4.ValueChanged += Slider_vol_out4_ValueChanged;
            // Reattached before the save so the link holds during any error message.
            UpDown_vol_out4.ValueChanged += UpDown_vol_out4_ValueChanged;

            // The rounded value goes to the output volume save.
            if (!RepoSave_active_outX_vol(3, (float)slider_vol_out4.Value)) { MessageBox.Show("Failed to update volume.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Mute toggles send the button's checked state for one output. Output 1 is index 0.
        /// </summary>
        private void ToggleButton_mute_out1_Click(object sender, RoutedEventArgs e)
        {
            //Get truth from button
            bool isOn;
            // IsChecked is a nullable bool. Only an explicit true counts as muted; false and the
            // indeterminate null state both send off.
            if ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true)
            { isOn = true; }
            else
            { isOn = false; }

            //Update repo to match
            if (!RepoSave_active_outX_mute(0, isOn)) { MessageBox.Show("Failed to update mute.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Output 2 is index 1.
        /// </summary>
        private void ToggleButton_mute_out2_Click(object sender, RoutedEventArgs e)
        {
            //Get truth from button
            bool isOn;
            // A null IsChecked is treated as off.
            if ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true)
            { isOn = true; }
            else
            { isOn = false; }

            //Update repo to match
            if (!RepoSave_active_outX_mute(1, isOn)) { MessageBox.Show("Failed to update mute.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Output 3 is index 2.
        /// </summary>
        private void ToggleButton_mute_out3_Click(object sender, RoutedEventArgs e)
        {
            //Get truth from button
            bool isOn;
            // A null IsChecked is treated as off.
            if ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true)
            { isOn = true; }
            else
            { isOn = false; }

            //Update repo to match
            if (!RepoSave_active_outX_mute(2, isOn)) { MessageBox.Show("Failed to update mute.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Output 4 is index 3.
        /// </summary>
        private void ToggleButton_mute_out4_Click(object sender, RoutedEventArgs e)
        {
            //Get truth from button
            bool isOn;
            // A null IsChecked is treated as off.
            if ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true)
            { isOn = true; }
            else
            { isOn = false; }

            //Update repo to match
            if (!RepoSave_active_outX_mute(3, isOn)) { MessageBox.Show("Failed to update mute.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// One shared handler serves every mixer source radio button. The button's group name
        /// selects the output, and the source value comes from the bound data context, not from the
        /// button. A group name that is not one of the four strings below sends nothing and shows
        /// no error.
        /// </summary>
        private void MixRadioSelectionChanged(object sender, RoutedEventArgs e)
        {           
            //Get group name of dot (represents channel number)
            string groupName = (sender as System.Windows.Controls.RadioButton).GroupName;

            //Compare group name to input dot group names
            if (groupName == "mix_out1")
            {
                //Update repo to match
                if (!RepoSave_active_mixoutXinY_source(0, (int)this.UserDataContext.MixerSource.Out1InputEnum, true)) { MessageBox.Show("Failed to update input selection.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
            }
            else if (groupName == "mix_out2")
            {
                //Update repo to match
                if (!RepoSave_active_mixoutXinY_source(1, (int)this.UserDataContext.MixerSource.Out2InputEnum, true)) { MessageBox.Show("Failed to update input selection.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
            }
            else if (groupName == "mix_out3")
            {
                //Update repo to match
                if (!RepoSave_active_mixoutXinY_source(2, (int)this.UserDataContext.MixerSource.Out3InputEnum, true)) { MessageBox.Show("Failed to update input selection.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
            }
            else if (groupName == "mix_out4")
            {
                //Update repo to match
                if (!RepoSave_active_mixoutXinY_source(3, (int)this.UserDataContext.MixerSource.Out4InputEnum, true)) { MessageBox.Show("Failed to update input selection.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
            }
        }

        /// <summary>
        /// One shared handler serves every output type radio button. It follows the same rule: the
        /// group name picks the output index and the type is read from the data context. The names
        /// must match the group names used in the markup exactly.
        /// </summary>
        private void OutRadioSelectionChanged(object sender, RoutedEventArgs e)
        {
            //Get group name of dot (represents channel number)
            string groupName = (sender as System.Windows.Controls.RadioButton).GroupName;

            //Compare group name to input dot group names
            if (groupName == "out1_type")
            {
                //Update repo to match
                if (!RepoSave_active_outX_type(0, (int)this.UserDataContext.OutputType.Out1TypeEnum)) { MessageBox.Show("Failed to update output type selection.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
            }
            else if (groupName == "out2_type")
            {
                //Update repo to match
                if (!RepoSave_active_outX_type(1, (int)this.UserDataContext.OutputType.Out2TypeEnum)) { MessageBox.Show("Failed to update output type selection.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
            }
            else if (groupName == "out3_type")
            {
                //Update repo to match
                if (!RepoSave_active_outX_type(2, (int)this.UserDataContext.OutputType.Out3TypeEnum)) { MessageBox.Show("Failed to update output type selection.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
            }
            else if (groupName == "out4_type")
            {
                //Update repo to match
                if (!RepoSave_active_outX_type(3, (int)this.UserDataContext.OutputType.Out4TypeEnum)) { MessageBox.Show("Failed to update output type selection.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
            }
        }

        /// <summary>
        /// Opens the filter editor for output 1. At most one editor per output is kept. A closed
        /// window reports IsLoaded as false, so it is replaced by a new one instead of being
        /// reopened.
        /// </summary>
        private void Button_filter_out1_Click(object sender, RoutedEventArgs e)
        {
            //Check if window is loaded; if it is, bring it to the front. If not, fetch data with repo functions (if not in offline mode)
            if (Output1FilterWindow == null || !Output1FilterWindow.IsLoaded)
            {
                // In offline mode the device read is skipped, and the editor shows whatever the
                // local store already holds. Online, a failed read stops the editor from opening
                // at all.
                if (!OfflineModeFlag && !GetActiveFilterRepo(0))
                {
                    // A denied read is recognised only by this substring in the last error text.
                    // Any other failure gets the generic message.
                    if (LastOperationError.Contains("error:Operation_Denied")) { MainWindow_ConfigUpdateFailHandler("Security access denied"); }
                    else { MainWindow_ConfigUpdateFailHandler("Error encountered reading filter config data from device"); }
                    // Returns before creating the window, so no editor is shown with stale or
                    // partial data.
                    return;
                }

                //Create window and set fields
                Output1FilterWindow = new OutputFilterWindow();
                // With the main window as owner, the editor stays above it and is minimised and
                // closed with it. That is why it is kept off the taskbar.
                Output1FilterWindow.ShowInTaskbar = false;
                Output1FilterWindow.Owner = Application.Current.MainWindow;
                // The index must be set before UpdateFormValues, so the form is filled from the
                // right output.
                Output1FilterWindow.outputIndex = 0;
                Output1FilterWindow.UpdateFormValues();

                //Show window
                Output1FilterWindow.Show();
            }
            else { Output1FilterWindow.Activate(); }
        }
        /// <summary>
        /// Filter editor for output 2, at index 1.
        /// </summary>
        private void Button_filter_out2_Click(object sender, RoutedEventArgs e)
        {
            //Check if window is loaded; if it is, bring it to the front. If not, fetch data with repo functions (if not in offline mode)
            if (Output2FilterWindow == null || !Output2FilterWindow.IsLoaded)
            {
                // The device read happens only when online; a failure keeps the editor closed.
                if (!OfflineModeFlag && !GetActiveFilterRepo(1))
                {
                    // A denied read is detected by its error text.
                    if (LastOperationError.Contains("error:Operation_Denied")) { MainWindow_ConfigUpdateFailHandler("Security access denied"); }
                    else { MainWindow_ConfigUpdateFailHandler("Error encountered reading filter config data from device"); }
                    return;
                }

                //Create window and set fields
                Output2FilterWindow = new OutputFilterWindow();
                Output2FilterWindow.ShowInTaskbar = false;
                Output2FilterWindow.Owner = Application.Current.MainWindow;
                // The index is set before the form is filled.
                Output2FilterWindow.outputIndex = 1;
                Output2FilterWindow.UpdateFormValues();

                //Show window
                Output2FilterWindow.Show();
            }
            else { Output2FilterWindow.Activate(); }
        }
        /// <summary>
        /// Filter editor for output 3, at index 2.
        /// </summary>
        private void Button_filter_out3_Click(object sender, RoutedEventArgs e)
        {
            //Check if window is loaded; if it is, bring it to the front. If not, fetch data with repo functions (if not in offline mode)
            if (Output3FilterWindow == null || !Output3FilterWindow.IsLoaded)
            {
                // The device read happens only when online; a failure keeps the editor closed.
                if (!OfflineModeFlag && !GetActiveFilterRepo(2))
                {
                    if (LastOperationError.Contains("error:Operation_Denied")) { MainWindow_ConfigUpdateFailHandler("Security access denied"); }
                    else { MainWindow_ConfigUpdateFailHandler("Error encountered reading filter config data from device"); }
                    return;
                }

                //Create window and set fields
                Output3FilterWindow = new OutputFilterWindow();
                Output3FilterWindow.ShowInTaskbar = false;
                Output3FilterWindow.Owner = Application.Current.MainWindow;
                // The index is set before the form is filled.
                Output3FilterWindow.outputIndex = 2;
                Output3FilterWindow.UpdateFormValues();

                //Show window
                Output3FilterWindow.Show();
            }
            else { Output3FilterWindow.Activate(); }
        }
        /// <summary>
        /// Filter editor for output 4, at index 3. It is also skipped online-only, as the check
        /// below shows.
        /// </summary>
        private void Button_filter_out4_Click(object sender, RoutedEventArgs e)
        {
            //Check if window is loaded; if it is, bring it to the front. If not, fetch data with repo functions
            if (Output4FilterWindow == null || !Output4FilterWindow.IsLoaded)
            {
                // The device read happens only when online; a failure keeps the editor closed.
                if (!OfflineModeFlag && !GetActiveFilterRepo(3))
                {
                    if (LastOperationError.Contains("error:Operation_Denied")) { MainWindow_ConfigUpdateFailHandler("Security access denied"); }
                    else { MainWindow_ConfigUpdateFailHandler("Error encountered reading filter config data from device"); }
                    return;
                }

                //Create window and set fields
                Output4FilterWindow = new OutputFilterWindow();
                Output4FilterWindow.ShowInTaskbar = false;
                Output4FilterWindow.Owner = Application.Current.MainWindow;
                // The index is set before the form is filled.
                Output4FilterWindow.outputIndex = 3;
                Output4FilterWindow.UpdateFormValues();

                //Show window
                Output4FilterWindow.Show();
            }
            else { Output4FilterWindow.Activate(); }
        }

        /// <summary>
        /// Opens the compressor editor for output 1. It follows the same single-instance and
        /// fetch-first rules as the filter editors, but reads compressor data instead.
        /// </summary>
        private void Button_compressor_out1_Click(object sender, RoutedEventArgs e)
        {
            //Check if window is loaded; if it is, bring it to the front. If not, fetch data with repo functions (if not in offline mode)
            if (Output1CompressorWindow == null || !Output1CompressorWindow.IsLoaded)
            {
                // Offline mode skips the compressor read. Online, a failure stops the editor from
                // opening.
                if (!OfflineModeFlag && !GetActiveCompressorRepo(0))
                {
                    // A denied read is recognised by this substring in the last error text.
                    if (LastOperationError.Contains("error:Operation_Denied")) { MainWindow_ConfigUpdateFailHandler("Security access denied"); }
                    else { MainWindow_ConfigUpdateFailHandler("Error encountered reading filter config data from device"); }
                    return;
                }

                //Create window and set fields
                Output1CompressorWindow = new OutputCompressorWindow();
                Output1CompressorWindow.ShowInTaskbar = false;
                Output1CompressorWindow.Owner = Application.Current.MainWindow;
                // The index is set before UpdateFormValues reads the form data.
                Output1CompressorWindow.outputIndex = 0;
                Output1CompressorWindow.UpdateFormValues();

                //Show window
                Output1CompressorWindow.Show();
            }
            else { Output1CompressorWindow.Activate(); }
        }
        /// <summary>
        /// Compressor editor for output 2, at index 1.
        /// </summary>
        private void Button_compressor_out2_Click(object sender, RoutedEventArgs e)
        {
            //Check if window is loaded; if it is, bring it to the front. If not, fetch data with repo functions (if not in offline mode)
            if (Output2CompressorWindow == null || !Output2CompressorWindow.IsLoaded)
            {
                // The read is skipped in offline mode; a failure returns before any window is
                // created.
                if (!OfflineModeFlag && !GetActiveCompressorRepo(1))
                {
                    if (LastOperationError.Contains("error:Operation_Denied")) { MainWindow_ConfigUpdateFailHandler("Security access denied"); }
                    else { MainWindow_ConfigUpdateFailHandler("Error encountered reading filter config data from device"); }
                    return;
                }

                //Create window and set fields
                Output2CompressorWindow = new OutputCompressorWindow();
                Output2CompressorWindow.ShowInTaskbar = false;
                Output2CompressorWindow.Owner = Application.Current.MainWindow;
                // The index is set before the form is filled.
                Output2CompressorWindow.outputIndex = 1;
                Output2CompressorWindow.UpdateFormValues();

                //Show window
                Output2CompressorWindow.Show();
            }
            else { Output2CompressorWindow.Activate(); }
        }
        /// <summary>
        /// Compressor editor for output 3, at index 2.
        /// </summary>
        private void Button_compressor_out3_Click(object sender, RoutedEventArgs e)
        {
            //Check if window is loaded; if it is, bring it to the front. If not, fetch data with repo functions (if not in offline mode)
            if (Output3CompressorWindow == null || !Output3CompressorWindow.IsLoaded)
            {
                // The read is skipped in offline mode; a failure returns before any window is
                // created.
                if (!OfflineModeFlag && !GetActiveCompressorRepo(2))
                {
                    if (LastOperationError.Contains("error:Operation_Denied")) { MainWindow_ConfigUpdateFailHandler("Security access denied"); }
                    else { MainWindow_ConfigUpdateFailHandler("Error encountered reading filter config data from device"); }
                    return;
                }

                //Create window and set fields
                Output3CompressorWindow = new OutputCompressorWindow();
                Output3CompressorWindow.ShowInTaskbar = false;
                Output3CompressorWindow.Owner = Application.Current.MainWindow;
                // The index is set before the form is filled.
                Output3CompressorWindow.outputIndex = 2;
                Output3CompressorWindow.UpdateFormValues();

                //Show window
                Output3CompressorWindow.Show();
            }
            else { Output3CompressorWindow.Activate(); }
        }
        /// <summary>
        /// Compressor editor for output 4, at index 3.
        /// </summary>
        private void Button_compressor_out4_Click(object sender, RoutedEventArgs e)
        {
            //Check if window is loaded; if it is, bring it to the front. If not, fetch data with repo functions
            if (Output4CompressorWindow == null || !Output4CompressorWindow.IsLoaded)
            {
                // The read is skipped in offline mode; a failure returns before any window is
                // created.
                if (!OfflineModeFlag && !GetActiveCompressorRepo(3))
                {
                    if (LastOperationError.Contains("error:Operation_Denied")) { MainWindow_ConfigUpdateFailHandler("Security access denied"); }
                    else { MainWindow_ConfigUpdateFailHandler("Error encountered reading filter config data from device"); }
                    return;
                }

                //Create window and set fields
                Output4CompressorWindow = new OutputCompressorWindow();
                Output4CompressorWindow.ShowInTaskbar = false;
                Output4CompressorWindow.Owner = Application.Current.MainWindow;
                // The index is set before the form is filled.
                Output4CompressorWindow.outputIndex = 3;
                Output4CompressorWindow.UpdateFormValues();

                //Show window
                Output4CompressorWindow.Show();
            }
            else { Output4CompressorWindow.Activate(); }
        }

        /// <summary>
        /// Polarity invert for output 1 at index 0. Only an explicit checked state turns it on; a
        /// null IsChecked sends off.
        /// </summary>
        private void ToggleButton_invert_out1_Click(object sender, RoutedEventArgs e)
        {
            //Get truth from button
            bool isOn;
            // IsChecked is nullable, so it is compared with true rather than used directly.
            if ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true)
            { isOn = true; }
            else
            { isOn = false; }

            //Update repo to match
            if (!RepoSave_active_outX_invert(0, isOn)) { MessageBox.Show("Failed to update invert.", "Error", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
    }
}
