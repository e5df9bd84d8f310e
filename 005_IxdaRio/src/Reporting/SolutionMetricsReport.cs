/*
 * Builds the metrics workbook with ClosedXML from a solution snapshot made up of module metrics,
 * and optionally adds a symbol index for object-level rows. WriteToSpreadsheet adds the worksheets
 * in a fixed order (Solution, then Objects when symbols are present, then Generator) and finally
 * selects the Solution sheet. The record types Options, ModuleMetrics and SolutionMetrics carry
 * the input and get field-by-field equality, ordering and hashing. The tag-based types
 * ObjectColumn, SolutionColumn and Worksheet give each column or sheet a fixed position, header
 * and name. The small function classes at the end are F# function values that project, filter,
 * count or order symbols and modules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ClosedXML.Excel;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace IxdaRio.Reporting;

/// <summary>
/// Provides functionality to generate a solution metrics report.
/// </summary>
[RequireQualifiedAccess]
public static partial class SolutionMetricsReport
{
    /// <summary>
    /// Provides functionality to write solution information to an Excel document.
    /// </summary>
    internal static void WriteToSpreadsheet(
        SolutionMetricsReport.SolutionMetrics solution,
        XLWorkbook workbook,
        FSharpOption<WorkspaceSymbolIndex> symbols)
    {
        // The Solution sheet is added first, so it becomes the leftmost tab; the trailing null
        // fills the unit parameter.
        WriteSolutionWorksheet(workbook, solution, null);
        // An F# option is null when it is None, so the Objects sheet is written only when a symbol
        // index was supplied.
        if (symbols != null)
        {
            // Reading Value here is valid because the null check above rules out None.
            FSharpOption<WorkspaceSymbolIndex> forEachOption = symbols;
            WriteObjectsWorksheet(workbook, forEachOption.Value);
        }
        // The Generator sheet is added last, whether or not the Objects sheet was written.
        WriteGeneratorWorksheet(workbook, solution, null);
        // Because of the TryGetWorksheet guard, a workbook without a Solution sheet is left as is
        // instead of raising an error; when the sheet exists, it is selected after all sheets are
        // added.
        if (workbook.TryGetWorksheet("Solution", out var arg))
        {
            arg.Select();
        }
    }

    /// <summary>
    /// Configuration options for generating a solution metrics report.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Options : IEquatable<Options>, IStructuralEquatable
    {
        /// <summary>
        /// These three fields back the read-only record properties below and are set only by the
        /// constructor.
        /// </summary>
        internal string outputFileName;
        internal WorkspaceSymbolIndex workspaceSymbols;
        internal IProgress<ProgressInfo> progressSink;

        /// <param name="fileName">The output file path for the generated report.</param>
        /// <param name="symbols">The symbol index for object-level details.</param>
        /// <param name="progress">The progress reporter for tracking report generation.</param>
        public Options(string fileName, WorkspaceSymbolIndex symbols, IProgress<ProgressInfo> progress)
        {
            outputFileName = fileName;
            workspaceSymbols = symbols;
            progressSink = progress;
        }

        /// <summary>
        /// The Field index gives each property's position in the record, 0 to 2, in constructor
        /// order; F# printing and reflection list the fields in this order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string FileName => outputFileName;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WorkspaceSymbolIndex Symbols => workspaceSymbols;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public IProgress<ProgressInfo> Progress => progressSink;

        /// <summary>
        /// "%+A" prints the record in F# structural form, naming each field with its value.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Options, string>, Unit, string, string, Options>("%+A")).Invoke(this);

        /// <summary>
        /// The hash folds the fields in reverse declaration order (progress sink, symbol index,
        /// file name). Each step adds the field's hash plus the running value shifted left 6 and
        /// right 2 to a fixed constant. Starting from 0, the first step gives -1640531527 plus the
        /// sink's hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, progressSink) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, workspaceSymbols) + ((num << 6) + (num >> 2)));
            // A null file name contributes 0 to the hash instead of throwing.
            num = -1640531527 + ((outputFileName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            return num;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Fields are compared in declaration order and the check stops at the first mismatch; the
        /// file name is compared with ordinal, case-sensitive string equality.
        /// </summary>
        public bool Equals(Options obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            return string.Equals(outputFileName, obj.outputFileName)
                && HashCompare.GenericEqualityWithComparerIntrinsic(comp, workspaceSymbols, obj.workspaceSymbols)
                && HashCompare.GenericEqualityWithComparerIntrinsic(comp, progressSink, obj.progressSink);
        }

        /// <summary>
        /// Any object that is not an Options, including null, compares unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is Options other && Equals(other, comp);

        /// <summary>
        /// This has the same field order and string rule as the comparer overload, but uses F#'s
        /// default equality for the symbol index and the progress sink.
        /// </summary>
        public bool Equals(Options obj)
        {
            if (obj == null)
            {
                return false;
            }
            return string.Equals(outputFileName, obj.outputFileName)
                && HashCompare.GenericEqualityERIntrinsic(workspaceSymbols, obj.workspaceSymbols)
                && HashCompare.GenericEqualityERIntrinsic(progressSink, obj.progressSink);
        }

        /// <summary>
        /// Type-tests first, so a null or foreign object yields false rather than an exception.
        /// </summary>
        public override bool Equals(object obj) => obj is Options other && Equals(other);
    }

    /// <summary>
    /// Represents metrics for a single extension module within a solution.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ModuleMetrics :
        IEquatable<ModuleMetrics>,
        IStructuralEquatable,
        IComparable<ModuleMetrics>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// Seven fields back the record properties. Equality, ordering and hashing all read these
        /// fields directly, and the shared helpers further down the class do the same.
        /// </summary>
        internal Guid moduleId2;
        internal string publisherName;
        internal string moduleName;
        internal string moduleVersion;
        internal string constraintText;
        internal int sortOrder;
        /// <summary>
        /// Per-type object counts, kept as an immutable F# map keyed by ObjectType.
        /// </summary>
        internal FSharpMap<ObjectType, int> objectCounts;

        /// <param name="id">The unique GUID identifier of the module.</param>
        /// <param name="publisher">The publisher of the module.</param>
        /// <param name="name">The display name of the module.</param>
        /// <param name="version">The version of the module.</param>
        /// <param name="versionConstraint">The version constraint expression.</param>
        /// <param name="topologicalSortOrder">The topological depth of the module.</param>
        /// <param name="objectMetrics">A mapping from object type to object count within the module.</param>
        public ModuleMetrics(
            Guid id,
            string publisher,
            string name,
            string version,
            string versionConstraint,
            int topologicalSortOrder,
            FSharpMap<ObjectType, int> objectMetrics)
        {
            moduleId2 = id;
            publisherName = publisher;
            moduleName = name;
            moduleVersion = version;
            constraintText = versionConstraint;
            sortOrder = topologicalSortOrder;
            objectCounts = objectMetrics;
        }

        /// <summary>
        /// Field indexes 0 to 6 follow constructor order, which is also the order used by equality
        /// and comparison.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id => moduleId2;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Publisher => publisherName;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Name => moduleName;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Version => moduleVersion;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string VersionConstraint => constraintText;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int TopologicalSortOrder => sortOrder;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpMap<ObjectType, int> ObjectMetrics => objectCounts;

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ModuleMetrics, string>, Unit, string, string, ModuleMetrics>("%+A")).Invoke(this);

        /// <summary>
        /// Ordering is lexicographic over the fields: id first, then publisher, then
        /// CompareModulesOrdinal for the rest. A non-null instance sorts after null. Strings
        /// compare ordinally, so version "10.0" sorts before "9.0" because '1' is less than '9'.
        /// </summary>
        public int CompareTo(ModuleMetrics obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // The Guid is compared through F#'s generic comparer, which uses Guid's own ordering.
            int num = HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, moduleId2, obj.moduleId2);
            if (num != 0)
            {
                return num;
            }
            num = string.CompareOrdinal(publisherName, obj.publisherName);
            if (num != 0)
            {
                return num;
            }
            return CompareModulesOrdinal(this, obj, null);
        }

        /// <summary>
        /// The cast throws InvalidCastException for a non-ModuleMetrics argument; a null argument
        /// casts to null and returns 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ModuleMetrics)obj);

        /// <summary>
        /// The supplied comparer is used only for the id and the object-count map; the string
        /// fields stay ordinal whatever comparer is passed.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ModuleMetrics other = (ModuleMetrics)obj;
            if (other == null)
            {
                return 1;
            }
            int num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, moduleId2, other.moduleId2);
            if (num != 0)
            {
                return num;
            }
            num = string.CompareOrdinal(publisherName, other.publisherName);
            if (num != 0)
            {
                return num;
            }
            return CompareModulesWithComparer(comp, this, other, null);
        }

        /// <summary>
        /// Hashing is delegated to ComputeModuleHash so both overloads share one field order.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => ComputeModuleHash(comp, this, null);

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// All seven fields must match. The strings use ordinal equality, and the map is equal only
        /// if it has the same keys with the same counts.
        /// </summary>
        public bool Equals(ModuleMetrics obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            return HashCompare.GenericEqualityWithComparerIntrinsic(comp, moduleId2, obj.moduleId2)
                && string.Equals(publisherName, obj.publisherName)
                && string.Equals(moduleName, obj.moduleName)
                && string.Equals(moduleVersion, obj.moduleVersion)
                && string.Equals(constraintText, obj.constraintText)
                && sortOrder == obj.sortOrder
                && HashCompare.GenericEqualityWithComparerIntrinsic(comp, objectCounts, obj.objectCounts);
        }

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is ModuleMetrics other && Equals(other, comp);

        /// <summary>
        /// This runs the same field checks as the comparer overload, using F#'s default equality
        /// for the Guid and the map.
        /// </summary>
        public bool Equals(ModuleMetrics obj)
        {
            if (obj == null)
            {
                return false;
            }
            return HashCompare.GenericEqualityERIntrinsic(moduleId2, obj.moduleId2)
                && string.Equals(publisherName, obj.publisherName)
                && string.Equals(moduleName, obj.moduleName)
                && string.Equals(moduleVersion, obj.moduleVersion)
                && string.Equals(constraintText, obj.constraintText)
                && sortOrder == obj.sortOrder
                && HashCompare.GenericEqualityERIntrinsic(objectCounts, obj.objectCounts);
        }

        public override bool Equals(object obj) => obj is ModuleMetrics other && Equals(other);
    }

    /// <summary>
    /// Represents a column in the object-level metrics spreadsheet report.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    public sealed class ObjectColumn :
        IEquatable<ObjectColumn>,
        IStructuralEquatable,
        IComparable<ObjectColumn>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// The tag is the only state; tags 0 to 5 give the column's position in the Objects sheet.
        /// </summary>
        internal readonly int _tag;
        /// <summary>
        /// There is one shared instance per case, built once at type load, so the public properties
        /// always return these same objects.
        /// </summary>
        internal static readonly ObjectColumn _unique_ModulePublisher = new ObjectColumn(0);
        internal static readonly ObjectColumn _unique_ModuleName = new ObjectColumn(1);
        internal static readonly ObjectColumn _unique_Type = new ObjectColumn(2);
        internal static readonly ObjectColumn _unique_Id = new ObjectColumn(3);
        internal static readonly ObjectColumn _unique_Name = new ObjectColumn(4);
        internal static readonly ObjectColumn _unique_CompilationUnit = new ObjectColumn(5);

        /// <summary>
        /// The constructor is internal, so callers cannot create tags outside 0 to 5.
        /// </summary>
        internal ObjectColumn(int tag)
        {
            _tag = tag;
        }

        public static ObjectColumn ModulePublisher => _unique_ModulePublisher;
        public bool IsModulePublisher => Tag == 0;

        public static ObjectColumn ModuleName => _unique_ModuleName;
        public bool IsModuleName => Tag == 1;

        public static ObjectColumn Type => _unique_Type;
        public bool IsType => Tag == 2;

        public static ObjectColumn Id => _unique_Id;
        public bool IsId => Tag == 3;

        public static ObjectColumn Name => _unique_Name;
        public bool IsName => Tag == 4;

        public static ObjectColumn CompilationUnit => _unique_CompilationUnit;
        public bool IsCompilationUnit => Tag == 5;

        /// <summary>
        /// Every Is... property and the Header, Index and ToString switches read this tag.
        /// </summary>
        public int Tag => _tag;

        /// <summary>
        /// Gets the one-based column index of this column.
        /// </summary>
        public int Index => Tag + 1;

        /// <summary>
        /// Gets the header associated with this object column.
        /// </summary>
        public string Header => Tag switch
        {
            1 => "Module",
            2 => "Type",
            3 => "Id",
            4 => "Name",
            5 => "Compilation Unit",
            _ => "Publisher"
        };

        /// <summary>
        /// Names follow the case names, with tag 5 taken by the default arm.
        /// </summary>
        public override string ToString() =>
            Tag switch { 0 => "ModulePublisher", 1 => "ModuleName", 2 => "Type", 3 => "Id", 4 => "Name", _ => "CompilationUnit" };

        /// <summary>
        /// The result is the difference of the tags, so columns sort in sheet order; for example,
        /// Type (2) against Id (3) gives -1. Null sorts first.
        /// </summary>
        public int CompareTo(ObjectColumn obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj) => CompareTo((ObjectColumn)obj);

        /// <summary>
        /// The comparer argument is ignored because the tag alone decides the order.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((ObjectColumn)obj);

        /// <summary>
        /// The tag itself is the hash, so the six cases hash to 0 through 5.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => _tag;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Two columns are equal exactly when their tags match; null is never equal.
        /// </summary>
        public bool Equals(ObjectColumn obj, IEqualityComparer comp) => obj != null && _tag == obj._tag;

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is ObjectColumn other && Equals(other, comp);

        public bool Equals(ObjectColumn obj) => obj != null && _tag == obj._tag;

        public override bool Equals(object obj) => obj is ObjectColumn other && Equals(other);
    }

    /// <summary>
    /// A column in the solution-level metrics spreadsheet report, which counts
    /// objects of a particular type in each extension along with the
    /// topological sort order of an extension.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    public sealed class SolutionColumn :
        IEquatable<SolutionColumn>,
        IStructuralEquatable,
        IComparable<SolutionColumn>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// Tags 0 to 26 fix the column order of the Solution sheet: six descriptive columns, the
        /// object sum at 6, then twenty object-type columns from 7 to 26.
        /// </summary>
        internal readonly int _tag;
        /// <summary>
        /// Each case is a single shared instance created at type load; equality still compares
        /// tags, not references.
        /// </summary>
        internal static readonly SolutionColumn _unique_TopologicalSortOrder = new SolutionColumn(0);
        internal static readonly SolutionColumn _unique_Id = new SolutionColumn(1);
        internal static readonly SolutionColumn _unique_Publisher = new SolutionColumn(2);
        internal static readonly SolutionColumn _unique_Name = new SolutionColumn(3);
        internal static readonly SolutionColumn _unique_Version = new SolutionColumn(4);
        internal static readonly SolutionColumn _unique_VersionConstraint = new SolutionColumn(5);
        internal static readonly SolutionColumn _unique_ObjectSum = new SolutionColumn(6);
        internal static readonly SolutionColumn _unique_Table = new SolutionColumn(7);
        internal static readonly SolutionColumn _unique_TableExtension = new SolutionColumn(8);
        internal static readonly SolutionColumn _unique_Page = new SolutionColumn(9);
        internal static readonly SolutionColumn _unique_PageExtension = new SolutionColumn(10);
        internal static readonly SolutionColumn _unique_Report = new SolutionColumn(11);
        internal static readonly SolutionColumn _unique_ReportExtension = new SolutionColumn(12);
        internal static readonly SolutionColumn _unique_Codeunit = new SolutionColumn(13);
        internal static readonly SolutionColumn _unique_XmlPort = new SolutionColumn(14);
        internal static readonly SolutionColumn _unique_Query = new SolutionColumn(15);
        internal static readonly SolutionColumn _unique_ControlAddIn = new SolutionColumn(16);
        internal static readonly SolutionColumn _unique_Enum = new SolutionColumn(17);
        internal static readonly SolutionColumn _unique_EnumExtension = new SolutionColumn(18);
        internal static readonly SolutionColumn _unique_PageCustomization = new SolutionColumn(19);
        internal static readonly SolutionColumn _unique_Profile = new SolutionColumn(20);
        internal static readonly SolutionColumn _unique_ProfileExtension = new SolutionColumn(21);
        internal static readonly SolutionColumn _unique_DotNet = new SolutionColumn(22);
        internal static readonly SolutionColumn _unique_Interface = new SolutionColumn(23);
        internal static readonly SolutionColumn _unique_PermissionSet = new SolutionColumn(24);
        internal static readonly SolutionColumn _unique_PermissionSetExtension = new SolutionColumn(25);
        internal static readonly SolutionColumn _unique_Entitlement = new SolutionColumn(26);

        /// <summary>
        /// Being internal keeps every instance within the 27 predefined tags.
        /// </summary>
        internal SolutionColumn(int tag)
        {
            _tag = tag;
        }

        public static SolutionColumn TopologicalSortOrder => _unique_TopologicalSortOrder;
        public bool IsTopologicalSortOrder => Tag == 0;

        public static SolutionColumn Id => _unique_Id;
        public bool IsId => Tag == 1;

        public static SolutionColumn Publisher => _unique_Publisher;
        public bool IsPublisher => Tag == 2;

        public static SolutionColumn Name => _unique_Name;
        public bool IsName => Tag == 3;

        public static SolutionColumn Version => _unique_Version;
        public bool IsVersion => Tag == 4;

        public static SolutionColumn VersionConstraint => _unique_VersionConstraint;
        public bool IsVersionConstraint => Tag == 5;

        public static SolutionColumn ObjectSum => _unique_ObjectSum;
        public bool IsObjectSum => Tag == 6;

        public static SolutionColumn Table => _unique_Table;
        public bool IsTable => Tag == 7;

        public static SolutionColumn TableExtension => _unique_TableExtension;
        public bool IsTableExtension => Tag == 8;

        public static SolutionColumn Page => _unique_Page;
        public bool IsPage => Tag == 9;

        public static SolutionColumn PageExtension => _unique_PageExtension;
        public bool IsPageExtension => Tag == 10;

        public static SolutionColumn Report => _unique_Report;
        public bool IsReport => Tag == 11;

        public static SolutionColumn ReportExtension => _unique_ReportExtension;
        public bool IsReportExtension => Tag == 12;

        public static SolutionColumn Codeunit => _unique_Codeunit;
        public bool IsCodeunit => Tag == 13;

        public static SolutionColumn XmlPort => _unique_XmlPort;
        public bool IsXmlPort => Tag == 14;

        public static SolutionColumn Query => _unique_Query;
        public bool IsQuery => Tag == 15;

        public static SolutionColumn ControlAddIn => _unique_ControlAddIn;
        public bool IsControlAddIn => Tag == 16;

        public static SolutionColumn Enum => _unique_Enum;
        public bool IsEnum => Tag == 17;

        public static SolutionColumn EnumExtension => _unique_EnumExtension;
        public bool IsEnumExtension => Tag == 18;

        public static SolutionColumn PageCustomization => _unique_PageCustomization;
        public bool IsPageCustomization => Tag == 19;

        public static SolutionColumn Profile => _unique_Profile;
        public bool IsProfile => Tag == 20;

        public static SolutionColumn ProfileExtension => _unique_ProfileExtension;
        public bool IsProfileExtension => Tag == 21;

        public static SolutionColumn DotNet => _unique_DotNet;
        public bool IsDotNet => Tag == 22;

        public static SolutionColumn Interface => _unique_Interface;
        public bool IsInterface => Tag == 23;

        public static SolutionColumn PermissionSet => _unique_PermissionSet;
        public bool IsPermissionSet => Tag == 24;

        public static SolutionColumn PermissionSetExtension => _unique_PermissionSetExtension;
        public bool IsPermissionSetExtension => Tag == 25;

        public static SolutionColumn Entitlement => _unique_Entitlement;
        public bool IsEntitlement => Tag == 26;

        /// <summary>
        /// All Is... properties and the switches below branch on this tag.
        /// </summary>
        public int Tag => _tag;

        /// <summary>
        /// Gets the object type whose count this column holds, if any.
        /// </summary>
        public FSharpValueOption<ObjectType> TryObjectType => Tag switch
        {
            7 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Table),
            8 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.TableExtension),
            9 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Page),
            10 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PageExtension),
            11 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Report),
            12 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.ReportExtension),
            13 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Codeunit),
            14 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.XmlPort),
            15 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Query),
            16 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.ControlAddIn),
            17 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Enum),
            18 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.EnumExtension),
            19 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PageCustomization),
            20 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Profile),
            21 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.ProfileExtension),
            22 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.DotNet),
            23 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Interface),
            24 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PermissionSet),
            25 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PermissionSetExtension),
            26 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Entitlement),
            _ => FSharpValueOption<ObjectType>.ValueNone
        };

        /// <summary>
        /// Gets the header associated with this solution column.
        /// </summary>
        public string Header => Tag switch
        {
            1 => "Id",
            2 => "Publisher",
            3 => "Name",
            4 => "Version",
            5 => "Constraint",
            6 => "Σ",
            7 => "Tables",
            8 => "TableExtensions",
            9 => "Pages",
            10 => "PageExtensions",
            11 => "Reports",
            12 => "ReportExtensions",
            13 => "Codeunits",
            14 => "XmlPorts",
            15 => "Queries",
            16 => "ControlAddIns",
            17 => "Enums",
            18 => "EnumExtensions",
            19 => "PageCustomizations",
            20 => "Profiles",
            21 => "ProfileExtensions",
            22 => "DotNets",
            23 => "Interfaces",
            24 => "PermissionSets",
            25 => "PermissionSetExtensions",
            26 => "Entitlements",
            _ => "#"
        };

        /// <summary>
        /// A column in the solution-level metrics spreadsheet report for which
        /// the value is the number of objects of a particular type defined in the extension.
        /// </summary>
        /// <param name="objectType">The object type corresponding to the column.</param>
        public static SolutionColumn OfObjectType(ObjectType objectType)
        {
            // Each of the twenty object types maps to one column; any other ObjectType value
            // reaches the default arm.
            switch (objectType)
            {
                case ObjectType.Table:
                    return Table;
                case ObjectType.TableExtension:
                    return TableExtension;
                case ObjectType.Page:
                    return Page;
                case ObjectType.PageExtension:
                    return PageExtension;
                case ObjectType.Report:
                    return Report;
                case ObjectType.ReportExtension:
                    return ReportExtension;
                case ObjectType.Codeunit:
                    return Codeunit;
                case ObjectType.XmlPort:
                    return XmlPort;
                case ObjectType.Query:
                    return Query;
                case ObjectType.ControlAddIn:
                    return ControlAddIn;
                case ObjectType.Enum:
                    return Enum;
                case ObjectType.EnumExtension:
                    return EnumExtension;
                case ObjectType.PageCustomization:
                    return PageCustomization;
                case ObjectType.Profile:
                    return Profile;
                case ObjectType.ProfileExtension:
                    return ProfileExtension;
                case ObjectType.DotNet:
                    return DotNet;
                case ObjectType.Interface:
                    return Interface;
                case ObjectType.PermissionSet:
                    return PermissionSet;
                case ObjectType.PermissionSetExtension:
                    return PermissionSetExtension;
                case ObjectType.Entitlement:
                    return Entitlement;
                default:
                    // An ObjectType not listed above raises MatchFailureException instead of
                    // returning a column.
                    throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Reporting\\SolutionMetricsReport.fs", 141, 18);
            }
        }

        /// <summary>
        /// Gets the one-based column index of this column.
        /// </summary>
        public int Index => Tag + 1;

        /// <summary>
        /// Tag 26 is covered by the default arm, so it prints as "Entitlement".
        /// </summary>
        public override string ToString() =>
            Tag switch { 0 => "TopologicalSortOrder", 1 => "Id", 2 => "Publisher", 3 => "Name", 4 => "Version", 5 => "VersionConstraint", 6 => "ObjectSum", 7 => "Table", 8 => "TableExtension", 9 => "Page", 10 => "PageExtension", 11 => "Report", 12 => "ReportExtension", 13 => "Codeunit", 14 => "XmlPort", 15 => "Query", 16 => "ControlAddIn", 17 => "Enum", 18 => "EnumExtension", 19 => "PageCustomization", 20 => "Profile", 21 => "ProfileExtension", 22 => "DotNet", 23 => "Interface", 24 => "PermissionSet", 25 => "PermissionSetExtension", _ => "Entitlement" };

        /// <summary>
        /// The tag difference orders columns left to right; for example, Table (7) against Page (9)
        /// gives -2. Null sorts first.
        /// </summary>
        public int CompareTo(SolutionColumn obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj) => CompareTo((SolutionColumn)obj);

        /// <summary>
        /// The supplied comparer plays no part, because the order depends only on the tag.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((SolutionColumn)obj);

        /// <summary>
        /// The hash equals the tag, 0 through 26.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => _tag;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(SolutionColumn obj, IEqualityComparer comp) => obj != null && _tag == obj._tag;

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is SolutionColumn other && Equals(other, comp);

        public bool Equals(SolutionColumn obj) => obj != null && _tag == obj._tag;

        public override bool Equals(object obj) => obj is SolutionColumn other && Equals(other);
    }

    /// <summary>
    /// Represents a worksheet in the generated spreadsheet workbook.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    public sealed class Worksheet :
        IEquatable<Worksheet>,
        IStructuralEquatable,
        IComparable<Worksheet>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// Tags 0 to 2 give the sheets in the order WriteToSpreadsheet adds them.
        /// </summary>
        internal readonly int _tag;
        internal static readonly Worksheet _unique_Solution = new Worksheet(0);
        internal static readonly Worksheet _unique_Objects = new Worksheet(1);
        internal static readonly Worksheet _unique_Generator = new Worksheet(2);

        internal Worksheet(int tag)
        {
            _tag = tag;
        }

        public static Worksheet Solution => _unique_Solution;
        public bool IsSolution => Tag == 0;

        public static Worksheet Objects => _unique_Objects;
        public bool IsObjects => Tag == 1;

        public static Worksheet Generator => _unique_Generator;
        public bool IsGenerator => Tag == 2;

        /// <summary>
        /// ToString and the Is... properties branch on this tag.
        /// </summary>
        public int Tag => _tag;

        /// <summary>
        /// These names match the sheet names written to the workbook, for example "Solution" looked
        /// up in WriteToSpreadsheet and "Generator" added in WriteGeneratorWorksheet.
        /// </summary>
        public override string ToString() =>
            Tag switch { 0 => "Solution", 1 => "Objects", _ => "Generator" };

        /// <summary>
        /// The order follows the tag, so Solution sorts before Objects and Objects before
        /// Generator; null sorts first.
        /// </summary>
        public int CompareTo(Worksheet obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return _tag == obj._tag ? 0 : _tag - obj._tag;
        }

        public int CompareTo(object obj) => CompareTo((Worksheet)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((Worksheet)obj);

        /// <summary>
        /// The hash is the tag itself.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => _tag;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(Worksheet obj, IEqualityComparer comp) => obj != null && _tag == obj._tag;

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is Worksheet other && Equals(other, comp);

        public bool Equals(Worksheet obj) => obj != null && _tag == obj._tag;

        public override bool Equals(object obj) => obj is Worksheet other && Equals(other);
    }

    /// <summary>
    /// Represents solution-level metrics for an AL project.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SolutionMetrics :
        IEquatable<SolutionMetrics>,
        IStructuralEquatable,
        IComparable<SolutionMetrics>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// Path, timestamp and module list back the record properties, and both comparison and
        /// equality read them in that order.
        /// </summary>
        internal string solutionPath;
        internal DateTimeOffset generatedAt;
        internal FSharpList<ModuleMetrics> moduleList;

        /// <param name="path">The project path.</param>
        /// <param name="timestamp">The report generation timestamp.</param>
        /// <param name="modules">The metrics of the modules in the solution.</param>
        public SolutionMetrics(string path, DateTimeOffset timestamp, FSharpList<ModuleMetrics> modules)
        {
            solutionPath = path;
            generatedAt = timestamp;
            moduleList = modules;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Path => solutionPath;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTimeOffset Timestamp => generatedAt;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<ModuleMetrics> Modules => moduleList;

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SolutionMetrics, string>, Unit, string, string, SolutionMetrics>("%+A")).Invoke(this);

        /// <summary>
        /// The comparison takes the path ordinally first, then the timestamp, then the module
        /// lists. The lists are compared element by element with the ModuleMetrics ordering, and a
        /// shorter list that is a prefix of the other sorts first.
        /// </summary>
        public int CompareTo(SolutionMetrics obj)
        {
            if (obj == null)
            {
                return 1;
            }
            int num = string.CompareOrdinal(solutionPath, obj.solutionPath);
            if (num != 0)
            {
                return num;
            }
            // DateTimeOffset compares by instant, so two timestamps with different offsets but the
            // same UTC moment tie here.
            num = HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, generatedAt, obj.generatedAt);
            if (num != 0)
            {
                return num;
            }
            return moduleList.CompareTo((object)obj.moduleList, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj) => CompareTo((SolutionMetrics)obj);

        /// <summary>
        /// The supplied comparer is passed to the timestamp and the module list; the path stays
        /// ordinal.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SolutionMetrics other = (SolutionMetrics)obj;
            if (other == null)
            {
                return 1;
            }
            int num = string.CompareOrdinal(solutionPath, other.solutionPath);
            if (num != 0)
            {
                return num;
            }
            num = HashCompare.GenericComparisonWithComparerIntrinsic(comp, generatedAt, other.generatedAt);
            if (num != 0)
            {
                return num;
            }
            return moduleList.CompareTo((object)other.moduleList, comp);
        }

        /// <summary>
        /// The hash folds the module list, then the timestamp, then the path (reverse field order),
        /// with the same shift-and-add step as Options; a null path contributes 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = -1640531527 + (moduleList.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, generatedAt) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((solutionPath?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            return num;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(SolutionMetrics obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            // Each module in the list is compared with the given comparer, in order, and the lists
            // must have the same length to be equal.
            return string.Equals(solutionPath, obj.solutionPath)
                && HashCompare.GenericEqualityWithComparerIntrinsic(comp, generatedAt, obj.generatedAt)
                && moduleList.Equals((object)obj.moduleList, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is SolutionMetrics other && Equals(other, comp);

        public bool Equals(SolutionMetrics obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Equality here goes through F#'s default structural equality for the timestamp and
            // the module list.
            return string.Equals(solutionPath, obj.solutionPath)
                && HashCompare.GenericEqualityERIntrinsic(generatedAt, obj.generatedAt)
                && HashCompare.GenericEqualityERIntrinsic(moduleList, obj.moduleList);
        }

        public override bool Equals(object obj) => obj is SolutionMetrics other && Equals(other);
    }

    /// <summary>
    /// This continues ModuleMetrics.CompareTo after the id and publisher have tied. It compares
    /// name, version and constraint ordinally, then the integer topological order, then the
    /// object-count maps; the first non-zero result decides.
    /// </summary>
    internal static int CompareModulesOrdinal(SolutionMetricsReport.ModuleMetrics @this, SolutionMetricsReport.ModuleMetrics obj, Unit unitVar)
    {
        int num = string.CompareOrdinal(@this.moduleName, obj.moduleName);
        if (num != 0)
        {
            return num;
        }
        num = string.CompareOrdinal(@this.moduleVersion, obj.moduleVersion);
        if (num != 0)
        {
            return num;
        }
        num = string.CompareOrdinal(@this.constraintText, obj.constraintText);
        if (num != 0)
        {
            return num;
        }
        // The sort order compares numerically, so 2 comes before 10, unlike the version strings
        // above.
        num = @this.sortOrder.CompareTo(obj.sortOrder);
        if (num != 0)
        {
            return num;
        }
        // F# maps compare by their sorted key/value pairs, so the first differing type or count
        // decides.
        return HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.objectCounts, obj.objectCounts);
    }

    /// <summary>
    /// This matches CompareModulesOrdinal step for step, except that the final map comparison uses
    /// the caller's comparer.
    /// </summary>
    internal static int CompareModulesWithComparer(IComparer comp, SolutionMetricsReport.ModuleMetrics @this, SolutionMetricsReport.ModuleMetrics objTemp, Unit unitVar)
    {
        int num = string.CompareOrdinal(@this.moduleName, objTemp.moduleName);
        if (num != 0)
        {
            return num;
        }
        num = string.CompareOrdinal(@this.moduleVersion, objTemp.moduleVersion);
        if (num != 0)
        {
            return num;
        }
        num = string.CompareOrdinal(@this.constraintText, objTemp.constraintText);
        if (num != 0)
        {
            return num;
        }
        num = @this.sortOrder.CompareTo(objTemp.sortOrder);
        if (num != 0)
        {
            return num;
        }
        return HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.objectCounts, objTemp.objectCounts);
    }

    /// <summary>
    /// The module hash folds the fields in reverse declaration order, starting from the
    /// object-count map and ending with the id. The sort order enters as its own integer value, and
    /// null strings contribute 0, so the fields can be hashed without null checks.
    /// </summary>
    internal static int ComputeModuleHash(IEqualityComparer comp, SolutionMetricsReport.ModuleMetrics @this, Unit unitVar)
    {
        int num = 0;
        num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.objectCounts) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.sortOrder + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((@this.constraintText?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((@this.moduleVersion?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((@this.moduleName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((@this.publisherName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.moduleId2) + ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Adds a Generator sheet with two fixed text lines in rows 1 and 2. Row 3 is left blank,
    /// followed by label/value pairs in rows 4 and 5. Column A holds the labels and column B the
    /// values.
    /// </summary>
    internal static void WriteGeneratorWorksheet(XLWorkbook workbook, SolutionMetricsReport.SolutionMetrics solution, Unit unitVar0)
    {
        IXLWorksheet iXLWorksheet = workbook.AddWorksheet("Generator");
        IXLCell iXLCell = iXLWorksheet.Cell(1, 1).SetValue("Excel document was generated by Vallavan Prism® for AL.");
        iXLCell = iXLWorksheet.Cell(2, 1).SetValue("Visit https://www.product-info.example/ for more information.");
        iXLCell = iXLWorksheet.Cell(4, 1).SetValue("When");
        // Format "o" with the invariant culture writes the round-trip ISO 8601 form including the
        // offset, so the cell text does not depend on the machine's locale.
        iXLCell = iXLWorksheet.Cell(4, 2).SetValue(solution.Timestamp.ToString("o", CultureInfo.InvariantCulture));
        iXLCell = iXLWorksheet.Cell(5, 1).SetValue("Where");
        // The solution path is written as plain text in B5.
        iXLCell = iXLWorksheet.Cell(5, 2).SetValue(solution.Path);
    }

    /// <summary>
    /// This is a two-argument F# function that orders modules by descending topological sort order;
    /// Instance is the single shared copy.
    /// </summary>
    [Serializable]
    internal sealed class DescendingTopologicalOrder : OptimizedClosures.FSharpFunc<ModuleMetrics, ModuleMetrics, int>
    {
        internal static readonly DescendingTopologicalOrder Instance = new DescendingTopologicalOrder();

        internal DescendingTopologicalOrder()
        {
        }

        public override int Invoke(ModuleMetrics a, ModuleMetrics b)
        {
            // The operands are swapped to reverse the order; for example, with a at 1 and b at 3,
            // 3.CompareTo(1) is 1, so a is placed after b.
            return b.sortOrder.CompareTo(a.sortOrder);
        }
    }

    /// <summary>
    /// This projects a symbol handle to a tuple of its module's top-down topological order, its
    /// object type's sort rank and its name. Under F# structural comparison such a tuple orders by
    /// those items in turn.
    /// </summary>
    [Serializable]
    internal sealed class SymbolRowProjector : FSharpFunc<int, Tuple<int, int, string>>
    {
        public WorkspaceSymbolIndex symbols;

        internal SymbolRowProjector(WorkspaceSymbolIndex symbols)
        {
            this.symbols = symbols;
        }

        public override Tuple<int, int, string> Invoke(int s)
        {
            // The module id is looked up first because the topological order is defined per
            // module, not per symbol.
            Guid moduleId = symbols.ModuleId(s);
            return new Tuple<int, int, string>(
                symbols.TopologicalSortOrder(moduleId, TopologicalDirection.TopDown),
                ObjectTypeExtensions.GetSortOrder(symbols.Object(s).ObjectType),
                symbols.Name(s));
        }
    }

    /// <summary>
    /// This F# function selects a module definition's Guid; Instance is shared because it captures
    /// no state.
    /// </summary>
    [Serializable]
    internal sealed class ModuleIdSelector : FSharpFunc<ModuleDefinition, Guid>
    {
        internal static readonly ModuleIdSelector Instance = new ModuleIdSelector();

        internal ModuleIdSelector()
        {
        }

        public override Guid Invoke(ModuleDefinition module)
        {
            return module.Id;
        }
    }

    /// <summary>
    /// This predicate keeps only symbols whose owning module matches the captured module id,
    /// comparing the Guid values.
    /// </summary>
    [Serializable]
    internal sealed class SameModuleFilter : FSharpFunc<int, bool>
    {
        public WorkspaceSymbolIndex symbols;
        public Guid moduleId;

        internal SameModuleFilter(WorkspaceSymbolIndex symbols, Guid moduleId)
        {
            this.symbols = symbols;
            this.moduleId = moduleId;
        }

        /// <summary>
        /// The module id is looked up again in the index for each symbol tested.
        /// </summary>
        public override bool Invoke(int os)
        {
            return symbols.ModuleId(os).Equals(moduleId);
        }
    }

    /// <summary>
    /// This turns a (type, symbols) pair, the shape that F#'s Seq.groupBy yields, into a (type,
    /// count) pair.
    /// </summary>
    [Serializable]
    internal sealed class ObjectTypeCounter : FSharpFunc<Tuple<ObjectType, IEnumerable<int>>, Tuple<ObjectType, int>>
    {
        internal static readonly ObjectTypeCounter Instance = new ObjectTypeCounter();

        internal ObjectTypeCounter()
        {
        }

        public override Tuple<ObjectType, int> Invoke(Tuple<ObjectType, IEnumerable<int>> tupledArg)
        {
            // SeqModule.Length enumerates the whole group to count it, so a lazy sequence is
            // evaluated at this point.
            return new Tuple<ObjectType, int>(tupledArg.Item1, SeqModule.Length(tupledArg.Item2));
        }
    }

    /// <summary>
    /// This maps a symbol handle to the ObjectType of its object, as read from the captured index.
    /// </summary>
    [Serializable]
    internal sealed class ObjectTypeSelector : FSharpFunc<int, ObjectType>
    {
        public WorkspaceSymbolIndex symbols;

        internal ObjectTypeSelector(WorkspaceSymbolIndex symbols)
        {
            this.symbols = symbols;
        }

        public override ObjectType Invoke(int symbol)
        {
            return symbols.Object(symbol).ObjectType;
        }
    }
}
