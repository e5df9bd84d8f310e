/*
 * Two record types hold curried F# functions, grouped by syntax kind. Each function takes a value
 * of type c first and produces an r. One record covers enum values, the other covers .NET
 * assemblies and their type declarations. Each group has three functions: an empty case, a
 * function that joins two Folded results of the same element type, and a per-item function that
 * receives the item's parts, including already-folded children and an ImmutableArray of Position.
 * The constructors only store the functions, and each public property returns its stored field
 * unchanged, so nothing here invokes them.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Collections.Immutable;

namespace Vallavan.Folder;

[System.Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class EnumCombiners<c, r>
{
    /// <summary>
    /// This function takes only the c value, so the r it yields cannot depend on any enum value.
    /// </summary>
    internal FSharpFunc<c, r> emptyEnumValueFolder;
    /// <summary>
    /// This is a binary combiner: after c it takes two Folded&lt;EnumValue, r&gt; values and
    /// returns one r, so reducing three values pairwise takes two calls and reducing n values takes
    /// n-1.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.EnumValue, r>, FSharpFunc<Folded<Vallavan.Syntax.EnumValue, r>, r>>> enumValueSequenceFolder;
    /// <summary>
    /// After c, the curried arguments come in a fixed order (int, Identifier, folded properties,
    /// then positions), and partial application must supply them in that order.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> enumValueFolder;

    /// <summary>
    /// The CompilationMapping index gives this property's position among the record's fields for F#
    /// reflection and printing, and indices 0, 1 and 2 follow the constructor parameter order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<c, r> fEnumValueEmpty => emptyEnumValueFolder;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.EnumValue, r>, FSharpFunc<Folded<Vallavan.Syntax.EnumValue, r>, r>>> fEnumValueSequence => enumValueSequenceFolder;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fEnumValue => enumValueFolder;

    /// <summary>
    /// The arguments are assigned to fields in the same order as their field indices, and none is
    /// checked for null.
    /// </summary>
    public EnumCombiners(FSharpFunc<c, r> fEnumValueEmpty, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.EnumValue, r>, FSharpFunc<Folded<Vallavan.Syntax.EnumValue, r>, r>>> fEnumValueSequence, FSharpFunc<c, FSharpFunc<int, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fEnumValue)
    {
        emptyEnumValueFolder = fEnumValueEmpty;
        enumValueSequenceFolder = fEnumValueSequence;
        enumValueFolder = fEnumValue;
    }

    public override string ToString()
    {
        // The "%+A" format asks F# structured printing to show the record's fields;
        // PrintFormatToString turns the format into a function, which is then applied to this
        // instance.
        var format = new PrintfFormat<FSharpFunc<EnumCombiners<c, r>, string>, Unit, string, string, EnumCombiners<c, r>>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EnumCombiners<c, r>, string>>(format).Invoke(this);
    }
}

/// <summary>
/// Unlike EnumCombiners, this record carries two groups of three functions: assemblies at field
/// indices 0 to 2 and type declarations at 3 to 5.
/// </summary>
[System.Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class DotNetCombiners<c, r>
{
    internal FSharpFunc<c, r> emptyDotNetAssemblyFolder;
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.DotNetAssembly, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetAssembly, r>, r>>> dotNetAssemblySequenceFolder;
    /// <summary>
    /// Its fourth curried argument is Folded&lt;DotNetTypeDeclaration, r&gt;, the element type
    /// handled by the type-declaration functions below, and this is the only type link between the
    /// two groups.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetTypeDeclaration, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> dotNetAssemblyFolder;
    internal FSharpFunc<c, r> emptyDotNetTypeDeclarationFolder;
    internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.DotNetTypeDeclaration, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetTypeDeclaration, r>, r>>> dotNetTypeDeclarationSequenceFolder;
    /// <summary>
    /// The third argument after c is an FSharpOption&lt;Identifier&gt;, whose None value is
    /// represented as null on .NET.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Vallavan.Syntax.Expression, FSharpFunc<FSharpOption<Vallavan.Syntax.Identifier>, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> dotNetTypeDeclarationFolder;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<c, r> fDotNetAssemblyEmpty => emptyDotNetAssemblyFolder;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.DotNetAssembly, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetAssembly, r>, r>>> fDotNetAssemblySequence => dotNetAssemblySequenceFolder;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetTypeDeclaration, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fDotNetAssembly => dotNetAssemblyFolder;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<c, r> fDotNetTypeDeclarationEmpty => emptyDotNetTypeDeclarationFolder;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.DotNetTypeDeclaration, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetTypeDeclaration, r>, r>>> fDotNetTypeDeclarationSequence => dotNetTypeDeclarationSequenceFolder;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Vallavan.Syntax.Expression, FSharpFunc<FSharpOption<Vallavan.Syntax.Identifier>, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fDotNetTypeDeclaration => dotNetTypeDeclarationFolder;

    /// <summary>
    /// The parameter order must match field indices 0 to 5; swapping the two empty-case arguments
    /// would still compile, because both have type FSharpFunc&lt;c, r&gt;.
    /// </summary>
    public DotNetCombiners(FSharpFunc<c, r> fDotNetAssemblyEmpty, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.DotNetAssembly, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetAssembly, r>, r>>> fDotNetAssemblySequence, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetTypeDeclaration, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fDotNetAssembly, FSharpFunc<c, r> fDotNetTypeDeclarationEmpty, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.DotNetTypeDeclaration, r>, FSharpFunc<Folded<Vallavan.Syntax.DotNetTypeDeclaration, r>, r>>> fDotNetTypeDeclarationSequence, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Vallavan.Syntax.Expression, FSharpFunc<FSharpOption<Vallavan.Syntax.Identifier>, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fDotNetTypeDeclaration)
    {
        emptyDotNetAssemblyFolder = fDotNetAssemblyEmpty;
        dotNetAssemblySequenceFolder = fDotNetAssemblySequence;
        dotNetAssemblyFolder = fDotNetAssembly;
        emptyDotNetTypeDeclarationFolder = fDotNetTypeDeclarationEmpty;
        dotNetTypeDeclarationSequenceFolder = fDotNetTypeDeclarationSequence;
        dotNetTypeDeclarationFolder = fDotNetTypeDeclaration;
    }

    public override string ToString()
    {
        // The formatting matches EnumCombiners.ToString, with the format typed against
        // DotNetCombiners<c, r> so it is applied to this record.
        var format = new PrintfFormat<FSharpFunc<DotNetCombiners<c, r>, string>, Unit, string, string, DotNetCombiners<c, r>>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DotNetCombiners<c, r>, string>>(format).Invoke(this);
    }
}
