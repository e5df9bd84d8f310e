using System;
using System.Collections.Immutable;

namespace IxdaRio.Mvvm.ViewModels;

/// <summary>
/// Provides a disposable validation scope for a single view-model property.
/// </summary>
/// <remarks>
/// Constructed by <see cref="NotifyDataErrorInfoProxy.Validate{T}(string)"/>.
/// Use the validator methods to accumulate errors. On <see cref="Dispose"/> the guard commits the accumulated errors to the owning proxy.
/// </remarks>
public sealed class ValidationGuard : IDisposable
{
    public ValidationGuard(NotifyDataErrorInfoProxy proxy, string? propertyName)
    {
        this.proxy = proxy;
        this.propertyName = propertyName;
        // Starts empty, so a guard with no failed checks clears the property's errors on Dispose.
        errors = ImmutableList.Create<string>();
    }

    /// <summary>
    /// Errors accumulate in call order, and duplicates are kept.
    /// </summary>
    public void AddError(string error)
    {
        errors = errors.Add(error);
    }

    public void NotEmpty(string? value, string? message)
    {
        if (string.IsNullOrEmpty(value))
        {
            // A null message falls back to the default text, while an empty message is stored as
            // given.
            AddError(message ?? "Field must not be empty.");
        }
    }

    public void NotNullOrWhiteSpace(string? value, string? message)
    {        
        if (string.IsNullOrWhiteSpace(value))
        {
            AddError(message ?? "Field must not be empty or whitespace.");
        }
    }

    public IImmutableList<string> Errors => errors;

    public void Dispose()
    {
        // Commits the errors and then resets the list, so a second Dispose clears the property's
        // errors.
        proxy.SetErrors(errors, propertyName);
        errors = ImmutableList.Create<string>();
    }

    private NotifyDataErrorInfoProxy proxy;
    private string? propertyName;
    private ImmutableList<string> errors;
}
