/*
 * Stand-in for the bot host's static entry point: the overlay manager and the game client's
 * process. Outside the host there is no game client, so the current process stands for it.
 */
using System.Diagnostics;
using Buddy.Overlay;

namespace ff14bot;

public static class Core
{
    private static readonly OverlayManager _overlayManager = new();
    private static readonly ProcessMemory _memory = new(Process.GetCurrentProcess());

    public static OverlayManager OverlayManager => _overlayManager;

    public static ProcessMemory Memory => _memory;
}

/// <summary>
/// The game client's memory as the host reaches it; only its process is used here.
/// </summary>
public sealed class ProcessMemory
{
    private readonly Process _process;

    public ProcessMemory(Process process)
    {
        _process = process;
    }

    public Process Process => _process;
}
