/*
 * The example's one page, in the main menu: the control gallery over a view model that the
 * builder registers as a singleton.
 */
using Wpf.Ui.Controls;

namespace Llama.RebornBorn.Ui.Example;

public sealed class GalleryViewModel : LlamaViewModelBase
{
}

public sealed class GalleryPage : LlamaPageView<GalleryViewModel>
{
    public GalleryPage(GalleryViewModel viewModel, LlamaWpfUiShell shell)
        : base(viewModel, shell)
    {
        Content = new LlamaMagicControlGallery();
    }

    public override SymbolRegular Icon => SymbolRegular.BoxMultiple20;

    public override int PageOrder => 1;

    public override string PageTitle => "Control Gallery";
}
