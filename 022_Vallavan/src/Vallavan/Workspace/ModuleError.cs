/*
 * Holds one parse failure as a single-case F# union, ParseError, pairing a file path and the
 * module's raw text with the exception that parsing raised. Values are built through
 * NewParseError, keep their three fields fixed after construction and expose them as Item1 to
 * Item3. Equality and hashing cover all three fields, and text output goes through F# structured
 * %A formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class ModuleError : IEquatable<ModuleError>, IStructuralEquatable
{
    internal readonly FilePath item1;
    internal readonly ModuleSource item2;
    internal readonly Exception item3;

    /// <summary>
    /// ParseError(filepath,module,exception)
    /// </summary>
    /// <param name="item1">filepath</param>
    /// <param name="item2">module content(raw text)</param>
    /// <param name="item3">raised exception</param>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ModuleError NewParseError(FilePath item1, ModuleSource item2, Exception item3) => new ModuleError(item1,item2,item3);

    internal ModuleError(FilePath item1, ModuleSource item2, Exception item3)
    {
        this.item1 = item1;
        this.item2 = item2;
        this.item3 = item3;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public FilePath Item1 => item1;

    [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
    public ModuleSource Item2 => item2;

    [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
    public Exception Item3 => item3;

    /// <summary>
    /// Always 0, because ParseError is the only case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => 0;

    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ModuleError, string>>(
            new PrintfFormat<FSharpFunc<ModuleError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ModuleError, string>>(
            new PrintfFormat<FSharpFunc<ModuleError, string>, Unit, string, string, ModuleError>("%+A")).Invoke(this);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Folds fields in the order exception, source, path; each step adds the field hash and a
        // shifted mix of the running value to -1640531527, so from hash 0 the first step yields
        // -1640531527 plus the exception's hash.
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, item3) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ModuleError obj, IEqualityComparer comp)
    {
        // A null argument is never equal; otherwise fields are compared path first, stopping at
        // the first mismatch.
        if (obj == null) return false;
        if (!item1.Equals((object)obj.item1, comp)) return false;
        if (!item2.Equals(obj.item2, comp)) return false;
        // The exception is compared through F# generic equality under the same comparer rather
        // than its own Equals.
        return LanguagePrimitives.GenericEqualityWithComparer(comp, item3, obj.item3);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Any non-ModuleError object, including null, gives false.
        return obj is ModuleError other && Equals(other, comp);
    }

    public bool Equals(ModuleError obj)
    {
        if (obj == null) return false;
        // Uses each field's default equality, with no comparer passed down.
        if (!item1.Equals(obj.item1)) return false;
        if (!item2.Equals(obj.item2)) return false;
        return LanguagePrimitives.GenericEqualityER(item3, obj.item3);
    }

    public override bool Equals(object obj)
    {
        return obj is ModuleError other && Equals(other);
    }
}
