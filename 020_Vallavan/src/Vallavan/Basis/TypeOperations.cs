using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Type tests that give an option instead of throwing.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class TypeOperations
{
    public static FSharpValueOption<T> tryCastAs<T>(object value) =>
        value is T t ? FSharpValueOption<T>.NewValueSome(t) : FSharpValueOption<T>.ValueNone;
}

/// <summary>
/// Casts of untyped values (event arguments, binding values).
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class TypeCasting
{
    public static FSharpValueOption<T> tryCastAs<T>(object value) => TypeOperations.tryCastAs<T>(value);

    /// <summary>
    /// The value as a T; throws InvalidCastException when it is not one.
    /// </summary>
    public static T castAs<T>(object value) => (T)value;
}
