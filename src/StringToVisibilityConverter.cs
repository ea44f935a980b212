/*
 * Turns a string into a visibility for a binding: null or empty collapses the target, any other
 * text shows it. Used to hide a description that is not set.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Llama.RebornBorn.Ui;

public sealed class StringToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return string.IsNullOrEmpty(value as string) ? Visibility.Collapsed : Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The visibility bindings are one-way, so the conversion is never reversed.
        throw new NotSupportedException();
    }
}
