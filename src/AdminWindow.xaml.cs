/*
 * Edits the login settings (enabled flag, username, password and inactivity timeout) in a topmost
 * dialog and hands them to a caller-supplied update delegate. The caller sets the public fields
 * and delegates, then calls UpdateFormValues to copy the fields into the controls. Nothing here
 * writes the fields back. Each password is held in a PasswordBox and TextBox pair, and the
 * show-password checkbox decides which of the pair is visible and which one OK reads. OK validates
 * the text and timeout, then calls performUserUpdate. When login is enabled and the main window is
 * not offline, it also tests the new credentials with performLogin before closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Security.Cryptography;
using System.Timers;
using System.Security;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for AdminWindow.xaml
    /// </summary>
    public partial class AdminWindow : Window
    {
        /// <summary>
        /// Receives the enable flag, username, password and timeout in seconds from OK; a false
        /// return keeps the window open with an error.
        /// </summary>
        public Func<bool, string, string, int, bool> performUserUpdate { get; internal set; }
        /// <summary>
        /// Called from OK with the new username and password as a test login; the window closes
        /// only when it returns true.
        /// </summary>
        public Func<string, string, bool> performLogin { get; internal set; }

        /// <summary>
        /// These fields only seed the controls through UpdateFormValues, so set them before calling
        /// it; the constructor does not read them.
        /// </summary>
        public bool UserEnabledFlag = false;

        public string TitleText = "Secure Access Admin";
        public string Username = "admin";
        public string Password = "admin";
        /// <summary>
        /// Timeout in seconds, split by UpdateFormValues into hours, minutes and seconds for the
        /// up-down controls.
        /// </summary>
        public int Timeout_s = 300;


        public AdminWindow()
        {
            InitializeComponent();

            Activate();
            Topmost = true;  // Makes new window appear as the top most

            // Scale Window Dimensions based on overall monitor size
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 510 / 1024;
            // The size follows the main window, which must be a MainWindow for the cast to
            // succeed; e.g. a 1920-wide main window gives 1920 * 510 / 1024 = 956.25.
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 346 / 768;
        }

        public void UpdateFormValues()
        {
            // TimeSpan splits the stored seconds, e.g. 3725 s gives 1 h, 2 min, 5 s.
            var t = TimeSpan.FromSeconds(Timeout_s);

            label_Title.Content = TitleText;
            textbox_Username.Text = Username;
            passwordbox_Password1.Password = Password;
            passwordbox_Password2.Password = Password;
            textbox_Password1.Text = Password;
            textbox_Password2.Text = Password;
            // Whole days are counted into the hours: 90000 s (25 h) shows as 25 h 0 min 0 s.
            upDown_secs.Value = t.Seconds;
            upDown_mins.Value = t.Minutes;
            upDown_hours.Value = (int)t.TotalHours;
            button_enable.IsChecked = UserEnabledFlag;
        }

        // Allow window to be moved
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left mouse button to be down, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left) this.DragMove();
        }

        // Close window when 'exit' button is pressed
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // If user disables login, reset username/password to defaults
        private void Button_Enable_Click(object sender, RoutedEventArgs e)
        {
            // Both the masked and the visible boxes are reset, so the OK check reads the defaults
            // whether or not the password is being shown.
            if((sender as ToggleButton).IsChecked == false)
            {
                // Only the controls change here; the defaults reach the caller only if OK
                // succeeds, along with the disabled flag.
                textbox_Username.Text = "admin";
                passwordbox_Password1.Password = "admin";
                passwordbox_Password2.Password = "admin";
                textbox_Password1.Text = "admin";
                textbox_Password2.Text = "admin";
            }
        }

        // Show password
        private void showPassword_checkBox_Checked(object sender, RoutedEventArgs e)
        {
            // Copy passwords from PasswordBox to TextBox
            textbox_Password1.Text = passwordbox_Password1.Password;
            // Copying before the swap keeps both controls of each pair equal, so OK reads the same
            // value whichever one is visible.
            textbox_Password2.Text = passwordbox_Password2.Password;

            // Hide PasswordBox and reveal TextBox
            passwordbox_Password1.Visibility = Visibility.Hidden;
            passwordbox_Password2.Visibility = Visibility.Hidden;
            textbox_Password1.Visibility = Visibility.Visible;
            textbox_Password2.Visibility = Visibility.Visible;
        }

        // Don't show password
        private void showPassword_checkBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Copy passwords from TextBox to PasswordBox
            passwordbox_Password1.Password = textbox_Password1.Text;
            // The reverse copy carries any edits made while the text was visible into the masked
            // boxes.
            passwordbox_Password2.Password = textbox_Password2.Text;

            // Hide TextBox and reveal PasswordBox
            textbox_Password1.Visibility = Visibility.Hidden;
            textbox_Password2.Visibility = Visibility.Hidden;
            passwordbox_Password1.Visibility = Visibility.Visible;
            passwordbox_Password2.Visibility = Visibility.Visible;
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // Minimum total timeout in seconds.
            int TIMEOUT_MIN = 10;

            // Empty up-down values count as 0; e.g. 1 h 2 min 3 s gives (1 * 60 + 2) * 60 + 3 =
            // 3723 s.
            int newTimeout = ((int)upDown_hours.Value.GetValueOrDefault() * 60 + (int)upDown_mins.Value.GetValueOrDefault()) * 60 + (int)upDown_secs.Value.GetValueOrDefault();


            // Check that username and password don't
            if (showPassword_checkBox.IsChecked == false)
            {
                // Characters must lie in the range 32 to 126. Space and comma are rejected by a
                // separate check because space (32) passes the printable test. An empty username
                // or password passes.
                if (textbox_Username.Text.Contains(' ') || textbox_Username.Text.Contains(',') ||
                    passwordbox_Password1.Password.Contains(' ') || passwordbox_Password1.Password.Contains(',') ||
                    passwordbox_Password2.Password.Contains(' ') || passwordbox_Password2.Password.Contains(',') ||
                    !isAsciiPrintable(textbox_Username.Text) || !isAsciiPrintable(passwordbox_Password1.Password) || !isAsciiPrintable(passwordbox_Password2.Password))
                {
                    MessageBox.Show("Username and Password must be alphanumeric and not contain spaces or commas", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            if (showPassword_checkBox.IsChecked == true)
            {
                // Same rules, applied to the plain text boxes when the password is shown.
                if (textbox_Username.Text.Contains(' ') || textbox_Username.Text.Contains(',') ||
                    textbox_Password1.Text.Contains(' ') || textbox_Password1.Text.Contains(',') ||
                    textbox_Password2.Text.Contains(' ') || textbox_Password2.Text.Contains(',') ||
                    !isAsciiPrintable(textbox_Username.Text) || !isAsciiPrintable(textbox_Password1.Text) || !isAsciiPrintable(textbox_Password2.Text))
                {
                    MessageBox.Show("Username and Password must be alphanumeric and not contain spaces or commas", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            // Only the visible pair is compared.
            if (showPassword_checkBox.IsChecked == false ? passwordbox_Password1.Password != passwordbox_Password2.Password : textbox_Password1.Text != textbox_Password2.Text)
            {
                MessageBox.Show("Passwords do not match.\nPlease try again.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else if (newTimeout < TIMEOUT_MIN)
            {
                MessageBox.Show("Minimum timeout period is 10 seconds.\nPlease try again.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                // Only the seconds control is raised to 10, and the user must press OK again.
                upDown_secs.Value = TIMEOUT_MIN;
                return;
            }

            // Same source choice as the checks above.
            String PasswordString = showPassword_checkBox.IsChecked == false ? passwordbox_Password1.Password : textbox_Password1.Text;

            // The settings go to the caller first, and the test login below runs only after this
            // call reports success.
            if(performUserUpdate(
                button_enable.IsChecked.Value,  // Not a good idea to update directly to config, in case we need to cancel from any subsequent calls
                textbox_Username.Text,
                PasswordString,
                newTimeout
            ))
            {
                // A disabled login or an offline main window skips the test login and closes at
                // once.
                if (button_enable.IsChecked == true && !((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
                {
                    // Perform test login
                    if(performLogin(textbox_Username.Text, PasswordString))
                    {
                        Close();
                    }
                    else
                    {
                        // The window stays open, though performUserUpdate has already accepted the
                        // new settings.
                        MessageBox.Show("Login failed\nPlease try again.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else
                {
                    Close();
                }
            }
            else
            {
                MessageBox.Show("Config update failed.\nPlease try again.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Textbox_Username_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            // Enter moves focus to whichever first password control is currently visible.
            if (e.Key == Key.Return)
            {

                if (showPassword_checkBox.IsChecked == true)
                {
                    textbox_Password1.Focus();

                }
                else
                {
                    passwordbox_Password1.Focus();
                }
            }
        }

        private void Passwordbox_Password1_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            // Enter moves focus to whichever second password control is currently visible.
            if (e.Key == Key.Return)
            {
                if (showPassword_checkBox.IsChecked == true)
                {
                    textbox_Password2.Focus();

                }
                else
                {
                    passwordbox_Password2.Focus();
                }
            }
        }

        private void Passwordbox_Password2_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Raising Click runs Button_OK_Click as if OK were pressed, and marking the key
                // handled stops further processing of Enter.
                button_OK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns false for null and true for an empty string; otherwise every character must pass
        /// the char overload.
        /// </summary>
        private bool isAsciiPrintable(string str)
        {
            int i, l;
            if (str == null)
                return false;
            l = str.Length;
            for (i = 0; i < l; i++)
            {
                if (!isAsciiPrintable(str[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts code units 32 through 126, so space passes while tab, newline and any non-ASCII
        /// letter fail.
        /// </summary>
        private bool isAsciiPrintable(char ch)
        {
            return (ch >= 32 && ch < 127);   // Note deleted character (127) return false, as should all other non-printing 
        }
    }
}
