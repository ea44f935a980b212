/*
 * Central UI facade that a plugin window wires up once and other code then calls from any thread.
 * The window hands over its NavigationView, snackbar presenter and dialog host through the Set
 * methods. After that, the Display methods show timed notifications and NavigateToPage switches
 * pages, both marshalled onto the WPF dispatcher. Navigation items are built from page descriptors
 * into a main collection and a footer collection that the view binds to.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Wpf.Ui;
using Wpf.Ui.Controls;

#pragma warning disable CS1591

namespace Llama.RebornBorn.Ui;

public sealed class LlamaWpfUiShell : ObservableObject
{
    private readonly IContentDialogService _contentDialogService;
    private readonly INavigationService _navigationService;
    private readonly IServiceProvider _serviceProvider;
    private readonly ISnackbarService _snackbarService;
    private string _currentPage = string.Empty;

    public LlamaWpfUiShell(
        IServiceProvider serviceProvider,
        ISnackbarService snackbarService,
        IContentDialogService contentDialogService,
        INavigationService navigationService)
    {
        _serviceProvider = serviceProvider;
        _snackbarService = snackbarService;
        _contentDialogService = contentDialogService;
        _navigationService = navigationService;
    }

    public string CurrentPage
    {
        get => _currentPage;
        set => SetProperty(ref _currentPage, value);
    }

    /// <summary>
    /// Bound footer menu; only AddPagesToNavigation fills it, from descriptors with IsFooter set.
    /// </summary>
    public ObservableCollection<NavigationViewItem> FooterNavigationItems { get; } = [];

    public ObservableCollection<NavigationViewItem> NavigationItems { get; } = [];

    public void AddPagesToNavigation(IEnumerable<LlamaPageView> pageViews)
    {
        AddPagesToNavigation(pageViews.Select(page => page.GetNavigationDescriptor()));
    }

    public void AddPagesToNavigation(IEnumerable<LlamaNavigationPageDescriptor> descriptors)
    {
        // Null descriptors are skipped. The stable OrderBy keeps the incoming order for equal
        // Order values, so the builder's priority and PageOrder sorting still decides ties.
        var pages = descriptors
            .Where(page => page is not null)
            .OrderBy(page => page.Order)
            .ToList();

        // Both lists are rebuilt from scratch, so calling this again replaces the menu rather than
        // appending to it.
        NavigationItems.Clear();
        FooterNavigationItems.Clear();

        foreach (var page in pages)
        {
            if (page.IsFooter)
            {
                FooterNavigationItems.Add(page.CreateNavigationItem());
            }
            else
            {
                NavigationItems.Add(page.CreateNavigationItem());
            }
        }

        // The collection instances never change, so these notifications only prompt bindings to
        // re-read them; adding and clearing items already raises CollectionChanged.
        OnPropertyChanged(nameof(NavigationItems));
        OnPropertyChanged(nameof(FooterNavigationItems));
    }

    /// <summary>
    /// The helpers default to a 3000 ms timeout, shown as three seconds, while a direct
    /// DisplaySnackbar call defaults to 5000 ms.
    /// </summary>
    public void DisplayError(string message, string title = "Error", int timeout = 3000)
    {
        DisplaySnackbar(
            title,
            message,
            SymbolRegular.ErrorCircle24,
            ControlAppearance.Danger,
            timeout);
    }

    public void DisplayInfo(string message, string title = "Info", int timeout = 3000)
    {
        DisplaySnackbar(title, message, SymbolRegular.Info24, ControlAppearance.Info, timeout);
    }

    public void DisplaySnackbar(
        string title,
        string message,
        SymbolRegular icon,
        ControlAppearance appearance,
        int timeout = 5000)
    {
        // The SymbolIcon is created inside the dispatcher call because a WPF element belongs to
        // the thread that creates it.
        ExecuteOnDispatcher(() =>
        {
            _snackbarService.Show(title, message, appearance, new SymbolIcon(icon), TimeSpan.FromMilliseconds(timeout));
        });
    }

    public void DisplaySuccess(string message, string title = "Success", int timeout = 3000)
    {
        DisplaySnackbar(title, message, SymbolRegular.CheckmarkCircle24, ControlAppearance.Success, timeout);
    }

    public void DisplayWarning(string message, string title = "Warning", int timeout = 3000)
    {
        DisplaySnackbar(title, message, SymbolRegular.Warning24, ControlAppearance.Caution, timeout);
    }

    public void NavigateToPage(Type pageType)
    {
        ExecuteOnDispatcher(() => _navigationService.Navigate(pageType));
    }

    public void NavigateToPage(string pageTag)
    {
        ExecuteOnDispatcher(() => _navigationService.Navigate(pageTag));
    }

    public void SetContentDialogHost(ContentPresenter contentPresenter)
    {
        ArgumentNullException.ThrowIfNull(contentPresenter);

        // Runs on the caller's thread, unlike the other Set methods. It looks for a public
        // instance method taking a ContentPresenter on the service's runtime type, trying
        // SetDialogHost first and SetContentPresenter second; if neither exists, a
        // MissingMethodException names both.
        if (InvokeContentDialogHostMethod("SetDialogHost", contentPresenter) == true)
        {
            return;
        }

        if (InvokeContentDialogHostMethod("SetContentPresenter", contentPresenter) == true)
        {
            return;
        }

        throw new MissingMethodException(_contentDialogService.GetType().FullName, "SetDialogHost/SetContentPresenter");
    }

    public void SetNavigationControl(NavigationView navigationView, Window ownerWindow)
    {
        ArgumentNullException.ThrowIfNull(navigationView);
        ArgumentNullException.ThrowIfNull(ownerWindow);

        ExecuteOnDispatcher(() =>
        {
            // Gives the view the container so it can resolve page instances when navigating, then
            // hands the view to the navigation service.
            navigationView.SetServiceProvider(_serviceProvider);
            _navigationService.SetNavigationControl(navigationView);
            // Each call adds another Closed handler. When the window closes, it deactivates
            // whatever items the two collections hold at that moment, passing the view they were
            // shown in.
            ownerWindow.Closed += (_, _) =>
            {
                foreach (var page in NavigationItems.Concat(FooterNavigationItems))
                {
                    page.Deactivate(navigationView);
                }
            };
        });
    }

    public void SetSnackbarControl(SnackbarPresenter snackbarPresenter)
    {
        ArgumentNullException.ThrowIfNull(snackbarPresenter);

        ExecuteOnDispatcher(() =>
        {
            _snackbarService.SetSnackbarPresenter(snackbarPresenter);
        });
    }

    /// <summary>
    /// Runs the action inline when there is no Application or the caller is already on the UI
    /// thread. Otherwise Invoke blocks until the action finishes on the dispatcher, and its
    /// exceptions surface to the caller.
    /// </summary>
    private static void ExecuteOnDispatcher(Action action)
    {
        var dispatcher = Application.Current?.Dispatcher;
        if (dispatcher is null || dispatcher.CheckAccess())
        {
            action();
            return;
        }

        dispatcher.Invoke(action);
    }

    /// <summary>
    /// Returns null when no matching method exists and true once it was invoked; it never returns
    /// false. An exception thrown by the target arrives wrapped in a TargetInvocationException.
    /// </summary>
    private bool? InvokeContentDialogHostMethod(string methodName, ContentPresenter contentPresenter)
    {
        var method = _contentDialogService.GetType().GetMethod(
            methodName,
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
            null,
            [typeof(ContentPresenter)],
            null);

        if (method is null)
        {
            return null;
        }

        method.Invoke(_contentDialogService, [contentPresenter]);
        return true;
    }
}
