/*
 * Converts dependency-path search results into Model Context Protocol data records, and converts
 * wire kinds back to index types. toPathEdge turns each hop into an edge by building a path object
 * for both ends with toPathObject and mapping each of its dependency types through toWireKind.
 * ofWireKind does the reverse mapping for kinds that arrive on the wire. truncationHint turns an
 * optional cut of the search into advice text for the caller. The methods share no state and need
 * no call order.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.WorkspaceQuery;
using Vallavan.Syntax;

namespace Vallavan.Services.ModelContextProtocol.Tools;

internal static partial class DependencyPathHelpers
{
	/// <summary>The event-subscription kinds: the table trigger ones, the page ones and the general one.</summary>
	internal static bool isEventSubscription(ObjectDependencyType t) =>
		(t >= ObjectDependencyType.OnBeforeInsertEventSubscription && t <= ObjectDependencyType.OnAfterValidateEventSubscription)
		|| (t >= ObjectDependencyType.AnyEventSubscription && t <= ObjectDependencyType.OnAfterActionEventSubscription);

	/// <summary>
	/// Maps an index dependency type to the narrower wire enum by testing the named kinds one exact
	/// value at a time, then the subscription ranges, then falling back.
	/// </summary>
	internal static ObjectDependencyMcpData.McpObjectDependencyKind toWireKind(ObjectDependencyType t)
	{
		if (t == ObjectDependencyType.SourceTableProperty)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.SourceTableProperty;
		}
		if (t == ObjectDependencyType.ReportDataItem)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.ReportDataItem;
		}
		if (t == ObjectDependencyType.QueryDataItem)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.QueryDataItem;
		}
		if (t == ObjectDependencyType.XmlPortTableElement)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.XmlPortTableElement;
		}
		if (t == ObjectDependencyType.PagePart)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.PagePart;
		}
		if (t == ObjectDependencyType.TableRelationProperty)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.TableRelationProperty;
		}
		if (t == ObjectDependencyType.PermissionProperty)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.PermissionProperty;
		}
		if (t == ObjectDependencyType.CalcFormulaProperty)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.CalcFormulaProperty;
		}
		if (t == ObjectDependencyType.Variable)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.Variable;
		}
		if (t == ObjectDependencyType.Parameter)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.Parameter;
		}
		if (t == ObjectDependencyType.CodeObjectName)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.CodeObjectName;
		}
		if (t == ObjectDependencyType.CodeObjectId)
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.CodeObjectId;
		}
		// Every trigger-specific subscription kind is sent as the one wire kind.
		if (isEventSubscription(t))
		{
			return ObjectDependencyMcpData.McpObjectDependencyKind.EventSubscription;
		}
		// Any type that is neither named above nor inside the subscription ranges lands here, so
		// several index kinds can share this wire value and ofWireKind returns
		// ObjectReferenceProperty for all of them.
		return ObjectDependencyMcpData.McpObjectDependencyKind.ObjectReferenceProperty;
	}

	/// <summary>
	/// Inverse of toWireKind. EventSubscription comes back as the general subscription kind, so a
	/// round trip loses the trigger. An enum value outside the listed cases throws MatchFailureException.
	/// </summary>
	internal static ObjectDependencyType ofWireKind(ObjectDependencyMcpData.McpObjectDependencyKind k)
	{
		// Each wire kind maps to the index type of the same name, so detail is lost only for kinds
		// that toWireKind merged into one wire value.
		return k switch
		{
			ObjectDependencyMcpData.McpObjectDependencyKind.SourceTableProperty => ObjectDependencyType.SourceTableProperty, 
			ObjectDependencyMcpData.McpObjectDependencyKind.ReportDataItem => ObjectDependencyType.ReportDataItem, 
			ObjectDependencyMcpData.McpObjectDependencyKind.QueryDataItem => ObjectDependencyType.QueryDataItem, 
			ObjectDependencyMcpData.McpObjectDependencyKind.XmlPortTableElement => ObjectDependencyType.XmlPortTableElement, 
			ObjectDependencyMcpData.McpObjectDependencyKind.PagePart => ObjectDependencyType.PagePart, 
			ObjectDependencyMcpData.McpObjectDependencyKind.ObjectReferenceProperty => ObjectDependencyType.ObjectReferenceProperty, 
			ObjectDependencyMcpData.McpObjectDependencyKind.TableRelationProperty => ObjectDependencyType.TableRelationProperty, 
			ObjectDependencyMcpData.McpObjectDependencyKind.PermissionProperty => ObjectDependencyType.PermissionProperty, 
			ObjectDependencyMcpData.McpObjectDependencyKind.CalcFormulaProperty => ObjectDependencyType.CalcFormulaProperty, 
			ObjectDependencyMcpData.McpObjectDependencyKind.Variable => ObjectDependencyType.Variable, 
			ObjectDependencyMcpData.McpObjectDependencyKind.Parameter => ObjectDependencyType.Parameter, 
			ObjectDependencyMcpData.McpObjectDependencyKind.CodeObjectName => ObjectDependencyType.CodeObjectName, 
			ObjectDependencyMcpData.McpObjectDependencyKind.CodeObjectId => ObjectDependencyType.CodeObjectId, 
			ObjectDependencyMcpData.McpObjectDependencyKind.EventSubscription => ObjectDependencyType.EventSubscription, 
			_ => throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForCAL\\src\\Services\\ModelContextProtocol\\Tools\\FindDependencyPathsTool.fs", 155, 14), 
		};
	}

	/// <summary>
	/// Builds the record for one end of a hop, with the name from the symbol index, the kind and
	/// optional numeric id from the reference, and a prism: link when a path can be formed.
	/// </summary>
	internal static DependencyPathMcpData.PathObject toPathObject(WorkspaceSymbolIndex symbols, ObjectReference oref)
	{
		string objectName = ObjectDependencyHelpers.displayName(symbols, oref);
		ObjectType type = PrismToolServiceHelper.objectTypeOfRef(oref);
		FSharpOption<PrismPath> prismPath;
		// Any exception while forming the path is swallowed and leaves the link absent, so one
		// unresolvable object does not fail the whole result.
		try
		{
			// A null or empty display name gives no path, so PrismPath.Object is called only when
			// a name exists.
			prismPath = ((string.IsNullOrEmpty(objectName) ? null : FSharpOption<PrismPath>.Some(PrismPath.Object(Vallavan.Services.WorkspaceQuery.SymbolsQuery.objectStepKind(type), objectName))));
		}
		catch (Exception)
		{
			prismPath = null;
		}
		FSharpOption<PrismPath> fSharpOption = prismPath;
		Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKind kind = Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKindModule.toData(type);
		string name = objectName;
		FSharpOption<int> objectId = PrismToolServiceHelper.tryObjectId(oref);
		FSharpOption<string> prismPath2;
		// A None option is null here, so this test covers both None and a Some without a
		// PrismPath, and only a real path produces a link string.
		if (!(fSharpOption?.Value is PrismPath prismPath3))
		{
			prismPath2 = null;
		}
		else
		{
			PrismPath prismPath4 = prismPath3;
			// The link is the "prism:" prefix followed by the path's string form; a path that
			// prints as P gives "prism:P".
			prismPath2 = FSharpOption<string>.Some("prism:" + prismPath4);
		}
		return new DependencyPathMcpData.PathObject(kind, name, objectId, prismPath2);
	}

	internal static DependencyPathMcpData.PathEdge toPathEdge(WorkspaceSymbolIndex symbols, DependencyPathHop hop)
	{
		// The set becomes a list in the set's sorted order before mapping. Because all
		// trigger-specific subscription kinds map to one wire kind, an edge whose hop carries
		// several of them lists EventSubscription more than once.
		return new DependencyPathMcpData.PathEdge(toPathObject(symbols, hop.fromReference), toPathObject(symbols, hop.toReference), ListModule.Map<ObjectDependencyType, ObjectDependencyMcpData.McpObjectDependencyKind>(FSharpFunc<ObjectDependencyType, ObjectDependencyMcpData.McpObjectDependencyKind>.FromConverter((ObjectDependencyType t) => toWireKind(t)), SetModule.ToList<ObjectDependencyType>(hop.dependencyTypes)));
	}

	internal static FSharpOption<string> truncationHint(int maxPaths, FSharpOption<DependencyPathCut> cut)
	{
		FSharpOption<DependencyPathCut> fSharpOption = cut;
		if (fSharpOption == null)
		{
			// An uncut search needs no hint, so the caller gets None.
			return null;
		}
		// Tag 1 is the cut that gets the edge-budget message, and every other cut tag is answered
		// as a limit on the path count.
		if (fSharpOption.Value.Tag != 1)
		{
			if (maxPaths < 50)
			{
				// Suggests doubling maxPaths, capped at 50: maxPaths 20 suggests 40, while 30
				// doubles to 60 and is clamped to 50.
				int num = maxPaths * 2;
				int num2 = ((num < 50) ? num : 50);
				int item = num2;
				return FSharpOption<string>.Some($"More paths exist than the {maxPaths} found, and paging does not reach them. Call again with maxPaths:{item}.");
			}
			// At 50 or above no larger maxPaths is offered, so the hint points to narrowing by
			// dependency types or depth instead.
			return FSharpOption<string>.Some($"More paths exist than the {maxPaths} found, and {maxPaths} is the most maxPaths allows. Narrow the search with dependencyTypes, or lower maxDepth to keep only the shorter paths.");
		}
		// Raising maxPaths cannot help once the edge budget ran out, so only narrowing the search
		// is advised.
		return FSharpOption<string>.Some("The search used up its edge budget before finding every path; a larger maxPaths would not reach further. Narrow the search with dependencyTypes, or lower maxDepth to keep only the shorter paths.");
	}
}
