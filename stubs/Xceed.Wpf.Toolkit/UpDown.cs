// Stand-in for the numeric up-down controls of the Extended.Wpf.Toolkit package (not served by any
// registry here): a text box that takes a typed number (committed on Enter or when focus leaves)
// and steps it by Increment with the arrow keys or the mouse wheel, clamped to Minimum and Maximum.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class SpinEventArgs : EventArgs
    {
    }

    public abstract class UpDownBase<T> : TextBox where T : struct, IComparable<T>, IFormattable
    {
        private T? value;
        private string shownText = "";

        public T? Minimum { get; set; }
        public T? Maximum { get; set; }
        public T Increment { get; set; } = (T)Convert.ChangeType(1, typeof(T));
        public string FormatString { get; set; }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged;
        public event EventHandler<SpinEventArgs> Spinned;

        public T? Value
        {
            get { return value; }
            set
            {
                T? old = this.value;
                this.value = Clamp(value);
                if (Nullable.Equals(old, this.value)) return;
                ShowValue();
                ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<object>(old, this.value));
            }
        }

        private void ShowValue()
        {
            Text = shownText = value.HasValue ? value.Value.ToString(FormatString, CultureInfo.CurrentCulture) : "";
        }

        private T? Clamp(T? v)
        {
            if (!v.HasValue) return v;
            if (Minimum.HasValue && v.Value.CompareTo(Minimum.Value) < 0) return Minimum;
            if (Maximum.HasValue && v.Value.CompareTo(Maximum.Value) > 0) return Maximum;
            return v;
        }

        // Only text the user has changed is read back, so a rounded display never alters the value;
        // the box then shows the stored value. Setting the value it holds leaves typed text alone.
        private void CommitText()
        {
            if (Text == shownText) return;
            try { Value = Text.Trim() == "" ? (T?)null : (T)Convert.ChangeType(Text.Trim(), typeof(T), CultureInfo.CurrentCulture); }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException) { }
            ShowValue();
        }

        private void Spin(int direction)
        {
            CommitText();
            decimal current = value.HasValue ? Convert.ToDecimal(value.Value) : 0m;
            Value = (T)Convert.ChangeType(current + direction * Convert.ToDecimal(Increment), typeof(T));
            Spinned?.Invoke(this, new SpinEventArgs());
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down) { Spin(e.Key == Key.Up ? 1 : -1); e.Handled = true; }
            else if (e.Key == Key.Enter) CommitText();
            base.OnPreviewKeyDown(e);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (!IsReadOnly && IsEnabled) { Spin(e.Delta > 0 ? 1 : -1); e.Handled = true; }
            base.OnMouseWheel(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            CommitText();
            base.OnLostKeyboardFocus(e);
        }
    }

    public class DoubleUpDown : UpDownBase<double>
    {
    }

    public class DecimalUpDown : UpDownBase<decimal>
    {
    }
}
