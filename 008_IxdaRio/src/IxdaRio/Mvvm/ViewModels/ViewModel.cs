using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaRio.Mvvm.ViewModels;

public abstract class ViewModel : ObservableObject
{
    /// <summary>
    /// Hides the base member to make it public, so code outside the class can raise notifications
    /// for a named property. Without an argument, the caller's member name is used.
    /// </summary>
    public new void OnPropertyChanged([CallerMemberName] string? propertyName = null) 
        => base.OnPropertyChanged(propertyName);

    /// <summary>
    /// Raises one notification per name, in the order given. An empty array raises nothing.
    /// </summary>
    public void OnPropertiesChanged(params string[] propertyNames)
    {
        foreach (var p in propertyNames)
        {
            base.OnPropertyChanged(p);
        }
    }

    /// <summary>
    /// Sets the provided backing field to the new value and raises <see cref="PropertyChangedEventArgs"/>
    /// if the value changed.
    /// </summary>
    /// <typeparam name="T">The field type.</typeparam>
    /// <param name="field">Reference to the backing field.</param>
    /// <param name="value">The new value to assign.</param>
    /// <param name="propertyName">
    /// The name of the property. This parameter is populated by the compiler through <see cref="CallerMemberNameAttribute"/>.
    /// </param>
    /// <returns>
    /// <c>true</c> if <paramref name="value"/> differs from the current field value and the field was updated; otherwise <c>false</c>.
    /// </returns>
    /// <remarks>
    /// This is a convenience helper used by concrete view models to update a property and notify observers in a single call:
    /// <code>SetAndThen(ref _name, value);</code>
    /// </remarks>
    public bool SetAndThen<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        // Uses default equality, so reference types without their own Equals compare by identity.
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return false;
        }

        field = value;
        base.OnPropertyChanged(propertyName);

        return true;
    }

    /// <summary>
    /// Same as SetAndThen, but it does not report whether the value changed.
    /// </summary>
    public void Set<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        if (!EqualityComparer<T>.Default.Equals(field, value))
        {
            field = value;
            base.OnPropertyChanged(propertyName);
        }
    }
}
