/*
 * Edits one name in a small dialog. The caller sets TitleText, NameText and performNameUpdate,
 * then calls UpdateFormValues with the index of the name being edited. OK validates the text,
 * passes the index and text back through the callback, then closes. Enter in the text box triggers
 * the same OK path.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DalviVia
{
    public partial class NameChangeWindow : Window
    {
        /// <summary>
        /// Must be assigned before OK is clicked; it receives NameIndex and the accepted text.
        /// </summary>
        public Action<int, string> performNameUpdate { get; internal set; }
        public int NameIndex;

        public string TitleText = "";
        public string NameText = "";

        public NameChangeWindow()
        {
            InitializeComponent();
        }

        public void UpdateFormValues(int index)
        {
            label_Title.Content = TitleText;
            textbox_name.Text = NameText;

            NameIndex = index;
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left) DragMove();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // Rejects spaces, commas and any character outside printable ASCII; an empty name
            // passes all three checks.
            if (textbox_name.Text.Contains(' ') || textbox_name.Text.Contains(',') || 
                !isAsciiPrintable(textbox_name.Text))
            {
                MessageBox.Show("Name must be alphanumeric and not contain spaces or commas",
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

			// The window closes only after the callback returns, and a rejected name leaves it
			// open.
			performNameUpdate(NameIndex, textbox_name.Text);

            Close();
        }

        private void Textbox_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Raising Click runs the same validation as pressing OK, and handling the key
                // stops Return from going further.
                button_OK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                e.Handled = true;
            }
        }

        private bool isAsciiPrintable(string str)
        {
            if (str == null)
                return false;
            for (int i = 0, len = str.Length; i < len; i++)
            {
                if (!isAsciiPrintable(str[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private bool isAsciiPrintable(char ch)
        {
            // Accepts codes 32 (space) through 126; 127 and all non-ASCII characters fail.
            return ch >= 32 && ch < 127;
        }
    }
}
