using System.Windows.Markup;

namespace IxdaRio.Mvvm.MarkupExtensions;

/// <summary>
/// Markup extension that picks a concrete type from a generic definition
/// by type argument. The type arguments are supplied as
/// <c>&lt;...TypeArguments&gt;</c> child elements; the result is a normal
/// <see cref="Type"/> value.
/// </summary>
[MarkupExtensionReturnType(typeof(Type))]
public sealed class GenericTypeExtension : MarkupExtension
{
    /// <summary>
    /// Lets XAML pass the definition positionally, for example {GenericType {x:Type List`1}}.
    /// </summary>
    [ConstructorArgument("genericTypeDefinition")]
    public Type? GenericTypeDefinition { get; }

    /// <summary>
    /// Optional positional type arguments supplied via XAML child elements.
    /// </summary>
    public IList<Type> TypeArguments { get; } = new List<Type>();

    /// <summary>XAML constructor: type-arguments come from child elements.</summary>
    public GenericTypeExtension() { }

    /// <summary>Constructor taking the open generic type definition.</summary>
    public GenericTypeExtension(Type genericTypeDefinition)
    {
        // Only an open definition such as List<> is accepted, so MakeGenericType can close it
        // later.
        if (genericTypeDefinition is null)
            throw new ArgumentNullException(nameof(genericTypeDefinition));
        if (!genericTypeDefinition.IsGenericTypeDefinition)
            throw new ArgumentException(
                $"{genericTypeDefinition.FullName} is not an open generic type definition.",
                nameof(genericTypeDefinition));
        GenericTypeDefinition = genericTypeDefinition;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // TypeArguments is never null because it is initialised on declaration; an empty list is
        // rejected before any type is built.
        if (TypeArguments is null || TypeArguments.Count == 0)
            throw new InvalidOperationException(
                $"You must supply at least one type argument via <{nameof(GenericTypeExtension)}.{nameof(TypeArguments)}>.");

        // For example, List<> with TypeArguments [int] gives List<int>. MakeGenericType throws
        // when the count or constraints of the arguments do not match the definition.
        Type? value =
            GenericTypeDefinition?.MakeGenericType(TypeArguments.ToArray());

        // Null here only when the parameterless constructor was used and no definition was
        // supplied.
        if (value is null)
            throw new InvalidOperationException(
                $"{nameof(GenericTypeDefinition)} is not set.");
        return value;
    }
}
