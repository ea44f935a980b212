/*
 * Holds a fixed description of one navigation page and turns it into a WPF-UI NavigationViewItem
 * when asked. The description covers title, page type, icon, order, tag, tooltip and footer flag.
 * All values are set once in the constructor, and each CreateNavigationItem call builds a new item
 * from them.
 */
using System;
using Wpf.Ui.Controls;

namespace Llama.RebornBorn.Ui;

public sealed class LlamaNavigationPageDescriptor
{
    private readonly SymbolRegular _icon;
    private readonly bool _isFooter;
    private readonly int _order;
    private readonly Type _pageType;
    private readonly string _tag;
    private readonly string _title;
    private readonly string _toolTip;

    public LlamaNavigationPageDescriptor(string title, Type pageType, SymbolRegular icon, int order, string? tag = null, string? toolTip = null, bool isFooter = false)
    {
        _title = title;
        _pageType = pageType;
        _icon = icon;
        _order = order;
        // Tag defaults to the title with spaces removed, so "Item Settings" becomes
        // "ItemSettings". ToolTip defaults to the title. A null title throws at Replace when no
        // tag is given.
        _tag = tag ?? title.Replace(" ", string.Empty);
        _toolTip = toolTip ?? title;
        _isFooter = isFooter;
    }

    public SymbolRegular Icon => _icon;

    public bool IsFooter => _isFooter;

    public int Order => _order;

    public Type PageType => _pageType;

    public string Tag => _tag;

    public string Title => _title;

    public string ToolTip => _toolTip;

    public NavigationViewItem CreateNavigationItem()
    {
        return new NavigationViewItem
        {
            Content = Title,
            Icon = new SymbolIcon { Symbol = Icon },
            TargetPageType = PageType,
            Tag = Tag,
            ToolTip = ToolTip,
        };
    }
}
