/*
 * Defines the syntax-tree types of declarations: var sections, variables, events, return types,
 * parameter passing and attributes, in the layout F# gives unions and records, with Tag indices,
 * NewX factories, shared instances for cases without data, CompilationMapping attributes and %+A
 * printing. Variables and events are held as binary trees with three cases: Empty, a Sequence
 * pairing two subtrees, and a leaf carrying one declaration. A var section wraps such a tree
 * together with its optional access modifier and positions. The leaf classes take a leading
 * underscore because C# forbids a nested class named like the type that holds it. Annotation
 * records one attribute and can pick out the text of a Comment attribute.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>A var section: its access modifier (none or protected) and its declarations.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class VariableDeclarations
{
    /// <summary>
    /// A single-case union: it has no Tag, and its one field is the whole tuple.
    /// </summary>
    internal VariableDeclarations((FSharpOption<VariableAccessModifier>, VariableDeclaration, ImmutableArray<Position>) item) => Item = item;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static VariableDeclarations NewVariableDeclarations((FSharpOption<VariableAccessModifier>, VariableDeclaration, ImmutableArray<Position>) item) => new VariableDeclarations(item);

    /// <summary>
    /// The whole tuple is field 0 of case 0, so F# sees one tuple-valued field rather than three.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public (FSharpOption<VariableAccessModifier>, VariableDeclaration, ImmutableArray<Position>) Item { get; }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VariableDeclarations, string>, Unit, string, string, VariableDeclarations>("%+A")).Invoke(this);
}

/// <summary>The declarations of a var section; the scope of a variable comes from the section that holds it.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class VariableDeclaration
{
    /// <summary>
    /// Internal, so only the nested case classes and the factories below set the tag.
    /// </summary>
    internal VariableDeclaration(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        /// <summary>
        /// The tag values 0 to 2 must match the UnionCase indices on the members below.
        /// </summary>
        public const int VariableDeclarationEmpty = 0;
        public const int VariableDeclarationSequence = 1;
        public const int VariableDeclaration = 2;
    }

    /// <summary>
    /// The empty case carries no data, so every empty declaration list is this one instance.
    /// </summary>
    internal static readonly VariableDeclaration _unique_VariableDeclarationEmpty = new VariableDeclaration(Tags.VariableDeclarationEmpty);
    public static VariableDeclaration VariableDeclarationEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_VariableDeclarationEmpty; }
    public bool IsVariableDeclarationEmpty => Tag == Tags.VariableDeclarationEmpty;

    /// <summary>
    /// Joins two subtrees; nothing here fixes how deep the nesting goes or stops a child from being
    /// empty, so three variables a, b, c may arrive as Sequence(a, Sequence(b, c)) or
    /// Sequence(Sequence(a, b), c).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static VariableDeclaration NewVariableDeclarationSequence((VariableDeclaration, VariableDeclaration) item) => new VariableDeclarationSequence(item);
    public bool IsVariableDeclarationSequence => Tag == Tags.VariableDeclarationSequence;

    /// <summary>
    /// Returns the underscored class, whose tag is 2, the same number as the UnionCase index.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static VariableDeclaration NewVariableDeclaration((FSharpList<Annotation>, Identifier, TypeDefinition, ImmutableArray<Position>) item) => new _VariableDeclaration(item);
    public bool IsVariableDeclaration => Tag == Tags.VariableDeclaration;

    [Serializable]
    public sealed class VariableDeclarationSequence : VariableDeclaration
    {
        internal VariableDeclarationSequence((VariableDeclaration, VariableDeclaration) item) : base(Tags.VariableDeclarationSequence) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (VariableDeclaration, VariableDeclaration) Item { get; }
    }

    [Serializable]
    public sealed class _VariableDeclaration : VariableDeclaration
    {
        /// <summary>
        /// The base tag comes from Tags.VariableDeclaration, so IsVariableDeclaration is true
        /// exactly for this class.
        /// </summary>
        internal _VariableDeclaration((FSharpList<Annotation>, Identifier, TypeDefinition, ImmutableArray<Position>) item) : base(Tags.VariableDeclaration) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public (FSharpList<Annotation>, Identifier, TypeDefinition, ImmutableArray<Position>) Item { get; }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case VariableDeclaration from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal (FSharpList<Annotation>, Identifier, TypeDefinition, ImmutableArray<Position>) VariableDeclarationItem => ((_VariableDeclaration)this).Item;

    /// <summary>
    /// %+A reads the case fields for tag 2 through the internal VariableDeclarationItem property,
    /// not through the nested class.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VariableDeclaration, string>, Unit, string, string, VariableDeclaration>("%+A")).Invoke(this);
}

/// <summary>The access modifier of a var section; a section without one is private to its object.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class VariableAccessModifier
{
    /// <summary>
    /// A union with one case; a section without a modifier carries None in VariableDeclarations,
    /// not a case of its own.
    /// </summary>
    internal VariableAccessModifier(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int Protected = 0;
    }

    internal static readonly VariableAccessModifier _unique_Protected = new VariableAccessModifier(Tags.Protected);
    public static VariableAccessModifier Protected { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_Protected; }
    /// <summary>
    /// Always true for a value of this type, since Protected is the only case.
    /// </summary>
    public bool IsProtected => Tag == Tags.Protected;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VariableAccessModifier, string>, Unit, string, string, VariableAccessModifier>("%+A")).Invoke(this);
}

/// <summary>The events an object declares: annotations, name and parameters.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class EventDeclaration
{
    /// <summary>
    /// Event declarations follow the same three-case tree as variable declarations.
    /// </summary>
    internal EventDeclaration(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int EventDeclarationEmpty = 0;
        public const int EventDeclarationSequence = 1;
        public const int EventDeclaration = 2;
    }

    /// <summary>
    /// The empty case is one shared instance, like VariableDeclarationEmpty.
    /// </summary>
    internal static readonly EventDeclaration _unique_EventDeclarationEmpty = new EventDeclaration(Tags.EventDeclarationEmpty);
    public static EventDeclaration EventDeclarationEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_EventDeclarationEmpty; }
    public bool IsEventDeclarationEmpty => Tag == Tags.EventDeclarationEmpty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static EventDeclaration NewEventDeclarationSequence((EventDeclaration, EventDeclaration) item) => new EventDeclarationSequence(item);
    public bool IsEventDeclarationSequence => Tag == Tags.EventDeclarationSequence;

    /// <summary>
    /// The leaf data is a reference-type System.Tuple here, while the variable leaf uses a value
    /// tuple; its parts are the annotations, the name, the parameters and the positions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static EventDeclaration NewEventDeclaration(Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> item) => new _EventDeclaration(item);
    public bool IsEventDeclaration => Tag == Tags.EventDeclaration;

    [Serializable]
    public sealed class EventDeclarationSequence : EventDeclaration
    {
        /// <summary>
        /// Joins two event subtrees; as with variables, the nesting shape is not fixed here.
        /// </summary>
        internal EventDeclarationSequence((EventDeclaration, EventDeclaration) item) : base(Tags.EventDeclarationSequence) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (EventDeclaration, EventDeclaration) Item { get; }
    }

    [Serializable]
    public sealed class _EventDeclaration : EventDeclaration
    {
        /// <summary>
        /// The base tag comes from Tags.EventDeclaration, so IsEventDeclaration is true exactly for
        /// this class.
        /// </summary>
        internal _EventDeclaration(Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> item) : base(Tags.EventDeclaration) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> Item { get; }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case EventDeclaration from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> EventDeclarationItem => ((_EventDeclaration)this).Item;

    /// <summary>
    /// %+A reads the tag-2 fields through the internal EventDeclarationItem property.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EventDeclaration, string>, Unit, string, string, EventDeclaration>("%+A")).Invoke(this);
}

/// <summary>The return type of a procedure or trigger, with or without a name for the return value.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class ReturnType
{
    /// <summary>
    /// Both cases carry data, so there are no shared instances and each return type is built by its
    /// factory.
    /// </summary>
    internal ReturnType(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int UnNamedReturn = 0;
        public const int NamedReturn = 1;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ReturnType NewUnNamedReturn((TypeDefinition, ImmutableArray<Position>) item) => new UnNamedReturn(item);
    public bool IsUnNamedReturn => Tag == Tags.UnNamedReturn;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ReturnType NewNamedReturn((Identifier, TypeDefinition, ImmutableArray<Position>) item) => new NamedReturn(item);
    public bool IsNamedReturn => Tag == Tags.NamedReturn;

    [Serializable]
    public sealed class UnNamedReturn : ReturnType
    {
        internal UnNamedReturn((TypeDefinition, ImmutableArray<Position>) item) : base(Tags.UnNamedReturn) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public (TypeDefinition, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class NamedReturn : ReturnType
    {
        internal NamedReturn((Identifier, TypeDefinition, ImmutableArray<Position>) item) : base(Tags.NamedReturn) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (Identifier, TypeDefinition, ImmutableArray<Position>) Item { get; }
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReturnType, string>, Unit, string, string, ReturnType>("%+A")).Invoke(this);
}

/// <summary>How a parameter is passed; by reference keeps the position of the var keyword.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class ParameterEvaluation
{
    /// <summary>
    /// ByValue carries no data and is one shared instance; ByReference carries positions, so each
    /// one is built by its factory.
    /// </summary>
    internal ParameterEvaluation(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int ByValue = 0;
        public const int ByReference = 1;
    }

    internal static readonly ParameterEvaluation _unique_ByValue = new ParameterEvaluation(Tags.ByValue);
    public static ParameterEvaluation ByValue { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_ByValue; }
    public bool IsByValue => Tag == Tags.ByValue;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ParameterEvaluation NewByReference(ImmutableArray<Position> item) => new ByReference(item);
    public bool IsByReference => Tag == Tags.ByReference;

    [Serializable]
    public sealed class ByReference : ParameterEvaluation
    {
        internal ByReference(ImmutableArray<Position> item) : base(Tags.ByReference) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public ImmutableArray<Position> Item { get; }
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ParameterEvaluation, string>, Unit, string, string, ParameterEvaluation>("%+A")).Invoke(this);
}

/// <summary>An attribute on a procedure, trigger, event or variable, such as [IntegrationEvent(false, false)]:
/// its name, its arguments as one expression (empty without arguments) and its positions.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Annotation
{
    /// <summary>
    /// Stores the three parts without checks; with no arguments, Args is expected to be an empty
    /// expression, not null.
    /// </summary>
    public Annotation(Identifier identifier, Expression args, ImmutableArray<Position> positions)
    {
        Identifier = identifier;
        Args = args;
        Positions = positions;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Identifier Identifier { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Expression Args { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public ImmutableArray<Position> Positions { get; }

    /// <summary>The arguments of the annotation (the same expression as <see cref="Args"/>).</summary>
    public Expression Arguments => Args;

    /// <summary>
    /// The note of a comment annotation, <c>[Comment('text')]</c> (name matched without case, one
    /// text argument); None for any other annotation.
    /// </summary>
    public FSharpOption<AnnotationComment> TryAsComment =>
        string.Equals(Identifier.Name, "Comment", StringComparison.OrdinalIgnoreCase) && Args is Expression.String text
            ? FSharpOption<AnnotationComment>.Some(new AnnotationComment(text.Item.Item1))
            : null;

    /// <summary>
    /// %+A prints the three record fields; the Arguments and TryAsComment properties carry no Field
    /// attributes and are left out.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Annotation, string>, Unit, string, string, Annotation>("%+A")).Invoke(this);
}

/// <summary>The text of a comment annotation.</summary>
[Serializable]
public sealed record AnnotationComment(string CommentText);

/// <summary>The attribute names that AnnotationActivePatterns reads the arguments of.</summary>
public enum AnnotationKind
{
    /// <summary>
    /// Without explicit values these members are 0, 1 and 2 in declaration order, so reordering
    /// them changes their numbers.
    /// </summary>
    BusinessEvent,
    IntegrationEvent,
    ExternalBusinessEvent
}
