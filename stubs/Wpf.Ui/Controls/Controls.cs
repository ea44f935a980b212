/*
 * Stand-in for WPF-UI's plain controls: the icon, button, text box, progress ring, info bar and
 * snackbar presenter. They carry the properties their callers set and show their text without
 * styling or animation; icon glyphs are art, so an icon is a blank placeholder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace Wpf.Ui.Controls;

public class SymbolIcon : Control
{
    public static readonly DependencyProperty SymbolProperty = DependencyProperty.Register(nameof(Symbol), typeof(SymbolRegular), typeof(SymbolIcon), new PropertyMetadata(SymbolRegular.Empty));

    public SymbolIcon()
    {
    }

    public SymbolIcon(SymbolRegular symbol)
    {
        Symbol = symbol;
    }

    public SymbolRegular Symbol
    {
        get => (SymbolRegular)GetValue(SymbolProperty);
        set => SetValue(SymbolProperty, value);
    }
}

public class Button : System.Windows.Controls.Button
{
    public static readonly DependencyProperty AppearanceProperty = DependencyProperty.Register(nameof(Appearance), typeof(ControlAppearance), typeof(Button), new PropertyMetadata(ControlAppearance.Primary));

    public ControlAppearance Appearance
    {
        get => (ControlAppearance)GetValue(AppearanceProperty);
        set => SetValue(AppearanceProperty, value);
    }
}

public class TextBox : System.Windows.Controls.TextBox
{
    public static readonly DependencyProperty PlaceholderTextProperty = DependencyProperty.Register(nameof(PlaceholderText), typeof(string), typeof(TextBox), new PropertyMetadata(string.Empty));

    public string PlaceholderText
    {
        get => (string)GetValue(PlaceholderTextProperty);
        set => SetValue(PlaceholderTextProperty, value);
    }
}

public class ProgressRing : Control
{
    public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.Register(nameof(IsIndeterminate), typeof(bool), typeof(ProgressRing), new PropertyMetadata(false));

    public bool IsIndeterminate
    {
        get => (bool)GetValue(IsIndeterminateProperty);
        set => SetValue(IsIndeterminateProperty, value);
    }
}

/// <summary>
/// Shows its title over its message while open; a closable bar has a close button that closes it.
/// </summary>
public class InfoBar : ContentControl
{
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(InfoBar), new PropertyMetadata(string.Empty));
    public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(nameof(Message), typeof(string), typeof(InfoBar), new PropertyMetadata(string.Empty));
    public static readonly DependencyProperty SeverityProperty = DependencyProperty.Register(nameof(Severity), typeof(InfoBarSeverity), typeof(InfoBar), new PropertyMetadata(InfoBarSeverity.Informational));
    public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(InfoBar), new PropertyMetadata(false));
    public static readonly DependencyProperty IsClosableProperty = DependencyProperty.Register(nameof(IsClosable), typeof(bool), typeof(InfoBar), new PropertyMetadata(true));

    public InfoBar()
    {
        var visibility = new BooleanToVisibilityConverter();
        var title = new TextBlock { FontWeight = FontWeights.SemiBold };
        title.SetBinding(TextBlock.TextProperty, new Binding(nameof(Title)) { Source = this });
        var message = new TextBlock { TextWrapping = TextWrapping.Wrap };
        message.SetBinding(TextBlock.TextProperty, new Binding(nameof(Message)) { Source = this });
        var close = new System.Windows.Controls.Button { Content = "×", HorizontalAlignment = HorizontalAlignment.Right };
        close.SetBinding(VisibilityProperty, new Binding(nameof(IsClosable)) { Source = this, Converter = visibility });
        close.Click += (_, _) => IsOpen = false;

        var panel = new StackPanel { Margin = new Thickness(8) };
        panel.Children.Add(close);
        panel.Children.Add(title);
        panel.Children.Add(message);
        Content = panel;
        SetBinding(VisibilityProperty, new Binding(nameof(IsOpen)) { Source = this, Converter = visibility });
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

    public InfoBarSeverity Severity
    {
        get => (InfoBarSeverity)GetValue(SeverityProperty);
        set => SetValue(SeverityProperty, value);
    }

    public bool IsOpen
    {
        get => (bool)GetValue(IsOpenProperty);
        set => SetValue(IsOpenProperty, value);
    }

    public bool IsClosable
    {
        get => (bool)GetValue(IsClosableProperty);
        set => SetValue(IsClosableProperty, value);
    }
}

/// <summary>
/// Where SnackbarService shows its messages: a title over a message, cleared after the timeout. A
/// newer message replaces the one shown and starts the timeout again.
/// </summary>
public class SnackbarPresenter : ContentControl
{
    private readonly DispatcherTimer _timer = new();

    public SnackbarPresenter()
    {
        _timer.Tick += (_, _) =>
        {
            _timer.Stop();
            Content = null;
        };
    }

    internal void Show(string title, string message, TimeSpan timeout)
    {
        var panel = new StackPanel { Margin = new Thickness(8) };
        panel.Children.Add(new TextBlock { Text = title, FontWeight = FontWeights.SemiBold });
        panel.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap });
        Content = panel;
        _timer.Stop();
        _timer.Interval = timeout;
        _timer.Start();
    }
}
