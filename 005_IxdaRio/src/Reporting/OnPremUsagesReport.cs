/*
 * Builds a CSV report that pairs each code usage with its declaration, using a SPARQL query over a
 * code graph. FindAsync runs the query and keeps each row whose usage and declaration bindings
 * parse to node ids. It then asks the graph service to contextualize the distinct ids into a
 * forest, and maps every (usage, declaration, flag) tuple through that forest to a
 * ContextualizedGraphUsage. SaveCsvAsync wraps this in a telemetry activity and a license
 * assertion, hands the results and forest to FlattenResultsState, sorts rows in place, and writes
 * a header and then each row's usage and declaration nodes to a stream from Options. Both
 * pipelines are chains of small FSharpFunc step objects, each building the next stage only when it
 * runs, and the caller's suspend/resume async is awaited between stages. FlatGraphNode and
 * ContextualizedGraphUsage are structural records whose ordering, equality and hashing delegate to
 * the static helpers at the top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Syntax;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Vallavan.Graph.Sparql.SparqlQueries;

namespace IxdaRio.Reporting;

[RequireQualifiedAccess]
public static partial class OnPremUsagesReport
{
	/// <summary>
	/// Turns one RDF binding into a node id. Some is returned only for a URI whose MatchRdfUri
	/// result is the fifth of its six choices, with that choice's captured text parsed as a long.
	/// Any non-URI value and any other URI shape give null, which is how FSharpOption represents
	/// None. long.Parse is used with NumberStyles.Integer and a null provider, which means the
	/// current culture. It throws FormatException or OverflowException rather than returning None
	/// when the captured text is not a valid Int64.
	/// </summary>
	internal static FSharpOption<long> ParseNodeIdUri(RdfValue value)
	{
		if (value is RdfValue.Uri uriValue)
		{
			string uriText = uriValue.Item.Value;
			var uriKind = RdfUriActivePatterns.MatchRdfUri(uriText);
			if (uriKind is FSharpChoice<string, string, string, string, string, Unit>.Choice5Of6 nodeChoice)
			{
				// NumberStyles.Integer allows surrounding whitespace and a leading sign, so a
				// capture of "42" gives Some 42 and " -7 " gives Some -7.
				return FSharpOption<long>.Some(long.Parse(nodeChoice.Item, NumberStyles.Integer, null));
			}
			// A URI matching any of the other five choices yields None, so the row that holds it
			// is dropped by SparqlUsageTupleSequence.
			return null;
		}
		return null;
	}

	/// <summary>
	/// Last tie-break of the comparer-free FlatGraphNode ordering. It compares declaration
	/// position, then node label, then node name, then node position, and looks at each field only
	/// when the previous one tied. Value options use their structural CompareTo with the F# generic
	/// comparer, under which ValueNone sorts before any ValueSome. For example, declaration
	/// positions ValueSome 3 and ValueSome 10 return a negative result at the first step.
	/// </summary>
	internal static int CompareDeclarationKey(FlatGraphNode node, FlatGraphNode other, Unit unitVar)
	{
		IComparer comparer = LanguagePrimitives.GenericComparer;
		int result = node.DeclarationPositionValue.CompareTo(other.DeclarationPositionValue, comparer);
		if (result != 0)
		{
			return result;
		}
		// The sign comes from two comparisons instead of a subtraction, so the result is always
		// -1, 0 or 1 and cannot overflow. NodeKind 5 against 9 gives 0 - 1 = -1.
		result = (node.NodeKind > other.NodeKind ? 1 : 0) - (node.NodeKind < other.NodeKind ? 1 : 0);
		if (result != 0)
		{
			return result;
		}
		result = node.NodeNameValue.CompareTo(other.NodeNameValue, comparer);
		if (result != 0)
		{
			return result;
		}
		return node.NodePositionValue.CompareTo(other.NodePositionValue, comparer);
	}

	/// <summary>
	/// Middle part of the ordering reached from CompareFlatNodes. It compares object type, then
	/// object name by ordinal (character code) order, then declaration label and declaration name,
	/// and falls through to CompareDeclarationKey on a full tie. Ordinal comparison puts "Zeta"
	/// before "alpha" because uppercase letters have lower code points. string.CompareOrdinal ranks
	/// null below any string and two nulls as equal.
	/// </summary>
	internal static int CompareObjectKey(FlatGraphNode node, FlatGraphNode other, Unit unitVar)
	{
		IComparer comparer = LanguagePrimitives.GenericComparer;
		int result = (node.ObjectKind > other.ObjectKind ? 1 : 0) - (node.ObjectKind < other.ObjectKind ? 1 : 0);
		if (result != 0)
		{
			return result;
		}
		result = string.CompareOrdinal(node.ObjectLabel, other.ObjectLabel);
		if (result != 0)
		{
			return result;
		}
		result = (node.DeclarationLabel > other.DeclarationLabel ? 1 : 0) - (node.DeclarationLabel < other.DeclarationLabel ? 1 : 0);
		if (result != 0)
		{
			return result;
		}
		result = node.DeclarationNameValue.CompareTo(other.DeclarationNameValue, comparer);
		if (result != 0)
		{
			return result;
		}
		// null is the F# unit value, so the trailing parameter carries nothing.
		return CompareDeclarationKey(node, other, null);
	}

	/// <summary>
	/// Continues FlatGraphNode.CompareTo after the sort-order field. n is that field's result, and
	/// the caller has already returned it if negative, so a positive n comes back unchanged. Only a
	/// tie (0) goes on to module id, publisher, module name and version, and then CompareObjectKey.
	/// The full ordering therefore follows the record's field order from ModuleTopologicalSortOrder
	/// down to NodePosition. Two nodes that share sort order 2 and module id are decided by
	/// publisher, then by the later fields.
	/// </summary>
	internal static int CompareFlatNodes(FlatGraphNode node, FlatGraphNode other, int n, Unit unitVar)
	{
		if (n > 0)
		{
			return n;
		}
		// Guids go through the F# generic comparer, which orders them by Guid's own IComparable
		// ordering, not by their text form.
		int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(LanguagePrimitives.GenericComparer, node.ModuleGuid, other.ModuleGuid);
		if (result != 0)
		{
			return result;
		}
		result = string.CompareOrdinal(node.ModulePublisherName, other.ModulePublisherName);
		if (result != 0)
		{
			return result;
		}
		result = string.CompareOrdinal(node.ModuleDisplayName, other.ModuleDisplayName);
		if (result != 0)
		{
			return result;
		}
		result = string.CompareOrdinal(node.ModuleVersionString, other.ModuleVersionString);
		if (result != 0)
		{
			return result;
		}
		return CompareObjectKey(node, other, null);
	}

	/// <summary>
	/// Comparer-aware twin of CompareDeclarationKey, reached from CompareObjectFields. A positive n
	/// from the caller is passed straight back. Otherwise it compares declaration position, node
	/// label, node name and node position with the supplied IComparer, in the same field order as
	/// the comparer-free path.
	/// </summary>
	internal static int CompareDeclarationFields(IComparer comp, FlatGraphNode node, FlatGraphNode other, int n, Unit unitVar)
	{
		if (n > 0)
		{
			return n;
		}
		int result = node.DeclarationPositionValue.CompareTo(other.DeclarationPositionValue, comp);
		if (result != 0)
		{
			return result;
		}
		result = (node.NodeKind > other.NodeKind ? 1 : 0) - (node.NodeKind < other.NodeKind ? 1 : 0);
		if (result != 0)
		{
			return result;
		}
		result = node.NodeNameValue.CompareTo(other.NodeNameValue, comp);
		if (result != 0)
		{
			return result;
		}
		return node.NodePositionValue.CompareTo(other.NodePositionValue, comp);
	}

	/// <summary>
	/// Comparer-aware twin of CompareObjectKey. After the declaration name, a negative result
	/// returns at once. Zero or a positive value is handed to CompareDeclarationFields as n, which
	/// returns a positive n unchanged and continues only on zero, so the effect matches an ordinary
	/// tie-break chain.
	/// </summary>
	internal static int CompareObjectFields(IComparer comp, FlatGraphNode node, FlatGraphNode other, Unit unitVar)
	{
		int result = (node.ObjectKind > other.ObjectKind ? 1 : 0) - (node.ObjectKind < other.ObjectKind ? 1 : 0);
		if (result != 0)
		{
			return result;
		}
		result = string.CompareOrdinal(node.ObjectLabel, other.ObjectLabel);
		if (result != 0)
		{
			return result;
		}
		result = (node.DeclarationLabel > other.DeclarationLabel ? 1 : 0) - (node.DeclarationLabel < other.DeclarationLabel ? 1 : 0);
		if (result != 0)
		{
			return result;
		}
		result = node.DeclarationNameValue.CompareTo(other.DeclarationNameValue, comp);
		if (result < 0)
		{
			return result;
		}
		return CompareDeclarationFields(comp, node, other, result, null);
	}

	/// <summary>
	/// Comparer-aware twin of CompareFlatNodes, used by the IStructuralComparable overload. The
	/// supplied comparer reaches the Guid and value-option comparisons. Strings stay ordinal, and
	/// enum fields use the sign computation whatever the comparer is.
	/// </summary>
	internal static int CompareFlatNodesWithComparer(IComparer comp, FlatGraphNode node, FlatGraphNode other, int n, Unit unitVar)
	{
		if (n > 0)
		{
			return n;
		}
		int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(comp, node.ModuleGuid, other.ModuleGuid);
		if (result != 0)
		{
			return result;
		}
		result = string.CompareOrdinal(node.ModulePublisherName, other.ModulePublisherName);
		if (result != 0)
		{
			return result;
		}
		result = string.CompareOrdinal(node.ModuleDisplayName, other.ModuleDisplayName);
		if (result != 0)
		{
			return result;
		}
		result = string.CompareOrdinal(node.ModuleVersionString, other.ModuleVersionString);
		if (result != 0)
		{
			return result;
		}
		return CompareObjectFields(comp, node, other, null);
	}

	/// <summary>
	/// Structural hash over all thirteen FlatGraphNode fields, folded from NodePosition back to
	/// ModuleTopologicalSortOrder, the reverse of declaration order. Each step adds the field's
	/// hash to a shifted mix of the running value plus a fixed constant. The arithmetic is
	/// unchecked and wraps on overflow. string.GetHashCode is randomized per process on modern
	/// .NET, so these values must not be stored or compared across runs. Every field the Equals
	/// overloads compare is folded in, so nodes that are equal under one comparer hash alike.
	/// </summary>
	internal static int HashFlatNode(IEqualityComparer comp, FlatGraphNode node, Unit unitVar)
	{
		int hash = 0;
		// First step traced: hash starts at 0, so both shift terms are 0 and the result is the
		// constant plus the position's hash.
		hash = -1640531527 + (node.NodePositionValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + (node.NodeNameValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + ((int)node.NodeKind + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + (node.DeclarationPositionValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + (node.DeclarationNameValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + ((int)node.DeclarationLabel + ((hash << 6) + (hash >> 2)));
		// A null string contributes 0 instead of throwing.
		hash = -1640531527 + ((node.ObjectLabel == null ? 0 : node.ObjectLabel.GetHashCode()) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + ((int)node.ObjectKind + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + ((node.ModuleVersionString == null ? 0 : node.ModuleVersionString.GetHashCode()) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + ((node.ModuleDisplayName == null ? 0 : node.ModuleDisplayName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + ((node.ModulePublisherName == null ? 0 : node.ModulePublisherName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, node.ModuleGuid) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + (node.ModuleSortIndex + ((hash << 6) + (hash >> 2)));
		return hash;
	}

	/// <summary>
	/// Second half of FlatGraphNode.Equals(FlatGraphNode, IEqualityComparer). It runs only after
	/// sort order, module id, publisher, module name, version and object type matched. It compares
	/// object name with ordinal string equality, then declaration label, name and position, then
	/// node label, name and position. The value options are compared through the supplied comparer,
	/// and the first mismatch ends the check.
	/// </summary>
	internal static bool EqualsNodeFields(FlatGraphNode node, FlatGraphNode other, IEqualityComparer comp, Unit unitVar)
	{
		return string.Equals(node.ObjectLabel, other.ObjectLabel)
			&& node.DeclarationLabel == other.DeclarationLabel
			&& node.DeclarationNameValue.Equals(other.DeclarationNameValue, comp)
			&& node.DeclarationPositionValue.Equals(other.DeclarationPositionValue, comp)
			&& node.NodeKind == other.NodeKind
			&& node.NodeNameValue.Equals(other.NodeNameValue, comp)
			&& node.NodePositionValue.Equals(other.NodePositionValue, comp);
	}

	/// <summary>
	/// Remainder of the comparer-free FlatGraphNode.Equals, reached after sort order, module id and
	/// publisher matched. It covers module name and version onward. The value options use F# ER
	/// equality, under which ValueNone equals ValueNone and ValueSome values match by contents.
	/// Together with its caller it checks every field of the record.
	/// </summary>
	internal static bool EqualsNodeIdentity(FlatGraphNode node, FlatGraphNode other, Unit unitVar)
	{
		return string.Equals(node.ModuleDisplayName, other.ModuleDisplayName)
			&& string.Equals(node.ModuleVersionString, other.ModuleVersionString)
			&& node.ObjectKind == other.ObjectKind
			&& string.Equals(node.ObjectLabel, other.ObjectLabel)
			&& node.DeclarationLabel == other.DeclarationLabel
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<string>>(node.DeclarationNameValue, other.DeclarationNameValue)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<int>>(node.DeclarationPositionValue, other.DeclarationPositionValue)
			&& node.NodeKind == other.NodeKind
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<string>>(node.NodeNameValue, other.NodeNameValue)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<int>>(node.NodePositionValue, other.NodePositionValue);
	}

	/// <summary>
	/// True when the label's integer value falls in one of four closed ranges: 0-13, 20-22, 30-47
	/// or 60-77. The gaps 14-19, 23-29 and 48-59, and every value from 78 up, are not code labels.
	/// For example, 21 and 47 return true while 48 and 78 return false. Adding or renumbering
	/// NodeLabel members moves them into or out of these ranges.
	/// </summary>
	internal static bool IsCodeLabel(NodeLabel label)
	{
		int value = (int)label;
		return (value >= 0 && value <= 13)
			|| (value >= 20 && value <= 22)
			|| (value >= 30 && value <= 47)
			|| (value >= 60 && value <= 77);
	}

	/// <summary>
	/// A label counts as a declaration when it is neither a code label nor one of 123, 124, 126,
	/// 129, 130 or 131. Traced: 5 is a code label, so false. 124 is excluded, so false. 125 and 127
	/// pass both tests, so true, as does every value from 78 to 122.
	/// </summary>
	internal static bool IsDeclarationLabel(NodeLabel label)
	{
		int value = (int)label;
		// Computed before the code-label test but used only when that test fails. The two sets
		// never overlap, because every excluded value lies above 77.
		bool isExcludedLabel = value == 123 || value == 124 || value == 126 || (value >= 129 && value <= 131);
		if (IsCodeLabel(label))
		{
			return false;
		}
		return !isExcludedLabel;
	}

	/// <summary>
	/// Walks from node up to its root in the forest, filling the by-reference cells the caller
	/// passes in. Object and Module nodes overwrite their cells at every hit, so the outermost such
	/// ancestor wins. The node label, name and position are written once, from the first syntax
	/// node met, which is the starting node when it is syntax. The declaration label, name and
	/// position are written once, from the nearest syntax node whose label passes
	/// IsDeclarationLabel. These once-only groups are written only while their label cell is still
	/// ValueNone, so values the caller preset are kept.
	/// </summary>
	internal static void FindDeclarationAncestors(Forest<long, GraphNode> source, FSharpRef<FSharpValueOption<Guid>> moduleId, FSharpRef<FSharpValueOption<ObjectType>> objectType, FSharpRef<FSharpValueOption<string>> objectName, FSharpRef<FSharpValueOption<NodeLabel>> declNodeLabel, FSharpRef<FSharpValueOption<string>> declNodeName, FSharpRef<FSharpValueOption<int>> declNodeLocalKey, FSharpRef<FSharpValueOption<NodeLabel>> nodeLabel, FSharpRef<FSharpValueOption<string>> nodeName, FSharpRef<FSharpValueOption<int>> nodeLocalKey, GraphNode node)
	{
		// A loop rather than recursion, so stack use does not grow with tree depth. The only exit
		// is a node without a parent.
		while (true)
		{
			if (node is GraphNode.Object objectNode)
			{
				// Overwritten at every Object ancestor, so after the walk these cells hold the
				// object nearest the root.
				objectType.contents = FSharpValueOption<ObjectType>.NewValueSome(objectNode.objectType);
				objectName.contents = FSharpValueOption<string>.NewValueSome(objectNode.name);
			}
			else if (node is GraphNode.Syntax syntaxNode)
			{
				FSharpValueOption<int> position = syntaxNode.position;
				FSharpValueOption<string> name = syntaxNode.name;
				NodeLabel label = syntaxNode.label;
				// Only the first declaration-like syntax node on the way up is recorded, and its
				// position becomes the declaration's local key.
				if (declNodeLabel.contents.IsNone && IsDeclarationLabel(label))
				{
					declNodeLabel.contents = FSharpValueOption<NodeLabel>.NewValueSome(label);
					declNodeName.contents = name;
					declNodeLocalKey.contents = position;
				}
				// Checked independently of the declaration test, so one syntax node can fill both
				// groups at once.
				if (nodeLabel.contents.IsNone)
				{
					nodeLocalKey.contents = position;
					nodeLabel.contents = FSharpValueOption<NodeLabel>.NewValueSome(label);
					nodeName.contents = name;
				}
			}
			else
			{
				// Any node that is neither Object nor Syntax is cast to Module. Any other
				// GraphNode case would throw InvalidCastException here.
				var moduleNode = (GraphNode.Module)node;
				// Overwritten at every Module ancestor, like the object cells.
				moduleId.contents = FSharpValueOption<Guid>.NewValueSome(moduleNode.moduleId);
			}
			// ValueNone means the node has no parent in this forest, which ends the walk.
			FSharpValueOption<GraphNode> parent = Forest.tryFindParent<GraphNode, long>(node, source);
			if (!parent.IsSome)
			{
				return;
			}
			node = parent.Item;
		}
	}

	/// <summary>
	/// Lazily projects SPARQL result rows to (usage id, declaration id, object-scope flag) tuples.
	/// Only Variables rows are read. A row is dropped when usage or declaration is not a node URI
	/// or isObjectScope is not a literal, and the declaration is parsed only after the usage
	/// succeeded. bool.Parse accepts "true" or "false" in any letter case, with surrounding
	/// whitespace, and throws FormatException otherwise, so one malformed literal aborts the whole
	/// enumeration.
	/// </summary>
	private static IEnumerable<Tuple<long, long, bool>> SparqlUsageTupleSequence(FSharpList<SparqlResult> sparqlJsonResults)
	{
		foreach (SparqlResult result in sparqlJsonResults)
		{
			if (result is SparqlResult.Variables variables)
			{
				SparqlVariableBindings bindings = variables.Item;
				// These binding names must match the variables selected by the query that
				// ExecuteOnPremQueryStep runs.
				RdfValue usage = bindings.Item("usage");
				RdfValue declaration = bindings.Item("declaration");
				RdfValue isObjectScope = bindings.Item("isObjectScope");
				FSharpOption<long> usageId = ParseNodeIdUri(usage);
				if (usageId != null)
				{
					FSharpOption<long> declarationId = ParseNodeIdUri(declaration);
					// The pattern test both checks and unwraps the literal. Any other kind of
					// value in this binding drops the row.
					if (declarationId != null && isObjectScope is RdfValue.Literal literal)
					{
						yield return new Tuple<long, long, bool>(usageId.Value, declarationId.Value, bool.Parse(literal.Item.Value));
					}
				}
			}
		}
	}

	/// <summary>
	/// Flattens each tuple to its usage id followed by its declaration id, keeping tuple order. The
	/// caller removes duplicates with Seq.distinct, which keeps first occurrences. Tuples (7, 3,
	/// true) and (8, 3, false) yield 7, 3, 8, 3, which becomes 7, 3, 8.
	/// </summary>
	private static IEnumerable<long> UniqueNodeIdSequence(ImmutableArray<Tuple<long, long, bool>> usageDeclTuples)
	{
		foreach (Tuple<long, long, bool> tuple in usageDeclTuples)
		{
			long declarationId = tuple.Item2;
			yield return tuple.Item1;
			yield return declarationId;
		}
	}

	/// <summary>
	/// Returns a cold async: nothing runs until it is started, and each start reruns the query from
	/// scratch. The result pairs the contextualized usages with the forest they were resolved
	/// against, so callers can walk ancestors of either node. progress is driven with a total of 5,
	/// from step 0 up to step 5 "Completed", and suspendResume is awaited between stages.
	/// </summary>
	internal static FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> FindAsync(ISpecializedCodeGraphService service, IProgress<ProgressInfo> progress, FSharpAsync<Unit> suspendResume)
	{
		return DefaultAsyncBuilder.Delay<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(new FindUsagesUsingStep(service, progress, suspendResume));
	}

	/// <summary>
	/// Entry point of the report. The returned cold async, when run, opens a telemetry activity,
	/// asserts the license feature, finds usages, flattens and sorts them, and writes through
	/// options.OpenStream. options.SuspendResume is awaited before each major stage.
	/// </summary>
	public static FSharpAsync<Unit> SaveCsvAsync(Options options)
	{
		return DefaultAsyncBuilder.Delay<Unit>(new SaveCsvStep(options));
	}

	/// <summary>
	/// One query hit: the declaration node, the usage node that refers to it, and the object-scope
	/// flag from the query row. Equality, hashing and ordering are structural over these three
	/// fields, declaration first.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	internal sealed class ContextualizedGraphUsage : IEquatable<ContextualizedGraphUsage>, IStructuralEquatable, IComparable<ContextualizedGraphUsage>, IComparable, IStructuralComparable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly GraphNode DeclarationNode;
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		internal GraphNode Declaration
		{
			[DebuggerNonUserCode]
			get
			{
				return DeclarationNode;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly GraphNode UsageNode;
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		internal GraphNode Usage
		{
			[DebuggerNonUserCode]
			get
			{
				return UsageNode;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly bool IsObjectScoped;
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		internal bool IsObjectScope
		{
			[DebuggerNonUserCode]
			get
			{
				return IsObjectScoped;
			}
		}
		[DynamicDependency(
			  DynamicallyAccessedMemberTypes.PublicFields
			| DynamicallyAccessedMemberTypes.NonPublicFields
			| DynamicallyAccessedMemberTypes.PublicProperties
			| DynamicallyAccessedMemberTypes.NonPublicProperties
			, typeof(ContextualizedGraphUsage)
		)]
		internal ContextualizedGraphUsage(GraphNode declaration, GraphNode usage, bool isObjectScope)
		{
			this.DeclarationNode = declaration;
			this.UsageNode = usage;
			this.IsObjectScoped = isObjectScope;
		}
		public sealed override string ToString()
		{
			return PrintFormatToString(new PrintfFormat<FSharpFunc<ContextualizedGraphUsage, string>, Unit, string, string, ContextualizedGraphUsage>("%+A")).Invoke(this);
		}
		/// <summary>
		/// Orders by declaration node, then usage node, then the flag, with false before true. A
		/// null argument ranks below this instance, so 1 is returned.
		/// </summary>
		public int CompareTo(ContextualizedGraphUsage obj)
		{
			if (this is not null)
			{
				if (obj is not null)
				{
					int num;
					num = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.DeclarationNode, obj.DeclarationNode);
					if (num < 0)
					{
						return num;
					}
					if (0 < num)
					{
						return num;
					}
					num = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.UsageNode, obj.UsageNode);
					if (num < 0)
					{
						return num;
					}
					if (0 < num)
					{
						return num;
					}
					// The generic comparer on booleans puts false before true, giving -1, 0 or 1
					// here.
					num = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.IsObjectScoped, obj.IsObjectScoped);
					return num;
				}
				else
				{
					return 1;
				}

			}
			else
			{
				if (obj is not null)
				{
					return -1;
				}
				else
				{
					return 0;
				}

			}

		}
		/// <summary>
		/// An argument of any other type fails the cast with InvalidCastException. A null argument
		/// passes the cast and is handled above.
		/// </summary>
		public int CompareTo(object obj)
		{
			return CompareTo((ContextualizedGraphUsage)obj);
		}
		/// <summary>
		/// IStructuralComparable form with the same field order. The node comparisons use the
		/// supplied comparer, and the flag difference is computed directly, giving -1, 0 or 1.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			ContextualizedGraphUsage tobj = (ContextualizedGraphUsage)obj;
			if (this is not null)
			{
				if ((ContextualizedGraphUsage)obj is not null)
				{
					int num;
					num = this.DeclarationNode.CompareTo((object)tobj.DeclarationNode, comp);
					if (num < 0)
					{
						return num;
					}
					if (0 < num)
					{
						return num;
					}
					num = this.UsageNode.CompareTo((object)tobj.UsageNode, comp);
					if (num < 0)
					{
						return num;
					}
					if (0 < num)
					{
						return num;
					}
					num = (this.IsObjectScoped ? 1 : 0) - (tobj.IsObjectScoped ? 1 : 0);
					return num;
				}
				else
				{
					return 1;
				}

			}
			else
			{
				if ((ContextualizedGraphUsage)obj is not null)
				{
					return -1;
				}
				else
				{
					return 0;
				}

			}

		}
		/// <summary>
		/// Folds the flag, then the usage, then the declaration, the reverse of field order, using
		/// the same unchecked shift-and-add mix as HashFlatNode. true contributes 1 and false
		/// contributes 0.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			if (this is not null)
			{
				int res = 0;
				res = -1640531527 + (this.IsObjectScoped ? 1 : 0) + (res << 6) + (res >> 2);
				res = -1640531527 + this.UsageNode.GetHashCode(comp) + (res << 6) + (res >> 2);
				res = -1640531527 + this.DeclarationNode.GetHashCode(comp) + (res << 6) + (res >> 2);
				return res;
			}
			else
			{
				return 0;
			}

		}
		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		/// <summary>
		/// Compares declaration, then usage through the supplied comparer, then the flag, stopping
		/// at the first mismatch. Two nulls count as equal.
		/// </summary>
		internal bool Equals(ContextualizedGraphUsage obj, IEqualityComparer comp)
		{
			if (this is not null)
			{
				if (obj is not null)
				{
					if (this.DeclarationNode.Equals((object)obj.DeclarationNode, comp))
					{
						if (this.UsageNode.Equals((object)obj.UsageNode, comp))
						{
							return this.IsObjectScoped == obj.IsObjectScoped;
						}
						else
						{
							return false;
						}

					}
					else
					{
						return false;
					}

				}
				else
				{
					return false;
				}

			}
			else
			{
				if (obj is not null)
				{
					return false;
				}
				else
				{
					return true;
				}

			}

		}
		/// <summary>
		/// Anything that is not a ContextualizedGraphUsage, null included, is unequal.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			var b = this;
			var a = obj as ContextualizedGraphUsage;
			if (a is not null)
			{
				return b.Equals(a, comp);
			}
			else
			{
				return false;
			}

		}
		/// <summary>
		/// Same order as the comparer overload, but uses the nodes' own Equals instead of a
		/// comparer.
		/// </summary>
		public bool Equals(ContextualizedGraphUsage obj)
		{
			if (this is not null)
			{
				if (obj is not null)
				{
					if (this.DeclarationNode.Equals(obj.DeclarationNode))
					{
						if (this.UsageNode.Equals(obj.UsageNode))
						{
							return this.IsObjectScoped == obj.IsObjectScoped;
						}
						else
						{
							return false;
						}

					}
					else
					{
						return false;
					}

				}
				else
				{
					return false;
				}

			}
			else
			{
				if (obj is not null)
				{
					return false;
				}
				else
				{
					return true;
				}

			}

		}
		public sealed override bool Equals(object obj)
		{
			ContextualizedGraphUsage temp = obj as ContextualizedGraphUsage;
			if (temp is not null)
			{
				return Equals(temp);
			}
			else
			{
				return false;
			}

		}
	}
	/// <summary>
	/// Flattened, sortable row for one graph node. It holds the module context (topological sort
	/// order, id, publisher, name, version), the enclosing object's type and name, a declaration's
	/// label, name and position, and the node's own label, name and position. Names and positions
	/// are value options, so a node may lack either. Ordering, equality and hashing cover every
	/// field in declaration order, with most of the work in the static Compare*, Equals* and
	/// HashFlatNode helpers.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	internal sealed class FlatGraphNode : IEquatable<FlatGraphNode>, IStructuralEquatable, IComparable<FlatGraphNode>, IComparable, IStructuralComparable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly int ModuleSortIndex;
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		internal int ModuleTopologicalSortOrder
		{
			[DebuggerNonUserCode]
			get
			{
				return ModuleSortIndex;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly Guid ModuleGuid;
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		internal Guid ModuleId
		{
			[DebuggerNonUserCode]
			get
			{
				return ModuleGuid;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly string ModulePublisherName;
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		internal string ModulePublisher
		{
			[DebuggerNonUserCode]
			get
			{
				return ModulePublisherName;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly string ModuleDisplayName;
		[CompilationMapping(SourceConstructFlags.Field, 3)]
		[CompilationMapping(SourceConstructFlags.Field, 3)]
		internal string ModuleName
		{
			[DebuggerNonUserCode]
			get
			{
				return ModuleDisplayName;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly string ModuleVersionString;
		[CompilationMapping(SourceConstructFlags.Field, 4)]
		[CompilationMapping(SourceConstructFlags.Field, 4)]
		internal string ModuleVersion
		{
			[DebuggerNonUserCode]
			get
			{
				return ModuleVersionString;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly ObjectType ObjectKind;
		[CompilationMapping(SourceConstructFlags.Field, 5)]
		[CompilationMapping(SourceConstructFlags.Field, 5)]
		internal ObjectType ObjectType
		{
			[DebuggerNonUserCode]
			get
			{
				return ObjectKind;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly string ObjectLabel;
		[CompilationMapping(SourceConstructFlags.Field, 6)]
		[CompilationMapping(SourceConstructFlags.Field, 6)]
		internal string ObjectName
		{
			[DebuggerNonUserCode]
			get
			{
				return ObjectLabel;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly NodeLabel DeclarationLabel;
		[CompilationMapping(SourceConstructFlags.Field, 7)]
		[CompilationMapping(SourceConstructFlags.Field, 7)]
		internal NodeLabel DeclarationNodeLabel
		{
			[DebuggerNonUserCode]
			get
			{
				return DeclarationLabel;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FSharpValueOption<string> DeclarationNameValue;
		[CompilationMapping(SourceConstructFlags.Field, 8)]
		[CompilationMapping(SourceConstructFlags.Field, 8)]
		internal FSharpValueOption<string> DeclarationNodeName
		{
			[DebuggerNonUserCode]
			get
			{
				return DeclarationNameValue;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FSharpValueOption<int> DeclarationPositionValue;
		[CompilationMapping(SourceConstructFlags.Field, 9)]
		[CompilationMapping(SourceConstructFlags.Field, 9)]
		internal FSharpValueOption<int> DeclarationNodePosition
		{
			[DebuggerNonUserCode]
			get
			{
				return DeclarationPositionValue;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly NodeLabel NodeKind;
		[CompilationMapping(SourceConstructFlags.Field, 10)]
		[CompilationMapping(SourceConstructFlags.Field, 10)]
		internal NodeLabel NodeLabel
		{
			[DebuggerNonUserCode]
			get
			{
				return NodeKind;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FSharpValueOption<string> NodeNameValue;
		[CompilationMapping(SourceConstructFlags.Field, 11)]
		[CompilationMapping(SourceConstructFlags.Field, 11)]
		internal FSharpValueOption<string> NodeName
		{
			[DebuggerNonUserCode]
			get
			{
				return NodeNameValue;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FSharpValueOption<int> NodePositionValue;
		[CompilationMapping(SourceConstructFlags.Field, 12)]
		[CompilationMapping(SourceConstructFlags.Field, 12)]
		internal FSharpValueOption<int> NodePosition
		{
			[DebuggerNonUserCode]
			get
			{
				return NodePositionValue;
			}
		}
		[DynamicDependency(
			  DynamicallyAccessedMemberTypes.PublicFields
			| DynamicallyAccessedMemberTypes.NonPublicFields
			| DynamicallyAccessedMemberTypes.PublicProperties
			| DynamicallyAccessedMemberTypes.NonPublicProperties
			, typeof(FlatGraphNode)
		)]
		internal FlatGraphNode(int moduleTopologicalSortOrder, Guid moduleId, string modulePublisher, string moduleName, string moduleVersion, ObjectType objectType, string objectName, NodeLabel declarationNodeLabel, FSharpValueOption<string> declarationNodeName, FSharpValueOption<int> declarationNodePosition, NodeLabel nodeLabel, FSharpValueOption<string> nodeName, FSharpValueOption<int> nodePosition)
		{
			this.ModuleSortIndex = moduleTopologicalSortOrder;
			this.ModuleGuid = moduleId;
			this.ModulePublisherName = modulePublisher;
			this.ModuleDisplayName = moduleName;
			this.ModuleVersionString = moduleVersion;
			this.ObjectKind = objectType;
			this.ObjectLabel = objectName;
			this.DeclarationLabel = declarationNodeLabel;
			this.DeclarationNameValue = declarationNodeName;
			this.DeclarationPositionValue = declarationNodePosition;
			this.NodeKind = nodeLabel;
			this.NodeNameValue = nodeName;
			this.NodePositionValue = nodePosition;
		}
		/// <summary>
		/// F# %+A structured formatting prints every field with its name.
		/// </summary>
		public sealed override string ToString()
		{
			return PrintFormatToString(new PrintfFormat<FSharpFunc<FlatGraphNode, string>, Unit, string, string, FlatGraphNode>("%+A")).Invoke(this);
		}
		/// <summary>
		/// Compares the sort order first. A negative result returns at once, and anything else goes
		/// to CompareFlatNodes, which returns a positive value unchanged and breaks a tie on the
		/// remaining fields. A null argument ranks lowest.
		/// </summary>
		public int CompareTo(FlatGraphNode obj)
		{
			if (this is not null)
			{
				if (obj is not null)
				{
					int num;
					num = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.ModuleSortIndex, obj.ModuleSortIndex);
					if (num < 0)
					{
						return num;
					}
					return OnPremUsagesReport.CompareFlatNodes(this, obj, num, null);
				}
				else
				{
					return 1;
				}

			}
			else
			{
				if (obj is not null)
				{
					return -1;
				}
				else
				{
					return 0;
				}

			}

		}
		public int CompareTo(object obj)
		{
			return CompareTo((FlatGraphNode)obj);
		}
		/// <summary>
		/// Same shape as CompareTo(FlatGraphNode), but the sort order is compared with the sign
		/// computation. The supplied comparer reaches the Guid and value-option fields through
		/// CompareFlatNodesWithComparer.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			var tobj = (FlatGraphNode)obj;
			if (this is not null)
			{
				if ((FlatGraphNode)obj is not null)
				{
					int num;
					num = (this.ModuleSortIndex > tobj.ModuleSortIndex ? 1 : 0) - (this.ModuleSortIndex < tobj.ModuleSortIndex ? 1 : 0);
					if (num < 0)
					{
						return num;
					}
					return OnPremUsagesReport.CompareFlatNodesWithComparer(comp, this, tobj, num, null);
				}
				else
				{
					return 1;
				}

			}
			else
			{
				if ((FlatGraphNode)obj is not null)
				{
					return -1;
				}
				else
				{
					return 0;
				}

			}

		}
		/// <summary>
		/// Delegates to HashFlatNode with the given comparer.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			if (this is not null)
			{
				return OnPremUsagesReport.HashFlatNode(comp, this, null);
			}
			else
			{
				return 0;
			}

		}
		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		/// <summary>
		/// Checks sort order, module id through the comparer, publisher, module name, version and
		/// object type, then hands the remaining fields to EqualsNodeFields. The first mismatch
		/// returns false.
		/// </summary>
		internal bool Equals(FlatGraphNode obj, IEqualityComparer comp)
		{
			if (this is not null)
			{
				if (obj is not null)
				{
					if (this.ModuleSortIndex == obj.ModuleSortIndex)
					{
						if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, this.ModuleGuid, obj.ModuleGuid))
						{
							if (string.Equals(this.ModulePublisherName, obj.ModulePublisherName))
							{
								if (string.Equals(this.ModuleDisplayName, obj.ModuleDisplayName))
								{
									if (string.Equals(this.ModuleVersionString, obj.ModuleVersionString))
									{
										if (this.ObjectKind == obj.ObjectKind)
										{
											return OnPremUsagesReport.EqualsNodeFields(this, obj, comp, null);
										}
										else
										{
											return false;
										}

									}
									else
									{
										return false;
									}

								}
								else
								{
									return false;
								}

							}
							else
							{
								return false;
							}

						}
						else
						{
							return false;
						}

					}
					else
					{
						return false;
					}

				}
				else
				{
					return false;
				}

			}
			else
			{
				if (obj is not null)
				{
					return false;
				}
				else
				{
					return true;
				}

			}

		}
		public bool Equals(object obj, IEqualityComparer comp)
		{
			var temp = obj as FlatGraphNode;
			if (temp is not null)
			{
				return Equals(temp, comp);
			}
			else
			{
				return false;
			}

		}
		/// <summary>
		/// Comparer-free equality. Sort order, module id (with ER semantics) and publisher are
		/// checked here, and everything else in EqualsNodeIdentity.
		/// </summary>
		public bool Equals(FlatGraphNode obj)
		{
			if (this is not null)
			{
				if (obj is not null)
				{
					if (this.ModuleSortIndex == obj.ModuleSortIndex)
					{
						if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Guid>(this.ModuleGuid, obj.ModuleGuid))
						{
							if (string.Equals(this.ModulePublisherName, obj.ModulePublisherName))
							{
								return OnPremUsagesReport.EqualsNodeIdentity(this, obj, null);
							}
							else
							{
								return false;
							}

						}
						else
						{
							return false;
						}

					}
					else
					{
						return false;
					}

				}
				else
				{
					return false;
				}

			}
			else
			{
				if (obj is not null)
				{
					return false;
				}
				else
				{
					return true;
				}

			}

		}
		public sealed override bool Equals(object obj)
		{
			FlatGraphNode temp = obj as FlatGraphNode;
			if (temp is not null)
			{
				return Equals(temp);
			}
			else
			{
				return false;
			}

		}
	}
	[Serializable]
	internal sealed partial class UsageTupleToContextualMapper : FSharpFunc<Tuple<long, long, bool>, ContextualizedGraphUsage>
	{
		/// <summary>
		/// Forest the mapper reads to resolve the node ids in each (usage, declaration, flag)
		/// tuple. ProjectUsagesStep builds one mapper per run from the forest returned by
		/// ContextualizeNodesAsync.
		/// </summary>
		public Forest<long, GraphNode> forest;
		[DebuggerNonUserCode]
		internal UsageTupleToContextualMapper(Forest<long, GraphNode> forest)
		{
			this.forest = forest;
		}
	}
	/// <summary>
	/// Async body that completes immediately, handing the stored (usages, forest) pair to the
	/// success continuation. This is how the find pipeline returns its final value.
	/// </summary>
	[Serializable]
	internal sealed class AsyncResultReturn : FSharpFunc<AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>> value;
		[DebuggerNonUserCode]
		internal AsyncResultReturn(Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>> value)
		{
			this.value = value;
		}
		public override AsyncReturn Invoke(AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> ctxt)
		{
			return AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>.Success(ctxt, value);
		}
	}
	/// <summary>
	/// Last stage of FindAsync. It maps every usage-declaration tuple to a ContextualizedGraphUsage
	/// through the forest, materializes the results into an immutable array before reporting step
	/// 5, and returns them paired with the forest.
	/// </summary>
	[Serializable]
	internal sealed class ProjectUsagesStep : FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>>
	{
		public ObservableProgressInfo progress;
		public ImmutableArray<Tuple<long, long, bool>> usageDeclTuples;
		public Forest<long, GraphNode> forest;
		[DebuggerNonUserCode]
		internal ProjectUsagesStep(ObservableProgressInfo progress, ImmutableArray<Tuple<long, long, bool>> usageDeclTuples, Forest<long, GraphNode> forest)
		{
			this.progress = progress;
			this.usageDeclTuples = usageDeclTuples;
			this.forest = forest;
		}
		public override FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> Invoke(Unit unitValue)
		{
			// CreateRange enumerates the lazy Seq.map exactly once, so any failure in the mapper
			// surfaces here, before progress reaches Completed.
			var results = ImmutableArray.CreateRange<ContextualizedGraphUsage>(
				SeqModule.Map<Tuple<long, long, bool>, ContextualizedGraphUsage>(
					new UsageTupleToContextualMapper(forest),
					usageDeclTuples
				)
			);
			// Step 5 equals the total of 5, so the tracker shows the find as finished before the
			// value is returned.
			progress.GoTo(5u, "Completed");
			var value2 = new Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>(results, forest);
			return AsyncPrimitives.MakeAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(new AsyncResultReturn(value2));
		}
	}
	/// <summary>
	/// Async body that runs suspendResume and then continues with binder, so projection waits on
	/// the caller's suspend signal.
	/// </summary>
	[Serializable]
	internal sealed class BindSuspendResumeStep : FSharpFunc<AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>, AsyncReturn>
	{
		public FSharpAsync<Unit> suspendResume;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder;
		[DebuggerNonUserCode]
		internal BindSuspendResumeStep(FSharpAsync<Unit> suspendResume, FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder)
		{
			this.suspendResume = suspendResume;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> ctxt)
		{
			return AsyncPrimitives.Bind<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, Unit>(ctxt, suspendResume, binder);
		}
	}
	/// <summary>
	/// Receives the forest from ContextualizeNodesAsync and reports step 4 right away, before
	/// waiting on suspendResume. ProjectUsagesStep runs only after that wait.
	/// </summary>
	[Serializable]
	internal sealed class ProjectUsagesAfterForestStep : FSharpFunc<Forest<long, GraphNode>, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>>
	{
		public FSharpAsync<Unit> suspendResume;
		public ObservableProgressInfo progress;
		public ImmutableArray<Tuple<long, long, bool>> usageDeclTuples;
		[DebuggerNonUserCode]
		internal ProjectUsagesAfterForestStep(FSharpAsync<Unit> suspendResume, ObservableProgressInfo progress, ImmutableArray<Tuple<long, long, bool>> usageDeclTuples)
		{
			this.suspendResume = suspendResume;
			this.progress = progress;
			this.usageDeclTuples = usageDeclTuples;
		}
		public override FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> Invoke(Forest<long, GraphNode> forest)
		{
			progress.GoTo(4u, "Projecting OnPrem usages");
			FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder = new ProjectUsagesStep(progress, usageDeclTuples, forest);
			return AsyncPrimitives.MakeAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(new BindSuspendResumeStep(suspendResume, binder));
		}
	}
	/// <summary>
	/// Runs the contextualization async and passes its forest to the binder.
	/// </summary>
	[Serializable]
	internal sealed class BindForestComputationStep : FSharpFunc<AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Forest<long, GraphNode>> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Forest<long, GraphNode>, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder;
		[DebuggerNonUserCode]
		internal BindForestComputationStep(FSharpAsync<Forest<long, GraphNode>> computation, FSharpFunc<Forest<long, GraphNode>, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> ctxt)
		{
			return AsyncPrimitives.Bind<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, Forest<long, GraphNode>>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// Asks the graph service for a forest covering the distinct ids of both usages and
	/// declarations, so every tuple can later be resolved against that single forest.
	/// </summary>
	[Serializable]
	internal sealed class ContextualizeNodesStep : FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>>
	{
		public ISpecializedCodeGraphService service;
		public FSharpAsync<Unit> suspendResume;
		public ObservableProgressInfo progress;
		public ImmutableArray<Tuple<long, long, bool>> usageDeclTuples;
		public ImmutableArray<long> uniqueNodeIds;
		[DebuggerNonUserCode]
		internal ContextualizeNodesStep(ISpecializedCodeGraphService service, FSharpAsync<Unit> suspendResume, ObservableProgressInfo progress, ImmutableArray<Tuple<long, long, bool>> usageDeclTuples, ImmutableArray<long> uniqueNodeIds)
		{
			this.service = service;
			this.suspendResume = suspendResume;
			this.progress = progress;
			this.usageDeclTuples = usageDeclTuples;
			this.uniqueNodeIds = uniqueNodeIds;
		}
		public override FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> Invoke(Unit unitValue)
		{
			// The ids are de-duplicated, so a declaration used in many places is requested only
			// once.
			var computation = service.ContextualizeNodesAsync(uniqueNodeIds);
			FSharpFunc<Forest<long, GraphNode>, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder = new ProjectUsagesAfterForestStep(suspendResume, progress, usageDeclTuples);
			return AsyncPrimitives.MakeAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(new BindForestComputationStep(computation, binder));
		}
	}
	/// <summary>
	/// Waits on suspendResume after step 3 and before contextualization starts.
	/// </summary>
	[Serializable]
	internal sealed class BindContextualizeStep : FSharpFunc<AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>, AsyncReturn>
	{
		public FSharpAsync<Unit> suspendResume;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder;
		[DebuggerNonUserCode]
		internal BindContextualizeStep(FSharpAsync<Unit> suspendResume, FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder)
		{
			this.suspendResume = suspendResume;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> ctxt)
		{
			return AsyncPrimitives.Bind<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, Unit>(ctxt, suspendResume, binder);
		}
	}
	/// <summary>
	/// Materializes the parsed rows into tuples, then the distinct ids in first-seen order, reports
	/// step 3, and then waits on suspendResume.
	/// </summary>
	[Serializable]
	internal sealed class DistinctNodeIdsStep : FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>>
	{
		public ISpecializedCodeGraphService service;
		public FSharpAsync<Unit> suspendResume;
		public ObservableProgressInfo progress;
		public FSharpList<SparqlResult> sparqlJsonResults;
		[DebuggerNonUserCode]
		internal DistinctNodeIdsStep(ISpecializedCodeGraphService service, FSharpAsync<Unit> suspendResume, ObservableProgressInfo progress, FSharpList<SparqlResult> sparqlJsonResults)
		{
			this.service = service;
			this.suspendResume = suspendResume;
			this.progress = progress;
			this.sparqlJsonResults = sparqlJsonResults;
		}
		public override FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> Invoke(Unit unitValue)
		{
			// Materialized once because the tuples are read twice: here for the ids, and later by
			// ProjectUsagesStep.
			var usageDeclTuples = ImmutableArray.CreateRange<Tuple<long, long, bool>>(SparqlUsageTupleSequence(sparqlJsonResults));
			var uniqueNodeIds = ImmutableArray.CreateRange<long>(SeqModule.Distinct<long>(UniqueNodeIdSequence(usageDeclTuples)));
			progress.GoTo(3u, "Contextualizing OnPrem usages");
			FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder = new ContextualizeNodesStep(service, suspendResume, progress, usageDeclTuples, uniqueNodeIds);
			return AsyncPrimitives.MakeAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(new BindContextualizeStep(suspendResume, binder));
		}
	}
	/// <summary>
	/// Waits on suspendResume between reading the result list and building tuples.
	/// </summary>
	[Serializable]
	internal sealed class BindDistinctNodeIdsStep : FSharpFunc<AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>, AsyncReturn>
	{
		public FSharpAsync<Unit> suspendResume;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder;
		[DebuggerNonUserCode]
		internal BindDistinctNodeIdsStep(FSharpAsync<Unit> suspendResume, FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder)
		{
			this.suspendResume = suspendResume;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> ctxt)
		{
			return AsyncPrimitives.Bind<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, Unit>(ctxt, suspendResume, binder);
		}
	}
	/// <summary>
	/// Receives the fully read result list, reports step 2, and hands the list on after
	/// suspendResume.
	/// </summary>
	[Serializable]
	internal sealed class ParseResultSetStep : FSharpFunc<FSharpList<SparqlResult>, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>>
	{
		public ISpecializedCodeGraphService service;
		public FSharpAsync<Unit> suspendResume;
		public ObservableProgressInfo progress;
		[DebuggerNonUserCode]
		internal ParseResultSetStep(ISpecializedCodeGraphService service, FSharpAsync<Unit> suspendResume, ObservableProgressInfo progress)
		{
			this.service = service;
			this.suspendResume = suspendResume;
			this.progress = progress;
		}
		public override FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> Invoke(FSharpList<SparqlResult> sparqlJsonResults)
		{
			// Steps 1 and 2 share this title. Step 1 marks the stream as received, and step 2
			// marks the list as read.
			progress.GoTo(2u, "Parsing OnPrem usages");
			FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder = new DistinctNodeIdsStep(service, suspendResume, progress, sparqlJsonResults);
			return AsyncPrimitives.MakeAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(new BindDistinctNodeIdsStep(suspendResume, binder));
		}
	}
	/// <summary>
	/// Runs the list-reading async and feeds its list to ParseResultSetStep.
	/// </summary>
	[Serializable]
	internal sealed class BindParseResultSetStep : FSharpFunc<AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<FSharpList<SparqlResult>> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<FSharpList<SparqlResult>, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder;
		[DebuggerNonUserCode]
		internal BindParseResultSetStep(FSharpAsync<FSharpList<SparqlResult>> computation, FSharpFunc<FSharpList<SparqlResult>, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> ctxt)
		{
			return AsyncPrimitives.Bind<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, FSharpList<SparqlResult>>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// Parses the JSON result stream as an async sequence and collects it into an F# list. The
	/// whole result set is held in memory before any row is interpreted.
	/// </summary>
	[Serializable]
	internal sealed class ReadResultSetStep : FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>>
	{
		public ISpecializedCodeGraphService service;
		public FSharpAsync<Unit> suspendResume;
		public ObservableProgressInfo progress;
		public SparqlResultsStream resultStream;
		[DebuggerNonUserCode]
		internal ReadResultSetStep(ISpecializedCodeGraphService service, FSharpAsync<Unit> suspendResume, ObservableProgressInfo progress, SparqlResultsStream resultStream)
		{
			this.service = service;
			this.suspendResume = suspendResume;
			this.progress = progress;
			this.resultStream = resultStream;
		}
		public override FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> Invoke(Unit unitValue)
		{
			// toListAsync finishes only after the last row, so JSON parse errors surface from this
			// await.
			var computation = AsyncSeq.toListAsync<SparqlResult>(SparqlResultSetJsonParser.ParseResultSetAsync(resultStream));
			FSharpFunc<FSharpList<SparqlResult>, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder = new ParseResultSetStep(service, suspendResume, progress);
			return AsyncPrimitives.MakeAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(new BindParseResultSetStep(computation, binder));
		}
	}
	/// <summary>
	/// Waits on suspendResume after the query has returned its stream and before the stream is
	/// read.
	/// </summary>
	[Serializable]
	internal sealed class BindReadResultSetStep : FSharpFunc<AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>, AsyncReturn>
	{
		public FSharpAsync<Unit> suspendResume;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder;
		[DebuggerNonUserCode]
		internal BindReadResultSetStep(FSharpAsync<Unit> suspendResume, FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder)
		{
			this.suspendResume = suspendResume;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> ctxt)
		{
			return AsyncPrimitives.Bind<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, Unit>(ctxt, suspendResume, binder);
		}
	}
	/// <summary>
	/// Receives the stream from the SPARQL call and reports step 1. Reading is deferred to
	/// ReadResultSetStep, after suspendResume.
	/// </summary>
	[Serializable]
	internal sealed class QueryResultStreamStep : FSharpFunc<SparqlResultsStream, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>>
	{
		public ISpecializedCodeGraphService service;
		public FSharpAsync<Unit> suspendResume;
		public ObservableProgressInfo progress;
		[DebuggerNonUserCode]
		internal QueryResultStreamStep(ISpecializedCodeGraphService service, FSharpAsync<Unit> suspendResume, ObservableProgressInfo progress)
		{
			this.service = service;
			this.suspendResume = suspendResume;
			this.progress = progress;
		}
		public override FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> Invoke(SparqlResultsStream resultStream)
		{
			progress.GoTo(1u, "Parsing OnPrem usages");
			FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder = new ReadResultSetStep(service, suspendResume, progress, resultStream);
			return AsyncPrimitives.MakeAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(new BindReadResultSetStep(suspendResume, binder));
		}
	}
	/// <summary>
	/// Runs the query async and passes its result stream on.
	/// </summary>
	[Serializable]
	internal sealed class BindQueryResultStreamStep : FSharpFunc<AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<SparqlResultsStream> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<SparqlResultsStream, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder;
		[DebuggerNonUserCode]
		internal BindQueryResultStreamStep(FSharpAsync<SparqlResultsStream> computation, FSharpFunc<SparqlResultsStream, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> ctxt)
		{
			return AsyncPrimitives.Bind<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, SparqlResultsStream>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// Sends the fixed OnPremUsagesQuery SPARQL text to the graph service. That query's usage,
	/// declaration and isObjectScope variables are what SparqlUsageTupleSequence reads.
	/// </summary>
	[Serializable]
	internal sealed class ExecuteOnPremQueryStep : FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>>
	{
		public ISpecializedCodeGraphService service;
		public FSharpAsync<Unit> suspendResume;
		public ObservableProgressInfo progress;
		[DebuggerNonUserCode]
		internal ExecuteOnPremQueryStep(ISpecializedCodeGraphService service, FSharpAsync<Unit> suspendResume, ObservableProgressInfo progress)
		{
			this.service = service;
			this.suspendResume = suspendResume;
			this.progress = progress;
		}
		public override FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> Invoke(Unit unitValue)
		{
			var onPremUsagesQuery = OnPremUsagesQuery.Sparql;
			var computation = service.ExecuteSparqlSelectResultAsync(onPremUsagesQuery);
			FSharpFunc<SparqlResultsStream, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder = new QueryResultStreamStep(service, suspendResume, progress);
			return AsyncPrimitives.MakeAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(new BindQueryResultStreamStep(computation, binder));
		}
	}
	/// <summary>
	/// First suspendResume wait of the find pipeline, between step 0 and the query.
	/// </summary>
	[Serializable]
	internal sealed class BindExecuteOnPremQueryStep : FSharpFunc<AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>, AsyncReturn>
	{
		public FSharpAsync<Unit> suspendResume;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder;
		[DebuggerNonUserCode]
		internal BindExecuteOnPremQueryStep(FSharpAsync<Unit> suspendResume, FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder)
		{
			this.suspendResume = suspendResume;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> ctxt)
		{
			return AsyncPrimitives.Bind<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, Unit>(ctxt, suspendResume, binder);
		}
	}
	/// <summary>
	/// Runs inside the telemetry activity. It wraps the caller's IProgress in an
	/// ObservableProgressInfo with a total of 5 and reports step 0 before anything else.
	/// </summary>
	[Serializable]
	internal sealed class FindUsagesActivityStep : FSharpFunc<Activity, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>>
	{
		public ISpecializedCodeGraphService service;
		public IProgress<ProgressInfo> progress;
		public FSharpAsync<Unit> suspendResume;
		[DebuggerNonUserCode]
		internal FindUsagesActivityStep(ISpecializedCodeGraphService service, IProgress<ProgressInfo> progress, FSharpAsync<Unit> suspendResume)
		{
			this.service = service;
			this.progress = progress;
			this.suspendResume = suspendResume;
		}
		public override FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> Invoke(Activity activity)
		{
			// A fresh tracker is created for each run, so step numbers restart at 0 whenever the
			// async is started again.
			var progress = new ObservableProgressInfo()
			{
				Progress = this.progress,
				Total = FSharpValueOption<uint>.NewValueSome(5u)
			};
			progress.GoTo(0u, "Finding OnPrem usages");
			FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>> binder = new ExecuteOnPremQueryStep(service, suspendResume, progress);
			return AsyncPrimitives.MakeAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(new BindExecuteOnPremQueryStep(suspendResume, binder));
		}
	}
	/// <summary>
	/// Starts the "OnPremUsagesReport.Find" activity and disposes it when the find pipeline ends,
	/// whether it completes or fails.
	/// </summary>
	[Serializable]
	internal sealed class FindUsagesUsingStep : FSharpFunc<Unit, FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>>
	{
		public ISpecializedCodeGraphService service;
		public IProgress<ProgressInfo> progress;
		public FSharpAsync<Unit> suspendResume;
		[DebuggerNonUserCode]
		internal FindUsagesUsingStep(ISpecializedCodeGraphService service, IProgress<ProgressInfo> progress, FSharpAsync<Unit> suspendResume)
		{
			this.service = service;
			this.progress = progress;
			this.suspendResume = suspendResume;
		}
		public override FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> Invoke(Unit unitVar)
		{
			return DefaultAsyncBuilder.Using<Activity, Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(PrismTelemetry.activitySource.StartActivity("OnPremUsagesReport.Find"), new FindUsagesActivityStep(service, progress, suspendResume));
		}
	}
	/// <summary>
	/// Inputs for SaveCsvAsync: the graph service to query, a workspace symbol index, a factory for
	/// the output stream, the suspend/resume async awaited between stages, the progress sink, and a
	/// logger.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class Options
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly ISpecializedCodeGraphService GraphService;
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public ISpecializedCodeGraphService Service
		{
			[DebuggerNonUserCode]
			get
			{
				return GraphService;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly WorkspaceSymbolIndex SymbolIndex;
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public WorkspaceSymbolIndex Symbols
		{
			[DebuggerNonUserCode]
			get
			{
				return SymbolIndex;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FSharpFunc<Unit, Stream> StreamOpener;
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		public FSharpFunc<Unit, Stream> OpenStream
		{
			[DebuggerNonUserCode]
			get
			{
				return StreamOpener;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FSharpAsync<Unit> SuspendSignal;
		[CompilationMapping(SourceConstructFlags.Field, 3)]
		[CompilationMapping(SourceConstructFlags.Field, 3)]
		public FSharpAsync<Unit> SuspendResume
		{
			[DebuggerNonUserCode]
			get
			{
				return SuspendSignal;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly IProgress<ProgressInfo> ProgressSink;
		[CompilationMapping(SourceConstructFlags.Field, 4)]
		[CompilationMapping(SourceConstructFlags.Field, 4)]
		public IProgress<ProgressInfo> Progress
		{
			[DebuggerNonUserCode]
			get
			{
				return ProgressSink;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly ILogger LogSink;
		[CompilationMapping(SourceConstructFlags.Field, 5)]
		[CompilationMapping(SourceConstructFlags.Field, 5)]
		public ILogger Logger
		{
			[DebuggerNonUserCode]
			get
			{
				return LogSink;
			}
		}
		[DynamicDependency(
			  DynamicallyAccessedMemberTypes.PublicFields
			| DynamicallyAccessedMemberTypes.NonPublicFields
			| DynamicallyAccessedMemberTypes.PublicProperties
			| DynamicallyAccessedMemberTypes.NonPublicProperties
			, typeof(Options)
		)]
		public Options(ISpecializedCodeGraphService service, WorkspaceSymbolIndex symbols, FSharpFunc<Unit, Stream> openStream, FSharpAsync<Unit> suspendResume, IProgress<ProgressInfo> progress, ILogger logger)
		{
			this.GraphService = service;
			this.SymbolIndex = symbols;
			this.StreamOpener = openStream;
			this.SuspendSignal = suspendResume;
			this.ProgressSink = progress;
			this.LogSink = logger;
		}
		public sealed override string ToString()
		{
			return PrintFormatToString(new PrintfFormat<FSharpFunc<Options, string>, Unit, string, string, Options>("%+A")).Invoke(this);
		}
	}
	/// <summary>
	/// Bridges FindAsync's progress into the report's tracker by copying only the title. The inner
	/// step numbers and total are dropped, so the outer tracker keeps its own four steps while
	/// showing the inner stage names.
	/// </summary>
	[Serializable]
	internal sealed class ProgressTitleForwarder
	{
		public ObservableProgressInfo progress;
		public ProgressTitleForwarder(ObservableProgressInfo progress)
		{
			this.progress = progress;
		}
		internal void Invoke(ProgressInfo x)
		{
			progress.Title = x.Title;
		}
	}
	/// <summary>
	/// Sort key for CSV rows, built from the usage node (Item1) and the row's scope flag. The order
	/// is scope flag, module sort order, publisher, module name, object type, object name, then
	/// usage position. F# structural tuple comparison puts false before true, compares strings
	/// ordinally, and ranks ValueNone positions before ValueSome. So a row with flag false in
	/// module order 9 still precedes a row with flag true in module order 1.
	/// </summary>
	[Serializable]
	internal sealed class UsageSortKeySelector : FSharpFunc<Tuple<FlatGraphNode, FlatGraphNode, bool>, Tuple<bool, int, string, string, ObjectType, string, FSharpValueOption<int>>>
	{
		[DebuggerNonUserCode]
		internal UsageSortKeySelector()
		{
		}
		public override Tuple<bool, int, string, string, ObjectType, string, FSharpValueOption<int>> Invoke(Tuple<FlatGraphNode, FlatGraphNode, bool> tupledArg)
		{
			FlatGraphNode usage = tupledArg.Item1;
			bool isObjectScope = tupledArg.Item3;
			// Item2, the declaration node, plays no part in the key.
			return new Tuple<bool, int, string, string, ObjectType, string, FSharpValueOption<int>>(isObjectScope, usage.ModuleSortIndex, usage.ModulePublisherName, usage.ModuleDisplayName, usage.ObjectKind, usage.ObjectLabel, usage.NodePositionValue);
		}
		/// <summary>
		/// Shared instance, since the selector holds no state.
		/// </summary>
		internal static readonly UsageSortKeySelector SortKeyInstance = new UsageSortKeySelector();
	}
	/// <summary>
	/// Async body that succeeds at once with unit. Shared as a singleton because it holds no state.
	/// </summary>
	[Serializable]
	internal sealed class CompletedAsyncActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerNonUserCode]
		internal CompletedAsyncActivation()
		{
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncActivation<Unit>.Success(ctxt, null);
		}
		internal static readonly CompletedAsyncActivation CompletedInstance = new CompletedAsyncActivation();
	}
	/// <summary>
	/// Continuation that ignores its unit input and returns an already-completed async. It closes
	/// the chain after WriteLineAsync.
	/// </summary>
	[Serializable]
	internal sealed class UnitAsyncThunk : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		[DebuggerNonUserCode]
		internal UnitAsyncThunk()
		{
		}
		public override FSharpAsync<Unit> Invoke(Unit unitValue)
		{
			return AsyncPrimitives.MakeAsync<Unit>(CompletedAsyncActivation.CompletedInstance);
		}
		internal static readonly UnitAsyncThunk UnitThunkInstance = new UnitAsyncThunk();
	}
	/// <summary>
	/// Runs computation, then binder; both produce unit.
	/// </summary>
	[Serializable]
	internal sealed class BindUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
		[DebuggerNonUserCode]
		internal BindUnitStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// Writes the writer's line terminator and then finishes. The terminator is Environment.NewLine
	/// unless the writer's NewLine was changed.
	/// </summary>
	[Serializable]
	internal sealed class WriteLineStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public StreamWriter output;
		[DebuggerNonUserCode]
		internal WriteLineStep(StreamWriter output)
		{
			this.output = output;
		}
		public override FSharpAsync<Unit> Invoke(Unit unitValue)
		{
			var computation = FSharpAsync.AwaitTask(output.WriteLineAsync());
			FSharpFunc<Unit, FSharpAsync<Unit>> binder = UnitAsyncThunk.UnitThunkInstance;
			return AsyncPrimitives.MakeAsync<Unit>(new BindUnitStep(computation, binder));
		}
	}
	/// <summary>
	/// Unit-valued bind: runs computation, then the async that binder returns.
	/// </summary>
	[Serializable]
	internal sealed class ChainUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
		[DebuggerNonUserCode]
		internal ChainUnitStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}
	[Serializable]
	internal sealed partial class WriteUsageRowStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		/// <summary>
		/// Writer and scope flag this step uses once the row's usage and declaration nodes have
		/// been written.
		/// </summary>
		public StreamWriter output;
		public bool isObjectScope;
		[DebuggerNonUserCode]
		internal WriteUsageRowStep(StreamWriter output, bool isObjectScope)
		{
			this.output = output;
			this.isObjectScope = isObjectScope;
		}
	}
	/// <summary>
	/// Runs the declaration write, then WriteUsageRowStep for the same row.
	/// </summary>
	[Serializable]
	internal sealed class ChainWriteUsageRowStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
		[DebuggerNonUserCode]
		internal ChainWriteUsageRowStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// Second part of a row: writes the declaration node with WriteNodeAsync, then continues with
	/// the row's scope flag.
	/// </summary>
	[Serializable]
	internal sealed class WriteDeclarationStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public StreamWriter output;
		public bool isObjectScope;
		public FlatGraphNode decl;
		[DebuggerNonUserCode]
		internal WriteDeclarationStep(StreamWriter output, bool isObjectScope, FlatGraphNode decl)
		{
			this.output = output;
			this.isObjectScope = isObjectScope;
			this.decl = decl;
		}
		public override FSharpAsync<Unit> Invoke(Unit unitValue)
		{
			// WriteNodeAsync returns a Task of unit. It is awaited, so the declaration text always
			// follows the usage text on the same writer.
			var computation = FSharpAsync.AwaitTask<Unit>(WriteNodeAsync(output, decl));
			FSharpFunc<Unit, FSharpAsync<Unit>> binder = new WriteUsageRowStep(output, isObjectScope);
			return AsyncPrimitives.MakeAsync<Unit>(new ChainWriteUsageRowStep(computation, binder));
		}
	}
	/// <summary>
	/// Runs the usage write, then WriteDeclarationStep.
	/// </summary>
	[Serializable]
	internal sealed class ChainDeclarationStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
		[DebuggerNonUserCode]
		internal ChainDeclarationStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// Per-row body of the write loop. It writes the usage node (Item1), then the declaration node
	/// (Item2), then passes the flag (Item3) on. Each write is awaited before the next starts, so
	/// the parts of a row keep their order and rows never interleave.
	/// </summary>
	[Serializable]
	internal sealed class WriteUsageRowsStep : FSharpFunc<Tuple<FlatGraphNode, FlatGraphNode, bool>, FSharpAsync<Unit>>
	{
		public StreamWriter output;
		[DebuggerNonUserCode]
		internal WriteUsageRowsStep(StreamWriter output)
		{
			this.output = output;
		}
		public override FSharpAsync<Unit> Invoke(Tuple<FlatGraphNode, FlatGraphNode, bool> row)
		{
			FlatGraphNode first = row.Item1;
			bool item = row.Item3;
			FlatGraphNode second = row.Item2;
			var computation = FSharpAsync.AwaitTask<Unit>(WriteNodeAsync(output, first));
			FSharpFunc<Unit, FSharpAsync<Unit>> binder = new WriteDeclarationStep(output, item, second);
			return AsyncPrimitives.MakeAsync<Unit>(new ChainDeclarationStep(computation, binder));
		}
	}
	/// <summary>
	/// Marks step 4 of 4 once every row has been written. This runs inside the writer and stream
	/// scopes, so buffered text may still be flushed by disposal after Completed is reported.
	/// </summary>
	[Serializable]
	internal sealed class ReportCompletedStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public ObservableProgressInfo progress;
		[DebuggerNonUserCode]
		internal ReportCompletedStep(ObservableProgressInfo progress)
		{
			this.progress = progress;
		}
		public override FSharpAsync<Unit> Invoke(Unit unitVar)
		{
			progress.GoTo(4u, "Completed");
			return DefaultAsyncBuilder.Zero();
		}
	}
	/// <summary>
	/// Ignores its input and returns the stored async, letting a prebuilt computation serve as the
	/// second half of a sequence.
	/// </summary>
	[Serializable]
	internal sealed class ContinueWithStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation2;
		[DebuggerNonUserCode]
		internal ContinueWithStep(FSharpAsync<Unit> computation2)
		{
			this.computation2 = computation2;
		}
		public override FSharpAsync<Unit> Invoke(Unit unitVar0)
		{
			return computation2;
		}
	}
	/// <summary>
	/// Runs computation1 to the end, then the async produced by part2.
	/// </summary>
	[Serializable]
	internal sealed class SequenceUnitStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation1;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
		[DebuggerNonUserCode]
		internal SequenceUnitStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
		{
			this.computation1 = computation1;
			this.part2 = part2;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
		}
	}
	/// <summary>
	/// Loops over the sorted rows in array order, one awaited row at a time, then runs the
	/// completion report.
	/// </summary>
	[Serializable]
	internal sealed class WriteAllRowsStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public ObservableProgressInfo progress;
		public Tuple<FlatGraphNode, FlatGraphNode, bool>[] usageXdeclArray;
		public StreamWriter output;
		[DebuggerNonUserCode]
		internal WriteAllRowsStep(ObservableProgressInfo progress, Tuple<FlatGraphNode, FlatGraphNode, bool>[] usageXdeclArray, StreamWriter output)
		{
			this.progress = progress;
			this.usageXdeclArray = usageXdeclArray;
			this.output = output;
		}
		public override FSharpAsync<Unit> Invoke(Unit unitValue)
		{
			// For enumerates the array when the async runs, so rows are written in the order
			// SortUsagesStep left them.
			var computation = DefaultAsyncBuilder.For<Tuple<FlatGraphNode, FlatGraphNode, bool>>(usageXdeclArray, new WriteUsageRowsStep(output));
			// Delayed so the progress update runs after the loop, not while this step builds the
			// chain.
			var computation2 = DefaultAsyncBuilder.Delay<Unit>(new ReportCompletedStep(progress));
			FSharpFunc<Unit, FSharpAsync<Unit>> part2 = new ContinueWithStep(computation2);
			return AsyncPrimitives.MakeAsync<Unit>(new SequenceUnitStep(computation, part2));
		}
	}
	/// <summary>
	/// Awaits the header write before the row loop starts.
	/// </summary>
	[Serializable]
	internal sealed class BindWriteHeaderStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
		[DebuggerNonUserCode]
		internal BindWriteHeaderStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// Writes the header with WriteHeaderAsync and then all rows to the same writer, so the header
	/// is always the first text in the stream.
	/// </summary>
	[Serializable]
	internal sealed class WriteWithWriterStep : FSharpFunc<StreamWriter, FSharpAsync<Unit>>
	{
		public ObservableProgressInfo progress;
		public Tuple<FlatGraphNode, FlatGraphNode, bool>[] usageXdeclArray;
		[DebuggerNonUserCode]
		internal WriteWithWriterStep(ObservableProgressInfo progress, Tuple<FlatGraphNode, FlatGraphNode, bool>[] usageXdeclArray)
		{
			this.progress = progress;
			this.usageXdeclArray = usageXdeclArray;
		}
		public override FSharpAsync<Unit> Invoke(StreamWriter output)
		{
			// The second argument is the F# unit value.
			var computation = FSharpAsync.AwaitTask<Unit>(WriteHeaderAsync(output, null));
			FSharpFunc<Unit, FSharpAsync<Unit>> binder = new WriteAllRowsStep(progress, usageXdeclArray, output);
			return AsyncPrimitives.MakeAsync<Unit>(new BindWriteHeaderStep(computation, binder));
		}
	}
	/// <summary>
	/// Wraps the opened stream in a StreamWriter that uses the default UTF-8 encoding without a
	/// byte-order mark. The writer is disposed when writing ends or fails, which flushes buffered
	/// text and also closes the underlying stream.
	/// </summary>
	[Serializable]
	internal sealed class WriteToStreamStep : FSharpFunc<Stream, FSharpAsync<Unit>>
	{
		public ObservableProgressInfo progress;
		public Tuple<FlatGraphNode, FlatGraphNode, bool>[] usageXdeclArray;
		[DebuggerNonUserCode]
		internal WriteToStreamStep(ObservableProgressInfo progress, Tuple<FlatGraphNode, FlatGraphNode, bool>[] usageXdeclArray)
		{
			this.progress = progress;
			this.usageXdeclArray = usageXdeclArray;
		}
		public override FSharpAsync<Unit> Invoke(Stream stream)
		{
			return DefaultAsyncBuilder.Using<StreamWriter, Unit>(new StreamWriter(stream), new WriteWithWriterStep(progress, usageXdeclArray));
		}
	}
	/// <summary>
	/// Calls options.OpenStream once and disposes the stream after writing. An exception from the
	/// opener fails the run before any output is written.
	/// </summary>
	[Serializable]
	internal sealed class OpenOutputStreamStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public Options options;
		public ObservableProgressInfo progress;
		public Tuple<FlatGraphNode, FlatGraphNode, bool>[] usageXdeclArray;
		[DebuggerNonUserCode]
		internal OpenOutputStreamStep(Options options, ObservableProgressInfo progress, Tuple<FlatGraphNode, FlatGraphNode, bool>[] usageXdeclArray)
		{
			this.options = options;
			this.progress = progress;
			this.usageXdeclArray = usageXdeclArray;
		}
		public override FSharpAsync<Unit> Invoke(Unit unitValue)
		{
			// The opener is invoked when this step runs, after sorting and the suspend wait, not
			// when SaveCsvAsync is called.
			return DefaultAsyncBuilder.Using<Stream, Unit>(options.StreamOpener.Invoke(null), new WriteToStreamStep(progress, usageXdeclArray));
		}
	}
	/// <summary>
	/// Waits on SuspendSignal between sorting and opening the output.
	/// </summary>
	[Serializable]
	internal sealed class BindOpenOutputStreamStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
		[DebuggerNonUserCode]
		internal BindOpenOutputStreamStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// Sorts the row array in place with UsageSortKeySelector, reports step 3, waits on
	/// SuspendSignal, then opens the output. Array.sortInPlaceBy is not stable, so rows with equal
	/// keys (same flag, module, object and usage position) may come out in any order relative to
	/// each other.
	/// </summary>
	[Serializable]
	internal sealed class SortUsagesStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public Options options;
		public ObservableProgressInfo progress;
		public Tuple<FlatGraphNode, FlatGraphNode, bool>[] usageXdeclArray;
		[DebuggerNonUserCode]
		internal SortUsagesStep(Options options, ObservableProgressInfo progress, Tuple<FlatGraphNode, FlatGraphNode, bool>[] usageXdeclArray)
		{
			this.options = options;
			this.progress = progress;
			this.usageXdeclArray = usageXdeclArray;
		}
		public override FSharpAsync<Unit> Invoke(Unit unitValue)
		{
			// The array is mutated, and the same array instance is carried on to the writing
			// steps.
			ArrayModule.SortInPlaceBy<Tuple<FlatGraphNode, FlatGraphNode, bool>, Tuple<bool, int, string, string, ObjectType, string, FSharpValueOption<int>>>(UsageSortKeySelector.SortKeyInstance, usageXdeclArray);
			progress.GoTo(3u, "Writing sorted resuls");
			var computation = options.SuspendSignal;
			FSharpFunc<Unit, FSharpAsync<Unit>> binder = new OpenOutputStreamStep(options, progress, usageXdeclArray);
			return AsyncPrimitives.MakeAsync<Unit>(new BindOpenOutputStreamStep(computation, binder));
		}
	}
	/// <summary>
	/// Runs a unit async, then the sort step.
	/// </summary>
	[Serializable]
	internal sealed class BindSortUsagesStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
		[DebuggerNonUserCode]
		internal BindSortUsagesStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}
	[Serializable]
	internal sealed partial class FlattenResultsState : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		/// <summary>
		/// State carried from the find results into the flattening stage: options for the later
		/// stages, the report's progress tracker, the usages, and the forest they were resolved
		/// against.
		/// </summary>
		public Options options;
		public ObservableProgressInfo progress;
		public ImmutableArray<ContextualizedGraphUsage> results;
		public Forest<long, GraphNode> forest;
		[DebuggerNonUserCode]
		internal FlattenResultsState(Options options, ObservableProgressInfo progress, ImmutableArray<ContextualizedGraphUsage> results, Forest<long, GraphNode> forest)
		{
			this.options = options;
			this.progress = progress;
			this.results = results;
			this.forest = forest;
		}
	}
	/// <summary>
	/// Waits on SuspendSignal before flattening begins.
	/// </summary>
	[Serializable]
	internal sealed class BindFlattenResultsStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
		[DebuggerNonUserCode]
		internal BindFlattenResultsStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// Receives FindAsync's (usages, forest) pair, reports step 1 of 4, and hands both to
	/// FlattenResultsState after the suspend wait.
	/// </summary>
	[Serializable]
	internal sealed class FlattenContextualResultsStep : FSharpFunc<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, FSharpAsync<Unit>>
	{
		public Options options;
		public ObservableProgressInfo progress;
		[DebuggerNonUserCode]
		internal FlattenContextualResultsStep(Options options, ObservableProgressInfo progress)
		{
			this.options = options;
			this.progress = progress;
		}
		public override FSharpAsync<Unit> Invoke(Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>> findResult)
		{
			ImmutableArray<ContextualizedGraphUsage> results = findResult.Item1;
			Forest<long, GraphNode> source = findResult.Item2;
			progress.GoTo(1u, "Flattening contextual results");
			var computation = options.SuspendSignal;
			FSharpFunc<Unit, FSharpAsync<Unit>> binder = new FlattenResultsState(options, progress, results, source);
			return AsyncPrimitives.MakeAsync<Unit>(new BindFlattenResultsStep(computation, binder));
		}
	}
	/// <summary>
	/// Runs FindAsync and feeds its pair to FlattenContextualResultsStep. A failure anywhere in the
	/// find pipeline ends the report here, before any stream is opened.
	/// </summary>
	[Serializable]
	internal sealed class BindFindResultsStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, FSharpAsync<Unit>> binder;
		[DebuggerNonUserCode]
		internal BindFindResultsStep(FSharpAsync<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>> computation, FSharpFunc<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// Creates the report's tracker with a total of 4 and a Progress&lt;ProgressInfo&gt; that
	/// forwards only titles into it, then starts FindAsync with that forwarder.
	/// </summary>
	[Serializable]
	internal sealed class FindUsagesSetupStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public Options options;
		[DebuggerNonUserCode]
		internal FindUsagesSetupStep(Options options)
		{
			this.options = options;
		}
		public override FSharpAsync<Unit> Invoke(Unit unitValue)
		{
			var progress = new ObservableProgressInfo
			{
				Progress = options.ProgressSink,
				Total = FSharpValueOption<uint>.NewValueSome(4u)
			};
			// Progress<T> posts each report to the SynchronizationContext captured here, or to the
			// thread pool when there is none. Title updates can therefore arrive after FindAsync
			// has already moved on.
			var titleForwarder = new Progress<ProgressInfo>(new Action<ProgressInfo>(new ProgressTitleForwarder(progress).Invoke));
			// FindAsync gets the forwarder rather than the sink, so its five inner steps never
			// move the outer step counter.
			var computation = FindAsync(options.GraphService, titleForwarder, options.SuspendSignal);
			FSharpFunc<Tuple<ImmutableArray<ContextualizedGraphUsage>, Forest<long, GraphNode>>, FSharpAsync<Unit>> binder = new FlattenContextualResultsStep(options, progress);
			return AsyncPrimitives.MakeAsync<Unit>(new BindFindResultsStep(computation, binder));
		}
	}
	[Serializable]
	internal sealed class BindFindUsagesSetupStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpAsync<Unit> computation;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
		[DebuggerNonUserCode]
		internal BindFindUsagesSetupStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
		{
			this.computation = computation;
			this.binder = binder;
		}
		public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
		{
			return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
		}
	}
	/// <summary>
	/// First action inside the SaveCsv activity. It asserts the OnPremUsagesReport license feature
	/// before any query or output, then waits on SuspendSignal.
	/// </summary>
	[Serializable]
	internal sealed class AssertLicenseStep : FSharpFunc<Activity, FSharpAsync<Unit>>
	{
		public Options options;
		[DebuggerNonUserCode]
		internal AssertLicenseStep(Options options)
		{
			this.options = options;
		}
		public override FSharpAsync<Unit> Invoke(Activity activity)
		{
			LicenseManager.Instance.Assert(PrismFeature.OnPremUsagesReport);
			var computation = options.SuspendSignal;
			FSharpFunc<Unit, FSharpAsync<Unit>> binder = new FindUsagesSetupStep(options);
			return AsyncPrimitives.MakeAsync<Unit>(new BindFindUsagesSetupStep(computation, binder));
		}
	}
	/// <summary>
	/// Starts the "OnPremUsagesReport.SaveCsv" activity and disposes it when the whole report ends,
	/// whether it completes or fails.
	/// </summary>
	[Serializable]
	internal sealed class SaveCsvStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public Options options;
		[DebuggerNonUserCode]
		internal SaveCsvStep(Options options)
		{
			this.options = options;
		}
		public override FSharpAsync<Unit> Invoke(Unit unitVar)
		{
			return DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("OnPremUsagesReport.SaveCsv"), new AssertLicenseStep(options));
		}
	}
}
