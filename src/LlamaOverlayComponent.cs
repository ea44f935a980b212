/*
 * Wraps the given content in a movable Buddy.Overlay control at a starting position and width.
 * After each left-button drag it reports the control's new X and Y so the caller can store them.
 */
using System;
using System.Windows;
using Buddy.Overlay;
using Buddy.Overlay.Controls;

namespace Llama.RebornBorn.Ui;

internal sealed class LlamaOverlayComponent : OverlayUIComponent
{
    private readonly OverlayControl _control;

    public override OverlayControl Control => _control;

    internal LlamaOverlayComponent(
        string name,
        UIElement content,
        int width,
        double x,
        double y,
        Action<double, double> onPositionChanged)
        : base(true)
    {
        _control = new OverlayControl
        {
            Name = name,
            Content = content,
            Width = width,
            X = x,
            Y = y,
            AllowMoving = true,
        };

        _control.MouseLeftButtonDown += (_, _) =>
        {
            _control.DragMove();
            // X and Y are read after DragMove returns. If the callback is null, the ?. operator
            // skips the report.
            onPositionChanged?.Invoke(_control.X, _control.Y);
        };
    }
}
