/*
 * Collects a username and password in a topmost dialog and checks them through a caller-supplied
 * performLogin delegate. The outcome is left in Result for the caller to read after the window
 * closes. UpdateFormValues sets the title and clears both boxes, so it is called before showing.
 * Enter moves from the username to the password and then presses OK.
 */
using System;
using System.Linq;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Security.Cryptography;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml
    /// </summary>

    public partial class LoginWindow : Window
    {
        /// <summary>
        /// Result starts as LoginResult_Failed, the first member, so a window closed without Exit
        /// or a completed OK reads as failed.
        /// </summary>
        public enum LoginResult {
            LoginResult_Failed,
            LoginResult_OK,
            LoginResult_Cancel
        };

        /// <summary>
        /// Must be set before OK is pressed; its return decides between LoginResult_OK and
        /// LoginResult_Failed.
        /// </summary>
        public Func<string, string, bool> performLogin { get; internal set; }

        public LoginResult Result;

        public string TitleText = "Login";
        public string Username = "admin";


        public LoginWindow()
        {
            InitializeComponent();

            Activate();
            Topmost = true;  // Makes new window appear as the top most

            // Scale Window Dimensions based on overall monitor size
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 480 / 1024;
            // e.g. a 768-high main window gives 768 * 246 / 768 = 246.
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 246 / 768;
        }

        public void UpdateFormValues()
        {

            label_Title.Content = TitleText;
            textbox_Username.Text = "";
            textbox_Password.Password = "";
        }


        // Allow window to be moved
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left) this.DragMove();
        }

        // Close window when 'exit' button is pressed
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Cancel lets the caller tell a deliberate exit apart from a failed login.
            Result = LoginResult.LoginResult_Cancel;
            Close();
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // Only characters 32 to 126 are allowed, with no space or comma, and an empty entry
            // passes. Rejected input keeps the window open and leaves Result unchanged.
            if (textbox_Username.Text.Contains(' ') || textbox_Username.Text.Contains(',') ||
                textbox_Password.Password.Contains(' ') || textbox_Password.Password.Contains(',') ||
                !isAsciiPrintable(textbox_Username.Text) || !isAsciiPrintable(textbox_Password.Password))
            {
                MessageBox.Show("Username and Password must be alphanumeric and not contain spaces or commas", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else
            {
                if(performLogin(textbox_Username.Text, textbox_Password.Password))
                {
                    Result = LoginResult.LoginResult_OK;

                }
                else
                {
                    Result = LoginResult.LoginResult_Failed;
                }
                // The window closes after every completed attempt, passed or failed, so any retry
                // is up to the caller.
                Close();
            }
        }

        private void Textbox_Username_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                textbox_Password.Focus();
            }
        }

        private void Textbox_Password_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter in the password box acts as OK, and Handled stops further processing of
                // the key.
                button_OK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns false for null and true for an empty string.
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
        /// Code units 32 to 126 pass, while tab, newline and non-ASCII letters fail.
        /// </summary>
        private bool isAsciiPrintable(char ch)
        {
            return (ch >= 32 && ch < 127);   // Note deleted character (127) return false, as should all other non-printing 
        }
    }
}
