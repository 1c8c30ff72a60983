namespace Playnite;

/// <summary>
/// Defines an object property change.
/// </summary>
public class PropertyChange<T>
{
    /// <summary>
    /// Gets an item for the old property value.
    /// </summary>
    public T OldValue { get; }

    /// <summary>
    /// Gets an item for the new property value.
    /// </summary>
    public T NewValue { get; }

    /// <summary>
    /// Parameter order is old then new, while assignment order does not matter.
    /// </summary>
    public PropertyChange(T oldValue, T newValue)
    {
        NewValue = newValue;
        OldValue = oldValue;
    }
}
