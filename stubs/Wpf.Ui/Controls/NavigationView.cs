/*
 * Stand-in for WPF-UI's navigation view: a pane listing the menu items above the footer items,
 * beside a frame that shows the current page. Pages come from the page provider registered in the
 * container that SetServiceProvider hands in. Clicking an item navigates to its TargetPageType; the
 * item of the page shown is marked active in bold until it is deactivated.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Navigation;

namespace Wpf.Ui.Controls;

public class NavigationView : ContentControl
{
    public static readonly DependencyProperty MenuItemsSourceProperty = DependencyProperty.Register(nameof(MenuItemsSource), typeof(IEnumerable), typeof(NavigationView));
    public static readonly DependencyProperty FooterMenuItemsSourceProperty = DependencyProperty.Register(nameof(FooterMenuItemsSource), typeof(IEnumerable), typeof(NavigationView));

    private readonly Frame _frame = new() { NavigationUIVisibility = NavigationUIVisibility.Hidden };
    private INavigationViewPageProvider? _pageProvider;

    public NavigationView()
    {
        var menu = new ItemsControl();
        menu.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(MenuItemsSource)) { Source = this });
        var footer = new ItemsControl();
        footer.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(FooterMenuItemsSource)) { Source = this });

        var pane = new DockPanel { Width = 220, LastChildFill = false };
        DockPanel.SetDock(menu, Dock.Top);
        DockPanel.SetDock(footer, Dock.Bottom);
        pane.Children.Add(menu);
        pane.Children.Add(footer);

        var root = new DockPanel();
        DockPanel.SetDock(pane, Dock.Left);
        root.Children.Add(pane);
        root.Children.Add(_frame);
        Content = root;

        AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((_, e) =>
        {
            if (e.OriginalSource is NavigationViewItem { TargetPageType: { } pageType })
            {
                Navigate(pageType);
            }
        }));
    }

    public IEnumerable? MenuItemsSource
    {
        get => (IEnumerable?)GetValue(MenuItemsSourceProperty);
        set => SetValue(MenuItemsSourceProperty, value);
    }

    public IEnumerable? FooterMenuItemsSource
    {
        get => (IEnumerable?)GetValue(FooterMenuItemsSourceProperty);
        set => SetValue(FooterMenuItemsSourceProperty, value);
    }

    public void SetServiceProvider(IServiceProvider serviceProvider)
    {
        _pageProvider = (INavigationViewPageProvider?)serviceProvider.GetService(typeof(INavigationViewPageProvider));
    }

    /// <summary>
    /// False when no page provider is set or it has no page of that type.
    /// </summary>
    public bool Navigate(Type pageType)
    {
        var page = _pageProvider?.GetPage(pageType);
        if (page is null)
        {
            return false;
        }

        _frame.Navigate(page);
        foreach (var item in GetItems())
        {
            if (item.TargetPageType == pageType)
            {
                item.Activate(this);
            }
            else
            {
                item.Deactivate(this);
            }
        }

        return true;
    }

    /// <summary>
    /// Finds the item with this tag among the menu and footer items and navigates to its page.
    /// </summary>
    public bool Navigate(string pageTag)
    {
        var item = GetItems().FirstOrDefault(item => Equals(item.Tag, pageTag));
        return item?.TargetPageType is { } pageType && Navigate(pageType);
    }

    private IEnumerable<NavigationViewItem> GetItems()
    {
        return (MenuItemsSource ?? Array.Empty<object>()).OfType<NavigationViewItem>()
            .Concat((FooterMenuItemsSource ?? Array.Empty<object>()).OfType<NavigationViewItem>());
    }
}

public class NavigationViewItem : System.Windows.Controls.Button
{
    public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon), typeof(object), typeof(NavigationViewItem));
    public static readonly DependencyProperty TargetPageTypeProperty = DependencyProperty.Register(nameof(TargetPageType), typeof(Type), typeof(NavigationViewItem));

    /// <summary>
    /// The view whose current page this item stands for, or null.
    /// </summary>
    private NavigationView? _activeIn;

    public object? Icon
    {
        get => GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public Type? TargetPageType
    {
        get => (Type?)GetValue(TargetPageTypeProperty);
        set => SetValue(TargetPageTypeProperty, value);
    }

    /// <summary>
    /// Clears the active mark that the given view set; a mark set by another view stays.
    /// </summary>
    public void Deactivate(NavigationView navigationView)
    {
        if (_activeIn == navigationView)
        {
            _activeIn = null;
            FontWeight = FontWeights.Normal;
        }
    }

    internal void Activate(NavigationView navigationView)
    {
        _activeIn = navigationView;
        FontWeight = FontWeights.Bold;
    }
}
