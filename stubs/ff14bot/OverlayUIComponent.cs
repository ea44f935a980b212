/*
 * Stand-in for the bot host's overlay component base: one control that the overlay shows.
 */
using Buddy.Overlay.Controls;

namespace Buddy.Overlay;

public abstract class OverlayUIComponent
{
    private readonly bool _isHitTestable;

    /// <summary>
    /// A hit-testable component receives the mouse, so its control can be dragged.
    /// </summary>
    protected OverlayUIComponent(bool isHitTestable)
    {
        _isHitTestable = isHitTestable;
    }

    public bool IsHitTestable => _isHitTestable;

    public abstract OverlayControl Control { get; }
}
