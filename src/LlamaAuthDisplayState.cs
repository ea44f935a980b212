/*
 * The licence states that LlamaAuthStatusPanel shows: no key entered, active, trial, expired, or
 * an error while checking.
 */
namespace Llama.RebornBorn.Ui;

public enum LlamaAuthDisplayState
{
    NoKey,
    Active,
    Trial,
    Expired,
    Error,
}
