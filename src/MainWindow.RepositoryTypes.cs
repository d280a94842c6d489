/*
 * Defines the data shapes the main window keeps for a connected device: the full active
 * configuration, preset contents, live status readings, entries for a preset list, and records
 * that pair a command's name parts with a value handler. ActiveRepository and PresetRepository
 * share the per-input, output-by-input mixer and per-output layouts, and ActiveRepository adds
 * version, config, mode, preset and security sections. Their constructors allocate the arrays
 * nested inside struct elements, because a freshly created struct array leaves such array fields
 * null. StatusRepository holds only level numbers and amplifier flags per channel. Array sizes
 * come from the MainWindow MAX_NUM_ constants.
 */
using System;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using System.Windows.Media.Animation;
using Xceed.Wpf.Toolkit;
using System.Management;
using OxyPlot.Axes;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Wpf;
using System.Windows.Media.TextFormatting;
using System.Runtime.Remoting.Messaging;

namespace DalviVia
{
    public enum OutputTypeEnum
    {
        /// <summary>
        /// The char literal converts to its code, 70, which matches the value shown for the int
        /// Output_Out.type field.
        /// </summary>
        OutputTypeHiZ = 'F',
        OutputTypeLoZ = 0x04,
    };

    public enum InputEnum
    {
        /// <summary>
        /// Members take the values 0 through 4 in declaration order, so Input_1 is 0.
        /// </summary>
        Input_1,
        Input_2,
        Input_3,
        Input_4,
        Input_5,

    }

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Members are numbered 0 through 3 in declaration order.
        /// </summary>
        public enum PcbRevisionIndex
        {
            PcbRevisionIndex_Leds,
            PcbRevisionIndex_Micro,
            PcbRevisionIndex_Amp12,
            PcbRevisionIndex_Amp34,
        };

        public struct Input_In_Status
        {
            /// <summary>
            /// Levels are held as whole numbers and may be negative, as in the example -880.
            /// </summary>
            public int leveli { get; set; }         //<leveli>-880</leveli> 
            public int levelo { get; set; }         //<levelo>-340</levelo> 
        };

        public struct Mixer_Mix
        {
            public Boolean source { get; set; }                                //<source>0</source>
        }

        public struct Output_Out_Status
        {
            public int levelo { get; set; }                                     //<levelo>-880</levelo>       
        };

        public struct Output_Out_Filter
        {
            public Boolean enable { get; set; }                     //<enable>false</enable>
            public string type { get; set; }                        //<type>peaking</type> (low_shelf, high_shelf, low_pass, high_pass, band_pass, notch, peaking, all_pass)
            public int freq { get; set; }                            //<freq>1000</freq>
            public float gain { get; set; }                           //<gain>12.0</gain>
            public float q { get; set; }                              //<q>0.7</q>
            public string family { get; set; }                        //<family>Bessel</family> (bessel,butterworth,linkwitz)
            public int slope { get; set; }                           //<slope>12</slope>
        };

        public struct Output_Out_Compressor
        {
            public Boolean enable { get; set; }   //<enable>false</enable>
            public float threshold { get; set; }    //<threshold>-25.0</threshold>
            public float makeup { get; set; }       //<makeup>5.0</makeup>
            public float ratio { get; set; }        //<ratio>5.0</ratio>
            public int knee { get; set; }          //<knee>1</knee>
            public int attack { get; set; }        //<attack>0</attack>
            public int hold { get; set; }          //<hold>0</hold>
            public int release { get; set; }       //<release>0.1</release> 
        }

        public struct Output_Out_Compressor_Status
        {
            public int leveli { get; set; }        //<leveli>-880</leveli>  
            public int levelo { get; set; }        //<levelo>-800</levelo>  
            public int levelgr { get; set; }       //<levelgr>-1</levelgr>  
        }

        public struct Output_Out_Amp_Status
        {
            public Boolean tempwarm { get; set; }     //<tempwarm>true</tempwarm> 
            public Boolean temphot { get; set; }      //<temphot>true</temphot> 
            public Boolean standby { get; set; }      //<standby>true</standby> 
            public Boolean overtemp { get; set; }     //<overtemp>true</overtemp> 
            public Boolean overload { get; set; }     //<overload>true</overload> 
            public Boolean fault { get; set; }        //<fault>true</fault> 
            public Boolean reset { get; set; }        //<reset>true</reset> 
            public Boolean mute { get; set; }         //<mute>false</mute> 
        }

        /// <summary>
        /// filter and compressor are plain fields rather than properties, so code can write into
        /// them through an array element, as in output_out[y].compressor.enable = true. With a
        /// property this would be a compile error, because the getter returns a copy of the struct.
        /// </summary>
        public struct Output_Out
        {
            public string name { get; set; }                                //<name>AMP1</name> 
            public int type { get; set; }                                   //<type>70</type> (F,D)     
            public Boolean invert { get; set; }                             //<invert>false</invert> 
            public Boolean mute { get; set; }                               //<mute>false</mute> 
            /// <summary>
            /// This stays null until a repository constructor allocates it.
            /// </summary>
            public Output_Out_Filter[] filter;                             
            public Output_Out_Compressor compressor;   
            public Boolean extmute { get; set; }                            //<extmute>false</extmute> 
            public float vol { get; set; }                                  //<vol>0.0</vol> 
        }


        /// <summary>
        /// This is a reference type, so every holder of an instance shares and sees the same arrays
        /// and element values.
        /// </summary>
        public class ActiveRepository
        {
            public Device_Version device_version;
            public Device_Config device_config;
            public Device_Mode device_mode;
            public Device_Preset device_preset;
            public Device_Security device_security;
            public Input_In[] input_in = new Input_In[MAX_NUM_INPUT];
            public Mixer_Mix[,] mixer_mix = new Mixer_Mix[MAX_NUM_OUTPUT, MAX_NUM_INPUT];
            public Output_Out[] output_out = new Output_Out[MAX_NUM_OUTPUT];

            public ActiveRepository()
            {
                // These arrays are created up front so their elements can be assigned by index
                // without further checks.
                this.device_version.pcbrev = new string[MAX_NUM_PCBREV];
                this.device_preset.name = new string[MAX_NUM_PRESET];
                this.device_security.user = new Device_Security_User[MAX_NUM_SECURITY_USER];

                // Because Output_Out is a struct, output_out[y] refers to the array slot itself
                // and the assignment stays in the array. Assigning through a foreach variable or a
                // local copy would not compile or would lose the new array. Each output gets its
                // own filter array of MAX_NUM_FILTEROUT entries.
                for (int y = 0; y < MAX_NUM_OUTPUT; ++y)
                {
                    this.output_out[y].filter = new Output_Out_Filter[MAX_NUM_FILTEROUT];
                }
            }
        };
        /// <summary>
        /// Mirrors only the input, mixer and output members of ActiveRepository, using the same
        /// types and sizes.
        /// </summary>
        public class PresetRepository
        {
            public Input_In[] input_in = new Input_In[MAX_NUM_INPUT];
            /// <summary>
            /// Indexed output first, then input, as in ActiveRepository.
            /// </summary>
            public Mixer_Mix[,] mixer_mix = new Mixer_Mix[MAX_NUM_OUTPUT, MAX_NUM_INPUT];
            public Output_Out[] output_out = new Output_Out[MAX_NUM_OUTPUT];

            public PresetRepository()
            {
                for (int y = 0; y < MAX_NUM_OUTPUT; ++y)
                {
                    // Same per-output allocation as in ActiveRepository, needed for the same
                    // reason.
                    this.output_out[y].filter = new Output_Out_Filter[MAX_NUM_FILTEROUT];
                }
            }
        };
        /// <summary>
        /// No constructor is needed for the struct arrays here, because the status structs shown
        /// hold only ints and Booleans and are usable at their zero defaults.
        /// </summary>
        public class StatusRepository
        {
            public Device_Mode_Status device_mode_status;
            public Input_In_Status[] input_inX_status = new Input_In_Status[MAX_NUM_INPUT];
            public Output_Out_Status[] output_outX_status = new Output_Out_Status[MAX_NUM_OUTPUT];
            public Output_Out_Compressor_Status[] output_outX_compressor_status = new Output_Out_Compressor_Status[MAX_NUM_OUTPUT];
            public Output_Out_Amp_Status[] output_outX_amp_status = new Output_Out_Amp_Status[MAX_NUM_OUTPUT];
        };

        /// <summary>
        /// Members are properties rather than fields because WPF data binding reads properties
        /// only.
        /// </summary>
        public class PresetActionDataClass
        {
            public string Name { get; set; }
            public string Height { get; set; }
            public string FontWeight { get; set; }
            public bool IsSelectable { get; set; }
        }

        /// <summary>
        /// The string members hold the parts of a command's name, from operation down to ssub,
        /// together with its value. The delegate handles the value once those parts have been
        /// matched.
        /// </summary>
        private struct CommandHandler
        {
            public string operation;
            public string section;
            public string group;
            public string param;

            public string sub;
            public string ssub;

            public string value;

            /// <summary>
            /// A handler receives the numeric indexes for section, group (two dimensions) and
            /// param, together with the raw string value, and returns a Boolean result.
            /// </summary>
            public delegate Boolean ValueHandler(int sectionX, int groupX, int groupY, int paramX, string value);
            public ValueHandler valueHandler;
        };

    }

}
