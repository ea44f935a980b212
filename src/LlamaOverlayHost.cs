/*
 * Shows a WPF element as a movable panel in the game overlay, and builds the panel only while it
 * is running. Start and Stop both return early when the overlay manager is inactive, and
 * _isRunning makes repeated calls harmless. Start builds the LlamaOverlayComponent on the overlay
 * dispatcher, taking its position from the caller's callback or from ComputeCenteredPosition, then
 * registers it. Stop unregisters the component and clears it on the same dispatcher, so the next
 * Start builds fresh content from the factory. Dispose only stops.
 */
using System;
using Buddy.Overlay;
using ff14bot;

namespace Llama.RebornBorn.Ui
{
    /// <summary>
    /// Wraps a WPF content element as an overlay component.
    /// The overlay window is created lazily on <see cref="Start"/> (and recreated after a
    /// <see cref="Stop"/>), so a disabled overlay costs nothing.
    /// </summary>
    public sealed class LlamaOverlayHost
    {
        private readonly string _name;
        /// <summary>
        /// Called once for each component that is built, so every Start after a Stop gets a new
        /// content element.
        /// </summary>
        private readonly Func<System.Windows.UIElement> _contentFactory;
        private readonly int _width;
        /// <summary>
        /// Both callbacks may be null; a null initial-position callback means the panel is centered
        /// by ComputeCenteredPosition.
        /// </summary>
        private readonly Func<(double x, double y)> _getInitialPosition;
        private readonly Action<double, double> _onPositionChanged;

        /// <summary>
        /// Null until the first Start and again after each Stop; it is assigned and cleared only
        /// inside Dispatcher.Invoke calls.
        /// </summary>
        private LlamaOverlayComponent _component;
        private bool _isRunning;

        /// <summary>
        /// <paramref name="getInitialPosition"/> / <paramref name="onPositionChanged"/> hook the
        /// component into the host's overlay-position persistence: when omitted the panel opens at
        /// the default centered position.
        /// </summary>
        public LlamaOverlayHost(
            string name,
            Func<System.Windows.UIElement> contentFactory,
            int width = 300,
            Func<(double x, double y)> getInitialPosition = null,
            Action<double, double> onPositionChanged = null)
        {
            _name = name;
            _contentFactory = contentFactory;
            _width = width;
            _getInitialPosition = getInitialPosition;
            _onPositionChanged = onPositionChanged;
        }

        public bool IsRunning => _isRunning;

        public void Start()
        {
            // When the overlay manager is inactive nothing changes, so _isRunning stays false and
            // a later Start can still succeed.
            if (!Core.OverlayManager.IsActive)
            {
                return;
            }

            if (_isRunning)
            {
                return;
            }

            _isRunning = true;
            // The component lives only while the host is running, so it is null on every Start
            // after a Stop, and both the panel and its content are rebuilt.
            if (_component == null)
            {
                // Component construction runs on the overlay dispatcher thread (synchronous Invoke).
                Core.OverlayManager.Dispatcher.Invoke(() =>
                {
                    var pos = _getInitialPosition != null ? _getInitialPosition() : ComputeCenteredPosition(_width);
                    _component = new LlamaOverlayComponent(
                        _name,
                        _contentFactory(),
                        _width,
                        pos.x,
                        pos.y,
                        _onPositionChanged);
                });
            }

            // The component is registered only when construction left one in place.
            if (_component != null)
            {
                Core.OverlayManager.AddUIComponent(_component);
            }
        }

        public void Stop()
        {
            if (!Core.OverlayManager.IsActive)
            {
                return;
            }

            if (!_isRunning)
            {
                return;
            }

            _isRunning = false;
            if (_component != null)
            {
                Core.OverlayManager.RemoveUIComponent(_component);
            }

            // Drop the component so a later Start() rebuilds the window only when needed.
            Core.OverlayManager.Dispatcher.Invoke(() => _component = null);
        }

        /// <summary>
        /// Has the same effect as Stop, including its early returns, and the host can be started
        /// again afterwards.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Horizontal center of the game client area for a panel <paramref name="width"/> wide, at a
        /// vertical offset of 0. Falls back to (0, 0) if the window metrics are unavailable.
        /// </summary>
        private static (double x, double y) ComputeCenteredPosition(int width)
        {
            var hwnd = Core.Memory.Process.MainWindowHandle;
            // Both Win32 calls must succeed; otherwise the panel goes to (0, 0).
            if (OverlayWin32.GetClientRect(hwnd, out var rect) &&
                OverlayWin32.ClientToScreen(hwnd, out var point))
            {
                rect.Left += point.X;
                rect.Right += point.X;
                // Both edges were shifted by the same amount, so this is the unchanged client
                // width; the returned y is always 0.
                int clientWidth = rect.Right - rect.Left;
                // Uses integer halves: a 1920-wide client and a 300-wide panel give 960 - 150 =
                // 810, while a 200-wide client gives 100 - 150 = -50, which is clamped to 0.
                return (Math.Max(0, (clientWidth / 2) - (width / 2)), 0);
            }

            return (0, 0);
        }
    }
}
