/*
 * Builds text commands from a section, group, param, optional sub and ssub and a value, sends them
 * over the command port, and moves settings between the device and the in-memory repositories.
 * SavePresetRepo writes one PresetRepo entry to the device through ProcessCommand_set.
 * GetActiveFilterRepo, GetActiveCompressorRepo and GetStatusRepo read values back through
 * ProcessCommand_get, which hands the reply's last token to the RepoSet_ callback stored in the
 * CommandHandler. Both senders trust a reply only when it echoes the request's section, group,
 * param and given sub levels, and they record a device "error:" token in LastOperationError. The
 * RepoSet_/RepoGet_ pairs at the end store and read device version and config fields in
 * ActiveRepo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace DalviVia
{
    public partial class MainWindow
    {
        /// <summary>
        /// Writes the settings of PresetRepo[presetIndex] to the device slot named "preset" plus
        /// presetIndex+1, so index 0 goes to "preset1". Each value is its own set command, in a
        /// fixed order: input names and volumes, input 5 mode and frequency, mixer routes,
        /// per-output settings, filter 1 and the compressor. It returns false at the first command
        /// that ProcessCommand_set does not confirm. Commands sent before that point stay applied,
        /// since nothing here reverts them. ActiveRepo.device_config must already hold the device's
        /// input and output counts, because every loop bound comes from it.
        /// </summary>
        public bool SavePresetRepo(int presetIndex)
        {
            // One handler object serves a whole loop, and only group and value change on each
            // pass. Operation, section and param set once before the loop therefore carry over to
            // every command in it.
            CommandHandler cmdHandler = new CommandHandler();



            // The input count from the device config limits which input channels are written. With
            // numinput 5, the name loop below covers in1 to in4.
            int maxActiveInputs = ActiveRepo.device_config.numinput;

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            // This starting group is a placeholder that the loop overwrites before the first send,
            // as are the other "out1" starting groups further down.
            cmdHandler.group = "in1"; //Static
            cmdHandler.param = "name"; //Static

            //Input parameters active or inactive dependant.
            for (int _in = 1; _in < maxActiveInputs; _in++)
            {
                // input_in is zero based while device group names start at 1, so group in1 reads
                // element 0 and in4 reads element 3.
                cmdHandler.value = PresetRepo[presetIndex].input_in[_in - 1].name.ToString();
                cmdHandler.group = "in" + _in;

                // A single unconfirmed name ends the whole save; later blocks, including volumes
                // and outputs, are then never sent.
                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            // Each parameter block gets a fresh handler, which clears every field, including sub
            // and ssub. This keeps values from the previous block out of the next command; before
            // the filter blocks, sub is still unset.
            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "in1"; //Static
            cmdHandler.param = "vol"; //Static

            //Input parameters active or inactive dependant.
            for (int _in = 1; _in <= MAX_NUM_INPUT; _in++)
            {
                // Input 5 is written whatever the input count. With numinput 3, volumes go to in1,
                // in2 and in5, while in3 and in4 are skipped.
                if (_in < maxActiveInputs || _in == 5)
                {
                    cmdHandler.value = PresetRepo[presetIndex].input_in[_in - 1].vol.ToString();
                    cmdHandler.group = "in" + _in;

                    if (ProcessCommand_set(cmdHandler) == false)
                    {
                        return false;
                    }
                }
            }



            //Input5 Mode
            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            // Input 5 has its own mode and frequency settings. They are addressed as group in5 and
            // read from input_in[INPUT_IN5], not through a loop.
            cmdHandler.group = "in" + 5;
            cmdHandler.param = "mode";
            // Lowercasing fixes the exact text that is sent. ProcessCommand_set reports success
            // only when the reply's last token equals that text character for character.
            cmdHandler.value = PresetRepo[presetIndex].input_in[INPUT_IN5].mode.ToString().ToLower();

            if (ProcessCommand_set(cmdHandler) == false)
            {
                return false;
            }


            //Input5 Frequency
            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "in" + 5;
            cmdHandler.param = "freq";
            // The frequency is sent as its default ToString text and is not lowercased, unlike the
            // mode above.
            cmdHandler.value = PresetRepo[presetIndex].input_in[INPUT_IN5].freq.ToString();

            if (ProcessCommand_set(cmdHandler) == false)
            {
                return false;
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            // Mixer routes are addressed as mixout<out>in<in>. For example, output 2 with input 5
            // becomes group mixout2in5 and reads mixer_mix[1, 4].
            cmdHandler.group = "mixout1in1"; //Static
            cmdHandler.param = "source"; //Static

            // Every output is paired with the same input filter used for volumes: inputs below
            // numinput, plus input 5.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                for (int _in = 1; _in <= MAX_NUM_INPUT; _in++)
                {
                    if (_in < maxActiveInputs || _in == 5)
                    {
                        // Only routes whose source flag is true are sent, as the text "true". A
                        // false flag sends nothing, so this method issues no command that turns a
                        // route off on the device.
                        if (PresetRepo[presetIndex].mixer_mix[(_out - 1), (_in - 1)].source)
                        {
                            cmdHandler.value = PresetRepo[presetIndex].mixer_mix[(_out - 1), (_in - 1)].source.ToString().ToLower();
                            cmdHandler.group = "mixout" + _out + "in" + _in;

                            if (ProcessCommand_set(cmdHandler) == false)
                            {
                                return false;
                            }
                        }
                    }
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            // Output blocks loop over outputs 1 through numoutput. Unlike the input blocks, they
            // skip no outputs, so every reported output is written.
            cmdHandler.group = "out1";

            cmdHandler.param = "name"; //Static

            //Output name parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                // Group out<n> reads output_out[n-1]. For example, out1 reads element 0.
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].name.ToString(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            // The type parameter is written only when DeviceSupportsOutputType returns true.
            // Otherwise this block is skipped and the method goes straight on to invert.
            if (DeviceSupportsOutputType())
            {
                cmdHandler = new CommandHandler();

                cmdHandler.operation = "set";
                cmdHandler.section = "preset" + (presetIndex + 1);
                cmdHandler.group = "out1";

                cmdHandler.param = "type"; //Static

                //Output type parameter active or inactive dependant.
                for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
                {
                    cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].type.ToString(); //Index correction.
                    cmdHandler.group = "out" + _out;

                    if (ProcessCommand_set(cmdHandler) == false)
                    {
                        return false;
                    }
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "invert"; //Static

            //Output invert parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                // Boolean flags such as invert, mute and extmute convert to "True" or "False" and
                // are lowercased to "true" or "false" before sending. The confirmation in
                // ProcessCommand_set compares against this lowercased text.
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].invert.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "mute"; //Static

            //Output mute parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].mute.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "extmute"; //Static

            //Output extmute parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].extmute.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "vol"; //Static

            //Output volume parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                // Output volume uses default ToString text. That exact text is also what the reply
                // must echo back for the command to count as confirmed.
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].vol.ToString(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "filter1"; //Static
            // From here on, commands carry a sub level and produce text like "set preset1 out1
            // filter1 enable true". Only filter[0] is written, always under param filter1.
            cmdHandler.sub = "enable";

            //Filter enable parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].filter[0].enable.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "filter1"; //Static
            cmdHandler.sub = "type";

            //Filter type parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                // Values are lowercased for the filter fields too. For plain digits this changes
                // nothing; for named values it fixes the case that the reply must echo.
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].filter[0].type.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "filter1"; //Static
            cmdHandler.sub = "freq";

            //Filter frequency parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].filter[0].freq.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "filter1"; //Static
            cmdHandler.sub = "gain";

            //Filter gain parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].filter[0].gain.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "filter1"; //Static
            cmdHandler.sub = "q";

            //Filter q parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].filter[0].q.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "filter1"; //Static
            cmdHandler.sub = "family";

            //Filter family parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].filter[0].family.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "filter1"; //Static
            cmdHandler.sub = "slope";

            //Filter slope parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].filter[0].slope.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }

            //Output compressor parameter active or inactive dependant.



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            // Compressor settings use param compressor with one sub per field and are written for
            // every output, in the same pattern as the filter block.
            cmdHandler.param = "compressor"; //Static
            cmdHandler.sub = "enable";

            //Compressor enable parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].compressor.enable.ToString().ToLower(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "compressor"; //Static
            cmdHandler.sub = "threshold";

            //Compressor threshold parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                // The compressor's numeric fields are sent as their default ToString text, without
                // lowercasing.
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].compressor.threshold.ToString(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "compressor"; //Static
            cmdHandler.sub = "makeup";

            //Compressor makeup parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].compressor.makeup.ToString(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "compressor"; //Static
            cmdHandler.sub = "ratio";

            //Compressor ratio parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].compressor.ratio.ToString(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "compressor"; //Static
            cmdHandler.sub = "knee";

            //Compressor knee parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].compressor.knee.ToString(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "compressor"; //Static
            cmdHandler.sub = "attack";

            //Compressor attack parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].compressor.attack.ToString(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "compressor"; //Static
            cmdHandler.sub = "hold";

            //Compressor hold parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].compressor.hold.ToString(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "set";
            cmdHandler.section = "preset" + (presetIndex + 1);
            cmdHandler.group = "out1";

            cmdHandler.param = "compressor"; //Static
            cmdHandler.sub = "release";

            //Compressor release parameter active or inactive dependant.
            for (int _out = 1; _out <= ActiveRepo.device_config.numoutput; _out++)
            {
                cmdHandler.value = PresetRepo[presetIndex].output_out[(_out - 1)].compressor.release.ToString(); //Index correction.
                cmdHandler.group = "out" + _out;

                if (ProcessCommand_set(cmdHandler) == false)
                {
                    return false;
                }
            }



            // This point is reached only when every command above was confirmed by the device.
            return true;
        }



        /// <summary>
        /// Reads filter 1 of one output from the device's active section into the repository
        /// through the RepoSet_active_outX_filterX_ callbacks. outputIndex is zero based, so 0
        /// queries group out1, and ProcessCommand_get parses the digits back out, giving each
        /// callback groupX 0 and paramX 0. The fields are fetched in the order enable, type, freq,
        /// gain, q, family, slope. The method returns false at the first one that fails, and fields
        /// fetched before that point remain updated.
        /// </summary>
        public bool GetActiveFilterRepo(int outputIndex)
        {
            CommandHandler cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "filter1";
            cmdHandler.sub = "enable";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_filterX_enable);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }

            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "filter1";
            cmdHandler.sub = "type";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_filterX_type);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }            

            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "filter1";
            cmdHandler.sub = "freq";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_filterX_freq);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }            
            
            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "filter1";
            cmdHandler.sub = "gain";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_filterX_gain);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "filter1";
            cmdHandler.sub = "q";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_filterX_q);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }            
            
            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "filter1";
            cmdHandler.sub = "family";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_filterX_family);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }            
            
            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "filter1";
            cmdHandler.sub = "slope";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_filterX_slope);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the compressor of one output from the active section in the same way as
        /// GetActiveFilterRepo. There are eight gets, from enable through release, each stored by
        /// its own RepoSet_active_outX_compressor_ callback. The method stops with false at the
        /// first failure, leaving earlier fields already stored.
        /// </summary>
        public bool GetActiveCompressorRepo(int outputIndex)
        {
            CommandHandler cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "compressor";
            cmdHandler.sub = "enable";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_compressor_enable);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }

            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "compressor";
            cmdHandler.sub = "threshold";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_compressor_threshold);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "compressor";
            cmdHandler.sub = "makeup";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_compressor_makeup);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }

            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "compressor";
            cmdHandler.sub = "ratio";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_compressor_ratio);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }

            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "compressor";
            cmdHandler.sub = "knee";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_compressor_knee);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }

            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "compressor";
            cmdHandler.sub = "attack";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_compressor_attack);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }

            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "compressor";
            cmdHandler.sub = "hold";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_compressor_hold);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }

            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active"; //Static, only one preset is in buffer at any time.
            cmdHandler.group = "out" + (outputIndex + 1);
            cmdHandler.param = "compressor";
            cmdHandler.sub = "release";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_outX_compressor_release);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// Polls status values: device standby, input levels, output levels, compressor levels and
        /// per-output amplifier status. Most of these groups are plain "in" or "out" with no digit,
        /// so ProcessCommand_get passes groupX 0 to their callbacks. Only the amplifier query is
        /// repeated per output, using groups out1 to outN. The first failed query ends the poll
        /// with false.
        /// </summary>
        public bool GetStatusRepo()
        {
            CommandHandler cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            // The device section and the mode group contain no digits, so the standby callback
            // receives 0 for every index.
            cmdHandler.section = "device";
            cmdHandler.group = "mode";
            cmdHandler.param = "status";
            cmdHandler.sub = "standby";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_device_mode_status_standby);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active";
            cmdHandler.group = "in";
            cmdHandler.param = "status";
            cmdHandler.sub = "leveli";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_in_status_leveli);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active";
            cmdHandler.group = "in"; //Index dependant.
            cmdHandler.param = "status";
            cmdHandler.sub = "levelo";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_in_status_levelo);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active";
            cmdHandler.group = "out"; //Index dependant.
            cmdHandler.param = "status";
            cmdHandler.sub = "levelo";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_out_status_levelo);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active";
            cmdHandler.group = "out"; //Index dependant.
            cmdHandler.param = "compressor";
            cmdHandler.sub = "status";
            // ssub adds a fifth command word, giving "get active out compressor status leveli".
            // The reply must then have at least seven tokens, with status at index 4 and leveli at
            // index 5.
            cmdHandler.ssub = "leveli";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_out_compressor_status_leveli);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }

            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active";
            cmdHandler.group = "out"; //Index dependant.
            cmdHandler.param = "compressor";
            cmdHandler.sub = "status";
            cmdHandler.ssub = "levelo";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_out_compressor_status_levelo);

            if (ProcessCommand_get(cmdHandler) == false)
            {
                return false;
            }



            cmdHandler = new CommandHandler();

            cmdHandler.operation = "get";
            cmdHandler.section = "active";
            cmdHandler.group = "out1"; //Index dependant.
            cmdHandler.param = "amp"; //Index Dependant.
            cmdHandler.sub = "astatus";
            cmdHandler.ssub = "all";

            // Define the event handler
            cmdHandler.valueHandler = new CommandHandler.ValueHandler(RepoSet_active_out_amp_astatus_all);

            // The handler and its delegate are reused, and only the group changes per pass,
            // producing out1, out2 and so on. Each callback receives groupX as the zero-based
            // output index.
            for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
            {
                cmdHandler.group = "out" + i;

                if (ProcessCommand_get(cmdHandler) == false)
                {
                    return false;
                }
            }

            return true;
        }



        /// <summary>
        /// Sends one get command and, if the reply matches the request, passes its last token to
        /// cmdHandler.valueHandler along with indices parsed from the digits in section, group and
        /// param. It returns the callback's result. It returns false when the port is closed, the
        /// reply is empty or mismatched, the device answers with an "error:" token, or an exception
        /// is thrown.
        /// </summary>
        private bool ProcessCommand_get(CommandHandler cmdHandler)
        {
            bool status = false;
            // Indices default to 0, so names without digits, such as "active" or "out", give the
            // same index as a name ending in 1.
            int sectionX = 0;
            int groupX = 0;
            int groupY = 0;
            int paramX = 0;

            try
            {
                // Cleared on every call, so LastOperationError only describes the most recent
                // command.
                LastOperationError = "";

                // With no open port, the failure handler runs and no command is sent.
                if ((CMD_ComPort == null) || CMD_ComPort.IsOpen == false)
                {
                    MainWindow_ComPortFailHandler();
                    return false;
                }

                string requestCommand; //Declare command.
                // Words are joined with single spaces, and sub and ssub are added only when
                // non-empty. For example: "get active out1 filter1 enable".
                requestCommand = "get " + cmdHandler.section + " "
                                        + cmdHandler.group + " "
                                        + cmdHandler.param;

                if (cmdHandler.sub != null && cmdHandler.sub != string.Empty)
                {
                    requestCommand = requestCommand + " " + cmdHandler.sub;
                }

                if (cmdHandler.ssub != null && cmdHandler.ssub != string.Empty)
                {
                    requestCommand = requestCommand + " " + cmdHandler.ssub;
                }

                string requestCommandReply = MainWindow_SendCommand(requestCommand);

                // An empty reply skips all parsing, leaving status false and LastOperationError
                // empty.
                if (requestCommandReply.Length > 0)
                {
                    // Logging is skipped when param is "status", when param is "amp", or when sub
                    // is "status". As a result, none of the queries from GetStatusRepo are echoed
                    // to the developer window.
                    if ((cmdHandler.param != "status") &&
                        (cmdHandler.param != "amp" && cmdHandler.sub != "status"))
                    {
                        PrintToDeveloperWindow(requestCommand);
                        PrintToDeveloperWindow(requestCommandReply);
                    }

                    // Splitting on spaces and line breaks, with empty entries removed, turns
                    // "reply active out1 filter1 enable true\r\n" into six tokens.
                    string[] replyTokenSet = requestCommandReply.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    //Validity checker.
                    if (replyTokenSet.Count() >= 5 &&
                        replyTokenSet[0] == "reply" &&
                        replyTokenSet[1] == cmdHandler.section &&
                        replyTokenSet[2] == cmdHandler.group &&
                        replyTokenSet[3] == cmdHandler.param)
                    {
                        // The reply must echo the request: token 0 is "reply", followed by
                        // section, group and param, then sub at index 4 and ssub at index 5 when
                        // given. A reply for any other parameter is ignored, and the method
                        // returns false.
                        if (cmdHandler.sub == null || //Sub command is optional to class, thus could be "null".
                            (replyTokenSet.Count() >= 6 &&
                            replyTokenSet[4] == cmdHandler.sub))
                        {
                            if (cmdHandler.ssub == null || //Sub-Sub command is optional to class, thus could be "null".
                                (replyTokenSet.Count() >= 7 &&
                                replyTokenSet[5] == cmdHandler.ssub))
                            {
                                // Only the last token is used as the value. A reply that carries
                                // several words after the echoed ones delivers just the final
                                // word.
                                int valueTokenIndex = replyTokenSet.Count() - 1; //Value is expected to be last token of the set.

                                //Indexed data extraction.
                                Regex re = new Regex(@"\d+");  // matches a number with 1 or more digits                    
                                // The regex takes the first run of digits and subtracts one. For
                                // example, section "preset3" gives sectionX 2, and "active" leaves
                                // 0.
                                Match m = re.Match(cmdHandler.section);
                                if (m.Success) {
                                    sectionX = Int32.Parse(m.Value) - 1;
                                }

                                // For a group with two numbers, the second run is searched after
                                // the first match. "mixout2in4" gives groupX 1 and groupY 3, while
                                // "out2" gives groupX 1 and groupY 0.
                                m = re.Match(cmdHandler.group);
                                if (m.Success) {
                                    groupX = Int32.Parse(m.Value) - 1;

                                    //Secondary tertiary group value.
                                    string groupYString = cmdHandler.group.Substring(m.Index + m.Length);
                                    m = re.Match(groupYString);
                                    if (m.Success) {
                                        groupY = Int32.Parse(m.Value) - 1;
                                    }
                                }

                                // param "filter1" gives paramX 0, and "compressor" has no digits,
                                // which also leaves 0.
                                m = re.Match(cmdHandler.param);
                                if (m.Success) {
                                    paramX = Int32.Parse(m.Value) - 1;
                                }
                                
                                if (replyTokenSet[valueTokenIndex] != null)
                                {
                                    // A value containing "error:" is stored in LastOperationError
                                    // instead of reaching the callback, and status stays false.
                                    if (replyTokenSet[valueTokenIndex].Contains("error:") == false)
                                    {
                                        status = cmdHandler.valueHandler(sectionX, groupX, groupY, paramX, replyTokenSet[valueTokenIndex]);
                                    }
                                    else
                                    {
                                        LastOperationError = replyTokenSet[valueTokenIndex];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The callback is the only step that sets status, and it runs last, so any
                // exception leaves the result false. The message goes only to the console.
                Console.WriteLine(e.Message);
            }

            return status;
        }



        /// <summary>
        /// Sends one set command with the value as its last word. It succeeds only when the reply
        /// echoes the same section, group, param, sub and ssub and its last token equals
        /// cmdHandler.value exactly. A device "error:" token is stored in LastOperationError, and a
        /// closed port triggers the failure handler. Unlike ProcessCommand_get, there is no
        /// try/catch here, so exceptions from sending reach the caller.
        /// </summary>
        private bool ProcessCommand_set(CommandHandler cmdHandler)
        {
            bool status = false;
            int valueTokenIndex;

            string expectedValue = string.Empty;

            LastOperationError = "";

            // As with gets, a missing or closed port returns false before any text is built or
            // sent.
            if ((CMD_ComPort == null) || CMD_ComPort.IsOpen == false)
            {
                MainWindow_ComPortFailHandler();
                return false;
            }

            string setCommand = "set " + cmdHandler.section + " "
                + cmdHandler.group + " "
                + cmdHandler.param;

            if (cmdHandler.sub != null && cmdHandler.sub != string.Empty)
            {
                setCommand = setCommand + " " + cmdHandler.sub;
            }

            if (cmdHandler.ssub != null && cmdHandler.ssub != string.Empty)
            {
                setCommand = setCommand + " " + cmdHandler.ssub;
            }

            // For example, section preset1, group out2, param mute and value "false" produce "set
            // preset1 out2 mute false".
            setCommand = setCommand + " " + cmdHandler.value;

            expectedValue = cmdHandler.value;

            string setCommandReply = MainWindow_SendCommand(setCommand);

            if (setCommandReply.Length > 0)
            {
                // Only param "status" suppresses logging here, so every set from SavePresetRepo is
                // echoed along with its reply.
                if (cmdHandler.param != "status") //Avoid status messages spam.
                {
                    PrintToDeveloperWindow(setCommand);
                    PrintToDeveloperWindow(setCommandReply);
                }

                string[] replyTokenSet = setCommandReply.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                //Validity checker.
                if (replyTokenSet.Count() >= 5 &&
                    replyTokenSet[0] == "reply" &&
                    replyTokenSet[1] == cmdHandler.section &&
                    replyTokenSet[2] == cmdHandler.group &&
                    replyTokenSet[3] == cmdHandler.param)
                {
                    // The echo rules match those of ProcessCommand_get: sub at index 4 and ssub at
                    // index 5, each required only when it was given.
                    if (cmdHandler.sub == null ||
                        (replyTokenSet.Count() >= 6 &&
                        replyTokenSet[4] == cmdHandler.sub))
                    {
                        if (cmdHandler.ssub == null ||
                            (replyTokenSet.Count() >= 7 &&
                            replyTokenSet[5] == cmdHandler.ssub))
                        {
                            // The device is expected to repeat the stored value as the reply's
                            // final token, which is what makes the comparison below a
                            // confirmation.
                            valueTokenIndex = replyTokenSet.Count() - 1; //Value is expected to be last token of the set.

                            if (replyTokenSet[valueTokenIndex] != null)
                            {
                                if (replyTokenSet[valueTokenIndex].Contains("error:") == false) // Value refelection does not match when command is incorrect.
                                {
                                    // The comparison is textual and case sensitive. A reply of
                                    // "True" for a sent "true", or "1.0" for a sent "1", counts as
                                    // a failure.
                                    if (replyTokenSet[valueTokenIndex] == expectedValue)
                                    {
                                        status = true;
                                    }
                                }
                                else
                                {
                                    LastOperationError = replyTokenSet[valueTokenIndex];
                                }
                            }
                        }
                    }
                }
            }

            return status;
        }



        /// <summary>
        /// The version and config setters share the ValueHandler signature but ignore the index
        /// arguments and store the value text.
        /// </summary>
        private bool RepoSet_device_version_serial(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ActiveRepo.device_version.serial = value;
            return true;
        }

        public string RepoGet_device_version_serial()
        {
            return ActiveRepo.device_version.serial;
        }



        private bool RepoSet_device_version_hardware(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ActiveRepo.device_version.hardware = value;
            return true;
        }

        public string RepoGet_device_version_hardware()
        {
            return ActiveRepo.device_version.hardware;
        }



        private bool RepoSet_device_version_amp(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ActiveRepo.device_version.amp = value;
            return true;
        }

        public string RepoGet_device_version_amp()
        {
            return ActiveRepo.device_version.amp;
        }



        /// <summary>
        /// Accepts only a non-empty, comma-separated list with exactly MAX_NUM_PCBREV parts, copied
        /// in order into pcbrev. Any other part count returns false without touching pcbrev.
        /// Exceptions are swallowed and also give false.
        /// </summary>
        private bool RepoSet_device_version_pcbrev(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int i = 0;
                    List<string> pcbrev_split = value.Split(',').ToList<string>();

                    if (pcbrev_split.Count == MAX_NUM_PCBREV)
                    {
                        foreach (string component in pcbrev_split)
                        {
                            ActiveRepo.device_version.pcbrev[i] = component;
                            i++;
                        }
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// The enum value is cast straight to an array index, so its members must follow the order
        /// of the comma-separated parts stored by RepoSet_device_version_pcbrev.
        /// </summary>
        public string RepoGet_device_version_pcbrev(PcbRevisionIndex pcbRevisionIndex)
        {
            return ActiveRepo.device_version.pcbrev[(int)pcbRevisionIndex];
        }



        /// <summary>
        /// An empty or null value is rejected and leaves the stored mcu text unchanged.
        /// </summary>
        private bool RepoSet_device_version_mcu(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    ActiveRepo.device_version.mcu = value;
                    return true;
                }
            }
            catch { }
            return false;
        }

        public string RepoGet_device_version_mcu()
        {
            return ActiveRepo.device_version.mcu;
        }



        private bool RepoSet_device_version_app(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Commas become points, so "1,2,3" is stored as "1.2.3".
            if (value.Contains(",")) { value = value.Replace(",", "."); } //Force point sign only.
            ActiveRepo.device_version.app = value;
            return true;
        }

        public string RepoGet_device_version_app()
        {
            return ActiveRepo.device_version.app;
        }



        private bool RepoSet_device_version_boot(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // This uses the same comma-to-point rewrite as the app version before storing.
            if (value.Contains(",")) { value = value.Replace(",",".");} //Force point sign only.
            ActiveRepo.device_version.boot = value;
            return true;
        }

        public string RepoGet_device_version_boot()
        {
            return ActiveRepo.device_version.boot;
        }



        private bool RepoSet_device_version_dsp(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // This uses the same comma-to-point rewrite for the dsp version text.
            if (value.Contains(",")) { value = value.Replace(",", "."); } //Force point sign only.
            ActiveRepo.device_version.dsp = value;
            return true;
        }

        public string RepoGet_device_version_dsp()
        {
            return ActiveRepo.device_version.dsp;
        }



        private bool RepoSet_device_version_json(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // This uses the same comma-to-point rewrite for the json version text.
            if (value.Contains(",")) { value = value.Replace(",", "."); } //Force point sign only.
            ActiveRepo.device_version.json = value;
            return true;
        }

        public string RepoGet_device_version_json()
        {
            return ActiveRepo.device_version.json;
        }



        /// <summary>
        /// Names longer than MAX_LENGTH_NAME_STRING are rejected; the method returns false and
        /// keeps the previous name.
        /// </summary>
        private bool RepoSet_device_config_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Length <= MAX_LENGTH_NAME_STRING)
            {
                ActiveRepo.device_config.name = value;
                return true;
            }
            return false;
        }

        public string RepoGet_device_config_name()
        {
            return ActiveRepo.device_config.name;
        }

        /// <summary>
        /// Writes the device name and mirrors it into ActiveRepo. In offline mode, no command is
        /// sent and the name is stored directly. Online, it is stored only when ProcessCommand_set
        /// sees the device echo the same name. There is no length check here, unlike in
        /// RepoSet_device_config_name.
        /// </summary>
        public bool RepoSave_device_config_name(string name)
        {
            bool status = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler cmdHandler = new CommandHandler();

                cmdHandler.operation = "set";
                cmdHandler.section = "device";
                cmdHandler.group = "config";
                cmdHandler.param = "name";
                cmdHandler.value = name;

                //Dependant on value correctness.
                status = ProcessCommand_set(cmdHandler);
            }

            // The local copy is updated only after success, so a rejected name leaves ActiveRepo
            // and the device in agreement.
            if (status)
            {
                //Apply changes to active repo.
                ActiveRepo.device_config.name = name;
            }
            
            return status;
        }



        private bool RepoSet_device_config_numinput(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Non-numeric text fails TryParse and returns false. A parsed count above
            // MAX_NUM_INPUT is also refused, leaving numinput as it was.
            if (Int32.TryParse(value, out int num))
            {
                //Durable on 5 inputs at most.
                if (num <= MAX_NUM_INPUT)
                {
                    ActiveRepo.device_config.numinput = num;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// SavePresetRepo reads this same field to decide which input channels it writes.
        /// </summary>
        public int RepoGet_device_config_numinput()
        {
            return ActiveRepo.device_config.numinput;
        }
    }
}
