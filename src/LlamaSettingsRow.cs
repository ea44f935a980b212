/*
 * Lays out one settings row in code: a two-column grid with the label and description on the left
 * and any element the caller supplies on the right. The text blocks bind to the control's own
 * Label and Description properties. The right-hand element is pushed into a ContentPresenter by
 * the RowContent change callback.
 */
using System.Windows;
using System.Windows.Controls;

namespace Llama.RebornBorn.Ui
{
    /// <summary>
    /// A labelled settings row: title + optional description on the left, arbitrary content on the right.
    /// </summary>
    public sealed class LlamaSettingsRow : UserControl
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(nameof(Label), typeof(string), typeof(LlamaSettingsRow), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(nameof(Description), typeof(string), typeof(LlamaSettingsRow), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty RowContentProperty =
            DependencyProperty.Register(nameof(RowContent), typeof(UIElement), typeof(LlamaSettingsRow), new PropertyMetadata(null, OnRowContentChanged));

        /// <summary>
        /// Holds the current RowContent; only OnRowContentChanged writes to it.
        /// </summary>
        private readonly ContentPresenter _contentPresenter;

        public LlamaSettingsRow()
        {
            WpfUiThemeLoader.EnsureLoaded(this);

            var grid = new Grid { Margin = new Thickness(0, 4, 0, 4) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // Two equal star columns, so the text and the content each get half of the row width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Left: label + description
            var textPanel = new StackPanel { VerticalAlignment = System.Windows.VerticalAlignment.Center, Margin = new Thickness(0, 0, 16, 0) };
            var labelBlock = new TextBlock { FontWeight = FontWeights.SemiBold };
            labelBlock.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicTextBrush");
            labelBlock.SetResourceReference(TextBlock.FontFamilyProperty, "LlamaMagicFontFamily");
            labelBlock.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding(nameof(Label)) { Source = this });
            textPanel.Children.Add(labelBlock);

            // The description uses smaller, wrapping text, so a long description makes the row
            // taller instead of widening the left column.
            var descBlock = new TextBlock { FontSize = 11, TextWrapping = TextWrapping.Wrap };
            descBlock.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicMutedTextBrush");
            descBlock.SetResourceReference(TextBlock.FontFamilyProperty, "LlamaMagicFontFamily");
            descBlock.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding(nameof(Description)) { Source = this });
            // The description's visibility is derived from the Description string by
            // StringToVisibilityConverter, separately from the label.
            descBlock.SetBinding(UIElement.VisibilityProperty, new System.Windows.Data.Binding(nameof(Description))
            {
                Source = this,
                Converter = new StringToVisibilityConverter(),
            });
            textPanel.Children.Add(descBlock);

            Grid.SetColumn(textPanel, 0);
            grid.Children.Add(textPanel);

            // Right: content
            _contentPresenter = new ContentPresenter { VerticalAlignment = System.Windows.VerticalAlignment.Center };
            Grid.SetColumn(_contentPresenter, 1);
            grid.Children.Add(_contentPresenter);

            Content = grid;
        }

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }

        public string Description { get => (string)GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }

        public UIElement RowContent { get => (UIElement)GetValue(RowContentProperty); set => SetValue(RowContentProperty, value); }

        /// <summary>
        /// RowContent is copied into the presenter on each change rather than bound; setting it to
        /// null empties the right column.
        /// </summary>
        private static void OnRowContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LlamaSettingsRow)d)._contentPresenter.Content = e.NewValue;
        }
    }
}
