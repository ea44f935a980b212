/*
 * Stand-in for WPF-UI's icon, appearance and severity enums, holding the values their callers use.
 */
namespace Wpf.Ui.Controls;

public enum SymbolRegular
{
    Empty,
    BoxMultiple20,
    CheckmarkCircle24,
    ErrorCircle16,
    ErrorCircle20,
    ErrorCircle24,
    Info24,
    Warning24,
}

public enum ControlAppearance
{
    Primary,
    Secondary,
    Info,
    Success,
    Caution,
    Danger,
    Transparent,
}

public enum InfoBarSeverity
{
    Informational,
    Success,
    Warning,
    Error,
}
