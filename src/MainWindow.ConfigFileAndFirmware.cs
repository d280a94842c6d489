/*
 * Loads a saved text configuration into the in-memory repository and, when a device is connected,
 * writes it to the device. It also drives a serial firmware upload and reports which features the
 * device's application version supports. LoadConfigFile reads the file line by line and hands each
 * recognised keyword line to a RepoSet_ setter with zero-based indices. It then redraws the window
 * and, online, saves the active set, rereads the device and saves each preset in turn.
 * UpdateFirmware picks a firmware directory and an expected file size, streams the file through an
 * XMODEM sender on CMD_ComPort, then resets, reconnects, logs in and restores factory settings.
 * The DeviceSupports helpers and PerformFirmwareVersionCheck read ActiveRepo.device_version.app,
 * and OfflineModeFlag is shared state: it gates progress reporting and device writes, and
 * UpdateFirmware sets it after a reset.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Windows.Media.Animation;
using System.IO.Ports;           // Serial ports
using Microsoft.Win32;           // Registry
using System.Threading;
using System.Text.RegularExpressions;
using System.IO;
using System.Management;
using System.Windows.Threading;



namespace DalviVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        // File name
        private void LoadConfigFile(String filename)
        {
            // Reads a configuration file with one keyword line per setting and applies each
            // recognised line through its RepoSet_ setter as soon as it is read. Unrecognised keys
            // and out-of-range numbers are skipped without a message. If the file does not exist,
            // nothing happens: no message, no redraw, and deviceOk stays true, so the failure
            // handler is not called. Offline, only the repository and the window change. Online,
            // the parsed data is then pushed to the device, and a push failure is reported once,
            // at the end, through MainWindow_ConfigUpdateFailHandler.
            String errorMessage = "";
            String line;
            // Holds the position returned by GetEndIndexOf, which is then used as the start of the
            // value text in each Substring call. After parsing it is reused as the preset counter
            // in the save loop.
            int index=0;
            int index1, index2, index3;
            StreamReader file = null;
            // Finds the first run of digits in whatever string it is applied to. Each indexed key
            // relies on the first digits being its channel or preset number; for "active out3 vol
            // 12" the match is 3, not 12. Int32.Parse of a digit run too long for an int throws,
            // and that exception lands in the catch block below.
            Regex re = new Regex(@"\d+");
            Match m;
            // Set to false only by the online push steps near the end, so file-format and parse
            // problems never reach the failure handler; they are reported by message boxes inside
            // this method.
            Boolean deviceOk = true;

            if (System.IO.File.Exists(filename))
                {
                    try
                    {
                        // The reader is closed by hand on each exit path rather than by a using
                        // block, so any new early return must also call file.Close().
                        file = new System.IO.StreamReader(filename);

                        // Check this is actually a Preset config file (not a user manual etc)
                        line = file.ReadLine();
                        // The first line must match this header exactly. On an empty file ReadLine
                        // returns null, and string.Compare with null gives a nonzero result, so an
                        // empty file is rejected here as well.
                        if (string.Compare(line, "# This is a configuration file for a Brightline Audio product") != 0)
                        {
                            MessageBox.Show("Invalid configuration file format. Aborting operation.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            file.Close();
                            return;
                        }

                        // The progress bar is started only online. That is why the later
                        // ProgressStop calls sit in online-only branches, while the offline abort
                        // paths never stop it.
                        if(OfflineModeFlag == false)
                        { 
                            // Notify progress bar we are saving Preset configuration to device
                            ProgressStart("Saving Preset configuration to device");
                        }

                        // Each remaining line is routed by prefix: "device ", then "active ", then
                        // "preset". Any other line, including '#' comment lines, falls through
                        // every test and is ignored.
                        while ((line = file.ReadLine()) != null)
                        {
                            if (line.StartsWith("device "))
                            {
                                if (line.StartsWith("device version"))
                                {
                                    // The key "device version serial " is 22 characters long, and
                                    // the value is everything after it.
                                    if ((index = GetEndIndexOf(line, "device version serial ")) > 0)
                                    {
                                        if (OfflineModeFlag == false)
                                        {
                                            // Online, the file's serial must equal the connected
                                            // device's serial exactly, or the whole load stops
                                            // here. Settings from lines already parsed have been
                                            // passed to their setters and are not undone; the
                                            // window is redrawn to show them.
                                            if (string.Compare(line.Substring(index, line.Length - index), ActiveRepo.device_version.serial) != 0)
                                            {
                                                MessageBox.Show("Serial Number does not match. Aborting operation.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                                file.Close();
                                                ProgressStop();
                                                MainWindowRedraw();
                                                return;
                                            }
                                        }                                            
                                        else if (
                                               (line[30] == ActiveRepo.device_version.serial[8])
                                            && (line[31] == ActiveRepo.device_version.serial[9])
                                            && (line[32] == ActiveRepo.device_version.serial[10])
                                            )
                                        {
                                            // Offline there is no device to ask, so only
                                            // characters 30 to 32 of the line are compared with
                                            // characters 8 to 10 of the serial held in ActiveRepo.
                                            // With the 22-character key, those line positions are
                                            // characters 8 to 10 of the file's serial text. On a
                                            // match, the file's full serial replaces the held one.
                                            // A line shorter than 33 characters, or a held serial
                                            // shorter than 11, throws and ends in the catch block.
                                            RepoSet_device_version_serial(0, 0, 0, 0, line.Substring(index)); 
                                        }
                                        else
                                        { 
                                            // No ProgressStop here, because offline no progress
                                            // bar was started.
                                            MessageBox.Show("Serial Number does not match. Aborting operation.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                            file.Close();
                                            MainWindowRedraw();
                                            return;
                                        }
                                    }
                                    else if ((index = GetEndIndexOf(line, "device version app ")) > 0)
                                    {
                                        // This setter receives the application version text that
                                        // the DeviceSupports checks read, including the one a few
                                        // lines below.
                                        RepoSet_device_version_app(0,0,0,0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device version boot ")) > 0)
                                    {
                                        RepoSet_device_version_boot(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device version dsp ")) > 0)
                                    {
                                        RepoSet_device_version_dsp(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device version json ")) > 0)
                                    {
                                        RepoSet_device_version_json(0, 0, 0, 0, line.Substring(index));
                                    }
                                    // This is not an else branch, so it runs for every "device
                                    // version" line after any setter above it.
                                    // DeviceSupportsPcbRevision reads
                                    // ActiveRepo.device_version.app at that moment. Whether pcbrev
                                    // and mcu lines, or hardware and amp lines, are accepted can
                                    // therefore depend on values set by earlier lines of the same
                                    // file.
                                    if (DeviceSupportsPcbRevision())
                                    {
                                        if ((index = GetEndIndexOf(line, "device version pcbrev ")) > 0)
                                        {
                                            RepoSet_device_version_pcbrev(0, 0, 0, 0, line.Substring(index));
                                        }

                                        if ((index = GetEndIndexOf(line, "device version mcu ")) > 0)
                                        {
                                            RepoSet_device_version_mcu(0, 0, 0, 0, line.Substring(index));
                                        }
                                    }
                                    else
                                    {
                                        // The two key pairs are mutually exclusive. Versions that
                                        // support PCB revision take pcbrev and mcu; older ones
                                        // take hardware and amp. Lines for the other pair are
                                        // dropped silently.
                                        if ((index = GetEndIndexOf(line, "device version hardware ")) > 0)
                                        {
                                            RepoSet_device_version_hardware(0, 0, 0, 0, line.Substring(index));
                                        }
                                        else if ((index = GetEndIndexOf(line, "device version amp ")) > 0)
                                        {
                                            RepoSet_device_version_amp(0, 0, 0, 0, line.Substring(index));
                                        }
                                    }
                                }

                                else if (line.StartsWith("device config"))
                                {
                                    // Config keys are matched in else-if order, so each line
                                    // reaches at most one of these setters.
                                    if ((index = GetEndIndexOf(line, "device config name ")) > 0)
                                    {
                                        RepoSet_device_config_name(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device config numinput ")) > 0)
                                    {
                                        RepoSet_device_config_numinput(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device config numoutput ")) > 0)
                                    {
                                        RepoSet_device_config_numoutput(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device config numfilterout ")) > 0)
                                    {
                                        RepoSet_device_config_numfilterout(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device config numpreset ")) > 0)
                                    {
                                        RepoSet_device_config_numpreset(0, 0, 0, 0, line.Substring(index));
                                    }
                                    // numpcbrev is accepted under the same version test as pcbrev
                                    // above.
                                    if (DeviceSupportsPcbRevision())
                                    {
                                        if ((index = GetEndIndexOf(line, "device config numpcbrev ")) > 0)
                                        {
                                            RepoSet_device_config_numpcbrev(0, 0, 0, 0, line.Substring(index));
                                        }
                                    }
                                }
                                else if (line.StartsWith("device mode"))
                                {
                                    if ((index = GetEndIndexOf(line, "device mode standby ")) > 0)
                                    {
                                        RepoSet_device_mode_standby(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device mode autostandby ")) > 0)
                                    {
                                        RepoSet_device_mode_autostandby(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device mode autotime ")) > 0)
                                    {
                                        RepoSet_device_mode_autotime(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device mode autolevel ")) > 0)
                                    {
                                        RepoSet_device_mode_autolevel(0, 0, 0, 0, line.Substring(index));
                                    }
                                }
                                else if (line.StartsWith("device preset name"))
                                {
                                    // Example: "device preset name2 Live set" gives 2 from the
                                    // regex. The key "device preset name2 " is then located, and
                                    // "Live set", spaces included, is stored in zero-based slot 1.
                                    // Numbers outside 1 to MAX_NUM_PRESET are ignored.
                                    m = re.Match(line);
                                    if (m.Success)
                                    { 
                                        index1 = Int32.Parse(m.Value);
                                        if(index1 > 0 && index1 <= MAX_NUM_PRESET)
                                        {
                                            if ((index = GetEndIndexOf(line, "device preset name" + index1.ToString() + " ")) > 0)
                                            {
                                                RepoSet_device_preset_nameX(0, 0, 0, index1 - 1, line.Substring(index));
                                            }
                                        }
                                    }
                                }
                                else if (line.StartsWith("device security"))
                                {
                                    // Security keys are parsed here without a
                                    // DeviceSupportsSecurity check.
                                    if ((index = GetEndIndexOf(line, "device security enable ")) > 0)
                                    {
                                        RepoSet_device_security_enable(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device security user1 name ")) > 0)
                                    {
                                        RepoSet_device_security_user1_name(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device security user1 password ")) > 0)
                                    {
                                        RepoSet_device_security_user1_password(0, 0, 0, 0, line.Substring(index));
                                    }
                                    else if ((index = GetEndIndexOf(line, "device security user1 timeout ")) > 0)
                                    {
                                        RepoSet_device_security_user1_timeout(0, 0, 0, 0, line.Substring(index));
                                    }
                                }
                            }
                            else if (line.StartsWith("active "))
                            {
                                // Example: "active in2 vol 5" gives channel 2, which becomes
                                // zero-based 1 before the key tests, and "5" goes to the input
                                // volume setter.
                                if (line.StartsWith("active in"))
                                {
                                    m = re.Match(line);
                                    if (m.Success)
                                    { 
                                        index1 = Int32.Parse(m.Value);
                                        if(index1 > 0 && index1 <= MAX_NUM_INPUT)
                                        {
                                            // The channel becomes zero-based before the key tests,
                                            // so the INPUT_IN5 comparison below is made against
                                            // the zero-based index.
                                            index1--;
                                            // The key is searched anywhere in the line, and the
                                            // first of mode, name and vol found (in that order)
                                            // wins.
                                            if ((index = GetEndIndexOf(line, " mode ")) > 0)
                                            {
                                                RepoSet_active_inX_mode(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " name ")) > 0)
                                            {
                                                RepoSet_active_inX_name(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " vol ")) > 0)
                                            {
                                                RepoSet_active_inX_vol(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if (index1 == INPUT_IN5)
                                            {
                                                // freq is accepted only for the input whose
                                                // zero-based index equals INPUT_IN5. A freq line for
                                                // any other input matches none of the branches and
                                                // is ignored.
                                                if ((index = GetEndIndexOf(line, " freq ")) > 0)
                                                {
                                                    RepoSet_active_inX_freq(0, index1, 0, 0, line.Substring(index));
                                                }
                                            }
                                        }
                                    }
                                }  
                                else if (line.StartsWith("active mix"))
                                {
                                    // Example: "active mixout2in3 source 1". The first regex gives
                                    // output 2. The text after "active mixout2in" starts with "3",
                                    // so the second match gives input 3. The source value "1" is
                                    // stored at zero-based output 1, input 2.
                                    m = re.Match(line);
                                    if (m.Success)
                                    { 
                                        index1 = Int32.Parse(m.Value);
                                        if(index1 > 0 && index1 <= MAX_NUM_OUTPUT)
                                        {
                                            // The second match runs on the tail after the rebuilt
                                            // key, so it cannot pick up the output number again.
                                            m = re.Match(line.Substring(GetEndIndexOf(line, "active mixout" + index1.ToString() + "in")));
                                            if (m.Success)
                                            {
                                                index2 = Int32.Parse(m.Value);
                                                if (index2 > 0 && index2 <= MAX_NUM_INPUT)
                                                {
                                                    index1--;
                                                    index2--;
                                                    if ((index = GetEndIndexOf(line, " source ")) > 0)
                                                    {
                                                        RepoSet_active_mixoutXinY_source(0, index1, index2, 0, line.Substring(index));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }    
                                else if (line.StartsWith("active out"))
                                {
                                    // Example: "active out3 mute 1" gives output 3, stored at
                                    // zero-based index 2.
                                    m = re.Match(line);
                                    if (m.Success)
                                    { 
                                        index1 = Int32.Parse(m.Value);
                                        if(index1 > 0 && index1 <= MAX_NUM_OUTPUT)
                                        {
                                            index1 = index1 - 1;
                                            if ((index = GetEndIndexOf(line, " name ")) > 0)
                                            {
                                                RepoSet_active_outX_name(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " filter1 type ")) > 0)
                                            {
                                                // " filter1 type " is tested before " type " because
                                                // it contains " type ". In the other order, filter
                                                // type lines would reach the output type setter. The
                                                // filter slot argument is 0 for every filter1 key.
                                                RepoSet_active_outX_filterX_type(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " type ")) > 0)
                                            {
                                                RepoSet_active_outX_type(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " invert ")) > 0)
                                            {
                                                RepoSet_active_outX_invert(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " mute ")) > 0)
                                            {
                                                RepoSet_active_outX_mute(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " extmute ")) > 0)
                                            {
                                                RepoSet_active_outX_extmute(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " vol ")) > 0)
                                            {
                                                RepoSet_active_outX_vol(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " filter1 enable ")) > 0)
                                            {
                                                // The filter1 keys all pass slot 0, so only the
                                                // first filter of each output can be loaded from the
                                                // file.
                                                RepoSet_active_outX_filterX_enable(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " filter1 freq ")) > 0)
                                            {
                                                RepoSet_active_outX_filterX_freq(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " filter1 gain ")) > 0)
                                            {
                                                RepoSet_active_outX_filterX_gain(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " filter1 q ")) > 0)
                                            {
                                                RepoSet_active_outX_filterX_q(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " filter1 family ")) > 0)
                                            {
                                                RepoSet_active_outX_filterX_family(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " filter1 slope ")) > 0)
                                            {
                                                RepoSet_active_outX_filterX_slope(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " compressor enable ")) > 0)
                                            {
                                                // Compressor keys come last in the chain. An earlier
                                                // key appearing in the line text, such as " name "
                                                // or " vol ", would win first.
                                                RepoSet_active_outX_compressor_enable(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " compressor threshold ")) > 0)
                                            {
                                                RepoSet_active_outX_compressor_threshold(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " compressor makeup ")) > 0)
                                            {
                                                RepoSet_active_outX_compressor_makeup(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " compressor ratio ")) > 0)
                                            {
                                                RepoSet_active_outX_compressor_ratio(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " compressor knee  ")) > 0)
                                            {
                                                RepoSet_active_outX_compressor_knee(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " compressor attack ")) > 0)
                                            {
                                                RepoSet_active_outX_compressor_attack(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " compressor hold ")) > 0)
                                            {
                                                RepoSet_active_outX_compressor_hold(0, index1, 0, 0, line.Substring(index));
                                            }
                                            else if ((index = GetEndIndexOf(line, " compressor release ")) > 0)
                                            {
                                                RepoSet_active_outX_compressor_release(0, index1, 0, 0, line.Substring(index));
                                            }
                                        }
                                    }
                                }
                            }
                            else if (line.StartsWith("preset"))
                            {
                                // A preset line carries its preset number right after "preset", so
                                // the first digit run is the preset number. Example: "preset12 in3
                                // vol 4" gives 12.
                                m = re.Match(line);
                                if (m.Success)
                                {
                                    index1 = Int32.Parse(m.Value);
                                    if (index1 > 0 && index1 <= MAX_NUM_PRESET)
                                    {
                                        // Rebuilding the prefix from the parsed number confirms
                                        // the line is shaped "presetN in", "presetN mix" or
                                        // "presetN out" before the second number is read.
                                        if (line.StartsWith("preset" + index1.ToString() + " in"))
                                        {
                                            // Continuing the example, the tail after "preset12 in"
                                            // is "3 vol 4", so the input number is 3.
                                            m = re.Match(line.Substring(GetEndIndexOf(line, "preset" + index1.ToString() + " in")));
                                            if (m.Success)
                                            {
                                                index2 = Int32.Parse(m.Value);
                                                if (index2 > 0 && index2 <= MAX_NUM_INPUT)
                                                {
                                                    index2 = index2 - 1;
                                                    index1 = index1 - 1;
                                                    if ((index = GetEndIndexOf(line, " mode ")) > 0)
                                                    {
                                                        // Setters take preset first and channel second, both
                                                        // zero-based: preset 12, input 3 arrive as 11 and 2.
                                                        RepoSet_presetX_inX_mode(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " name ")) > 0)
                                                    {
                                                        RepoSet_presetX_inX_name(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " vol ")) > 0)
                                                    {
                                                        RepoSet_presetX_inX_vol(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if (index2 == INPUT_IN5)
                                                    {
                                                        if ((index = GetEndIndexOf(line, " freq ")) > 0)
                                                        {
                                                            // As for live inputs, freq applies only when the
                                                            // zero-based input equals INPUT_IN5.
                                                            RepoSet_presetX_inX_freq(index1, index2, 0, 0, line.Substring(index));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (line.StartsWith("preset" + index1.ToString() + " mix"))
                                        {
                                            // Mix lines carry three numbers. Example: "preset1
                                            // mixout2in4 source 3" gives preset 1. The tail "2in4
                                            // source 3" gives output 2, and the tail after
                                            // "preset1 mixout2in" gives input 4. All three become
                                            // zero-based, giving (0, 1, 3).
                                            m = re.Match(line.Substring(GetEndIndexOf(line, "preset" + index1.ToString() + " mixout")));
                                            if (m.Success)
                                            {
                                                index2 = Int32.Parse(m.Value);
                                                if (index2 > 0 && index2 <= MAX_NUM_OUTPUT)
                                                {
                                                    m = re.Match(line.Substring(GetEndIndexOf(line, "preset" + index1.ToString() + " mixout" + index2.ToString() + "in")));
                                                    if (m.Success)
                                                    {
                                                        index3 = Int32.Parse(m.Value);
                                                        if (index3 > 0 && index3 <= MAX_NUM_INPUT)
                                                        {
                                                            index1--;
                                                            index2--;
                                                            index3--;
                                                            if ((index = GetEndIndexOf(line, " source ")) > 0)
                                                            {
                                                                RepoSet_presetX_mixoutXinY_source(index1, index2, index3, 0, line.Substring(index));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (line.StartsWith("preset" + index1.ToString() + " out"))
                                        {
                                            // Example: "preset2 out3 vol 4" gives preset 2 and,
                                            // from the tail "3 vol 4", output 3. "4" is stored for
                                            // zero-based preset 1, output 2.
                                            m = re.Match(line.Substring(GetEndIndexOf(line, "preset" + index1.ToString() + " out")));
                                            if (m.Success)
                                            {
                                                index2 = Int32.Parse(m.Value);
                                                if (index2 > 0 && index2 <= MAX_NUM_OUTPUT)
                                                {
                                                    index1 = index1 - 1;
                                                    index2 = index2 - 1;
                                                    if ((index = GetEndIndexOf(line, " name ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_name(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " filter1 type ")) > 0)
                                                    {
                                                        // The key order matches the live output lines,
                                                        // including " filter1 type " ahead of " type ", for
                                                        // the same substring reason.
                                                        RepoSet_presetX_outX_filterX_type(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " type ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_type(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " invert ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_invert(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " mute ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_mute(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " extmute ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_extmute(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " vol ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_vol(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " filter1 enable ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_filterX_enable(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " filter1 freq ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_filterX_freq(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " filter1 gain ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_filterX_gain(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " filter1 q ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_filterX_q(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " filter1 family ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_filterX_family(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " filter1 slope ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_filterX_slope(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " compressor enable ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_compressor_enable(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " compressor threshold ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_compressor_threshold(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " compressor makeup ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_compressor_makeup(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " compressor ratio ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_compressor_ratio(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " compressor knee  ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_compressor_knee(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " compressor attack ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_compressor_attack(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " compressor hold ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_compressor_hold(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                    else if ((index = GetEndIndexOf(line, " compressor release ")) > 0)
                                                    {
                                                        RepoSet_presetX_outX_compressor_release(index1, index2, 0, 0, line.Substring(index));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Each setter has already been called as its line was read, so nothing
                        // more is applied at close.
                        file.Close();

                    }
                    catch (Exception ex)
                    {
                        // Catches read failures and parse exceptions such as Int32.Parse overflow
                        // or an out-of-range character index. Settings applied before the failing
                        // line stay in the repository, and the window is not redrawn on this path.
                        if (file != null)
                        {
                            file.Close();
                        }
                        if (OfflineModeFlag == false)
                        {
                            // Only online was a progress bar started, so only then is it stopped
                            // here.
                            ProgressStop();
                        }
                        MessageBox.Show("Could not read file. Original error: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    // The redraw comes before the device push, so the window shows the loaded
                    // values even if the push below fails.
                    MainWindowRedraw();

                    if (OfflineModeFlag == false)
                    {
                        deviceOk = true;
                        // The push runs in a fixed order: save the active set, reread the device
                        // repository, then save each preset. The first failure ends the sequence
                        // and sets errorMessage.
                        if (SaveActiveRepo() != false)
                        {
                            if (GetDeviceRepo() != false)
                            {
                                // The preset count is read from ActiveRepo after GetDeviceRepo has
                                // run. If it is 0, the loop is skipped and no division below takes
                                // place.
                                for (index = 0; index < ActiveRepo.device_config.numpreset; index++)
                                {
                                    if (SavePresetRepo(index) == false)
                                    {                              
                                        // A failure whose LastOperationError contains
                                        // "error:Operation_Denied" is reported as denied access.
                                        // Any other failure gets the fatal message for that step.
                                        if (LastOperationError.Contains("error:Operation_Denied"))
                                        {
                                            errorMessage = "Security access denied";
                                        }
                                        else
                                        {
                                            errorMessage = "FATAL ERROR encountered saving new preset config data to device.\nPlease perform firmware update to reset device to factory settings.";
                                        }

                                        deviceOk = false;
                                        break;
                                    }
                                    else
                                    {
                                        // Progress is reported after each successful save. With 4
                                        // presets, it reports 0, 25, 50 and 75, and ProgressStop
                                        // ends the bar without a 100 update.
                                        ProgressUpdate((100 * index) / ActiveRepo.device_config.numpreset);
                                    }
                                }
                            }
                            else
                            {
                                if (LastOperationError.Contains("error:Operation_Denied"))
                                {
                                    errorMessage = "Security access denied";
                                }
                                else
                                {
                                    errorMessage = "FATAL ERROR encountered reading new config data from device.\nPlease perform firmware update to reset device to factory settings.";
                                }
                                deviceOk = false;
                            }
                        }
                        else
                        {
                            if (LastOperationError.Contains("error:Operation_Denied"))
                            {
                                errorMessage = "Security access denied";
                            }
                            else
                            {
                                errorMessage = "FATAL ERROR encountered saving new config data to device.\nPlease perform firmware update to reset device to factory settings.";
                            }
                            deviceOk = false;
                        }
                        // Runs whether the push succeeded or stopped early, before the failure
                        // handler is called below.
                        ProgressStop();
                    }
                }

            if (deviceOk == false)
            {
                // The handler receives the message chosen by whichever push step failed first.
                MainWindow_ConfigUpdateFailHandler(errorMessage);
            }

        }

        /// <summary>
        /// Forwards a message only when the developer window exists and printing is enabled;
        /// otherwise the message is dropped with no buffering.
        /// </summary>
        private void PrintToDeveloperWindow(String message)
        {
            if ((DeveloperSubWindow != null) && (PrintToDeveloperWindowEnabledFlag == true))
            {
                DeveloperSubWindow.DeveloperWindow_PrintMessage(message);
            }
        }

        /// <summary>
        /// Returns false only when an update was attempted and did not finish cleanly: the transfer
        /// did not start, the transfer failed, the connection was lost, reconnection, login or
        /// factory reset failed, or an exception occurred. Declining, cancelling the dialog, or
        /// choosing a file that cannot be opened or has the wrong size return true, after a message
        /// where one applies. A fully successful update returns true only after the factory reset
        /// command succeeds.
        /// </summary>
        public Boolean UpdateFirmware()
        {
            Boolean flag = false;
            int progress = 0;
            int retry;
            XMODEM_FullDotNET Xmodem;
            String RXString = "";
            String err = "";
            String dir = "";
            int rsize = 0;

            // Answering No skips everything and returns true.
            if (MessageBox.Show("Updating firmware WILL default device configuration.\n\n\t If you have not done so,\n please save the configuration before continuing.\n\n Do you wish to continue and update the firmware?", "Configuration Check", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.Yes)
            {

                OpenFileDialog open_dialog = new OpenFileDialog();

                // The firmware directory and required file size are chosen in one of three ways.
                // In bootloader recovery, bootloaderL100RCSelectedFlag decides. Otherwise, a
                // version that reports an MCU string uses it. Older versions use the first
                // directory.
                if (bootloaderRecoveryActiveFlag == true)
                {
                    if (bootloaderL100RCSelectedFlag == true)
                    {
                        dir = "Firmware\\STM32L100RC\\";
                        rsize = 241664;
                    }
                    else
                    {
                        dir = "Firmware\\STM32F070RB\\";
                        rsize = 112640;
                    }
                }
                else if (DeviceSupportsMcuVersion() == true)
                {
                    // If the reported MCU string matches neither value, dir stays empty and rsize
                    // stays 0. The dialog then opens in the application base directory, and only
                    // an empty file passes the size check.
                    if (RepoGet_device_version_mcu() == "F070RB")
                    {
                        dir = "Firmware\\STM32F070RB\\";
                        rsize = 112640;
                    }
                    else if (RepoGet_device_version_mcu() == "L100RC")
                    { 
                        dir = "Firmware\\STM32L100RC\\";
                        rsize = 241664;
                    }
                }
                else
                {
                    dir = "Firmware\\STM32F070RB\\";
                    rsize = 112640;
                }

                open_dialog.Title = "Load firmware application file";
                // The directory is relative to the application's base directory, not to the
                // current working directory.
                open_dialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + dir;
                open_dialog.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                open_dialog.FilterIndex = 1;

                if (open_dialog.ShowDialog() == true)
                {
                    try
                    {

                    if (System.IO.File.Exists(open_dialog.FileName))
                    {
                        byte[] fileBuf = System.IO.File.ReadAllBytes(open_dialog.FileName);

                        // The file length must equal rsize exactly. A 112641-byte file for the
                        // 112640-byte target is rejected as invalid, and the method returns true.
                        if (fileBuf.Length == rsize)
                        {

                            ProgressStart("Firmware Update");

                            Xmodem = new XMODEM_FullDotNET(CMD_ComPort, XMODEM_FullDotNET.Variants.XModem1K, 26, 4);

                            // Both buffers are cleared so that the handshake check below sees only
                            // the device's reply to this command.
                            CMD_ComPort.DiscardInBuffer();
                            CMD_ComPort.DiscardOutBuffer();

                            CMD_ComPort.Write("xmodem u f\n");

                            retry = 5;

                            // Polls up to five times, one second apart, so the wait is about five
                            // seconds at most. Text accumulates across reads because the prompt
                            // may arrive split over several reads.
                            while (retry-- > 0)
                            {
                                System.Threading.Thread.Sleep(1000);
                                RXString += CMD_ComPort.ReadExisting();

                                if (RXString.Contains("Start XMODEM file send now"))
                                {
                                    break;
                                }
                            }

                            // The prompt is checked again because the loop also ends when the
                            // tries run out without seeing it.
                            if ((RXString.Length > 0) && (RXString.Contains("Start XMODEM file send now")))
                            {
                                // Send is called before any data is added to the outbound packets.
                                Xmodem.Send();

                                // The file goes to the sender in 4096-byte slices. Progress is
                                // integer arithmetic: after 4096 of 112640 bytes have been counted
                                // as sent, 409600 / 112640 gives 3 percent.
                                foreach (byte[] slice in Slice.Slices<byte>(fileBuf, 4096))
                                {
                                    Xmodem.AddToOutboundPacket(slice);
                                    progress = (int)(Xmodem.TotalUserDataBytesSent * 100 / fileBuf.Length);
                                    ProgressUpdate(progress);
                                }

                                // EndFile closes the transfer once the last slice has been added.
                                Xmodem.EndFile();


                                ProgressStop();


                                // Whatever the device has written since the transfer is read once,
                                // to look for an error report.
                                RXString = CMD_ComPort.ReadExisting();

                                // Success needs both conditions: every byte of the file counted as
                                // sent, and no "ERROR" in the pending reply.
                                if ((Xmodem.TotalUserDataBytesSent == fileBuf.Length) && (RXString.Contains("ERROR") == false))
                                {

                                    retry = 5;

                                    // Up to 5 connection tests. When a test succeeds, retry is
                                    // 0 or above after the loop. When all fail it ends at -1.
                                    while (retry-- > 0)
                                    {
                                        if (TestDeviceConnection() == true)
                                        {
                                            break;
                                        }
                                    }

                                    if (retry >= 0)
                                    {

                                        // The progress bar now tracks reconnection attempts rather
                                        // than transferred bytes.
                                        ProgressStart("Resetting Device");

                                        try
                                        {
                                            // Failures while sending reset or closing the port are
                                            // swallowed, so the reconnection loop below still
                                            // runs.
                                            Console.WriteLine("Resetting device...");
                                            CMD_ComPort.DiscardInBuffer();
                                            CMD_ComPort.DiscardOutBuffer();

                                            CMD_ComPort.Write("reset\n");
                                            CMD_ComPort.Close();

                                            OfflineModeFlag = true;  // start offline in case we dont reconnect
                                        }
                                        catch
                                        {

                                        }

                                        // reconnect
                                        for (progress = 1; progress <= 100; progress++)
                                        {
                                            // Up to 100 attempts, each after a 240 ms pause, so
                                            // about 24 seconds at most. The bar shows the attempt
                                            // number as a percentage.
                                            ProgressUpdate(progress);
                                            System.Threading.Thread.Sleep(240);

                                            try
                                            {
                                                // The port name is read from CMD_ComPort after it
                                                // was closed. An empty or null err means the
                                                // connection was made.
                                                err = MainWindow_ConnectToDevice(CMD_ComPort.PortName);

                                                if (String.IsNullOrEmpty(err) == true)
                                                {
                                                    // A connection alone is not enough; the
                                                    // application-level test must also pass, or the loop
                                                    // tries again.
                                                    if (TestDeviceApplicationConnection() == true)
                                                    {
                                                        Console.WriteLine("Reconnected to device after " + (progress * 100).ToString() + "ms");

                                                        // After the first attempt that passes both tests,
                                                        // the loop ends whatever the login and factory reset
                                                        // return. flag becomes true only when both succeed,
                                                        // and each failure shows its own message.
                                                        if (ReLoginToDevice() == true)
                                                        {
                                                            if (RepoSave_device_mode_factory('a') == true)
                                                            {
                                                                flag = true;
                                                            }
                                                            else
                                                            {
                                                                MessageBox.Show("Firmware update completed.\nFailed to reset the device configuration to factory default settings.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            MessageBox.Show("Firmware update completed.\nLogin failed.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                                        }

                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    // The error text is only written to the console, and
                                                    // the loop goes on to the next attempt.
                                                    Console.WriteLine("err " + err);
                                                }
                                            }
                                            catch
                                            {

                                            }

                                        }

                                        // The progress bar is stopped on every outcome of the
                                        // reconnection loop.
                                        ProgressStop();

                                        // progress is 101 only when all 100 attempts ran out.
                                        // Example: if attempt 37 reconnects, progress stays 37 and
                                        // err is empty, so this message is skipped. The login or
                                        // reset messages above have already covered that case.
                                        if ((String.IsNullOrEmpty(err) == false) || (progress > 100))
                                        {
                                            MessageBox.Show("Firmware update incomplete.\nUnable to reset device.\n\n• Power device off\n• Wait 2 seconds\n• Power device on\n• Wait for device to start up", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                        }
                                    }
                                    else
                                    {
                                        // Reached when all five connection tests after the
                                        // transfer failed.
                                        MessageBox.Show("Device connection lost, Firmware update incomplete.\n\n• Power device off\n• Wait 2 seconds\n• Power device on\n• Wait for device to start up", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Firmware update failed", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                }

                            }
                            else
                            {
                                ProgressStop();
                                MessageBox.Show("Failed to start Firmware update", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                        else
                        {
                            // A size mismatch is reported here but returns true, unlike a failed
                            // transfer.
                            MessageBox.Show("Invalid file", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            flag = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Could not open file", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        flag = true;
                    }

                    }
                    catch (Exception ex)
                    {
                        // Catches file read and serial port exceptions from anywhere in the
                        // update. The progress bar is stopped and the method returns false.
                        ProgressStop();
                        MessageBox.Show("Firmware update failed. " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                }
                else
                {
                    flag = true;    // No file selected, don't report an error though
                }

            }
            else
            {
                flag = true;    // Update declined, don't report an error though
            }

            return(flag);

        }

        /// <summary>
        /// Each DeviceSupports helper is a substring test on the application version text,
        /// returning false when any listed fragment occurs. Here, "1.2.0" gives false and "1.2.1"
        /// gives true.
        /// </summary>
        private Boolean DeviceSupportsSecurity()
        {
            Boolean flag = true;

            if ((ActiveRepo.device_version.app.Contains("1.0.") != false)
                || (ActiveRepo.device_version.app.Contains("1.1.") != false)
                || (ActiveRepo.device_version.app.Contains("1.2.0") != false))
            {
                flag = false;
            }

            return(flag);
        }

        /// <summary>
        /// Uses the same version fragments as the security check, so preset names and security are
        /// supported for exactly the same versions.
        /// </summary>
        private Boolean DeviceSupportsPresetName()
        {
            Boolean flag = true;

            if ((ActiveRepo.device_version.app.Contains("1.0.") != false)
                || (ActiveRepo.device_version.app.Contains("1.1.") != false)
                || (ActiveRepo.device_version.app.Contains("1.2.0") != false))
            {
                flag = false;
            }

            return (flag);
        }

        /// <summary>
        /// Excludes all 1.2 versions and also 1.3.0. For example, "1.3.0" gives false and "1.3.1"
        /// gives true.
        /// </summary>
        public Boolean DeviceSupportsOutputType()
        {
            Boolean flag = true;

            if ((ActiveRepo.device_version.app.Contains("1.0.") != false)
                || (ActiveRepo.device_version.app.Contains("1.1.") != false)
                || (ActiveRepo.device_version.app.Contains("1.2.") != false)
                || (ActiveRepo.device_version.app.Contains("1.3.0") != false))
            {
                flag = false;
            }

            return(flag);
        }

        /// <summary>
        /// Excludes up to 1.3.2. For example, "1.3.2" gives false and "1.3.3" gives true.
        /// LoadConfigFile calls this on every device version and config line.
        /// </summary>
        public Boolean DeviceSupportsPcbRevision()
        {
            Boolean flag = true;

            if ((ActiveRepo.device_version.app.Contains("1.0.") != false)
                || (ActiveRepo.device_version.app.Contains("1.1.") != false)
                || (ActiveRepo.device_version.app.Contains("1.2.") != false)
                || (ActiveRepo.device_version.app.Contains("1.3.0") != false)
                || (ActiveRepo.device_version.app.Contains("1.3.1") != false)
                || (ActiveRepo.device_version.app.Contains("1.3.2") != false))
            {
                flag = false;
            }

            return (flag);
        }


        /// <summary>
        /// Excludes up to 1.4.0, so "1.4.1" gives true. UpdateFirmware and
        /// PerformFirmwareVersionCheck use the answer to decide whether the MCU string can be read.
        /// </summary>
        public Boolean DeviceSupportsMcuVersion()
        {
            Boolean flag = true;

            if ((ActiveRepo.device_version.app.Contains("1.0.") != false)
                || (ActiveRepo.device_version.app.Contains("1.1.") != false)
                || (ActiveRepo.device_version.app.Contains("1.2.") != false)
                || (ActiveRepo.device_version.app.Contains("1.3.0") != false)
                || (ActiveRepo.device_version.app.Contains("1.3.1") != false)
                || (ActiveRepo.device_version.app.Contains("1.3.2") != false)
                || (ActiveRepo.device_version.app.Contains("1.4.0") != false))
            {
                flag = false;
            }

            return (flag);
        }

        /// <summary>
        /// Shows an information prompt when the application version matches a listed fragment for
        /// its MCU group; otherwise it does nothing. It only shows a message and changes no state.
        /// </summary>
        public void PerformFirmwareVersionCheck()
        {
            // This branch is taken when the version reports no MCU string, or when the string
            // equals the value tested here. Every other MCU string goes to the else branch.
            if ((DeviceSupportsMcuVersion() == false) || ((DeviceSupportsMcuVersion() == true) && (RepoGet_device_version_mcu() == "F070RB")))
            {

                // The prompt still requires the MCU string to equal this value. For a version
                // without MCU support, the prompt appears only if the getter returns that string.
                // Example: app "2.6.3" with a matching MCU string prompts.
                if ((RepoGet_device_version_mcu() == "F070RB") &&
                    (
                        (ActiveRepo.device_version.app.Contains("1.0.") != false)
                        || (ActiveRepo.device_version.app.Contains("1.1.") != false)
                        || (ActiveRepo.device_version.app.Contains("1.2.") != false)
                        || (ActiveRepo.device_version.app.Contains("1.3.") != false)
                        || (ActiveRepo.device_version.app.Contains("1.4.") != false)
                        || (ActiveRepo.device_version.app.Contains("2.4.") != false)
                        || (ActiveRepo.device_version.app.Contains("2.6.") != false)
                        || (ActiveRepo.device_version.app.Contains("2.7.") != false)
                        || (ActiveRepo.device_version.app.Contains("3.0.") != false)
                        || (ActiveRepo.device_version.app.Contains("3.1.") != false)
                    ))
                {
                    MessageBox.Show("A new firmware version is available (F070RB).\n\nPlease update the firmware.", " ", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            } 
            else
            {
                // Reached only when the MCU string is reported and differs from the value tested
                // above. The fragments cover 2.1, 2.3, 2.4, 2.5 and 2.7 versions, so "2.6.0" gives
                // no prompt.
                if ((ActiveRepo.device_version.app.Contains("2.1.") != false)
                        || (ActiveRepo.device_version.app.Contains("2.3.") != false)
                        || (ActiveRepo.device_version.app.Contains("2.4.") != false)
                        || (ActiveRepo.device_version.app.Contains("2.5.") != false)
                        || (ActiveRepo.device_version.app.Contains("2.7.") != false))
                {
                    MessageBox.Show("A new firmware version is available (L100RB).\n\nPlease update the firmware.", " ", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }
    }
}
