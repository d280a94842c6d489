/*
 * Keeps the cached device, input, mixer and output settings in ActiveRepo, the per-preset copies
 * in PresetRepo and the live readings in StatusRepo in step with the device's text command
 * protocol. The RepoSet_ handlers all share one signature. Each takes a value as text, parses and
 * range-checks it, and writes it into a repository; the index arguments pick the preset, input,
 * output or name slot, and a rejected value returns false and leaves the slot alone. RepoGet_
 * methods read the cached value back, except the standby-status getter, which first issues a get
 * command. Most RepoSave_ methods build a set CommandHandler with one-based indices and send it
 * through ProcessCommand_set unless OfflineModeFlag is on. They write the cache only after a
 * success, so offline edits always succeed locally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DalviVia
{
    public partial class MainWindow : Window
    {
        //--------------------------------------------------------------------------------------------

        // Repositories - Access methods

        private bool RepoSet_device_config_numoutput(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Handler in the shared RepoSet_ shape; the four index arguments are not used because
            // the output count is a single device-wide value.
            int num;

            // Stores the number only when the text parses as an integer and does not exceed
            // MAX_NUM_OUTPUT. Text such as "4a", an empty string or a larger number returns false
            // and keeps the previous count.
            if (int.TryParse(value, out num) && num <= MAX_NUM_OUTPUT)
            {
                ActiveRepo.device_config.numoutput = num;
                return true;
            }

            return false;
        }

        public int RepoGet_device_config_numoutput()
        {
            // Reads the cached count only; no command is sent, so this is whatever the last
            // accepted handler call stored.
            return ActiveRepo.device_config.numoutput;
        }

        private bool RepoSet_device_config_numfilterout(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int num;

            // Same parse rule as the output count, bounded by MAX_NUM_FILTEROUT: non-integer text
            // or a larger value returns false and changes nothing.
            if (int.TryParse(value, out num) && num <= MAX_NUM_FILTEROUT)
            {
                ActiveRepo.device_config.numfilterout = num;
                return true;
            }

            return false;
        }

        public int RepoGet_device_config_numfilterout()
        {
            return ActiveRepo.device_config.numfilterout;
        }

        /// <summary>
        /// The preset count is bounded by MAX_NUM_PRESET, so it stays in step with the size of the
        /// preset name array filled by RepoSet_device_preset_name.
        /// </summary>
        private bool RepoSet_device_config_numpreset(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int num;

            // Non-integer text, or a count above MAX_NUM_PRESET, returns false and keeps the old
            // count.
            if (int.TryParse(value, out num) && num <= MAX_NUM_PRESET)
            {
                ActiveRepo.device_config.numpreset = num;
                return true;
            }

            return false;
        }

        public int RepoGet_device_config_numpreset()
        {
            return ActiveRepo.device_config.numpreset;
        }

        private bool RepoSet_device_config_numpcbrev(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int num;

            // Same integer-and-upper-bound rule as the other counts, checked against
            // MAX_NUM_PCBREV.
            if (int.TryParse(value, out num) && num <= MAX_NUM_PCBREV)
            {
                ActiveRepo.device_config.numpcbrev = num;
                return true;
            }

            return false;
        }

        public int RepoGet_device_config_numpcbrev()
        {
            return ActiveRepo.device_config.numpcbrev;
        }

        //--------------------------------------------------------------------------------------------

        public bool RepoSave_device_mode_factory(char action)
        {
            // The action char is sent as a one-character string. Nothing is cached locally, so
            // offline this call has no effect and still reports success.
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "mode",
                    param = "factory",
                    value = action.ToString()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_device_mode_standby(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Only the exact lowercase text "true" sets the flag; "True", "1" or any other text
            // clears it. The handler never rejects input, so it always returns true.
            ActiveRepo.device_mode.standby = value == "true";
            return true;
        }

        public bool RepoGet_device_mode_standby()
        {
            return ActiveRepo.device_mode.standby;
        }

        public bool RepoSave_device_mode_standby(bool enableFlag)
        {
            // Offline, okayFlag stays true and the cache is updated without contacting the device.
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                // bool.ToString gives "True" or "False". Lowering it yields "true" or "false", the
                // same form the boolean handlers compare against, so a value sent and later read
                // back round-trips.
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "mode",
                    param = "standby",
                    value = enableFlag.ToString().ToLower()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            // The cache changes only after the device accepted the set, or when offline, so a
            // failed send leaves ActiveRepo showing the last known state.
            if (okayFlag)
            {
                ActiveRepo.device_mode.standby = enableFlag;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_device_mode_autostandby(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same exact-"true" rule as the standby handler; any other text stores false and the
            // call still returns true.
            ActiveRepo.device_mode.autostandby = value == "true";
            return true;
        }

        public bool RepoGet_device_mode_autostandby()
        {
            return ActiveRepo.device_mode.autostandby;
        }

        public bool RepoSave_device_mode_autostandby(bool enableFlag)
        {
            bool okayFlag = true;

            // Same send-then-cache order as standby: the local flag moves only when
            // ProcessCommand_set succeeds or the app is offline.
            if (!OfflineModeFlag)
            {
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "mode",
                    param = "autostandby",
                    value = enableFlag.ToString().ToLower()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                ActiveRepo.device_mode.autostandby = enableFlag;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_device_mode_autotime(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int result;

            // Only the upper end is clamped: 70000 is stored as 59999 and 300 stays 300. Text that
            // is not an integer returns false and keeps the old time.
            if (int.TryParse(value, out result))
            {
                if (result > 59999)
                {
                    result = 59999;
                }

                ActiveRepo.device_mode.autotime = result;
                return true;
            }

            return false;
        }

        public int RepoGet_device_mode_autotime()
        {
            return ActiveRepo.device_mode.autotime;
        }

        public bool RepoSave_device_mode_autotime(int numSeconds)
        {
            bool okayFlag = true;

            // The clamped value is both sent and stored, online and offline, for example 70000
            // becomes 59999.
            if (numSeconds > 59999)
            {
                numSeconds = 59999;
            }

            // The value sent is the already clamped one, so the device never receives more than
            // 59999 from this method.
            if (!OfflineModeFlag)
            {
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "mode",
                    param = "autotime",
                    value = numSeconds.ToString()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                ActiveRepo.device_mode.autotime = numSeconds;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_device_mode_autolevel(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int result;

            // Out-of-range readings are clamped into MIN_SIGNAL_LEVEL_DB..MAX_SIGNAL_LEVEL_DB
            // rather than rejected. Such a value still returns true and stores the nearest limit;
            // only non-integer text returns false.
            if (int.TryParse(value, out result))
            {
                if (result < MIN_SIGNAL_LEVEL_DB)
                {
                    result = MIN_SIGNAL_LEVEL_DB;
                }

                if (result > MAX_SIGNAL_LEVEL_DB)
                {
                    result = MAX_SIGNAL_LEVEL_DB;
                }

                ActiveRepo.device_mode.autolevel = result;
                return true;
            }

            return false;
        }

        public int RepoGet_device_mode_autolevel()
        {
            return ActiveRepo.device_mode.autolevel;
        }

        public bool RepoSave_device_mode_autolevel(int level_dB)
        {
            // The save path applies the same clamp before sending, so the device and the cache
            // receive the same bounded level.
            if (level_dB < MIN_SIGNAL_LEVEL_DB)
            {
                level_dB = MIN_SIGNAL_LEVEL_DB;
            }

            if (level_dB > MAX_SIGNAL_LEVEL_DB)
            {
                level_dB = MAX_SIGNAL_LEVEL_DB;
            }

            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "mode",
                    param = "autolevel",
                    value = level_dB.ToString()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            // The clamped level_dB is cached only on success, matching what was sent.
            if (okayFlag)
            {
                ActiveRepo.device_mode.autolevel = level_dB;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_device_mode_status_standby(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Writes to StatusRepo, not ActiveRepo, so this live standby reading is kept apart
            // from the editable standby setting.
            StatusRepo.device_mode_status.standby = value == "true";
            return true;
        }

        public bool RepoGet_device_mode_status_standby(int inputIndex)
        {
            // A one-off get command that carries this file's standby-status handler as its
            // valueHandler, so the reply's value can be routed into
            // StatusRepo.device_mode_status.standby.
            CommandHandler cmdTemp = new CommandHandler
            {
                operation = "get",
                section = "device",
                group = "mode",
                param = "status",
                sub = "standby",
                valueHandler = RepoSet_device_mode_status_standby
            };

            ProcessCommand_get(cmdTemp);

            // Returns the StatusRepo flag as it stands once ProcessCommand_get has returned; the
            // result of ProcessCommand_get itself is not consulted.
            return StatusRepo.device_mode_status.standby;
        }

        //--------------------------------------------------------------------------------------------

        public bool RepoSave_device_preset_save(int presetIndex)
        {
            // presetIndex is zero-based here and one-based on the wire, so index 0 is sent as "1".
            // Only the device is told; no repository changes, so offline this returns true with no
            // effect.
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "preset",
                    param = "save",
                    value = (presetIndex + 1).ToString()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        public bool RepoSave_device_preset_recall(int presetIndex)
        {
            // Same one-based conversion as save. ActiveRepo is not touched here, so the cached
            // settings still show the values from before the recall until something reloads them.
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "preset",
                    param = "recall",
                    value = (presetIndex + 1).ToString()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_device_preset_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The reply carries every preset name in one comma-separated string. It is applied
            // only when it splits into exactly MAX_NUM_PRESET parts; otherwise no name changes. A
            // name that contains a comma adds a part, so the whole list is refused. A null value
            // makes Split throw, and the empty catch turns that into a false return.
            try
            {
                List<string> result = value.Split(',').ToList();

                if (result.Count == MAX_NUM_PRESET)
                {
                    // Part n goes to name slot n, zero-based, in the order the device listed them.
                    for (int n = 0; n < MAX_NUM_PRESET; n++)
                    {
                        ActiveRepo.device_preset.name[n] = result[n];
                    }

                    return true;
                }
            }
            catch { }

            return false;
        }

        private bool RepoSet_device_preset_nameX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // paramX is the zero-based preset slot. A name longer than MAX_LENGTH_NAME_STRING is
            // refused and the slot keeps its old name.
            if (value.Length <= MAX_LENGTH_NAME_STRING)
            {
                ActiveRepo.device_preset.name[paramX] = value;
                return true;
            }

            return false;
        }

        public string RepoGet_device_preset_nameX(int presetIndex)
        {
            // Reads the cached name for a zero-based preset slot; no command is sent.
            return ActiveRepo.device_preset.name[presetIndex];
        }

        public bool RepoSave_device_preset_nameX(int presetIndex, string name)
        {
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                // The param carries the one-based slot, so presetIndex 2 is sent as param "name3"
                // with the new name as its value.
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "preset",
                    param = "name" + (presetIndex + 1).ToString(),
                    value = name
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            // The name is cached at the zero-based slot only after the device accepted it or when
            // offline.
            if (okayFlag)
            {
                ActiveRepo.device_preset.name[presetIndex] = name;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_device_security_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Exact-"true" rule again; any other text turns security off in the cache, and the
            // call always returns true.
            ActiveRepo.device_security.enable = value == "true";
            return true;
        }

        public bool RepoGet_device_security_enable()
        {
            return ActiveRepo.device_security.enable;
        }

        public bool RepoSave_device_security_login(string username, string password)
        {
            // Unlike the other save methods, this one does not consult OfflineModeFlag, so the
            // login is always sent. Username and password travel as one value joined by a comma;
            // for example, username "a" and password "b" give "a,b".
            CommandHandler cmd = new CommandHandler
            {
                operation = "set",
                section = "device",
                group = "security",
                param = "login",
                value = username + "," + password
            };

            bool okayFlag = ProcessCommand_set(cmd);

            // Only a successful login copies the credentials into user slot 0, the slot every
            // user1 handler and getter in this file reads and writes.
            if (okayFlag)
            {
                ActiveRepo.device_security.user[0].name = username;
                ActiveRepo.device_security.user[0].password = password;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_device_security_user1_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // User slot 0 holds the single user the user1 commands describe. Names longer than
            // MAX_LENGTH_NAME_STRING are refused with false.
            if (value.Length <= MAX_LENGTH_NAME_STRING)
            {
                ActiveRepo.device_security.user[0].name = value;
                return true;
            }

            return false;
        }

        public string RepoGet_device_security_user1_name()
        {
            return ActiveRepo.device_security.user[0].name;
        }

        private bool RepoSet_device_security_user1_password(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Passwords share the name length limit, MAX_LENGTH_NAME_STRING; a longer value is
            // refused and the stored one kept.
            if (value.Length <= MAX_LENGTH_NAME_STRING)
            {
                ActiveRepo.device_security.user[0].password = value;
                return true;
            }

            return false;
        }

        public string RepoGet_device_security_user1_password()
        {
            return ActiveRepo.device_security.user[0].password;
        }

        private bool RepoSet_device_security_user1_timeout(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int result;

            // Values above 64800 are stored as 64799; for example, 70000 becomes 64799. 64800 and
            // anything below it are kept unchanged, and non-integer text returns false.
            if (int.TryParse(value, out result))
            {
                if (result > 64800)
                {
                    result = 64799;
                }

                ActiveRepo.device_security.user[0].timeout = result;
                return true;
            }

            return false;
        }

        public int RepoGet_device_security_user1_timeout()
        {
            return ActiveRepo.device_security.user[0].timeout;
        }

        public bool RepoSave_device_security(bool enable, string username, string password, int timeout)
        {
            bool okayFlag = true;

            // Four separate sets are sent in a fixed order: name, password and timeout reach the
            // device before enable does.
            if (!OfflineModeFlag)
            {
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "security",
                    param = "user1",
                    sub = "name",
                    value = username
                };

                okayFlag = ProcessCommand_set(cmd);

                cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "security",
                    param = "user1",
                    sub = "password",
                    value = password
                };

                // With bools, &= is the non-short-circuit And, so each later command is still sent
                // after an earlier one fails; okayFlag ends true only if all four succeed.
                okayFlag &= ProcessCommand_set(cmd);

                cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "security",
                    param = "user1",
                    sub = "timeout",
                    value = timeout.ToString()
                };

                okayFlag &= ProcessCommand_set(cmd);

                cmd = new CommandHandler
                {
                    operation = "set",
                    section = "device",
                    group = "security",
                    param = "enable",
                    value = enable.ToString().ToLower()
                };

                okayFlag &= ProcessCommand_set(cmd);

                // The cache is written only when all four succeeded, and then all at once,
                // including admin set to true for slot 0. A partial failure leaves every cached
                // security field unchanged, even though some of the sets may have reached the
                // device.
                if (okayFlag)
                {
                    ActiveRepo.device_security.enable = enable;
                    ActiveRepo.device_security.user[0].name = username;
                    ActiveRepo.device_security.user[0].password = password;
                    ActiveRepo.device_security.user[0].admin = true;
                    ActiveRepo.device_security.user[0].timeout = timeout;
                }
            }
            else
            {
                // Offline, the same five fields are stored directly and okayFlag stays true, so
                // the method reports success.
                ActiveRepo.device_security.enable = enable;
                ActiveRepo.device_security.user[0].name = username;
                ActiveRepo.device_security.user[0].password = password;
                ActiveRepo.device_security.user[0].admin = true;
                ActiveRepo.device_security.user[0].timeout = timeout;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_in_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // A bulk reply holding every input name, separated by commas. It is applied only with
            // exactly MAX_NUM_INPUT parts, so a list one entry short changes nothing and returns
            // false. An empty or null value returns false before any split.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int count = 0;

                    List<string> result = value.Split(',').ToList();

                    if (result.Count == MAX_NUM_INPUT)
                    {
                        // count walks the parts in order, so part n lands in input n, zero-based.
                        foreach (var s in result)
                        {
                            ActiveRepo.input_in[count].name = s;

                            count++;
                        }

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        private bool RepoSet_active_inX_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // groupX is the zero-based input. An over-long name is refused with false and the old
            // name kept.
            if (value.Length <= MAX_LENGTH_NAME_STRING)
            {
                ActiveRepo.input_in[groupX].name = value;
                return true;
            }

            return false;
        }

        private bool RepoSet_presetX_inX_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same length rule, but it writes the copy held for preset sectionX in PresetRepo
            // instead of the live settings.
            if (value.Length <= MAX_LENGTH_NAME_STRING)
            {
                PresetRepo[sectionX].input_in[groupX].name = value;
                return true;
            }

            return false;
        }

        public string RepoGet_active_inX_name(int inputIndex)
        {
            // Reads the cached input name only; no device query is made.
            return ActiveRepo.input_in[inputIndex].name;
        }

        public bool RepoSave_active_inX_name(int inputIndex, string name)
        {
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                // The group is the one-based input tag, so inputIndex 0 is sent as group "in1".
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "active",
                    group = "in" + (inputIndex + 1).ToString(),
                    param = "name",
                    value = name
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                ActiveRepo.input_in[inputIndex].name = name;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_inX_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Accepts exactly one character, and only one of three allowed character codes.
            // Anything else returns false and keeps the old mode. An empty string fails the length
            // test before value[0] is read, so it cannot throw.
            if ((value.Length == 1) && ((value[0] == 0x6C) || (value[0] == 0x6E) || (value[0] == 0x74)))
            {
                ActiveRepo.input_in[groupX].mode = value[0];
                return true;
            }

            return false;
        }

        private bool RepoSet_presetX_inX_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if ((value.Length == 1) && ((value[0] == 0x6C) || (value[0] == 0x6E) || (value[0] == 0x74)))
            {
                // Same single-character check, written into preset sectionX's copy rather than
                // ActiveRepo.
                PresetRepo[sectionX].input_in[groupX].mode = value[0];
                return true;
            }

            return false;
        }

        public char RepoGet_active_inX_mode(int inputIndex)
        {
            return ActiveRepo.input_in[inputIndex].mode;
        }

        public bool RepoSave_active_inX_mode(int inputIndex, char mode)
        {
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                // The mode char is sent as a one-character string and cached only after success or
                // when offline.
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "active",
                    group = "in" + (inputIndex + 1).ToString(),
                    param = "mode",
                    value = mode.ToString()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                ActiveRepo.input_in[inputIndex].mode = mode;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_inX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int num;

            // Any integer text is stored as is; non-integer text returns false and keeps the old
            // frequency.
            if (int.TryParse(value, out num))
            {
                ActiveRepo.input_in[groupX].freq = num;
                return true;
            }

            return false;
        }

        private bool RepoSet_presetX_inX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int num;

            if (int.TryParse(value, out num))
            {
                // Same integer rule, written into the preset sectionX copy of input groupX.
                PresetRepo[sectionX].input_in[groupX].freq = num;
                return true;
            }

            return false;
        }

        public int RepoGet_active_inX_freq(int inputIndex)
        {
            return ActiveRepo.input_in[inputIndex].freq;
        }

        public bool RepoSave_active_inX_freq(int inputIndex, int freq)
        {
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                // The frequency is sent in plain integer form under the one-based "in" group tag.
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "active",
                    group = "in" + (inputIndex + 1).ToString(),
                    param = "freq",
                    value = freq.ToString()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                ActiveRepo.input_in[inputIndex].freq = freq;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_in_vol(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Parses a comma-separated list of MAX_NUM_INPUT volumes. Each part is clamped to
            // MIN_VOLUME_LEVEL_DB..MAX_VOLUME_LEVEL_DB. A part that is not a number leaves that
            // input's volume unchanged, but the call still returns true once the count matches.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int count = 0;

                    List<string> result = value.Split(',').ToList();

                    if (result.Count == MAX_NUM_INPUT)
                    {
                        foreach (var s in result)
                        {
                            float num;

                            if (float.TryParse(s, out num))
                            {
                                if (num < MIN_VOLUME_LEVEL_DB)
                                {
                                    num = MIN_VOLUME_LEVEL_DB;
                                }

                                if (num > MAX_VOLUME_LEVEL_DB)
                                {
                                    num = MAX_VOLUME_LEVEL_DB;
                                }

                                ActiveRepo.input_in[count].vol = num;
                            }

                            // count advances for every part, parsed or not, so a bad entry never
                            // shifts later volumes onto the wrong input.
                            count++;
                        }

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        private bool RepoSet_active_inX_vol(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            float num;

            // A single input's volume is clamped, not rejected: a value past either limit is
            // stored as that limit. Only text that is not a number returns false.
            if (float.TryParse(value, out num))
            {
                if (num < MIN_VOLUME_LEVEL_DB)
                {
                    num = MIN_VOLUME_LEVEL_DB;
                }

                if (num > MAX_VOLUME_LEVEL_DB)
                {
                    num = MAX_VOLUME_LEVEL_DB;
                }

                ActiveRepo.input_in[groupX].vol = num;
                return true;
            }

            return false;
        }

        private bool RepoSet_presetX_inX_vol(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            float num;

            // Same clamp, applied to the preset sectionX copy of input groupX.
            if (float.TryParse(value, out num))
            {
                if (num < MIN_VOLUME_LEVEL_DB)
                {
                    num = MIN_VOLUME_LEVEL_DB;
                }

                if (num > MAX_VOLUME_LEVEL_DB)
                {
                    num = MAX_VOLUME_LEVEL_DB;
                }

                PresetRepo[sectionX].input_in[groupX].vol = num;
                return true;
            }

            return false;
        }

        public float RepoGet_active_inX_vol(int inputIndex)
        {
            return ActiveRepo.input_in[inputIndex].vol;
        }

        public bool RepoSave_active_inX_vol(int inputIndex, float vol)
        {
            // Clamped before sending so the device and the cache get the same bounded value.
            if (vol < MIN_VOLUME_LEVEL_DB)
            {
                vol = MIN_VOLUME_LEVEL_DB;
            }

            if (vol > MAX_VOLUME_LEVEL_DB)
            {
                vol = MAX_VOLUME_LEVEL_DB;
            }

            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                // Sent with one decimal place, so -12.34 goes out as "-12.3", while the cache
                // keeps the clamped but unrounded -12.34.
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "active",
                    group = "in" + (inputIndex + 1).ToString(),
                    param = "vol",
                    value = vol.ToString("0.0")
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                ActiveRepo.input_in[inputIndex].vol = vol;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_in_status_leveli(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Pulls signed numbers out of the reply with a regex rather than splitting on commas,
            // so any separator between values works. The list is used only when exactly
            // MAX_NUM_INPUT numbers are found; otherwise no level changes and the call returns
            // false.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int count = 0;
                    var mc = System.Text.RegularExpressions.Regex.Matches(value, @"[+-]?\d+(\.\d+)?");

                    if (mc.Count == MAX_NUM_INPUT)
                    {
                        foreach (System.Text.RegularExpressions.Match m in mc)
                        {
                            int num;

                            // A decimal match such as "-3.5" counts by its whole dB, -3, so each
                            // level stays in its own input slot.
                            if (int.TryParse(m.Value.Split('.')[0], out num))
                            {
                                // Each whole-dB reading is clamped to
                                // MIN_SIGNAL_LEVEL_DB..MAX_SIGNAL_LEVEL_DB before it is stored.
                                if (num < MIN_SIGNAL_LEVEL_DB)
                                {
                                    num = MIN_SIGNAL_LEVEL_DB;
                                }

                                if (num > MAX_SIGNAL_LEVEL_DB)
                                {
                                    num = MAX_SIGNAL_LEVEL_DB;
                                }

                                // Input levels go to StatusRepo, the live-reading store, and never
                                // to ActiveRepo.
                                StatusRepo.input_inX_status[count].leveli = num;
                                count++;
                            }
                        }

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        private bool RepoSet_active_in_status_levelo(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same extraction, truncation to whole dB and clamping as the input-level handler, but
            // it writes levelo instead of leveli.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int count = 0;
                    var mc = System.Text.RegularExpressions.Regex.Matches(value, @"[+-]?\d+(\.\d+)?");

                    if (mc.Count == MAX_NUM_INPUT)
                    {
                        foreach (System.Text.RegularExpressions.Match m in mc)
                        {
                            int num;

                            if (int.TryParse(m.Value.Split('.')[0], out num))
                            {
                                if (num < MIN_SIGNAL_LEVEL_DB)
                                {
                                    num = MIN_SIGNAL_LEVEL_DB;
                                }

                                if (num > MAX_SIGNAL_LEVEL_DB)
                                {
                                    num = MAX_SIGNAL_LEVEL_DB;
                                }

                                // The output-side reading for input slot count goes into the same
                                // StatusRepo entry that holds its leveli.
                                StatusRepo.input_inX_status[count].levelo = num;
                                count++;
                            }
                        }

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_mixoutXin_source(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // groupX picks the output mix, and the comma list gives one flag per input. Each flag
            // is true only for the exact text "true". A list whose length is not MAX_NUM_INPUT
            // changes nothing and returns false.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int count = 0;

                    List<string> result = value.Split(',').ToList();

                    if (result.Count == MAX_NUM_INPUT)
                    {
                        foreach (var s in result)
                        {
                            // The two-dimensional mixer_mix array is indexed as [output, input],
                            // here [groupX, count].
                            ActiveRepo.mixer_mix[groupX, count].source = s == "true";
                            count++;
                        }

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        private bool RepoSet_active_mixoutXinY_source(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Sets only the crosspoint at output groupX and input groupY, from the exact-"true"
            // rule; it always returns true.
            ActiveRepo.mixer_mix[groupX, groupY].source = value == "true";
            return true;
        }

        private bool RepoSet_presetX_mixoutXinY_source(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same single-crosspoint write into the preset sectionX copy of the mixer.
            PresetRepo[sectionX].mixer_mix[groupX, groupY].source = value == "true";
            return true;
        }

        public bool RepoGet_active_mixoutXinY_source(int outputIndex, int inputIndex)
        {
            return ActiveRepo.mixer_mix[outputIndex, inputIndex].source;
        }

        public bool RepoSave_active_mixoutXinY_source(int outputIndex, int inputIndex, bool source)
        {
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                // The group tag combines both one-based indices, so outputIndex 0 and inputIndex 2
                // give "mixout1in3".
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "active",
                    group = "mixout" + (outputIndex + 1).ToString() + "in" + (inputIndex + 1).ToString(),
                    param = "source",
                    value = source.ToString().ToLower()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                // Clear out all the other sources in this output mix
                for (int n = 0; n < MAX_NUM_INPUT; n++)
                {
                    ActiveRepo.mixer_mix[outputIndex, n].source = false;
                }

                // After the clear, at most one input of this output is true in the cache. Passing
                // true selects that input alone; passing false leaves the output with no source.
                ActiveRepo.mixer_mix[outputIndex, inputIndex].source = source;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_out_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Bulk output names are accepted only when there are exactly MAX_NUM_OUTPUT
            // comma-separated parts. Part n is stored as output n, and a null or empty value
            // returns false.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int count = 0;

                    List<string> result = value.Split(',').ToList();

                    if (result.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (var s in result)
                        {
                            ActiveRepo.output_out[count].name = s;

                            count++;
                        }

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        private bool RepoSet_active_outX_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // groupX is the zero-based output. A name longer than MAX_LENGTH_NAME_STRING is
            // refused and the old one kept.
            if (value.Length <= MAX_LENGTH_NAME_STRING)
            {
                ActiveRepo.output_out[groupX].name = value;
                return true;
            }

            return false;
        }

        private bool RepoSet_presetX_outX_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Length <= MAX_LENGTH_NAME_STRING)
            {
                // Same length rule, writing the preset sectionX copy of output groupX.
                PresetRepo[sectionX].output_out[groupX].name = value;
                return true;
            }

            return false;
        }

        public string RepoGet_active_outX_name(int outputIndex)
        {
            return ActiveRepo.output_out[outputIndex].name;
        }

        public bool RepoSave_active_outX_name(int outputIndex, string name)
        {
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                // The group is the one-based output tag, so outputIndex 1 is sent as group "out2".
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "active",
                    group = "out" + (outputIndex + 1).ToString(),
                    param = "name",
                    value = name
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                ActiveRepo.output_out[outputIndex].name = name;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_out_type(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Each of the MAX_NUM_OUTPUT parts is stored only if it is one of the type values 4,
            // 70 or 100. Other or unparsable parts leave that output's type alone, yet the call
            // still returns true once the count matches.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int count = 0;

                    List<string> result = value.Split(',').ToList();

                    if (result.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (var s in result)
                        {
                            int num;

                            if (int.TryParse(s, out num))
                            {
                                if ((num == 4) || (num == 70) || (num == 100))
                                {
                                    ActiveRepo.output_out[count].type = num;
                                }
                            }

                            // count advances for every part, so a skipped type never moves later
                            // values onto the wrong output.
                            count++;
                        }

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        private bool RepoSet_active_outX_type(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int num;

            // A single type must be 4, 70 or 100; anything else, including text that is not an
            // integer, returns false.
            if (int.TryParse(value, out num))
            {
                if ((num == 4) || (num == 70) || (num == 100))
                {
                    ActiveRepo.output_out[groupX].type = num;
                    return true;
                }
            }

            return false;
        }

        private bool RepoSet_presetX_outX_type(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int num;

            if (int.TryParse(value, out num))
            {
                // Same allowed set, checked before writing the preset sectionX copy.
                if ((num == 4) || (num == 70) || (num == 100))
                {
                    PresetRepo[sectionX].output_out[groupX].type = num;
                    return true;
                }
            }

            return false;
        }

        public int RepoGet_active_outX_type(int outputIndex)
        {
            return ActiveRepo.output_out[outputIndex].type;
        }

        public bool RepoSave_active_outX_type(int outputIndex, int type)
        {
            bool okayFlag = true;

            if (!OfflineModeFlag)
            {
                // The type is sent as integer text under the one-based "out" tag and cached only
                // after success or when offline.
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "active",
                    group = "out" + (outputIndex + 1).ToString(),
                    param = "type",
                    value = type.ToString()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                ActiveRepo.output_out[outputIndex].type = type;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_out_invert(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // One invert flag per output, comma-separated. The list must have exactly
            // MAX_NUM_OUTPUT parts, and each part is true only for the exact text "true".
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int count = 0;

                    List<string> result = value.Split(',').ToList();

                    if (result.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (var s in result)
                        {
                            ActiveRepo.output_out[count].invert = s == "true";
                            count++;
                        }

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        private bool RepoSet_active_outX_invert(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Exact-"true" rule for one output; other text clears invert and the call always
            // returns true.
            ActiveRepo.output_out[groupX].invert = value == "true";
            return true;
        }

        private bool RepoSet_presetX_outX_invert(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            PresetRepo[sectionX].output_out[groupX].invert = value == "true";
            return true;
        }

        public bool RepoGet_active_outX_invert(int outputIndex)
        {
            return ActiveRepo.output_out[outputIndex].invert;
        }

        public bool RepoSave_active_outX_invert(int outputIndex, bool invert)
        {
            bool okayFlag = true;

            // Sent as lowercase "true" or "false" so the handler's exact comparison reads it back
            // the same way.
            if (!OfflineModeFlag)
            {
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "active",
                    group = "out" + (outputIndex + 1).ToString(),
                    param = "invert",
                    value = invert.ToString().ToLower()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                ActiveRepo.output_out[outputIndex].invert = invert;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_out_mute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same bulk rule as invert: MAX_NUM_OUTPUT comma-separated flags, or nothing changes
            // and false is returned.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int count = 0;

                    List<string> result = value.Split(',').ToList();

                    if (result.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (var s in result)
                        {
                            ActiveRepo.output_out[count].mute = s == "true";
                            count++;
                        }

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        private bool RepoSet_active_outX_mute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Exact-"true" rule; any other text unmutes the output in the cache.
            ActiveRepo.output_out[groupX].mute = value == "true";
            return true;
        }

        private bool RepoSet_presetX_outX_mute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            PresetRepo[sectionX].output_out[groupX].mute = value == "true";
            return true;
        }

        public bool RepoGet_active_outX_mute(int outputIndex)
        {
            return ActiveRepo.output_out[outputIndex].mute;
        }

        public bool RepoSave_active_outX_mute(int outputIndex, bool mute)
        {
            bool okayFlag = true;

            // The mute flag goes out in lowercase under the output's one-based group tag and is
            // cached only after success or when offline.
            if (!OfflineModeFlag)
            {
                CommandHandler cmd = new CommandHandler
                {
                    operation = "set",
                    section = "active",
                    group = "out" + (outputIndex + 1).ToString(),
                    param = "mute",
                    value = mute.ToString().ToLower()
                };

                okayFlag = ProcessCommand_set(cmd);
            }

            if (okayFlag)
            {
                ActiveRepo.output_out[outputIndex].mute = mute;
            }

            return okayFlag;
        }

        //--------------------------------------------------------------------------------------------

        private bool RepoSet_active_out_extmute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Bulk external-mute flags follow the same count and exact-"true" rules as mute and
            // invert.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int count = 0;

                    List<string> result = value.Split(',').ToList();

                    if (result.Count == MAX_NUM_OUTPUT)
                    {
                        foreach (var s in result)
                        {
                            ActiveRepo.output_out[count].extmute = s == "true";
                            count++;
                        }

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        private bool RepoSet_active_outX_extmute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Sets one output's external-mute flag from the exact text "true" and always returns
            // true.
            ActiveRepo.output_out[groupX].extmute = value == "true";
            return true;
        }
    }
}
