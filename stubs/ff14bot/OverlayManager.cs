/*
 * Stand-in for the bot host's overlay manager. The host switches the overlay on through IsActive
 * and runs it on a thread of its own; here the overlay thread is the thread that first uses Core.
 * Registered components are kept in a list, in the order they were added.
 */
using System.Windows.Threading;

namespace Buddy.Overlay;

public sealed class OverlayManager
{
    private readonly List<OverlayUIComponent> _components = [];
    private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

    public bool IsActive { get; set; }

    public Dispatcher Dispatcher => _dispatcher;

    public IReadOnlyList<OverlayUIComponent> UIComponents => _components;

    public void AddUIComponent(OverlayUIComponent component)
    {
        _components.Add(component);
    }

    public void RemoveUIComponent(OverlayUIComponent component)
    {
        _components.Remove(component);
    }
}
