/*
 * A WPF dialog that edits filter slot 0 of one output, reading and writing every setting through
 * the main window's RepoGet_/RepoSave_ methods and drawing the resulting magnitude response with
 * OxyPlot. The caller must set outputIndex before calling UpdateFormValues, because every
 * repository call uses it. UpdateFormValues detaches the change handlers, loads the controls from
 * the repository, rebuilds the plot and then reattaches the handlers. After that, each user change
 * saves one value and rebuilds the plot from the saved values, so the graph follows the repository
 * rather than the controls. The window's size is scaled from the main window's size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Xceed.Wpf.Toolkit;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace DalviVia
{
    public partial class OutputFilterWindow : Window
    {
        /// <summary>
        /// Zero-based output number, used as the first argument of every repository call and shown
        /// plus one in the title; it defaults to 0 until a caller sets it.
        /// </summary>
        public int outputIndex { get; set; }
        /// <summary>
        /// Position matters: index 0 is stored as "hp" and index 1 as "lp" by the load and save
        /// code below.
        /// </summary>
        string[] arrayFilterType = new string[] { "High Pass", "Low Pass" };
        /// <summary>
        /// The SelectedIndex of this list is what the switches translate to a family code and
        /// slope: 0 to 3 are "b" at 6, 12, 18 and 24, 4 to 6 are "s" at 12, 18 and 24, and 7 and 8
        /// are "l" at 12 and 24.
        /// </summary>
        string[] arrayFilterFamily = new string[] { "Butterworth 6dB/octave",
                                                    "Butterworth 12dB/octave",
                                                    "Butterworth 18dB/octave",
                                                    "Butterworth 24dB/octave",
                                                    "Bessel 12dB/octave",
                                                    "Bessel 18dB/octave",
                                                    "Bessel 24dB/octave",
                                                    "Linkwitz-Riley 12dB/octave",
                                                    "Linkwitz-Riley 24dB/octave"
                                                  };

        public OutputFilterWindow()
        {
            InitializeComponent();

            // Populate the filter type dropdown list
            comboBox_type.ItemsSource = arrayFilterType;
            // These first entries are only placeholders until UpdateFormValues replaces them with
            // the stored settings.
            comboBox_type.SelectedIndex = 0;

            // Populate the filter family dropdown list
            comboBox_family.ItemsSource = arrayFilterFamily;
            comboBox_family.SelectedIndex = 0;

            // Adjust window size
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 600 / 1024;
            // The size scales from a 1024x768 reference, so a 1280x960 main window gives 750x375.
            // The cast throws InvalidCastException if the application's main window is not a
            // MainWindow.
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 300 / 768;
        }

        public void UpdateFormValues()
        {
            // The handlers are removed first so that setting the controls below does not save each
            // loaded value straight back to the repository or rebuild the plot part-way through
            // loading. Removing a handler that is not attached has no effect.
            button_enable.Checked -= new RoutedEventHandler(ToggleButton_enable_IsCheckedChanged);
            button_enable.Unchecked -= new RoutedEventHandler(ToggleButton_enable_IsCheckedChanged);
            comboBox_type.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_type_SelectionChanged);
            comboBox_family.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_family_SelectionChanged);
            upDown_freq.ValueChanged -= new RoutedPropertyChangedEventHandler<object>(UpDown_freq_Changed);
            upDown_gain.ValueChanged -= new RoutedPropertyChangedEventHandler<object>(UpDown_gain_Changed);

            // For example, an outputIndex of 2 gives "Output 3 Filter Configuration".
            label_Title.Content = "Output " + (outputIndex + 1) + " Filter Configuration";

            button_enable.IsChecked = ((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_enable(outputIndex, 0);
            // Any stored type other than exactly "hp", including null, is shown as Low Pass.
            if(((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_type(outputIndex, 0) == "hp")
            { 
                comboBox_type.SelectedIndex = 0;
            }
            else
            {
                comboBox_type.SelectedIndex = 1;
            }
            // A family code and slope are mapped back to a list entry, for example "s" with 18
            // selects index 5, Bessel 18dB/octave. An unknown family uses the Butterworth branch,
            // and an unknown slope selects the first entry of its family.
            switch (((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_family(outputIndex, 0))
            {
                case "b":
                default:
                    switch (((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_slope(outputIndex, 0))
                    {
                        case 6:
                        default:
                            comboBox_family.SelectedIndex = 0;
                            break;
                        case 12:
                            comboBox_family.SelectedIndex = 1;
                            break;
                        case 18:
                            comboBox_family.SelectedIndex = 2;
                            break;
                        case 24:
                            comboBox_family.SelectedIndex = 3;
                            break;
                    }
                    break;
                case "s":
                    switch (((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_slope(outputIndex, 0))
                    {
                        case 12:
                        default:
                            comboBox_family.SelectedIndex = 4;
                            break;
                        case 18:
                            comboBox_family.SelectedIndex = 5;
                            break;
                        case 24:
                            comboBox_family.SelectedIndex = 6;
                            break;
                    }
                    break;
                case "l":
                    switch (((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_slope(outputIndex, 0))
                    {
                        case 12:
                        default:
                            comboBox_family.SelectedIndex = 7;
                            break;
                        case 24:
                            comboBox_family.SelectedIndex = 8;
                            break;
                        case 36:
                            comboBox_family.SelectedIndex = 9;
                            break;
                        case 48:
                            comboBox_family.SelectedIndex = 10;
                            break;
                    }
                    break;
            }

            upDown_freq.Value = ((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_freq(outputIndex, 0);
            upDown_gain.Value = ((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_gain(outputIndex, 0);

            // The plot is built from the repository values just loaded, not from the controls.
            plotView_Graph.Model = CreatePlotModel();

            // The handlers are reattached only after every control holds its stored value, so from
            // here on they fire only for user changes.
            button_enable.Checked += new RoutedEventHandler(ToggleButton_enable_IsCheckedChanged);
            button_enable.Unchecked += new RoutedEventHandler(ToggleButton_enable_IsCheckedChanged);
            comboBox_type.SelectionChanged += new SelectionChangedEventHandler(ComboBox_type_SelectionChanged);
            comboBox_family.SelectionChanged += new SelectionChangedEventHandler(ComboBox_family_SelectionChanged);
            upDown_freq.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_freq_Changed);
            upDown_gain.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_gain_Changed);
        }

        private void TopBanner_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be held, so other buttons are ignored here.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left) DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ToggleButton_enable_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate (null) state saves false. The main
            // window's filter buttons are then refreshed to show the new enable state.
            if ((sender as ToggleButton).IsChecked == true)
            {
                ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_enable(outputIndex, 0, true);
            }
            else
            {
                ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_enable(outputIndex, 0, false);
            }
            ((MainWindow)Application.Current.MainWindow).UpdateOutputFilterButtons();
        }

        private void ComboBox_type_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Index 0 saves "hp" and index 1 saves "lp". With no selection (-1) nothing is saved,
            // but the plot is still rebuilt.
            bool flag = true;
            switch (comboBox_type.SelectedIndex)
            {
                case 0:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_type(outputIndex, 0, "hp");
                    break;
                case 1:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_type(outputIndex, 0, "lp");
                    break;
                default:
                    break;
            }
            plotView_Graph.Model = CreatePlotModel();
        }

        private void ComboBox_family_SelectionChanged(object sender, RoutedEventArgs e)
        {
            bool flag = true;
            // Each entry writes the family code first and then the slope, for example index 5
            // writes "s" then 18. An index outside the listed cases writes nothing.
            switch (comboBox_family.SelectedIndex)
            {
                case 0:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "b");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 6);
                    break;
                case 1:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "b");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 12);
                    break;
                case 2:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "b");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 18);
                    break;
                case 3:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "b");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 24);
                    break;
                case 4:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "s");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 12);
                    break;
                case 5:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "s");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 18);
                    break;
                case 6:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "s");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 24);
                    break;
                case 7:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "l");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 12);
                    break;
                case 8:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "l");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 24);
                    break;
                case 9:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "l");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 36);
                    break;
                case 10:
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_family(outputIndex, 0, "l");
                    flag &= ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_slope(outputIndex, 0, 48);
                    break;
                default:
                    break;
            }

            plotView_Graph.Model = CreatePlotModel();
        }

        /// <summary>
        /// BeginInvoke at Background priority runs the focus reset after the current spin and any
        /// pending input have been handled, not while the spin event is still being delivered.
        /// </summary>
        private void DecimalUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Force un-focus of this specific DecimalUpDown control.
            // The work-around is needed because a bug resends wheel events under certain circumstances.
            // See https://forum.xceed.com/Thread-BUG-DecimalUpDown-hides-MouseWheel-event, https://forum.xceed.com/Thread-BUG-DecimalUpDown-MouseWheelspins-up-and-down-at-the-same-time
            Application.Current.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new Action(() =>
                {
                    // Keyboard focus is cleared and then returned to the same control, so the
                    // control keeps focus but its focus state is reset.
                    System.Windows.Input.Keyboard.ClearFocus();
                    (sender as DecimalUpDown).Focus();    // Set focus to the DecimalUpDown
                }
            ));
        }

        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Force un-focus of this specific DoubleUpDown control.
            // The work-around is needed because a bug resends wheel events under certain circumstances.
            // See https://forum.xceed.com/Thread-BUG-DecimalUpDown-hides-MouseWheel-event, https://forum.xceed.com/Thread-BUG-DecimalUpDown-MouseWheelspins-up-and-down-at-the-same-time
            Application.Current.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new Action(() =>
                {
                    System.Windows.Input.Keyboard.ClearFocus();
                    (sender as DoubleUpDown).Focus();    // Set focus to the DoubleUpDown
                }
            ));
        }

        /// <summary>
        /// A valid value is saved first and the plot is rebuilt afterwards, because CreatePlotModel
        /// reads the frequency back from the repository.
        /// </summary>
        private void UpDown_freq_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (upDown_freq.Value == null) return;  // a cleared box changes nothing
            ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_freq(outputIndex, 0, (int)upDown_freq.Value);
            plotView_Graph.Model = CreatePlotModel();
        }

        private void UpDown_gain_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared gain box saves nothing and leaves the plot unchanged.
            if (upDown_gain.Value == null) return;
            ((MainWindow)Application.Current.MainWindow).RepoSave_active_outX_filterX_gain(outputIndex, 0, (float)upDown_gain.Value);
            plotView_Graph.Model = CreatePlotModel();
        }

        /// <summary>
        /// Builds a fresh model on each call from the stored frequency, gain, slope and type, and
        /// the caller replaces the whole plot with it. The family code is never read, so every
        /// family with the same slope draws the same curve.
        /// </summary>
        private PlotModel CreatePlotModel()
        {
            // Read the values that the response functions below capture.
            double frequency = ((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_freq(outputIndex, 0);
            double gain = ((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_gain(outputIndex, 0);

            this.DataContext = this;
            var model = new PlotModel();
            LogarithmicAxis xAxis = new LogarithmicAxis
            {
                Position = AxisPosition.Bottom,
                Title = "Frequency (Hz)"
            };
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Solid;
            // The logarithmic frequency axis spans 10 Hz to 30 kHz, the same range the function
            // series is sampled over.
            xAxis.Maximum = 30000;
            xAxis.Minimum = 10;

            LinearAxis yAxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                Title = "Gain (dB)"
            };
            yAxis.MajorGridlineStyle = LineStyle.Solid;
            yAxis.MinorGridlineStyle = LineStyle.Solid;
            // Room is left above a boosted curve: a gain of 8 dB gives a top of 20 dB, while 5 dB
            // or less gives 10 dB. The floor stays at -100 dB.
            if (gain > 5)
            {
                yAxis.Maximum = 20;
            }
            else
            {
                yAxis.Maximum = 10;
            }
            yAxis.Minimum = -100;

            LineSeries lineFilter = new LineSeries()
            {
                Color = OxyColors.DarkBlue,
                StrokeThickness = 1
            };

            // n is the filter order, equal to slope divided by 6. A slope missing from the switch,
            // such as 36 or 48, keeps n at 1 and is drawn as a 6 dB/octave curve.
            double n = 1.0;

            switch (((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_slope(outputIndex, 0))
            {
                case 6:
                    n = 1.0;
                    break;
                case 12:
                    n = 2.0;
                    break;
                case 18:
                    n = 3.0;
                    break;
                case 24:
                    n = 4.0;
                    break;
            }

            Func<double, double> function;
            if (((MainWindow)Application.Current.MainWindow).RepoGet_active_outX_filterX_type(outputIndex, 0) == "hp")
            {
                // High-pass magnitude is 1/sqrt(1+(fc/f)^(2n)), converted to dB and offset by the
                // gain. With fc=1000, n=2 and f=500, the value is 1/sqrt(17)≈0.2425, which is
                // about -12.3 dB; at f=fc it is 1/sqrt(2), which is -3.01 dB.
                function = (double x) => gain + convertToDecibel((1.0 / Math.Sqrt(1 + Math.Pow(frequency / x, (2.0 * n)))));
            }
            else
            {
                // The low-pass curve mirrors the high-pass one by using f/fc: with fc=1000 and
                // n=2, f=2000 also gives about -12.3 dB.
                function = (double x) => gain + convertToDecibel((1.0 / Math.Sqrt(1 + Math.Pow(x / frequency, (2.0 * n)))));
            }

            // Set graph axes and the response function
            model.Axes.Add(xAxis);
            model.Axes.Add(yAxis);
            // The int count selects the overload that samples 5000 points evenly spaced in linear
            // frequency, about 6 Hz apart. On the logarithmic axis this makes the low-frequency
            // end sparser than the high end.
            model.Series.Add(new FunctionSeries(function, 10, 30000, 5000));

            return model;
        }

        private double convertToDecibel(double gain)
        {
            // Converts an amplitude ratio to decibels, so 0.5 becomes about -6.02 dB and 1 becomes
            // 0 dB. A ratio of 0 gives negative infinity.
            return (20 * Math.Log10(gain));
        }
    }
}
