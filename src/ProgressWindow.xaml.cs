/*
 * Shows a small progress dialog sized from a 1024x768 reference, 300x200 there. The title is set
 * directly, while progress updates go through the dispatcher so they can come from other threads.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace DalviVia
{
    public partial class ProgressWindow : Window
    {
        public ProgressWindow()
        {
            InitializeComponent();
            Width = ((MainWindow)App.Current.MainWindow).Width * 300 / 1024;
            Height = ((MainWindow)App.Current.MainWindow).Height * 200 / 768; 
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left) DragMove();
        }

        public void ProgressWindow_SetTitle(string title)
        {
            label_Title.Content = title;
        } 

        public void ProgressWindow_UpdateProgress(int progress)
        {
            // Invoke blocks the caller until the UI thread has applied the value at Background
            // priority.
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                progressBar_Status.Value = progress;                
            }));
        }
    }
}
