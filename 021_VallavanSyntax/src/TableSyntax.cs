/*
 * Models the table parts of the syntax tree as discriminated unions and records in the form
 * FSharp.Core expects. Field, FieldGroup and Permission share one layout: an integer Tag, a Tags
 * class of case numbers, a shared empty instance, a Sequence case joining two nodes into a binary
 * tree, and nested case classes carrying the data. CompilationMapping attributes mark union cases,
 * record fields and their positions so F# reflection can read these classes. That reflection
 * drives the %+A formatting in each ToString. Fields and FieldGroups are single-case wrappers that
 * pair a section's root node with its positions.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>The fields section of a table or table extension.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class Fields
{
    /// <summary>
    /// The single case wraps the root Field node of the section together with the section's
    /// positions. Outside the assembly, NewFields is the only way to build one.
    /// </summary>
    internal Fields((Field, ImmutableArray<Position>) item) => Item = item;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Fields NewFields((Field, ImmutableArray<Position>) item) => new Fields(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public (Field, ImmutableArray<Position>) Item { get; }

    /// <summary>
    /// %+A formats through F# reflection, which uses the CompilationMapping attributes to find the
    /// case and its fields. It then recurses into the nested Field tree, so the cost and the output
    /// grow with the number of fields.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Fields, string>, Unit, string, string, Fields>("%+A")).Invoke(this);
}

/// <summary>A field of a table: its number, whether it is enabled, its name and type, with its properties; or a modification of a field in a table extension.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class Field
{
    /// <summary>
    /// The tag is fixed at construction: each case class passes its Tags constant to this
    /// constructor, and the Is properties only compare Tag.
    /// </summary>
    internal Field(int tag) => Tag = tag;

    public int Tag { get; }

    /// <summary>
    /// These numbers equal the UnionCase indexes in the attributes below. F# reflection reads Tag
    /// to pick a case, so changing one without the other makes printing report the wrong case.
    /// </summary>
    public static class Tags
    {
        public const int FieldEmpty = 0;
        public const int FieldSequence = 1;
        public const int Field = 2;
        public const int FieldModification = 3;
    }

    /// <summary>
    /// One shared instance stands for every empty field list; it carries no data, so reusing it is
    /// enough. IsFieldEmpty tests the tag, not the reference, so any instance built with tag 0 also
    /// counts as empty.
    /// </summary>
    internal static readonly Field _unique_FieldEmpty = new Field(Tags.FieldEmpty);
    public static Field FieldEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_FieldEmpty; }
    public bool IsFieldEmpty => Tag == Tags.FieldEmpty;

    /// <summary>
    /// A sequence joins two field nodes into a binary tree whose leaves may be FieldEmpty. Fields
    /// a, b and c can be held as Sequence(a, Sequence(b, c)) or as Sequence(Sequence(a, b), c).
    /// Both shapes hold the same fields, so code that reads them should walk the tree rather than
    /// assume one shape.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Field NewFieldSequence((Field, Field) item) => new FieldSequence(item);
    public bool IsFieldSequence => Tag == Tags.FieldSequence;

    /// <summary>
    /// The first element is a System.Tuple, not a value tuple, so the number, enabled flag, name
    /// and type are read as Item1 to Item4 of a reference object nested inside the value tuple.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Field NewField((Tuple<int, bool, Identifier, TypeDefinition>, Property, ImmutableArray<Position>) item) => new _Field(item);
    public bool IsField => Tag == Tags.Field;

    /// <summary>
    /// A modification names an existing field by identifier only and carries its property tree and
    /// positions; it has no number, enabled flag or type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Field NewFieldModification((Identifier, Property, ImmutableArray<Position>) item) => new FieldModification(item);
    public bool IsFieldModification => Tag == Tags.FieldModification;

    [Serializable]
    public sealed class FieldSequence : Field
    {
        /// <summary>
        /// Item1 and Item2 are the two joined nodes; either one may itself be a sequence or
        /// FieldEmpty.
        /// </summary>
        internal FieldSequence((Field, Field) item) : base(Tags.FieldSequence) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (Field, Field) Item { get; }
    }

    [Serializable]
    public sealed class _Field : Field
    {
        internal _Field((Tuple<int, bool, Identifier, TypeDefinition>, Property, ImmutableArray<Position>) item) : base(Tags.Field) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public (Tuple<int, bool, Identifier, TypeDefinition>, Property, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class FieldModification : Field
    {
        internal FieldModification((Identifier, Property, ImmutableArray<Position>) item) : base(Tags.FieldModification) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public (Identifier, Property, ImmutableArray<Position>) Item { get; }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case Field from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal (Tuple<int, bool, Identifier, TypeDefinition>, Property, ImmutableArray<Position>) FieldItem => ((_Field)this).Item;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Field, string>, Unit, string, string, Field>("%+A")).Invoke(this);
}

/// <summary>The fieldgroups section of a table or table extension.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class FieldGroups
{
    internal FieldGroups((FieldGroup, ImmutableArray<Position>) item) => Item = item;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static FieldGroups NewFieldGroups((FieldGroup, ImmutableArray<Position>) item) => new FieldGroups(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public (FieldGroup, ImmutableArray<Position>) Item { get; }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FieldGroups, string>, Unit, string, string, FieldGroups>("%+A")).Invoke(this);
}

/// <summary>A field group (optional level, name, fields, properties) or a change of a field group in a table extension.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class FieldGroup
{
    internal FieldGroup(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int FieldGroupEmpty = 0;
        public const int FieldGroupSequence = 1;
        public const int FieldGroup = 2;
        public const int FieldGroupModification = 3;
    }

    /// <summary>
    /// Like FieldEmpty, one data-free instance serves every empty field group list, and
    /// IsFieldGroupEmpty compares only the tag.
    /// </summary>
    internal static readonly FieldGroup _unique_FieldGroupEmpty = new FieldGroup(Tags.FieldGroupEmpty);
    public static FieldGroup FieldGroupEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_FieldGroupEmpty; }
    public bool IsFieldGroupEmpty => Tag == Tags.FieldGroupEmpty;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static FieldGroup NewFieldGroupSequence((FieldGroup, FieldGroup) item) => new FieldGroupSequence(item);
    public bool IsFieldGroupSequence => Tag == Tags.FieldGroupSequence;

    /// <summary>
    /// Unlike Field, this case takes its five values as separate parameters and stores them as
    /// separate properties, each attributed with its own field index from 0 to 4.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static FieldGroup NewFieldGroup(FSharpOption<int> level, Identifier name, FSharpList<Identifier> fields, Property properties, ImmutableArray<Position> positions) => new _FieldGroup(level, name, fields, properties, positions);
    public bool IsFieldGroup => Tag == Tags.FieldGroup;

    /// <summary>
    /// The parameter type is written with global:: because, inside FieldGroup, the simple name
    /// FieldGroupModification resolves to the nested case class declared below rather than to the
    /// top-level type of the change.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static FieldGroup NewFieldGroupModification(Identifier anchor, global::Vallavan.Syntax.FieldGroupModification modification, FSharpList<Identifier> fields, Property properties, ImmutableArray<Position> positions) => new FieldGroupModification(anchor, modification, fields, properties, positions);
    public bool IsFieldGroupModification => Tag == Tags.FieldGroupModification;

    [Serializable]
    public sealed class FieldGroupSequence : FieldGroup
    {
        internal FieldGroupSequence((FieldGroup, FieldGroup) item) : base(Tags.FieldGroupSequence) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (FieldGroup, FieldGroup) Item { get; }
    }

    [Serializable]
    public sealed class _FieldGroup : FieldGroup
    {
        internal _FieldGroup(FSharpOption<int> level, Identifier name, FSharpList<Identifier> fields, Property properties, ImmutableArray<Position> positions) : base(Tags.FieldGroup) => (Level, Name, Fields, Properties, Positions) = (level, name, fields, properties, positions);

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public FSharpOption<int> Level { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        public Identifier Name { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        public FSharpList<Identifier> Fields { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
        public Property Properties { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 4)]
        public ImmutableArray<Position> Positions { get; }
    }

    [Serializable]
    public sealed class FieldGroupModification : FieldGroup
    {
        internal FieldGroupModification(Identifier anchor, global::Vallavan.Syntax.FieldGroupModification modification, FSharpList<Identifier> fields, Property properties, ImmutableArray<Position> positions) : base(Tags.FieldGroupModification) => (Anchor, Modification, Fields, Properties, Positions) = (anchor, modification, fields, properties, positions);

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public Identifier Anchor { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        public global::Vallavan.Syntax.FieldGroupModification Modification { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
        public FSharpList<Identifier> Fields { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3, 3)]
        public Property Properties { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3, 4)]
        public ImmutableArray<Position> Positions { get; }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case FieldGroup from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal FSharpOption<int> FieldGroupLevel => ((_FieldGroup)this).Level;
    /// <summary>
    /// Each forwarder casts to _FieldGroup, so reading one on any other case throws
    /// InvalidCastException. Their attribute indexes must match those on the nested properties for
    /// reflection to pair them.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
    internal Identifier FieldGroupName => ((_FieldGroup)this).Name;
    [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
    internal FSharpList<Identifier> FieldGroupFields => ((_FieldGroup)this).Fields;
    [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
    internal Property FieldGroupProperties => ((_FieldGroup)this).Properties;
    [CompilationMapping(SourceConstructFlags.Field, 2, 4)]
    internal ImmutableArray<Position> FieldGroupPositions => ((_FieldGroup)this).Positions;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FieldGroup, string>, Unit, string, string, FieldGroup>("%+A")).Invoke(this);
}

/// <summary>The entries of a Permissions property.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class Permission
{
    internal Permission(int tag) => Tag = tag;

    public int Tag { get; }

    public static class Tags
    {
        public const int PermissionEmpty = 0;
        public const int PermissionSequence = 1;
        public const int Permission = 2;
    }

    internal static readonly Permission _unique_PermissionEmpty = new Permission(Tags.PermissionEmpty);
    public static Permission PermissionEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_PermissionEmpty; }
    public bool IsPermissionEmpty => Tag == Tags.PermissionEmpty;

    /// <summary>
    /// Unlike the other sequence cases, a permission sequence carries its own positions alongside
    /// the two joined entries.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Permission NewPermissionSequence((Permission, Permission, ImmutableArray<Position>) item) => new PermissionSequence(item);
    public bool IsPermissionSequence => Tag == Tags.PermissionSequence;

    /// <summary>
    /// A single entry: the PermissionInfo record together with the positions it was read from.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Permission NewPermission((PermissionInfo, ImmutableArray<Position>) item) => new _Permission(item);
    public bool IsPermission => Tag == Tags.Permission;

    [Serializable]
    public sealed class PermissionSequence : Permission
    {
        internal PermissionSequence((Permission, Permission, ImmutableArray<Position>) item) : base(Tags.PermissionSequence) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (Permission, Permission, ImmutableArray<Position>) Item { get; }
    }

    [Serializable]
    public sealed class _Permission : Permission
    {
        internal _Permission((PermissionInfo, ImmutableArray<Position>) item) : base(Tags.Permission) => Item = item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public (PermissionInfo, ImmutableArray<Position>) Item { get; }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case Permission from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal (PermissionInfo, ImmutableArray<Position>) PermissionItem => ((_Permission)this).Item;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Permission, string>, Unit, string, string, Permission>("%+A")).Invoke(this);
}

/// <summary>A field every table has without declaring it (SystemId, SystemCreatedAt, ...): its name and type.</summary>
[Serializable]
public sealed class SystemField
{
    /// <summary>
    /// SystemField carries no CompilationMapping attributes and no ToString override, so ToString
    /// falls back to object.ToString and gives the type name.
    /// </summary>
    internal SystemField((Identifier, TypeDefinition) item) => Item = item;

    public static SystemField NewSystemField((Identifier, TypeDefinition) item) => new SystemField(item);

    /// <summary>
    /// Item1 is the field's name and Item2 its type.
    /// </summary>
    public (Identifier, TypeDefinition) Item { get; }
}

/// <summary>One entry of an option string; an empty entry has no identifier.</summary>
[Serializable]
public sealed class OptionValue
{
    /// <summary>
    /// Item is None, which FSharp.Core represents as null, for an entry with nothing between its
    /// separators.
    /// </summary>
    internal OptionValue(FSharpOption<Identifier> item) => Item = item;

    public static OptionValue NewOptionValue(FSharpOption<Identifier> item) => new OptionValue(item);

    public FSharpOption<Identifier> Item { get; }
}

/// <summary>One entry of a Permissions property: the object type as written, the object it names
/// (none for a whole object type) and its permission letters.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class PermissionInfo
{
    /// <summary>
    /// Values are stored as given, with no checks. The attributes index them 0 to 2, so F#
    /// reflection and %+A treat the class as a record with Identifier, Reference and Permissions in
    /// that order.
    /// </summary>
    public PermissionInfo(Identifier identifier, FSharpOption<Reference> reference, string permissions)
    {
        Identifier = identifier;
        Reference = reference;
        Permissions = permissions;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Identifier Identifier { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<Reference> Reference { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Permissions { get; }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PermissionInfo, string>, Unit, string, string, PermissionInfo>("%+A")).Invoke(this);
}
