/*
 * Defines a tree of type declarations in the shape of an F# discriminated union with three cases:
 * a shared empty value (tag 0), a sequence joining two subtrees (tag 1), and a single declaration
 * holding an identifier, a type expression, an optional alias, a Property and a list of positions
 * (tag 2). Every constructor of the union and its case classes is internal, so callers get values
 * from the DotNetTypeDeclarationEmpty property and the two New factories. Consumers then branch on
 * Tag or the Is properties and cast to the nested case class to read its fields.
 * CompilationMapping attributes label each case and field by index, which lets FSharp.Core
 * reflection and %A formatting walk a value as a union. ToString and the debugger display both use
 * that formatting, and the nested debug views stand in for each case while the raw backing fields
 * stay hidden.
 */
namespace Vallavan.Syntax;

using System;
using Microsoft.FSharp.Core;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the union. NoEquality and NoComparison make F# code reject = and compare on these
/// values, and LayoutKind.Auto lets the runtime choose the field order. Code outside the assembly
/// cannot add cases because the constructor is internal.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[NoEquality]
[NoComparison]
public abstract class DotNetTypeDeclaration
{
    /// <summary>
    /// The single shared instance of the empty case. The DotNetTypeDeclarationEmpty getter returns
    /// this same object on every call, so all empty values share one reference and reading it never
    /// allocates.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly DotNetTypeDeclaration _unique_DotNetTypeDeclarationEmpty = new _DotNetTypeDeclarationEmpty();
#pragma warning disable IL2092
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetTypeDeclaration))]
    [DebuggerNonUserCode]
    internal DotNetTypeDeclaration() { }
    /// <summary>
    /// Accessor for case 0; the UnionCase index 0 on the getter marks it as the first case for
    /// FSharp.Core.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static DotNetTypeDeclaration DotNetTypeDeclarationEmpty
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        get { return DotNetTypeDeclaration._unique_DotNetTypeDeclarationEmpty; }
    }
    /// <summary>
    /// Uses a type test, not a reference comparison with the singleton, so any instance of the
    /// empty case class counts as empty. IsEmpty below gives the same answer.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsDotNetTypeDeclarationEmpty { [DebuggerNonUserCode] get => this is DotNetTypeDeclaration._DotNetTypeDeclarationEmpty; }
    /// <summary>
    /// Factory for case 1. It joins two declarations without checking either for null and without
    /// flattening, so nested sequences form a binary tree. An empty child stays in place:
    /// Sequence(Empty, d) is not reduced to d.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static DotNetTypeDeclaration NewDotNetTypeDeclarationSequence(DotNetTypeDeclaration item1, DotNetTypeDeclaration item2) => new DotNetTypeDeclarationSequence(item1, item2);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsDotNetTypeDeclarationSequence { [DebuggerNonUserCode] get => this is DotNetTypeDeclarationSequence; }
    /// <summary>
    /// Factory for case 2. The case is named DotNetTypeDeclaration, but its class is
    /// TypeDefinition2. The five arguments are stored unchanged and in order, with no checks.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static DotNetTypeDeclaration NewDotNetTypeDeclaration(Identifier _identifier, Expression _typeExpression, FSharpOption<Identifier> _alias, Property item4, ImmutableArray<Position> item5) => new TypeDefinition2(_identifier, _typeExpression, _alias, item4, item5);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsDotNetTypeDeclaration { [DebuggerNonUserCode] get => this is TypeDefinition2; }
    /// <summary>
    /// Numeric case index matching the UnionCase numbers on the factories: 2 for a TypeDefinition2,
    /// 1 for a sequence, and 0 for anything else, which covers the empty case. Switch on it before
    /// casting to a case class.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            // The order of these tests does not matter, because the two case classes are unrelated
            // siblings.
            if (this is TypeDefinition2) { return 2; }
            if (this is DotNetTypeDeclarationSequence) { return 1; }
            return 0;
        }
    }
    /// <summary>
    /// Backs the DebuggerDisplay attribute. The ",nq" there drops the quotes around the returned
    /// string, and the value is printed with the same F# structured formatting family that ToString
    /// uses.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DotNetTypeDeclaration, string>, Unit, string, string>("%+0.8A")).Invoke(this);
    
    /// <summary>
    /// Renders the whole tree through F# %A formatting, which relies on the CompilationMapping
    /// attributes to find cases and fields. A deeply nested sequence gives correspondingly long
    /// text.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DotNetTypeDeclaration, string>, Unit, string, string, DotNetTypeDeclaration>("%+A")).Invoke(this);
    /// <summary>
    /// Same result as IsDotNetTypeDeclarationEmpty, written as an explicit branch.
    /// </summary>
    public bool IsEmpty
    {
        get
        {
            if (this is DotNetTypeDeclaration._DotNetTypeDeclarationEmpty) { return true; }
            return false;
        }
    }
    /// <summary>
    /// The empty case. It carries no data, and its debug view shows no members.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(DotNetTypeDeclaration.EmptyDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    internal class _DotNetTypeDeclarationEmpty : DotNetTypeDeclaration
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetTypeDeclaration))]
        [DebuggerNonUserCode]
        internal _DotNetTypeDeclarationEmpty() { }
    }
    /// <summary>
    /// The sequence case. Each of its two children may be empty, another sequence or a single
    /// declaration.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(DotNetTypeDeclaration.SequenceDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class DotNetTypeDeclarationSequence : DotNetTypeDeclaration
    {
        /// <summary>
        /// These fields are hidden from the debugger; Item1, Item2 and SequenceDebugView expose
        /// them instead. Being readonly, they cannot change after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DotNetTypeDeclaration item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DotNetTypeDeclaration item2;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetTypeDeclaration))]
        [DebuggerNonUserCode]
        internal DotNetTypeDeclarationSequence(DotNetTypeDeclaration item1, DotNetTypeDeclaration item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }
        /// <summary>
        /// Field index 0 of case 1. FSharp.Core reads union fields in the order of these indexes,
        /// so the two indexes must stay distinct and in constructor order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public DotNetTypeDeclaration Item1 { [DebuggerNonUserCode] get { return item1; } }
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        [DebuggerNonUserCode]
        public DotNetTypeDeclaration Item2 { [DebuggerNonUserCode] get { return item2; } }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case DotNetTypeDeclaration from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal Identifier DotNetTypeDeclarationIdentifier => ((TypeDefinition2)this).identifier;
    /// <summary>
    /// Like the accessor above, each of these casts this to TypeDefinition2. Reading one on an
    /// empty or sequence value throws InvalidCastException, so check for Tag 2 first.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
    internal Expression DotNetTypeDeclarationTypeExpression => ((TypeDefinition2)this).typeExpression;
    [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
    internal FSharpOption<Identifier> DotNetTypeDeclarationAlias => ((TypeDefinition2)this).alias;
    [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
    internal Property DotNetTypeDeclarationItem4 => ((TypeDefinition2)this).Item4;
    [CompilationMapping(SourceConstructFlags.Field, 2, 4)]
    internal ImmutableArray<Position> DotNetTypeDeclarationItem5 => ((TypeDefinition2)this).Item5;

    /// <summary>
    /// The case 2 class, a single declaration. It is created by NewDotNetTypeDeclaration and
    /// recognised by IsDotNetTypeDeclaration and Tag 2.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(DotNetTypeDeclaration.TypeDefinitionDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class TypeDefinition2 : DotNetTypeDeclaration
    {
        /// <summary>
        /// Raw storage for the five case fields, set once in the constructor. The properties below
        /// and TypeDefinitionDebugView both read these fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Identifier _identifier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Expression _typeExpression;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<Identifier> _alias;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Property item4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ImmutableArray<Position> item5;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetTypeDeclaration))]
        [DebuggerNonUserCode]
        internal TypeDefinition2(Identifier _identifier, Expression _typeExpression, FSharpOption<Identifier> _alias, Property item4, ImmutableArray<Position> item5)
        {
            this._identifier = _identifier;
            this._typeExpression = _typeExpression;
            this._alias = _alias;
            this.item4 = item4;
            this.item5 = item5;
        }
        /// <summary>
        /// Field indexes 0 to 4 of case 2 follow the constructor's parameter order. They match the
        /// accessors on the base type, so both paths report the same field positions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public Identifier identifier { [DebuggerNonUserCode] get { return _identifier; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public Expression typeExpression { [DebuggerNonUserCode] get { return _typeExpression; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        [DebuggerNonUserCode]
        public FSharpOption<Identifier> alias { [DebuggerNonUserCode] get { return _alias; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
        [DebuggerNonUserCode]
        public Property Item4 { [DebuggerNonUserCode] get { return item4; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 4)]
        [DebuggerNonUserCode]
        public ImmutableArray<Position> Item5 { [DebuggerNonUserCode] get { return item5; } }
    }
#pragma warning restore IL2092
#pragma warning disable IL2091
    /// <summary>
    /// Debugger proxy for the empty case. Its only field is hidden, so an empty value expands to
    /// nothing.
    /// </summary>
    [SpecialName]
    internal class EmptyDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DotNetTypeDeclaration._DotNetTypeDeclarationEmpty _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetTypeDeclaration))]
        [DebuggerNonUserCode]
        public EmptyDebugView(DotNetTypeDeclaration._DotNetTypeDeclarationEmpty obj) => this._obj = obj;
    }
    /// <summary>
    /// Shows a sequence's two children directly in the debugger by reading the case class's
    /// internal fields.
    /// </summary>
    [SpecialName]
    internal class SequenceDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DotNetTypeDeclaration.DotNetTypeDeclarationSequence _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetTypeDeclaration))]
        [DebuggerNonUserCode]
        public SequenceDebugView(DotNetTypeDeclaration.DotNetTypeDeclarationSequence obj) => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public DotNetTypeDeclaration Item1 { [DebuggerNonUserCode] get { return this._obj.item1; } }
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        [DebuggerNonUserCode]
        public DotNetTypeDeclaration Item2 { [DebuggerNonUserCode] get { return this._obj.item2; } }
    }
    /// <summary>
    /// Shows the five fields of a single declaration under the same names and field indexes as
    /// TypeDefinition2's properties.
    /// </summary>
    [SpecialName]
    internal class TypeDefinitionDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DotNetTypeDeclaration.TypeDefinition2 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetTypeDeclaration))]
        [DebuggerNonUserCode]
        public TypeDefinitionDebugView(DotNetTypeDeclaration.TypeDefinition2 obj) => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public Identifier identifier { [DebuggerNonUserCode] get { return this._obj._identifier; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public Expression typeExpression { [DebuggerNonUserCode] get { return this._obj._typeExpression; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        [DebuggerNonUserCode]
        public FSharpOption<Identifier> alias { [DebuggerNonUserCode] get { return this._obj._alias; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
        [DebuggerNonUserCode]
        public Property Item4 { [DebuggerNonUserCode] get { return this._obj.item4; } }
        [CompilationMapping(SourceConstructFlags.Field, 2, 4)]
        [DebuggerNonUserCode]
        public ImmutableArray<Position> Item5 { [DebuggerNonUserCode] get { return this._obj.item5; } }
    }
#pragma warning restore IL2091
}
