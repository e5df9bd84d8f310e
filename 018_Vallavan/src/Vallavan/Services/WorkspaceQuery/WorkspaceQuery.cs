/*
 * Defines immutable record types used by workspace queries: a palette completion entry with value
 * equality, hashing and ordinal ordering, option records that carry a symbol index, an object
 * index store, a target declaration and filters, and result records that pair usage links with
 * objects skipped because of an exception. Each record's constructor copies its arguments into
 * internal fields, and read-only properties expose them. ToString renders through F# "%+A"
 * formatting. Only PaletteCompletion overrides Equals, GetHashCode and CompareTo, so the other
 * records keep the reference identity they inherit from object when used from C#.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
namespace Vallavan.Services.WorkspaceQuery;

/// <summary>
/// Value-like record of three strings. The declared field order Group, Token, Description is the
/// priority order used by CompareTo and Equals.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class PaletteCompletion : IEquatable<PaletteCompletion>, IComparable<PaletteCompletion>, IComparable, IStructuralEquatable, IStructuralComparable
{
    /// <summary>
    /// The fields are internal and assigned only in the constructor, so the comparison and hashing
    /// methods read another instance's fields directly instead of going through the properties.
    /// </summary>
    internal string groupName;

    internal string tokenValue;

    internal string descriptionText;

    /// <summary>
    /// Field index 0 marks Group as the record's first field, which matches its place as the
    /// leading key in CompareTo.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Group
    {
        [DebuggerNonUserCode]
        get
        {
            return groupName;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Token
    {
        [DebuggerNonUserCode]
        get
        {
            return tokenValue;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Description
    {
        [DebuggerNonUserCode]
        get
        {
            return descriptionText;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PaletteCompletion))]
    public PaletteCompletion(string group, string token, string description)
    {
        groupName = group;
        tokenValue = token;
        descriptionText = description;
    }

    public override string ToString()
    {
        // The "%+A" format prints the record with its field names through F# structured
        // formatting, which is reflection based and slower than plain string concatenation.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PaletteCompletion, string>, Unit, string, string, PaletteCompletion>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders lexicographically by Group, then Token, then Description, using ordinal
    /// (culture-insensitive, case-sensitive) comparison. For example, ("A","b",x) against
    /// ("A","a",x) ties on group and then returns a positive value on token. A null argument sorts
    /// before any instance, so 1 is returned.
    /// </summary>
    public int CompareTo(PaletteCompletion obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                // CompareOrdinal may return any negative or positive magnitude, not just -1 or 1.
                // Callers must test only the sign.
                num = string.CompareOrdinal(groupName, obj.groupName);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                int num2 = string.CompareOrdinal(tokenValue, obj.tokenValue);
                if (num2 < 0)
                {
                    return num2;
                }

                if (num2 > 0)
                {
                    return num2;
                }

                // This is reached only when group and token are ordinal-equal, so the result is 0
                // only if all three fields match.
                return string.CompareOrdinal(descriptionText, obj.descriptionText);
            }

            return 1;
        }

        if (obj != null)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// The explicit cast throws InvalidCastException for an argument that is not a
    /// PaletteCompletion. A null argument casts to null and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((PaletteCompletion)obj);
    }

    /// <summary>
    /// The comparer argument is never consulted, so this gives the same ordinal ordering as the
    /// generic CompareTo.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        PaletteCompletion paletteCompletion = (PaletteCompletion)obj;
        if (this != null)
        {
            if ((PaletteCompletion)obj != null)
            {
                int num = string.CompareOrdinal(groupName, paletteCompletion.groupName);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                int num2 = string.CompareOrdinal(tokenValue, paletteCompletion.tokenValue);
                if (num2 < 0)
                {
                    return num2;
                }

                if (num2 > 0)
                {
                    return num2;
                }

                return string.CompareOrdinal(descriptionText, paletteCompletion.descriptionText);
            }

            return 1;
        }

        if ((PaletteCompletion)obj != null)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Folds the field hashes in reverse field order (description, token, group). Each step adds
    /// the same constant to the field hash plus a shift-mix of the running value, and a null field
    /// contributes 0. With every field null, the first step leaves num equal to the constant alone.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            int num2 = -1640531527;
            string text = descriptionText;
            int num3;
            if (text == null)
            {
                num3 = 0;
            }
            else
            {
                object obj = text;
                // The string's own hash is used rather than comp. On .NET Core string hashes are
                // randomized per process, so these values must not be persisted or compared across
                // runs.
                num3 = obj.GetHashCode();
            }

            // Because the running value is shifted before each new field is added, position
            // matters: swapping the token and group strings normally changes the hash.
            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            text = tokenValue;
            int num5;
            if (text == null)
            {
                num5 = 0;
            }
            else
            {
                object obj = text;
                num5 = obj.GetHashCode();
            }

            num = num4 + (num5 + ((num << 6) + (num >> 2)));
            int num6 = -1640531527;
            text = groupName;
            int num7;
            if (text == null)
            {
                num7 = 0;
            }
            else
            {
                object obj = text;
                num7 = obj.GetHashCode();
            }

            return num6 + (num7 + ((num << 6) + (num >> 2)));
        }

        return 0;
    }

    /// <summary>
    /// Delegates to the same computation. Equal records therefore hash equally, since Equals also
    /// compares the strings ordinally.
    /// </summary>
    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares field by field with ordinal string equality and stops at the first mismatch,
    /// checking group first. The comparer argument is unused.
    /// </summary>
    public bool Equals(PaletteCompletion obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(groupName, obj.groupName))
                {
                    if (string.Equals(tokenValue, obj.tokenValue))
                    {
                        return string.Equals(descriptionText, obj.descriptionText);
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        // Reached only when the receiver is null, so two nulls count as equal.
        return obj == null;
    }

    /// <summary>
    /// An argument that is null or of another type gives false without any field check.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        PaletteCompletion paletteCompletion = this;
        PaletteCompletion obj2 = obj as PaletteCompletion;
        if (obj2 != null)
        {
            return paletteCompletion.Equals(obj2, comp);
        }

        return false;
    }

    public bool Equals(PaletteCompletion obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(groupName, obj.groupName))
                {
                    if (string.Equals(tokenValue, obj.tokenValue))
                    {
                        return string.Equals(descriptionText, obj.descriptionText);
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Follows the same rule as the comparer overload: only another PaletteCompletion can be equal,
    /// and then all three strings must match ordinally.
    /// </summary>
    public override bool Equals(object obj)
    {
        PaletteCompletion obj2 = obj as PaletteCompletion;
        if (obj2 != null)
        {
            return Equals(obj2);
        }

        return false;
    }
}

/// <summary>
/// Bundles the inputs for a candidate-object query: where to look up symbols and indexed objects,
/// the declaration and object being targeted, and a predicate over object references.
/// </summary>
[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CandidateObjectOptions
{
    internal WorkspaceSymbolIndex symbolIndex;

    internal ObjectIndexStore objectIndexStore;

    internal SemanticAnalysis.DeclarationReference targetDeclarationRef;

    internal ObjectReference targetObjectRef;

    /// <summary>
    /// This is an F# function value, so C# callers run it with Invoke(reference) and get a bool for
    /// each ObjectReference.
    /// </summary>
    internal FSharpFunc<ObjectReference, bool> objectFilterFn;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public WorkspaceSymbolIndex Symbols
    {
        [DebuggerNonUserCode]
        get
        {
            return symbolIndex;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ObjectIndexStore Store
    {
        [DebuggerNonUserCode]
        get
        {
            return objectIndexStore;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public SemanticAnalysis.DeclarationReference TargetDeclaration
    {
        [DebuggerNonUserCode]
        get
        {
            return targetDeclarationRef;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public ObjectReference TargetObject
    {
        [DebuggerNonUserCode]
        get
        {
            return targetObjectRef;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<ObjectReference, bool> ObjectFilter
    {
        [DebuggerNonUserCode]
        get
        {
            return objectFilterFn;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CandidateObjectOptions))]
    public CandidateObjectOptions(WorkspaceSymbolIndex symbols, ObjectIndexStore store, SemanticAnalysis.DeclarationReference targetDeclaration, ObjectReference targetObject, FSharpFunc<ObjectReference, bool> objectFilter)
    {
        symbolIndex = symbols;
        objectIndexStore = store;
        targetDeclarationRef = targetDeclaration;
        targetObjectRef = targetObject;
        objectFilterFn = objectFilter;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CandidateObjectOptions, string>, Unit, string, string, CandidateObjectOptions>("%+A")).Invoke(this);
    }
}

/// <summary>
/// Inputs for a usages query. Unlike CandidateObjectOptions, it has no target object, its link
/// filter is optional and it carries a cancellation token.
/// </summary>
[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class UsagesQueryOptions
{
    internal WorkspaceSymbolIndex symbolIndex;

    internal ObjectIndexStore indexStore;

    internal SemanticAnalysis.DeclarationReference targetDeclarationRef;

    /// <summary>
    /// F# represents None as null. Test with FSharpOption&lt;T&gt;.get_IsSome or a null check
    /// before reading Value, because Value on None throws.
    /// </summary>
    internal FSharpOption<FSharpFunc<SemanticAnalysis.Link, bool>> resultFilterOption;

    /// <summary>
    /// CancellationToken is a struct, so the stored copy still observes cancellation of its source.
    /// default(CancellationToken) can never be cancelled.
    /// </summary>
    internal CancellationToken cancelToken;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public WorkspaceSymbolIndex Symbols
    {
        [DebuggerNonUserCode]
        get
        {
            return symbolIndex;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ObjectIndexStore Store
    {
        [DebuggerNonUserCode]
        get
        {
            return indexStore;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public SemanticAnalysis.DeclarationReference TargetDeclaration
    {
        [DebuggerNonUserCode]
        get
        {
            return targetDeclarationRef;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<FSharpFunc<SemanticAnalysis.Link, bool>> ResultFilter
    {
        [DebuggerNonUserCode]
        get
        {
            return resultFilterOption;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public CancellationToken CancellationToken
    {
        [DebuggerNonUserCode]
        get
        {
            return cancelToken;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UsagesQueryOptions))]
    public UsagesQueryOptions(WorkspaceSymbolIndex symbols, ObjectIndexStore store, SemanticAnalysis.DeclarationReference targetDeclaration, FSharpOption<FSharpFunc<SemanticAnalysis.Link, bool>> resultFilter, CancellationToken cancellationToken)
    {
        symbolIndex = symbols;
        indexStore = store;
        targetDeclarationRef = targetDeclaration;
        resultFilterOption = resultFilter;
        cancelToken = cancellationToken;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UsagesQueryOptions, string>, Unit, string, string, UsagesQueryOptions>("%+A")).Invoke(this);
    }
}

/// <summary>
/// Records an object that the usages query left out, together with the exception that caused it.
/// </summary>
[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class UsagesQuerySkippedObject
{
    internal ObjectReference skippedReference;

    internal Exception failure;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ObjectReference Object
    {
        [DebuggerNonUserCode]
        get
        {
            return skippedReference;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Exception Error
    {
        [DebuggerNonUserCode]
        get
        {
            return failure;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UsagesQuerySkippedObject))]
    public UsagesQuerySkippedObject(ObjectReference @object, Exception error)
    {
        skippedReference = @object;
        failure = error;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UsagesQuerySkippedObject, string>, Unit, string, string, UsagesQuerySkippedObject>("%+A")).Invoke(this);
    }
}

/// <summary>
/// Result of a usages query: the links found plus every object that was skipped with its error.
/// Both are immutable F# lists.
/// </summary>
[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class UsagesQueryResult
{
    internal FSharpList<SemanticAnalysis.Link> usageLinks;

    internal FSharpList<UsagesQuerySkippedObject> skippedItems;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<SemanticAnalysis.Link> Usages
    {
        [DebuggerNonUserCode]
        get
        {
            return usageLinks;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpList<UsagesQuerySkippedObject> SkippedObjects
    {
        [DebuggerNonUserCode]
        get
        {
            return skippedItems;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UsagesQueryResult))]
    public UsagesQueryResult(FSharpList<SemanticAnalysis.Link> usages, FSharpList<UsagesQuerySkippedObject> skippedObjects)
    {
        usageLinks = usages;
        skippedItems = skippedObjects;
    }

    /// <summary>
    /// "%+A" recurses into both lists and the nested skipped-object records, including their
    /// exceptions, so the text can grow large for big results.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UsagesQueryResult, string>, Unit, string, string, UsagesQueryResult>("%+A")).Invoke(this);
    }
}
