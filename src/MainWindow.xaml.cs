/*
 * Runs the main WPF window of a device configuration program and sets up its startup sequence. The
 * constructor starts a splash screen on its own STA thread, builds the XAML content, fills the
 * preset action combo box, sets the data context and loads default repository contents. When the
 * window has loaded, it hides the application's main window, waits three seconds, closes the
 * splash and opens the connection window. Sub-window fields, the serial port and the active,
 * preset and status repositories are shared state that the rest of the partial class works with.
 */
using Microsoft.Win32;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Management.Instrumentation;
using System.Xml.Serialization;
using Microsoft.Win32.SafeHandles;
using Xceed.Wpf.Toolkit;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Class Members
        // Message Limiter Parameters
        private const int MAX_LENGTH_NAME_STRING = 32;                      // Upper limit, in characters, for a device name read from the device
        private const int MAX_NUM_PCBREV = 4;
        private const int MAX_NUM_SECURITY_USER = 1;
        private const int MAX_NUM_INPUT = 5;
        private const int MAX_NUM_OUTPUT = 4;
        private const int MAX_NUM_PRESET = 10;                              // Maximum allowed value, not the actual value
        private const int MAX_NUM_FILTEROUT = 2;
        /// <summary>
        /// Signal levels run from -70 to +12 dB, a span of 82 dB.
        /// </summary>
        private const int MAX_SIGNAL_LEVEL_DB = 12;
        private const int MIN_SIGNAL_LEVEL_DB = -70;
        /// <summary>
        /// Volume levels run from -96 to +12 dB, a span of 108 dB.
        /// </summary>
        private const int MAX_VOLUME_LEVEL_DB = 12;
        private const int MIN_VOLUME_LEVEL_DB = -96;
        private const int MIN_NUM_OUT = 1;                                  // First output number
        private const int PRESET_ACTION_RENAME_ROW = 30;                    // Preset action list row where the RENAME entries start
        private const int INPUT_IN1 = 0;                                    // Zero-based input indices
        private const int INPUT_IN2 = 1;
        private const int INPUT_IN3 = 2;
        private const int INPUT_IN4 = 3;
        private const int INPUT_IN5 = 4;

        // Firmware Update Parameters
        public bool bootloaderRecoveryActiveFlag = false;
        public bool bootloaderL100RCSelectedFlag = false;
        // Firmware Update Parameters

        private bool PerformVersionCheckFlag = false;                       // First connection to device has settings reset to force a version compatibility check
        /// <summary>
        /// Created in the constructor and assigned as the window's DataContext, so XAML bindings
        /// resolve against this object.
        /// </summary>
        private UserDataContext UserDataContext;
        private Updater statusUpdater;

        public DeveloperWindow DeveloperSubWindow;
        private AboutWindow AboutSubWindow;
        private RestoreDefaultsConfirmationWindow RestoreDefaultsConfirmationWindow;
        /// <summary>
        /// Created in MainWindow_Loaded and owned by the application's main window.
        /// </summary>
        private ConnectionWindow ConnectionSubWindow;
        private LoginWindow LoginSubWindow;
        private AdminWindow AdminSubWindow;
        private StandbyWindow StandbySubWindow;
        /// <summary>
        /// Each editable name has its own NameChangeWindow field, so opening one name editor leaves
        /// the others unaffected.
        /// </summary>
        private NameChangeWindow DeviceNameChangeWindow;
        private NameChangeWindow PresetNameChangeWindow;
        private NameChangeWindow In1NameChangeWindow;
        private NameChangeWindow In2NameChangeWindow;
        private NameChangeWindow In3NameChangeWindow;
        private NameChangeWindow In4NameChangeWindow;
        private NameChangeWindow Out1NameChangeWindow;
        private NameChangeWindow Out2NameChangeWindow;
        private NameChangeWindow Out3NameChangeWindow;
        private NameChangeWindow Out4NameChangeWindow;
        /// <summary>
        /// There is one filter window and one compressor window per output, and they are reached by
        /// zero-based output index through GetOutputFilterWindow and GetOutputCompressorWindow.
        /// </summary>
        private OutputFilterWindow Output1FilterWindow;
        private OutputFilterWindow Output2FilterWindow;
        private OutputFilterWindow Output3FilterWindow;
        private OutputFilterWindow Output4FilterWindow;
        private OutputCompressorWindow Output1CompressorWindow;
        private OutputCompressorWindow Output2CompressorWindow;
        private OutputCompressorWindow Output3CompressorWindow;
        private OutputCompressorWindow Output4CompressorWindow;

        /// <summary>
        /// Maps a zero-based output index 0 to 3 onto the matching field, so index 0 gives
        /// Output1FilterWindow. Any other index, such as 4 or -1, returns null. A valid index can
        /// also return null if that window field has not been assigned, so callers must check the
        /// result.
        /// </summary>
        private OutputFilterWindow GetOutputFilterWindow(int outputIndex)
        {
            if (outputIndex == 0)
            {
                return Output1FilterWindow;
            }
            else if (outputIndex == 1)
            {
                return Output2FilterWindow;
            }
            else if (outputIndex == 2)
            {
                return Output3FilterWindow;
            }
            else if (outputIndex == 3)
            {
                return Output4FilterWindow;
            }
            else 
            { 
                return null; 
            }
        }

        /// <summary>
        /// Works the same way as GetOutputFilterWindow, mapping index 0 to 3 onto the four
        /// compressor window fields and returning null for any other index.
        /// </summary>
        private OutputCompressorWindow GetOutputCompressorWindow(int outputIndex)
        {
            if (outputIndex == 0)
            {
                return Output1CompressorWindow;
            }
            else if (outputIndex == 1)
            {
                return Output2CompressorWindow;
            }
            else if (outputIndex == 2)
            {
                return Output3CompressorWindow;
            }
            else if (outputIndex == 3)
            {
                return Output4CompressorWindow;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The splash window lives on this separate thread, so it has its own dispatcher and is
        /// unaffected by work on the main UI thread.
        /// </summary>
        private System.Threading.Thread SplashScreenThread;
        private SplashScreen Splash;

        private ProgressWindow ProgressBarWindow;

        int mainWindowUpdateFailureCounter = 0;
        int statusUpdateFailureCounter = 0;

        /// <summary>
        /// WPF windows require an STA thread, so the apartment state must be set before Start.
        /// Because the thread is a foreground thread, the process stays alive while its dispatcher
        /// loop runs.
        /// </summary>
        public void SplashStart()
        {
            SplashScreenThread = new System.Threading.Thread(SplashOpen);
            SplashScreenThread.SetApartmentState(System.Threading.ApartmentState.STA);
            SplashScreenThread.IsBackground = false;
            SplashScreenThread.Start();
        }

        /// <summary>
        /// Runs on the splash thread. Dispatcher.Run blocks and pumps messages for the splash
        /// window until the Closed handler calls InvokeShutdown, and then the thread ends.
        /// </summary>
        public void SplashOpen()
        {
            Splash = new SplashScreen();
            Splash.ShowInTaskbar = false;
            Splash.Show();
            // Without this handler the Dispatcher.Run loop below would never end after the splash
            // closes, and the foreground thread would keep running.
            Splash.Closed += (sender2, e2) => Splash.Dispatcher.InvokeShutdown();
            System.Windows.Threading.Dispatcher.Run();
        }

        /// <summary>
        /// Splash.Close must run on the splash window's own dispatcher thread. When called from the
        /// main UI thread, the call is marshalled there with a synchronous Invoke. Any exception is
        /// swallowed, including the NullReferenceException raised if SplashOpen has not yet
        /// assigned Splash.
        /// </summary>
        public void SplashStop()
        {
            try
            {
                if (Splash.Dispatcher.CheckAccess())
                {
                    Splash.Close();
                }
                else
                {
                    Splash.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(Splash.Close));
                }
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// Closes any progress window already open before creating a new one, so only one progress
        /// window is tracked at a time. Any failure while opening is swallowed and no progress
        /// window is shown.
        /// </summary>
        public void ProgressStart(String title)
        {
            try
            {
                ProgressStop();

                ProgressBarWindow = new ProgressWindow();
                ProgressBarWindow.ProgressWindow_SetTitle(title);
                ProgressBarWindow.ShowInTaskbar = false;
                ProgressBarWindow.Show();
                ProgressBarWindow.Activate();
            }
            catch
            {
                //do nothing
            }


        }

        /// <summary>
        /// Does nothing when no progress window is open, so it can be called whether or not
        /// ProgressStart has run.
        /// </summary>
        public void ProgressUpdate(Int32 progress)
        {
            try
            {
                if (ProgressBarWindow != null)
                {
                    ProgressBarWindow.ProgressWindow_UpdateProgress(progress);
                }
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Clearing the field after Close makes later ProgressUpdate calls no-ops and lets
        /// ProgressStop be called repeatedly.
        /// </summary>
        public void ProgressStop()
        {
            try
            {
                if (ProgressBarWindow != null)
                {
                    ProgressBarWindow.Close();
                    ProgressBarWindow = null;
                }
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Fixed layout of rows: 0 is the header, and rows 1, 3, 14, 16, 27, 29 and 40 are 6-pixel
        /// spacers. Rows 2, 15 and 28 are the bold RECALL, SAVE TO and RENAME headings. The
        /// selectable preset rows are 4–13 for recall, 17–26 for save and 30–39 for rename, so
        /// Preset3 under SAVE TO is row 19. Adding or removing a row shifts these positions and
        /// PRESET_ACTION_RENAME_ROW with them.
        /// </summary>
        public ObservableCollection<PresetActionDataClass> PresetActionDataList = new ObservableCollection<PresetActionDataClass>()
        {
            new PresetActionDataClass() { Name = "Preset Action", Height = "Auto", FontWeight = "Normal", IsSelectable = false },
            new PresetActionDataClass() { Name = "                ", Height = "6", FontWeight = "Normal", IsSelectable = false },
            new PresetActionDataClass() { Name = "---  RECALL  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false },
            new PresetActionDataClass() { Name = "                ", Height = "6", FontWeight = "Normal", IsSelectable = false },
            new PresetActionDataClass() { Name = "Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset5", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset6", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset7", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset8", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset9", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset10", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "                 ", Height = "6", FontWeight = "Normal", IsSelectable = false },
            new PresetActionDataClass() { Name = "---  SAVE TO  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false },
            new PresetActionDataClass() { Name = "                 ", Height = "6", FontWeight = "Normal", IsSelectable = false },
            new PresetActionDataClass() { Name = "Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset5", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset6", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset7", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset8", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset9", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset10", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "                ", Height = "6", FontWeight = "Normal", IsSelectable = false },
            new PresetActionDataClass() { Name = "---  RENAME  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false },
            new PresetActionDataClass() { Name = "                ", Height = "6", FontWeight = "Normal", IsSelectable = false },
            new PresetActionDataClass() { Name = "Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset5", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset6", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset7", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset8", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset9", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "Preset10", Height = "Auto", FontWeight = "Normal", IsSelectable = true },
            new PresetActionDataClass() { Name = "                ", Height = "6", FontWeight = "Normal", IsSelectable = false }
        };
        #endregion

        #region Object Instantiation
        public string LastOperationError = "";                              // Contains the last error generated by a device communication operation

        /// <summary>
        /// Starts true, so the window begins in offline mode until a connection changes it.
        /// </summary>
        public bool OfflineModeFlag = true;
        bool PrintToDeveloperWindowEnabledFlag = true;

        /// <summary>
        /// Created with default settings; port name and other parameters have to be set before it
        /// is opened.
        /// </summary>
        public SerialPort CMD_ComPort = new SerialPort();
        public ActiveRepository ActiveRepo = new ActiveRepository();
        /// <summary>
        /// Select creates a separate PresetRepository for each of the MAX_NUM_PRESET slots, giving
        /// ten distinct instances indexed 0 to 9 rather than one shared instance.
        /// </summary>
        public PresetRepository[] PresetRepo = Enumerable.Range(0, MAX_NUM_PRESET).Select(i => new PresetRepository()).ToArray();
        public StatusRepository StatusRepo = new StatusRepository();

        private bool comboBox_Preset_handleFlag = true;
        #endregion

        #region Constructors
        /// <summary>
        /// The splash starts before InitializeComponent so it is visible while the window content
        /// is built.
        /// </summary>
        public MainWindow()
        {
            SplashStart();
            InitializeComponent();

            ShowInTaskbar = true;

            //Set User Window UI to default state
            this.button_Restore.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));

            //Set Preset Action ComboBox to default state
            comboBox_preset_action.ItemsSource = PresetActionDataList;
            // With Name as the value path, SelectedValue returns the row's text. "Preset1" appears
            // under RECALL, SAVE TO and RENAME, so the action can only be told apart by the
            // selected index.
            comboBox_preset_action.SelectedValuePath = "Name";
            // Index 0 is the non-selectable "Preset Action" header, which acts as the idle prompt.
            comboBox_preset_action.SelectedIndex = 0;
            comboBox_preset_action.IsSynchronizedWithCurrentItem = true;
            // Refresh re-reads the items so the rows appear with their Height and FontWeight
            // values after the source is assigned.
            comboBox_preset_action.Items.Refresh();

            //Initialize Dynamic Reference Variables
            UserDataContext = new UserDataContext();
            UserDataContext.MixerSource = new Mixer_enable_source();
            UserDataContext.OutputType = new Output_Type();
            // Must follow the creation of MixerSource and OutputType so bindings find those
            // objects when they first evaluate.
            this.DataContext = this.UserDataContext;

            //Initialize Default Repo Contents
            DefaultRepo('a');

            //Add Event Handlers
            Loaded += MainWindow_Loaded;
            // Keeps the window at a 1024:768 aspect ratio whenever it is resized; see
            // MainWindow_Resize.
            SizeChanged += MainWindow_Resize;
            // Lets MainWindow_StateChanged turn any maximize back into a normal window.
            StateChanged += MainWindow_StateChanged;


        }

        /// <summary>
        /// Adds the remaining event handlers, then hides the application's main window. The
        /// three-second sleep blocks the UI thread and keeps the splash up before it is closed. The
        /// connection window is then shown with the application's main window as its owner.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindowAddEventHandlers();
            System.Windows.Application.Current.MainWindow.Hide();
            System.Threading.Thread.Sleep(3000);
            SplashStop();

            ConnectionSubWindow = new ConnectionWindow();
            ConnectionSubWindow.Owner = System.Windows.Application.Current.MainWindow;
            ConnectionSubWindow.ShowInTaskbar = true;
            ConnectionSubWindow.Show();
            ConnectionSubWindow.Activate();
        }

        /// <summary>
        /// Forces a 4:3 ratio from the side that is shorter than it should be. For example,
        /// 1200×800 has height below width, so Width becomes 800 × 1024/768 ≈ 1066.7. For 800×900,
        /// Height becomes 800 × 768/1024 = 600. Setting Width or Height raises SizeChanged again,
        /// but that pass computes the same value, so resizing settles.
        /// </summary>
        private void MainWindow_Resize(object sender, SizeChangedEventArgs e)
        {
            if (e.NewSize.Height < e.NewSize.Width)
            {
                this.Width = e.NewSize.Height * (1024.0 / 768.0);
            }
            else
            {
                this.Height = e.NewSize.Width * (768.0 / 1024.0);
            }
        }

        /// <summary>
        /// Maximizing would fill the screen at its own aspect ratio and bypass the 4:3 rule, so a
        /// maximized window is returned to Normal.
        /// </summary>
        private void MainWindow_StateChanged(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
        }
        #endregion


    } //MainWindow
}
