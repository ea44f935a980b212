/*
 * Shows a title and message in a banner that is always open and cannot be closed. Title and
 * Message are dependency properties that the banner binds to, so later changes show at once.
 */
using System.Windows;
using System.Windows.Controls;
using Wpf.Ui.Controls;

namespace Llama.RebornBorn.Ui;

public sealed class SharedStatusPanel : UserControl
{
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(SharedStatusPanel), new PropertyMetadata(string.Empty));
    public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(nameof(Message), typeof(string), typeof(SharedStatusPanel), new PropertyMetadata(string.Empty));

    public SharedStatusPanel()
    {
        WpfUiThemeLoader.EnsureLoaded(this);
        var statusBar = new InfoBar
        {
            IsOpen = true,
            IsClosable = false,
            Severity = InfoBarSeverity.Informational,
        };
        statusBar.SetBinding(InfoBar.TitleProperty, new System.Windows.Data.Binding(nameof(Title)) { Source = this });
        statusBar.SetBinding(InfoBar.MessageProperty, new System.Windows.Data.Binding(nameof(Message)) { Source = this });
        Content = statusBar;
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string Message
    {
        get => (string)GetValue(MessageProperty);
        set => SetValue(MessageProperty, value);
    }
}
