/*
 * Draws one item as a bordered card with a fixed icon square, a name over a muted secondary line,
 * and a quantity badge on the right. BuildContent creates all visuals once and binds each to this
 * control's own dependency properties, so later property changes update the card directly. Callers
 * either set the properties one by one or call SetItem to copy all five from a LlamaItemSummary.
 * Colours come from resource references, so they follow the resources in effect where the row is
 * placed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Llama.RebornBorn.Ui;

public sealed class LlamaItemRow : UserControl
{
    /// <summary>
    /// No default, so Icon starts null and the fallback question mark is what shows.
    /// </summary>
    public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon), typeof(ImageSource), typeof(LlamaItemRow));
    public static readonly DependencyProperty LocalizedNameProperty = DependencyProperty.Register(nameof(LocalizedName), typeof(string), typeof(LlamaItemRow), new PropertyMetadata(string.Empty));
    /// <summary>
    /// Defaults to 1, so a row with no quantity set shows the badge as "x1".
    /// </summary>
    public static readonly DependencyProperty QuantityProperty = DependencyProperty.Register(nameof(Quantity), typeof(int), typeof(LlamaItemRow), new PropertyMetadata(1));
    public static readonly DependencyProperty SecondaryTextProperty = DependencyProperty.Register(nameof(SecondaryText), typeof(string), typeof(LlamaItemRow), new PropertyMetadata(string.Empty));
    public static readonly DependencyProperty TooltipTextProperty = DependencyProperty.Register(nameof(TooltipText), typeof(string), typeof(LlamaItemRow), new PropertyMetadata(string.Empty));

    public LlamaItemRow()
    {
        WpfUiThemeLoader.EnsureLoaded(this);
        SetBinding(ToolTipProperty, new Binding(nameof(TooltipText)) { Source = this });
        Content = BuildContent();
    }

    public ImageSource? Icon
    {
        get => (ImageSource?)GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public string LocalizedName
    {
        get => (string)GetValue(LocalizedNameProperty);
        set => SetValue(LocalizedNameProperty, value);
    }

    public int Quantity
    {
        get => (int)GetValue(QuantityProperty);
        set => SetValue(QuantityProperty, value);
    }

    public string SecondaryText
    {
        get => (string)GetValue(SecondaryTextProperty);
        set => SetValue(SecondaryTextProperty, value);
    }

    public string TooltipText
    {
        get => (string)GetValue(TooltipTextProperty);
        set => SetValue(TooltipTextProperty, value);
    }

    /// <summary>
    /// Each assignment updates its own bindings in turn. Null secondary text becomes empty because
    /// the property's default is empty; the other values are copied unchanged.
    /// </summary>
    public void SetItem(LlamaItemSummary item)
    {
        Icon = item.Icon;
        LocalizedName = item.LocalizedName;
        Quantity = item.Quantity;
        SecondaryText = item.SecondaryText ?? string.Empty;
        TooltipText = item.Tooltip;
    }

    private UIElement BuildContent()
    {
        var root = new Border
        {
            CornerRadius = new CornerRadius(4),
            Margin = new Thickness(0, 0, 0, 8),
            Padding = new Thickness(10),
            BorderThickness = new Thickness(1),
        };
        root.SetResourceReference(Border.BackgroundProperty, "LlamaMagicSurfaceBrush");
        root.SetResourceReference(Border.BorderBrushProperty, "LlamaMagicMutedBorderBrush");

        var grid = new Grid();
        // A fixed 42 column for the 34-wide icon square leaves an 8-pixel gap before the text; the
        // text takes the remaining width and the badge column sizes to its content.
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(42) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var iconShell = new Border
        {
            Width = 34,
            Height = 34,
            CornerRadius = new CornerRadius(4),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Center,
        };
        iconShell.SetResourceReference(Border.BackgroundProperty, "LlamaMagicPanelBrush");

        // The placeholder and the image share one grid cell, and the image is added later so it
        // draws on top. When Icon is null the image renders nothing and the question mark shows;
        // where an icon has transparent areas the mark also shows through.
        var fallbackIcon = new TextBlock
        {
            Text = "?",
            FontSize = 18,
            FontWeight = FontWeights.SemiBold,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
        };
        fallbackIcon.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicAccentBrush");

        var image = new Image
        {
            Width = 32,
            Height = 32,
            Stretch = Stretch.Uniform,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
        };
        // The image is 32 inside the 34 square, leaving a 1-pixel inset on each side.
        image.SetBinding(Image.SourceProperty, new Binding(nameof(Icon)) { Source = this });

        var iconGrid = new Grid();
        iconGrid.Children.Add(fallbackIcon);
        iconGrid.Children.Add(image);
        iconShell.Child = iconGrid;
        Grid.SetColumn(iconShell, 0);
        grid.Children.Add(iconShell);

        var text = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
        var name = new TextBlock
        {
            FontWeight = FontWeights.SemiBold,
            TextTrimming = TextTrimming.CharacterEllipsis,
        };
        name.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicTextBrush");
        name.SetBinding(TextBlock.TextProperty, new Binding(nameof(LocalizedName)) { Source = this });
        text.Children.Add(name);

        var secondary = new TextBlock
        {
            FontSize = 12,
            TextTrimming = TextTrimming.CharacterEllipsis,
        };
        secondary.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicMutedTextBrush");
        secondary.SetBinding(TextBlock.TextProperty, new Binding(nameof(SecondaryText)) { Source = this });
        text.Children.Add(secondary);
        Grid.SetColumn(text, 1);
        grid.Children.Add(text);

        // MinWidth 44 gives short badges such as "x1" and "x12" the same width so they line up
        // across rows; the 12 left margin separates the badge from the text.
        var badgeBorder = new Border
        {
            MinWidth = 44,
            Margin = new Thickness(12, 0, 0, 0),
            Padding = new Thickness(8, 3, 8, 4),
            CornerRadius = new CornerRadius(4),
            VerticalAlignment = VerticalAlignment.Center,
        };
        badgeBorder.SetResourceReference(Border.BackgroundProperty, "LlamaMagicSecondaryBrush");

        var badge = new TextBlock
        {
            FontWeight = FontWeights.SemiBold,
            HorizontalAlignment = HorizontalAlignment.Center,
        };
        badge.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicTextBrush");
        badge.SetBinding(TextBlock.TextProperty, new Binding(nameof(Quantity))
        {
            Source = this,
            Converter = new QuantityConverter(),
        });
        badgeBorder.Child = badge;
        Grid.SetColumn(badgeBorder, 2);
        grid.Children.Add(badgeBorder);

        root.Child = grid;
        return root;
    }

    private sealed class QuantityConverter : IValueConverter
    {
        /// <summary>
        /// Values are formatted with string interpolation, not the culture argument: 12 gives
        /// "x12", 0 gives "x0", -3 gives "x-3". Anything that is not an int gives an empty badge.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int quantity ? $"x{quantity}" : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The badge binding is one-way, so the conversion is never reversed.
            throw new NotSupportedException();
        }
    }
}
