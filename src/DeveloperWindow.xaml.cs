/*
 * Provides a command console in which typed commands are sent through the main window, and each
 * command and its reply are logged in a rich text box. The window takes its height from the main
 * window and keeps a 500:768 width-to-height ratio whenever it is resized.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace DalviVia
{
    /// <summary>
    /// Interaction logic for DeveloperWindow.xaml
    /// </summary>
    public partial class DeveloperWindow : Window
    {
        public DeveloperWindow()
        {
            InitializeComponent();

            // Resize to match the main window's size in case the user has maximized or shrunk the main window
            this.Height = ((MainWindow)Application.Current.MainWindow).Height;
            // For example, a main window 768 high gives 768 × 500 / 768 = 500 wide.
            this.Width = this.Height * 500/768;

            // Keep the window's aspect ratio when it is resized
            this.SizeChanged += DeveloperWindow_Resize;
        }

        public void DeveloperWindow_PrintMessage(string message)
        {
            if (message.Length > 0)
            {
                // An empty range at ContentEnd appends the text to the end of the log.
                TextRange message_range = new TextRange(textbox_log.Document.ContentEnd, textbox_log.Document.ContentEnd);

                // Replies are shown in red and end with "\n", and commands are shown in blue and
                // end with "\r". Empty messages, such as an empty reply, are not printed at all.
                if (message.StartsWith("reply"))
                {
                    message_range.Text = message + "\n";
                    message_range.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Red);
                }
                else
                {
                    message_range.Text = message + "\r";
                    message_range.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Blue);
                }

                textbox_log.ScrollToEnd();
            }
        }

        /// <summary>
        /// Resizing a 1000 × 600 window sets the width to 600 × 500 / 768 = 390.625. That width
        /// change raises SizeChanged again, and since the height is now at least the width, the
        /// height is set to 390.625 × 768 / 500 = 600, which is unchanged, so the resizing settles.
        /// </summary>
        private void DeveloperWindow_Resize(object sender, SizeChangedEventArgs e)
        {
            if (e.NewSize.Height < e.NewSize.Width)
            {
                this.Width = e.NewSize.Height * 500 / 768;
            }
            else
            {
                this.Height = e.NewSize.Width * 768 / 500;
            }
        }

        #region "Borderless Window Helpers"
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left) DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        private void Button_send_Click(object sender, RoutedEventArgs e)
        {
            if (textbox_command.Text.Length > 0)
            {
                SendMessage(textbox_command.Text);
            }
        }

        private void Button_clear_Click(object sender, RoutedEventArgs e)
        {
            textbox_log.Document.Blocks.Clear();
        }

        /// <summary>
        /// Clears the intro message the first time the user selectes the text box
        /// </summary>
        public void First_Focus_Event(object sender, RoutedEventArgs e)
        {
            textbox_command.Text = "";
            textbox_command.Foreground = new SolidColorBrush(Colors.Black);
            // Unsubscribing makes this run only on the first focus, so text the user types later
            // is not cleared.
            textbox_command.GotFocus -= First_Focus_Event;
        }

        private void Textbox_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SendMessage(textbox_command.Text);
                // Marking the key as handled stops Return from being processed further by the text
                // box. Unlike the Send button, Return sends even when the box is empty.
                e.Handled = true;
            }
        }

        private void SendMessage(string message)
        {
            String CmdResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand(message);
            DeveloperWindow_PrintMessage(message);
            DeveloperWindow_PrintMessage(CmdResponse);

            ((MainWindow)Application.Current.MainWindow).UpdateAllOpenWindows();
        }
    }
}
