/*
 * Builds a titled card in code, with a header, an optional description and a content area stacked
 * inside a styled border. Header and Description reach their text blocks through bindings to the
 * control itself. SectionContent is copied into the presenter by its change callback. Styles come
 * from resource keys, so the loaded resources set the card's look.
 */
using System.Windows;
using System.Windows.Controls;

namespace Llama.RebornBorn.Ui
{
    /// <summary>
    /// A titled settings section card. Contains a heading and a content area below it.
    /// </summary>
    public sealed class LlamaSettingsSection : UserControl
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header), typeof(string), typeof(LlamaSettingsSection), new PropertyMetadata(string.Empty, OnHeaderOrDescriptionChanged));

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(nameof(Description), typeof(string), typeof(LlamaSettingsSection), new PropertyMetadata(string.Empty, OnHeaderOrDescriptionChanged));

        /// <summary>
        /// Holds a single element; to show several, pass a panel that contains them.
        /// </summary>
        public static readonly DependencyProperty SectionContentProperty =
            DependencyProperty.Register(nameof(SectionContent), typeof(UIElement), typeof(LlamaSettingsSection), new PropertyMetadata(null, OnSectionContentChanged));

        private readonly TextBlock _headerBlock;
        private readonly TextBlock _descBlock;
        private readonly ContentPresenter _contentPresenter;

        public LlamaSettingsSection()
        {
            WpfUiThemeLoader.EnsureLoaded(this);

            _headerBlock = new TextBlock();
            // The style is a resource reference, so the header's look updates if the
            // LlamaMagicSectionTitle resource is replaced.
            _headerBlock.SetResourceReference(TextBlock.StyleProperty, "LlamaMagicSectionTitle");
            _headerBlock.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding(nameof(Header)) { Source = this });

            _descBlock = new TextBlock { Margin = new Thickness(0, 2, 0, 0) };
            _descBlock.SetResourceReference(TextBlock.StyleProperty, "LlamaMagicBodyText");
            _descBlock.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding(nameof(Description)) { Source = this });
            _descBlock.SetBinding(UIElement.VisibilityProperty, new System.Windows.Data.Binding(nameof(Description))
            {
                Source = this,
                Converter = new StringToVisibilityConverter(),
            });

            // The top margin of 10 separates the content from the header and description.
            _contentPresenter = new ContentPresenter { Margin = new Thickness(0, 10, 0, 0) };

            var headerStack = new StackPanel();
            headerStack.Children.Add(_headerBlock);
            headerStack.Children.Add(_descBlock);
            headerStack.Children.Add(_contentPresenter);

            // The bottom margin of 12 spaces out sections that are stacked in one page.
            var card = new Border { Child = headerStack, Margin = new Thickness(0, 0, 0, 12) };
            card.SetResourceReference(Border.StyleProperty, "LlamaMagicPanelBorder");

            Content = card;
        }

        public string Header { get => (string)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }

        public string Description { get => (string)GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }

        public UIElement SectionContent { get => (UIElement)GetValue(SectionContentProperty); set => SetValue(SectionContentProperty, value); }

        private static void OnHeaderOrDescriptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Header and Description are shown through bindings; nothing extra needed.
        }

        /// <summary>
        /// Copies the new element into the presenter; null clears the content area.
        /// </summary>
        private static void OnSectionContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LlamaSettingsSection)d)._contentPresenter.Content = e.NewValue;
        }
    }
}
