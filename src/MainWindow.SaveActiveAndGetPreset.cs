/*
 * Pushes the in-memory ActiveRepo settings to the device as a long run of "set" commands, and
 * reads one stored preset back as "get" commands. Both methods reuse one CommandHandler and
 * rewrite its operation, section, group, param and sub fields before each call. SaveActiveRepo
 * walks device config, mode, optional preset names and security, then inputs, mixer routes,
 * outputs, the first filter and the compressor. GetPresetRepo walks the same input, mixer and
 * output addresses under a presetN section, attaching a matching valueHandler to each request.
 * Both stop at the first failed command and return false without undoing commands already sent,
 * and every loop bound comes from ActiveRepo.device_config, so that must be filled before either
 * method runs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Resources;
using System.Threading;
using Xceed;
using Xceed.Wpf;
using Xceed.Wpf.Toolkit;
using OxyPlot;
using OxyPlot.Wpf;
using OxyPlot.Axes;
using OxyPlot.Annotations;
using OxyPlot.Series;
using System.Net.Sockets;
using System.Management;
using System.Windows.Interop;
using System.Security.Cryptography;
using System.Timers;

using ActiveRepository		= DalviVia.MainWindow.ActiveRepository;

namespace DalviVia
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window 
	{
		/// <summary>
		/// Returns true only after every command in the sequence succeeds. A false return means
		/// some values were already sent and are left as they are, because nothing here rolls them
		/// back. When the device supports security, it is written and the session is re-established
		/// before any active-section command is sent.
		/// </summary>
		public bool SaveActiveRepo()
		{
			// One handler is reused for the whole method, so any field not reassigned carries over
			// from the previous command. sub stays unset until the security or filter blocks set
			// it.
			CommandHandler cmd = new CommandHandler();
			
			//SAVE DEVICE FAMILY
			cmd.operation = "set";
			cmd.section = "device";
			cmd.group = "config";
			cmd.param = "name";
			cmd.value = ActiveRepo.device_config.name.ToString();
			if (!(ProcessCommand_set(cmd))) { return false; }
			

			//SAVE DEVICE MODE
			cmd.operation = "set";
			cmd.section = "device";
			cmd.group = "mode";
			
			cmd.param = "standby";
			// Booleans are lowered because ToString yields "True" or "False", so the value goes
			// out as "true" or "false".
			cmd.value = ActiveRepo.device_mode.standby.ToString().ToLower();
			if (!(ProcessCommand_set(cmd))) { return false;}
			
			cmd.param = "autostandby";
			cmd.value = ActiveRepo.device_mode.autostandby.ToString().ToLower();
			if (!(ProcessCommand_set(cmd))) { return false; }

			cmd.param = "autotime";
			// Numeric values such as autotime and autolevel go out through plain ToString with no
			// lowering.
			cmd.value = ActiveRepo.device_mode.autotime.ToString();
			if (!(ProcessCommand_set(cmd))) { return false; }

			cmd.param = "autolevel";
			cmd.value = ActiveRepo.device_mode.autolevel.ToString();
			if (!(ProcessCommand_set(cmd))) { return false; }
			
			//SAVE DEVICE PRESETS
			if (DeviceSupportsPresetName())
			{

				cmd.operation = "set";
				cmd.section = "device";
				cmd.group = "preset";

				// Preset params are one-based while the name array is zero-based. With numpreset 3
				// this sends name1, name2 and name3 from name[0], name[1] and name[2]. A numpreset
				// of zero sends nothing.
				for (int i = 1; i <= ActiveRepo.device_config.numpreset; i++)
				{
					cmd.param = "name" + i.ToString();
					cmd.value = ActiveRepo.device_preset.name[i - 1]; //i-1 because the preset names are zero indexed

					if (!(ProcessCommand_set(cmd))) { return false; }					
				}
			}

			//SAVE DEVICE SECURITY
			if (DeviceSupportsSecurity() == true)
			{
				cmd.operation = "set";
				cmd.section = "device";
				cmd.group = "security";

				// Only the first user slot, user[0], is written, addressed as user1. Each field
				// goes out as its own command, with the field name held in sub.
				cmd.param = "user1";
				cmd.sub = "name";
				cmd.value = ActiveRepo.device_security.user[0].name;
				if (!(ProcessCommand_set(cmd))) { return false; }
				
				//SEND password
				cmd.param = "user1";
				cmd.sub = "password";
				cmd.value = ActiveRepo.device_security.user[0].password;
				if (!(ProcessCommand_set(cmd))) { return false; }

				cmd.param = "user1";
				cmd.sub = "admin";
				cmd.value = "true"; //Not utilized but needed for backend reasons
				if (!(ProcessCommand_set(cmd))) { return false; }

				//SEND timeout
				cmd.param = "user1";
				cmd.sub = "timeout";
				cmd.value = ActiveRepo.device_security.user[0].timeout.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }

				// A fresh handler clears the sub left at "timeout". Without it, the enable command
				// would be sent with sub still set to "timeout".
				cmd = new CommandHandler();
				cmd.operation = "set";
				cmd.section = "device";
				cmd.group = "security";
				cmd.param = "enable";
				cmd.value = ActiveRepo.device_security.enable.ToString().ToLower();
				if (!(ProcessCommand_set(cmd))) { return false; }
			
				// A failed re-login aborts the save before any input, mixer or output setting is
				// sent.
				if (ReLoginToDevice() != true) { return false;} //We need to force a log back in as we just broke the security
				
			}


			//SAVE ACTIVE INPUT NAMES, GAIN, and AUTOMIXES
			cmd = new CommandHandler();
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "in1"; //Note it needs to hit IN1 first because that resets the device before the mixer is adjusted
			cmd.param = "name";

			// The bound is strictly less than numinput, so with numinput 5 this names in1 to in4.
			// Input 5's name is not sent here, unlike its gain below. The group set above is
			// overwritten on each pass.
			for (int i = 1; i < ActiveRepo.device_config.numinput; i++)
			{
				cmd.value = ActiveRepo.input_in[i - 1].name.ToString();
				cmd.group = "in" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			
			// group and param are reset for the gain pass, and sub is still unset at this point.
			cmd.group = "in1";
			cmd.param = "vol";
			//SEND INPUT GAIN (noting WaNo8 has additional input 5 gain)
			for (int i = 1; i <= MAX_NUM_INPUT; i++)
			{
				// Inputs below numinput are sent, plus input 5. numinput 3 gives in1, in2 and in5,
				// and numinput 5 gives in1 to in5. Input 5 is reached only if MAX_NUM_INPUT is at
				// least 5.
				if (i < ActiveRepo.device_config.numinput || i == 5)
				{
					cmd.value = ActiveRepo.input_in[i - 1].vol.ToString();
					cmd.group = "in" + i.ToString();
					if (!(ProcessCommand_set(cmd))) { return false; }
				}
			}

			// Mode and freq are sent for input 5 only, read from input_in[INPUT_IN5], whatever the
			// value of numinput.
			cmd.group = "in" + (5).ToString();
			cmd.param = "mode";
			cmd.value = ActiveRepo.input_in[INPUT_IN5].mode.ToString().ToLower();
			if (!(ProcessCommand_set(cmd))) { return false; }

			cmd.group = "in" + (5).ToString();
			cmd.param = "freq";
			cmd.value = ActiveRepo.input_in[INPUT_IN5].freq.ToString();
			if (!(ProcessCommand_set(cmd))) { return false; }
			
			
			//SEND MIXER SETTINGS
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "mixout1in1";
			cmd.param = "source";

			//Mic Inputs Should take priority in their request, so we must send the Y input first
			//Also WaNo8 is odd compared to all other devices as 5 = INPUT 1 + 2, 6 = INPUT 3 + 4
			for (int outIndex = 1; outIndex <= ActiveRepo.device_config.numoutput; outIndex++)
			{
				// Each output is paired with the same input selection used for gain (inputs below
				// numinput, plus input 5). For each output, the inputs are visited in ascending
				// order.
				for (int inIndex = 1; inIndex <= MAX_NUM_INPUT; inIndex++) //Max RENRELIA Supports is 5 Inputs + Mix
				{
					if (inIndex < ActiveRepo.device_config.numinput || inIndex == 5)
					{
						// Only routes whose source is true are sent, so the value is always "true"
						// here. Routes that are false in ActiveRepo produce no command from this
						// method.
						if (ActiveRepo.mixer_mix[outIndex - 1, inIndex - 1].source == true)
						{
							cmd.value = ActiveRepo.mixer_mix[outIndex - 1, inIndex - 1].source.ToString().ToLower();

							// Group names are one-based while mixer_mix is zero-based: outIndex 2
							// and inIndex 3 send mixout2in3 from mixer_mix[1, 2].
							cmd.group = "mixout" + outIndex.ToString() + "in" + inIndex.ToString();
							if (!(ProcessCommand_set(cmd))) 
							{ 
								return false; 
							}
						}
					}

				}
			}


			//SEND ACTIVE OUTPUT SETTINGS
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "name";

			// Output settings are sent one param at a time across all outputs: every name first,
			// then every type, invert, mute and so on, rather than all params of one output
			// together.
			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i-1].name.ToString();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }			
			}
			
			// Type is sent only when the device reports support for it. Otherwise the save moves
			// straight on to invert.
			if(DeviceSupportsOutputType())
			{
				cmd.operation = "set";
				cmd.section = "active";
				cmd.group = "out1";
				cmd.param = "type";

				for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
				{
					// type goes out through plain ToString, without the lowering applied to the
					// boolean fields.
					cmd.value = ActiveRepo.output_out[i - 1].type.ToString();
					cmd.group = "out" + i.ToString();
					if (!(ProcessCommand_set(cmd))) { return false; }
				}
			}

			//SEND OUT INVERT
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "invert";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i-1].invert.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}
			


			//SEND OUT MUTE
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "mute";
			

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{

				cmd.value = ActiveRepo.output_out[i - 1].mute.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}
			
			
			//SEND OUT EXTMUTE
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "extmute";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].extmute.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}
			

			//SEND OUT VOL
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "vol";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].vol.ToString();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}
			

			//SEND FILTER ENABLE
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			// Only filter1, taken from filter[0], is sent for each output. From here sub holds the
			// filter field, and each later block overwrites it.
			cmd.param = "filter1";
			cmd.sub = "enable";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].filter[0].enable.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}
			

			//SEND FILTER TYPE
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "filter1";
			cmd.sub = "type";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].filter[0].type.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}
			

			//SEND FILTER FREQUENCY
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "filter1";
			cmd.sub = "freq";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				// ToLower also runs on numeric fields such as freq, gain and q. It changes only
				// letters in the formatted text and leaves digits as they are.
				cmd.value = ActiveRepo.output_out[i - 1].filter[0].freq.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}
			

			//SEND FILTER GAIN
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "filter1";
			cmd.sub = "gain";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].filter[0].gain.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}
			

			//SEND FILTER Q
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "filter1";
			cmd.sub = "q";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].filter[0].q.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			//SEND FILTER Family
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "filter1";
			cmd.sub = "family";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].filter[0].family.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			//SEND FILTER Slope
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "filter1";
			cmd.sub = "slope";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].filter[0].slope.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			//Send Compressor Settings

			//SEND Compressor enable
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			// Compressor fields use param "compressor" with the field name in sub. The group left
			// at out1 is overwritten on each pass of the loop.
			cmd.param = "compressor";
			cmd.sub = "enable";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].compressor.enable.ToString().ToLower();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			//SEND Compressor Threshold
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "compressor";
			cmd.sub = "threshold";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				// Compressor values go out through plain ToString without lowering, unlike enable
				// above.
				cmd.value = ActiveRepo.output_out[i - 1].compressor.threshold.ToString();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			//SEND Compressor makeup
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "compressor";
			cmd.sub = "makeup";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].compressor.makeup.ToString();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			//SEND Compressor ratio
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "compressor";
			cmd.sub = "ratio";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].compressor.ratio.ToString();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			//SEND Compressor knee
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "compressor";
			cmd.sub = "knee";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].compressor.knee.ToString();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			//SEND Compressor attack
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "compressor";
			cmd.sub = "attack";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].compressor.attack.ToString();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			//SEND Compressor hold
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "compressor";
			cmd.sub = "hold";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].compressor.hold.ToString();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			//SEND Compressor release
			cmd.operation = "set";
			cmd.section = "active";
			cmd.group = "out1";
			cmd.param = "compressor";
			cmd.sub = "release";

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.value = ActiveRepo.output_out[i - 1].compressor.release.ToString();
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_set(cmd))) { return false; }
			}

			// Reached only when every command above succeeded.
			return true;
		}

		/// <summary>
		/// presetIndex is zero-based and becomes a one-based section name: 0 requests preset1 and 2
		/// requests preset3. Only the input, mixer and output blocks are requested. Device config,
		/// mode, preset names and security are not read back. Returns false on the first failed
		/// get, and requests already answered are not undone.
		/// </summary>
		public bool GetPresetRepo(int presetIndex)
		{
			// A fresh handler means sub is unset for every request until the filter block sets it.
			CommandHandler cmd = new CommandHandler();

			//GET INPUT NAMES
			cmd.operation = "get";
			cmd.section = "preset" + (presetIndex + 1).ToString();
			cmd.group = "in1";
			cmd.param = "name";
			// Each block swaps in the valueHandler that matches its param. Changing param without
			// changing the handler would pair the request with the handler of the previous block.
			cmd.valueHandler = RepoSet_presetX_inX_name;

			// This uses the same strict bound as the save path, so names come from in1 up to
			// in(numinput - 1).
			for (int i = 1; i < ActiveRepo.device_config.numinput; i++)
			{
				cmd.group = "in" + i.ToString();
				if (!(ProcessCommand_get(cmd))) { return false; }
			}


			//GET INPUT VOL
			cmd.operation = "get";
			cmd.section = "preset" + (presetIndex + 1).ToString();
			cmd.group = "in1";
			cmd.param = "vol";
			cmd.valueHandler = RepoSet_presetX_inX_vol;

			for (int i = 1; i <= MAX_NUM_INPUT; i++)
			{
				// Same selection as when saving: inputs below numinput, plus input 5.
				if (i < ActiveRepo.device_config.numinput || i == 5)
				{
					cmd.group = "in" + i.ToString();
					if (!(ProcessCommand_get(cmd))) { return false; }
				}
			}


			// Operation and section still hold their values from the vol block, so only group,
			// param and handler change for input 5's mode and freq.
			cmd.group = "in" + (5).ToString();
			cmd.param = "mode";
			cmd.valueHandler = RepoSet_presetX_inX_mode;
			
			if (!(ProcessCommand_get(cmd))) { return false; }


			cmd.group = "in" + (5).ToString();
			cmd.param = "freq";
			cmd.valueHandler = RepoSet_presetX_inX_freq;
			
			if (!(ProcessCommand_get(cmd))) { return false; }
			




			//GET MIXER SETTINGS
			cmd.operation = "get";
			cmd.section = "preset" + (presetIndex + 1).ToString();
			cmd.group = "mixout1in1";
			cmd.param = "source";
			cmd.valueHandler = RepoSet_presetX_mixoutXinY_source;


			//Mic Inputs Should take priority in their request, so we must send the Y input first
			//WaNo8 Operates differently from everything else as there are 5 inputs for an 8 input device
			//5=input 1:2 and 6=input3:4
			for (int outIndex = 1; outIndex <= ActiveRepo.device_config.numoutput; outIndex++)
			{
				// Unlike the save path, every selected route is requested whatever its current
				// value in ActiveRepo, so false routes are read back too. For example, outIndex 1
				// and inIndex 5 request mixout1in5.
				for (int inIndex = 1; inIndex <= MAX_NUM_INPUT; inIndex++) //5 inputs + Mixer
				{
					if (inIndex < ActiveRepo.device_config.numinput || inIndex == 5)
					{
						cmd.group = "mixout" + outIndex.ToString() + "in" + inIndex.ToString();
						if (!(ProcessCommand_get(cmd))) 
						{ 
							return false; 
						}
					}
				}
			}


			//GET OUTPUT NAMES
			cmd.operation = "get";
			cmd.section = "preset" + (presetIndex + 1).ToString();
			cmd.group = "out1";
			cmd.param = "name";
			// Output reads follow the save path's per-field order: every name, then type, invert,
			// mute, extmute and vol across all outputs.
			cmd.valueHandler = RepoSet_presetX_outX_name;

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_get(cmd))) { return false; }
			}
			

			//GET OUTPUT TYPE
			if (DeviceSupportsOutputType())
			{
				// Type is requested only when the device supports it, matching the save path.
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out1";
				cmd.param = "type";
				cmd.valueHandler = RepoSet_presetX_outX_type;

				for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
				{
					cmd.group = "out" + i.ToString();
					if (!(ProcessCommand_get(cmd))) { return false; }
				}
			}



			//GET OUT INVERT
			cmd.operation = "get";
			cmd.section = "preset" + (presetIndex + 1).ToString();
			cmd.group = "out1";
			cmd.param = "invert";
			cmd.valueHandler = RepoSet_presetX_outX_invert;

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_get(cmd))) { return false; }
			}

			//GET OUT MUTE
			cmd.operation = "get";
			cmd.section = "preset" + (presetIndex + 1).ToString();
			cmd.group = "out1";
			cmd.param = "mute";
			cmd.valueHandler = RepoSet_presetX_outX_mute;

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_get(cmd))) { return false; }
			}


			//GET OUT EXTMUTE
			cmd.operation = "get";
			cmd.section = "preset" + (presetIndex + 1).ToString();
			cmd.group = "out1";
			cmd.param = "extmute";
			cmd.valueHandler = RepoSet_presetX_outX_extmute;

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_get(cmd))) { return false; }
			}

			//GET OUT VOL
			cmd.operation = "get";
			cmd.section = "preset" + (presetIndex + 1).ToString();
			cmd.group = "out1";
			cmd.param = "vol";
			cmd.valueHandler = RepoSet_presetX_outX_vol;

			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				cmd.group = "out" + i.ToString();
				if (!(ProcessCommand_get(cmd))) { return false; }
			}


			//GET FILTER ENABLE
			for (int index = 1; index <= ActiveRepo.device_config.numoutput; index++)
			{
				// Filter reads are grouped per output: all seven filter1 fields for out1, then for
				// out2, and so on. This is the reverse of the save path's per-field order. This is
				// also the first place sub is set in this method.
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + index.ToString();
				cmd.param = "filter1";
				cmd.sub = "enable";
				cmd.valueHandler = RepoSet_presetX_outX_filterX_enable;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + index.ToString();
				cmd.param = "filter1";
				cmd.sub = "type";
				cmd.valueHandler = RepoSet_presetX_outX_filterX_type;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + index.ToString();
				cmd.param = "filter1";
				cmd.sub = "freq";
				cmd.valueHandler = RepoSet_presetX_outX_filterX_freq;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + index.ToString();
				cmd.param = "filter1";
				cmd.sub = "gain";
				cmd.valueHandler = RepoSet_presetX_outX_filterX_gain;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + index.ToString();
				cmd.param = "filter1";
				cmd.sub = "q";
				cmd.valueHandler = RepoSet_presetX_outX_filterX_q;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				//GET FILTER FAMILY
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + index.ToString();
				cmd.param = "filter1";
				cmd.sub = "family";
				cmd.valueHandler = RepoSet_presetX_outX_filterX_family;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				//GET FILTER SLOPE
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + index.ToString();
				cmd.param = "filter1";
				cmd.sub = "slope";
				cmd.valueHandler = RepoSet_presetX_outX_filterX_slope;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}
			}

			//GET COMPRESSOR SETTINGS
			for (int i = 1; i <= ActiveRepo.device_config.numoutput; i++)
			{
				//GET COMPRESSOR ENABLE
				cmd.operation = "get";
				// Compressor fields follow the same per-output grouping. param switches to
				// compressor and sub to each field, each with its matching handler.
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + i.ToString();
				cmd.param = "compressor";
				cmd.sub = "enable";
				cmd.valueHandler = RepoSet_presetX_outX_compressor_enable;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				//GET COMPRESSOR Threshold
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + i.ToString();
				cmd.param = "compressor";
				cmd.sub = "threshold";
				cmd.valueHandler = RepoSet_presetX_outX_compressor_threshold;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				//GET COMPRESSOR Makeup
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + i.ToString();
				cmd.param = "compressor";
				cmd.sub = "makeup";
				cmd.valueHandler = RepoSet_presetX_outX_compressor_makeup;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				//GET COMPRESSOR ratio
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + i.ToString();
				cmd.param = "compressor";
				cmd.sub = "ratio";
				cmd.valueHandler = RepoSet_presetX_outX_compressor_ratio;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				//GET COMPRESSOR knee
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + i.ToString();
				cmd.param = "compressor";
				cmd.sub = "knee";
				cmd.valueHandler = RepoSet_presetX_outX_compressor_knee;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				//GET COMPRESSOR attack
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + i.ToString();
				cmd.param = "compressor";
				cmd.sub = "attack";
				cmd.valueHandler = RepoSet_presetX_outX_compressor_attack;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				//GET COMPRESSOR hold
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + i.ToString();
				cmd.param = "compressor";
				cmd.sub = "hold";
				cmd.valueHandler = RepoSet_presetX_outX_compressor_hold;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}

				//GET COMPRESSOR Release
				cmd.operation = "get";
				cmd.section = "preset" + (presetIndex + 1).ToString();
				cmd.group = "out" + i.ToString();
				cmd.param = "compressor";
				cmd.sub = "release";
				cmd.valueHandler = RepoSet_presetX_outX_compressor_release;

				if (!(ProcessCommand_get(cmd)))
				{
					return false;
				}
			}



			// Reached only when every get above succeeded.
			return true;

		}

	}
}
