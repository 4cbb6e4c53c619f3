// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit), which cannot be had here. It holds
// only the members that MonthValDistro calls: a DoubleUpDown that the user types a number into,
// and a DateTimePicker built on WPF's own DatePicker.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class DoubleUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(double?), typeof(DoubleUpDown), new PropertyMetadata(null, OnValueChanged));

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Raised whenever Value changes, whether code set it or the typed text parsed to another
        /// number.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        double? Typed() => double.TryParse(Text, out var number) ? number : null;

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (DoubleUpDown)d;
            // Text that already reads as the value is left as typed.
            if (box.Typed() != box.Value) box.Text = box.Value?.ToString();
            box.ValueChanged?.Invoke(box, new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue));
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            var number = Typed();
            if (number.HasValue && number != Value) Value = number;
        }
    }

    public class DateTimePicker : DatePicker
    {
        public DateTime? Value
        {
            get { return SelectedDate; }
            set { SelectedDate = value; }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        protected override void OnSelectedDateChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectedDateChanged(e);
            var old = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
            ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<object>(old, Value));
        }
    }
}
