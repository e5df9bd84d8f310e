/*
 * Turns a graph label or property-name value into its literal string by looking it up in the
 * matching SemanticMeta index. TryOf tests the runtime type of the boxed value against the four
 * graph key types and returns ValueNone for anything else; Of wraps TryOf and throws instead of
 * returning an empty option.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static class LiteralTranslation
{
    public static FSharpValueOption<string> TryOf(object value)
    {
        // These are type tests on the boxed object, so a null value or a value of any other type
        // falls through to the final ValueNone branch.
        if (value is NodeLabel)
        {
            var label = (NodeLabel)value;
            return FSharpValueOption<string>.NewValueSome(
                SemanticMeta.NodeLabels.Literal(label));
        }
        else if (value is EdgeLabel)
        {
            var label = (EdgeLabel)value;
            return FSharpValueOption<string>.NewValueSome(
                SemanticMeta.EdgeLabels.Literal(label));
        }
        else if (value is NodePropertyName)
        {
            var propertyName = (NodePropertyName)value;
            return FSharpValueOption<string>.NewValueSome(
                SemanticMeta.NodePropertyNames.Literal(propertyName));
        }
        else if (value is EdgePropertyName)
        {
            var propertyName = (EdgePropertyName)value;
            return FSharpValueOption<string>.NewValueSome(
                SemanticMeta.EdgePropertyNames.Literal(propertyName));
        }
        else
        {
            return FSharpValueOption<string>.ValueNone;
        }
    }

    public static string Of<T>(T value)
    {
        var result = LiteralTranslation.TryOf(value!);
        if (result.IsSome)
        {
            return result.Value;
        }
        else
        {
            throw new Exception($"Unknown literal translation for {value}");
        }
    }
}
