/*
 * Shows one of three states in a centered stack: a spinning ring for Loading, or an icon for Empty
 * and Error, each above a message. State and Message share one change callback. It calls
 * ApplyState, which rebuilds the text and toggles the ring and icon from the current values, so
 * setting the two properties in either order gives the same result. A non-empty Message replaces
 * the localized default text for every state.
 */
using System.Windows;
using System.Windows.Controls;
using Wpf.Ui.Controls;
using TextBlock = System.Windows.Controls.TextBlock;

namespace Llama.RebornBorn.Ui
{
    /// <summary>
    /// Renders a loading / empty / error state with an icon + message.
    /// Bind or set <see cref="State"/> and optionally <see cref="Message"/>.
    /// </summary>
    public sealed class LlamaStatePanel : UserControl
    {
        /// <summary>
        /// Defaults to Loading, so a new panel shows the ring until State is set.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register(
                nameof(State),
                typeof(LlamaPanelState),
                typeof(LlamaStatePanel),
                new PropertyMetadata(LlamaPanelState.Loading, OnStateChanged));

        /// <summary>
        /// Message uses the same callback as State, so a new message shows at once without a state
        /// change.
        /// </summary>
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register(
                nameof(Message),
                typeof(string),
                typeof(LlamaStatePanel),
                new PropertyMetadata(string.Empty, OnStateChanged));

        private readonly ProgressRing _ring;
        private readonly SymbolIcon _icon;
        private readonly TextBlock _messageBlock;

        public LlamaStatePanel()
        {
            WpfUiThemeLoader.EnsureLoaded(this);

            _ring = new ProgressRing
            {
                IsIndeterminate = true,
                Width = 36,
                Height = 36,
                Margin = new Thickness(0, 0, 0, 10),
            };

            // The icon starts collapsed; only Empty and Error make it visible.
            _icon = new SymbolIcon
            {
                FontSize = 36,
                Margin = new Thickness(0, 0, 0, 10),
                Visibility = Visibility.Collapsed,
            };
            _icon.SetResourceReference(System.Windows.Controls.Control.ForegroundProperty, "LlamaMagicMutedTextBrush");

            // MaxWidth of 300 makes long messages wrap onto several centered lines.
            _messageBlock = new TextBlock
            {
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                MaxWidth = 300,
            };
            _messageBlock.SetResourceReference(TextBlock.StyleProperty, "LlamaMagicBodyText");

            var stack = new StackPanel
            {
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
            };
            stack.Children.Add(_ring);
            stack.Children.Add(_icon);
            stack.Children.Add(_messageBlock);

            Content = stack;
            MinHeight = 80;
            // Property callbacks fire only on changes, so the default Loading state is drawn here
            // explicitly.
            ApplyState();
        }

        public LlamaPanelState State
        {
            get => (LlamaPanelState)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LlamaStatePanel)d).ApplyState();
        }

        private void ApplyState()
        {
            var state = State;

            // For example, State Error with an empty Message shows the localized State.Error text,
            // and a Message set to a custom string shows that string instead. Any state other than
            // Empty or Error gets the loading text.
            string message = !string.IsNullOrEmpty(Message)
                ? Message
                : state switch
                {
                    LlamaPanelState.Empty => LlamaLocalization.Get("State.Empty"),
                    LlamaPanelState.Error => LlamaLocalization.Get("State.Error"),
                    _ => LlamaLocalization.Get("State.Loading"),
                };

            _messageBlock.Text = message;

            // A value outside these three cases gets a message but leaves the ring and the icon as
            // they were.
            switch (state)
            {
                case LlamaPanelState.Loading:
                    _ring.Visibility = Visibility.Visible;
                    _icon.Visibility = Visibility.Collapsed;
                    _icon.Symbol = SymbolRegular.Empty;
                    break;
                case LlamaPanelState.Empty:
                    _ring.Visibility = Visibility.Collapsed;
                    _icon.Visibility = Visibility.Visible;
                    _icon.Symbol = SymbolRegular.BoxMultiple20;
                    break;
                case LlamaPanelState.Error:
                    _ring.Visibility = Visibility.Collapsed;
                    _icon.Visibility = Visibility.Visible;
                    _icon.Symbol = SymbolRegular.ErrorCircle20;
                    break;
            }
        }
    }
}
