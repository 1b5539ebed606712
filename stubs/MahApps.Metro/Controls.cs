// Stand-in for MahApps.Metro (not served here): a plain WPF window and a plain number box with
// the members the program uses.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// The program's window base; dialogs are shown over it.
    /// </summary>
    public class MetroWindow : Window
    {
    }

    /// <summary>
    /// A text box that holds a number: typing a number sets Value, setting Value shows it, and each
    /// change of Value raises ValueChanged.
    /// </summary>
    public class NumericUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double?), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<double?>), typeof(NumericUpDown));

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<double?> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            double number;
            if (string.IsNullOrWhiteSpace(Text)) Value = null;
            else if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out number)) Value = number;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (NumericUpDown)d;
            var value = (double?)e.NewValue;
            double shown;
            bool same = double.TryParse(box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out shown) && value == shown;
            if (!same) box.Text = value.HasValue ? value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
            box.RaiseEvent(new RoutedPropertyChangedEventArgs<double?>((double?)e.OldValue, value, ValueChangedEvent));
        }
    }
}
