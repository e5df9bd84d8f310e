/*
 * Stores validation error lists per property name and raises ErrorsChanged on behalf of a source
 * object, so a view model can implement INotifyDataErrorInfo by forwarding to it. The source is
 * held weakly. While it is missing or collected, errors are still stored but no event is raised.
 * SetErrors is the only write path: SetValid and disposed ValidationGuard scopes both end there.
 * Caller-name defaults let a property setter leave out its own name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;


namespace IxdaRio.Mvvm.ViewModels;

public sealed class NotifyDataErrorInfoProxy
{
    public NotifyDataErrorInfoProxy(INotifyDataErrorInfo? source = null)
    {
        if (source is not null)
        {
            sourceRef = new WeakReference<INotifyDataErrorInfo>(source);
        }
    }

    public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged;

    /// <summary>
    /// SetErrors stores only non-empty lists, so any entry means there is a real error.
    /// </summary>
    public bool HasErrors => errorStore is { Count: > 0 };

    public IEnumerable GetErrors([CallerMemberName] string propertyName = "")
        => errorStore.TryGetValue(propertyName, out var list) ? list : [];

    public bool IsValid([CallerMemberName] string propertyName = "") => !(errorStore.TryGetValue(propertyName, out var errors) && errors.Length != 0);

    public void NotifyAll()
    {
        if (sourceRef is not null && sourceRef.TryGetTarget(out var target))
        {
            // A null property name tells listeners the errors changed at entity level.
            ErrorsChanged?.Invoke(target, new DataErrorsChangedEventArgs(null));
        }
    }

    public void SetErrors(IEnumerable<string> errors, [CallerMemberName] string? propertyName = "")
    {
        // A null name is ignored, while an empty string is a valid key that GetErrors("") reads
        // back.
        if (propertyName is null)
        {
            return;
        }

        var itemsToStore = errors.ToImmutableArray();
        bool shouldNotify;

        if (itemsToStore.Any() == false)
        {
            // Clearing raises the event only when an entry existed, so repeated SetValid calls
            // stay silent.
            shouldNotify = errorStore.Remove(propertyName);

            if (sourceRef is not null && sourceRef.TryGetTarget(out var source) && shouldNotify)
            {
                ErrorsChanged?.Invoke(source, new DataErrorsChangedEventArgs(propertyName));
            }

            return;
        }

        // The comparison is ordered, so ["a","b"] replacing ["b","a"] counts as a change and
        // notifies.
        if (errorStore.TryGetValue(propertyName, out var existingErrors) == false || !AreEqual(existingErrors, itemsToStore))
        {
            errorStore[propertyName] = itemsToStore;
            shouldNotify = true;
        }
        else
        {
            shouldNotify = false;
        }

        if (sourceRef is not null && sourceRef.TryGetTarget(out var target) && shouldNotify)
        {
            ErrorsChanged?.Invoke(target, new DataErrorsChangedEventArgs(propertyName));
        }
    }

    public ValidationGuard Validate<T>([CallerMemberName] string propertyName = "")
        => new(this, propertyName);

    public void SetValid([CallerMemberName] string propertyName = "")
    {
        SetErrors([], propertyName);
    }

    /// <summary>
    /// The getter returns null once the source has been collected. Setting it replaces the weak
    /// reference.
    /// </summary>
    public INotifyDataErrorInfo? Source { get => sourceRef?.TryGetTarget(out var v) == true ? v : null; set => sourceRef = value is null ? null : new(value); }

    private readonly Dictionary<string, ImmutableArray<string>> errorStore = new();

    private static bool AreEqual(ImmutableArray<string> a, ImmutableArray<string> b)
        => a.AsSpan().SequenceEqual(b.AsSpan());

    private WeakReference<INotifyDataErrorInfo>? sourceRef;
}
