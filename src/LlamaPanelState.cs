/*
 * The states that LlamaStatePanel shows: loading, nothing to show, or an error.
 */
namespace Llama.RebornBorn.Ui;

public enum LlamaPanelState
{
    Loading,
    Empty,
    Error,
}
