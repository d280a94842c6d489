/*
 * Keeps the program's cached state of each DSP output channel (external mute, volume, per-filter
 * settings, compressor settings) and of the output status readings in step with the device. Three
 * kinds of method share this state: RepoSet_ handlers take a text value and write it into
 * ActiveRepo, into PresetRepo[sectionX] or into StatusRepo; RepoGet_ methods read ActiveRepo;
 * RepoSave_ methods send a "set" command through ProcessCommand_set unless OfflineModeFlag is set,
 * and change ActiveRepo only when that send succeeds. The RepoSet_ handlers share one
 * five-argument signature, in which groupX is the output index, paramX the filter index and
 * sectionX the preset index. groupY is not read by any method here. Handlers named "out" without
 * an X take one entry per output and require exactly MAX_NUM_OUTPUT entries.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Timers;
using System.Windows;
using System.Windows.Resources;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Windows.Threading;
using System.Runtime.CompilerServices;

namespace DalviVia
{
    /// <summary>
    /// Window for BRANELOR
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        //####################################################################
        //! \name       Data Access Functions
        //! 
        //####################################################################
        private bool RepoSet_presetX_outX_extmute(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            // Only the exact lowercase string "true" sets the flag; "True", "1", an empty string
            // or null all store false. PresetRepo[sectionX] picks the preset and groupX the
            // output, and neither index is checked, so a bad index throws to the caller.
            PresetRepo[sectionX].output_out[groupX].extmute = (value == "true");
            // Reports success whatever text arrived, since every string maps to one of the two
            // states.
            return true;
        }

        //! \brief Returns actual DSP object Extmute state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        public bool RepoGet_active_outX_extmute(int outputIndex)
        {

            // Reads the cached copy only and asks nothing of the device, so the result is whatever
            // the last successful RepoSave_ call or incoming RepoSet_ handler stored.
            return (ActiveRepo.output_out[outputIndex].extmute);

        } // RepoGet_active_outX_extmute

        //! \brief Sets and save actual DSP object Extmute state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param mute = True/False
        public bool RepoSave_active_outX_extmute(int outputIndex, bool mute)
        {

            // Starts as true so that in offline mode, where no command is built, the cache is
            // still updated and the call reports success.
            var flagSuccess = true;

            // When online, the device is told first and the cache follows only on success, so the
            // cache does not show a state the device refused.
            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                // The command addresses the active section, and outputs are numbered from one
                // there: outputIndex 0 goes out as group "out1" and outputIndex 3 as "out4".
                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "extmute";
                // bool.ToString gives "True" or "False", and lowering it yields "true" or "false",
                // the same spelling the RepoSet_ handlers test for, so a value echoed back maps to
                // the same state.
                Command.value = mute.ToString().ToLower();

                // The result of ProcessCommand_set alone decides both whether the cache changes
                // and what the caller gets back.
                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                // Skipped on failure, so the cache keeps the previous mute state and
                // RepoGet_active_outX_extmute goes on reporting it.
                ActiveRepo.output_out[outputIndex].extmute = mute;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_extmute

        //####################################################################
        //! \name       Data Access Functions
        //! 
        //####################################################################

        //! \brief: Returns true for OK.
        private bool RepoSet_active_out_vol(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Any exception in this block, for example from indexing output_out, is caught and
            // turned into a false result; outputs written before the exception keep their new
            // volumes.
            try
            {
                // A null or empty value returns false at once and leaves every output unchanged.
                if (string.IsNullOrEmpty(value) == false)
                {
                    float RequestedRestoreValue;
                    var OutputIndex = 0;
                    // The value holds one volume per output in output order, e.g. "-10,-12.5,0,-6"
                    // gives -10 to output 0, -12.5 to output 1, and so on.
                    var ValueElements = value.Split(new char[] { ',' }).ToList();
                    // A list of any other length is refused whole and nothing changes. A trailing
                    // comma adds an empty entry that counts toward the length, so "1,2,3," splits
                    // into four entries, the last being empty.
                    if (ValueElements.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (var field in ValueElements)
                        {
                            // float.TryParse uses the current culture and allows surrounding
                            // spaces, so " -6.5" parses; an entry that fails leaves that output's
                            // volume as it was.
                            if (float.TryParse(field, out RequestedRestoreValue) == true)
                            {
                                // Clamps into the range MIN_VOLUME_LEVEL_DB to
                                // MAX_VOLUME_LEVEL_DB: a reading below the floor is stored as the
                                // floor and one above the ceiling as the ceiling, so this path
                                // never caches an out-of-range volume.
                                if (RequestedRestoreValue < MIN_VOLUME_LEVEL_DB)
                                {
                                    RequestedRestoreValue = MIN_VOLUME_LEVEL_DB;
                                }
                                if (RequestedRestoreValue > MAX_VOLUME_LEVEL_DB)
                                {
                                    RequestedRestoreValue = MAX_VOLUME_LEVEL_DB;
                                }

                                ActiveRepo.output_out[OutputIndex].vol = RequestedRestoreValue;
                            }
                            // Advances for every entry, parsed or not, so entry n always lands on
                            // output n.
                            OutputIndex++;
                        }
                        // Returns true for a list of four, even when some entries were skipped.
                        return (true);
                    }
                }
            }
            catch { }

            // Reached for a null or empty value, a list of the wrong length, or a caught
            // exception.
            return (false);

        } // RepoSet_active_out_vol

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_vol(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedRestoreValue;
            // groupX picks the output; a value that fails float.TryParse returns false and leaves
            // the cached volume unchanged.
            var flagSuccess = float.TryParse(value, out RequestedRestoreValue);
            if (flagSuccess == true)
            {
                // Same clamp as the list form, so one reading stores the same number whether it
                // arrives alone or in a list.
                if (RequestedRestoreValue < MIN_VOLUME_LEVEL_DB)
                {
                    RequestedRestoreValue = MIN_VOLUME_LEVEL_DB;
                }
                if (RequestedRestoreValue > MAX_VOLUME_LEVEL_DB)
                {
                    RequestedRestoreValue = MAX_VOLUME_LEVEL_DB;
                }

                // There is no try block in this method, so a groupX outside output_out throws to
                // the caller instead of returning false.
                ActiveRepo.output_out[groupX].vol = RequestedRestoreValue;

            }

            return (flagSuccess);

        } // RepoSet_active_outX_vol

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_vol(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedRestoreValue;
            // Same parse and clamp as the active form, but the result goes into the preset chosen
            // by sectionX, and no command is sent to the device.
            var flagSuccess = float.TryParse(value, out RequestedRestoreValue);
            if (flagSuccess == true)
            {
                if (RequestedRestoreValue < MIN_VOLUME_LEVEL_DB)
                {
                    RequestedRestoreValue = MIN_VOLUME_LEVEL_DB;
                }
                if (RequestedRestoreValue > MAX_VOLUME_LEVEL_DB)
                {
                    RequestedRestoreValue = MAX_VOLUME_LEVEL_DB;
                }

                // sectionX and groupX are not range-checked here; an index outside the preset
                // array or its output_out array throws to the caller.
                PresetRepo[sectionX].output_out[groupX].vol = RequestedRestoreValue;

            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_vol

        //! \brief Returns actual DSP object Vol state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        public float RepoGet_active_outX_vol(int outputIndex)
        {

            // Cached value only; after RepoSave_active_outX_vol this is the clamped volume, not
            // necessarily the number the caller passed in.
            return (ActiveRepo.output_out[outputIndex].vol);

        } // RepoGet_active_outX_vol

        //! \brief Sets and save actual DSP object Vol state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        public bool RepoSave_active_outX_vol(int outputIndex, float vol)
        {
            // Clamping comes before the command is built, so the device and the cache both get the
            // clamped volume; no other RepoSave_ method in this file limits its value.
            if (vol < MIN_VOLUME_LEVEL_DB)
            {
                vol = MIN_VOLUME_LEVEL_DB;
            }

            if (vol > MAX_VOLUME_LEVEL_DB)
            {
                vol = MAX_VOLUME_LEVEL_DB;
            }

            // Stays true in offline mode, so the clamped volume is cached without contacting the
            // device.
            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "vol";
                // Sent with one decimal, so -12.34 goes out as "-12.3" while the cache stores the
                // unrounded -12.34; the decimal mark follows the current culture.
                Command.value = vol.ToString("0.0");

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                // The clamped but unrounded value is stored, so RepoGet_active_outX_vol can return
                // a finer value than the device was sent.
                ActiveRepo.output_out[outputIndex].vol = vol;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_vol

        //! \brief: Returns true for OK.
        private bool RepoSet_active_out_status_levelo(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Any exception while matching or writing is caught and gives false; outputs already
            // written keep their readings.
            try
            {
                // A null or empty reading returns false and leaves every StatusRepo entry as it
                // was.
                if (string.IsNullOrEmpty(value) == false)
                {
                    int RequestedRestoreValue;
                    var OutputIndex = 0;
                    // Extracts signed numbers with an optional fraction and ignores whatever lies
                    // between them, so "[-20.4, -18, -60, -60]" and "-20.4 -18 -60 -60" both give
                    // four matches.
                    string pattern = @"[+-]?\d+(\.\d+)?";

                    var matches = Regex.Matches(value, pattern);

                    // The number of matches, not of separators, must equal MAX_NUM_OUTPUT; any
                    // other count stores nothing and returns false.
                    if (matches.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (Match thefield in matches)
                        {
                            var field = thefield.ToString();
                            // A fractional reading such as "-3.5" counts by its whole dB, -3.
                            if (int.TryParse(field.Split('.')[0], out RequestedRestoreValue) == true)
                            {
                                // Readings are whole dB values clamped into the range
                                // MIN_SIGNAL_LEVEL_DB to MAX_SIGNAL_LEVEL_DB.
                                if (RequestedRestoreValue < MIN_SIGNAL_LEVEL_DB)
                                {
                                    RequestedRestoreValue = MIN_SIGNAL_LEVEL_DB;
                                }
                                if (RequestedRestoreValue > MAX_SIGNAL_LEVEL_DB)
                                {
                                    RequestedRestoreValue = MAX_SIGNAL_LEVEL_DB;
                                }
                                // Writes to StatusRepo, which holds readings, not settings;
                                // ActiveRepo is untouched and nothing goes back to the device.
                                StatusRepo.output_outX_status[OutputIndex].levelo = RequestedRestoreValue;
                                // Advances only when a match parses, unlike the volume list; a
                                // match too large for an int, such as eleven digits, is skipped,
                                // and each later reading then lands one output earlier.
                                OutputIndex++;
                            }
                        }
                        // Returns true once the count matched, even if some matches were skipped.
                        return (true);
                    }
                }
            }
            catch { }

            // Reached for a null or empty reading, a wrong match count, or a caught exception.
            return (false);

        } // RepoSet_active_out_status_levelo

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_filterX_type(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            // Stores the string exactly as received, with its case and even a null, and reports
            // success in every case; groupX picks the output and paramX the filter.
            ActiveRepo.output_out[groupX].filter[paramX].type = value;
            return (true);

        } // RepoSet_active_outX_filterX_type

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_filterX_type(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            // Same as the active form, but writes into the preset chosen by sectionX; an index out
            // of range throws to the caller.
            PresetRepo[sectionX].output_out[groupX].filter[paramX].type = value;
            return (true);

        } // RepoSet_presetX_outX_filterX_type

        //! \brief Returns actual DSP object Type state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index
        public string RepoGet_active_outX_filterX_type(int outputIndex, int filterIndex)
        {

            // Returns the cached text with the casing it was stored in, which after
            // RepoSave_active_outX_filterX_type is the caller's casing, not the lowercase form
            // sent.
            return (ActiveRepo.output_out[outputIndex].filter[filterIndex].type);

        } // RepoGet_active_outX_filterX_type

        //! \brief Sets and save actual DSP object Type state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index.
        //! \param type = type.
        public bool RepoSave_active_outX_filterX_type(int outputIndex, int filterIndex, string type)
        {

            // Stays true offline, so the type is cached without a command.
            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                // Filters are numbered from one in the command: filterIndex 0 goes out as
                // "filter1", and sub names the field inside that filter.
                Command.param = "filter" + (filterIndex + 1);
                Command.sub = "type";
                // The device gets the lowercased type while the cache keeps the caller's text, so
                // "Peak" is sent as "peak" but read back as "Peak". A null type throws here before
                // any command is sent.
                Command.value = type.ToLower();

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                // Changed only after a successful send or in offline mode; on failure the previous
                // type stays cached.
                ActiveRepo.output_out[outputIndex].filter[filterIndex].type = type;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_filterX_type

        //! \brief: Returns true for OK.
        private bool RepoSet_active_out_filterX_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Exceptions, for example from indexing output_out or filter, are caught and give
            // false; outputs already set keep their new state.
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    var OutputIndex = 0;
                    // paramX chooses one filter, and the list sets that same filter on every
                    // output: with paramX 1, "true,false,true,true" enables filter 1 on outputs 0,
                    // 2 and 3 and disables it on output 1.
                    var ValueElements = value.Split(new char[] { ',' }).ToList();
                    if (ValueElements.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (var field in ValueElements)
                        {
                            // Only the exact "true" enables; "True", " true", an empty entry or
                            // anything else disables, so no entry is ever skipped.
                            ActiveRepo.output_out[OutputIndex].filter[paramX].enable = (field == "true");
                            OutputIndex++;
                        }
                        // Success means only that the list had the right length.
                        return (true);
                    }
                }
            }
            catch { }

            return (false);

        } // RepoSet_active_out_filterX_enable

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_filterX_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Single-output form of the same rule: groupX picks the output, paramX the filter, and
            // any value but "true" disables.
            ActiveRepo.output_out[groupX].filter[paramX].enable = (value == "true");
            return (true);

        } // RepoSet_active_outX_filterX_enable

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_filterX_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Preset copy of the rule above; sectionX picks the preset, and the device is not
            // contacted.
            PresetRepo[sectionX].output_out[groupX].filter[paramX].enable = (value == "true");
            return (true);

        } // RepoSet_presetX_outX_filterX_enable

        //! \brief Returns actual DSP object Enable state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index
        public bool RepoGet_active_outX_filterX_enable(int outputIndex, int filterIndex)
        {

            // Cached state only; it changes through the RepoSet_ handlers or a successful
            // RepoSave_active_outX_filterX_enable.
            return (ActiveRepo.output_out[outputIndex].filter[filterIndex].enable);

        } // RepoGet_active_outX_filterX_enable

        //! \brief Sets and save actual DSP object Enable state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index.
        //! \param flag = True/False.
        public bool RepoSave_active_outX_filterX_enable(int outputIndex, int filterIndex, bool flag)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                // Same one-based numbering as the other filter commands: output 2, filter 0 is
                // addressed as "out3", "filter1".
                Command.param = "filter" + (filterIndex + 1);
                Command.sub = "enable";
                // Lowercased so the text sent is "true" or "false", the spelling the RepoSet_
                // handlers accept as on and off.
                Command.value = flag.ToString().ToLower();

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                // Left unchanged when the send fails, so the getter keeps showing the last
                // accepted state.
                ActiveRepo.output_out[outputIndex].filter[filterIndex].enable = flag;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_filterX_enable

        //! \brief: Returns true for OK.
        private bool RepoSet_active_out_filterX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Exceptions while writing are caught and give false; outputs already written keep
            // their new frequency.
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int RequestedRestoreValue;
                    var OutputIndex = 0;
                    // Frequencies must be whole numbers, one per output, e.g. "80,80,120,120"; an
                    // entry such as "80.5" does not parse as an int.
                    var ValueElements = value.Split(new char[] { ',' }).ToList();
                    if (ValueElements.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (var field in ValueElements)
                        {
                            if (int.TryParse(field, out RequestedRestoreValue) == true)
                            {
                                ActiveRepo.output_out[OutputIndex].filter[paramX].freq = RequestedRestoreValue;
                            }
                            // An entry that does not parse leaves that output unchanged, and the
                            // next entry still goes to the next output.
                            OutputIndex++;
                        }
                        // Returns true once the length matched, whether or not every entry parsed.
                        return (true);
                    }
                }
            }
            catch { }

            return (false);

        } // RepoSet_active_out_filterX_freq

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_filterX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedRestoreValue;
            // Frequency gets no range check, unlike volume; any int that parses is stored,
            // including 0 or a negative number.
            var flagSuccess = int.TryParse(value, out RequestedRestoreValue);
            if (flagSuccess == true)
            {
                // groupX picks the output and paramX the filter; without a try block, a bad index
                // throws to the caller.
                ActiveRepo.output_out[groupX].filter[paramX].freq = RequestedRestoreValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_filterX_freq

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_filterX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedRestoreValue;
            // Same parse as the active form, written into the preset chosen by sectionX without
            // contacting the device.
            var flagSuccess = int.TryParse(value, out RequestedRestoreValue);
            if (flagSuccess == true)
            {
                PresetRepo[sectionX].output_out[groupX].filter[paramX].freq = RequestedRestoreValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_filterX_freq

        //! \brief Returns actual DSP object Freq state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index
        public int RepoGet_active_outX_filterX_freq(int outputIndex, int filterIndex)
        {

            // Returns the cached int, which matches the value last sent, because frequency is sent
            // without rounding.
            return (ActiveRepo.output_out[outputIndex].filter[filterIndex].freq);

        } // RepoGet_active_outX_filterX_freq

        //! \brief Sets and save actual DSP object Freq state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index.
        //! \param freq = Frequency
        public bool RepoSave_active_outX_filterX_freq(int outputIndex, int filterIndex, int freq)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "filter" + (filterIndex + 1);
                Command.sub = "freq";
                // Sent as plain digits, and the cache receives the same int, so the sent and
                // cached values match exactly.
                Command.value = freq.ToString();

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                ActiveRepo.output_out[outputIndex].filter[filterIndex].freq = freq;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_filterX_freq

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_filterX_gain(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedRestoreValue;
            // Gain is parsed as a float and stored without a range check, unlike volume.
            var flagSuccess = float.TryParse(value, out RequestedRestoreValue);
            if (flagSuccess == true)
            {
                // A value that does not parse returns false and leaves the cached gain unchanged.
                ActiveRepo.output_out[groupX].filter[paramX].gain = RequestedRestoreValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_filterX_gain

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_filterX_gain(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedRestoreValue;
            // Preset form; sectionX picks the preset, and a bad index throws to the caller.
            var flagSuccess = float.TryParse(value, out RequestedRestoreValue);
            if (flagSuccess == true)
            {
                PresetRepo[sectionX].output_out[groupX].filter[paramX].gain = RequestedRestoreValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_filterX_gain

        //! \brief Returns actual DSP object Gain state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index
        public float RepoGet_active_outX_filterX_gain(int outputIndex, int filterIndex)
        {

            // Cached gain, which can be finer than the one-decimal value last sent to the device.
            return (ActiveRepo.output_out[outputIndex].filter[filterIndex].gain);

        } // RepoGet_active_outX_filterX_gain

        //! \brief Sets and save actual DSP object Gain state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index.
        //! \param gain = Gain.
        public bool RepoSave_active_outX_filterX_gain(int outputIndex, int filterIndex, float gain)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "filter" + (filterIndex + 1);
                Command.sub = "gain";
                // Sent with one decimal, so 3.24 goes out as "3.2" while the cache keeps 3.24.
                Command.value = gain.ToString("0.0");

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                // Stores the caller's full value, not the rounded text that was sent.
                ActiveRepo.output_out[outputIndex].filter[filterIndex].gain = gain;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_filterX_gain

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_filterX_q(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedRestoreValue;
            // Q is parsed as a float and stored as given, with no range check.
            var flagSuccess = float.TryParse(value, out RequestedRestoreValue);
            if (flagSuccess == true)
            {
                ActiveRepo.output_out[groupX].filter[paramX].q = RequestedRestoreValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_filterX_q

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_filterX_q(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedRestoreValue;
            var flagSuccess = float.TryParse(value, out RequestedRestoreValue);
            if (flagSuccess == true)
            {
                // Preset form of the Q handler; nothing is sent to the device.
                PresetRepo[sectionX].output_out[groupX].filter[paramX].q = RequestedRestoreValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_filterX_q

        //! \brief Returns actual DSP object Q state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index
        public float RepoGet_active_outX_filterX_q(int outputIndex, int filterIndex)
        {

            // Cached Q, possibly finer than the two-decimal value last sent.
            return (ActiveRepo.output_out[outputIndex].filter[filterIndex].q);

        } // RepoGet_active_outX_filterX_q

        //! \brief Sets and save actual DSP object Q state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index.
        //! \param q = Q.
        public bool RepoSave_active_outX_filterX_q(int outputIndex, int filterIndex, float q)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "filter" + (filterIndex + 1);
                Command.sub = "q";
                // Q goes out with two decimals, finer than the one decimal used for gain and
                // volume, e.g. 0.707 is sent as "0.71" while the cache keeps 0.707.
                Command.value = q.ToString("0.00");

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                ActiveRepo.output_out[outputIndex].filter[filterIndex].q = q;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_filterX_q

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_filterX_family(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            // Stored exactly as received, like the filter type, and reported as success whatever
            // the text.
            ActiveRepo.output_out[groupX].filter[paramX].family = value;
            return (true);

        } // RepoSet_active_outX_filterX_family

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_filterX_family(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            // Preset form; sectionX picks the preset and the device is not contacted.
            PresetRepo[sectionX].output_out[groupX].filter[paramX].family = value;
            return (true);

        } // RepoSet_presetX_outX_filterX_family

        //! \brief Returns actual DSP object Family state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index
        public string RepoGet_active_outX_filterX_family(int outputIndex, int filterIndex)
        {

            // Returns the family with the casing it was cached in.
            return (ActiveRepo.output_out[outputIndex].filter[filterIndex].family);

        } // RepoGet_active_outX_filterX_family

        //! \brief Sets and save actual DSP object Family state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index.
        //! \param family = family.
        public bool RepoSave_active_outX_filterX_family(int outputIndex, int filterIndex, string family)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "filter" + (filterIndex + 1);
                Command.sub = "family";
                // Lowercased for the device like the filter type, while the cache keeps the
                // caller's casing; a null family throws before any command is sent.
                Command.value = family.ToLower();

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                // Cached only after a successful send or in offline mode.
                ActiveRepo.output_out[outputIndex].filter[filterIndex].family = family;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_filterX_family

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_filterX_slope(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedRestoreValue;
            // Slope must parse as an int; "12.0" or "12dB" fails, returns false and leaves the
            // cached slope unchanged.
            var flagSuccess = int.TryParse(value, out RequestedRestoreValue);
            if (flagSuccess == true)
            {
                ActiveRepo.output_out[groupX].filter[paramX].slope = RequestedRestoreValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_filterX_slope

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_filterX_slope(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedRestoreValue;
            // Same int parse, written into the preset chosen by sectionX.
            var flagSuccess = int.TryParse(value, out RequestedRestoreValue);
            if (flagSuccess == true)
            {
                PresetRepo[sectionX].output_out[groupX].filter[paramX].slope = RequestedRestoreValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_filterX_slope

        //! \brief Returns actual DSP object Slope state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index
        public int RepoGet_active_outX_filterX_slope(int outputIndex, int filterIndex)
        {

            // Cached slope, identical to the last value sent, because slope is sent without
            // rounding.
            return (ActiveRepo.output_out[outputIndex].filter[filterIndex].slope);

        } // RepoGet_active_outX_filterX_slope

        //! \brief Sets and save actual DSP object Slope state.
        //! \param outputIndex = Gain output channel index [0,1,2,3]
        //! \param filterIndex = Filter index.
        //! \param slope = Slope.
        public bool RepoSave_active_outX_filterX_slope(int outputIndex, int filterIndex, int slope)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "filter" + (filterIndex + 1);
                Command.sub = "slope";
                // Sent as plain digits, matching the int cached below.
                Command.value = slope.ToString();

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                // Skipped on a failed send, so the previous slope stays cached.
                ActiveRepo.output_out[outputIndex].filter[filterIndex].slope = slope;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_filterX_slope

        //! \brief: Returns true for OK.
        private bool RepoSet_active_out_compressor_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    var OutputIndex = 0;
                    var ValueElements = value.Split(new char[] { ',' }).ToList();
                    // One entry per output, e.g. "true,true,false,false" turns the compressor on
                    // for outputs 0 and 1 and off for outputs 2 and 3; any other length changes
                    // nothing.
                    if (ValueElements.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (var field in ValueElements)
                        {
                            // Same text rule as the filter enable list: only the exact "true"
                            // enables, and every other entry disables.
                            ActiveRepo.output_out[OutputIndex].compressor.enable = (field == "true");
                            OutputIndex++;
                        }
                        // Success means only that the list had the right length.
                        return (true);
                    }
                }
            }
            catch { }

            return (false);

        } // RepoSet_active_out_compressor_enable

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_compressor_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // groupX picks the output; any value other than "true" turns its compressor off, and
            // the result is reported as success.
            ActiveRepo.output_out[groupX].compressor.enable = (value == "true");
            return (true);

        } // RepoSet_active_outX_compressor_enable

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_compressor_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Preset form; sectionX picks the preset and the device is not contacted.
            PresetRepo[sectionX].output_out[groupX].compressor.enable = (value == "true");
            return (true);

        } // RepoSet_presetX_outX_compressor_enable

        //! \brief Returns actual DSP object Compressor Enable state.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        public bool RepoGet_active_outX_compressor_enable(int outputIndex)
        {

            // Cached state only, changed by the RepoSet_ handlers or a successful
            // RepoSave_active_outX_compressor_enable.
            return (ActiveRepo.output_out[outputIndex].compressor.enable);

        } // RepoGet_active_outX_compressor_enable

        //! \brief Sets and save actual DSP object Compressor Enable state.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        //! \param flag = True/False.
        public bool RepoSave_active_outX_compressor_enable(int outputIndex, bool flag)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "compressor";
                Command.sub = "enable";
                // Lowercased to "true" or "false", the spelling the RepoSet_ handlers accept.
                Command.value = flag.ToString().ToLower();

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                // Left unchanged when the send fails.
                ActiveRepo.output_out[outputIndex].compressor.enable = flag;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_compressor_enable

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_compressor_threshold(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedValue;
            // Threshold, makeup and ratio parse as floats with no range check, while knee, attack,
            // hold and release further on parse as ints, so "5.5" fails for those.
            var flagSuccess = float.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                ActiveRepo.output_out[groupX].compressor.threshold = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_compressor_threshold

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_compressor_threshold(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedValue;
            // Preset form of the threshold handler; nothing is sent to the device.
            var flagSuccess = float.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                PresetRepo[sectionX].output_out[groupX].compressor.threshold = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_compressor_threshold

        //! \brief Returns actual DSP object Compressor threshold value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        public float RepoGet_active_outX_compressor_threshold(int outputIndex)
        {

            // Cached threshold, possibly finer than the one-decimal value sent.
            return (ActiveRepo.output_out[outputIndex].compressor.threshold);

        } // RepoGet_active_outX_compressor_threshold

        //! \brief Sets and save actual DSP object compressor threshold value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        //! \param threshold = threshold.
        public bool RepoSave_active_outX_compressor_threshold(int outputIndex, float threshold)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "compressor";
                Command.sub = "threshold";
                // Sent with one decimal, e.g. -20.26 goes out as "-20.3" while the cache keeps
                // -20.26.
                Command.value = threshold.ToString("0.0");

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                // Stores the caller's full value after a successful send or in offline mode.
                ActiveRepo.output_out[outputIndex].compressor.threshold = threshold;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_compressor_threshold

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_compressor_makeup(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedValue;
            // Makeup is a float stored as parsed; text that does not parse returns false and
            // leaves the cached value.
            var flagSuccess = float.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                ActiveRepo.output_out[groupX].compressor.makeup = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_compressor_makeup

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_compressor_makeup(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedValue;
            // Preset form of the makeup handler.
            var flagSuccess = float.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                PresetRepo[sectionX].output_out[groupX].compressor.makeup = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_compressor_makeup

        //! \brief Returns actual DSP object Compressor makeup value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        public float RepoGet_active_outX_compressor_makeup(int outputIndex)
        {

            // Cached makeup, possibly finer than the one-decimal value sent.
            return (ActiveRepo.output_out[outputIndex].compressor.makeup);

        } // RepoGet_active_outX_compressor_makeup

        //! \brief Sets and save actual DSP object compressor makeup value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        //! \param makeup = makeup.
        public bool RepoSave_active_outX_compressor_makeup(int outputIndex, float makeup)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "compressor";
                Command.sub = "makeup";
                // One decimal on the wire, e.g. 4.04 is sent as "4.0".
                Command.value = makeup.ToString("0.0");

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                ActiveRepo.output_out[outputIndex].compressor.makeup = makeup;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_compressor_makeup

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_compressor_ratio(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedValue;
            // Ratio is a float stored as parsed, with no range check.
            var flagSuccess = float.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                ActiveRepo.output_out[groupX].compressor.ratio = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_compressor_ratio

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_compressor_ratio(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            float RequestedValue;
            // Preset form of the ratio handler; sectionX picks the preset.
            var flagSuccess = float.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                PresetRepo[sectionX].output_out[groupX].compressor.ratio = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_compressor_ratio

        //! \brief Returns actual DSP object Compressor ratio value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        public float RepoGet_active_outX_compressor_ratio(int outputIndex)
        {

            // Cached ratio, possibly finer than the one-decimal value sent.
            return (ActiveRepo.output_out[outputIndex].compressor.ratio);

        } // RepoGet_active_outX_compressor_ratio

        //! \brief Sets and save actual DSP object compressor ratio value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        //! \param ratio = ratio.
        public bool RepoSave_active_outX_compressor_ratio(int outputIndex, float ratio)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "compressor";
                Command.sub = "ratio";
                // One decimal on the wire, so 1.66 is sent as "1.7" while the cache keeps 1.66.
                Command.value = ratio.ToString("0.0");

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                ActiveRepo.output_out[outputIndex].compressor.ratio = ratio;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_compressor_ratio

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_compressor_knee(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedValue;
            // Knee is an int; "3.5" fails to parse, returns false and leaves the cached knee
            // unchanged.
            var flagSuccess = int.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                ActiveRepo.output_out[groupX].compressor.knee = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_compressor_knee

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_compressor_knee(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedValue;
            // Preset form of the knee handler.
            var flagSuccess = int.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                PresetRepo[sectionX].output_out[groupX].compressor.knee = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_compressor_knee

        //! \brief Returns actual DSP object Compressor knee value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        public int RepoGet_active_outX_compressor_knee(int outputIndex)
        {

            // Cached knee, equal to the last value sent because ints are sent unrounded.
            return (ActiveRepo.output_out[outputIndex].compressor.knee);

        } // RepoGet_active_outX_compressor_knee

        //! \brief Sets and save actual DSP object compressor knee value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        //! \param knee = knee.
        public bool RepoSave_active_outX_compressor_knee(int outputIndex, int knee)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "compressor";
                Command.sub = "knee";
                // Sent as plain digits, matching the int cached after success.
                Command.value = knee.ToString();

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                ActiveRepo.output_out[outputIndex].compressor.knee = knee;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_compressor_knee

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_compressor_attack(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedValue;
            // Attack is an int, so "10" parses but "10.0" or "10ms" fails and leaves the cached
            // value.
            var flagSuccess = int.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                ActiveRepo.output_out[groupX].compressor.attack = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_compressor_attack

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_compressor_attack(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedValue;
            // Preset form of the attack handler; nothing is sent.
            var flagSuccess = int.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                PresetRepo[sectionX].output_out[groupX].compressor.attack = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_compressor_attack

        //! \brief Returns actual DSP object Compressor attack value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        public int RepoGet_active_outX_compressor_attack(int outputIndex)
        {

            // Cached attack value, equal to the last one sent.
            return (ActiveRepo.output_out[outputIndex].compressor.attack);

        } // RepoGet_active_outX_compressor_attack

        //! \brief Sets and save actual DSP object compressor attack value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        //! \param attack = attack.
        public bool RepoSave_active_outX_compressor_attack(int outputIndex, int attack)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "compressor";
                Command.sub = "attack";
                // Sent as plain digits; the same int is cached on success.
                Command.value = attack.ToString();

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                ActiveRepo.output_out[outputIndex].compressor.attack = attack;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_compressor_attack

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_compressor_hold(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedValue;
            // Hold is an int parsed without a range check.
            var flagSuccess = int.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                ActiveRepo.output_out[groupX].compressor.hold = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_compressor_hold

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_compressor_hold(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedValue;
            // Preset form of the hold handler.
            var flagSuccess = int.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                PresetRepo[sectionX].output_out[groupX].compressor.hold = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_compressor_hold

        //! \brief Returns actual DSP object Compressor hold value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        public int RepoGet_active_outX_compressor_hold(int outputIndex)
        {

            // Cached hold value.
            return (ActiveRepo.output_out[outputIndex].compressor.hold);

        } // RepoGet_active_outX_compressor_hold

        //! \brief Sets and save actual DSP object compressor hold value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        //! \param hold = hold.
        public bool RepoSave_active_outX_compressor_hold(int outputIndex, int hold)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "compressor";
                Command.sub = "hold";
                // Sent as plain digits; a failed send leaves the cached hold unchanged.
                Command.value = hold.ToString();

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                ActiveRepo.output_out[outputIndex].compressor.hold = hold;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_compressor_hold

        //! \brief: Returns true for OK.
        private bool RepoSet_active_outX_compressor_release(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedValue;
            // Release is an int parsed without a range check.
            var flagSuccess = int.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                ActiveRepo.output_out[groupX].compressor.release = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_active_outX_compressor_release

        //! \brief: Returns true for OK.
        private bool RepoSet_presetX_outX_compressor_release(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            int RequestedValue;
            // Preset form of the release handler; sectionX picks the preset.
            var flagSuccess = int.TryParse(value, out RequestedValue);
            if (flagSuccess == true)
            {
                PresetRepo[sectionX].output_out[groupX].compressor.release = RequestedValue;
            }

            return (flagSuccess);

        } // RepoSet_presetX_outX_compressor_release

        //! \brief Returns actual DSP object Compressor release value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        public int RepoGet_active_outX_compressor_release(int outputIndex)
        {

            // Cached release value.
            return (ActiveRepo.output_out[outputIndex].compressor.release);

        } // RepoGet_active_outX_compressor_release

        //! \brief Sets and save actual DSP object compressor release value.
        //! \param outputIndex = Compressor output channel index [0,1,2,3]
        //! \param release = release.
        public bool RepoSave_active_outX_compressor_release(int outputIndex, int release)
        {

            var flagSuccess = true;

            if (OfflineModeFlag == false)
            {
                CommandHandler Command = new CommandHandler();

                Command.operation = "set";
                Command.section = "active";
                Command.group = "out" + (outputIndex + 1);
                Command.param = "compressor";
                Command.sub = "release";
                // Sent as plain digits, matching the int cached on success.
                Command.value = release.ToString();

                flagSuccess = ProcessCommand_set(Command);
            }

            if (flagSuccess == true)
            {
                // Stored only after a successful send or in offline mode.
                ActiveRepo.output_out[outputIndex].compressor.release = release;
            }

            return (flagSuccess);

        } // RepoSave_active_outX_compressor_release

        //! \brief: Returns true for OK.
        private bool RepoSet_active_out_compressor_status_leveli(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Works like the output level reading handler, but fills the leveli field of each
            // output's compressor status entry; exceptions are caught and give false.
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int RequestedRestoreValue;
                    var OutputIndex = 0;
                    // Numbers are pulled out whatever separates them, so brackets, commas or
                    // spaces between readings make no difference.
                    string pattern = @"[+-]?\d+(\.\d+)?";

                    var matches = Regex.Matches(value, pattern);

                    // Exactly MAX_NUM_OUTPUT numbers must be found, or nothing is stored.
                    if (matches.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (Match thefield in matches)
                        {
                            var field = thefield.ToString();
                            // Keeps only the whole part before the point: "-3.9" becomes -3 and
                            // "-0.4" becomes 0, because "-0" parses as zero.
                            if (int.TryParse(field.Split('.')[0], out RequestedRestoreValue) == true)
                            {
                                if (RequestedRestoreValue < MIN_SIGNAL_LEVEL_DB)
                                {
                                    RequestedRestoreValue = MIN_SIGNAL_LEVEL_DB;
                                }
                                if (RequestedRestoreValue > MAX_SIGNAL_LEVEL_DB)
                                {
                                    RequestedRestoreValue = MAX_SIGNAL_LEVEL_DB;
                                }
                                // Clamped into the range MIN_SIGNAL_LEVEL_DB to
                                // MAX_SIGNAL_LEVEL_DB before it reaches StatusRepo; ActiveRepo is
                                // not touched.
                                StatusRepo.output_outX_compressor_status[OutputIndex].leveli = RequestedRestoreValue;
                                // Advances only on a parsed match, so a skipped match shifts each
                                // later reading to the output before it.
                                OutputIndex++;
                            }
                        }
                        // True once the count matched, even if a match was skipped.
                        return (true);
                    }
                }
            }
            catch { }

            // Reached for a null or empty reading, a wrong count, or a caught exception.
            return (false);

        } // RepoSet_active_out_compressor_status_leveli

        //! \brief: Returns true for OK.
        private bool RepoSet_active_out_compressor_status_levelo(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same flow as the leveli handler, but it fills the levelo field of each compressor
            // status entry.
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int RequestedRestoreValue;
                    var OutputIndex = 0;
                    // Signed numbers with an optional fraction are matched, e.g.
                    // "+2.0,-15.7,-60,-60" gives four.
                    string pattern = @"[+-]?\d+(\.\d+)?";

                    var matches = Regex.Matches(value, pattern);

                    // A wrong number of matches stores nothing and returns false.
                    if (matches.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (Match thefield in matches)
                        {
                            var field = thefield.ToString();
                            // Fractions are dropped by cutting at the point, so "+2.9" becomes 2.
                            if (int.TryParse(field.Split('.')[0], out RequestedRestoreValue) == true)
                            {
                                if (RequestedRestoreValue < MIN_SIGNAL_LEVEL_DB)
                                {
                                    RequestedRestoreValue = MIN_SIGNAL_LEVEL_DB;
                                }
                                if (RequestedRestoreValue > MAX_SIGNAL_LEVEL_DB)
                                {
                                    RequestedRestoreValue = MAX_SIGNAL_LEVEL_DB;
                                }
                                // Clamped like the other level readings before it is stored.
                                StatusRepo.output_outX_compressor_status[OutputIndex].levelo = RequestedRestoreValue;
                                OutputIndex++;
                            }
                        }
                        // Success means the count matched, not that every match parsed.
                        return (true);
                    }
                }
            }
            catch { }

            return (false);

        } // RepoSet_active_out_compressor_status_levelo

        //! \brief: Returns true for OK.
        private bool RepoSet_active_out_amp_astatus_all(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // value is not checked for null first; a null makes Split throw, and the catch turns
            // that into false.
            try
            {
                // The eight flags arrive as one comma-separated list for the output chosen by
                // groupX.
                var ValueElements = value.Split(new char[] { ',' }).ToList();
                // Exactly eight entries are required, in the fixed order tempwarm, temphot,
                // standby, overtemp, overload, fault, reset, mute; any other count stores nothing
                // and returns false.
                if (ValueElements.Count == 8)
                {
                    // Every accepted call overwrites all eight flags; e.g.
                    // "false,false,false,false,false,false,false,true" clears the first seven and
                    // sets only mute.
                    StatusRepo.output_outX_amp_status[groupX].tempwarm = (ValueElements[0] == "true");
                    StatusRepo.output_outX_amp_status[groupX].temphot = (ValueElements[1] == "true");
                    StatusRepo.output_outX_amp_status[groupX].standby = (ValueElements[2] == "true");
                    StatusRepo.output_outX_amp_status[groupX].overtemp = (ValueElements[3] == "true");
                    StatusRepo.output_outX_amp_status[groupX].overload = (ValueElements[4] == "true");
                    StatusRepo.output_outX_amp_status[groupX].fault = (ValueElements[5] == "true");
                    StatusRepo.output_outX_amp_status[groupX].reset = (ValueElements[6] == "true");
                    // As elsewhere, only the exact "true" sets a flag, so " true" after a comma
                    // with a space stores false.
                    StatusRepo.output_outX_amp_status[groupX].mute = (ValueElements[7] == "true");
                    // Returns true once all eight flags are written.
                    return (true);
                }
            }
            catch { }

            // Reached for a list of the wrong length or a caught exception, such as from a null
            // value or a groupX outside output_outX_amp_status.
            return (false);

        } // RepoSet_active_out_amp_astatus_all

    } // END MainWindow

} // END namespace
