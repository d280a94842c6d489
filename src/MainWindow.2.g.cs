#pragma warning disable 1591

namespace DalviVia {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 21 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_TopBanner;
        
        #line default
        #line hidden
        
        
        #line 26 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ComboBox comboBox_preset_action;
        
        #line default
        #line hidden
        
        
        #line 28 "..\..\MainWindow.xaml"
        internal System.Windows.Shapes.Rectangle rectangle_DeviceName;
        
        #line default
        #line hidden
        
        
        #line 29 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textBox_DeviceName;
        
        #line default
        #line hidden
        
        
        #line 31 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label label_offline_select_device;
        
        #line default
        #line hidden
        
        
        #line 32 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ComboBox comboBox_device_selection;
        
        #line default
        #line hidden
        
        
        #line 33 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label label_comport_status;
        
        #line default
        #line hidden
        
        
        #line 34 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_connect;
        
        #line default
        #line hidden
        
        
        #line 36 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_Minimize;
        
        #line default
        #line hidden
        
        
        #line 37 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_Restore;
        
        #line default
        #line hidden
        
        
        #line 38 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_Exit;
        
        #line default
        #line hidden
        
        
        #line 44 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.GroupBox groupBox_Inputs;
        
        #line default
        #line hidden
        
        
        #line 45 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Inputs;
        
        #line default
        #line hidden
        
        
        #line 49 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_Input_in1_width;
        
        #line default
        #line hidden
        
        
        #line 50 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_Input_in2_width;
        
        #line default
        #line hidden
        
        
        #line 51 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_Input_in3_width;
        
        #line default
        #line hidden
        
        
        #line 52 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_Input_in4_width;
        
        #line default
        #line hidden
        
        
        #line 53 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_Input_in5_width;
        
        #line default
        #line hidden
        
        
        #line 57 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Input1;
        
        #line default
        #line hidden
        
        
        #line 58 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_in1;
        
        #line default
        #line hidden
        
        
        #line 60 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textbox_in1;
        
        #line default
        #line hidden
        
        
        #line 61 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in1;
        
        #line default
        #line hidden
        
        
        #line 62 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_levelo_in1;
        
        #line default
        #line hidden
        
        
        #line 63 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider slider_vol_in1;
        
        #line default
        #line hidden
        
        
        #line 64 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_in1;
        
        #line default
        #line hidden
        
        
        #line 67 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Input2;
        
        #line default
        #line hidden
        
        
        #line 68 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_in2;
        
        #line default
        #line hidden
        
        
        #line 70 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textbox_in2;
        
        #line default
        #line hidden
        
        
        #line 71 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in2;
        
        #line default
        #line hidden
        
        
        #line 72 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_levelo_in2;
        
        #line default
        #line hidden
        
        
        #line 73 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider slider_vol_in2;
        
        #line default
        #line hidden
        
        
        #line 74 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_in2;
        
        #line default
        #line hidden
        
        
        #line 77 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Input3;
        
        #line default
        #line hidden
        
        
        #line 78 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_in3;
        
        #line default
        #line hidden
        
        
        #line 80 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textbox_in3;
        
        #line default
        #line hidden
        
        
        #line 81 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in3;
        
        #line default
        #line hidden
        
        
        #line 82 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_levelo_in3;
        
        #line default
        #line hidden
        
        
        #line 83 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider slider_vol_in3;
        
        #line default
        #line hidden
        
        
        #line 84 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_in3;
        
        #line default
        #line hidden
        
        
        #line 87 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Input4;
        
        #line default
        #line hidden
        
        
        #line 88 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_in4;
        
        #line default
        #line hidden
        
        
        #line 90 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textbox_in4;
        
        #line default
        #line hidden
        
        
        #line 91 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in4;
        
        #line default
        #line hidden
        
        
        #line 92 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_levelo_in4;
        
        #line default
        #line hidden
        
        
        #line 93 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider slider_vol_in4;
        
        #line default
        #line hidden
        
        
        #line 94 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_in4;
        
        #line default
        #line hidden
        
        
        #line 97 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Input5;
        
        #line default
        #line hidden
        
        
        #line 99 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ComboBox comboBox_in5_selection;
        
        #line default
        #line hidden
        
        
        #line 100 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_levelo_in5;
        
        #line default
        #line hidden
        
        
        #line 101 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider slider_vol_in5;
        
        #line default
        #line hidden
        
        
        #line 102 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_in5;
        
        #line default
        #line hidden
        
        
        #line 106 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.GroupBox groupBox_InputSelection;
        
        #line default
        #line hidden
        
        
        #line 107 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection;
        
        #line default
        #line hidden
        
        
        #line 111 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_InputSelection_out1_width;
        
        #line default
        #line hidden
        
        
        #line 112 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_InputSelection_out2_width;
        
        #line default
        #line hidden
        
        
        #line 113 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_InputSelection_out3_width;
        
        #line default
        #line hidden
        
        
        #line 114 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_InputSelection_out4_width;
        
        #line default
        #line hidden
        
        
        #line 115 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_InputSelection_label_width;
        
        #line default
        #line hidden
        
        
        #line 118 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out1;
        
        #line default
        #line hidden
        
        
        #line 121 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out1_label_height;
        
        #line default
        #line hidden
        
        
        #line 122 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out1_in1_height;
        
        #line default
        #line hidden
        
        
        #line 123 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out1_in2_height;
        
        #line default
        #line hidden
        
        
        #line 124 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out1_in3_height;
        
        #line default
        #line hidden
        
        
        #line 125 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out1_in4_height;
        
        #line default
        #line hidden
        
        
        #line 126 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out1_in5_height;
        
        #line default
        #line hidden
        
        
        #line 127 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out1_label;
        
        #line default
        #line hidden
        
        
        #line 130 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out1_in1;
        
        #line default
        #line hidden
        
        
        #line 131 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out1_in1;
        
        #line default
        #line hidden
        
        
        #line 132 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out1_in2;
        
        #line default
        #line hidden
        
        
        #line 133 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out1_in2;
        
        #line default
        #line hidden
        
        
        #line 134 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out1_in3;
        
        #line default
        #line hidden
        
        
        #line 135 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out1_in3;
        
        #line default
        #line hidden
        
        
        #line 136 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out1_in4;
        
        #line default
        #line hidden
        
        
        #line 137 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out1_in4;
        
        #line default
        #line hidden
        
        
        #line 138 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out1_in5;
        
        #line default
        #line hidden
        
        
        #line 139 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out1_in5;
        
        #line default
        #line hidden
        
        
        #line 143 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out2;
        
        #line default
        #line hidden
        
        
        #line 145 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out2_label_height;
        
        #line default
        #line hidden
        
        
        #line 146 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out2_in1_height;
        
        #line default
        #line hidden
        
        
        #line 147 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out2_in2_height;
        
        #line default
        #line hidden
        
        
        #line 148 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out2_in3_height;
        
        #line default
        #line hidden
        
        
        #line 149 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out2_in4_height;
        
        #line default
        #line hidden
        
        
        #line 150 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out2_in5_height;
        
        #line default
        #line hidden
        
        
        #line 151 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out2_label;
        
        #line default
        #line hidden
        
        
        #line 154 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out2_in1;
        
        #line default
        #line hidden
        
        
        #line 155 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out2_in1;
        
        #line default
        #line hidden
        
        
        #line 156 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out2_in2;
        
        #line default
        #line hidden
        
        
        #line 157 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out2_in2;
        
        #line default
        #line hidden
        
        
        #line 158 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out2_in3;
        
        #line default
        #line hidden
        
        
        #line 159 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out2_in3;
        
        #line default
        #line hidden
        
        
        #line 160 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out2_in4;
        
        #line default
        #line hidden
        
        
        #line 161 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out2_in4;
        
        #line default
        #line hidden
        
        
        #line 162 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out2_in5;
        
        #line default
        #line hidden
        
        
        #line 163 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out2_in5;
        
        #line default
        #line hidden
        
        
        #line 167 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out3;
        
        #line default
        #line hidden
        
        
        #line 169 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out3_label_height;
        
        #line default
        #line hidden
        
        
        #line 170 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out3_in1_height;
        
        #line default
        #line hidden
        
        
        #line 171 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out3_in2_height;
        
        #line default
        #line hidden
        
        
        #line 172 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out3_in3_height;
        
        #line default
        #line hidden
        
        
        #line 173 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out3_in4_height;
        
        #line default
        #line hidden
        
        
        #line 174 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out3_in5_height;
        
        #line default
        #line hidden
        
        
        #line 175 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out3_label;
        
        #line default
        #line hidden
        
        
        #line 178 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out3_in1;
        
        #line default
        #line hidden
        
        
        #line 179 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out3_in1;
        
        #line default
        #line hidden
        
        
        #line 180 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out3_in2;
        
        #line default
        #line hidden
        
        
        #line 181 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out3_in2;
        
        #line default
        #line hidden
        
        
        #line 182 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out3_in3;
        
        #line default
        #line hidden
        
        
        #line 183 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out3_in3;
        
        #line default
        #line hidden
        
        
        #line 184 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out3_in4;
        
        #line default
        #line hidden
        
        
        #line 185 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out3_in4;
        
        #line default
        #line hidden
        
        
        #line 186 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out3_in5;
        
        #line default
        #line hidden
        
        
        #line 187 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out3_in5;
        
        #line default
        #line hidden
        
        
        #line 191 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out4;
        
        #line default
        #line hidden
        
        
        #line 193 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out4_label_height;
        
        #line default
        #line hidden
        
        
        #line 194 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out4_in1_height;
        
        #line default
        #line hidden
        
        
        #line 195 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out4_in2_height;
        
        #line default
        #line hidden
        
        
        #line 196 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out4_in3_height;
        
        #line default
        #line hidden
        
        
        #line 197 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out4_in4_height;
        
        #line default
        #line hidden
        
        
        #line 198 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_out4_in5_height;
        
        #line default
        #line hidden
        
        
        #line 199 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out4_label;
        
        #line default
        #line hidden
        
        
        #line 202 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out4_in1;
        
        #line default
        #line hidden
        
        
        #line 203 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out4_in1;
        
        #line default
        #line hidden
        
        
        #line 204 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out4_in2;
        
        #line default
        #line hidden
        
        
        #line 205 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out4_in2;
        
        #line default
        #line hidden
        
        
        #line 206 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out4_in3;
        
        #line default
        #line hidden
        
        
        #line 207 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out4_in3;
        
        #line default
        #line hidden
        
        
        #line 208 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out4_in4;
        
        #line default
        #line hidden
        
        
        #line 209 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out4_in4;
        
        #line default
        #line hidden
        
        
        #line 210 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_out4_in5;
        
        #line default
        #line hidden
        
        
        #line 211 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_mix_out4_in5;
        
        #line default
        #line hidden
        
        
        #line 215 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_labels;
        
        #line default
        #line hidden
        
        
        #line 217 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_label_header_height;
        
        #line default
        #line hidden
        
        
        #line 218 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_label_in1_height;
        
        #line default
        #line hidden
        
        
        #line 219 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_label_in2_height;
        
        #line default
        #line hidden
        
        
        #line 220 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_label_in3_height;
        
        #line default
        #line hidden
        
        
        #line 221 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_label_in4_height;
        
        #line default
        #line hidden
        
        
        #line 222 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RowDefinition grid_InputSelection_label_in5_height;
        
        #line default
        #line hidden
        
        
        #line 223 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_label_in1;
        
        #line default
        #line hidden
        
        
        #line 224 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_label_in2;
        
        #line default
        #line hidden
        
        
        #line 225 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_label_in3;
        
        #line default
        #line hidden
        
        
        #line 226 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_label_in4;
        
        #line default
        #line hidden
        
        
        #line 227 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_InputSelection_label_in5;
        
        #line default
        #line hidden
        
        
        #line 229 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Image swish_png;
        
        #line default
        #line hidden
        
        
        #line 233 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.GroupBox groupBox_Outputs;
        
        #line default
        #line hidden
        
        
        #line 234 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Outputs;
        
        #line default
        #line hidden
        
        
        #line 241 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_Output_out1_width;
        
        #line default
        #line hidden
        
        
        #line 242 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_Output_out2_width;
        
        #line default
        #line hidden
        
        
        #line 243 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_Output_out3_width;
        
        #line default
        #line hidden
        
        
        #line 244 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_Output_out4_width;
        
        #line default
        #line hidden
        
        
        #line 248 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Output1;
        
        #line default
        #line hidden
        
        
        #line 249 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_out1;
        
        #line default
        #line hidden
        
        
        #line 251 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textbox_out1;
        
        #line default
        #line hidden
        
        
        #line 252 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out1;
        
        #line default
        #line hidden
        
        
        #line 253 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider slider_vol_out1;
        
        #line default
        #line hidden
        
        
        #line 254 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out1;
        
        #line default
        #line hidden
        
        
        #line 255 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out1;
        
        #line default
        #line hidden
        
        
        #line 258 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Output2;
        
        #line default
        #line hidden
        
        
        #line 259 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_out2;
        
        #line default
        #line hidden
        
        
        #line 261 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textbox_out2;
        
        #line default
        #line hidden
        
        
        #line 262 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out2;
        
        #line default
        #line hidden
        
        
        #line 263 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider slider_vol_out2;
        
        #line default
        #line hidden
        
        
        #line 264 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out2;
        
        #line default
        #line hidden
        
        
        #line 265 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out2;
        
        #line default
        #line hidden
        
        
        #line 268 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Output3;
        
        #line default
        #line hidden
        
        
        #line 269 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_out3;
        
        #line default
        #line hidden
        
        
        #line 271 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textbox_out3;
        
        #line default
        #line hidden
        
        
        #line 272 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out3;
        
        #line default
        #line hidden
        
        
        #line 273 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider slider_vol_out3;
        
        #line default
        #line hidden
        
        
        #line 274 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out3;
        
        #line default
        #line hidden
        
        
        #line 275 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out3;
        
        #line default
        #line hidden
        
        
        #line 278 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_Output4;
        
        #line default
        #line hidden
        
        
        #line 279 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_out4;
        
        #line default
        #line hidden
        
        
        #line 281 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textbox_out4;
        
        #line default
        #line hidden
        
        
        #line 282 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out4;
        
        #line default
        #line hidden
        
        
        #line 283 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Slider slider_vol_out4;
        
        #line default
        #line hidden
        
        
        #line 284 "..\..\MainWindow.xaml"
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out4;
        
        #line default
        #line hidden
        
        
        #line 285 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out4;
        
        #line default
        #line hidden
        
        
        #line 289 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.GroupBox groupBoxOutputControl;
        
        #line default
        #line hidden
        
        
        #line 290 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_OutputControl;
        
        #line default
        #line hidden
        
        
        #line 296 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_OutputControl_out1_width;
        
        #line default
        #line hidden
        
        
        #line 297 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_OutputControl_out2_width;
        
        #line default
        #line hidden
        
        
        #line 298 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_OutputControl_out3_width;
        
        #line default
        #line hidden
        
        
        #line 299 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_OutputControl_out4_width;
        
        #line default
        #line hidden
        
        
        #line 300 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition grid_OutputControl_label_width;
        
        #line default
        #line hidden
        
        
        #line 303 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_OutputControl_out1;
        
        #line default
        #line hidden
        
        
        #line 304 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_out1_typeHi;
        
        #line default
        #line hidden
        
        
        #line 305 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_out1_typeLo;
        
        #line default
        #line hidden
        
        
        #line 310 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_filter_out1;
        
        #line default
        #line hidden
        
        
        #line 311 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_compressor_out1;
        
        #line default
        #line hidden
        
        
        #line 312 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out1;
        
        #line default
        #line hidden
        
        
        #line 313 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_extmute_out1;
        
        #line default
        #line hidden
        
        
        #line 316 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label label_amp_temperature_out1_2;
        
        #line default
        #line hidden
        
        
        #line 317 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label label_amp_status_out1;
        
        #line default
        #line hidden
        
        
        #line 320 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_OutputControl_out2;
        
        #line default
        #line hidden
        
        
        #line 321 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_out2_typeHi;
        
        #line default
        #line hidden
        
        
        #line 322 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_out2_typeLo;
        
        #line default
        #line hidden
        
        
        #line 327 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_filter_out2;
        
        #line default
        #line hidden
        
        
        #line 328 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_compressor_out2;
        
        #line default
        #line hidden
        
        
        #line 329 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out2;
        
        #line default
        #line hidden
        
        
        #line 330 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_extmute_out2;
        
        #line default
        #line hidden
        
        
        #line 333 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label label_amp_status_out2;
        
        #line default
        #line hidden
        
        
        #line 336 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_OutputControl_out3;
        
        #line default
        #line hidden
        
        
        #line 337 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_out3_typeHi;
        
        #line default
        #line hidden
        
        
        #line 338 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_out3_typeLo;
        
        #line default
        #line hidden
        
        
        #line 343 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_filter_out3;
        
        #line default
        #line hidden
        
        
        #line 344 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_compressor_out3;
        
        #line default
        #line hidden
        
        
        #line 345 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out3;
        
        #line default
        #line hidden
        
        
        #line 346 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_extmute_out3;
        
        #line default
        #line hidden
        
        
        #line 349 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label label_amp_temperature_out3_4;
        
        #line default
        #line hidden
        
        
        #line 350 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label label_amp_status_out3;
        
        #line default
        #line hidden
        
        
        #line 353 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_OutputControl_out4;
        
        #line default
        #line hidden
        
        
        #line 354 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_out4_typeHi;
        
        #line default
        #line hidden
        
        
        #line 355 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton radioButton_out4_typeLo;
        
        #line default
        #line hidden
        
        
        #line 360 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_filter_out4;
        
        #line default
        #line hidden
        
        
        #line 361 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_compressor_out4;
        
        #line default
        #line hidden
        
        
        #line 362 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out4;
        
        #line default
        #line hidden
        
        
        #line 363 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Primitives.ToggleButton button_extmute_out4;
        
        #line default
        #line hidden
        
        
        #line 366 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label label_amp_status_out4;
        
        #line default
        #line hidden
        
        
        #line 369 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_OutputControl_labels;
        
        #line default
        #line hidden
        
        
        #line 374 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Grid grid_BottomBanner;
        
        #line default
        #line hidden
        
        
        #line 376 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_Manual;
        
        #line default
        #line hidden
        
        
        #line 378 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_Website;
        
        #line default
        #line hidden
        
        
        #line 379 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_About;
        
        #line default
        #line hidden
        
        
        #line 380 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_Developer;
        
        #line default
        #line hidden
        
        
        #line 381 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_UpdateFirmware;
        
        #line default
        #line hidden
        
        
        #line 382 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_SaveConfig;
        
        #line default
        #line hidden
        
        
        #line 383 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_LoadConfig;
        
        #line default
        #line hidden
        
        
        #line 384 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_Admin;
        
        #line default
        #line hidden
        
        
        #line 385 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_RestoreDefaults;
        
        #line default
        #line hidden
        
        
        #line 386 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button button_AutoStandby;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/RENRELIA Control Software;component/mainwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\MainWindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 8 "..\..\MainWindow.xaml"
            ((DalviVia.MainWindow)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.MainWindow_Closing);
            
            #line default
            #line hidden
            return;
            case 2:
            
            #line 20 "..\..\MainWindow.xaml"
            ((System.Windows.Shapes.Rectangle)(target)).MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.TopBanner_MouseDown);
            
            #line default
            #line hidden
            return;
            case 3:
            this.grid_TopBanner = ((System.Windows.Controls.Grid)(target));
            
            #line 21 "..\..\MainWindow.xaml"
            this.grid_TopBanner.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.TopBanner_MouseDown);
            
            #line default
            #line hidden
            return;
            case 4:
            this.comboBox_preset_action = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 5:
            this.rectangle_DeviceName = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 6:
            this.textBox_DeviceName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 7:
            this.label_offline_select_device = ((System.Windows.Controls.Label)(target));
            return;
            case 8:
            this.comboBox_device_selection = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 9:
            this.label_comport_status = ((System.Windows.Controls.Label)(target));
            return;
            case 10:
            this.button_connect = ((System.Windows.Controls.Button)(target));
            
            #line 34 "..\..\MainWindow.xaml"
            this.button_connect.Click += new System.Windows.RoutedEventHandler(this.Button_Connect_Click);
            
            #line default
            #line hidden
            return;
            case 11:
            this.button_Minimize = ((System.Windows.Controls.Button)(target));
            
            #line 36 "..\..\MainWindow.xaml"
            this.button_Minimize.Click += new System.Windows.RoutedEventHandler(this.Button_Minimize_Click);
            
            #line default
            #line hidden
            return;
            case 12:
            this.button_Restore = ((System.Windows.Controls.Button)(target));
            
            #line 37 "..\..\MainWindow.xaml"
            this.button_Restore.Click += new System.Windows.RoutedEventHandler(this.Button_Restore_Click);
            
            #line default
            #line hidden
            return;
            case 13:
            this.button_Exit = ((System.Windows.Controls.Button)(target));
            
            #line 38 "..\..\MainWindow.xaml"
            this.button_Exit.Click += new System.Windows.RoutedEventHandler(this.Button_Exit_Click);
            
            #line default
            #line hidden
            return;
            case 14:
            this.groupBox_Inputs = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 15:
            this.grid_Inputs = ((System.Windows.Controls.Grid)(target));
            return;
            case 16:
            this.grid_Input_in1_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 17:
            this.grid_Input_in2_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 18:
            this.grid_Input_in3_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 19:
            this.grid_Input_in4_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 20:
            this.grid_Input_in5_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 21:
            this.grid_Input1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 22:
            this.button_in1 = ((System.Windows.Controls.Button)(target));
            return;
            case 23:
            this.textbox_in1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 24:
            this.progressBar_leveli_in1 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 25:
            this.progressBar_levelo_in1 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 26:
            this.slider_vol_in1 = ((System.Windows.Controls.Slider)(target));
            return;
            case 27:
            this.UpDown_vol_in1 = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 64 "..\..\MainWindow.xaml"
            this.UpDown_vol_in1.Spinned += new System.EventHandler<Xceed.Wpf.Toolkit.SpinEventArgs>(this.DoubleUpDown_Spinned);
            
            #line default
            #line hidden
            return;
            case 28:
            this.grid_Input2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 29:
            this.button_in2 = ((System.Windows.Controls.Button)(target));
            return;
            case 30:
            this.textbox_in2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 31:
            this.progressBar_leveli_in2 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 32:
            this.progressBar_levelo_in2 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 33:
            this.slider_vol_in2 = ((System.Windows.Controls.Slider)(target));
            return;
            case 34:
            this.UpDown_vol_in2 = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 74 "..\..\MainWindow.xaml"
            this.UpDown_vol_in2.Spinned += new System.EventHandler<Xceed.Wpf.Toolkit.SpinEventArgs>(this.DoubleUpDown_Spinned);
            
            #line default
            #line hidden
            return;
            case 35:
            this.grid_Input3 = ((System.Windows.Controls.Grid)(target));
            return;
            case 36:
            this.button_in3 = ((System.Windows.Controls.Button)(target));
            return;
            case 37:
            this.textbox_in3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 38:
            this.progressBar_leveli_in3 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 39:
            this.progressBar_levelo_in3 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 40:
            this.slider_vol_in3 = ((System.Windows.Controls.Slider)(target));
            return;
            case 41:
            this.UpDown_vol_in3 = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 84 "..\..\MainWindow.xaml"
            this.UpDown_vol_in3.Spinned += new System.EventHandler<Xceed.Wpf.Toolkit.SpinEventArgs>(this.DoubleUpDown_Spinned);
            
            #line default
            #line hidden
            return;
            case 42:
            this.grid_Input4 = ((System.Windows.Controls.Grid)(target));
            return;
            case 43:
            this.button_in4 = ((System.Windows.Controls.Button)(target));
            return;
            case 44:
            this.textbox_in4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 45:
            this.progressBar_leveli_in4 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 46:
            this.progressBar_levelo_in4 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 47:
            this.slider_vol_in4 = ((System.Windows.Controls.Slider)(target));
            return;
            case 48:
            this.UpDown_vol_in4 = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 94 "..\..\MainWindow.xaml"
            this.UpDown_vol_in4.Spinned += new System.EventHandler<Xceed.Wpf.Toolkit.SpinEventArgs>(this.DoubleUpDown_Spinned);
            
            #line default
            #line hidden
            return;
            case 49:
            this.grid_Input5 = ((System.Windows.Controls.Grid)(target));
            return;
            case 50:
            this.comboBox_in5_selection = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 51:
            this.progressBar_levelo_in5 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 52:
            this.slider_vol_in5 = ((System.Windows.Controls.Slider)(target));
            return;
            case 53:
            this.UpDown_vol_in5 = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 102 "..\..\MainWindow.xaml"
            this.UpDown_vol_in5.Spinned += new System.EventHandler<Xceed.Wpf.Toolkit.SpinEventArgs>(this.DoubleUpDown_Spinned);
            
            #line default
            #line hidden
            return;
            case 54:
            this.groupBox_InputSelection = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 55:
            this.grid_InputSelection = ((System.Windows.Controls.Grid)(target));
            return;
            case 56:
            this.grid_InputSelection_out1_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 57:
            this.grid_InputSelection_out2_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 58:
            this.grid_InputSelection_out3_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 59:
            this.grid_InputSelection_out4_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 60:
            this.grid_InputSelection_label_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 61:
            this.grid_InputSelection_out1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 62:
            this.grid_InputSelection_out1_label_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 63:
            this.grid_InputSelection_out1_in1_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 64:
            this.grid_InputSelection_out1_in2_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 65:
            this.grid_InputSelection_out1_in3_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 66:
            this.grid_InputSelection_out1_in4_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 67:
            this.grid_InputSelection_out1_in5_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 68:
            this.grid_InputSelection_out1_label = ((System.Windows.Controls.Grid)(target));
            return;
            case 69:
            this.grid_InputSelection_out1_in1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 70:
            this.radioButton_mix_out1_in1 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 71:
            this.grid_InputSelection_out1_in2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 72:
            this.radioButton_mix_out1_in2 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 73:
            this.grid_InputSelection_out1_in3 = ((System.Windows.Controls.Grid)(target));
            return;
            case 74:
            this.radioButton_mix_out1_in3 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 75:
            this.grid_InputSelection_out1_in4 = ((System.Windows.Controls.Grid)(target));
            return;
            case 76:
            this.radioButton_mix_out1_in4 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 77:
            this.grid_InputSelection_out1_in5 = ((System.Windows.Controls.Grid)(target));
            return;
            case 78:
            this.radioButton_mix_out1_in5 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 79:
            this.grid_InputSelection_out2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 80:
            this.grid_InputSelection_out2_label_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 81:
            this.grid_InputSelection_out2_in1_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 82:
            this.grid_InputSelection_out2_in2_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 83:
            this.grid_InputSelection_out2_in3_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 84:
            this.grid_InputSelection_out2_in4_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 85:
            this.grid_InputSelection_out2_in5_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 86:
            this.grid_InputSelection_out2_label = ((System.Windows.Controls.Grid)(target));
            return;
            case 87:
            this.grid_InputSelection_out2_in1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 88:
            this.radioButton_mix_out2_in1 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 89:
            this.grid_InputSelection_out2_in2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 90:
            this.radioButton_mix_out2_in2 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 91:
            this.grid_InputSelection_out2_in3 = ((System.Windows.Controls.Grid)(target));
            return;
            case 92:
            this.radioButton_mix_out2_in3 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 93:
            this.grid_InputSelection_out2_in4 = ((System.Windows.Controls.Grid)(target));
            return;
            case 94:
            this.radioButton_mix_out2_in4 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 95:
            this.grid_InputSelection_out2_in5 = ((System.Windows.Controls.Grid)(target));
            return;
            case 96:
            this.radioButton_mix_out2_in5 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 97:
            this.grid_InputSelection_out3 = ((System.Windows.Controls.Grid)(target));
            return;
            case 98:
            this.grid_InputSelection_out3_label_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 99:
            this.grid_InputSelection_out3_in1_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 100:
            this.grid_InputSelection_out3_in2_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 101:
            this.grid_InputSelection_out3_in3_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 102:
            this.grid_InputSelection_out3_in4_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 103:
            this.grid_InputSelection_out3_in5_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 104:
            this.grid_InputSelection_out3_label = ((System.Windows.Controls.Grid)(target));
            return;
            case 105:
            this.grid_InputSelection_out3_in1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 106:
            this.radioButton_mix_out3_in1 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 107:
            this.grid_InputSelection_out3_in2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 108:
            this.radioButton_mix_out3_in2 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 109:
            this.grid_InputSelection_out3_in3 = ((System.Windows.Controls.Grid)(target));
            return;
            case 110:
            this.radioButton_mix_out3_in3 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 111:
            this.grid_InputSelection_out3_in4 = ((System.Windows.Controls.Grid)(target));
            return;
            case 112:
            this.radioButton_mix_out3_in4 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 113:
            this.grid_InputSelection_out3_in5 = ((System.Windows.Controls.Grid)(target));
            return;
            case 114:
            this.radioButton_mix_out3_in5 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 115:
            this.grid_InputSelection_out4 = ((System.Windows.Controls.Grid)(target));
            return;
            case 116:
            this.grid_InputSelection_out4_label_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 117:
            this.grid_InputSelection_out4_in1_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 118:
            this.grid_InputSelection_out4_in2_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 119:
            this.grid_InputSelection_out4_in3_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 120:
            this.grid_InputSelection_out4_in4_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 121:
            this.grid_InputSelection_out4_in5_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 122:
            this.grid_InputSelection_out4_label = ((System.Windows.Controls.Grid)(target));
            return;
            case 123:
            this.grid_InputSelection_out4_in1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 124:
            this.radioButton_mix_out4_in1 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 125:
            this.grid_InputSelection_out4_in2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 126:
            this.radioButton_mix_out4_in2 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 127:
            this.grid_InputSelection_out4_in3 = ((System.Windows.Controls.Grid)(target));
            return;
            case 128:
            this.radioButton_mix_out4_in3 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 129:
            this.grid_InputSelection_out4_in4 = ((System.Windows.Controls.Grid)(target));
            return;
            case 130:
            this.radioButton_mix_out4_in4 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 131:
            this.grid_InputSelection_out4_in5 = ((System.Windows.Controls.Grid)(target));
            return;
            case 132:
            this.radioButton_mix_out4_in5 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 133:
            this.grid_InputSelection_labels = ((System.Windows.Controls.Grid)(target));
            return;
            case 134:
            this.grid_InputSelection_label_header_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 135:
            this.grid_InputSelection_label_in1_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 136:
            this.grid_InputSelection_label_in2_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 137:
            this.grid_InputSelection_label_in3_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 138:
            this.grid_InputSelection_label_in4_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 139:
            this.grid_InputSelection_label_in5_height = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 140:
            this.grid_InputSelection_label_in1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 141:
            this.grid_InputSelection_label_in2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 142:
            this.grid_InputSelection_label_in3 = ((System.Windows.Controls.Grid)(target));
            return;
            case 143:
            this.grid_InputSelection_label_in4 = ((System.Windows.Controls.Grid)(target));
            return;
            case 144:
            this.grid_InputSelection_label_in5 = ((System.Windows.Controls.Grid)(target));
            return;
            case 145:
            this.swish_png = ((System.Windows.Controls.Image)(target));
            return;
            case 146:
            this.groupBox_Outputs = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 147:
            this.grid_Outputs = ((System.Windows.Controls.Grid)(target));
            return;
            case 148:
            this.grid_Output_out1_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 149:
            this.grid_Output_out2_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 150:
            this.grid_Output_out3_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 151:
            this.grid_Output_out4_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 152:
            this.grid_Output1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 153:
            this.button_out1 = ((System.Windows.Controls.Button)(target));
            return;
            case 154:
            this.textbox_out1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 155:
            this.progressBar_levelo_out1 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 156:
            this.slider_vol_out1 = ((System.Windows.Controls.Slider)(target));
            return;
            case 157:
            this.UpDown_vol_out1 = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 254 "..\..\MainWindow.xaml"
            this.UpDown_vol_out1.Spinned += new System.EventHandler<Xceed.Wpf.Toolkit.SpinEventArgs>(this.DoubleUpDown_Spinned);
            
            #line default
            #line hidden
            return;
            case 158:
            this.button_mute_out1 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 255 "..\..\MainWindow.xaml"
            this.button_mute_out1.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_mute_out1_Click);
            
            #line default
            #line hidden
            return;
            case 159:
            this.grid_Output2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 160:
            this.button_out2 = ((System.Windows.Controls.Button)(target));
            return;
            case 161:
            this.textbox_out2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 162:
            this.progressBar_levelo_out2 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 163:
            this.slider_vol_out2 = ((System.Windows.Controls.Slider)(target));
            return;
            case 164:
            this.UpDown_vol_out2 = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 264 "..\..\MainWindow.xaml"
            this.UpDown_vol_out2.Spinned += new System.EventHandler<Xceed.Wpf.Toolkit.SpinEventArgs>(this.DoubleUpDown_Spinned);
            
            #line default
            #line hidden
            return;
            case 165:
            this.button_mute_out2 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 265 "..\..\MainWindow.xaml"
            this.button_mute_out2.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_mute_out2_Click);
            
            #line default
            #line hidden
            return;
            case 166:
            this.grid_Output3 = ((System.Windows.Controls.Grid)(target));
            return;
            case 167:
            this.button_out3 = ((System.Windows.Controls.Button)(target));
            return;
            case 168:
            this.textbox_out3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 169:
            this.progressBar_levelo_out3 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 170:
            this.slider_vol_out3 = ((System.Windows.Controls.Slider)(target));
            return;
            case 171:
            this.UpDown_vol_out3 = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 274 "..\..\MainWindow.xaml"
            this.UpDown_vol_out3.Spinned += new System.EventHandler<Xceed.Wpf.Toolkit.SpinEventArgs>(this.DoubleUpDown_Spinned);
            
            #line default
            #line hidden
            return;
            case 172:
            this.button_mute_out3 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 275 "..\..\MainWindow.xaml"
            this.button_mute_out3.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_mute_out3_Click);
            
            #line default
            #line hidden
            return;
            case 173:
            this.grid_Output4 = ((System.Windows.Controls.Grid)(target));
            return;
            case 174:
            this.button_out4 = ((System.Windows.Controls.Button)(target));
            return;
            case 175:
            this.textbox_out4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 176:
            this.progressBar_levelo_out4 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 177:
            this.slider_vol_out4 = ((System.Windows.Controls.Slider)(target));
            return;
            case 178:
            this.UpDown_vol_out4 = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 284 "..\..\MainWindow.xaml"
            this.UpDown_vol_out4.Spinned += new System.EventHandler<Xceed.Wpf.Toolkit.SpinEventArgs>(this.DoubleUpDown_Spinned);
            
            #line default
            #line hidden
            return;
            case 179:
            this.button_mute_out4 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 285 "..\..\MainWindow.xaml"
            this.button_mute_out4.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_mute_out4_Click);
            
            #line default
            #line hidden
            return;
            case 180:
            this.groupBoxOutputControl = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 181:
            this.grid_OutputControl = ((System.Windows.Controls.Grid)(target));
            return;
            case 182:
            this.grid_OutputControl_out1_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 183:
            this.grid_OutputControl_out2_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 184:
            this.grid_OutputControl_out3_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 185:
            this.grid_OutputControl_out4_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 186:
            this.grid_OutputControl_label_width = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 187:
            this.grid_OutputControl_out1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 188:
            this.radioButton_out1_typeHi = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 189:
            this.radioButton_out1_typeLo = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 190:
            this.button_filter_out1 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 310 "..\..\MainWindow.xaml"
            this.button_filter_out1.Click += new System.Windows.RoutedEventHandler(this.Button_filter_out1_Click);
            
            #line default
            #line hidden
            return;
            case 191:
            this.button_compressor_out1 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 311 "..\..\MainWindow.xaml"
            this.button_compressor_out1.Click += new System.Windows.RoutedEventHandler(this.Button_compressor_out1_Click);
            
            #line default
            #line hidden
            return;
            case 192:
            this.button_invert_out1 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 312 "..\..\MainWindow.xaml"
            this.button_invert_out1.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_invert_out1_Click);
            
            #line default
            #line hidden
            return;
            case 193:
            this.button_extmute_out1 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 313 "..\..\MainWindow.xaml"
            this.button_extmute_out1.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_extMuteEnable_out1_Click);
            
            #line default
            #line hidden
            return;
            case 194:
            this.label_amp_temperature_out1_2 = ((System.Windows.Controls.Label)(target));
            return;
            case 195:
            this.label_amp_status_out1 = ((System.Windows.Controls.Label)(target));
            return;
            case 196:
            this.grid_OutputControl_out2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 197:
            this.radioButton_out2_typeHi = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 198:
            this.radioButton_out2_typeLo = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 199:
            this.button_filter_out2 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 327 "..\..\MainWindow.xaml"
            this.button_filter_out2.Click += new System.Windows.RoutedEventHandler(this.Button_filter_out2_Click);
            
            #line default
            #line hidden
            return;
            case 200:
            this.button_compressor_out2 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 328 "..\..\MainWindow.xaml"
            this.button_compressor_out2.Click += new System.Windows.RoutedEventHandler(this.Button_compressor_out2_Click);
            
            #line default
            #line hidden
            return;
            case 201:
            this.button_invert_out2 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 329 "..\..\MainWindow.xaml"
            this.button_invert_out2.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_invert_out2_Click);
            
            #line default
            #line hidden
            return;
            case 202:
            this.button_extmute_out2 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 330 "..\..\MainWindow.xaml"
            this.button_extmute_out2.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_extMuteEnable_out2_Click);
            
            #line default
            #line hidden
            return;
            case 203:
            this.label_amp_status_out2 = ((System.Windows.Controls.Label)(target));
            return;
            case 204:
            this.grid_OutputControl_out3 = ((System.Windows.Controls.Grid)(target));
            return;
            case 205:
            this.radioButton_out3_typeHi = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 206:
            this.radioButton_out3_typeLo = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 207:
            this.button_filter_out3 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 343 "..\..\MainWindow.xaml"
            this.button_filter_out3.Click += new System.Windows.RoutedEventHandler(this.Button_filter_out3_Click);
            
            #line default
            #line hidden
            return;
            case 208:
            this.button_compressor_out3 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 344 "..\..\MainWindow.xaml"
            this.button_compressor_out3.Click += new System.Windows.RoutedEventHandler(this.Button_compressor_out3_Click);
            
            #line default
            #line hidden
            return;
            case 209:
            this.button_invert_out3 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 345 "..\..\MainWindow.xaml"
            this.button_invert_out3.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_invert_out3_Click);
            
            #line default
            #line hidden
            return;
            case 210:
            this.button_extmute_out3 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 346 "..\..\MainWindow.xaml"
            this.button_extmute_out3.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_extMuteEnable_out3_Click);
            
            #line default
            #line hidden
            return;
            case 211:
            this.label_amp_temperature_out3_4 = ((System.Windows.Controls.Label)(target));
            return;
            case 212:
            this.label_amp_status_out3 = ((System.Windows.Controls.Label)(target));
            return;
            case 213:
            this.grid_OutputControl_out4 = ((System.Windows.Controls.Grid)(target));
            return;
            case 214:
            this.radioButton_out4_typeHi = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 215:
            this.radioButton_out4_typeLo = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 216:
            this.button_filter_out4 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 360 "..\..\MainWindow.xaml"
            this.button_filter_out4.Click += new System.Windows.RoutedEventHandler(this.Button_filter_out4_Click);
            
            #line default
            #line hidden
            return;
            case 217:
            this.button_compressor_out4 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 361 "..\..\MainWindow.xaml"
            this.button_compressor_out4.Click += new System.Windows.RoutedEventHandler(this.Button_compressor_out4_Click);
            
            #line default
            #line hidden
            return;
            case 218:
            this.button_invert_out4 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 362 "..\..\MainWindow.xaml"
            this.button_invert_out4.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_invert_out4_Click);
            
            #line default
            #line hidden
            return;
            case 219:
            this.button_extmute_out4 = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
            #line 363 "..\..\MainWindow.xaml"
            this.button_extmute_out4.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_extMuteEnable_out4_Click);
            
            #line default
            #line hidden
            return;
            case 220:
            this.label_amp_status_out4 = ((System.Windows.Controls.Label)(target));
            return;
            case 221:
            this.grid_OutputControl_labels = ((System.Windows.Controls.Grid)(target));
            return;
            case 222:
            this.grid_BottomBanner = ((System.Windows.Controls.Grid)(target));
            return;
            case 223:
            this.button_Manual = ((System.Windows.Controls.Button)(target));
            
            #line 376 "..\..\MainWindow.xaml"
            this.button_Manual.Click += new System.Windows.RoutedEventHandler(this.Button_Manual_Click);
            
            #line default
            #line hidden
            return;
            case 224:
            this.button_Website = ((System.Windows.Controls.Button)(target));
            
            #line 378 "..\..\MainWindow.xaml"
            this.button_Website.Click += new System.Windows.RoutedEventHandler(this.Button_Website_Click);
            
            #line default
            #line hidden
            return;
            case 225:
            this.button_About = ((System.Windows.Controls.Button)(target));
            
            #line 379 "..\..\MainWindow.xaml"
            this.button_About.Click += new System.Windows.RoutedEventHandler(this.Button_About_Click);
            
            #line default
            #line hidden
            return;
            case 226:
            this.button_Developer = ((System.Windows.Controls.Button)(target));
            
            #line 380 "..\..\MainWindow.xaml"
            this.button_Developer.Click += new System.Windows.RoutedEventHandler(this.Button_Developer_Click);
            
            #line default
            #line hidden
            return;
            case 227:
            this.button_UpdateFirmware = ((System.Windows.Controls.Button)(target));
            
            #line 381 "..\..\MainWindow.xaml"
            this.button_UpdateFirmware.Click += new System.Windows.RoutedEventHandler(this.Button_FirmwareUpdate_Click);
            
            #line default
            #line hidden
            return;
            case 228:
            this.button_SaveConfig = ((System.Windows.Controls.Button)(target));
            
            #line 382 "..\..\MainWindow.xaml"
            this.button_SaveConfig.Click += new System.Windows.RoutedEventHandler(this.Button_SaveConfig_Click);
            
            #line default
            #line hidden
            return;
            case 229:
            this.button_LoadConfig = ((System.Windows.Controls.Button)(target));
            
            #line 383 "..\..\MainWindow.xaml"
            this.button_LoadConfig.Click += new System.Windows.RoutedEventHandler(this.Button_LoadConfig_Click);
            
            #line default
            #line hidden
            return;
            case 230:
            this.button_Admin = ((System.Windows.Controls.Button)(target));
            
            #line 384 "..\..\MainWindow.xaml"
            this.button_Admin.Click += new System.Windows.RoutedEventHandler(this.Button_Admin_Click);
            
            #line default
            #line hidden
            return;
            case 231:
            this.button_RestoreDefaults = ((System.Windows.Controls.Button)(target));
            
            #line 385 "..\..\MainWindow.xaml"
            this.button_RestoreDefaults.Click += new System.Windows.RoutedEventHandler(this.Button_RestoreDefaults_Click);
            
            #line default
            #line hidden
            return;
            case 232:
            this.button_AutoStandby = ((System.Windows.Controls.Button)(target));
            
            #line 386 "..\..\MainWindow.xaml"
            this.button_AutoStandby.Click += new System.Windows.RoutedEventHandler(this.Button_Standby_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
