/*
 * Base classes for settings pages. Each page supplies its title, icon and order, and the base
 * turns these into page properties and a navigation descriptor for LlamaWpfUiShell. The generic
 * form also stores the page's view model and makes it the DataContext. When a page initializes, it
 * records its title as the shell's current page.
 */
using System.Windows;
using System.Windows.Controls;
using Wpf.Ui.Controls;

namespace Llama.RebornBorn.Ui
{
    public abstract class LlamaPageView<TViewModel> : LlamaPageView where TViewModel : LlamaViewModelBase
    {
        private readonly TViewModel _viewModel;

        protected LlamaPageView(TViewModel viewModel, LlamaWpfUiShell shell)
            : base(shell)
        {
            _viewModel = viewModel;
            // DataContext is set only after the base constructor has finished.
            DataContext = ViewModel;
        }

        public TViewModel ViewModel => _viewModel;
    }

    /// <summary>
    /// Base class for all LlamaReborn settings pages. Handles title, navigation tag, footer placement,
    /// and exposes the page descriptor so LlamaWpfUiShell can build the Wpf.UI NavigationViewItem.
    /// </summary>
    public abstract class LlamaPageView : Page
    {
        private readonly LlamaWpfUiShell _shell;

        protected LlamaPageView(LlamaWpfUiShell shell)
        {
            _shell = shell;
            Margin = new Thickness(10);
            VerticalAlignment = System.Windows.VerticalAlignment.Top;
            // These abstract and virtual members are read before any derived constructor body
            // runs, so overrides must not rely on fields that the body sets.
            Title = PageTitle;
            Tag = PageTag;
            ToolTip = PageToolTip;
        }

        public abstract SymbolRegular Icon { get; }

        public abstract int PageOrder { get; }

        /// <summary>
        /// An order of 900 or more puts the page in the footer: 950 is a footer item and 100 is a
        /// main item.
        /// </summary>
        public virtual bool IsFooterNavigationItem => PageOrder >= 900;

        public virtual bool IsNavigationItem => true;

        public abstract string PageTitle { get; }

        /// <summary>
        /// For example, "General Settings" becomes "GeneralSettings".
        /// </summary>
        public virtual string PageTag => PageTitle.Replace(" ", string.Empty);

        public virtual string PageToolTip => PageTitle;

        protected LlamaWpfUiShell Shell => _shell;

        /// <summary>
        /// Builds a new descriptor on every call from the current property values and the runtime
        /// page type.
        /// </summary>
        public LlamaNavigationPageDescriptor GetNavigationDescriptor()
        {
            return new LlamaNavigationPageDescriptor(
                PageTitle,
                GetType(),
                Icon,
                PageOrder,
                PageTag,
                PageToolTip,
                IsFooterNavigationItem);
        }

        public Wpf.Ui.Controls.NavigationViewItem GetNavigationItem()
        {
            return GetNavigationDescriptor().CreateNavigationItem();
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            // Each page that initializes overwrites CurrentPage, so it holds the title of the most
            // recently initialized page.
            Shell.CurrentPage = PageTitle;
        }
    }
}
