/*
 * Builds a key-entry control in code: a localized label, a text box and a localized save button,
 * stacked vertically. Every part binds to the control's own dependency properties with Source set
 * to the control, so it works in any DataContext. Text typed into the box flows into ProductKey.
 * Clicking the button runs SaveCommand with SaveCommandParameter. The control itself keeps the key
 * only in ProductKey and passes it nowhere else.
 */
using System.Windows;
using System.Windows.Controls;
using Wpf.Ui.Controls;
using TextBlock = System.Windows.Controls.TextBlock;

namespace Llama.RebornBorn.Ui
{
    /// <summary>
    /// Product/API key entry control: a labelled text box with a save command.
    /// </summary>
    public sealed class LlamaProductKeyInput : UserControl
    {
        /// <summary>
        /// ProductKey binds two-way by default, so a plain binding on it in a page writes typed
        /// text back to the source without setting Mode.
        /// </summary>
        public static readonly DependencyProperty ProductKeyProperty =
            DependencyProperty.Register(
                nameof(ProductKey),
                typeof(string),
                typeof(LlamaProductKeyInput),
                new FrameworkPropertyMetadata(string.Empty,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty PlaceholderTextProperty =
            DependencyProperty.Register(nameof(PlaceholderText), typeof(string), typeof(LlamaProductKeyInput), new PropertyMetadata(string.Empty));

        /// <summary>
        /// If no command is bound, the button does nothing when clicked.
        /// </summary>
        public static readonly DependencyProperty SaveCommandProperty =
            DependencyProperty.Register(nameof(SaveCommand), typeof(System.Windows.Input.ICommand), typeof(LlamaProductKeyInput), new PropertyMetadata(null));

        public static readonly DependencyProperty SaveCommandParameterProperty =
            DependencyProperty.Register(nameof(SaveCommandParameter), typeof(object), typeof(LlamaProductKeyInput), new PropertyMetadata(null));

        public LlamaProductKeyInput()
        {
            // Runs before any child element is created and given its resource references.
            WpfUiThemeLoader.EnsureLoaded(this);

            var label = new TextBlock
            {
                FontWeight = FontWeights.SemiBold,
                Margin = new Thickness(0, 0, 0, 6),
                Text = LlamaLocalization.Get("Auth.ProductKeyLabel"),
            };
            // Resource references re-resolve when the named resource changes, unlike the fixed
            // values set in the initializers.
            label.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicTextBrush");
            label.SetResourceReference(TextBlock.FontFamilyProperty, "LlamaMagicFontFamily");

            var textBox = new Wpf.Ui.Controls.TextBox
            {
                MinHeight = 34,
                VerticalContentAlignment = System.Windows.VerticalAlignment.Center,
            };
            textBox.SetResourceReference(System.Windows.Controls.Control.FontFamilyProperty, "LlamaMagicFontFamily");
            // PropertyChanged pushes every keystroke into ProductKey instead of waiting for the
            // box to lose focus, so the key is current whenever the button is clicked.
            textBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(nameof(ProductKey))
            {
                Source = this,
                Mode = System.Windows.Data.BindingMode.TwoWay,
                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged,
            });
            textBox.SetBinding(Wpf.Ui.Controls.TextBox.PlaceholderTextProperty, new System.Windows.Data.Binding(nameof(PlaceholderText))
            {
                Source = this,
            });

            var button = new Wpf.Ui.Controls.Button
            {
                Content = LlamaLocalization.Get("Auth.ButtonSave"),
                Appearance = ControlAppearance.Primary,
                Margin = new Thickness(0, 8, 0, 0),
                HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                MinWidth = 120,
            };
            button.SetResourceReference(System.Windows.Controls.Control.BackgroundProperty, "LlamaMagicAccentBrush");
            button.SetResourceReference(System.Windows.Controls.Control.BorderBrushProperty, "LlamaMagicAccentBrush");
            // This is a fixed local value, so the text stays white while the background and border
            // follow LlamaMagicAccentBrush.
            button.Foreground = System.Windows.Media.Brushes.White;
            button.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, new System.Windows.Data.Binding(nameof(SaveCommand))
            {
                Source = this,
            });
            // Bound separately from the command; WPF passes this parameter to both CanExecute and
            // Execute of SaveCommand.
            button.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandParameterProperty, new System.Windows.Data.Binding(nameof(SaveCommandParameter))
            {
                Source = this,
            });

            var layout = new StackPanel();
            layout.Children.Add(label);
            layout.Children.Add(textBox);
            layout.Children.Add(button);

            Content = layout;
        }

        public string ProductKey
        {
            get => (string)GetValue(ProductKeyProperty);
            set => SetValue(ProductKeyProperty, value);
        }

        public string PlaceholderText
        {
            get => (string)GetValue(PlaceholderTextProperty);
            set => SetValue(PlaceholderTextProperty, value);
        }

        public System.Windows.Input.ICommand SaveCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(SaveCommandProperty);
            set => SetValue(SaveCommandProperty, value);
        }

        public object SaveCommandParameter
        {
            get => GetValue(SaveCommandParameterProperty);
            set => SetValue(SaveCommandParameterProperty, value);
        }
    }
}
