/*
 * Gives a control the resources its visuals reference: the WPF-UI theme dictionary and the
 * library's own LlamaMagic dictionary, merged into the control's own Resources. Each is merged
 * once per element, so a second call finds them there and changes nothing.
 */
using System.Windows;

namespace Llama.RebornBorn.Ui;

public static class WpfUiThemeLoader
{
    private static readonly Uri WpfUiThemeUri = new("pack://application:,,,/Wpf.Ui;component/Themes/Theme.xaml", UriKind.Absolute);
    private static readonly Uri LlamaMagicThemeUri = new("pack://application:,,,/Llama.RebornBorn.Ui;component/Themes/LlamaMagicTheme.xaml", UriKind.Absolute);

    public static void EnsureLoaded(FrameworkElement element)
    {
        ArgumentNullException.ThrowIfNull(element);

        foreach (var source in new[] { WpfUiThemeUri, LlamaMagicThemeUri })
        {
            if (!element.Resources.MergedDictionaries.Any(dictionary => dictionary.Source == source))
            {
                element.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = source });
            }
        }
    }
}
