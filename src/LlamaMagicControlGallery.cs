/*
 * Builds a read-only showcase page entirely in code. The constructor loads the theme, then
 * assembles a scrolling vertical stack of sections, each produced by a Create*Section method and
 * wrapped by CreateSection in a styled border with a title and a description. Colours, fonts and
 * styles are attached with SetResourceReference using LlamaMagic* and WPF-UI keys, so they follow
 * whichever resource dictionaries are present at runtime. The sample controls hold literal values
 * and have no bindings or commands, so editing them on this page changes nothing elsewhere.
 */
using System.Windows;
using System.Windows.Controls;
using Wpf.Ui.Controls;
using Button = Wpf.Ui.Controls.Button;
using TextBlock = System.Windows.Controls.TextBlock;

namespace Llama.RebornBorn.Ui;

public sealed class LlamaMagicControlGallery : UserControl
{
    public LlamaMagicControlGallery()
    {
        // The theme loader is called with this control before any content is built. Dynamic
        // resource references set during BuildContent would still update if the dictionaries
        // arrived later.
        WpfUiThemeLoader.EnsureLoaded(this);
        Content = BuildContent();
    }

    private UIElement BuildContent()
    {
        // Horizontal scrolling is disabled so children are measured to the viewport width. This
        // lets wrapping text and the WrapPanel sections reflow instead of growing sideways.
        var scrollViewer = new ScrollViewer
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
        };
        // SetResourceReference is a dynamic lookup, so the background tracks LlamaMagicBaseBrush
        // if that resource is replaced. A plain brush assignment would freeze the current value.
        scrollViewer.SetResourceReference(System.Windows.Controls.Control.BackgroundProperty, "LlamaMagicBaseBrush");

        var panel = new StackPanel { Margin = new Thickness(24) };
        // Sections appear top to bottom in the order they are added here. Moving a line moves that
        // section on the page.
        panel.Children.Add(CreateHeader());
        panel.Children.Add(CreateStatusSection());
        panel.Children.Add(CreateActionsSection());
        panel.Children.Add(CreateInputsSection());
        panel.Children.Add(CreateLayoutSection());
        panel.Children.Add(CreateStatePanelSection());
        panel.Children.Add(CreateAuthSection());
        panel.Children.Add(CreateShellSection());
        panel.Children.Add(CreateItemSection());
        panel.Children.Add(CreateLocalizationSection());
        panel.Children.Add(CreateOverlaySection());

        scrollViewer.Content = panel;
        return scrollViewer;
    }

    private UIElement CreateHeader()
    {
        var panel = new StackPanel { Margin = new Thickness(0, 0, 0, 18) };
        var title = new TextBlock
        {
            Text = "LlamaMagic Shared UI",
            FontSize = 28,
            FontWeight = FontWeights.SemiBold,
        };
        title.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicTextBrush");
        panel.Children.Add(title);

        var subtitle = CreateBodyText("Control gallery and implementation reference for the shared settings UI library.");
        // A local Margin is set after the style is attached because a local value overrides any
        // margin setter in LlamaMagicBodyText.
        subtitle.Margin = new Thickness(0, 6, 0, 0);
        panel.Children.Add(subtitle);
        return panel;
    }

    private UIElement CreateStatusSection()
    {
        var stackPanel = new StackPanel();
        stackPanel.Children.Add(new SharedStatusPanel
        {
            Title = "Shared Library",
            Message = "This panel, its WPF-UI controls, and its theme dictionaries are owned by Llama.RebornBorn.Ui.",
        });

        return CreateSection("Status and feedback", "Reusable status, banner, and inline feedback surfaces.", stackPanel);
    }

    private UIElement CreateActionsSection()
    {
        // The WrapPanel places buttons left to right and starts a new line when width runs out.
        // Each button's right and bottom margin of 10 spaces them in both directions.
        var buttonPanel = new WrapPanel { Margin = new Thickness(0, 2, 0, 0) };
        buttonPanel.Children.Add(CreateButton("Primary", ControlAppearance.Primary));
        buttonPanel.Children.Add(CreateButton("Secondary", ControlAppearance.Secondary));
        buttonPanel.Children.Add(CreateButton("Caution", ControlAppearance.Caution));
        buttonPanel.Children.Add(CreateButton("Danger", ControlAppearance.Danger));
        buttonPanel.Children.Add(CreateButton("Transparent", ControlAppearance.Transparent));
        return CreateSection("Actions", "Shared action styles for commands, dangerous operations, and low-emphasis buttons.", buttonPanel);
    }

    /// <summary>
    /// WPF-UI's Appearance supplies the base look. Primary and Caution then replace background and
    /// border with themed brushes and set a fixed foreground, white on the accent and black on the
    /// hazard colour. Secondary, Danger and Transparent keep WPF-UI's own colours.
    /// SetResourceReference creates a local value, so it wins over the style chosen by Appearance.
    /// </summary>
    private static Button CreateButton(string text, ControlAppearance appearance)
    {
        var button = new Button
        {
            Content = text,
            Appearance = appearance,
            MinWidth = 112,
            Margin = new Thickness(0, 0, 10, 10),
        };

        if (appearance == ControlAppearance.Primary)
        {
            button.SetResourceReference(System.Windows.Controls.Control.BackgroundProperty, "LlamaMagicAccentBrush");
            button.SetResourceReference(System.Windows.Controls.Control.BorderBrushProperty, "LlamaMagicAccentBrush");
            // Foreground is assigned a fixed brush, not a resource reference, so it stays white
            // whatever theme is loaded.
            button.Foreground = System.Windows.Media.Brushes.White;
        }
        else if (appearance == ControlAppearance.Caution)
        {
            button.SetResourceReference(System.Windows.Controls.Control.BackgroundProperty, "LlamaMagicHazardBrush");
            button.SetResourceReference(System.Windows.Controls.Control.BorderBrushProperty, "LlamaMagicHazardBrush");
            button.Foreground = System.Windows.Media.Brushes.Black;
        }

        return button;
    }

    private UIElement CreateInputsSection()
    {
        // The grid has two auto-height rows and two equal star columns. Each AddLabeledInput call
        // below places one control at the (row, column) it names.
        var grid = new Grid();
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        AddLabeledInput(grid, 0, 0, "Text input", new System.Windows.Controls.TextBox { Text = "Example setting value" });
        AddLabeledInput(grid, 0, 1, "Combo box", new System.Windows.Controls.ComboBox
        {
            SelectedIndex = 0,
            Items =
            {
                "Localized display name",
                "Internal key",
                "English fallback",
            },
        });
        AddLabeledInput(grid, 1, 0, "Toggle", new System.Windows.Controls.CheckBox
        {
            Content = "Enable overlay",
            IsChecked = true,
        });
        AddLabeledInput(grid, 1, 1, "Number", new System.Windows.Controls.TextBox { Text = "3" });
        return CreateSection("Inputs", "Baseline setting controls before product-specific bindings are added.", grid);
    }

    private UIElement CreateItemSection()
    {
        var panel = new StackPanel();
        panel.Children.Add(CreateItemRow(new LlamaItemSummary(
            "Grade 4 Skybuilders' Umbral Flarestone",
            "Item tooltip will use the localized game text.",
            12,
            "Inventory item with localized name")));
        panel.Children.Add(CreateItemRow(new LlamaItemSummary(
            "Water Crystal",
            "Crystal, shard, and currency-like rows should use the same shape.",
            238,
            "Compact material row")));
        panel.Children.Add(CreateItemRow(new LlamaItemSummary(
            "Workshop Supply Entry",
            "Placeholder row until real item icon lists are provided.",
            1,
            "Future source/status metadata")));

        return CreateSection(
            "Item controls",
            "Unifies the common item shape: icon, tooltip, localized name, quantity, and optional metadata.",
            panel);
    }

    private UIElement CreateShellSection()
    {
        var stackPanel = new StackPanel();
        // A WPF-UI InfoBar is only shown while IsOpen is true, so every InfoBar on this page sets
        // it.
        stackPanel.Children.Add(new InfoBar
        {
            Title = "Navigation shell",
            Message = "LlamaUiContextBuilder, LlamaWpfUiShell, LlamaPageView, and LlamaViewModelBase are available for product settings windows.",
            Severity = InfoBarSeverity.Success,
            IsOpen = true,
        });

        return CreateSection(
            "Shell services",
            "Shared foundation for navigation, dialogs, snackbars, page discovery, and bindable view models.",
            stackPanel);
    }

    private UIElement CreateLayoutSection()
    {
        var stackPanel = new StackPanel();

        // LlamaSettingsRow + LlamaSettingsSection
        var rowsPanel = new StackPanel();
        // RowContent hosts the editor control beside the label and description.
        rowsPanel.Children.Add(new LlamaSettingsRow
        {
            Label = "Enable feature",
            Description = "Toggles the main feature on or off.",
            RowContent = new System.Windows.Controls.CheckBox { Content = "Enabled", IsChecked = true },
        });
        rowsPanel.Children.Add(new LlamaSettingsRow
        {
            Label = "Interval (minutes)",
            Description = "How often the feature runs.",
            RowContent = new System.Windows.Controls.TextBox { Text = "5", MinWidth = 80 },
        });
        // This row sets no Description, so the page also shows a row with a label only.
        rowsPanel.Children.Add(new LlamaSettingsRow
        {
            Label = "Mode",
            RowContent = new System.Windows.Controls.ComboBox
            {
                SelectedIndex = 0,
                MinWidth = 140,
                Items = { "Automatic", "Manual", "Scheduled" },
            },
        });

        // The three rows reach the section through SectionContent, so the section frames them as
        // one group.
        stackPanel.Children.Add(new LlamaSettingsSection
        {
            Header = "Feature Settings",
            Description = "LlamaSettingsSection containing LlamaSettingsRows.",
            SectionContent = rowsPanel,
        });

        // LlamaInlineError
        var errorPanel = new StackPanel { Margin = new Thickness(0, 8, 0, 0) };
        errorPanel.Children.Add(CreateBodyText("LlamaInlineError — hidden when Message is empty, shown when set:"));
        errorPanel.Children.Add(new LlamaInlineError
        {
            Message = "Value must be between 1 and 60.",
            Margin = new Thickness(0, 4, 0, 0),
        });
        // The second instance has an empty Message. It shows the hidden case described by the
        // preceding text, next to the visible one.
        errorPanel.Children.Add(new LlamaInlineError { Message = string.Empty });
        stackPanel.Children.Add(errorPanel);

        return CreateSection(
            "Layout controls",
            "LlamaSettingsSection, LlamaSettingsRow, and LlamaInlineError for composing settings pages.",
            stackPanel);
    }

    private UIElement CreateStatePanelSection()
    {
        var panel = new WrapPanel { Margin = new Thickness(0, 4, 0, 0) };
        // Each state gets its own fixed 180×100 bordered surface, so the three panels render at
        // equal size, in the order Loading, Empty, Error. Their right margin of 12 separates them
        // inside the WrapPanel.
        foreach (var state in new[] { LlamaPanelState.Loading, LlamaPanelState.Empty, LlamaPanelState.Error })
        {
            var border = new Border
            {
                Width = 180,
                Height = 100,
                Margin = new Thickness(0, 0, 12, 0),
            };
            border.SetResourceReference(Border.BackgroundProperty, "LlamaMagicSurfaceBrush");
            // Message is not set, so each panel shows whatever default text LlamaStatePanel gives
            // its state.
            border.Child = new LlamaStatePanel { State = state };
            panel.Children.Add(border);
        }

        return CreateSection(
            "State panels",
            "LlamaStatePanel with Loading, Empty, and Error states. Override Message to replace the default localized text.",
            panel);
    }

    private UIElement CreateAuthSection()
    {
        var panel = new StackPanel();

        panel.Children.Add(CreateBodyText("LlamaAuthStatusPanel — bind AuthState and wire Commands from the product view model:"));

        // One panel is added per state. Only Active gets a StatusMessage; NoKey, Trial and Expired
        // get an empty string, so only the Active sample shows extra status text.
        foreach (var state in new[] { LlamaAuthDisplayState.NoKey, LlamaAuthDisplayState.Active, LlamaAuthDisplayState.Trial, LlamaAuthDisplayState.Expired })
        {
            panel.Children.Add(new LlamaAuthStatusPanel
            {
                AuthState = state,
                StatusMessage = state == LlamaAuthDisplayState.Active ? "Expires 2027-01-01" : string.Empty,
                Margin = new Thickness(0, 6, 0, 0),
            });
        }

        panel.Children.Add(CreateBodyText("LlamaProductKeyInput — bind ProductKey two-way and wire SaveCommand:"));
        panel.Children.Add(new LlamaProductKeyInput
        {
            PlaceholderText = LlamaLocalization.Get("Auth.PlaceholderHint"),
            Margin = new Thickness(0, 8, 0, 0),
        });

        return CreateSection("Auth controls", "LlamaAuthStatusPanel and LlamaProductKeyInput. Products bind their view model's ProductKey and commands.", panel);
    }

    private UIElement CreateLocalizationSection()
    {
        var stackPanel = new StackPanel();
        stackPanel.Children.Add(new InfoBar
        {
            Title = "Wiring",
            Message = "Call LlamaLocalization.RegisterShared() in your Translations.Initialize(), or chain .WithSharedLocalization() on LlamaUiContextBuilder before Build().",
            Severity = InfoBarSeverity.Informational,
            IsOpen = true,
        });

        // Each tuple pairs a key with its English text from GetEng, so the right column shows
        // English whatever the current language. For example, ("Action.Save",
        // GetEng("Action.Save")) becomes row 0, with "LlamaMagic.Action.Save" on the left and its
        // English text on the right.
        var keys = new[]
        {
            ("Action.Save",              LlamaLocalization.GetEng("Action.Save")),
            ("Action.Cancel",            LlamaLocalization.GetEng("Action.Cancel")),
            ("State.Loading",            LlamaLocalization.GetEng("State.Loading")),
            ("State.Empty",              LlamaLocalization.GetEng("State.Empty")),
            ("Auth.StatusActive",        LlamaLocalization.GetEng("Auth.StatusActive")),
            ("Auth.ButtonBuy",           LlamaLocalization.GetEng("Auth.ButtonBuy")),
        };

        var grid = new Grid { Margin = new Thickness(0, 8, 0, 0) };
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        // One auto-height row is created per key before any child is placed. Grid clamps an
        // out-of-range row index to the last row, so without these rows every pair would overlap.
        for (int i = 0; i < keys.Length; i++)
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        for (int i = 0; i < keys.Length; i++)
        {
            var (key, value) = keys[i];
            var keyBlock = new TextBlock
            {
                Text = "LlamaMagic." + key,
                FontFamily = new System.Windows.Media.FontFamily("Consolas, Courier New"),
                FontSize = 12,
                Margin = new Thickness(0, 3, 12, 3),
            };
            keyBlock.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicMutedTextBrush");
            var valueBlock = new TextBlock
            {
                Text = value,
                Margin = new Thickness(0, 3, 0, 3),
            };
            valueBlock.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicTextBrush");
            Grid.SetRow(keyBlock, i);
            Grid.SetColumn(keyBlock, 0);
            Grid.SetRow(valueBlock, i);
            Grid.SetColumn(valueBlock, 1);
            grid.Children.Add(keyBlock);
            grid.Children.Add(valueBlock);
        }

        stackPanel.Children.Add(grid);
        // The escaped quotes keep the literal prefix visible in the rendered description.
        return CreateSection("Localization", "LlamaLocalization.Get(key) → Translator.GetText(\"LlamaMagic.\" + key). GetEng(key) always returns English for logs.", stackPanel);
    }

    private UIElement CreateOverlaySection()
    {
        var stackPanel = new StackPanel { Margin = new Thickness(0, 0, 0, 8) };
        stackPanel.Children.Add(new InfoBar
        {
            Title = "LlamaOverlayHost",
            Message = "Manages Buddy.Overlay lifecycle: IsActive guard, Dispatcher.Invoke for create/destroy, Add/Remove UIComponent, and position persistence after drag.",
            Severity = InfoBarSeverity.Informational,
            IsOpen = true,
            Margin = new Thickness(0, 0, 0, 8),
        });

        // The code sample is display text only and never runs. Newlines in the string split it
        // into lines, and wrapping handles lines that are too long.
        var codeBlock = new TextBlock
        {
            FontFamily = new System.Windows.Media.FontFamily("Consolas, Courier New"),
            FontSize = 12,
            TextWrapping = TextWrapping.Wrap,
            Margin = new Thickness(0, 4, 0, 0),
            Text = "// In your product's OverlayController:\n" +
                   "private readonly LlamaOverlayHost _host = new LlamaOverlayHost(\n" +
                   "    name: \"MyProductOverlay\",\n" +
                   "    contentFactory: () => new MyOverlayControl { DataContext = MyViewModel.Instance },\n" +
                   "    width: 300,\n" +
                   "    getInitialPosition: () => (Settings.Instance.OverlayX, Settings.Instance.OverlayY),\n" +
                   "    onPositionChanged: (x, y) => { Settings.Instance.OverlayX = x; Settings.Instance.OverlayY = y; Settings.Instance.Save(); }\n" +
                   ");\n\n" +
                   "// Start / Stop from your bot thread:\n" +
                   "_host.Start();   // IsActive guard + Dispatcher.Invoke to construct if needed\n" +
                   "_host.Stop();    // RemoveUIComponent + Dispatcher.Invoke to null instance",
        };
        // This block and its border use WPF-UI theme keys rather than LlamaMagic keys, so they
        // follow the WPF-UI theme colours.
        codeBlock.SetResourceReference(TextBlock.ForegroundProperty, "TextFillColorPrimaryBrush");

        var codeBorder = new Border
        {
            CornerRadius = new CornerRadius(4),
            Padding = new Thickness(12),
            Margin = new Thickness(0, 0, 0, 8),
            Child = codeBlock,
        };
        codeBorder.SetResourceReference(Border.BackgroundProperty, "ControlFillColorDefaultBrush");

        stackPanel.Children.Add(codeBorder);
        return CreateSection("Overlay and trackers", "LlamaOverlayHost wraps the Buddy.Overlay lifecycle so products only need to supply content and position callbacks.", stackPanel);
    }

    /// <summary>
    /// A row is constructed empty and then filled through SetItem. The method is static because it
    /// uses no instance state.
    /// </summary>
    private static LlamaItemRow CreateItemRow(LlamaItemSummary item)
    {
        var row = new LlamaItemRow();
        row.SetItem(item);
        return row;
    }

    /// <summary>
    /// Margins leave a gutter between the two columns and space between the two rows. Column 0 gets
    /// 10 on its right and column 1 gets 10 on its left, so the columns sit 20 apart. Row 1 gets a
    /// top margin of 12. For example, (1, 0) yields Thickness(0, 12, 10, 0) and (0, 1) yields
    /// Thickness(10, 0, 0, 0).
    /// </summary>
    private static void AddLabeledInput(Grid grid, int row, int column, string label, System.Windows.Controls.Control input)
    {
        var panel = new StackPanel
        {
            Margin = new Thickness(column == 0 ? 0 : 10, row == 0 ? 0 : 12, column == 0 ? 10 : 0, 0),
        };

        var labelBlock = new TextBlock
        {
            Text = label,
            FontWeight = FontWeights.SemiBold,
            Margin = new Thickness(0, 0, 0, 5),
        };
        labelBlock.SetResourceReference(TextBlock.ForegroundProperty, "LlamaMagicTextBrush");
        panel.Children.Add(labelBlock);

        // Every input gets the same minimum height and themed font family. Only TextBoxes also get
        // their text centred vertically and 5 units of horizontal padding, so text does not touch
        // the border.
        input.MinHeight = 32;
        input.SetResourceReference(System.Windows.Controls.Control.FontFamilyProperty, "LlamaMagicFontFamily");
        if (input is System.Windows.Controls.TextBox textBox)
        {
            textBox.VerticalContentAlignment = VerticalAlignment.Center;
            textBox.Padding = new Thickness(5, 0, 5, 0);
        }

        panel.Children.Add(input);
        Grid.SetRow(panel, row);
        Grid.SetColumn(panel, column);
        grid.Children.Add(panel);
    }

    /// <summary>
    /// Every section shares this frame: a border styled by LlamaMagicPanelBorder, then the title,
    /// the description and the content, stacked in that order. The local bottom margin of 16
    /// separates sections and overrides any margin set by the style.
    /// </summary>
    private UIElement CreateSection(string title, string description, UIElement content)
    {
        var border = new Border
        {
            Margin = new Thickness(0, 0, 0, 16),
        };
        border.SetResourceReference(FrameworkElement.StyleProperty, "LlamaMagicPanelBorder");

        var stackPanel = new StackPanel();
        var titleBlock = new TextBlock
        {
            Text = title,
        };
        titleBlock.SetResourceReference(FrameworkElement.StyleProperty, "LlamaMagicSectionTitle");
        stackPanel.Children.Add(titleBlock);
        stackPanel.Children.Add(CreateBodyText(description));
        stackPanel.Children.Add(content);

        border.Child = stackPanel;
        return border;
    }

    /// <summary>
    /// Body text takes its look from the LlamaMagicBodyText style. Callers may still set local
    /// properties afterwards, such as the subtitle's margin, and those win over the style.
    /// </summary>
    private static TextBlock CreateBodyText(string text)
    {
        var textBlock = new TextBlock
        {
            Text = text,
        };
        textBlock.SetResourceReference(FrameworkElement.StyleProperty, "LlamaMagicBodyText");
        return textBlock;
    }
}
