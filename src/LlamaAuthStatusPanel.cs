/*
 * Shows a status banner above a wrapping row of buy, manage and reset buttons, all driven by
 * dependency properties. Changes to AuthState or StatusMessage both run ApplyState, which sets the
 * banner's severity, title and message and chooses which of buy and manage is visible. A change to
 * ResetIdsCommand only re-evaluates the reset button. Each button's Command is bound to the
 * matching property on the panel, so commands assigned at any time reach the buttons without
 * further code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Wpf.Ui.Controls;
using Button = Wpf.Ui.Controls.Button;

namespace Llama.RebornBorn.Ui;

public sealed class LlamaAuthStatusPanel : UserControl
{
    /// <summary>
    /// Defaults to NoKey, so a new panel shows the warning banner and the buy button before
    /// anything is set.
    /// </summary>
    public static readonly DependencyProperty AuthStateProperty = DependencyProperty.Register(nameof(AuthState), typeof(LlamaAuthDisplayState), typeof(LlamaAuthStatusPanel), new PropertyMetadata(LlamaAuthDisplayState.NoKey, OnAuthStateChanged));
    public static readonly DependencyProperty StatusMessageProperty = DependencyProperty.Register(nameof(StatusMessage), typeof(string), typeof(LlamaAuthStatusPanel), new PropertyMetadata(string.Empty, OnStatusMessageChanged));
    public static readonly DependencyProperty SaveKeyCommandProperty = DependencyProperty.Register(nameof(SaveKeyCommand), typeof(ICommand), typeof(LlamaAuthStatusPanel));
    public static readonly DependencyProperty BuyCommandProperty = DependencyProperty.Register(nameof(BuyCommand), typeof(ICommand), typeof(LlamaAuthStatusPanel));
    public static readonly DependencyProperty ManageCommandProperty = DependencyProperty.Register(nameof(ManageCommand), typeof(ICommand), typeof(LlamaAuthStatusPanel));
    /// <summary>
    /// Only this command has a change callback, because the reset button's visibility depends on
    /// whether a command is assigned; buy and manage visibility depends on AuthState instead.
    /// </summary>
    public static readonly DependencyProperty ResetIdsCommandProperty = DependencyProperty.Register(nameof(ResetIdsCommand), typeof(ICommand), typeof(LlamaAuthStatusPanel), new PropertyMetadata(null, OnCommandChanged));

    /// <summary>
    /// Child controls that ApplyState rewrites; they are created once in the constructor and never
    /// replaced.
    /// </summary>
    private readonly InfoBar _statusBar;
    private readonly Button _buyButton;
    private readonly Button _manageButton;
    private readonly Button _resetIdsButton;

    public LlamaAuthStatusPanel()
    {
        // Runs before any child control is created.
        WpfUiThemeLoader.EnsureLoaded(this);
        // Kept open and not closable so the banner is always shown; ApplyState only changes its
        // severity, title and message.
        _statusBar = new InfoBar
        {
            IsOpen = true,
            IsClosable = false,
            Margin = new Thickness(0, 0, 0, 10),
        };

        _buyButton = CreateButton(LlamaLocalization.Get("Auth.ButtonBuy"), ControlAppearance.Primary, "LlamaMagicAccentBrush");
        // Source = this binds to the panel's own property whatever the DataContext is.
        _buyButton.SetBinding(Button.CommandProperty, new System.Windows.Data.Binding(nameof(BuyCommand)) { Source = this });

        _manageButton = CreateButton(LlamaLocalization.Get("Auth.ButtonManage"), ControlAppearance.Secondary);
        _manageButton.SetBinding(Button.CommandProperty, new System.Windows.Data.Binding(nameof(ManageCommand)) { Source = this });

        _resetIdsButton = CreateButton("Reset IDs", ControlAppearance.Caution, "LlamaMagicHazardBrush");
        _resetIdsButton.SetBinding(Button.CommandProperty, new System.Windows.Data.Binding(nameof(ResetIdsCommand)) { Source = this });
        // Starts hidden; ApplyResetIdsVisibility shows it once ResetIdsCommand is non-null.
        _resetIdsButton.Visibility = Visibility.Collapsed;

        var buttonPanel = new WrapPanel { Margin = new Thickness(0, 2, 0, 0) };
        buttonPanel.Children.Add(_buyButton);
        buttonPanel.Children.Add(_manageButton);
        buttonPanel.Children.Add(_resetIdsButton);

        var stackPanel = new StackPanel();
        stackPanel.Children.Add(_statusBar);
        stackPanel.Children.Add(buttonPanel);
        Content = stackPanel;

        // Needed because property callbacks do not fire for default values; without this call the
        // banner would have no title until AuthState or StatusMessage changed. It must come last,
        // after every field it touches is assigned.
        ApplyState();
    }

    public LlamaAuthDisplayState AuthState
    {
        get => (LlamaAuthDisplayState)GetValue(AuthStateProperty);
        set => SetValue(AuthStateProperty, value);
    }

    public string StatusMessage
    {
        get => (string)GetValue(StatusMessageProperty);
        set => SetValue(StatusMessageProperty, value);
    }

    public ICommand SaveKeyCommand
    {
        get => (ICommand)GetValue(SaveKeyCommandProperty);
        set => SetValue(SaveKeyCommandProperty, value);
    }

    public ICommand BuyCommand
    {
        get => (ICommand)GetValue(BuyCommandProperty);
        set => SetValue(BuyCommandProperty, value);
    }

    public ICommand ManageCommand
    {
        get => (ICommand)GetValue(ManageCommandProperty);
        set => SetValue(ManageCommandProperty, value);
    }

    public ICommand ResetIdsCommand
    {
        get => (ICommand)GetValue(ResetIdsCommandProperty);
        set => SetValue(ResetIdsCommandProperty, value);
    }

    private static void OnAuthStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((LlamaAuthStatusPanel)d).ApplyState();
    }

    private static void OnStatusMessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((LlamaAuthStatusPanel)d).ApplyState();
    }

    private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((LlamaAuthStatusPanel)d).ApplyResetIdsVisibility();
    }

    private void ApplyState()
    {
        // Error gets the shared error text; NoKey falls to the default arm, a Warning banner titled
        // with the no-key text.
        var state = AuthState switch
        {
            LlamaAuthDisplayState.Active => (InfoBarSeverity.Success, LlamaLocalization.Get("Auth.StatusActive")),
            LlamaAuthDisplayState.Expired => (InfoBarSeverity.Error, LlamaLocalization.Get("Auth.StatusExpired")),
            LlamaAuthDisplayState.Trial => (InfoBarSeverity.Informational, LlamaLocalization.Get("Auth.StatusTrial")),
            LlamaAuthDisplayState.Error => (InfoBarSeverity.Error, LlamaLocalization.Get("State.Error")),
            _ => (InfoBarSeverity.Warning, LlamaLocalization.Get("Auth.StatusNoKey")),
        };

        _statusBar.Severity = state.Item1;
        _statusBar.Title = state.Item2;
        _statusBar.Message = StatusMessage;
        // Buy shows for NoKey, Expired and Error, manage for Active and Trial; the sets do not
        // overlap, so at most one of the two is visible.
        _buyButton.Visibility = AuthState is LlamaAuthDisplayState.NoKey or LlamaAuthDisplayState.Expired or LlamaAuthDisplayState.Error ? Visibility.Visible : Visibility.Collapsed;
        _manageButton.Visibility = AuthState is LlamaAuthDisplayState.Active or LlamaAuthDisplayState.Trial ? Visibility.Visible : Visibility.Collapsed;
        ApplyResetIdsVisibility();
    }

    private void ApplyResetIdsVisibility()
    {
        // Checks only for null; whether the command can run is left to the button's own command
        // handling.
        _resetIdsButton.Visibility = ResetIdsCommand != null ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// MinWidth 120 keeps the buttons a similar size, and the right margin of 8 spaces them in the
    /// WrapPanel. With an accent key the background and border follow that resource at runtime and
    /// the text is fixed to white; without one only the appearance styles the button.
    /// </summary>
    private static Button CreateButton(string text, ControlAppearance appearance, string? accentBrushKey = null)
    {
        var button = new Button
        {
            Content = text,
            Appearance = appearance,
            MinWidth = 120,
            Margin = new Thickness(0, 0, 8, 0),
        };

        if (accentBrushKey != null)
        {
            button.SetResourceReference(BackgroundProperty, accentBrushKey);
            button.SetResourceReference(BorderBrushProperty, accentBrushKey);
            button.Foreground = Brushes.White;
        }

        return button;
    }
}
