/*
 * Change notification through LlamaViewModelBase: a new value raises PropertyChanging, then
 * PropertyChanged, with the property's name; an equal value raises neither.
 */
namespace Llama.RebornBorn.Ui.Tests;

public sealed class LlamaViewModelBaseTests
{
    [Fact]
    public void NewValuesNotifyBeforeAndAfterAndEqualValuesStaySilent()
    {
        var viewModel = new RecordingViewModel();

        viewModel.IsBusy = true;
        viewModel.StatusText = "Saving";
        viewModel.IsBusy = true;
        viewModel.StatusText = "Saving";

        Assert.Equal(
            ["changing IsBusy", "changed IsBusy", "changing StatusText", "changed StatusText"],
            viewModel.Events);
    }

    [Fact]
    public void SetPropertyWithUpdateWritesBetweenTheEventsAndOnlyForANewValue()
    {
        var viewModel = new RecordingViewModel();

        Assert.True(viewModel.SetExternal("a", "b"));
        Assert.False(viewModel.SetExternal("b", "b"));

        Assert.Equal(["changing External", "update b", "changed External"], viewModel.Events);
    }

    private sealed class RecordingViewModel : LlamaViewModelBase
    {
        public RecordingViewModel()
        {
            PropertyChanging += (_, e) => Events.Add("changing " + e.PropertyName);
            PropertyChanged += (_, e) => Events.Add("changed " + e.PropertyName);
        }

        public List<string> Events { get; } = [];

        public bool SetExternal(string oldValue, string newValue)
        {
            return SetProperty(oldValue, newValue, value => Events.Add("update " + value), "External");
        }
    }
}
