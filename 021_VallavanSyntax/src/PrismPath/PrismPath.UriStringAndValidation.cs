using System;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace Vallavan.Syntax.AlPrismPath;

public partial struct PrismPath
{
    /// <summary>
    /// "prism:kind/value/kind/value...". The canonical form percent-encodes every reserved
    /// character of a value; the plain form only those that would break the path.
    /// </summary>
    public string ToUriString(bool canonical)
    {
        var sb = new StringBuilder(PrismUriScheme.Prefix);
        var first = true;
        foreach (var step in steps)
        {
            if (!first) sb.Append('/');
            first = false;
            sb.Append(step.kind.ToUriName()).Append('/');
            var text = step.stepValue is PrismPathStepValue.Index i
                ? i.index.ToString(System.Globalization.CultureInfo.InvariantCulture)
                : ((PrismPathStepValue.Name)step.stepValue).name;
            sb.Append(canonical ? Uri.EscapeDataString(text) : EscapeSeparators(text));
        }
        return sb.ToString();
    }

    private static string EscapeSeparators(string s) =>
        s.Replace("%", "%25").Replace("/", "%2F").Replace("?", "%3F").Replace("#", "%23").Replace(" ", "%20");
}

public static partial class PrismPathModule
{
    /// <summary>
    /// Rules for the steps after the object: no further object kinds, and at most one Overload
    /// step, holding a non-negative index and following a procedure.
    /// </summary>
    public static FSharpList<PrismPathValidationError> ValidateLocal(PrismPath path)
    {
        var collector = new ListCollector<PrismPathValidationError>();
        var overloads = 0;
        PrismPathStepKind? previous = null;
        foreach (var step in path.steps)
        {
            if (step.kind.HasObjectType())
                collector.Add(PrismPathValidationError.SubsequentStepsIsAnObject);
            if (step.kind == PrismPathStepKind.Overload)
            {
                if (++overloads == 2)
                    collector.Add(PrismPathValidationError.MoreThanOneOverloadStep);
                if (step.stepValue is not PrismPathStepValue.Index i)
                    collector.Add(PrismPathValidationError.InvalidOverloadValueType);
                else if (i.index < 0)
                    collector.Add(PrismPathValidationError.InvalidOverloadIndex);
                if (previous != PrismPathStepKind.Procedure)
                    collector.Add(PrismPathValidationError.NonProcedureOverload);
            }
            previous = step.kind;
        }
        return collector.Close();
    }

    /// <summary>Throws PrismPathValidationException listing every rule the path breaks.</summary>
    public static void AssertValid(PrismPath path)
    {
        var errors = ValidateGlobal(path);
        if (!errors.IsEmpty)
            throw new PrismPathValidationException(string.Join("; ", errors));
    }
}

public static partial class PrismPathNameParser
{
    /// <summary>
    /// Splits "ns.part.name" at the last dot outside double quotes; the name loses its quotes.
    /// </summary>
    public static NamespaceNamePairByRef ParseQualifiedNameOnStack(ReadOnlySpan<char> name)
    {
        var inQuotes = false;
        var split = -1;
        for (var i = 0; i < name.Length; i++)
        {
            if (name[i] == '"') inQuotes = !inQuotes;
            else if (name[i] == '.' && !inQuotes) split = i;
        }
        var ns = split < 0 ? ReadOnlySpan<char>.Empty : name[..split];
        var last = split < 0 ? name : name[(split + 1)..];
        if (last.Length >= 2 && last[0] == '"' && last[^1] == '"') last = last[1..^1];
        return new NamespaceNamePairByRef(ns, last);
    }
}
