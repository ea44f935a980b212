/*
 * Stand-in for the bot host's overlay control: content placed at X and Y on the game window. The
 * host's overlay window does the moving; outside it DragMove leaves the position as it is.
 */
using System.Windows;
using System.Windows.Controls;

namespace Buddy.Overlay.Controls;

public class OverlayControl : ContentControl
{
    public static readonly DependencyProperty XProperty = DependencyProperty.Register(nameof(X), typeof(double), typeof(OverlayControl), new PropertyMetadata(0d));
    public static readonly DependencyProperty YProperty = DependencyProperty.Register(nameof(Y), typeof(double), typeof(OverlayControl), new PropertyMetadata(0d));
    public static readonly DependencyProperty AllowMovingProperty = DependencyProperty.Register(nameof(AllowMoving), typeof(bool), typeof(OverlayControl), new PropertyMetadata(false));

    public double X
    {
        get => (double)GetValue(XProperty);
        set => SetValue(XProperty, value);
    }

    public double Y
    {
        get => (double)GetValue(YProperty);
        set => SetValue(YProperty, value);
    }

    public bool AllowMoving
    {
        get => (bool)GetValue(AllowMovingProperty);
        set => SetValue(AllowMovingProperty, value);
    }

    public void DragMove()
    {
    }
}
