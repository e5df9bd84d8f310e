/*
 * Immutable record that a resource returns as JSON when a URI parameter names nothing known: a
 * status marker, a message and an optional list of accepted values. The constructor sets the three
 * fields once, and JSON-named properties ordered 0 to 2 expose them. Equality, hashing and
 * ordering all work field by field over the same three values, so instances built from equal
 * inputs compare equal, hash alike and sort together.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Resources;

/// <summary>
/// Returned when a resource URI parameter names nothing the server knows.
/// </summary>
[Serializable]
[Description("Returned when a resource URI parameter names nothing the server knows.")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ResourceNotFoundInfo : IEquatable<ResourceNotFoundInfo>, IStructuralEquatable, IComparable<ResourceNotFoundInfo>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string status;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string message;

    /// <summary>
    /// Kept as an FSharpOption, so an open-ended parameter can carry no list at all, which is
    /// distinct from an empty list.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<FSharpList<string>> validValues;

    /// <summary>
    /// Always 'not_found'. Marks the document as a miss rather than an empty result.
    /// </summary>
    [Description("Always 'not_found'. Marks the document as a miss rather than an empty result.")]
    [JsonPropertyName("status")]
    [JsonPropertyOrder(0)]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Status => status;

    /// <summary>
    /// What was not found, and where a valid value comes from.
    /// </summary>
    [Description("What was not found, and where a valid value comes from.")]
    [JsonPropertyName("message")]
    [JsonPropertyOrder(1)]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Message => message;

    /// <summary>
    /// The values this URI parameter accepts. Present only when the set is fixed.
    /// </summary>
    [Description("The values this URI parameter accepts. Present only when the set is fixed.")]
    [JsonPropertyName("validValues")]
    [JsonPropertyOrder(2)]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<FSharpList<string>> ValidValues => validValues;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ResourceNotFoundInfo))]
    public ResourceNotFoundInfo(string status, string message, FSharpOption<FSharpList<string>> validValues)
    {
        this.status = status;
        this.message = message;
        this.validValues = validValues;
    }

    /// <summary>
    /// Uses the F# %+A format, which prints the record structurally with its field names; this is
    /// for logs and debugging, while the JSON form goes through the serializer.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ResourceNotFoundInfo, string>>(
            new PrintfFormat<FSharpFunc<ResourceNotFoundInfo, string>, Unit, string, string, ResourceNotFoundInfo>("%+A")).Invoke(this);
    }

    public int CompareTo(ResourceNotFoundInfo obj)
    {
        return CompareTo(obj, LanguagePrimitives.GenericComparer);
    }

    /// <summary>
    /// A null argument casts to null and reaches the null branch below, while an object of another
    /// type throws InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((ResourceNotFoundInfo)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((ResourceNotFoundInfo)obj, comp);
    }

    /// <summary>
    /// Orders by status, then message, then validValues, and stops at the first field that differs;
    /// strings compare ordinally by UTF-16 code unit, so 'Z' (0x5A) sorts before 'a' (0x61).
    /// </summary>
    private int CompareTo(ResourceNotFoundInfo other, IComparer comp)
    {
        // Any instance sorts after null, which is why a null argument gives 1.
        if (other == null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(status, other.status);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(message, other.message);
        if (result != 0)
        {
            return result;
        }

        return LanguagePrimitives.GenericComparisonWithComparer(comp, validValues, other.validValues);
    }

    /// <summary>
    /// Folds the fields through Combine in reverse declaration order, starting from 0; a null
    /// string contributes 0, so equal instances, which need equal strings, get equal hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = Combine(hash, LanguagePrimitives.GenericHashWithComparer(comp, validValues));
        hash = Combine(hash, message?.GetHashCode() ?? 0);
        hash = Combine(hash, status?.GetHashCode() ?? 0);
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(ResourceNotFoundInfo obj, IEqualityComparer comp)
    {
        if (obj == null)
        {
            return false;
        }

        // Strings use ordinal equality, which matches the ordinal ordering in CompareTo, so Equals
        // and CompareTo agree on which instances are the same.
        return string.Equals(status, obj.status)
            && string.Equals(message, obj.message)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, validValues, obj.validValues);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is ResourceNotFoundInfo other && Equals(other, comp);
    }

    public bool Equals(ResourceNotFoundInfo obj)
    {
        if (obj == null)
        {
            return false;
        }

        // Runs the same field checks as the comparer overload, but the option compares through F#
        // default equality instead of a supplied comparer.
        return string.Equals(status, obj.status)
            && string.Equals(message, obj.message)
            && LanguagePrimitives.GenericEqualityER(validValues, obj.validValues);
    }

    public override bool Equals(object obj)
    {
        return obj is ResourceNotFoundInfo other && Equals(other);
    }

    /// <summary>
    /// Mixes one field hash into the running value, and the arithmetic wraps on overflow. With hash
    /// 0 and value 5 the result is -1640531527 + 5 = -1640531522; that result is shifted both ways
    /// before the next value is added, so field order changes the outcome.
    /// </summary>
    private static int Combine(int hash, int value)
    {
        return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
    }
}
