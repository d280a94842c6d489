/*
 * A WPF dialog that edits the compressor or limiter settings of one output, which are stored in
 * the main window's repository and picked out by outputIndex. UpdateFormValues loads the stored
 * values into the controls with every handler detached, then attaches them again. From then on,
 * each control handler writes its value back through a RepoSave method, and the handlers that
 * shape the curve redraw it. The mode is inferred from the stored ratio when loading and taken
 * from the combo box afterwards. The plot is always rebuilt from repository values, so saving must
 * come before redrawing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for OutputCompressorWindow.xaml
    /// </summary>
    public partial class OutputCompressorWindow : Window
    {
        /// <summary>
        /// Zero-based output number passed to every repository call and shown one-based in the
        /// title; it must be set before UpdateFormValues is called.
        /// </summary>
        public int outputIndex { get; set; }

        /// <summary>
        /// Mode_Unknown is the first member and therefore the field's default, so the first
        /// UpdateFormValues call always applies one of the two layouts.
        /// </summary>
        enum ModeEnum
        {
            Mode_Unknown,
            Mode_Compressor,
            Mode_Limiter,
        }

        /// <summary>
        /// Records which layout has been applied; the checks against it stop a repeated selection
        /// from resetting ratio, knee and attack again.
        /// </summary>
        ModeEnum mode;

        /// <summary>
        /// Cleared when SelectionChanged fires while the list is open, so the DropDownClosed that
        /// follows does not apply the same selection a second time.
        /// </summary>
        bool comboBox_Mode_handleFlag = true;

        public OutputCompressorWindow()
        {
            this.InitializeComponent();

            // Scales from a 1024 x 768 reference layout; a main window 1280 wide gives a width of
            // 1280 * 700 / 1024 = 875.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 700 / 1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 386 / 768;
        }

        //Initializing the graphics window with repository values
        public void UpdateFormValues()
        {
            //Unregistering events while initializing
            comboBox_Mode.SelectionChanged -= ComboBox_Mode_SelectionChanged;
            // Without this, the assignments below would fire their handlers, saving each value and
            // redrawing once per control.
            comboBox_Mode.DropDownClosed -= ComboBox_mode_action_DropDownClosed;
            button_enable.Checked -= ToggleButton_enable_IsCheckedChanged;
            button_enable.Unchecked -= ToggleButton_enable_IsCheckedChanged;
            upDown_threshold.ValueChanged -= UpDown_threshold_Changed;
            upDown_ratio.ValueChanged -= UpDown_ratio_Changed;
            upDown_knee.ValueChanged -= UpDown_knee_Changed;
            upDown_attack.ValueChanged -= UpDown_attack_Changed;
            upDown_hold.ValueChanged -= UpDown_hold_Changed;
            upDown_release.ValueChanged -= UpDown_release_Changed;
            upDown_makeup.ValueChanged -= UpDown_makeup_Changed;
            label_mode.MouseDoubleClick -= EasterEggFound;



            button_enable.IsChecked = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_enable(outputIndex);

            // A stored ratio above 20 is read as limiter mode, since SelectLimiterMode sets ratio
            // 999999. The mode layouts reset ratio, knee and attack to defaults, but with the
            // handlers detached those defaults are not saved, and the stored values written below
            // replace them.
            if (((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_ratio(outputIndex) > 20)
            {
                //Limiter mode
                if (mode != ModeEnum.Mode_Limiter)
                {
                    // SelectionChanged is detached here, so the layout method is called directly.
                    comboBox_Mode.SelectedIndex = 1;
                    SelectLimiterMode();
                }
            }
            else
            {
                //Compressor mode
                if (mode != ModeEnum.Mode_Compressor)
                {
                    comboBox_Mode.SelectedIndex = 0;
                    SelectCompressorMode();
                }
            }

            upDown_threshold.Value = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_threshold(outputIndex);
            upDown_ratio.Value = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_ratio(outputIndex);
            upDown_knee.Value = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_knee(outputIndex);
            upDown_attack.Value = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_attack(outputIndex);
            upDown_hold.Value = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_hold(outputIndex);
            upDown_release.Value = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_release(outputIndex);
            upDown_makeup.Value = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_makeup(outputIndex);

            // A single redraw once every value is in place.
            plotView_Graph.Model = CreatePlotModel();

            //...and registering them back
            comboBox_Mode.SelectionChanged += ComboBox_Mode_SelectionChanged;
            // Because each handler was removed above first, repeated calls leave it subscribed
            // once rather than stacking duplicates.
            comboBox_Mode.DropDownClosed += ComboBox_mode_action_DropDownClosed;
            button_enable.Checked += ToggleButton_enable_IsCheckedChanged;
            button_enable.Unchecked += ToggleButton_enable_IsCheckedChanged;
            upDown_threshold.ValueChanged += UpDown_threshold_Changed;
            upDown_ratio.ValueChanged += UpDown_ratio_Changed;
            upDown_knee.ValueChanged += UpDown_knee_Changed;
            upDown_attack.ValueChanged += UpDown_attack_Changed;
            upDown_hold.ValueChanged += UpDown_hold_Changed;
            upDown_release.ValueChanged += UpDown_release_Changed;
            upDown_makeup.ValueChanged += UpDown_makeup_Changed;
            label_mode.MouseDoubleClick += EasterEggFound;
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Dragging by the banner stands in for a title bar; only the left button starts a
            // move.
            if (e.ChangedButton == MouseButton.Left) this.DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Wired to both Checked and Unchecked; comparing with true maps an indeterminate state to
        /// false. The main window then refreshes its own compressor buttons.
        /// </summary>
        private void ToggleButton_enable_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Application.Current.MainWindow)
                .RepoSave_active_outX_compressor_enable(outputIndex,
                    (sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true);
            ((MainWindow)Application.Current.MainWindow).UpdateOutputCompressorButtons();
        }

        private void DecimalUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // Queued at Background priority so it runs after the spin has been processed; keyboard
            // focus is cleared and then returned to the spinner that fired.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, 
                new Action(() =>
                    {
                        Keyboard.ClearFocus();
                        (sender as Xceed.Wpf.Toolkit.DecimalUpDown).Focus();
                    }));
        }

        /// <summary>
        /// Same as the decimal version, but the sender is cast to DoubleUpDown, so each handler
        /// must be wired to the matching control type.
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                new Action(() =>
                {
                    Keyboard.ClearFocus();
                    (sender as Xceed.Wpf.Toolkit.DoubleUpDown).Focus();
                }));
        }

        /// <summary>
        /// A control cleared to null changes nothing. Each of these handlers saves first and then
        /// redraws, because CreatePlotModel reads back from the repository rather than
        /// from the controls.
        /// </summary>
        private void UpDown_threshold_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (upDown_threshold.Value == null) return;
            ((MainWindow)Application.Current.MainWindow)
                .RepoSave_active_outX_compressor_threshold(outputIndex, 
                    (float)upDown_threshold.Value.Value);

            plotView_Graph.Model = CreatePlotModel();
        }

        private void UpDown_ratio_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (upDown_ratio.Value == null) return;
            ((MainWindow)Application.Current.MainWindow)
                .RepoSave_active_outX_compressor_ratio(outputIndex,
                    (float)upDown_ratio.Value.Value);

            plotView_Graph.Model = CreatePlotModel();
        }

        private void UpDown_knee_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The knee is saved as an int, so the cast drops any fraction, e.g. 2.7 becomes 2.
            if (upDown_knee.Value == null) return;
            ((MainWindow)Application.Current.MainWindow)
                .RepoSave_active_outX_compressor_knee(outputIndex,
                    (int)upDown_knee.Value.Value);

            plotView_Graph.Model = CreatePlotModel();
        }

        private void UpDown_attack_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Attack, hold and release do not enter the curve, so these three handlers save
            // without redrawing.
            if (upDown_attack.Value == null) return;
            ((MainWindow)Application.Current.MainWindow)
                .RepoSave_active_outX_compressor_attack(outputIndex,
                    (int)upDown_attack.Value.Value);
        }

        private void UpDown_hold_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (upDown_hold.Value == null) return;
            ((MainWindow)Application.Current.MainWindow)
                .RepoSave_active_outX_compressor_hold(outputIndex,
                    (int)upDown_hold.Value.Value);
        }

        private void UpDown_release_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (upDown_release.Value == null) return;
            ((MainWindow)Application.Current.MainWindow)
                .RepoSave_active_outX_compressor_release(outputIndex,
                    (int)upDown_release.Value.Value);
        }

        private void UpDown_makeup_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (upDown_makeup.Value == null) return;
            ((MainWindow)Application.Current.MainWindow)
                .RepoSave_active_outX_compressor_makeup(outputIndex,
                    (float)upDown_makeup.Value.Value);

            plotView_Graph.Model = CreatePlotModel();
        }

        private void ComboBox_Mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox c = (sender as ComboBox);

            // Open means the mouse picked from the list; the selection is applied right away, and
            // the flag tells the close handler to skip it.
            comboBox_Mode_handleFlag = !c.IsDropDownOpen;

            ComboBox_Mode_action_SelectionMade();
        }

        /// <summary>
        /// Applies the current selection when the drop-down closes, unless SelectionChanged already
        /// handled it while the list was open. The flag is reset afterwards, so the next close acts
        /// normally. A selection equal to the current mode is not applied again, so the ratio, knee
        /// and attack keep their values.
        /// </summary>
        private void ComboBox_mode_action_DropDownClosed(object sender, EventArgs e)
        {
            if (comboBox_Mode_handleFlag)
                ComboBox_Mode_action_SelectionMade();
            // Reset on every close, so a later keyboard selection made with the list shut is
            // applied again when it next closes.
            comboBox_Mode_handleFlag = true;
        }

        private void SelectCompressorMode()
        {
            int attackDefault = 100;

            mode = ModeEnum.Mode_Compressor;

            // e.g. outputIndex 0 gives "Output 1 Compressor Configuration".
            label_Title.Content = "Output " + (outputIndex + 1) + " Compressor Configuration";

            label_ratio.IsEnabled = true;
            label_1.IsEnabled = true;
            // When reached from the combo box the value handlers are attached, so these
            // assignments also save ratio 2, knee 0 and attack 100 whenever a value changes.
            upDown_ratio.Value = 2;
            upDown_ratio.Visibility = Visibility.Visible;
            rectangle_ratio.Visibility = Visibility.Hidden;
            textBlock_ratio.Visibility = Visibility.Hidden;

            label_knee.IsEnabled = true;
            label_dB2.IsEnabled = true;
            upDown_knee.IsEnabled = true;
            upDown_knee.Value = 0;

            label_attack.IsEnabled = true;
            label_ms1.IsEnabled = true;
            upDown_attack.IsEnabled = true;
            upDown_attack.Value = attackDefault;

            // Redraws even if none of the assignments above changed a value.
            plotView_Graph.Model = CreatePlotModel();
        }

        private void SelectLimiterMode()
        {
            mode = ModeEnum.Mode_Limiter;
            label_Title.Content = "Output " + (outputIndex + 1) + " Limiter Configuration";

            label_ratio.IsEnabled = false;
            label_1.IsEnabled = false;
            // The huge ratio marks limiter mode for UpdateFormValues. The spinner is hidden and
            // the rectangle and text block are shown in its place.
            upDown_ratio.Value = 999999;
            upDown_ratio.Visibility = Visibility.Hidden;
            rectangle_ratio.Visibility = Visibility.Visible;
            textBlock_ratio.Visibility = Visibility.Visible;

            label_knee.IsEnabled = false;
            label_dB2.IsEnabled = false;
            upDown_knee.IsEnabled = false;
            // Knee and attack are forced to 0 and disabled, so they cannot be edited in this mode.
            upDown_knee.Value = 0;

            label_attack.IsEnabled = false;
            label_ms1.IsEnabled = false;
            upDown_attack.IsEnabled = false;
            upDown_attack.Value = 0;

            plotView_Graph.Model = CreatePlotModel();
        }

        /// <summary>
        /// Index 0 means compressor; any other index, including -1 for no selection, is treated as
        /// limiter.
        /// </summary>
        private void ComboBox_Mode_action_SelectionMade()
        {
            //Select Compressor mode
            if (comboBox_Mode.SelectedIndex == 0)
            {
                if (mode != ModeEnum.Mode_Compressor)
                    SelectCompressorMode();
            }
            //Select Limiter mode
            else if (mode != ModeEnum.Mode_Limiter)
            {
                SelectLimiterMode();
            }
        }

        /// <summary>
        /// Plots the static input/output curve from the stored threshold, makeup, ratio and knee,
        /// not from the controls.
        /// </summary>
        private PlotModel CreatePlotModel()
        {
            double threshold = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_threshold(outputIndex);
            double makeup = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_makeup(outputIndex);
            double ratio = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_ratio(outputIndex);
            double kneewidth = ((MainWindow)Application.Current.MainWindow)
                .RepoGet_active_outX_compressor_knee(outputIndex);

            // The window is reset as its own DataContext on every rebuild.
            this.DataContext = this;
            PlotModel tempModel = new PlotModel();

            // Both axes span -100 to +10 dB, so unity gain is a diagonal line.
            LinearAxis xAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                Title = "Input (dB)",
                MajorGridlineStyle = LineStyle.Solid,
                MinorGridlineStyle = LineStyle.Solid,
                Maximum = 10,
                Minimum = -100,
                MinorStep = 10,
                MajorStep = 50
            };

            LinearAxis yAxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                Title = "Output (dB)",
                MajorGridlineStyle = LineStyle.Solid,
                MinorGridlineStyle = LineStyle.Solid,
                Maximum = 10,
                Minimum = -100,
                MinorStep = 10,
                MajorStep = 50
            };

            LineSeries kneeSeries = new LineSeries
            {
                Color = OxyColors.DarkBlue,
                StrokeThickness = 1
            };

            kneewidth = kneewidth / 6 * 6;

            // The knee is centred on the threshold; threshold -20 with knee 6 gives a knee from
            // -23 to -17.
            double halfKneeWidth = kneewidth / 2;
            double kneeStart = threshold - halfKneeWidth;
            double kneeStop = threshold + halfKneeWidth;

            // Gain change per dB above threshold. Ratio 2 gives -0.5, so with threshold -20 an
            // input of -10 drops by 5 dB to -15 before makeup.
            double csquared = (1 - ratio) / ratio;   //Dynamics slope

            double signal, outputValue = 0;

            // 34 points from -93 to -93 + 3 * 33 = 6 dB, in 3 dB steps.
            for (int index = 0; index < 34; index++)
            {
                signal = -93 + 3 * index;

                // Below the knee the signal passes unchanged.
                if (signal < kneeStart)
                {
                    outputValue = 0;
                }
                else if (signal > kneeStop)
                {
                    outputValue = (signal - threshold) * csquared;
                }
                else
                {
                    // With no knee, kneeStart equals kneeStop equals threshold, so this branch is
                    // reached only at the threshold itself and gives 0.
                    if (kneewidth == 0)
                    {
                        outputValue = csquared * (signal - threshold);
                    }
                    else
                    {
                        // The quadratic meets both straight parts. At kneeStart it gives 0, and at
                        // kneeStop it gives csquared * halfKneeWidth, matching the line above.
                        // With threshold -20, knee 6, ratio 2 and signal -17, it gives -0.5 * 36 /
                        // 12 = -1.5, and the line also gives 3 * -0.5 = -1.5.
                        outputValue = csquared * Math.Pow(signal - threshold + halfKneeWidth, 2) / (2 * kneewidth);
                    }
                }

                // Plotted output is the input plus the gain change plus makeup.
                kneeSeries.Points.Add(new DataPoint(signal, signal + outputValue + makeup));
            }

            // The title follows the combo box index, not the mode field.
            tempModel.Title = comboBox_Mode.SelectedIndex == 0 ? "Compressor" : "Limiter";
            tempModel.Axes.Add(xAxis);
            tempModel.Axes.Add(yAxis);
            tempModel.Series.Add(kneeSeries);

            return tempModel;
        }

        /// <summary>
        /// Draws four closed-form curves in place of the transfer curve. Math.Sqrt of a negative
        /// number and 0/0 both give NaN, so each function yields values only on its own ranges of
        /// x.
        /// </summary>
        private PlotModel CreateBatmanPlotModel()
        {
            this.DataContext = this;
            PlotModel tempModel = new PlotModel
            {
                Title = "Batman",
            };

            // Terms like 1 + |a|/a act as switches: 2 when a is positive, 0 when negative, NaN at
            // zero. For |x| = 4 the factor with a = |x| - 3 is 2; for |x| = 2 it is 0.
            Func<double, double> calculateBatmanTopYPosForGivenX = (x) =>
            {
                return 
                    2 * 
                    Math.Sqrt(-Math.Abs(Math.Abs(x) - 1) * Math.Abs(3 - Math.Abs(x)) / ((Math.Abs(x) - 1) * (3 - Math.Abs(x)))) * 
                    (1 + Math.Abs(Math.Abs(x) - 3) / (Math.Abs(x) - 3)) * 
                    Math.Sqrt(1 - Math.Pow(x / 7, 2)) +
                    (5 + 0.97 * (Math.Abs(x - 0.5) + Math.Abs(x + 0.5)) - 
                    3 * (Math.Abs(x - 0.75) + Math.Abs(x + 0.75))) * 
                    (1 + Math.Abs(1 - Math.Abs(x)) / (1 - Math.Abs(x)));
            };
            // The square root of |a|/a is 1 for a above zero and NaN below, so this piece exists
            // only for |x| > 4, and the x/7 term limits it to |x| <= 7.
            Func<double, double> calculateBatmanBottomYPosForGivenX = (x) =>
            {
                return 
                    -3 * 
                    Math.Sqrt(1 - Math.Pow(x / 7, 2)) * 
                    Math.Sqrt(Math.Abs(Math.Abs(x) - 4) / (Math.Abs(x) - 4));
            };
            Func<double, double> calculateBatmanOuterWingsYPosForGivenX = (x) =>
            {
                return 
                    (Math.Abs(x / 2)) - 
                    0.0913722 * (Math.Pow(x, 2)) - 3 + 
                    Math.Sqrt(1 - Math.Pow(Math.Abs(Math.Abs(x) - 2) - 1, 2));
            };
            Func<double, double> calculateBatmanShouldersYPosForGivenX = (x) =>
            {
                return 
                    (2.71052 + (1.5 - 0.5 * Math.Abs(x)) - 
                    1.35526 * Math.Sqrt(4 - Math.Pow(Math.Abs(x) - 1, 2))) * 
                    Math.Sqrt(Math.Abs(Math.Abs(x) - 1) / (Math.Abs(x) - 1)) + 0.9;
            };
            
            // Sampling -8 to 8 at 0.0001 gives about 160000 points per series.
            tempModel.Series.Add(new FunctionSeries(calculateBatmanTopYPosForGivenX, -8, 8, 0.0001));
            tempModel.Series.Add(new FunctionSeries(calculateBatmanBottomYPosForGivenX, -8, 8, 0.0001));
            tempModel.Series.Add(new FunctionSeries(calculateBatmanOuterWingsYPosForGivenX, -8, 8, 0.0001));
            tempModel.Series.Add(new FunctionSeries(calculateBatmanShouldersYPosForGivenX, -8, 8, 0.0001));

            // Ten percent padding on each side keeps the curves off the plot edges.
            tempModel.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, MaximumPadding = 0.1, MinimumPadding = 0.1 });
            tempModel.Axes.Add(new LinearAxis { Position = AxisPosition.Left, MaximumPadding = 0.1, MinimumPadding = 0.1 });

            return tempModel;
        }

        /// <summary>
        /// Attached to a double-click on the mode label. The replacement plot stays until a
        /// threshold, ratio, knee or makeup change, a mode switch, or UpdateFormValues redraws the
        /// curve.
        /// </summary>
        private void EasterEggFound(object sender, EventArgs e)
        {
            plotView_Graph.Model = CreateBatmanPlotModel();
        }
    }
}
