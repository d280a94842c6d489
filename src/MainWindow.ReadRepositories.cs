/*
 * Reads a connected device's state through a fixed series of get requests, each a CommandHandler
 * holding operation, section, group, param, an optional sub and a valueHandler callback, which is
 * passed to ProcessCommand_get. GetDeviceRepo queries the device section. GetActiveRepo, or its
 * alternative GetActiveRepo_FastMethod, then queries the active section. The loops in those two
 * methods take their bounds from ActiveRepo.device_config numinput and numoutput, so those counts
 * must already be set. Every method stops at the first request for which ProcessCommand_get
 * returns false, reports false and leaves the remaining requests unsent; optional blocks are gated
 * by the DeviceSupports checks.
 */
using System;
using System.Windows;

namespace DalviVia
{
    public partial class MainWindow : Window
    {
        // used during connect to return all the basics and initialize the ActiveRepository (Device Portion only).
        public bool GetDeviceRepo()
        {
            // The variable gets a new CommandHandler before each distinct request, so no field
            // such as sub carries over from an earlier request. Inside a loop, the same object is
            // reused and only the changing field is rewritten.
            CommandHandler cmd;

            // Device Version Portions
            cmd = new CommandHandler();
            // Each request names its target as section, group and param, here device, version,
            // serial; the valueHandler is the callback handed to ProcessCommand_get with the
            // request.
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "version";
            cmd.param = "serial";
            cmd.valueHandler = RepoSet_device_version_serial;
            // A false return ends the method at once with false, so none of the later queries are
            // sent, including the config counts.
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "version";
            cmd.param = "app";
            cmd.valueHandler = RepoSet_device_version_app;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "version";
            cmd.param = "boot";
            cmd.valueHandler = RepoSet_device_version_boot;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "version";
            cmd.param = "dsp";
            cmd.valueHandler = RepoSet_device_version_dsp;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "version";
            cmd.param = "json";
            cmd.valueHandler = RepoSet_device_version_json;
            if (ProcessCommand_get(cmd) == false)
                return false;

            // hardware vs pcbrev selection
            if (DeviceSupportsPcbRevision())
            {
                // Devices reporting pcbrev support get only the pcbrev query. All others get
                // hardware and amp instead, so exactly one of the two branches is requested.
                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "device";
                cmd.group = "version";
                cmd.param = "pcbrev";
                cmd.valueHandler = RepoSet_device_version_pcbrev;
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }
            else
            {
                // In the fallback branch, hardware is asked first; if it fails, amp is never
                // requested.
                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "device";
                cmd.group = "version";
                cmd.param = "hardware";
                cmd.valueHandler = RepoSet_device_version_hardware;
                if (ProcessCommand_get(cmd) == false)
                    return false;

                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "device";
                cmd.group = "version";
                cmd.param = "amp";
                cmd.valueHandler = RepoSet_device_version_amp;
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            // The mcu query does not depend on the pcbrev choice above. When it is unsupported it
            // is simply skipped, not treated as a failure.
            if (DeviceSupportsMcuVersion())
            {
                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "device";
                cmd.group = "version";
                cmd.param = "mcu";
                cmd.valueHandler = RepoSet_device_version_mcu;
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "config";
            cmd.param = "name";
            cmd.valueHandler = RepoSet_device_config_name;
            if (ProcessCommand_get(cmd) == false)
                return false;

            // The preset-name loop below and both active-section readers take their bounds from
            // ActiveRepo.device_config numpreset, numinput and numoutput. Keep these config
            // queries ahead of any code that reads those fields.
            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "config";
            cmd.param = "numinput";
            cmd.valueHandler = RepoSet_device_config_numinput;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "config";
            cmd.param = "numoutput";
            cmd.valueHandler = RepoSet_device_config_numoutput;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "config";
            cmd.param = "numfilterout";
            cmd.valueHandler = RepoSet_device_config_numfilterout;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "config";
            cmd.param = "numpreset";
            cmd.valueHandler = RepoSet_device_config_numpreset;
            if (ProcessCommand_get(cmd) == false)
                return false;

            // The mode group is read in the order standby, autostandby, autotime, autolevel; each
            // query aborts the method on failure like the ones before it.
            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "mode";
            cmd.param = "standby";
            cmd.valueHandler = RepoSet_device_mode_standby;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "mode";
            cmd.param = "autostandby";
            cmd.valueHandler = RepoSet_device_mode_autostandby;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "mode";
            cmd.param = "autotime";
            cmd.valueHandler = RepoSet_device_mode_autotime;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "device";
            cmd.group = "mode";
            cmd.param = "autolevel";
            cmd.valueHandler = RepoSet_device_mode_autolevel;
            if (ProcessCommand_get(cmd) == false)
                return false;

            if (DeviceSupportsPresetName())
            {
                // One handler object serves every preset name. section, group and valueHandler are
                // set once here and stay fixed for the whole loop.
                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "device";
                cmd.group = "preset";
                cmd.valueHandler = RepoSet_device_preset_nameX;
                // The bound is read from ActiveRepo.device_config.numpreset on each pass. A value
                // of 3 sends name1, name2 and name3; a value of 0 or below sends nothing, and the
                // method carries on to the security block.
                for (Int32 i = 1; i <= ActiveRepo.device_config.numpreset; i++)
                {
                    // Only param changes between passes, so the same valueHandler receives every
                    // preset name.
                    cmd.param = "name" + i.ToString();
                    if (ProcessCommand_get(cmd) == false)
                        return false;
                }
            }

            if (DeviceSupportsSecurity())
            {
                // The security block runs only when DeviceSupportsSecurity is true. When it is
                // false, none of the four queries is sent and no admin flag is set.
                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "device";
                cmd.group = "security";
                cmd.param = "enable";
                cmd.valueHandler = RepoSet_device_security_enable;
                if (ProcessCommand_get(cmd) == false)
                    return false;

                // User fields are addressed one level deeper through sub, so the target becomes
                // security, user1, name. Only user1 is queried in this method.
                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "device";
                cmd.group = "security";
                cmd.param = "user1";
                cmd.sub = "name";
                cmd.valueHandler = RepoSet_device_security_user1_name;
                if (ProcessCommand_get(cmd) == false)
                    return false;

                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "device";
                cmd.group = "security";
                cmd.param = "user1";
                cmd.sub = "password";
                cmd.valueHandler = RepoSet_device_security_user1_password;
                if (ProcessCommand_get(cmd) == false)
                    return false;

                // admin is set here in the program, not read from the device. Slot 0, the slot for
                // user1, is marked after its name and password were fetched and before its timeout
                // query.
                ActiveRepo.device_security.user[0].admin = true;

                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "device";
                cmd.group = "security";
                cmd.param = "user1";
                cmd.sub = "timeout";
                cmd.valueHandler = RepoSet_device_security_user1_timeout;
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            // Reaching this point means every request that was sent, including the optional ones
            // chosen above, returned true.
            return true;
        }

        // used during connect to return all the parameter values after the Device Portion is completed.
        public bool GetActiveRepo()
        {
            // Reads the active section one channel per request, so the number of requests grows
            // with numinput and numoutput. GetActiveRepo_FastMethod reads the same parameters in
            // fewer requests.
            CommandHandler cmd;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "in1";
            cmd.param = "name";
            // The in1 group set above is only a starting value; the loop overwrites it before
            // every send.
            cmd.valueHandler = RepoSet_active_inX_name;
            // The test is x < numinput, not <=. A numinput of 5 requests names for in1 to in4
            // only, and a numinput of 1 or less requests none.
            for (Int32 x = 1; x < ActiveRepo.device_config.numinput; x++)
            {
                cmd.group = "in" + x.ToString();
                if(ProcessCommand_get(cmd) == false)
                    return false;
            }

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "in1";
            cmd.param = "vol";
            cmd.valueHandler = RepoSet_active_inX_vol;
            for (Int32 x = 1; x <= MAX_NUM_INPUT; x++)
            {
                // A channel is read when its number is below numinput or equals 5. For example,
                // numinput 3 gives in1, in2 and in5, as long as MAX_NUM_INPUT is at least 5, since
                // the loop stops at MAX_NUM_INPUT.
                if (x < ActiveRepo.device_config.numinput || x == 5)
                {
                    cmd.group = "in" + x.ToString();
                    if (ProcessCommand_get(cmd) == false)
                        return false;
                }
            }

            // mode and freq are requested for in5 only, with no loop and no check of numinput, so
            // they are sent whatever the input count.
            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "in" + 5.ToString();
            cmd.param = "mode";
            cmd.valueHandler = RepoSet_active_inX_mode;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "in" + 5.ToString();
            cmd.param = "freq";
            cmd.valueHandler = RepoSet_active_inX_freq;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "mixout1in1";
            cmd.param = "source";
            cmd.valueHandler = RepoSet_active_mixoutXinY_source;
            // A count of zero skips the whole block without an error.
            for (Int32 y = 1; y <= ActiveRepo.device_config.numoutput; y++)
            {
                // The inner filter matches the volume loop, so each output is paired with the same
                // inputs. With numoutput 2, numinput 3 and MAX_NUM_INPUT at least 5, the groups
                // are mixout1in1, mixout1in2, mixout1in5, mixout2in1, mixout2in2 and mixout2in5.
                for (Int32 x = 1; x <= MAX_NUM_INPUT; x++)
                {
                    if(x < ActiveRepo.device_config.numinput || x == 5)
                    {
                        // The output number comes before the input number in the group string, so
                        // y 2 and x 5 give mixout2in5.
                        cmd.group = "mixout" + y.ToString() + "in" + x.ToString();
                        if (ProcessCommand_get(cmd) == false)
                            return false;
                    }
                }
            }

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out1";
            cmd.param = "name";
            cmd.valueHandler = RepoSet_active_outX_name;
            // Output loops use <= numoutput, so every output from out1 to the last is covered,
            // unlike the input loops above.
            for (Int32 x = 1; x <= ActiveRepo.device_config.numoutput; x++)
            {
                cmd.group = "out" + x.ToString();
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            // When DeviceSupportsOutputType is false, the type query is skipped for all outputs
            // and the method goes on to invert.
            if (DeviceSupportsOutputType())
            {
                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "active";
                cmd.group = "out1";
                cmd.param = "type";
                cmd.valueHandler = RepoSet_active_outX_type;
                for (Int32 x = 1; x <= ActiveRepo.device_config.numoutput; x++)
                {
                    cmd.group = "out" + x.ToString();
                    if (ProcessCommand_get(cmd) == false)
                        return false;
                }
            }

            // invert, mute, extmute and vol follow the same pattern: a new handler per parameter,
            // its group rewritten for each output, and the first failure ending the method.
            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out1";
            cmd.param = "invert";
            cmd.valueHandler = RepoSet_active_outX_invert;
            for (Int32 x = 1; x <= ActiveRepo.device_config.numoutput; x++)
            {
                cmd.group = "out" + x.ToString();
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out1";
            cmd.param = "mute";
            cmd.valueHandler = RepoSet_active_outX_mute;
            for (Int32 x = 1; x <= ActiveRepo.device_config.numoutput; x++)
            {
                cmd.group = "out" + x.ToString();
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out1";
            cmd.param = "extmute";
            cmd.valueHandler = RepoSet_active_outX_extmute;
            for (Int32 x = 1; x <= ActiveRepo.device_config.numoutput; x++)
            {
                cmd.group = "out" + x.ToString();
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out1";
            cmd.param = "vol";
            cmd.valueHandler = RepoSet_active_outX_vol;
            for (Int32 x = 1; x <= ActiveRepo.device_config.numoutput; x++)
            {
                cmd.group = "out" + x.ToString();
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out1";
            // Only filter1's enable flag is requested per output. param names the filter and sub
            // the field inside it.
            cmd.param = "filter1";
            cmd.sub = "enable";
            cmd.valueHandler = RepoSet_active_outX_filterX_enable;
            for (Int32 x = 1; x <= ActiveRepo.device_config.numoutput; x++)
            {
                cmd.group = "out" + x.ToString();
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out1";
            // The compressor enable flag uses the same param and sub split as the filter query
            // above.
            cmd.param = "compressor";
            cmd.sub = "enable";
            cmd.valueHandler = RepoSet_active_outX_compressor_enable;
            for (Int32 x = 1; x <= ActiveRepo.device_config.numoutput; x++)
            {
                cmd.group = "out" + x.ToString();
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            // True only after every request in every per-output block returned true.
            return true;
        }

        // used during connect to return all the parameter values after the Device Portion is completed.
        public bool GetActiveRepo_FastMethod()
        {
            // Addresses whole groups instead of single channels. Group in or out, with no number,
            // asks for one parameter across all channels in a single request. The replies go to
            // different handlers, for example RepoSet_active_in_name rather than
            // RepoSet_active_inX_name.
            CommandHandler cmd;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "in";
            cmd.param = "name";
            cmd.valueHandler = RepoSet_active_in_name;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "in";
            cmd.param = "vol";
            cmd.valueHandler = RepoSet_active_in_vol;
            if (ProcessCommand_get(cmd) == false)
                return false;

            // in5 mode and freq are still addressed per channel and use the same handlers as
            // GetActiveRepo.
            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "in" + 5.ToString();
            cmd.param = "mode";
            cmd.valueHandler = RepoSet_active_inX_mode;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "in" + 5.ToString();
            cmd.param = "freq";
            cmd.valueHandler = RepoSet_active_inX_freq;
            if (ProcessCommand_get(cmd) == false)
                return false;

            // The mix sources are the only loop in this method: one request per output, with group
            // mixout followed by the output number and in, with no input number.
            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "mixout1in";
            cmd.param = "source";
            cmd.valueHandler = RepoSet_active_mixoutXin_source;
            for (Int32 y = 1; y <= ActiveRepo.device_config.numoutput; y++)
            {
                // For numoutput 4, the groups sent are mixout1in, mixout2in, mixout3in and
                // mixout4in. A numoutput of 0 sends none and continues.
                cmd.group = "mixout" + y.ToString() + "in";
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            // From here each output parameter is one request covering all outputs, so numoutput
            // does not change how many are sent.
            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out";
            cmd.param = "name";
            cmd.valueHandler = RepoSet_active_out_name;
            if (ProcessCommand_get(cmd) == false)
                return false;

            // As in GetActiveRepo, output type is requested only when DeviceSupportsOutputType is
            // true; otherwise the method moves on to invert.
            if (DeviceSupportsOutputType())
            {
                cmd = new CommandHandler();
                cmd.operation = "get";
                cmd.section = "active";
                cmd.group = "out";
                cmd.param = "type";
                cmd.valueHandler = RepoSet_active_out_type;
                if (ProcessCommand_get(cmd) == false)
                    return false;
            }

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out";
            cmd.param = "invert";
            cmd.valueHandler = RepoSet_active_out_invert;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out";
            cmd.param = "mute";
            cmd.valueHandler = RepoSet_active_out_mute;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out";
            cmd.param = "extmute";
            cmd.valueHandler = RepoSet_active_out_extmute;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out";
            cmd.param = "vol";
            cmd.valueHandler = RepoSet_active_out_vol;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out";
            // As in GetActiveRepo, only filter1's enable flag is requested, here for all outputs
            // in one request.
            cmd.param = "filter1";
            cmd.sub = "enable";
            cmd.valueHandler = RepoSet_active_out_filterX_enable;
            if (ProcessCommand_get(cmd) == false)
                return false;

            cmd = new CommandHandler();
            cmd.operation = "get";
            cmd.section = "active";
            cmd.group = "out";
            cmd.param = "compressor";
            cmd.sub = "enable";
            cmd.valueHandler = RepoSet_active_out_compressor_enable;
            if (ProcessCommand_get(cmd) == false)
                return false;

            // For numoutput N, a successful run sends 11 + N requests, or 12 + N when output type
            // is supported. That is four input requests, N mix requests and seven or eight output
            // requests, so N 4 gives 15 or 16.
            return true;
        }
    }
}
