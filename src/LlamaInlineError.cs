/*
 * Shows a hazard-coloured error icon beside wrapping text bound to Message, and hides itself
 * whenever Message is null or empty.
 */
using System.Windows;
using System.Windows.Controls;
using Wpf.Ui.Controls;
using TextBlock = System.Windows.Controls.TextBlock;

namespace Llama.RebornBorn.Ui;

public sealed class LlamaInlineError : UserControl
{
    public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(nameof(Message), typeof(string), typeof(LlamaInlineError), new PropertyMetadata(string.Empty, OnMessageChanged));

    private readonly TextBlock _text;

    public LlamaInlineError()
    {
        WpfUiThemeLoader.EnsureLoaded(this);
        var icon = new SymbolIcon
        {
            Symbol = SymbolRegular.ErrorCircle16,
            FontSize = 13,
            Margin = new Thickness(0, 0, 4, 0),
            VerticalAlignment = VerticalAlignment.Top,
        };
        icon.SetResourceReference(ForegroundProperty, "LlamaMagicHazardBrush");

        _text = new TextBlock
        {
            TextWrapping = TextWrapping.Wrap,
            FontSize = 12,
        };
        _text.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicHazardBrush");
        _text.SetResourceReference(TextBlock.FontFamilyProperty, "LlamaMagicFontFamily");
        // Binds to the control's own Message rather than its DataContext.
        _text.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding(nameof(Message)) { Source = this });

        var row = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Margin = new Thickness(0, 4, 0, 0),
        };
        row.Children.Add(icon);
        row.Children.Add(_text);
        Content = row;
        // The default empty Message never fires OnMessageChanged, so the control must start
        // collapsed or it would show the icon with no text.
        Visibility = Visibility.Collapsed;
    }

    public string Message
    {
        get => (string)GetValue(MessageProperty);
        set => SetValue(MessageProperty, value);
    }

    /// <summary>
    /// Null and empty both collapse; any other text, even a single space, makes the control
    /// visible.
    /// </summary>
    private static void OnMessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((LlamaInlineError)d).Visibility = string.IsNullOrEmpty(e.NewValue as string) ? Visibility.Collapsed : Visibility.Visible;
    }
}
