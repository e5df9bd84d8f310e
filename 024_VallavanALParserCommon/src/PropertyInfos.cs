using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System.Collections.Immutable;

namespace Vallavan.ALParser.Common;

/// <summary>
/// Static operations for the map of well-known Business Central property to its PropertyInfo.
/// </summary>
[RequireQualifiedAccess]
public static partial class PropertyInfos
{
    /// <summary>
    /// Lock object for the partial class; nothing in this part takes it.
    /// </summary>
    internal static readonly object monitor = new();

    /// <summary>
    /// Built once by the static initializer; GetProperties lives in another part of this partial
    /// class.
    /// </summary>
    internal static FrozenDictionary<string, PropertyInfo> Properties { get; } = GetProperties();
    internal static bool IsInitialized = false;

    /// <summary>
    /// Dictionary.Add throws on a duplicate name, and the failure is rethrown with the offending
    /// key in the message, so a repeated property name stops initialization.
    /// </summary>
    internal static void AddProperty(Dictionary<string, PropertyInfo> map, string name, PropertyKind pt)
    {
        try
        {
            map.Add(name, new PropertyInfo(name, pt));
        }
        catch (Exception e)
        {
            PrintfModule.PrintFormatToStringThenFail<Unit, Unit>(
                new PrintfFormat<Unit, Unit, string, Unit, Tuple<string, Exception>>(
                    "Could not add key %s%P(): %A%P()", new object[] { name, e }, new[] { typeof(Exception) }));
        }
    }

    /// <summary>
    /// Gets the PropertyInfo for a well-known Business Central property.
    /// </summary>
    /// <param name="name">The name of the property.</param>
    /// <returns>The PropertyInfo if found, otherwise None.</returns>
    public static FSharpOption<PropertyInfo> TryGet(string name)
    {
        // The lookup uses whatever key comparer GetProperties gave the frozen dictionary.
        if (Properties.TryGetValue(name, out var value))
        {
            return FSharpOption<PropertyInfo>.Some(value);
        }
        // Null is how FSharpOption represents None, so F# callers see None when the name is
        // unknown.
        return null;
    }

    /// <summary>
    /// Gets <see cref="ImmutableArray{PropertyInfo}"/> with all well-known properties.
    /// </summary>
    public static ImmutableArray<PropertyInfo> All { get; } = Properties.Values.ToImmutableArray();
}
