/*
 * Assembles a plugin's UI context. It scans the given assembly for concrete view model, page and
 * window types and registers them in one service collection together with the WPF-UI services and
 * the shell. It then builds the provider, resolves the page views that opt into navigation, and
 * hands them to the shell. Callers may add their own registrations through ConfigureServices or
 * Create first, because Build adds the built-in registrations, builds the container and fills the
 * menu.
 */
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Wpf.Ui;
using Wpf.Ui.Controls;
using Wpf.Ui.DependencyInjection;

#pragma warning disable CS1591

namespace Llama.RebornBorn.Ui;

public sealed class LlamaUiContextBuilder
{
    private readonly Assembly _assembly;
    /// <summary>
    /// Owned by this builder; callers reach it only through ConfigureServices or Create, and Build
    /// turns it into the provider.
    /// </summary>
    private readonly ServiceCollection _services;

    public LlamaUiContextBuilder(Assembly assembly)
    {
        _services = new ServiceCollection();

        ArgumentNullException.ThrowIfNull(assembly);
        _assembly = assembly;
    }

    public LlamaUiContext Build()
    {
        AddWpfUiServices(_services);
        AddDiscoveredUiTypes(_services, _assembly);

        var provider = _services.BuildServiceProvider();
        var shell = provider.GetRequiredService<LlamaWpfUiShell>();
        AddNavigationItems(shell, provider, _assembly);

        return new LlamaUiContext(provider, shell);
    }

    public LlamaUiContextBuilder WithSharedLocalization()
    {
        LlamaLocalization.RegisterShared();
        return this;
    }

    /// <summary>
    /// Registrations made here go in before the ones Build appends, and Microsoft DI resolves the
    /// last registration of a service type, so a replacement for IThemeService or the shell added
    /// here is superseded by Build's own.
    /// </summary>
    public LlamaUiContextBuilder ConfigureServices(Action<IServiceCollection> configure)
    {
        ArgumentNullException.ThrowIfNull(configure);
        configure(_services);
        return this;
    }

    /// <summary>
    /// Same as constructing a builder, calling ConfigureServices and then Build, except that a null
    /// configure is allowed and shared localization is not registered.
    /// </summary>
    public static LlamaUiContext Create(Assembly assembly, Action<IServiceCollection>? configure = null)
    {
        var builder = new LlamaUiContextBuilder(assembly);
        configure?.Invoke(builder._services);
        return builder.Build();
    }

    private static void AddDiscoveredUiTypes(IServiceCollection services, Assembly assembly)
    {
        var types = GetLoadableTypes(assembly);

        // View models are singletons, so every page that resolves one shares the same instance;
        // they are registered in priority order.
        foreach (var viewModelType in types.Where(type => !type.IsAbstract && type.IsSubclassOf(typeof(LlamaViewModelBase))).OrderBy(GetPriority))
        {
            services.AddSingleton(viewModelType);
        }

        // Pages and windows are transient, so each resolution creates a new instance.
        foreach (var pageType in types.Where(type => !type.IsAbstract && type.IsSubclassOf(typeof(System.Windows.Controls.Page))))
        {
            services.AddTransient(pageType);
        }

        foreach (var windowType in types.Where(type => !type.IsAbstract && type.IsSubclassOf(typeof(System.Windows.Window))))
        {
            services.AddTransient(windowType);
        }
    }

    private static void AddNavigationItems(LlamaWpfUiShell shell, IServiceProvider provider, Assembly assembly)
    {
        // GetService returns null for a page view type the container cannot supply, and such types
        // are dropped. The second sort is stable, so the priority order decides ties: two pages
        // with PageOrder 1 keep the one marked priority 5 ahead of an unmarked one.
        var pageViews = GetLoadableTypes(assembly)
            .Where(type => !type.IsAbstract && type.IsSubclassOf(typeof(LlamaPageView)))
            .OrderBy(GetPriority)
            .Select(type => provider.GetService(type) as LlamaPageView)
            .Where(page => page is not null && page.IsNavigationItem)
            .Cast<LlamaPageView>()
            .OrderBy(page => page.PageOrder)
            .ToList();

        shell.AddPagesToNavigation(pageViews);
    }

    private static void AddWpfUiServices(IServiceCollection services)
    {
        services
            .AddNavigationViewPageProvider()
            .AddSingleton<IThemeService, ThemeService>()
            .AddSingleton<ITaskBarService, TaskBarService>()
            .AddSingleton<INavigationService, NavigationService>()
            .AddSingleton<ISnackbarService, SnackbarService>()
            .AddSingleton<IContentDialogService, ContentDialogService>();

        services.AddSingleton<LlamaWpfUiShell>();
    }

    /// <summary>
    /// Types without PriorityAttribute count as 99, so a class marked [Priority(10)] sorts ahead of
    /// an unmarked one.
    /// </summary>
    private static int GetPriority(Type type)
    {
        var attribute = type.GetCustomAttribute<PriorityAttribute>();
        return attribute?.Priority ?? 99;
    }

    /// <summary>
    /// When some types fail to load, the exception's Types array holds null for them, and only the
    /// types that did load are returned.
    /// </summary>
    private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException exception)
        {
            return exception.Types.Where(type => type is not null).Cast<Type>();
        }
    }
}
