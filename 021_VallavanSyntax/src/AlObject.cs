/*
 * Gives parsed AL objects and some of their sections the shape of F# unions that FSharp.Core can
 * treat as such. Each AlObject case is a sealed nested class whose constructor stores its tag, and
 * whose properties carry mapping attributes with the case index and field position; NewX factories
 * build cases and IsX compare the tag. PageControl is a three-case union with one shared empty
 * value, while DataSet and XmlPortSchema are single-case wrappers. The second part of AlObject
 * maps the tag through an array in tag order to an ObjectType and reads id, name and positions per
 * case to form references, so the tags, that array and its switch must change together.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Code = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Syntax;

// Object bodies are reference tuples as the parser reduces them; Code is the members block of an
// object (var sections, procedures, events, positions).

/// <summary>An AL object: id (where the kind has one), name, the object it extends or the interfaces it implements, its body and positions.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class AlObject
{
    /// <summary>
    /// Internal, so only this assembly creates cases; each case class passes its own constant, and
    /// the tag never changes after construction.
    /// </summary>
    internal AlObject(int tag) => Tag = tag;

    /// <summary>
    /// The case number, 0 to 19; it also indexes the array of object types in the second part of
    /// AlObject, so a value outside that range would throw there.
    /// </summary>
    public int Tag { get; }

    /// <summary>
    /// Constants in case order. Each equals the UnionCase index on the matching factory and the
    /// first number in that case's Field attributes; a new case needs all of these plus an array
    /// entry and a Header arm.
    /// </summary>
    public static class Tags
    {
        /// <summary>
        /// Cases 0, 1, 2, 4, 5, 7 to 12, 15 and 16 start with an int id; the others start with the
        /// name, and their IdReference is None.
        /// </summary>
        public const int Table = 0;
        public const int TableExtension = 1;
        public const int Codeunit = 2;
        public const int Interface = 3;
        public const int Page = 4;
        public const int PageExtension = 5;
        public const int PageCustomization = 6;
        public const int Report = 7;
        public const int ReportExtension = 8;
        public const int Query = 9;
        public const int XmlPort = 10;
        public const int Enum = 11;
        public const int EnumExtension = 12;
        public const int Profile = 13;
        public const int ProfileExtension = 14;
        public const int PermissionSet = 15;
        public const int PermissionSetExtension = 16;
        public const int Entitlement = 17;
        public const int ControlAddIn = 18;
        public const int DotNet = 19;
    }

    /// <summary>
    /// Table: id, name, then a body of properties, fields, keys, optional field groups and the
    /// members block, then the positions; Header reads Item1, Item2 and Item4.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static AlObject NewTable(int item1, string item2, Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Code> item3, ImmutableArray<Position> item4) => new Table(item1, item2, item3, item4);
    /// <summary>
    /// Only the Table constructor passes Tags.Table, so this tag test agrees with a type test for
    /// Table.
    /// </summary>
    public bool IsTable => Tag == Tags.Table;

    /// <summary>
    /// Same body type as Table, with an object reference inserted third, which pushes body and
    /// positions to Item4 and Item5.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static AlObject NewTableExtension(int item1, string item2, ObjectReference item3, Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Code> item4, ImmutableArray<Position> item5) => new TableExtension(item1, item2, item3, item4, item5);
    public bool IsTableExtension => Tag == Tags.TableExtension;

    /// <summary>
    /// Takes a list of object references third instead of a single one; the body is only properties
    /// and the members block.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static AlObject NewCodeunit(int item1, string item2, FSharpList<ObjectReference> item3, Tuple<Property, Code> item4, ImmutableArray<Position> item5) => new Codeunit(item1, item2, item3, item4, item5);
    public bool IsCodeunit => Tag == Tags.Codeunit;

    /// <summary>
    /// No id: the name comes first, so Header gives a null id and Reference falls back to the name.
    /// The body has procedure declarations but no members block.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static AlObject NewInterface(string item1, FSharpList<ObjectReference> item2, Tuple<Property, ProcedureDeclaration> item3, ImmutableArray<Position> item4) => new Interface(item1, item2, item3, item4);
    public bool IsInterface => Tag == Tags.Interface;

    /// <summary>
    /// Layout, actions and views are F# options, null for None, so a page lacking a section still
    /// keeps every slot of the tuple.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static AlObject NewPage(int item1, string item2, Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Code> item3, ImmutableArray<Position> item4) => new Page(item1, item2, item3, item4);
    public bool IsPage => Tag == Tags.Page;

    /// <summary>
    /// Uses the extension forms of layout, actions and views, unlike Page, and adds the object
    /// reference third.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static AlObject NewPageExtension(int item1, string item2, ObjectReference item3, Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Code> item4, ImmutableArray<Position> item5) => new PageExtension(item1, item2, item3, item4, item5);
    public bool IsPageExtension => Tag == Tags.PageExtension;

    /// <summary>
    /// No id and no members block; the object reference comes second, right after the name, and the
    /// body reuses the page-extension section types.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static AlObject NewPageCustomization(string item1, ObjectReference item2, Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>> item3, ImmutableArray<Position> item4) => new PageCustomization(item1, item2, item3, item4);
    public bool IsPageCustomization => Tag == Tags.PageCustomization;

    /// <summary>
    /// The third body element is an optional inner tuple of properties, layout, actions, members
    /// block, an identifier and its own positions; XmlPort uses the same inner type,
    /// ReportExtension the extension variant.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static AlObject NewReport(int item1, string item2, Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Code> item3, ImmutableArray<Position> item4) => new Report(item1, item2, item3, item4);
    public bool IsReport => Tag == Tags.Report;

    /// <summary>
    /// Mirrors Report with dataset changes and extension forms in the inner tuple, and the object
    /// reference third.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static AlObject NewReportExtension(int item1, string item2, ObjectReference item3, Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Code, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Code> item4, ImmutableArray<Position> item5) => new ReportExtension(item1, item2, item3, item4, item5);
    public bool IsReportExtension => Tag == Tags.ReportExtension;

    /// <summary>
    /// Query body: properties, query elements (not optional) and the members block.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    public static AlObject NewQuery(int item1, string item2, Tuple<Property, QueryElements, Code> item3, ImmutableArray<Position> item4) => new Query(item1, item2, item3, item4);
    public bool IsQuery => Tag == Tags.Query;

    /// <summary>
    /// The schema is optional; the inner tuple is the same type as in Report, and the members block
    /// closes the body.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
    public static AlObject NewXmlPort(int item1, string item2, Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>>, Code> item3, ImmutableArray<Position> item4) => new XmlPort(item1, item2, item3, item4);
    public bool IsXmlPort => Tag == Tags.XmlPort;

    /// <summary>
    /// Like Codeunit, takes a list of object references third; the body pairs properties with the
    /// enum values.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
    public static AlObject NewEnum(int item1, string item2, FSharpList<ObjectReference> item3, Tuple<Property, EnumValue> item4, ImmutableArray<Position> item5) => new Enum(item1, item2, item3, item4, item5);
    public bool IsEnum => Tag == Tags.Enum;

    /// <summary>
    /// A single object reference instead of the list, with the same body type as Enum.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
    public static AlObject NewEnumExtension(int item1, string item2, ObjectReference item3, Tuple<Property, EnumValue> item4, ImmutableArray<Position> item5) => new EnumExtension(item1, item2, item3, item4, item5);
    public bool IsEnumExtension => Tag == Tags.EnumExtension;

    /// <summary>
    /// Neither id nor tuple body: name, one Property and positions, so the positions are Item3.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
    public static AlObject NewProfile(string item1, Property item2, ImmutableArray<Position> item3) => new Profile(item1, item2, item3);
    public bool IsProfile => Tag == Tags.Profile;

    /// <summary>
    /// As Profile, with an object reference between name and properties.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
    public static AlObject NewProfileExtension(string item1, ObjectReference item2, Property item3, ImmutableArray<Position> item4) => new ProfileExtension(item1, item2, item3, item4);
    public bool IsProfileExtension => Tag == Tags.ProfileExtension;

    /// <summary>
    /// Has an id but, like the profile kinds, no tuple body.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
    public static AlObject NewPermissionSet(int item1, string item2, Property item3, ImmutableArray<Position> item4) => new PermissionSet(item1, item2, item3, item4);
    public bool IsPermissionSet => Tag == Tags.PermissionSet;

    /// <summary>
    /// Id, name, object reference, properties and positions, five fields in all.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
    public static AlObject NewPermissionSetExtension(int item1, string item2, ObjectReference item3, Property item4, ImmutableArray<Position> item5) => new PermissionSetExtension(item1, item2, item3, item4, item5);
    public bool IsPermissionSetExtension => Tag == Tags.PermissionSetExtension;

    /// <summary>
    /// Same shape as Profile: name, properties, positions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
    public static AlObject NewEntitlement(string item1, Property item2, ImmutableArray<Position> item3) => new Entitlement(item1, item2, item3);
    public bool IsEntitlement => Tag == Tags.Entitlement;

    /// <summary>
    /// The body pairs properties with procedure and event declarations but holds no members block.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
    public static AlObject NewControlAddIn(string item1, Tuple<Property, ProcedureDeclaration, EventDeclaration> item2, ImmutableArray<Position> item3) => new ControlAddIn(item1, item2, item3);
    public bool IsControlAddIn => Tag == Tags.ControlAddIn;

    /// <summary>
    /// No id; the body pairs properties with the assembly declaration.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
    public static AlObject NewDotNet(string item1, Tuple<Property, DotNetAssembly> item2, ImmutableArray<Position> item3) => new DotNet(item1, item2, item3);
    public bool IsDotNet => Tag == Tags.DotNet;

    /// <summary>
    /// Each case class is serializable and sealed; the two numbers of a Field attribute are the
    /// case index and field position and must match UnionCase 0 and the constructor order.
    /// </summary>
    [Serializable]
    public sealed class Table : AlObject
    {
        /// <summary>
        /// Sets all four properties in one tuple assignment without checks, so a null name or body
        /// is stored as given.
        /// </summary>
        internal Table(int item1, string item2, Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Code> item3, ImmutableArray<Position> item4) : base(Tags.Table) => (Item1, Item2, Item3, Item4) = (item1, item2, item3, item4);

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
        public Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Code> Item3 { get; }
        /// <summary>
        /// Positions are always the last field of a case, whatever its field count; Header picks
        /// that field per case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
        public ImmutableArray<Position> Item4 { get; }
    }

    [Serializable]
    public sealed class TableExtension : AlObject
    {
        /// <summary>
        /// Constructor order is id, name, object reference, body, positions, matching Field
        /// positions 0 to 4.
        /// </summary>
        internal TableExtension(int item1, string item2, ObjectReference item3, Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Code> item4, ImmutableArray<Position> item5) : base(Tags.TableExtension) => (Item1, Item2, Item3, Item4, Item5) = (item1, item2, item3, item4, item5);

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        public string Item2 { get; }
        /// <summary>
        /// NameReference, IdReference and Reference describe this object itself from its tag, id
        /// and name, not this stored reference.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
        public ObjectReference Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 1, 3)]
        public Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Code> Item4 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 1, 4)]
        public ImmutableArray<Position> Item5 { get; }
    }

    [Serializable]
    public sealed class Codeunit : AlObject
    {
        /// <summary>
        /// Field attributes use case index 2, the same number as Tags.Codeunit.
        /// </summary>
        internal Codeunit(int item1, string item2, FSharpList<ObjectReference> item3, Tuple<Property, Code> item4, ImmutableArray<Position> item5) : base(Tags.Codeunit) => (Item1, Item2, Item3, Item4, Item5) = (item1, item2, item3, item4, item5);

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        public FSharpList<ObjectReference> Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
        public Tuple<Property, Code> Item4 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 4)]
        public ImmutableArray<Position> Item5 { get; }
    }

    [Serializable]
    public sealed class Interface : AlObject
    {
        /// <summary>
        /// The name is Item1 here, not Item2, because the case has no id.
        /// </summary>
        internal Interface(string item1, FSharpList<ObjectReference> item2, Tuple<Property, ProcedureDeclaration> item3, ImmutableArray<Position> item4) : base(Tags.Interface) => (Item1, Item2, Item3, Item4) = (item1, item2, item3, item4);

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public string Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        public FSharpList<ObjectReference> Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
        public Tuple<Property, ProcedureDeclaration> Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3, 3)]
        public ImmutableArray<Position> Item4 { get; }
    }

    [Serializable]
    public sealed class Page : AlObject
    {
        /// <summary>
        /// Header reads id Item1, name Item2 and positions Item4, as for Table.
        /// </summary>
        internal Page(int item1, string item2, Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Code> item3, ImmutableArray<Position> item4) : base(Tags.Page) => (Item1, Item2, Item3, Item4) = (item1, item2, item3, item4);

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
        public Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Code> Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 4, 3)]
        public ImmutableArray<Position> Item4 { get; }
    }

    [Serializable]
    public sealed class PageExtension : AlObject
    {
        /// <summary>
        /// Five fields, so positions are Item5, as in the other cases that hold an object
        /// reference.
        /// </summary>
        internal PageExtension(int item1, string item2, ObjectReference item3, Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Code> item4, ImmutableArray<Position> item5) : base(Tags.PageExtension) => (Item1, Item2, Item3, Item4, Item5) = (item1, item2, item3, item4, item5);

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
        public ObjectReference Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5, 3)]
        public Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Code> Item4 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5, 4)]
        public ImmutableArray<Position> Item5 { get; }
    }

    [Serializable]
    public sealed class PageCustomization : AlObject
    {
        /// <summary>
        /// Only four fields; the name is Item1 and positions Item4.
        /// </summary>
        internal PageCustomization(string item1, ObjectReference item2, Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>> item3, ImmutableArray<Position> item4) : base(Tags.PageCustomization) => (Item1, Item2, Item3, Item4) = (item1, item2, item3, item4);

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public string Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
        public ObjectReference Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 6, 2)]
        public Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>> Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 6, 3)]
        public ImmutableArray<Position> Item4 { get; }
    }

    [Serializable]
    public sealed class Report : AlObject
    {
        /// <summary>
        /// The body tuple has six elements with the members block last.
        /// </summary>
        internal Report(int item1, string item2, Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Code> item3, ImmutableArray<Position> item4) : base(Tags.Report) => (Item1, Item2, Item3, Item4) = (item1, item2, item3, item4);

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 7, 2)]
        public Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Code> Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 7, 3)]
        public ImmutableArray<Position> Item4 { get; }
    }

    [Serializable]
    public sealed class ReportExtension : AlObject
    {
        /// <summary>
        /// Header reads Item1, Item2 and Item5; Item3 and Item4 hold the object reference and body.
        /// </summary>
        internal ReportExtension(int item1, string item2, ObjectReference item3, Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Code, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Code> item4, ImmutableArray<Position> item5) : base(Tags.ReportExtension) => (Item1, Item2, Item3, Item4, Item5) = (item1, item2, item3, item4, item5);

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 8, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 8, 2)]
        public ObjectReference Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 8, 3)]
        public Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Code, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Code> Item4 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 8, 4)]
        public ImmutableArray<Position> Item5 { get; }
    }

    [Serializable]
    public sealed class Query : AlObject
    {
        /// <summary>
        /// Header reads id Item1, name Item2 and positions Item4.
        /// </summary>
        internal Query(int item1, string item2, Tuple<Property, QueryElements, Code> item3, ImmutableArray<Position> item4) : base(Tags.Query) => (Item1, Item2, Item3, Item4) = (item1, item2, item3, item4);

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 9, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 9, 2)]
        public Tuple<Property, QueryElements, Code> Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 9, 3)]
        public ImmutableArray<Position> Item4 { get; }
    }

    [Serializable]
    public sealed class XmlPort : AlObject
    {
        /// <summary>
        /// The body ends with the members block, as in Report.
        /// </summary>
        internal XmlPort(int item1, string item2, Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>>, Code> item3, ImmutableArray<Position> item4) : base(Tags.XmlPort) => (Item1, Item2, Item3, Item4) = (item1, item2, item3, item4);

        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 10, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 10, 2)]
        public Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Code, Identifier, ImmutableArray<Position>>>, Code> Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 10, 3)]
        public ImmutableArray<Position> Item4 { get; }
    }

    [Serializable]
    public sealed class Enum : AlObject
    {
        /// <summary>
        /// Five fields; positions are Item5.
        /// </summary>
        internal Enum(int item1, string item2, FSharpList<ObjectReference> item3, Tuple<Property, EnumValue> item4, ImmutableArray<Position> item5) : base(Tags.Enum) => (Item1, Item2, Item3, Item4, Item5) = (item1, item2, item3, item4, item5);

        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 11, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 11, 2)]
        public FSharpList<ObjectReference> Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 11, 3)]
        public Tuple<Property, EnumValue> Item4 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 11, 4)]
        public ImmutableArray<Position> Item5 { get; }
    }

    [Serializable]
    public sealed class EnumExtension : AlObject
    {
        /// <summary>
        /// Header reads the same fields as for Enum.
        /// </summary>
        internal EnumExtension(int item1, string item2, ObjectReference item3, Tuple<Property, EnumValue> item4, ImmutableArray<Position> item5) : base(Tags.EnumExtension) => (Item1, Item2, Item3, Item4, Item5) = (item1, item2, item3, item4, item5);

        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 12, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 12, 2)]
        public ObjectReference Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 12, 3)]
        public Tuple<Property, EnumValue> Item4 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 12, 4)]
        public ImmutableArray<Position> Item5 { get; }
    }

    [Serializable]
    public sealed class Profile : AlObject
    {
        /// <summary>
        /// Three fields only; Header gives a null id, name Item1 and positions Item3.
        /// </summary>
        internal Profile(string item1, Property item2, ImmutableArray<Position> item3) : base(Tags.Profile) => (Item1, Item2, Item3) = (item1, item2, item3);

        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        public string Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 13, 1)]
        public Property Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 13, 2)]
        public ImmutableArray<Position> Item3 { get; }
    }

    [Serializable]
    public sealed class ProfileExtension : AlObject
    {
        /// <summary>
        /// Header reads name Item1 and positions Item4.
        /// </summary>
        internal ProfileExtension(string item1, ObjectReference item2, Property item3, ImmutableArray<Position> item4) : base(Tags.ProfileExtension) => (Item1, Item2, Item3, Item4) = (item1, item2, item3, item4);

        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        public string Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 14, 1)]
        public ObjectReference Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 14, 2)]
        public Property Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 14, 3)]
        public ImmutableArray<Position> Item4 { get; }
    }

    [Serializable]
    public sealed class PermissionSet : AlObject
    {
        /// <summary>
        /// Has an id although the body is a single Property.
        /// </summary>
        internal PermissionSet(int item1, string item2, Property item3, ImmutableArray<Position> item4) : base(Tags.PermissionSet) => (Item1, Item2, Item3, Item4) = (item1, item2, item3, item4);

        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 15, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 15, 2)]
        public Property Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 15, 3)]
        public ImmutableArray<Position> Item4 { get; }
    }

    [Serializable]
    public sealed class PermissionSetExtension : AlObject
    {
        /// <summary>
        /// Header reads Item1, Item2 and Item5.
        /// </summary>
        internal PermissionSetExtension(int item1, string item2, ObjectReference item3, Property item4, ImmutableArray<Position> item5) : base(Tags.PermissionSetExtension) => (Item1, Item2, Item3, Item4, Item5) = (item1, item2, item3, item4, item5);

        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        public int Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 16, 1)]
        public string Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 16, 2)]
        public ObjectReference Item3 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 16, 3)]
        public Property Item4 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 16, 4)]
        public ImmutableArray<Position> Item5 { get; }
    }

    [Serializable]
    public sealed class Entitlement : AlObject
    {
        /// <summary>
        /// Three fields only, like Profile.
        /// </summary>
        internal Entitlement(string item1, Property item2, ImmutableArray<Position> item3) : base(Tags.Entitlement) => (Item1, Item2, Item3) = (item1, item2, item3);

        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        public string Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 17, 1)]
        public Property Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 17, 2)]
        public ImmutableArray<Position> Item3 { get; }
    }

    [Serializable]
    public sealed class ControlAddIn : AlObject
    {
        /// <summary>
        /// Three fields; the body is a reference tuple of three.
        /// </summary>
        internal ControlAddIn(string item1, Tuple<Property, ProcedureDeclaration, EventDeclaration> item2, ImmutableArray<Position> item3) : base(Tags.ControlAddIn) => (Item1, Item2, Item3) = (item1, item2, item3);

        [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
        public string Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 18, 1)]
        public Tuple<Property, ProcedureDeclaration, EventDeclaration> Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 18, 2)]
        public ImmutableArray<Position> Item3 { get; }
    }

    [Serializable]
    public sealed class DotNet : AlObject
    {
        /// <summary>
        /// Tag 19 is the last index of the object-type array.
        /// </summary>
        internal DotNet(string item1, Tuple<Property, DotNetAssembly> item2, ImmutableArray<Position> item3) : base(Tags.DotNet) => (Item1, Item2, Item3) = (item1, item2, item3);

        [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
        public string Item1 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 19, 1)]
        public Tuple<Property, DotNetAssembly> Item2 { get; }
        [CompilationMapping(SourceConstructFlags.Field, 19, 2)]
        public ImmutableArray<Position> Item3 { get; }
    }

    /// <summary>
    /// Formats with F# structured printing (%+A), which finds the case and fields through the
    /// mapping attributes; it covers the whole nested body, so the text can be long.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AlObject, string>, Unit, string, string, AlObject>("%+A")).Invoke(this);
}

/// <summary>The controls of a page layout area or group.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class PageControl
{
    /// <summary>
    /// Internal: the empty case is built once below, the other two only through their factories.
    /// </summary>
    internal PageControl(int tag) => Tag = tag;

    public int Tag { get; }

    /// <summary>
    /// Tag 0 has no class of its own; tags 1 and 2 match the case indexes in the Field attributes
    /// of the two case classes.
    /// </summary>
    public static class Tags
    {
        public const int PageControlEmpty = 0;
        public const int PageControlSequence = 1;
        public const int PageControl = 2;
    }

    /// <summary>
    /// The one instance of the empty case; every read of PageControlEmpty returns it, so empty
    /// controls are equal by reference.
    /// </summary>
    internal static readonly PageControl _unique_PageControlEmpty = new PageControl(Tags.PageControlEmpty);
    public static PageControl PageControlEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_PageControlEmpty; }
    /// <summary>
    /// Tested by tag only, since no subclass exists for this case to match on.
    /// </summary>
    public bool IsPageControlEmpty => Tag == Tags.PageControlEmpty;

    /// <summary>
    /// A pair of controls; runs longer than two can only be built by nesting pairs.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static PageControl NewPageControlSequence((PageControl, PageControl) item) => new PageControlSequence(item);
    public bool IsPageControlSequence => Tag == Tags.PageControlSequence;

    /// <summary>
    /// Returns the underscore-named class, so C# code matching the concrete case uses _PageControl,
    /// while FSharp.Core reads its field through PageControlItem.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static PageControl NewPageControl((ConcretePageControl, ImmutableArray<Position>) item) => new _PageControl(item);
    public bool IsPageControl => Tag == Tags.PageControl;

    [Serializable]
    public sealed class PageControlSequence : PageControl
    {
        internal PageControlSequence((PageControl, PageControl) item) : base(Tags.PageControlSequence) => Item = item;

        /// <summary>
        /// A value tuple, copied with the case; both parts are PageControl values of any case,
        /// including further sequences.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (PageControl, PageControl) Item { get; }
    }

    [Serializable]
    public sealed class _PageControl : PageControl
    {
        internal _PageControl((ConcretePageControl, ImmutableArray<Position>) item) : base(Tags.PageControl) => Item = item;

        /// <summary>
        /// The concrete control together with its positions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public (ConcretePageControl, ImmutableArray<Position>) Item { get; }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case PageControl from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal (ConcretePageControl, ImmutableArray<Position>) PageControlItem => ((_PageControl)this).Item;

    /// <summary>
    /// Same structured printing as AlObject, recursing into nested sequences.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageControl, string>, Unit, string, string, PageControl>("%+A")).Invoke(this);
}

/// <summary>The dataset section of a report.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class DataSet
{
    /// <summary>
    /// Single-case union: no Tag, the class itself is the case, and its only constructor is
    /// internal.
    /// </summary>
    internal DataSet((ReportDataItems, ImmutableArray<Position>) item) => Item = item;

    /// <summary>
    /// The factory through which F# code sees the one case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static DataSet NewDataSet((ReportDataItems, ImmutableArray<Position>) item) => new DataSet(item);

    /// <summary>
    /// A value tuple of the report data items and the section's positions, unlike the reference
    /// tuples of the object bodies.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public (ReportDataItems, ImmutableArray<Position>) Item { get; }

    /// <summary>
    /// Prints the case with its data items through F# structured printing.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DataSet, string>, Unit, string, string, DataSet>("%+A")).Invoke(this);
}

/// <summary>The schema section of an xmlport.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class XmlPortSchema
{
    /// <summary>
    /// Single-case union like DataSet, wrapping the root xmlport node.
    /// </summary>
    internal XmlPortSchema((XmlPortNode, ImmutableArray<Position>) item) => Item = item;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static XmlPortSchema NewXmlPortSchema((XmlPortNode, ImmutableArray<Position>) item) => new XmlPortSchema(item);

    /// <summary>
    /// A value tuple of the root node and the section's positions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public (XmlPortNode, ImmutableArray<Position>) Item { get; }

    /// <summary>
    /// Prints the schema with its nodes through F# structured printing.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<XmlPortSchema, string>, Unit, string, string, XmlPortSchema>("%+A")).Invoke(this);
}

public partial class AlObject
{
    // The object type of each case, in tag order.
    private static readonly ObjectType[] objectTypes =
    {
        ObjectType.Table, ObjectType.TableExtension, ObjectType.Codeunit, ObjectType.Interface, ObjectType.Page,
        ObjectType.PageExtension, ObjectType.PageCustomization, ObjectType.Report, ObjectType.ReportExtension,
        ObjectType.Query, ObjectType.XmlPort, ObjectType.Enum, ObjectType.EnumExtension, ObjectType.Profile,
        ObjectType.ProfileExtension, ObjectType.PermissionSet, ObjectType.PermissionSetExtension,
        ObjectType.Entitlement, ObjectType.ControlAddIn, ObjectType.DotNet
    };

    // Id (for the kinds that have one), name and positions of any case.
    private (int? Id, string Name, ImmutableArray<Position> Positions) Header => this switch
    {
        Table o => (o.Item1, o.Item2, o.Item4),
        TableExtension o => (o.Item1, o.Item2, o.Item5),
        Codeunit o => (o.Item1, o.Item2, o.Item5),
        Interface o => (null, o.Item1, o.Item4),
        Page o => (o.Item1, o.Item2, o.Item4),
        PageExtension o => (o.Item1, o.Item2, o.Item5),
        PageCustomization o => (null, o.Item1, o.Item4),
        Report o => (o.Item1, o.Item2, o.Item4),
        ReportExtension o => (o.Item1, o.Item2, o.Item5),
        Query o => (o.Item1, o.Item2, o.Item4),
        XmlPort o => (o.Item1, o.Item2, o.Item4),
        Enum o => (o.Item1, o.Item2, o.Item5),
        EnumExtension o => (o.Item1, o.Item2, o.Item5),
        Profile o => (null, o.Item1, o.Item3),
        ProfileExtension o => (null, o.Item1, o.Item4),
        PermissionSet o => (o.Item1, o.Item2, o.Item4),
        PermissionSetExtension o => (o.Item1, o.Item2, o.Item5),
        Entitlement o => (null, o.Item1, o.Item3),
        ControlAddIn o => (null, o.Item1, o.Item3),
        DotNet o => (null, o.Item1, o.Item3),
        _ => throw new InvalidOperationException($"AlObject case {Tag}")
    };

    /// <summary>The object by type and name. The name carries no position of its own.</summary>
    public ObjectReference NameReference =>
        new ObjectReference(objectTypes[Tag], global::Vallavan.Syntax.Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(new Identifier(Header.Name, new Position(0, 0, 0, 0))))));

    /// <summary>The object by type and id; none for the kinds without an id.</summary>
    public FSharpOption<ObjectReference> IdReference =>
        Header.Id is int id ? FSharpOption<ObjectReference>.Some(new ObjectReference(objectTypes[Tag], global::Vallavan.Syntax.Reference.NewIdReference(id))) : null;

    /// <summary>The object by type and id, or by name for the kinds without an id.</summary>
    public ObjectReference Reference => IdReference?.Value ?? NameReference;

    /// <summary>The positions of the object's keyword and end.</summary>
    public ImmutableArray<Position> Positions() => Header.Positions;
}
