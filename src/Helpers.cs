using System;

namespace DalviVia
{
    // Creating an EventArgs extension so that we can pass along temporary information inside a thread.
    public class DataEventArgs : EventArgs
    {
        public string Data { get; private set; }

        public DataEventArgs(string data)
        {
            Data = data;
        }
    }

    // Updater class creates 2 events that are used by sub-functions to push updates to UI to allow for concurrency
    public class Updater
    {   
        /// <summary>
        /// Created once in the constructor, so Start can run only once per instance; a second Start
        /// on the same thread throws.
        /// </summary>
        private System.Threading.Thread UpdaterThread = null;
        // Thread signal to stop the worker thread
        private bool UpdaterRunThreadFlag = false;

        // Event delegates
        public event EventHandler<DataEventArgs> performStatusUpdate;
        public event EventHandler<DataEventArgs> performConfigUpdate;

        public Updater()
        {
            //Allocate our THREAD and name what function we want it to invoke with after a call to start.
            UpdaterThread = new System.Threading.Thread(UpdaterMainlineMethod);
        }

        public void Start()
        {
            if (UpdaterThread != null)
            {
                UpdaterRunThreadFlag = true;
                UpdaterThread.Start();
            }
        }

        public void Stop()
        {
            UpdaterRunThreadFlag = false;
        }

        // Raises the status update ten times, then the configuration update, until stopped
        private void UpdaterMainlineMethod()
        {
            while (UpdaterRunThreadFlag)
            {
                // A subscriber exception, or a null event when nobody has subscribed, is swallowed
                // here and the outer loop starts a new cycle after the same pause as a status update.
                try
                {
                    int loops = 10;
                    while (loops-- > 0)
                    {
                        // The event is raised on the worker thread, so handlers must marshal to
                        // the dispatcher themselves before touching WPF controls.
                        performStatusUpdate(this, new DataEventArgs(""));
                        System.Threading.Thread.Sleep(100);
                    }
                    performConfigUpdate(this, new DataEventArgs(""));
                }
                catch
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            // Reached only after Stop clears the flag. The thread ends itself here through a
            // ThreadAbortException.
            UpdaterThread.Abort();
        }
    } 
    
    //Create class for holding an enum name, so we can check the value picked in the dropdown list
    public class Mixer_enable_source
    {
        public InputEnum Out1InputEnum { get; set; }
        public InputEnum Out2InputEnum { get; set; }
        public InputEnum Out3InputEnum { get; set; }
        public InputEnum Out4InputEnum { get; set; }
    }

    public class Output_Type
    {
        public OutputTypeEnum Out1TypeEnum { get; set; }
        public OutputTypeEnum Out2TypeEnum { get; set; }
        public OutputTypeEnum Out3TypeEnum { get; set; }
        public OutputTypeEnum Out4TypeEnum { get; set; }
    }

    public class UserDataContext
    {
        public Mixer_enable_source MixerSource { get; set; }
        public Output_Type OutputType { get; set; } 
    }

    // Binds a radio button's IsChecked to an enum property: checked when the property equals the
    // ConverterParameter; checking the button writes the parameter back, unchecking writes nothing
    public class EnumToBooleanConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value != null && value.Equals(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value is bool && (bool)value) ? parameter : System.Windows.Data.Binding.DoNothing;
        }
    }
}
