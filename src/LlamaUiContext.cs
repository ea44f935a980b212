/*
 * Bundles the plugin's dependency-injection container with the UI shell and ties the container's
 * lifetime to this object.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Llama.RebornBorn.Ui
{
    public sealed class LlamaUiContext : System.IDisposable
    {
        private readonly ServiceProvider _serviceProvider;
        private readonly LlamaWpfUiShell _shell;

        public LlamaUiContext(ServiceProvider serviceProvider, LlamaWpfUiShell shell)
        {
            _serviceProvider = serviceProvider;
            _shell = shell;
        }

        public ServiceProvider ServiceProvider => _serviceProvider;

        public LlamaWpfUiShell Shell => _shell;

        /// <summary>
        /// Throws if T is not registered, instead of returning null.
        /// </summary>
        public T GetRequiredService<T>()
        {
            return _serviceProvider.GetRequiredService<T>();
        }

        public void Dispose()
        {
            // Disposes the container and the disposable services it created; the shell is not
            // disposed here.
            _serviceProvider.Dispose();
        }
    }
}
