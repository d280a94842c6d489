/*
 * Holds the device and input data shapes used by the main window as nested value types, each a
 * struct made only of auto-properties. It also keeps four string lists, one for each output. The
 * structs carry no behaviour of their own. Because they are value types, assigning one copies its
 * fields. Array-typed properties are the exception: the copy shares the same array with the
 * original.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Management;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Threading;
using OxyPlot;
using Application = System.Windows.Application;
using DataFormats = System.Windows.DataFormats;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = System.Windows.DragEventArgs;
using MessageBox = System.Windows.MessageBox;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Device Structures

        public struct Device_Version
        {
            public string serial { get; set; }
            public string hardware { get; set; }
            public string amp { get; set; }
            /// <summary>
            /// Starts as null in a default Device_Version, so check it before indexing.
            /// </summary>
            public string[] pcbrev { get; set; }
            public string app { get; set; }
            public string boot { get; set; }
            public string dsp { get; set; }
            public string json { get; set; }
            public string mcu { get; set; }
        }
        public struct Device_Config
        {
            public string name { get; set; }
            /// <summary>
            /// In default(Device_Config) these counts are all zero.
            /// </summary>
            public int numinput { get; set; }
            public int numoutput { get; set; }
            public int numfilterout { get; set; }
            public int numpreset { get; set; }
            public int numpcbrev { get; set; }
        }
        public struct Device_Mode
        {
            public bool standby { get; set; }
            public bool autostandby { get; set; }
            public int autotime { get; set; }
            public int autolevel { get; set; }
        }
        public struct Device_Mode_Status
        {
            public bool standby { get; set; }
        }

        public struct Device_Preset
        {
            /// <summary>
            /// Null until assigned; a default Device_Preset has no array at all.
            /// </summary>
            public string[] name { get; set; }
        }

        public struct Device_Security_User
        {
            public int id { get; set; }
            public string name { get; set; }
            public string password { get; set; }
            public bool admin { get; set; }
            public bool get { get; set; }
            public bool set { get; set; }

            public int timeout { get; set; }
        }
        public struct Device_Security
        {
            public bool enable { get; set; }
            /// <summary>
            /// Elements of this array are struct variables, so user[i].name = x changes the stored
            /// entry in place. Copying an element to a local first would change only that copy.
            /// </summary>
            public Device_Security_User[] user { get; set; }
        }


        /// <summary>
        /// Each list is created when the window object is built, so none starts null. The four are
        /// separate instances.
        /// </summary>
        List<string> filterlistout1 = new List<string>();
        List<string> filterlistout2 = new List<string>();
        List<string> filterlistout3 = new List<string>();
        List<string> filterlistout4 = new List<string>();

        public struct Input_In
        {
            public string name { get; set; }
            /// <summary>
            /// A char, so a default Input_In has mode '\0'.
            /// </summary>
            public char mode { get; set; }
            public int freq { get; set; }
            public float vol { get; set; }
        }

        #endregion

    }

}
