/*
 * Stand-in for WPF-UI.DependencyInjection: registers the page provider through which a
 * NavigationView resolves its pages from the container.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Wpf.Ui.DependencyInjection;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddNavigationViewPageProvider(this IServiceCollection services)
    {
        return services.AddSingleton<INavigationViewPageProvider, ServiceProviderPageProvider>();
    }

    private sealed class ServiceProviderPageProvider : INavigationViewPageProvider
    {
        private readonly IServiceProvider _serviceProvider;

        public ServiceProviderPageProvider(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public object? GetPage(Type pageType) => _serviceProvider.GetService(pageType);
    }
}
