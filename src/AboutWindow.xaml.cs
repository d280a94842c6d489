/*
 * Fills an about dialog with the device's identity and its hardware and firmware revisions,
 * reading nearly every value from the application's main window, which it casts and queries each
 * time. UpdateFormValues takes one of three paths. In offline mode, placeholders appear everywhere
 * except the serial number, device name and PC application version. Devices that report PCB
 * revisions get three revision numbers, which are padded and combined. Older devices get one amp
 * code and one micro code, mapped through two lookup helpers. Afterwards the Amp 3/4 row is shown
 * or hidden by output count.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;

namespace DalviVia
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            // Size scales from a 1024x768 reference: a 1280x960 main window gives 1280*800/1024 =
            // 1000 wide and 960*600/768 = 750 high.
            Width = ((MainWindow)App.Current.MainWindow).Width * 800 / 1024;
            Height = ((MainWindow)App.Current.MainWindow).Height * 600 / 768;
        }

        private string GetMicroPcbRevFromPcbCode(string pcbCode)
        {
            // Codes "1", "2" and "3" all display as "00"; any other code, including null, gives
            // "Unknown".
            if (pcbCode == "1")
                return "00";
            else if (pcbCode == "2")
                return "00";
            else if (pcbCode == "3")
                return "00";

            return "Unknown";
        }

        private string GetAmpPcbRevFromPcbCode(string pcbCode)
        {
            // Only amp codes "6" and "11" are recognised, both shown as "00"; everything else is
            // "Unknown".
            if (pcbCode == "6")
                return "00";
            else if (pcbCode == "11")
                return "00";
            return "Unknown";
        }

        public void UpdateFormValues()
        {
            string modelName = ((MainWindow)App.Current.MainWindow).GetModelName();
            textBlock_AM.Text = "Northwind Audio " + modelName;

            // Amp Firmware Versions
            if (((MainWindow)App.Current.MainWindow).OfflineModeFlag)
            {
                textBlock_Amp12PcbRev.Text = "Offline";
                textBlock_Amp34PcbRev.Text = "Offline";
                textBlock_MicroPcbRev.Text = "Offline";
                textBlock_SerialNumber.Text = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_serial();
                textBlock_DeviceName.Text = ((MainWindow)App.Current.MainWindow).RepoGet_device_config_name();
                textBlock_Bootloader.Text = "Offline";
                textBlock_FirmwareRevision.Text = "Offline";
                textBlock_DSPRevision.Text = "Offline";
                textBlock_PCApplicationRevision.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            else
            {
                string displayPcbRevAmp12 = "Unknown";
                string displayPcbRevAmp34 = "Unknown";
                string displayPcbRevMicro = "Unknown";
                // Normalised to "" so the later Equals and Length calls on the sub revision have a
                // string to work with.
                string displayPcbSubRevMicro = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_mcu();
                if (string.IsNullOrEmpty(displayPcbSubRevMicro)) displayPcbSubRevMicro = "";

                // Old / New AMP-RENRELIA detection
                if (((MainWindow)App.Current.MainWindow).DeviceSupportsPcbRevision())
                {
                    // New RENRELIA
                    displayPcbRevAmp12 = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_pcbrev(MainWindow.PcbRevisionIndex.PcbRevisionIndex_Amp12);
                    displayPcbRevAmp34 = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_pcbrev(MainWindow.PcbRevisionIndex.PcbRevisionIndex_Amp34);
                    displayPcbRevMicro = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_pcbrev(MainWindow.PcbRevisionIndex.PcbRevisionIndex_Micro);

                    // Single digits are zero-padded, so "3" shows as "03"; longer values pass
                    // unchanged.
                    if (displayPcbRevAmp12.Length == 1) displayPcbRevAmp12 = "0" + displayPcbRevAmp12;
                    if (displayPcbRevAmp34.Length == 1) displayPcbRevAmp34 = "0" + displayPcbRevAmp34;
                    if (displayPcbRevMicro.Length == 1) displayPcbRevMicro = "0" + displayPcbRevMicro;

                    // A micro revision of "00" whose MCU version reads "L100RC" is displayed as
                    // revision 01.
                    if (displayPcbRevMicro.Equals("00"))
                    {
                        if (displayPcbSubRevMicro.Equals("L100RC"))
                            displayPcbRevMicro = "01";
                    }

                    // The MCU version is appended only when it has more than one character: "02"
                    // with "AB" becomes "02:AB".
                    if (displayPcbSubRevMicro.Length > 1)
                        displayPcbRevMicro = displayPcbRevMicro + ":" + displayPcbSubRevMicro;

                    // A reported 255 displays as "Unknown".
                    if (displayPcbRevAmp12.Equals("255")) displayPcbRevAmp12 = "Unknown";
                    if (displayPcbRevAmp34.Equals("255")) displayPcbRevAmp34 = "Unknown";
                    if (displayPcbRevMicro.Equals("255")) displayPcbRevMicro = "Unknown";
                }
                else
                {
                    // Old RENRELIA
                    string fetchedPcbCodeAmp = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_amp();
                    string fetchedPcbCodeMicro = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_hardware();
                    // Both amp rows are derived from the same single amp code, so they always show
                    // the same text on this path.
                    displayPcbRevAmp12 = GetAmpPcbRevFromPcbCode(fetchedPcbCodeAmp);
                    displayPcbRevAmp34 = GetAmpPcbRevFromPcbCode(fetchedPcbCodeAmp);
                    displayPcbRevMicro = GetMicroPcbRevFromPcbCode(fetchedPcbCodeMicro);
                }

                textBlock_Amp12PcbRev.Text = displayPcbRevAmp12;
                textBlock_Amp34PcbRev.Text = displayPcbRevAmp34;
                textBlock_MicroPcbRev.Text = displayPcbRevMicro;

                // MCU Device Information
                textBlock_SerialNumber.Text = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_serial();
                textBlock_DeviceName.Text = ((MainWindow)App.Current.MainWindow).RepoGet_device_config_name();
                textBlock_Bootloader.Text = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_boot();
                textBlock_FirmwareRevision.Text = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_app();
                textBlock_DSPRevision.Text = ((MainWindow)App.Current.MainWindow).RepoGet_device_version_dsp();

                // HMI Software Revision
                textBlock_PCApplicationRevision.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }

            // The Amp 3/4 label and value are visible only for a four-output device; Hidden keeps
            // their layout space reserved.
            if (((MainWindow)App.Current.MainWindow).RepoGet_device_config_numoutput() == 4)
            {
                label_Amp34PcbRev.Visibility = Visibility.Visible;
                textBlock_Amp34PcbRev.Visibility = Visibility.Visible;
            }
            else
            {
                label_Amp34PcbRev.Visibility = Visibility.Hidden;
                textBlock_Amp34PcbRev.Visibility = Visibility.Hidden;
            }
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left) DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link's absolute URI is started as a process, and marking the event handled keeps
            // the hyperlink from navigating itself.
            var si = new ProcessStartInfo(e.Uri.AbsoluteUri);
            Process.Start(si);
            e.Handled = true;
        }
    }
}
