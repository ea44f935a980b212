/*
 * Minimal property-change base: SetProperty skips equal values, and otherwise raises
 * PropertyChanging, applies the value, then raises PropertyChanged, with the property name taken
 * from the calling member.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

#pragma warning disable CS1591

namespace Llama.RebornBorn.Ui;

public abstract class ObservableObject : INotifyPropertyChanged, INotifyPropertyChanging
{
    public event PropertyChangedEventHandler? PropertyChanged;
    public event PropertyChangingEventHandler? PropertyChanging;

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected virtual void OnPropertyChanging([CallerMemberName] string? propertyName = null)
    {
        PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
    }

    protected bool SetProperty<T>(ref T field, T newValue, [CallerMemberName] string? propertyName = null)
    {
        // Uses the default equality comparer, so setting IsBusy to true when it is already true
        // returns false and raises neither event.
        if (EqualityComparer<T>.Default.Equals(field, newValue))
        {
            return false;
        }

        OnPropertyChanging(propertyName);
        field = newValue;
        OnPropertyChanged(propertyName);

        return true;
    }

    /// <summary>
    /// For values not held in a field of this object; the update callback performs the write
    /// between the two events.
    /// </summary>
    protected bool SetProperty<T>(T oldValue, T newValue, Action<T> update, [CallerMemberName] string? propertyName = null)
    {
        ArgumentNullException.ThrowIfNull(update);

        if (EqualityComparer<T>.Default.Equals(oldValue, newValue))
        {
            return false;
        }

        OnPropertyChanging(propertyName);
        update(newValue);
        OnPropertyChanged(propertyName);

        return true;
    }
}
