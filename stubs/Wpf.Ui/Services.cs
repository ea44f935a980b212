/*
 * Stand-in for WPF-UI's window services. The snackbar service shows a title and message in the
 * presenter it was given and clears them after the timeout; the dialog service keeps its dialog
 * host; the navigation service hands navigation on to its NavigationView. The theme and taskbar
 * services are only registered by their callers, so they hold nothing.
 */
using System.Windows.Controls;
using Wpf.Ui.Controls;

namespace Wpf.Ui;

public interface ISnackbarService
{
    void SetSnackbarPresenter(SnackbarPresenter snackbarPresenter);

    void Show(string title, string message, ControlAppearance appearance, SymbolIcon? icon, TimeSpan timeout);
}

public sealed class SnackbarService : ISnackbarService
{
    private SnackbarPresenter? _presenter;

    public void SetSnackbarPresenter(SnackbarPresenter snackbarPresenter)
    {
        _presenter = snackbarPresenter;
    }

    public void Show(string title, string message, ControlAppearance appearance, SymbolIcon? icon, TimeSpan timeout)
    {
        _presenter?.Show(title, message, timeout);
    }
}

public interface IContentDialogService
{
    ContentPresenter? GetDialogHost();
}

public sealed class ContentDialogService : IContentDialogService
{
    private ContentPresenter? _dialogHost;

    public ContentPresenter? GetDialogHost() => _dialogHost;

    public void SetDialogHost(ContentPresenter dialogHost)
    {
        _dialogHost = dialogHost;
    }
}

public interface INavigationService
{
    void SetNavigationControl(NavigationView navigationView);

    bool Navigate(Type pageType);

    bool Navigate(string pageTag);
}

public sealed class NavigationService : INavigationService
{
    private NavigationView? _navigationView;

    public void SetNavigationControl(NavigationView navigationView)
    {
        _navigationView = navigationView;
    }

    public bool Navigate(Type pageType) => _navigationView?.Navigate(pageType) == true;

    public bool Navigate(string pageTag) => _navigationView?.Navigate(pageTag) == true;
}

/// <summary>
/// Resolves the page instance that a NavigationView shows for a page type.
/// </summary>
public interface INavigationViewPageProvider
{
    object? GetPage(Type pageType);
}

public interface IThemeService
{
}

public sealed class ThemeService : IThemeService
{
}

public interface ITaskBarService
{
}

public sealed class TaskBarService : ITaskBarService
{
}
