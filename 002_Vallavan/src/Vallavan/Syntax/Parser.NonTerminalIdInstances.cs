/*
 * Creates one shared nonTerminalId instance per name, 238 in all, each built by passing a distinct
 * integer to the constructor. The integers run from 0 to 237 without gaps, and each one equals the
 * field's zero-based position in the declaration list. The fields are static readonly, so each
 * instance is created once during type initialization, in the order written, and the field cannot
 * be pointed at another object afterwards. The class declares generic and structural equality and
 * comparison interfaces, so these instances can be passed to any API that expects those
 * interfaces. Every field is hidden from debugger variable views.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        public sealed partial class nonTerminalId : global::System.IEquatable<nonTerminalId>, global::System.Collections.IStructuralEquatable, global::System.IComparable<nonTerminalId>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The DebuggerBrowsable(Never) attribute repeated before each field only hides that
            /// field from debugger variable and watch windows; it has no effect at run time. This
            /// first instance gets 0. Because C# runs static field initializers in textual order,
            /// it is also the first instance created. Being internal, these fields can be read only
            /// inside the same assembly.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM__startstart = new nonTerminalId(0);
            /// <summary>
            /// The position rule starts here: CompilationUnit is second in the list and gets 1.
            /// Inserting a field above any existing one keeps the list dense only if every later
            /// integer is raised by one. Otherwise two instances share a number, or a gap appears.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_CompilationUnit = new nonTerminalId(1);
            /// <summary>
            /// NamespaceDeclaration, UsingDirective and UsingDirectives take 2, 3 and 4. The
            /// singular and plural names are separate instances with neighbouring integers, so
            /// using one in place of the other silently yields a different id rather than an error.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_NamespaceDeclaration = new nonTerminalId(2);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_UsingDirective = new nonTerminalId(3);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_UsingDirectives = new nonTerminalId(4);
            /// <summary>
            /// AlObjects gets 5, but AlObject only appears at 28. Numbering follows declaration
            /// order, not name similarity, so related names cannot be assumed to sit next to each
            /// other.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AlObjects = new nonTerminalId(5);
            /// <summary>
            /// Names ending in Header fill 6 through 27, except for 10 and 11, which gives 20
            /// header instances. Worked: 27 - 6 + 1 = 22 slots, minus the two Opt names placed in
            /// between.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_TableHeader = new nonTerminalId(6);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_TableExtensionHeader = new nonTerminalId(7);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_CodeunitHeader = new nonTerminalId(8);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_InterfaceHeader = new nonTerminalId(9);
            /// <summary>
            /// ImplementsOpt (10) and ExtendsInterfacesOpt (11) sit between InterfaceHeader at 9
            /// and PageHeader at 12. Any numeric range test over 6 to 27 therefore also matches
            /// these two non-header instances.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ImplementsOpt = new nonTerminalId(10);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ExtendsInterfacesOpt = new nonTerminalId(11);
            /// <summary>
            /// From PageHeader at 12 to DotNetHeader at 27, the headers form an unbroken run of 16
            /// consecutive ids. Adding a new header inside this run shifts every id from that point
            /// through 237.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageHeader = new nonTerminalId(12);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageExtensionHeader = new nonTerminalId(13);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageCustomizationHeader = new nonTerminalId(14);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportHeader = new nonTerminalId(15);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportExtensionHeader = new nonTerminalId(16);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_QueryHeader = new nonTerminalId(17);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_XmlPortHeader = new nonTerminalId(18);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_EnumHeader = new nonTerminalId(19);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_EnumExtensionHeader = new nonTerminalId(20);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ProfileHeader = new nonTerminalId(21);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ProfileExtensionHeader = new nonTerminalId(22);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PermissionSetHeader = new nonTerminalId(23);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PermissionSetExtensionHeader = new nonTerminalId(24);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_EntitlementHeader = new nonTerminalId(25);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ControlAddInHeader = new nonTerminalId(26);
            /// <summary>
            /// DotNetHeader takes 27 and closes the header run. The next field, AlObject at 28,
            /// begins a stretch of non-header names.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DotNetHeader = new nonTerminalId(27);
            /// <summary>
            /// AlObject gets 28 and ObjectReference gets 29. AlObject is 23 positions after its
            /// plural form AlObjects at 5.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AlObject = new nonTerminalId(28);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ObjectReference = new nonTerminalId(29);
            /// <summary>
            /// Fields (30), FieldsSeq (31) and Field (32) are three separate instances. The Seq
            /// form falls between the plural and the singular, so their ids are base, base+1 and
            /// base+2 with Fields as the base.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Fields = new nonTerminalId(30);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_FieldsSeq = new nonTerminalId(31);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Field = new nonTerminalId(32);
            /// <summary>
            /// KeysOpt (33), KeySeq (34) and Key (35) repeat the three-step layout, with an Opt
            /// name in the first slot instead of a plural.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_KeysOpt = new nonTerminalId(33);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_KeySeq = new nonTerminalId(34);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Key = new nonTerminalId(35);
            /// <summary>
            /// AnyIdentifierCommaList gets 36, while AnyIdentifier is declared near the end at 235.
            /// The list and item forms are 199 apart, so neither can be derived from the other by a
            /// small offset.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AnyIdentifierCommaList = new nonTerminalId(36);
            /// <summary>
            /// FieldGroupsOpt (37), FieldGroups (38), FieldGroupSeq (39), FieldGroup (40) and
            /// OptFieldGroupId (41) are five consecutive instances. Here both an Opt name and a
            /// plural exist, as distinct ids 37 and 38.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_FieldGroupsOpt = new nonTerminalId(37);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_FieldGroups = new nonTerminalId(38);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_FieldGroupSeq = new nonTerminalId(39);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_FieldGroup = new nonTerminalId(40);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_OptFieldGroupId = new nonTerminalId(41);
            /// <summary>
            /// Names ending in Body begin here at 42 and last appear at 67. There are 18 of them:
            /// 42 to 50, 54, 58, and 61 to 67. Headers number 20, so header and body ids do not
            /// pair by one fixed offset. Worked: TableHeader 6 to TableBody 44 is +38, but
            /// CodeunitHeader 8 to CodeunitBody 42 is +34.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_CodeunitBody = new nonTerminalId(42);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_InterfaceBody = new nonTerminalId(43);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_TableBody = new nonTerminalId(44);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageBody = new nonTerminalId(45);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageExtensionBody = new nonTerminalId(46);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageCustomizationBody = new nonTerminalId(47);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportBody = new nonTerminalId(48);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportExtensionBody = new nonTerminalId(49);
            /// <summary>
            /// QueryElements (51), QueryElement (52) and AbstractQueryElement (53) sit between
            /// QueryBody at 50 and XmlPortBody at 54. This is why the Body names are not one
            /// contiguous run.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_QueryBody = new nonTerminalId(50);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_QueryElements = new nonTerminalId(51);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_QueryElement = new nonTerminalId(52);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AbstractQueryElement = new nonTerminalId(53);
            /// <summary>
            /// XmlPortBody gets 54, XmlPortSchemaOpt 55, XmlPortNode 56 and AbstractXmlPortNode 57.
            /// This four-id block separates the Query group from EnumBody at 58.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_XmlPortBody = new nonTerminalId(54);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_XmlPortSchemaOpt = new nonTerminalId(55);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_XmlPortNode = new nonTerminalId(56);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AbstractXmlPortNode = new nonTerminalId(57);
            /// <summary>
            /// EnumBody (58), EnumValueSeq (59) and EnumValue (60) are consecutive.
            /// EnumExtensionHeader exists at 20, but no EnumExtension body name appears in this
            /// list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_EnumBody = new nonTerminalId(58);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_EnumValueSeq = new nonTerminalId(59);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_EnumValue = new nonTerminalId(60);
            /// <summary>
            /// ProfileBody (61) through DotNetBody (67) form the last run of seven consecutive Body
            /// ids. Their order matches the header order from ProfileHeader at 21 to DotNetHeader
            /// at 27, a constant offset of 40 within this run only.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ProfileBody = new nonTerminalId(61);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ProfileExtensionBody = new nonTerminalId(62);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PermissionSetBody = new nonTerminalId(63);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PermissionSetExtensionBody = new nonTerminalId(64);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_EntitlementBody = new nonTerminalId(65);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ControlAddInBody = new nonTerminalId(66);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DotNetBody = new nonTerminalId(67);
            /// <summary>
            /// DotNetAssemblySeq (68), DotNetAssembly (69), DotNetTypeDeclarationSeq (70),
            /// DotNetTypeDeclaration (71), DotNetIdentifier (72) and DotNetTypeAliasOpt (73) give
            /// six DotNet-prefixed ids directly after DotNetBody.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DotNetAssemblySeq = new nonTerminalId(68);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DotNetAssembly = new nonTerminalId(69);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DotNetTypeDeclarationSeq = new nonTerminalId(70);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DotNetTypeDeclaration = new nonTerminalId(71);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DotNetIdentifier = new nonTerminalId(72);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DotNetTypeAliasOpt = new nonTerminalId(73);
            /// <summary>
            /// DataSetOpt gets 74. The report data-item names follow at 75 to 81:
            /// ReportDataItemsSeq 75, ReportDataItems 76, ReportDataItem 77, ReportColumn 78,
            /// ReportDataItemElementSeq 79, ReportDataItemElement 80, ReportElement 81.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DataSetOpt = new nonTerminalId(74);
            /// <summary>
            /// ReportDataItemsSeq (75) comes before ReportDataItems (76). This is the reverse of
            /// Fields (30) and FieldsSeq (31), so the relative order of plural and Seq forms is not
            /// uniform across the list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportDataItemsSeq = new nonTerminalId(75);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportDataItems = new nonTerminalId(76);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportDataItem = new nonTerminalId(77);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportColumn = new nonTerminalId(78);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportDataItemElementSeq = new nonTerminalId(79);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportDataItemElement = new nonTerminalId(80);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportElement = new nonTerminalId(81);
            /// <summary>
            /// RequestPageOpt (82) and RenderingOpt (83) precede ReportLayoutSeq (84) and
            /// ReportLayout (85). LabelsOpt (86), ReportLabelSeq (87) and ReportLabel (88) then
            /// follow as another Opt, Seq, item triple.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_RequestPageOpt = new nonTerminalId(82);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_RenderingOpt = new nonTerminalId(83);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportLayoutSeq = new nonTerminalId(84);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportLayout = new nonTerminalId(85);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_LabelsOpt = new nonTerminalId(86);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportLabelSeq = new nonTerminalId(87);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportLabel = new nonTerminalId(88);
            /// <summary>
            /// DataSetChangesOpt (89), DataSetChangeSeq (90), DataSetChange (91) and
            /// ConcreteDataSetChange (92) show a four-step layout: Opt, Seq, item, then the
            /// Concrete form of the item.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DataSetChangesOpt = new nonTerminalId(89);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DataSetChangeSeq = new nonTerminalId(90);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DataSetChange = new nonTerminalId(91);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ConcreteDataSetChange = new nonTerminalId(92);
            /// <summary>
            /// ReportColumns gets 93, which is 15 after its singular ReportColumn at 78. The two
            /// are separate instances with unrelated positions.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReportColumns = new nonTerminalId(93);
            /// <summary>
            /// RequestPageExtensionOpt (94) and PageExtensionLayoutOpt (95) are two Opt names
            /// placed back to back before the control-change group.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_RequestPageExtensionOpt = new nonTerminalId(94);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageExtensionLayoutOpt = new nonTerminalId(95);
            /// <summary>
            /// ControlChangeSeq (96), ControlChange (97) and ConcreteControlChange (98) follow a
            /// Seq, item, Concrete order. The same shape recurs for action changes at 100 to 102
            /// and view changes at 120 to 122.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ControlChangeSeq = new nonTerminalId(96);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ControlChange = new nonTerminalId(97);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ConcreteControlChange = new nonTerminalId(98);
            /// <summary>
            /// PageExtensionActionsOpt (99) precedes the action-change triple, just as
            /// PageExtensionLayoutOpt (95) precedes the control-change triple. Each Opt name sits
            /// directly before or near the group it is named after.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageExtensionActionsOpt = new nonTerminalId(99);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ActionChangeSeq = new nonTerminalId(100);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ActionChange = new nonTerminalId(101);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ConcreteActionChange = new nonTerminalId(102);
            /// <summary>
            /// PageLayoutOpt (103), PageControlAreaSeq (104), PageControlArea (105), PageControlSeq
            /// (106), PageControl (107) and ConcretePageControl (108) form a six-id block. It nests
            /// an area Seq and item around a control Seq, item and Concrete form.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageLayoutOpt = new nonTerminalId(103);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageControlAreaSeq = new nonTerminalId(104);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageControlArea = new nonTerminalId(105);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageControlSeq = new nonTerminalId(106);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageControl = new nonTerminalId(107);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ConcretePageControl = new nonTerminalId(108);
            /// <summary>
            /// PageGroupActions takes 109, a single name between the page-control block ending at
            /// 108 and PageActionsOpt at 110.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageGroupActions = new nonTerminalId(109);
            /// <summary>
            /// PageActionsOpt (110) through ConcretePageAction (115) mirror the control block at
            /// 103 to 108 with the same six-step shape. Each action id is exactly its control
            /// counterpart plus 7, for example PageControl 107 and PageAction 114.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageActionsOpt = new nonTerminalId(110);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageActionAreaSeq = new nonTerminalId(111);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageActionArea = new nonTerminalId(112);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageActionSeq = new nonTerminalId(113);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageAction = new nonTerminalId(114);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ConcretePageAction = new nonTerminalId(115);
            /// <summary>
            /// PageViewsOpt (116), PageViewList (117) and PageView (118) use a List name in the
            /// position where other groups use Seq.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageViewsOpt = new nonTerminalId(116);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageViewList = new nonTerminalId(117);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageView = new nonTerminalId(118);
            /// <summary>
            /// PageExtensionViewsOpt gets 119. The view-change triple follows at 120 to 122,
            /// completing the third Seq, item, Concrete group after those at 96 and 100.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PageExtensionViewsOpt = new nonTerminalId(119);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ViewChangeSeq = new nonTerminalId(120);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ViewChange = new nonTerminalId(121);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ConcreteViewChange = new nonTerminalId(122);
            /// <summary>
            /// Code (123), Members (124) and Member (125) are consecutive. Member is the singular
            /// directly after its plural.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Code = new nonTerminalId(123);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Members = new nonTerminalId(124);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Member = new nonTerminalId(125);
            /// <summary>
            /// DeclarationIdentifierCommaList gets 126, while DeclarationIdentifier is at 233. As
            /// with AnyIdentifierCommaList, the list id sits far from its item id.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DeclarationIdentifierCommaList = new nonTerminalId(126);
            /// <summary>
            /// MemberVariableDeclarations (127), MemberVariableDeclSeq (128) and MemberVariableDecl
            /// (129) follow plural, Seq, item order, the same shape as Fields at 30 to 32.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_MemberVariableDeclarations = new nonTerminalId(127);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_MemberVariableDeclSeq = new nonTerminalId(128);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_MemberVariableDecl = new nonTerminalId(129);
            /// <summary>
            /// Procedure (130), SemicolonOpt (131) and ProcedureHeader (132) are adjacent.
            /// ProcedureBody and ProcedureBodyOpt appear ten positions later, at 142 and 143.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Procedure = new nonTerminalId(130);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_SemicolonOpt = new nonTerminalId(131);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ProcedureHeader = new nonTerminalId(132);
            /// <summary>
            /// Event (133) and EventHeader (134) are a pair like Procedure and ProcedureHeader, but
            /// without a separator name between them.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Event = new nonTerminalId(133);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_EventHeader = new nonTerminalId(134);
            /// <summary>
            /// Annotations (135), Annotation (136), SimpleAnnotation (137) and ComplexAnnotation
            /// (138) are four consecutive ids.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Annotations = new nonTerminalId(135);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Annotation = new nonTerminalId(136);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_SimpleAnnotation = new nonTerminalId(137);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ComplexAnnotation = new nonTerminalId(138);
            /// <summary>
            /// ProcedureScope gets 139. It is separated from the other Procedure-prefixed names at
            /// 130, 132, 142 and 143.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ProcedureScope = new nonTerminalId(139);
            /// <summary>
            /// Triggers (140) and Trigger (141) are a plural and singular pair with no Seq form
            /// between them.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Triggers = new nonTerminalId(140);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Trigger = new nonTerminalId(141);
            /// <summary>
            /// ProcedureBody (142) is followed by ProcedureBodyOpt (143). Elsewhere the Opt form
            /// comes first, as with KeysOpt at 33, so the position of an Opt name relative to its
            /// base is not a fixed rule.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ProcedureBody = new nonTerminalId(142);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ProcedureBodyOpt = new nonTerminalId(143);
            /// <summary>
            /// LocalVariableDeclarationsOpt (144), LocalVariableDeclarations (145),
            /// LocalVariableDeclSeq (146) and LocalVariableDecl (147) repeat the member-variable
            /// shape at 127 to 129 with an Opt in front. Each local id is its member counterpart
            /// plus 18.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_LocalVariableDeclarationsOpt = new nonTerminalId(144);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_LocalVariableDeclarations = new nonTerminalId(145);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_LocalVariableDeclSeq = new nonTerminalId(146);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_LocalVariableDecl = new nonTerminalId(147);
            /// <summary>
            /// ParameterDeclSeq (148), ParameterEvaluationDeclarationIdentifierCommaList (149),
            /// ParameterDecl (150) and ParameterEvaluation (151) interleave two families. The Seq
            /// and item for ParameterDecl are therefore two apart, not adjacent.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ParameterDeclSeq = new nonTerminalId(148);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ParameterEvaluationDeclarationIdentifierCommaList = new nonTerminalId(149);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ParameterDecl = new nonTerminalId(150);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ParameterEvaluation = new nonTerminalId(151);
            /// <summary>
            /// ReturnTypeOpt gets 152 and TypeDefinition gets 153. Its plural, TypeDefinitions,
            /// appears 18 later at 171.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReturnTypeOpt = new nonTerminalId(152);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_TypeDefinition = new nonTerminalId(153);
            /// <summary>
            /// TemporaryOrNothing takes 154, one of the few names in this list built with
            /// OrNothing. IfConditionOrNothing at 196 is the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_TemporaryOrNothing = new nonTerminalId(154);
            /// <summary>
            /// StringCommaList (155) and PropertyCommaSepList (156) are neighbours even though one
            /// uses CommaList and the other CommaSepList in its name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_StringCommaList = new nonTerminalId(155);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PropertyCommaSepList = new nonTerminalId(156);
            /// <summary>
            /// The four OptionalOption names take 157 to 160, alternating item and CommaList:
            /// TypeValue item 157 and list 158, then PropertyValue item 159 and list 160.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_OptionalOptionTypeValueIdentifier = new nonTerminalId(157);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_OptionalOptionTypeValueIdentifierCommaList = new nonTerminalId(158);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_OptionalOptionPropertyValueIdentifier = new nonTerminalId(159);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_OptionalOptionPropertyValueIdentifierCommaList = new nonTerminalId(160);
            /// <summary>
            /// AnyIdentifierEqualsStringCommaList (161) comes before AnyIdentifierEqualsString
            /// (162). This is the reverse of the item-then-list order used at 157 and 158.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AnyIdentifierEqualsStringCommaList = new nonTerminalId(161);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AnyIdentifierEqualsString = new nonTerminalId(162);
            /// <summary>
            /// QualifiedNameEqualsQualifiedNameCommaList (163) and QualifiedNameEqualsQualifiedName
            /// (164) keep the list-then-item order of 161 and 162. QualifiedName itself appears at
            /// 167.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_QualifiedNameEqualsQualifiedNameCommaList = new nonTerminalId(163);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_QualifiedNameEqualsQualifiedName = new nonTerminalId(164);
            /// <summary>
            /// IntCommaList gets 165 and FiltersPropertyValue gets 166. Filters at 207 is a
            /// separate instance, 41 positions later.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_IntCommaList = new nonTerminalId(165);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_FiltersPropertyValue = new nonTerminalId(166);
            /// <summary>
            /// QualifiedName (167), Reference (168), ReferenceCommaList (169) and
            /// ReferenceCommaListOrEmpty (170) are four consecutive ids. The OrEmpty form is
            /// distinct from the plain list even though the names overlap.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_QualifiedName = new nonTerminalId(167);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Reference = new nonTerminalId(168);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReferenceCommaList = new nonTerminalId(169);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ReferenceCommaListOrEmpty = new nonTerminalId(170);
            /// <summary>
            /// TypeDefinitions gets 171, directly before the property group that starts with
            /// Properties at 172.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_TypeDefinitions = new nonTerminalId(171);
            /// <summary>
            /// Properties (172), PropertySeq (173) and Property (174) repeat the plural, Seq, item
            /// layout seen at 30 to 32 and 127 to 129.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Properties = new nonTerminalId(172);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PropertySeq = new nonTerminalId(173);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Property = new nonTerminalId(174);
            /// <summary>
            /// NonTypeProperty (175), NonTypePropertySeq (176), NonFileUploadActionProperty (177),
            /// NonFileUploadActionPropertySeq (178) and NonTypeNonFileUploadActionProperty (179)
            /// put the item before its Seq, unlike the Seq-then-item order at 173 and 174.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_NonTypeProperty = new nonTerminalId(175);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_NonTypePropertySeq = new nonTerminalId(176);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_NonFileUploadActionProperty = new nonTerminalId(177);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_NonFileUploadActionPropertySeq = new nonTerminalId(178);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_NonTypeNonFileUploadActionProperty = new nonTerminalId(179);
            /// <summary>
            /// BooleanLiteral gets 180. BooleanPropertyIdentifier is a different instance at 232,
            /// so the shared prefix does not mean adjacent ids.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_BooleanLiteral = new nonTerminalId(180);
            /// <summary>
            /// OrderByExpressionCommaList (181), OrderByExpressionCommaListOrEmpty (182) and
            /// OrderByExpression (183) put both list forms ahead of the item. Compare
            /// ReferenceCommaList at 169 and its OrEmpty form at 170, which come after Reference at
            /// 168.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_OrderByExpressionCommaList = new nonTerminalId(181);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_OrderByExpressionCommaListOrEmpty = new nonTerminalId(182);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_OrderByExpression = new nonTerminalId(183);
            /// <summary>
            /// ViewExpression (184), Sorting (185), OrderOpt (186) and SortDirection (187) are four
            /// consecutive ids between the order-by group and DecimalPlaces at 188.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ViewExpression = new nonTerminalId(184);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Sorting = new nonTerminalId(185);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_OrderOpt = new nonTerminalId(186);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_SortDirection = new nonTerminalId(187);
            /// <summary>
            /// DecimalPlaces (188), LiteralPropertyValue (189) and LiteralPropertyValueCommaList
            /// (190) follow. The literal item and its list are adjacent here in item-then-list
            /// order.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DecimalPlaces = new nonTerminalId(188);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_LiteralPropertyValue = new nonTerminalId(189);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_LiteralPropertyValueCommaList = new nonTerminalId(190);
            /// <summary>
            /// Permissions (191) and Permission (192) form a plural and singular pair.
            /// PermissionIdentifier is 39 positions later at 231.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Permissions = new nonTerminalId(191);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Permission = new nonTerminalId(192);
            /// <summary>
            /// TableRelations (193) and TableRelation (194) are another adjacent plural and
            /// singular pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_TableRelations = new nonTerminalId(193);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_TableRelation = new nonTerminalId(194);
            /// <summary>
            /// IfCondition (195) and IfConditionOrNothing (196) are adjacent, with the OrNothing
            /// form second, as with the OrEmpty forms at 170 and 182.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_IfCondition = new nonTerminalId(195);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_IfConditionOrNothing = new nonTerminalId(196);
            /// <summary>
            /// Conditions (197), ConditionCommaList (198), Condition (199) and ConditionExpression
            /// (200) are four consecutive ids. The list sits between the plural and the item.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Conditions = new nonTerminalId(197);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ConditionCommaList = new nonTerminalId(198);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Condition = new nonTerminalId(199);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ConditionExpression = new nonTerminalId(200);
            /// <summary>
            /// FilterExpression (201) through SimpleBinaryFilterOperator (206) are six ids. Filters
            /// at 207 follows the operators rather than preceding FilterExpression.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_FilterExpression = new nonTerminalId(201);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ScopeDotExpression = new nonTerminalId(202);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AtomicFilterValue = new nonTerminalId(203);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_UnaryFilterOperator = new nonTerminalId(204);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_CompositeBinaryFilterOperator = new nonTerminalId(205);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_SimpleBinaryFilterOperator = new nonTerminalId(206);
            /// <summary>
            /// Filters gets 207. It is distinct from FiltersPropertyValue at 166 and from
            /// FilterExpression at 201.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Filters = new nonTerminalId(207);
            /// <summary>
            /// CalcFormula (208), Negated (209), CalcMethod (210) and DotAnyIdentifierOpt (211) are
            /// consecutive. DotAnyIdentifierOpt is the last Opt name before ExpSeqOpt at 228.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_CalcFormula = new nonTerminalId(208);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Negated = new nonTerminalId(209);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_CalcMethod = new nonTerminalId(210);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DotAnyIdentifierOpt = new nonTerminalId(211);
            /// <summary>
            /// Block (212), Statements (213) and Statement (214) are consecutive, with the plural
            /// directly before the singular.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Block = new nonTerminalId(212);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Statements = new nonTerminalId(213);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Statement = new nonTerminalId(214);
            /// <summary>
            /// ForDirection takes 215, between Statement at 214 and the case group starting at 216.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ForDirection = new nonTerminalId(215);
            /// <summary>
            /// Case (216), CaseSeq (217) and CaseElse (218) put the item before its Seq. This is
            /// the opposite of FieldsSeq 31 before Field 32.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Case = new nonTerminalId(216);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_CaseSeq = new nonTerminalId(217);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_CaseElse = new nonTerminalId(218);
            /// <summary>
            /// AssignOp gets 219, directly before the expression names.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AssignOp = new nonTerminalId(219);
            /// <summary>
            /// Exp (220) through NaryExp (227) are eight consecutive expression ids: Exp,
            /// AtomicExp, AnyAtomicExp, LiteralExp, UnaryExp, BinaryExp, TernaryExp, NaryExp. Any
            /// range test over them uses 220 to 227 inclusive.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_Exp = new nonTerminalId(220);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AtomicExp = new nonTerminalId(221);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AnyAtomicExp = new nonTerminalId(222);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_LiteralExp = new nonTerminalId(223);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_UnaryExp = new nonTerminalId(224);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_BinaryExp = new nonTerminalId(225);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_TernaryExp = new nonTerminalId(226);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_NaryExp = new nonTerminalId(227);
            /// <summary>
            /// ExpSeqOpt (228) comes before ExpSeq (229), the same Opt-first order as KeysOpt 33
            /// and KeySeq 34.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ExpSeqOpt = new nonTerminalId(228);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_ExpSeq = new nonTerminalId(229);
            /// <summary>
            /// The seven identifier names take 230 to 236: SimpleTypeIdentifier,
            /// PermissionIdentifier, BooleanPropertyIdentifier, DeclarationIdentifier,
            /// CodeIdentifier, AnyIdentifier, OptionTypeValueIdentifier.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_SimpleTypeIdentifier = new nonTerminalId(230);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_PermissionIdentifier = new nonTerminalId(231);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_BooleanPropertyIdentifier = new nonTerminalId(232);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_DeclarationIdentifier = new nonTerminalId(233);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_CodeIdentifier = new nonTerminalId(234);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_AnyIdentifier = new nonTerminalId(235);
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_OptionTypeValueIdentifier = new nonTerminalId(236);
            /// <summary>
            /// This last field gets 237, the highest integer, so the instance count is 237 + 1 =
            /// 238. It is a different instance from the one at 0, even though its field name
            /// differs only by the repeated prefix. Appending a new field after it, with 238, is
            /// the one change that leaves every existing id unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly nonTerminalId _unique_NONTERM_start = new nonTerminalId(237);
        }
    }
}
