/*
 * Marks a class with a sort priority; the builder places lower values first and treats unmarked
 * classes as 99.
 */
#pragma warning disable CS1591

namespace Llama.RebornBorn.Ui;

[AttributeUsage(AttributeTargets.Class)]
public sealed class PriorityAttribute : Attribute
{
    private readonly int _priority;

    public PriorityAttribute(int priority)
    {
        _priority = priority;
    }

    public int Priority => _priority;
}
