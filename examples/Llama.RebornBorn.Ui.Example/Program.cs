/*
 * Does a plugin window's part: creates the UI context from this assembly, takes the settings window
 * from it and runs it. The window wires its navigation view, snackbar presenter and dialog host into
 * the shell once loaded, opens the gallery page and shows one notification.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Wpf.Ui.Controls;

namespace Llama.RebornBorn.Ui.Example;

public static class Program
{
    [STAThread]
    public static void Main()
    {
        var application = new Application();
        using var context = new LlamaUiContextBuilder(typeof(Program).Assembly).WithSharedLocalization().Build();
        application.Run(context.GetRequiredService<SettingsWindow>());
    }
}

public sealed class SettingsWindow : Window
{
    public SettingsWindow(LlamaWpfUiShell shell)
    {
        Title = "Llama.RebornBorn.Ui Example";
        Width = 1100;
        Height = 760;

        var navigationView = new NavigationView();
        navigationView.SetBinding(NavigationView.MenuItemsSourceProperty, new Binding(nameof(shell.NavigationItems)) { Source = shell });
        navigationView.SetBinding(NavigationView.FooterMenuItemsSourceProperty, new Binding(nameof(shell.FooterNavigationItems)) { Source = shell });
        var snackbarPresenter = new SnackbarPresenter { VerticalAlignment = VerticalAlignment.Bottom };
        var dialogHost = new ContentPresenter();

        var root = new Grid();
        root.Children.Add(navigationView);
        root.Children.Add(snackbarPresenter);
        root.Children.Add(dialogHost);
        Content = root;

        Loaded += (_, _) =>
        {
            shell.SetNavigationControl(navigationView, this);
            shell.SetSnackbarControl(snackbarPresenter);
            shell.SetContentDialogHost(dialogHost);
            shell.NavigateToPage(typeof(GalleryPage));
            shell.DisplayInfo("The shell is wired to this window.");
        };
    }
}
