using System;
using Microsoft.FSharp.Core;
using Logging;

namespace Vallavan.Basis;

[Serializable]
public sealed partial class FilterPredicateException : Exception
{
    internal FSharpOption<object> value;

    /// <summary>
    /// Null when no value was captured, as for the Null() case.
    /// </summary>
    public object Value => value != null ? value.Value : null;

    public FilterPredicateException(string message, FSharpOption<object> value, FSharpOption<Exception> innerException)
        : base(message, innerException != null ? innerException.Value : null)
    {
        this.value = value;
    }

    private static string FormatValue(object value)
    {
        // Uses F# "%A" structured formatting, so nulls and records render readably in messages.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<object, string>, Unit, string, string>("%A")).Invoke(value);
    }

    public static FilterPredicateException Null()
    {
        return new FilterPredicateException("Unexpected null value", null, null);
    }

    public static FilterPredicateException WrongType<TExpected>(object value)
    {
        string expectedTypeName = typeof(TExpected).Name;
        // value must not be null, since GetType would throw; null input is reported through Null()
        // instead.
        string actualTypeName = value.GetType().Name;
        return new FilterPredicateException(
            $"Expected type {expectedTypeName} but got type {actualTypeName} for value {FormatValue(value)}",
            FSharpOption<object>.Some(value),
            null);
    }

    public static FilterPredicateException FilterThrows<T>(Exception ex, T value)
    {
        // Keeps both the offending value and the thrown exception, so callers can inspect the
        // value and the inner cause.
        return new FilterPredicateException($"Predicate threw exception for value {FormatValue(value)}", FSharpOption<object>.Some(value), FSharpOption<Exception>.Some(ex));
    }
}

/// Provides tools for safe post-cast predicates.
[Serializable]
public static class FilterPredicate
{
    /// Create a `Predicate<obj>` from a type safe filter predicate.
    /// If given a non-`T` value the value will be caught and handled. This allows for safe, automatic casting in collections like `Seq.filter`.
    /// If the casted value throws an exception the exception will be caught, exposing a `FilterPredicateException` with the value that triggered the exception and a possible inner exception.
    public static Predicate<object> Of<T>(FSharpFunc<T, bool> filter, [OptionalArgument] FSharpOption<bool> allowNull, [OptionalArgument] FSharpOption<bool> allowMistyped)
    {
        // Both options default to false when omitted, so null and mistyped inputs are rejected
        // unless allowed.
        bool allowNullValue = allowNull != null ? allowNull.Value : false;
        bool allowMistypedValue = allowMistyped != null ? allowMistyped.Value : false;
        return new Predicate<object>(new FilterPredicateInvoker<T>(filter, allowNullValue, allowMistypedValue).Invoke);
    }

    /// Create a `Predicate<obj>` from a type safe filter predicate.
    /// This is similar to `Of`, however if given a non-`T` value the value will be caught and handled. This allows for safe, automatic casting in collections like `Seq.filter`.
    /// If the casted value throws an exception the exception will be caught, exposing a `FilterPredicateException` with the value that triggered the exception and a possible inner exception.
    public static Predicate<object> Of2<T>(Func<T, bool> filter, bool allowNull = false, bool allowMistyped = false)
    {
        // Same behaviour as Of, but it takes a plain .NET Func and ordinary optional parameters
        // for non-F# callers.
        return new Predicate<object>(new SystemFilterPredicateInvoker<T>(filter, allowNull, allowMistyped).Invoke);
    }

    /// Shortcut for `Of filter allowNull` where `allowNull` is `true` and `allowMistyped` is `false`.
    public static Predicate<object> AllowNull<T>(FSharpFunc<T, bool> filter)
    {
        // Passing null for the option leaves allowMistyped at its false default.
        return Of<T>(filter, FSharpOption<bool>.Some(true), null);
    }
}

/// <summary>
/// Runs a typed filter on an untyped value: null and values of another type are accepted or
/// rejected as asked (rejection throws), and an exception from the filter is wrapped.
/// </summary>
[Serializable]
internal sealed class FilterPredicateInvoker<T>
{
    internal readonly FSharpFunc<T, bool> filter;
    internal readonly bool allowNull;
    internal readonly bool allowMistyped;

    internal FilterPredicateInvoker(FSharpFunc<T, bool> filter, bool allowNull, bool allowMistyped)
    {
        this.filter = filter;
        this.allowNull = allowNull;
        this.allowMistyped = allowMistyped;
    }

    public bool Invoke(object value) => FilterPredicateChecks.Run<T>(filter.Invoke, value, allowNull, allowMistyped);
}

[Serializable]
internal sealed class SystemFilterPredicateInvoker<T>
{
    internal readonly Func<T, bool> filter;
    internal readonly bool allowNull;
    internal readonly bool allowMistyped;

    internal SystemFilterPredicateInvoker(Func<T, bool> filter, bool allowNull, bool allowMistyped)
    {
        this.filter = filter;
        this.allowNull = allowNull;
        this.allowMistyped = allowMistyped;
    }

    public bool Invoke(object value) => FilterPredicateChecks.Run<T>(filter, value, allowNull, allowMistyped);
}

internal static class FilterPredicateChecks
{
    /// <summary>
    /// An allowed null or mistyped value is filtered out (false); a disallowed one throws.
    /// </summary>
    internal static bool Run<T>(Func<T, bool> filter, object value, bool allowNull, bool allowMistyped)
    {
        if (value is null)
            return allowNull ? false : throw FilterPredicateException.Null();
        if (value is not T typed)
            return allowMistyped ? false : throw FilterPredicateException.WrongType<T>(value);
        try
        {
            return filter(typed);
        }
        catch (Exception ex)
        {
            throw FilterPredicateException.FilterThrows(ex, typed);
        }
    }
}
