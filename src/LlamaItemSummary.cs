/*
 * Holds one item's display values, set once in the constructor and exposed read-only, for
 * LlamaItemRow.SetItem to copy.
 */
using System.Windows.Media;

namespace Llama.RebornBorn.Ui;

public sealed class LlamaItemSummary
{
    private readonly ImageSource? _icon;
    private readonly string _localizedName;
    private readonly int _quantity;
    private readonly string? _secondaryText;
    private readonly string _tooltip;

    /// <summary>
    /// Defaults of quantity 1, no secondary text and no icon match the row's own defaults.
    /// </summary>
    public LlamaItemSummary(string localizedName, string tooltip, int quantity = 1, string? secondaryText = null, ImageSource? icon = null)
    {
        _localizedName = localizedName;
        _tooltip = tooltip;
        _quantity = quantity;
        _secondaryText = secondaryText;
        _icon = icon;
    }

    public ImageSource? Icon => _icon;

    public string LocalizedName => _localizedName;

    public int Quantity => _quantity;

    public string? SecondaryText => _secondaryText;

    public string Tooltip => _tooltip;
}
