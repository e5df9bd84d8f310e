/*
 * Builds an Excel workbook that reports procedural-flow results, using ClosedXML for the sheets
 * and FSharp.Core for options, printf formatting and structural comparison. WriteToSpreadsheet
 * runs the flows writer first and then WriteGeneratorSheet, and afterwards selects the "Flows"
 * sheet if one exists. Both writers read one Options value, which holds the output file name, the
 * FlowScenario, the FlowRow sequence and the symbol index used to resolve module ids. FlowRow
 * holds one row of six text-like columns and orders by publisher, then the fields compared in
 * CompareRowTail. DescribeGraphNode and AppendNodePath turn a node and its ancestors in a Forest
 * into one " ▸ "-joined path string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using ClosedXML.Excel;
using Microsoft.FSharp.Core;
using FSharpPrintf = Microsoft.FSharp.Core.PrintfModule;
using PrismPath = Vallavan.Syntax.AlPrismPath.PrismPath;

namespace IxdaRio.Reporting;

[RequireQualifiedAccess]
public static partial class FlowResultsExcelReport
{
    /// <summary>
    /// Continues FlowRow ordering once the publishers have compared equal (FlowRow.CompareTo checks
    /// publisher itself). Keys are taken in column order: module name, object type, object name,
    /// node path, notes. The first non-zero result decides and is returned unchanged. Two rows that
    /// match on all five give 0. The Unit argument carries no data, and callers pass null.
    /// </summary>
    internal static int CompareRowTail(IxdaRio.Reporting.FlowResultsExcelReport.FlowRow row, IxdaRio.Reporting.FlowResultsExcelReport.FlowRow obj, Unit unitVar)
    {
        // Ordinal comparison works on UTF-16 code units, so it is case-sensitive and culture-free.
        // For example, "Zeta" sorts before "alpha" because 'Z' is 90 and 'a' is 97. A null string
        // sorts before any non-null string.
        int moduleNameOrder = string.CompareOrdinal(row.moduleName, obj.moduleName);
        // Both non-zero branches return the same value. Any non-zero result ends the comparison
        // before later columns are looked at.
        if (moduleNameOrder < 0)
        {
            return moduleNameOrder;
        }
        if (moduleNameOrder > 0)
        {
            return moduleNameOrder;
        }
        // The object type is ordered by its own CompareTo, not by the text it prints. Rows in one
        // module therefore group by that type's natural order before object names are compared.
        int objectTypeOrder = row.objectType.CompareTo(obj.objectType);
        if (objectTypeOrder < 0)
        {
            return objectTypeOrder;
        }
        if (objectTypeOrder > 0)
        {
            return objectTypeOrder;
        }
        // Object names are compared only when module name and object type are both tied.
        int objectNameOrder = string.CompareOrdinal(row.objectName, obj.objectName);
        if (objectNameOrder < 0)
        {
            return objectNameOrder;
        }
        if (objectNameOrder > 0)
        {
            return objectNameOrder;
        }
        // Node paths are the " ▸ "-joined strings. Ordinal order on them sorts shared prefixes
        // together, so a path sorts right before any longer path it begins.
        int nodePathOrder = string.CompareOrdinal(row.nodePath, obj.nodePath);
        if (nodePathOrder < 0)
        {
            return nodePathOrder;
        }
        if (nodePathOrder > 0)
        {
            return nodePathOrder;
        }
        // Notes is the last tie-breaker. Its result is returned as is, so 0 here means all five
        // tail fields match.
        return string.CompareOrdinal(row.notes, obj.notes);
    }

    /// <summary>
    /// Uses the same key order and the same ordinal rules as CompareRowTail. FlowRow's
    /// IComparer-taking CompareTo calls this one, so both CompareTo overloads agree on every pair
    /// of rows. The comparer passed to that overload is not used in the comparison.
    /// </summary>
    internal static int CompareRowTailAlt(IxdaRio.Reporting.FlowResultsExcelReport.FlowRow row, IxdaRio.Reporting.FlowResultsExcelReport.FlowRow objTemp, Unit unitVar)
    {
        int moduleNameOrder = string.CompareOrdinal(row.moduleName, objTemp.moduleName);
        if (moduleNameOrder < 0)
        {
            return moduleNameOrder;
        }
        if (moduleNameOrder > 0)
        {
            return moduleNameOrder;
        }
        // The object type is compared with its own CompareTo, the same as in CompareRowTail.
        int objectTypeOrder = row.objectType.CompareTo(objTemp.objectType);
        if (objectTypeOrder < 0)
        {
            return objectTypeOrder;
        }
        if (objectTypeOrder > 0)
        {
            return objectTypeOrder;
        }
        int objectNameOrder = string.CompareOrdinal(row.objectName, objTemp.objectName);
        if (objectNameOrder < 0)
        {
            return objectNameOrder;
        }
        if (objectNameOrder > 0)
        {
            return objectNameOrder;
        }
        int nodePathOrder = string.CompareOrdinal(row.nodePath, objTemp.nodePath);
        if (nodePathOrder < 0)
        {
            return nodePathOrder;
        }
        if (nodePathOrder > 0)
        {
            return nodePathOrder;
        }
        // The notes result is returned unchanged, as in CompareRowTail.
        return string.CompareOrdinal(row.notes, objTemp.notes);
    }

    /// <summary>
    /// Folds the six FlowRow fields into one int, in reverse column order: notes, node path, object
    /// name, object type, module name, publisher. Each step computes hash = seed + (fieldHash +
    /// (hash &lt;&lt; 6) + (hash &gt;&gt; 2)). A null string adds 0. It uses the same fields as
    /// FlowRow.Equals, so rows that are equal get equal hashes. string.GetHashCode is randomized
    /// per process on modern .NET, so the result must not be stored or compared across runs.
    /// </summary>
    internal static int ComputeRowHashCode(IxdaRio.Reporting.FlowResultsExcelReport.FlowRow row, Unit unitVar)
    {
        int hash = 0;
        // A fixed constant added at every step. Trace: with hash 0 and null notes, the first step
        // gives seed + (0 + 0 + 0) = seed. The sum then carries into the next field's step.
        // Integer overflow wraps silently in the default unchecked context.
        int seed = -1640531527;
        string text = row.notes;
        int textHash;
        if (text == null)
        {
            textHash = 0;
        }
        else
        {
            textHash = text.GetHashCode();
        }
        // hash is still 0 here, so the shift terms add nothing. This step is just seed plus the
        // notes hash.
        hash = seed + (textHash + ((hash << 6) + (hash >> 2)));
        text = row.nodePath;
        if (text == null)
        {
            textHash = 0;
        }
        else
        {
            textHash = text.GetHashCode();
        }
        hash = seed + (textHash + ((hash << 6) + (hash >> 2)));
        text = row.objectName;
        if (text == null)
        {
            textHash = 0;
        }
        else
        {
            textHash = text.GetHashCode();
        }
        hash = seed + (textHash + ((hash << 6) + (hash >> 2)));
        // The object type goes in as its integer value. Being a value it needs no null check, and
        // a type whose underlying value is 0 adds nothing beyond the seed and shifts.
        hash = seed + ((int)row.objectType + ((hash << 6) + (hash >> 2)));
        text = row.moduleName;
        if (text == null)
        {
            textHash = 0;
        }
        else
        {
            textHash = text.GetHashCode();
        }
        hash = seed + (textHash + ((hash << 6) + (hash >> 2)));
        text = row.modulePublisher;
        if (text == null)
        {
            textHash = 0;
        }
        else
        {
            textHash = text.GetHashCode();
        }
        // The publisher step is the last one, and its value is returned directly without storing
        // it back into hash.
        return seed + (textHash + ((hash << 6) + (hash >> 2)));
    }

    /// <summary>
    /// Turns one graph node into display text for a path segment. For an Object node it gives the
    /// type followed by the name. For a Module node it gives publisher, '›', name and the id in
    /// parentheses when the symbol index knows the module, and the bare id otherwise. For a Syntax
    /// node it gives the label, followed by the name when there is one. Any node that is neither
    /// Object nor Syntax is cast to GraphNode.Module, and that cast throws InvalidCastException for
    /// any other type.
    /// </summary>
    internal static string DescribeGraphNode(IxdaRio.Reporting.FlowResultsExcelReport.Options options, GraphNode step)
    {
        if (step is GraphNode.Object objectNode)
        {
            ObjectType objectType = objectNode.objectType;
            string objectName = objectNode.name;
            // F# printf with "%P()" slots filled in order from the object array. Here the slots
            // are the object type, then the name, separated by one space.
            return FSharpPrintf.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<ObjectType, string>>("%P() %P()", new object[] { objectType, objectName }, null));
        }
        if (!(step is GraphNode.Syntax))
        {
            GraphNode.Module moduleNode = (GraphNode.Module)step;
            Guid moduleId = moduleNode.moduleId;
            // An F# option None is represented as null, so a null here means the id is not in
            // options.symbols.
            FSharpOption<ModuleDefinition> moduleOption = options.symbols.TryGetModule(moduleId);
            if (moduleOption == null)
            {
                // Falls back to the module's Guid alone, so the segment is still unique even
                // without a name.
                return FSharpPrintf.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Guid>("%P()", new object[] { moduleId }, null));
            }
            ModuleDefinition definition = moduleOption.Value;
            // Four slots are filled in order: publisher, the '›' separator, the module name, and
            // the Guid in parentheses. Keeping the Guid lets two modules with the same publisher
            // and name be told apart.
            return FSharpPrintf.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, char, string, Guid>>("%P() %P() %P() (%P())", new object[] { definition.Publisher, '›', definition.Name, moduleId }, null));
        }
        GraphNode.Syntax syntax = (GraphNode.Syntax)step;
        FSharpValueOption<string> nodeName = syntax.name;
        NodeLabel label = syntax.label;
        // The name is a value option, and IsNone means the syntax node has no name. Only the label
        // is printed in that case.
        if (nodeName.IsNone)
        {
            return FSharpPrintf.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, NodeLabel>("%P()", new object[] { label }, null));
        }
        string item = nodeName.Item;
        // The label and the name are separated by one space, matching the Object case's layout.
        return FSharpPrintf.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<NodeLabel, string>>("%P() %P()", new object[] { label, item }, null));
    }

    /// <summary>
    /// Writes the full ancestor chain of step into sb, root first. It recurses to the parent before
    /// appending step's own text, so the deepest call writes the root. Trace for root module M,
    /// child object O and grandchild syntax S: the call for S recurses to O, then to M. M is
    /// appended with no separator, then " ▸ O", then " ▸ S". Recursion depth equals the node's
    /// depth in the forest.
    /// </summary>
    internal static void AppendNodePath(IxdaRio.Reporting.FlowResultsExcelReport.Options options, StringBuilder sb, Forest<long, GraphNode> source, GraphNode step)
    {
        // A missing parent means step is a root of the forest, and the recursion stops here.
        FSharpValueOption<GraphNode> parent = Forest.tryFindParent(step, source);
        if (parent.IsSome)
        {
            GraphNode item = parent.Item;
            FlowResultsExcelReport.AppendNodePath(options, sb, source, item);
        }
        // Describing happens after the recursion returns, which puts ancestors to the left of this
        // node.
        string text = FlowResultsExcelReport.DescribeGraphNode(options, step);
        // The separator is added only when sb already has text. A builder passed in empty
        // therefore gets no leading " ▸ ", while a non-empty one gets a separator before the root
        // segment.
        if (sb.Length > 0)
        {
            StringBuilderOperators.op_AdditionAssignment(sb, " ▸ ");
        }
        StringBuilderOperators.op_AdditionAssignment(sb, text);
    }

    /// <summary>
    /// Adds a sheet named "Generator" with a fixed layout: column 1 holds labels and column 2 holds
    /// values. Rows 1–2 hold the banner text, row 4 holds When, row 5 holds Where, and rows 7–9
    /// hold the scenario block. Row 3 and row 6 stay empty as spacers. Any extra rows a scenario
    /// writer adds should keep to these two columns so the width adjustment at the end covers them.
    /// </summary>
    internal static void WriteGeneratorSheet(XLWorkbook workbook, IxdaRio.Reporting.FlowResultsExcelReport.Options options, IxdaRio.Reporting.FlowResultsExcelReport.Generator generator, Unit unitVar0)
    {
        IXLWorksheet worksheet = workbook.AddWorksheet("Generator");
        _ = worksheet.Cell(1, 1).SetValue("Excel document was generated by Vallavan Prism® for AL.");
        _ = worksheet.Cell(2, 1).SetValue("Visit https://www.vendor.example/ for more information.");
        _ = worksheet.Cell(4, 1).SetValue("When");
        // The "o" round-trip format with the invariant culture gives text that includes fractional
        // seconds and the UTC offset. It does not change with the machine's regional settings and
        // can be parsed back exactly. It is written as text, not as an Excel date value.
        string when = generator.when.ToString("o", CultureInfo.InvariantCulture);
        _ = worksheet.Cell(4, 2).SetValue(when);
        _ = worksheet.Cell(5, 1).SetValue("Where");
        string where = generator.where;
        _ = worksheet.Cell(5, 2).SetValue(where);
        // The scenario decides what goes in rows 7–9. Branches test the runtime subclass, not the
        // Tag property.
        FlowResultsExcelReport.FlowScenario scenario = options.flowScenario;
        // The outbound, inbound and ReachableCommitting branches each write three label/value rows
        // from one PrismPath: its canonical URI string and its pretty-printed form. Inbound labels
        // the path as the target, and the other two label it as the source.
        if (scenario is FlowResultsExcelReport.FlowScenario.OutboundFlows outboundFlows)
        {
            PrismPath source = outboundFlows._source;
            _ = worksheet.Cell(7, 1).SetValue("Scenario");
            _ = worksheet.Cell(7, 2).SetValue("Outbound procedural flow");
            _ = worksheet.Cell(8, 1).SetValue("Source Prism Path");
            _ = worksheet.Cell(8, 2).SetValue(source.CanonicalUriString);
            _ = worksheet.Cell(9, 1).SetValue("Source Descriptor");
            _ = worksheet.Cell(9, 2).SetValue(source.PrettyPrinted());
        }
        else if (scenario is FlowResultsExcelReport.FlowScenario.InboundFlows inboundFlows)
        {
            PrismPath target = inboundFlows._target;
            _ = worksheet.Cell(7, 1).SetValue("Scenario");
            _ = worksheet.Cell(7, 2).SetValue("Inbound procedural flow");
            _ = worksheet.Cell(8, 1).SetValue("Target Prism Path");
            _ = worksheet.Cell(8, 2).SetValue(target.CanonicalUriString);
            _ = worksheet.Cell(9, 1).SetValue("Target Descriptor");
            _ = worksheet.Cell(9, 2).SetValue(target.PrettyPrinted());
        }
        else if (scenario is FlowResultsExcelReport.FlowScenario.ShortestPath)
        {
            // ShortestPath carries two NodeDescriptors, not one PrismPath, so its rows are written
            // by a separate method. The method gets the worksheet and the whole scenario, and null
            // as its Unit argument.
            FlowResultsExcelReport.WriteShortestPathScenario(options, worksheet, scenario, null);
        }
        else if (scenario is FlowResultsExcelReport.FlowScenario.ReachableCommitting reachableCommitting)
        {
            PrismPath source = reachableCommitting._source;
            _ = worksheet.Cell(7, 1).SetValue("Scenario");
            _ = worksheet.Cell(7, 2).SetValue("Reacable committing");
            _ = worksheet.Cell(8, 1).SetValue("Source Prism Path");
            _ = worksheet.Cell(8, 2).SetValue(source.CanonicalUriString);
            _ = worksheet.Cell(9, 1).SetValue("Source Descriptor");
            _ = worksheet.Cell(9, 2).SetValue(source.PrettyPrinted());
        }
        else
        {
            // Of the five FlowScenario cases defined below, ReachableRimding is the one not
            // matched above, so it arrives here. Its table number and descriptor dictionary need a
            // separate writer.
            FlowResultsExcelReport.WriteReachableRimdingScenario(options, worksheet, scenario, null);
        }
        // Runs after every cell is written, so both column widths fit the longest label and value.
        // Moving this call earlier would size the columns to partial content.
        _ = worksheet.Columns(1, 2).AdjustToContents();
    }

    /// <summary>
    /// Entry point that fills a workbook the caller already owns. Nothing is saved here, and
    /// options.fileName is not read in this method. Calling the flows writer first places any sheet
    /// it adds ahead of Generator in tab order.
    /// </summary>
    internal static void WriteToSpreadsheet(XLWorkbook workbook, IxdaRio.Reporting.FlowResultsExcelReport.Options options, IxdaRio.Reporting.FlowResultsExcelReport.Generator generator)
    {
        FlowResultsExcelReport.WriteFlowsSheet(workbook, options, null);
        FlowResultsExcelReport.WriteGeneratorSheet(workbook, options, generator, null);
        // TryGetWorksheet avoids an exception when no "Flows" sheet exists. Selecting it makes
        // that tab the active one when the file is opened. The name must match the literal used
        // when that sheet is created.
        if (workbook.TryGetWorksheet("Flows", out IXLWorksheet flowsSheet))
        {
            flowsSheet.Select();
        }
    }

    /// <summary>
    /// Names the six report columns as shared singleton cases with tags 0 to 5, in the same order
    /// as FlowRow's fields. Header gives a column's title text, and Index gives its 1-based
    /// spreadsheet column. Equality, ordering and hashing depend only on the tag.
    /// </summary>
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    public sealed class FlowColumn : IEquatable<IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn>, global::System.Collections.IStructuralEquatable, IComparable<IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn>, IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case number from 0 to 5. Comparison, hashing, Header and Index all read this value
        /// alone.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// One shared instance per case, which the static properties return. Two references to the
        /// same case are therefore usually the same object, but Equals compares tags, so it does
        /// not depend on that.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn _unique_ModulePublisher = new IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn _unique_ModuleName = new IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn _unique_ObjectType = new IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn(2);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn _unique_ObjectName = new IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn(3);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn _unique_NodePath = new IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn(4);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn _unique_Notes = new IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn(5);

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn))]
        [DebuggerNonUserCode]
        internal FlowColumn(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn ModulePublisher
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get
            {
                return FlowResultsExcelReport.FlowColumn._unique_ModulePublisher;
            }
        }

        /// <summary>
        /// Each Is property checks the tag against its case number. ModulePublisher is 0, and the
        /// others follow in declaration order up to Notes at 5.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsModulePublisher
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn ModuleName
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            get
            {
                return FlowResultsExcelReport.FlowColumn._unique_ModuleName;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsModuleName
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn ObjectType
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            get
            {
                return FlowResultsExcelReport.FlowColumn._unique_ObjectType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsObjectType
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn ObjectName
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            get
            {
                return FlowResultsExcelReport.FlowColumn._unique_ObjectName;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsObjectName
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn NodePath
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            [DebuggerNonUserCode]
            get
            {
                return FlowResultsExcelReport.FlowColumn._unique_NodePath;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsNodePath
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn Notes
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            [DebuggerNonUserCode]
            get
            {
                return FlowResultsExcelReport.FlowColumn._unique_Notes;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsNotes
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 5;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // "%+0.8A" is F# structured formatting, and this result is what the debugger shows for
            // a case.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // "%+A" prints the case in F# structured form, which gives the case name such as
            // NodePath.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn, string>, global::Microsoft.FSharp.Core.Unit, string, string, IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders cases by declaration order through their tags. Null sorts before any case.
        /// Example: NodePath (4) compared with ModuleName (1) gives 4 − 1 = 3, which is positive.
        /// Tags stay within 0 to 5, so the subtraction cannot overflow.
        /// </summary>
        public int CompareTo(IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int otherTag = obj._tag;
                    if (tag == otherTag)
                    {
                        return 0;
                    }
                    return tag - otherTag;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object of another type. A null argument
            // passes through and compares as 1.
            return CompareTo((IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The IComparer argument is not consulted, so this overload orders exactly like the
            // typed CompareTo.
            IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn other = (IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn)obj;
            if (this != null)
            {
                if (other != null)
                {
                    int tag = _tag;
                    int otherTag = other._tag;
                    if (tag == otherTag)
                    {
                        return 0;
                    }
                    return tag - otherTag;
                }
                return 1;
            }
            if (other != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash is the tag itself, 0 to 5. ModulePublisher (0) hashes the same as a null
        /// reference.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return _tag;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int otherTag = obj._tag;
                    return tag == otherTag;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// A null argument or an object of another type makes the as-cast yield null, and the
        /// method then returns false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn b = this;
            IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn a = obj as IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn;
            if (a != null)
            {
                return b.Equals(a, comp);
            }
            return false;
        }

        /// <summary>
        /// Column title for the header row. The default branch serves tag 0, ModulePublisher, so
        /// adding a case without its own branch would silently give it the "Module Publisher"
        /// title.
        /// </summary>
        public string Header
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                        return "Module Name";
                    case 2:
                        return "Object Type";
                    case 3:
                        return "Object Name";
                    case 4:
                        return "Node Path";
                    case 5:
                        return "Notes";
                    default:
                        return "Module Publisher";
                }
            }
        }

        /// <summary>
        /// 1-based column number as used by ClosedXML cell addressing, which works out to Tag + 1.
        /// Example: Notes has tag 5 and maps to 6, which is column F. The default branch serves tag
        /// 0 and gives column 1, so a new case needs its own branch here as well.
        /// </summary>
        public int Index
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                        return 2;
                    case 2:
                        return 3;
                    case 3:
                        return 4;
                    case 4:
                        return 5;
                    case 5:
                        return 6;
                    default:
                        return 1;
                }
            }
        }

        /// <summary>
        /// Equality by tag only. Two references to the same case are equal, and null equals only
        /// null.
        /// </summary>
        public bool Equals(IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int otherTag = obj._tag;
                    return tag == otherTag;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn other = obj as IxdaRio.Reporting.FlowResultsExcelReport.FlowColumn;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// Two cases, Flows (0) and Generator (1), for the workbook's sheets. The writers in this file
    /// name sheets with string literals, not with this type, so renaming a case does not rename a
    /// sheet.
    /// </summary>
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    public sealed class Worksheet : IEquatable<IxdaRio.Reporting.FlowResultsExcelReport.Worksheet>, global::System.Collections.IStructuralEquatable, IComparable<IxdaRio.Reporting.FlowResultsExcelReport.Worksheet>, IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case number, 0 for Flows and 1 for Generator. Comparison and hashing read this value
        /// alone.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared instances returned by the Flows and Generator properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IxdaRio.Reporting.FlowResultsExcelReport.Worksheet _unique_Flows = new IxdaRio.Reporting.FlowResultsExcelReport.Worksheet(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IxdaRio.Reporting.FlowResultsExcelReport.Worksheet _unique_Generator = new IxdaRio.Reporting.FlowResultsExcelReport.Worksheet(1);

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.Worksheet))]
        [DebuggerNonUserCode]
        internal Worksheet(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.Worksheet Flows
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get
            {
                return FlowResultsExcelReport.Worksheet._unique_Flows;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsFlows
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.Worksheet Generator
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            get
            {
                return FlowResultsExcelReport.Worksheet._unique_Generator;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsGenerator
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.FlowResultsExcelReport.Worksheet, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.FlowResultsExcelReport.Worksheet, string>, global::Microsoft.FSharp.Core.Unit, string, string, IxdaRio.Reporting.FlowResultsExcelReport.Worksheet>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Flows sorts before Generator, because the result is the difference of the tags (0 − 1 =
        /// −1). Null sorts before either case.
        /// </summary>
        public int CompareTo(IxdaRio.Reporting.FlowResultsExcelReport.Worksheet obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int otherTag = obj._tag;
                    if (tag == otherTag)
                    {
                        return 0;
                    }
                    return tag - otherTag;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // Throws InvalidCastException for a non-null object of another type.
            return CompareTo((IxdaRio.Reporting.FlowResultsExcelReport.Worksheet)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.Worksheet other = (IxdaRio.Reporting.FlowResultsExcelReport.Worksheet)obj;
            if (this != null)
            {
                if (other != null)
                {
                    int tag = _tag;
                    int otherTag = other._tag;
                    if (tag == otherTag)
                    {
                        return 0;
                    }
                    return tag - otherTag;
                }
                return 1;
            }
            if (other != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash is the tag, so Flows hashes to 0, the same as a null reference.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return _tag;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(IxdaRio.Reporting.FlowResultsExcelReport.Worksheet obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int otherTag = obj._tag;
                    return tag == otherTag;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Returns false for null or for an object that is not a Worksheet.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.Worksheet b = this;
            IxdaRio.Reporting.FlowResultsExcelReport.Worksheet a = obj as IxdaRio.Reporting.FlowResultsExcelReport.Worksheet;
            if (a != null)
            {
                return b.Equals(a, comp);
            }
            return false;
        }

        /// <summary>
        /// Compares tags, so any two Flows values are equal.
        /// </summary>
        public bool Equals(IxdaRio.Reporting.FlowResultsExcelReport.Worksheet obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int otherTag = obj._tag;
                    return tag == otherTag;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.Worksheet other = obj as IxdaRio.Reporting.FlowResultsExcelReport.Worksheet;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// One report row: publisher, module name, object type, object name, node path and notes, in
    /// column order. Fields are fixed at construction and exposed read-only. Equality is ordinal
    /// string equality on all six fields. Ordering is by publisher, then by the fields compared in
    /// CompareRowTail. The hash mixes the same six fields, so equal rows hash alike and can be used
    /// as set or dictionary keys.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class FlowRow : IEquatable<IxdaRio.Reporting.FlowResultsExcelReport.FlowRow>, global::System.Collections.IStructuralEquatable, IComparable<IxdaRio.Reporting.FlowResultsExcelReport.FlowRow>, IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// May be null. Ordinal comparison sorts a null publisher first, and the hash treats it as
        /// 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string modulePublisher;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string ModulePublisher
        {
            [DebuggerNonUserCode]
            get
            {
                return modulePublisher;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string moduleName;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ModuleName
        {
            [DebuggerNonUserCode]
            get
            {
                return moduleName;
            }
        }

        /// <summary>
        /// A value type with no null state. It is compared with == for equality and with its
        /// CompareTo for ordering.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ObjectType objectType;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ObjectType ObjectType
        {
            [DebuggerNonUserCode]
            get
            {
                return objectType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string objectName;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string ObjectName
        {
            [DebuggerNonUserCode]
            get
            {
                return objectName;
            }
        }

        /// <summary>
        /// Expected to hold a " ▸ "-joined ancestor path like the one AppendNodePath builds. It is
        /// stored as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string nodePath;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string NodePath
        {
            [DebuggerNonUserCode]
            get
            {
                return nodePath;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string notes;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Notes
        {
            [DebuggerNonUserCode]
            get
            {
                return notes;
            }
        }

        /// <summary>
        /// Stores each argument as given, without null checks or trimming.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowRow))]
        public FlowRow(string modulePublisher, string moduleName, ObjectType objectType, string objectName, string nodePath, string notes)
        {
            this.modulePublisher = modulePublisher;
            this.moduleName = moduleName;
            this.objectType = objectType;
            this.objectName = objectName;
            this.nodePath = nodePath;
            this.notes = notes;
        }

        public override string ToString()
        {
            // F# structured "%+A" output that lists every field with its name.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.FlowResultsExcelReport.FlowRow, string>, global::Microsoft.FSharp.Core.Unit, string, string, IxdaRio.Reporting.FlowResultsExcelReport.FlowRow>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Publisher is the first sort key. Example: publishers "A" and "B" give a negative result
        /// here, and later columns are never looked at. Equal publishers pass the rest of the
        /// comparison to CompareRowTail. A null row sorts before any row.
        /// </summary>
        public int CompareTo(IxdaRio.Reporting.FlowResultsExcelReport.FlowRow obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int publisherOrder = string.CompareOrdinal(modulePublisher, obj.modulePublisher);
                    if (publisherOrder < 0)
                    {
                        return publisherOrder;
                    }
                    if (publisherOrder > 0)
                    {
                        return publisherOrder;
                    }
                    return FlowResultsExcelReport.CompareRowTail(this, obj, null);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // Throws InvalidCastException for a non-null argument that is not a FlowRow.
            return CompareTo((IxdaRio.Reporting.FlowResultsExcelReport.FlowRow)obj);
        }

        /// <summary>
        /// Orders like the typed overload. The IComparer is not passed on, and the tail comparison
        /// goes through CompareRowTailAlt.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.FlowRow a = (IxdaRio.Reporting.FlowResultsExcelReport.FlowRow)obj;
            if (this != null)
            {
                if (a != null)
                {
                    int publisherOrder = string.CompareOrdinal(modulePublisher, a.modulePublisher);
                    if (publisherOrder < 0)
                    {
                        return publisherOrder;
                    }
                    if (publisherOrder > 0)
                    {
                        return publisherOrder;
                    }
                    return FlowResultsExcelReport.CompareRowTailAlt(this, a, null);
                }
                return 1;
            }
            if (a != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Delegates to ComputeRowHashCode. The equality comparer argument is not used, so every
        /// overload hashes the same way.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return FlowResultsExcelReport.ComputeRowHashCode(this, null);
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks fields in column order and returns false at the first mismatch. Static
        /// string.Equals compares ordinally and treats two nulls as equal, so rows with null notes
        /// on both sides still match. The comparer argument is not used, and the result matches the
        /// one-argument Equals.
        /// </summary>
        public bool Equals(IxdaRio.Reporting.FlowResultsExcelReport.FlowRow obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(modulePublisher, obj.modulePublisher))
                    {
                        if (string.Equals(moduleName, obj.moduleName))
                        {
                            if (objectType == obj.objectType)
                            {
                                if (string.Equals(objectName, obj.objectName))
                                {
                                    if (string.Equals(nodePath, obj.nodePath))
                                    {
                                        return string.Equals(notes, obj.notes);
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.FlowRow b = this;
            // A null argument or an object of another type gives false.
            IxdaRio.Reporting.FlowResultsExcelReport.FlowRow a = obj as IxdaRio.Reporting.FlowResultsExcelReport.FlowRow;
            if (a != null)
            {
                return b.Equals(a, comp);
            }
            return false;
        }

        /// <summary>
        /// Same field-by-field check as the comparer overload above. Both must stay in step with
        /// ComputeRowHashCode's field list so that equal rows hash alike.
        /// </summary>
        public bool Equals(IxdaRio.Reporting.FlowResultsExcelReport.FlowRow obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(modulePublisher, obj.modulePublisher))
                    {
                        if (string.Equals(moduleName, obj.moduleName))
                        {
                            if (objectType == obj.objectType)
                            {
                                if (string.Equals(objectName, obj.objectName))
                                {
                                    if (string.Equals(nodePath, obj.nodePath))
                                    {
                                        return string.Equals(notes, obj.notes);
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.FlowRow other = obj as IxdaRio.Reporting.FlowResultsExcelReport.FlowRow;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// Run metadata printed on the Generator sheet: the time of the run and a free-text location.
    /// It orders and compares by time first, then by location ordinally.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class Generator : IEquatable<IxdaRio.Reporting.FlowResultsExcelReport.Generator>, global::System.Collections.IStructuralEquatable, IComparable<IxdaRio.Reporting.FlowResultsExcelReport.Generator>, IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The offset is kept with the value, and the "o" format used on the Generator sheet prints
        /// it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTimeOffset when;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset When
        {
            [DebuggerNonUserCode]
            get
            {
                return when;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string where;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Where
        {
            [DebuggerNonUserCode]
            get
            {
                return where;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.Generator))]
        public Generator(DateTimeOffset when, string where)
        {
            this.when = when;
            this.where = where;
        }

        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.FlowResultsExcelReport.Generator, string>, global::Microsoft.FSharp.Core.Unit, string, string, IxdaRio.Reporting.FlowResultsExcelReport.Generator>("%+A")).Invoke(this);
        }

        public int CompareTo(IxdaRio.Reporting.FlowResultsExcelReport.Generator obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // F# generic comparison on DateTimeOffset uses its own CompareTo, which
                    // compares UTC instants. Two values at the same instant but with different
                    // offsets therefore tie, and where decides.
                    int whenOrder = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, when, obj.when);
                    if (whenOrder < 0)
                    {
                        return whenOrder;
                    }
                    if (whenOrder > 0)
                    {
                        return whenOrder;
                    }
                    // Ordinal tie-breaker. A null location sorts before any non-null one.
                    return string.CompareOrdinal(where, obj.where);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((IxdaRio.Reporting.FlowResultsExcelReport.Generator)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.Generator a = (IxdaRio.Reporting.FlowResultsExcelReport.Generator)obj;
            if (this != null)
            {
                if (a != null)
                {
                    // Uses the passed comparer for the time field, but where is still compared
                    // ordinally.
                    int whenOrder = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, when, a.when);
                    if (whenOrder < 0)
                    {
                        return whenOrder;
                    }
                    if (whenOrder > 0)
                    {
                        return whenOrder;
                    }
                    return string.CompareOrdinal(where, a.where);
                }
                return 1;
            }
            if (a != null)
            {
                return -1;
            }
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Hashes where first and then when, using the same mixing step as ComputeRowHashCode.
            if (this == null)
            {
                return 0;
            }
            int hash = 0;
            int seed = -1640531527;
            string text = where;
            int textHash;
            if (text == null)
            {
                textHash = 0;
            }
            else
            {
                textHash = text.GetHashCode();
            }
            hash = seed + (textHash + ((hash << 6) + (hash >> 2)));
            // The literal is the same constant held in seed. when is hashed through the passed
            // comparer.
            return -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, when) + ((hash << 6) + (hash >> 2)));
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(IxdaRio.Reporting.FlowResultsExcelReport.Generator obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // DateTimeOffset equality compares the UTC instant, so different offsets for
                    // the same moment count as equal. This matches the ordering above.
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, when, obj.when))
                    {
                        return string.Equals(where, obj.where);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.Generator b = this;
            IxdaRio.Reporting.FlowResultsExcelReport.Generator a = obj as IxdaRio.Reporting.FlowResultsExcelReport.Generator;
            if (a != null)
            {
                return b.Equals(a, comp);
            }
            return false;
        }

        public bool Equals(IxdaRio.Reporting.FlowResultsExcelReport.Generator obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Uses the same instant-based DateTimeOffset equality as the comparer
                    // overload.
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(when, obj.when))
                    {
                        return string.Equals(where, obj.where);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            IxdaRio.Reporting.FlowResultsExcelReport.Generator other = obj as IxdaRio.Reporting.FlowResultsExcelReport.Generator;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// Says which analysis produced the rows, and decides what WriteGeneratorSheet writes in rows
    /// 7–9. There are five cases with tags 0 to 4, and each tag is fixed by its subclass
    /// constructor. The NoEquality and NoComparison attributes mean no structural equality is
    /// defined here, so two scenarios with the same paths are different objects under Equals.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [NoEquality]
    [NoComparison]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class FlowScenario
    {
        /// <summary>
        /// Case number from 0 to 4, which the subclass constructors pass to the base constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
        [DebuggerNonUserCode]
        internal FlowScenario(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Each New method builds the matching subclass. Together with the internal constructors,
        /// these factories are how code outside this assembly creates scenarios.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario NewOutboundFlows(PrismPath _source)
        {
            return new IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.OutboundFlows(_source);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOutboundFlows
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario NewInboundFlows(PrismPath _target)
        {
            return new IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.InboundFlows(_target);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsInboundFlows
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario NewShortestPath(IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor _source, IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor _target)
        {
            return new IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ShortestPath(_source, _target);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsShortestPath
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario NewReachableCommitting(PrismPath _source)
        {
            return new IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ReachableCommitting(_source);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsReachableCommitting
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Carries a source path, an integer table number and a dictionary keyed by long, the same
        /// key type as the Forest node ids. The dictionary reference is stored as passed.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        [DebuggerNonUserCode]
        public static IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario NewReachableRimding(PrismPath _source, int _table, IReadOnlyDictionary<long, object> _descriptors)
        {
            return new IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ReachableRimding(_source, _table, _descriptors);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsReachableRimding
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario, string>, global::Microsoft.FSharp.Core.Unit, string, string, IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Tag 0 case, holding the path that outbound flows start from.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.OutboundFlowsDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OutboundFlows : IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PrismPath _source;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
            [DebuggerNonUserCode]
            internal OutboundFlows(PrismPath _source)
                : base(0)
            {
                this._source = _source;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public PrismPath source
            {
                [DebuggerNonUserCode]
                get
                {
                    return _source;
                }
            }
        }

        /// <summary>
        /// Tag 1 case, holding the path that inbound flows lead to.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.InboundFlowsDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class InboundFlows : IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PrismPath _target;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
            [DebuggerNonUserCode]
            internal InboundFlows(PrismPath _target)
                : base(1)
            {
                this._target = _target;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public PrismPath target
            {
                [DebuggerNonUserCode]
                get
                {
                    return _target;
                }
            }
        }

        /// <summary>
        /// Tag 2 case, holding two NodeDescriptors, each of which may carry a Forest context and a
        /// PrismPath. Its Generator rows come from WriteShortestPathScenario.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ShortestPathDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ShortestPath : IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor _source;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor _target;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
            [DebuggerNonUserCode]
            internal ShortestPath(IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor _source, IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor _target)
                : base(2)
            {
                this._source = _source;
                this._target = _target;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor source
            {
                [DebuggerNonUserCode]
                get
                {
                    return _source;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            public IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor target
            {
                [DebuggerNonUserCode]
                get
                {
                    return _target;
                }
            }
        }

        /// <summary>
        /// Tag 3 case, holding one source path. The Generator sheet shows it with the source
        /// labels.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ReachableCommittingDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ReachableCommitting : IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PrismPath _source;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
            [DebuggerNonUserCode]
            internal ReachableCommitting(PrismPath _source)
                : base(3)
            {
                this._source = _source;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public PrismPath source
            {
                [DebuggerNonUserCode]
                get
                {
                    return _source;
                }
            }
        }

        /// <summary>
        /// Tag 4 case. It is the one WriteGeneratorSheet reaches in its final else branch.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ReachableRimdingDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ReachableRimding : IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PrismPath _source;

            /// <summary>
            /// A plain int whose meaning is interpreted by the scenario writer.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _table;

            /// <summary>
            /// Values are typed as object, so whoever reads them must test or cast each entry.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IReadOnlyDictionary<long, object> _descriptors;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
            [DebuggerNonUserCode]
            internal ReachableRimding(PrismPath _source, int _table, IReadOnlyDictionary<long, object> _descriptors)
                : base(4)
            {
                this._source = _source;
                this._table = _table;
                this._descriptors = _descriptors;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public PrismPath source
            {
                [DebuggerNonUserCode]
                get
                {
                    return _source;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
            [DebuggerNonUserCode]
            public int table
            {
                [DebuggerNonUserCode]
                get
                {
                    return _table;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
            [DebuggerNonUserCode]
            public IReadOnlyDictionary<long, object> descriptors
            {
                [DebuggerNonUserCode]
                get
                {
                    return _descriptors;
                }
            }
        }

        /// <summary>
        /// The debugger shows this proxy (set through DebuggerTypeProxy) instead of the raw object.
        /// It exposes the case's field under its public name and hides _source.
        /// </summary>
        [SpecialName]
        internal class OutboundFlowsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.OutboundFlows _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
            [DebuggerNonUserCode]
            public OutboundFlowsDebugView(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.OutboundFlows obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public PrismPath source
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._source;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for InboundFlows that exposes its target path.
        /// </summary>
        [SpecialName]
        internal class InboundFlowsDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.InboundFlows _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
            [DebuggerNonUserCode]
            public InboundFlowsDebugView(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.InboundFlows obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public PrismPath target
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._target;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for ShortestPath that exposes both descriptors.
        /// </summary>
        [SpecialName]
        internal class ShortestPathDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ShortestPath _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
            [DebuggerNonUserCode]
            public ShortestPathDebugView(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ShortestPath obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor source
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._source;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            public IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor target
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._target;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for ReachableCommitting that exposes its source path.
        /// </summary>
        [SpecialName]
        internal class ReachableCommittingDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ReachableCommitting _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
            [DebuggerNonUserCode]
            public ReachableCommittingDebugView(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ReachableCommitting obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public PrismPath source
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._source;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for ReachableRimding that exposes all three fields.
        /// </summary>
        [SpecialName]
        internal class ReachableRimdingDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ReachableRimding _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario))]
            [DebuggerNonUserCode]
            public ReachableRimdingDebugView(IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario.ReachableRimding obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public PrismPath source
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._source;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
            [DebuggerNonUserCode]
            public int table
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._table;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
            [DebuggerNonUserCode]
            public IReadOnlyDictionary<long, object> descriptors
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._descriptors;
                }
            }
        }
    }

    /// <summary>
    /// Identifies a graph node for a shortest-path scenario. It holds a long id, an optional Forest
    /// for that node and an optional PrismPath. NoEquality and NoComparison mean comparisons fall
    /// back to object identity.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    [NoEquality]
    [NoComparison]
    public sealed class NodeDescriptor
    {
        /// <summary>
        /// Same long key type as the Forest&lt;long, GraphNode&gt; that AppendNodePath walks.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal long id;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public long Id
        {
            [DebuggerNonUserCode]
            get
            {
                return id;
            }
        }

        /// <summary>
        /// None (null) when no forest comes with the node. When present, it is the kind of
        /// structure AppendNodePath uses to build an ancestor path.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<Forest<long, GraphNode>> context;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<Forest<long, GraphNode>> Context
        {
            [DebuggerNonUserCode]
            get
            {
                return context;
            }
        }

        /// <summary>
        /// None (null) when the node has no PrismPath.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<PrismPath> path;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<PrismPath> Path
        {
            [DebuggerNonUserCode]
            get
            {
                return path;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor))]
        public NodeDescriptor(long id, FSharpOption<Forest<long, GraphNode>> context, FSharpOption<PrismPath> path)
        {
            this.id = id;
            this.context = context;
            this.path = path;
        }

        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor, string>, global::Microsoft.FSharp.Core.Unit, string, string, IxdaRio.Reporting.FlowResultsExcelReport.NodeDescriptor>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// The inputs shared by the writers. flowScenario drives the Generator sheet's scenario block,
    /// symbols resolves module ids in DescribeGraphNode, and flows holds the report rows. Fields
    /// are set once in the constructor and only read afterwards.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class Options
    {
        /// <summary>
        /// Not read by the methods shown in this file. Saving the workbook is left to the caller.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string fileName;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string FileName
        {
            [DebuggerNonUserCode]
            get
            {
                return fileName;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario flowScenario;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario FlowScenario
        {
            [DebuggerNonUserCode]
            get
            {
                return flowScenario;
            }
        }

        /// <summary>
        /// An IEnumerable can be a lazy sequence. Enumerating it more than once repeats any work
        /// behind it, and the order of rows is whatever the sequence yields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IEnumerable<IxdaRio.Reporting.FlowResultsExcelReport.FlowRow> flows;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public IEnumerable<IxdaRio.Reporting.FlowResultsExcelReport.FlowRow> Flows
        {
            [DebuggerNonUserCode]
            get
            {
                return flows;
            }
        }

        /// <summary>
        /// Must hold every module id that may appear in a path for names to appear. An unknown id
        /// prints as a bare Guid rather than failing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkspaceSymbolIndex symbols;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public WorkspaceSymbolIndex Symbols
        {
            [DebuggerNonUserCode]
            get
            {
                return symbols;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IxdaRio.Reporting.FlowResultsExcelReport.Options))]
        public Options(string fileName, IxdaRio.Reporting.FlowResultsExcelReport.FlowScenario flowScenario, IEnumerable<IxdaRio.Reporting.FlowResultsExcelReport.FlowRow> flows, WorkspaceSymbolIndex symbols)
        {
            this.fileName = fileName;
            this.flowScenario = flowScenario;
            this.flows = flows;
            this.symbols = symbols;
        }

        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.FlowResultsExcelReport.Options, string>, global::Microsoft.FSharp.Core.Unit, string, string, IxdaRio.Reporting.FlowResultsExcelReport.Options>("%+A")).Invoke(this);
        }
    }
}
