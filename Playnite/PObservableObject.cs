using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Playnite;

/// <summary>
/// Provides an implementation for objects that have Playnite object change notifications and property changed.
/// </summary>
public abstract class PObservableObject : INotifyPropertyChanged
{
    /// <summary>
    /// Gets or sets a value indicating if notifications are sent from this object.
    /// </summary>
    public bool SuppressNotifications { get; set; }

    /// <inheritdoc/>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Executes the <see cref="INotifyPropertyChanged.PropertyChanged"/> notification.
    /// </summary>
    /// <param name="name">Name of the property.</param>
    public void OnPropertyChanged([CallerMemberName] string name = null)
    {
        // While suppressed, changes are dropped rather than queued, so listeners must be refreshed
        // by hand after re-enabling.
        if (!SuppressNotifications)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// Sets the value for a property.
    /// </summary>
    /// <typeparam name="T">Type of the property.</typeparam>
    /// <param name="property">Reference to the property.</param>
    /// <param name="value">New value.</param>
    /// <param name="propertyName">Name of the property.</param>
    protected void SetValue<T>(ref T property, T value, [CallerMemberName] string propertyName = null)
    {
        // The value is assigned and the notification raised even when the new value equals the old
        // one.
        property = value;
        OnPropertyChanged(propertyName);
    }

    /// <summary>
    /// Sets the value for a property.
    /// </summary>
    /// <typeparam name="T">Type of the property.</typeparam>
    /// <param name="property">Reference to the property.</param>
    /// <param name="value">New value.</param>
    /// <param name="propertyNames">Names of properties to send notifications on.</param>
    protected void SetValue<T>(ref T property, T value, params string[] propertyNames)
    {
        property = value;
        // An empty propertyNames array sets the field without notifying anyone.
        foreach (var prop in propertyNames)
        {
            OnPropertyChanged(prop);
        }
    }
}
