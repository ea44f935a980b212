/*
 * Base for discovered view models, giving each one a busy flag and status text that notify
 * bindings when they change.
 */
#pragma warning disable CS1591

namespace Llama.RebornBorn.Ui;

public abstract class LlamaViewModelBase : ObservableObject
{
    private bool _isBusy;
    private string _statusText = string.Empty;

    public bool IsBusy
    {
        get => _isBusy;
        set => SetProperty(ref _isBusy, value);
    }

    public string StatusText
    {
        get => _statusText;
        set => SetProperty(ref _statusText, value);
    }
}
