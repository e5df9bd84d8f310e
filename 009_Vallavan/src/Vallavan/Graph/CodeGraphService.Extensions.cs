/*
 * Extension methods on ICodeGraphService that read per-symbol translation errors and graph node
 * ids from the workspace graph index, and that run SPARQL queries whose JSON rows are streamed and
 * mapped into typed results. Every query method builds a lazy sequence: nothing runs until
 * enumeration, then a telemetry activity is started, the query text comes from SparqlQueries, and
 * rows are streamed through QueryJsonSequence, which asks ExecuteQueryStreamAsync for JSON. Each
 * row's URIs are parsed with RdfUriActivePatterns, and a row that does not parse is dropped with
 * an "UnknownSparqlResultShape" event instead of failing the sequence. All query methods except
 * FindContextFreeFlows record a failure on the activity and rethrow it with its original stack
 * trace. ContextFreeGraphNode is the id-and-label result of flow queries, with structural equality
 * and ordering.
 */
using System;
using System.Collections;
using System.Collections.Frozen;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Text.Json;
using System.Threading;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph.Sparql;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Semantics;
using Support;
using static FSharp.Control.AsyncSeqExtensions;

namespace Vallavan.Graph;

public static partial class CodeGraphServiceExtensions {
	/// Default JSON serializer options for graph results.
	internal static JsonSerializerOptions DefaultJsonSerializerOptions => GraphResultComparers.JsonOptions;

	/// <summary>
	/// Gets the syntax translation error recorded in the index for the given symbol, if any.
	/// </summary>
	/// <param name="symbol">The symbol to look up.</param>
	/// <returns>An optional exception for the symbol.</returns>
	public static FSharpOption<Exception> TryGetSymbolException(this ICodeGraphService theService, int symbol) {
		var errors = theService.Configuration.WorkspaceGraphIndex.syntaxTranslationErrors;
		Exception ex = null;
		// On a miss TryGetValue leaves ex null, but that value is discarded and None is returned,
		// so a symbol without a recorded error never yields Some.
		if (errors.TryGetValue(symbol, out ex)) {
			return FSharpOption<Exception>.Some(ex);
		}
		return FSharpOption<Exception>.None;
	}

	/// <summary>
	/// Gets the name-resolution translation error recorded in the index for the given symbol, if any.
	/// </summary>
	/// <param name="symbol">The symbol to look up.</param>
	/// <returns>An optional exception for the symbol.</returns>
	public static FSharpOption<Exception> TryGetSymbolDiagnostic(this ICodeGraphService theService, int symbol) {
		// Same lookup as TryGetSymbolException, except that it reads the name-resolution error
		// table instead of the syntax one.
		var errors = theService.Configuration.WorkspaceGraphIndex.nameResolutionTranslationErrors;
		Exception ex = null;
		if (errors.TryGetValue(symbol, out ex)) {
			return FSharpOption<Exception>.Some(ex);
		}
		return FSharpOption<Exception>.None;
	}

	/// <summary>
	/// Executes a SPARQL query against the graph, deserializing the results into typed objects.
	/// </summary>
	/// <param name="query">The SPARQL query string to execute.</param>
	/// <param name="serializerSettings">Optional JSON serializer settings for result deserialization. When omitted, the serializer's defaults are used.</param>
	/// <typeparam name="TResult">The type to deserialize each result into.</typeparam>
	/// <returns>An asynchronous sequence of typed results from the query.</returns>
	public static FSharp.Control.IAsyncEnumerable<TResult> QueryJsonSequence<TResult>(this ICodeGraphService theService,
	                                                                                   string query,
	                                                                                   [OptionalArgument] FSharpOption<JsonSerializerOptions> serializerSettings = null) {
		// Delay means no query is sent until enumeration starts, and each new enumeration sends it
		// again. The Bind on FSharpAsync.CancellationToken picks up the token of the enumerating
		// computation so deserialization can be cancelled. Using disposes the results stream when
		// the sequence completes, fails or is abandoned.
		return asyncSeq.Delay(FuncConvert.FromFunc((Unit start) =>
			asyncSeq.Bind(FSharpAsync.CancellationToken, FuncConvert.FromFunc((CancellationToken cancellationToken) =>
				asyncSeq.Bind(ExecuteQueryStreamAsync(theService, query), FuncConvert.FromFunc((SparqlResultsStream sparqlStream) =>
					asyncSeq.Using(sparqlStream, FuncConvert.FromFunc((SparqlResultsStream stream) => {
						System.Collections.Generic.IAsyncEnumerable<TResult> elements;
						// A null serializerSettings is F# None, and passing null options makes
						// System.Text.Json use its defaults. DeserializeAsyncEnumerable expects
						// the stream to hold a top-level JSON array and yields its elements one at
						// a time as they are read.
						if (serializerSettings != null) {
							elements = JsonSerializer.DeserializeAsyncEnumerable<TResult>(stream.innerStream, serializerSettings.Value, cancellationToken);
						} else {
							elements = JsonSerializer.DeserializeAsyncEnumerable<TResult>(stream.innerStream, (JsonSerializerOptions)null, cancellationToken);
						}
						// Adapts the BCL async enumerable to an F# AsyncSeq so callers can compose
						// it with the AsyncSeq combinators used throughout this class.
						return AsyncSeq.ofAsyncEnum(elements);
					}))))))));
	}

	/// <summary>
	/// Sends the query and asks for the results as JSON.
	/// </summary>
	internal static FSharpAsync<SparqlResultsStream> ExecuteQueryStreamAsync(ICodeGraphService theService, string query) =>
		theService.ExecuteSparqlAsync(query, SetModule.Singleton(SparqlResultsFormat.Json));

	/// <summary>
	/// The graph node of the declaration (else the identifier) with this local key in the object.
	/// </summary>
	public static FSharpValueOption<long> TryGetNodeIdFromKey(this ICodeGraphService theService,
	                                                          int objectSymbol,
	                                                          int localKey) {
		// Two-level lookup: the object's symbol selects a per-object dictionary keyed by local
		// key. Declarations are checked first, so a key present in both tables yields the
		// declaration node. For example, object 7 with key 120 only in the identifier table yields
		// that identifier node. A missing object in either table just falls through to the next
		// check.
		var index = theService.Configuration.WorkspaceGraphIndex;
		if (index.declarationIndices.TryGetValue(objectSymbol, out var declarations) && declarations.TryGetValue(localKey, out var declarationNode)) {
			return FSharpValueOption<long>.NewValueSome(declarationNode);
		}
		if (index.identifierIndices.TryGetValue(objectSymbol, out var identifiers) && identifiers.TryGetValue(localKey, out var identifierNode)) {
			return FSharpValueOption<long>.NewValueSome(identifierNode);
		}
		return FSharpValueOption<long>.ValueNone;
	}

	/// <summary>
	/// The graph node of a declaration: the object node for an object, else the node filed under
	/// the declaration's identifier position in its object; ValueNone when the object or the
	/// declaration is not in the graph.
	/// </summary>
	public static FSharpValueOption<long> __n4f1d46e1a55f795db232a1b3(ICodeGraphService theService,
	                                                                 SemanticAnalysis.DeclarationReference declarationReference,
	                                                                 WorkspaceSymbolIndex symbols) {
		Vallavan.Workspace.QualifiedObjectReference objectRef;
		SemanticAnalysis.DeclarationReference local;
		// Only these two reference kinds name an object. An external reference carries the object
		// plus an inner reference to the local declaration, and any other kind has no node.
		switch (declarationReference) {
			case SemanticAnalysis.DeclarationReference.ExternalReference external:
				objectRef = external.Item1;
				local = external.Item2;
				break;
			case SemanticAnalysis.DeclarationReference.ObjectReference o:
				objectRef = o.Item;
				local = null;
				break;
			default:
				return FSharpValueOption<long>.ValueNone;
		}
		// The object's symbol in the AL index, or its place in the C/AL index, as the translation files it.
		var objectSymbol = symbols.TryExactlyOneObjectSymbol(objectRef);
		// If the reference cannot be resolved to an object symbol there is nothing to look up in
		// the graph index.
		if (!objectSymbol.IsSome) {
			return FSharpValueOption<long>.ValueNone;
		}
		// A plain object reference, or an external reference whose inner reference is itself an
		// object reference, maps to the object's own node in objectIndex rather than to a
		// per-object local key.
		if (local == null || local is SemanticAnalysis.DeclarationReference.ObjectReference) {
			return theService.Configuration.WorkspaceGraphIndex.objectIndex.TryGetValue(objectSymbol.Item, out var objectNode)
				? FSharpValueOption<long>.NewValueSome(objectNode)
				: FSharpValueOption<long>.ValueNone;
		}
		// The local key is the start offset of the declaration's identifier, so the same int
		// overload serves both navigation keys and declaration references.
		return TryGetNodeIdFromKey(theService, objectSymbol.Item, local.Identifier.Position.StartIndex);
	}

	/// <summary>
	/// Looks up a navigation key to find the corresponding graph node ID.
	/// </summary>
	/// <param name="key">The navigation key containing an object reference and optional local key.</param>
	/// <param name="symbols">The workspace symbol index for resolving object references.</param>
	/// <returns>The graph node ID if found; otherwise, <see langword="ValueNone" />.</returns>
	public static FSharpValueOption<long> TryGetNodeIdFromKey(this ICodeGraphService theService,
	                                                          NavigationKey key,
	                                                          WorkspaceSymbolIndex symbols) {
		// Resolves the object with TryContextFreeObjectSymbol, unlike the declaration overload
		// above. The key's LocalKey is then passed through unchanged.
		var objectSymbol = symbols.TryContextFreeObjectSymbol(key.ObjectReference);
		if (!objectSymbol.IsSome) {
			return FSharpValueOption<long>.ValueNone;
		}
		return TryGetNodeIdFromKey(theService, objectSymbol.Item, key.LocalKey);
	}

	/// <summary>
	/// Finds all context-free flows starting from the specified graph node.
	/// </summary>
	/// <param name="originNodeId">The graph node ID to start traversal from.</param>
	/// <param name="direction">The direction to follow flows.</param>
	/// <param name="limit">Optional maximum number of flows to return.</param>
	/// <param name="detail">Optional detail level for the result. Defaults to the service's default detail level.</param>
	/// <param name="logger">Optional logger for diagnostic output.</param>
	/// <returns>An asynchronous sequence of graph nodes representing the flows.</returns>
	public static FSharp.Control.IAsyncEnumerable<ContextFreeGraphNode> FindContextFreeFlows(this ICodeGraphService theService,
	                                                                                         long originNodeId,
	                                                                                         FlowDirection direction,
	                                                                                         [OptionalArgument] FSharpOption<int> limit = null,
	                                                                                         [OptionalArgument] FSharpOption<FlowDetail> detail = null,
	                                                                                         [OptionalArgument] FSharpOption<Serilog.ILogger> logger = null) {
		// The activity is started only when enumeration begins and is disposed by Using when the
		// sequence ends. The tags set here describe the request before any detail level is
		// resolved.
		return asyncSeq.Delay(FuncConvert.FromFunc((Unit start) =>
			asyncSeq.Using(PrismTelemetry.activitySource.StartActivity("ICodeGraphService.FindContextFreeFlowsAsync"),
			               FuncConvert.FromFunc((Activity activity) => {
				               OpenTelemetryExtensions.SetTag(activity, "service.id", theService.Configuration.ServiceId);

				               OpenTelemetryExtensions.SetTag(activity, "node.id", originNodeId);

				               OpenTelemetryExtensions.SetTag(activity, "direction", direction);

				               // The limit is tagged only when given. It is passed to the query
				               // builder as an option either way.
				               if (limit != null) {
					               OpenTelemetryExtensions.SetTag(activity, "limit", limit.Value);
				               }

				               // OnCancel registers a callback that fires if the enclosing async
				               // is cancelled while the registration is alive. Using disposes it
				               // when the sequence ends, so a cancellation after that logs
				               // nothing. Logging happens only if a logger was supplied.
				               return asyncSeq.Delay(FuncConvert.FromFunc((Unit next) =>
					               asyncSeq.Bind(
						               FSharpAsync.OnCancel(FuncConvert.FromAction(() => {
							               if (logger != null) {
								               logger.Value.Debug("ICodeGraphService FindContextFreeFlowsAsync cancelled");
							               }
						               })),
						               FuncConvert.FromFunc((IDisposable cancelRegistration) =>
							               asyncSeq.Using(cancelRegistration, FuncConvert.FromFunc((IDisposable registration) => {
								               // The configured FlowDetail serves both as the
								               // fallback and as the set of levels a caller may
								               // request: a requested level the configuration does
								               // not contain is silently replaced by the configured
								               // one.
								               var defaultDetail = theService.Configuration.FlowDetail;

								               FlowDetail effectiveDetail;
								               if (detail != null && defaultDetail.Contains(detail.Value)) {
									               // Let it override, but only when it's explicitly permitted
									               effectiveDetail = detail.Value;
								               } else {
									               // Otherwise, use the default detail level
									               effectiveDetail = defaultDetail;
								               }

								               OpenTelemetryExtensions.SetTag(activity, "flow_detail", effectiveDetail);

								               // The query is built after the detail level is
								               // resolved, so the flow_detail tag and the query
								               // always agree.
								               var query = SparqlQueries.GetFlowsSparql(originNodeId, direction, limit, effectiveDetail);

								               return AsyncSeq.collect(
									               FuncConvert.FromFunc((JsonShapes.Flow tempResult) => {
										               // A row is kept only if flowResult parses as a node
										               // id. The label from flowType is a value option
										               // stored as is, so a node whose type does not parse
										               // is still emitted, with no label.
										               var nodeId = RdfUriActivePatterns.MatchNodeId(tempResult.flowResult);
										               if (nodeId.IsSome) {
											               var nodeLabel = RdfUriActivePatterns.MatchNodeLabel(tempResult.flowType);
											               return AsyncSeq.singleton(new ContextFreeGraphNode(nodeId.Item, nodeLabel));
										               }

										               OpenTelemetryExtensions.AddEvent(activity, "UnknownSparqlResultShape");

										               return AsyncSeq.empty<ContextFreeGraphNode>();
									               }),
									               theService.QueryJsonSequence<JsonShapes.Flow>(query, FSharpOption<JsonSerializerOptions>.Some(DefaultJsonSerializerOptions)));
							               }))))));
			               }))));
	}

	/// <summary>
	/// Runs the fixed ProceduralCommitsQuery with no parameters and maps each row through
	/// CommitShapeMapper. Unlike FindContextFreeFlows, the cancellation message always goes to the
	/// configuration's logger.
	/// </summary>
	public static FSharp.Control.IAsyncEnumerable<CommitAnalysisResult> FindProceduralCommits(this ICodeGraphService theService) {
		return asyncSeq.Delay(FuncConvert.FromFunc((Unit start) =>
			asyncSeq.Using(PrismTelemetry.activitySource.StartActivity("ICodeGraphService.FindProceduralCommitsAsync"),
			               FuncConvert.FromFunc((Activity activity) =>
				               asyncSeq.Bind(
					               FSharpAsync.OnCancel(FuncConvert.FromAction(() =>
						               theService.Configuration.Logger.Debug("Workspace commit analysis canceled"))),
					               FuncConvert.FromFunc((IDisposable onCancel) =>
						               asyncSeq.Using(onCancel, FuncConvert.FromFunc((IDisposable registration) => {
							               OpenTelemetryExtensions.SetTag(activity, "service.id", theService.Configuration.ServiceId);

							               // The TryWith wraps a Delay, so exceptions thrown while
							               // building the query or streaming rows are caught. The
							               // activity's Using is outside the TryWith, so the
							               // activity is still alive when the handler records the
							               // exception.
							               return asyncSeq.TryWith(
								               asyncSeq.Delay(FuncConvert.FromFunc((Unit run) => {
									               var index = theService.Configuration.WorkspaceGraphIndex;

									               // The graph index and its reverse node-to-object map
									               // are read once per enumeration and shared by every
									               // row through the mapper.
									               var revObjectIndex = index.reverseObjectIndex;

									               var query = SparqlQueries.ProceduralCommitsQuery.Sparql;

									               return AsyncSeq.collect(
										               new CommitShapeMapper(activity, index, revObjectIndex),
										               theService.QueryJsonSequence<JsonShapes.Commit>(query, FSharpOption<JsonSerializerOptions>.Some(DefaultJsonSerializerOptions)));
								               })),
								               FuncConvert.FromFunc((Exception ex) => ReportAndRethrow<CommitAnalysisResult>(activity, ex)));
						               }))))))));
	}

	/// <summary>
	/// Finds the objects that are committed and rimmed by a specific statement.
	/// </summary>
	public static FSharp.Control.IAsyncEnumerable<long> FindProceduralCommitsOut(this ICodeGraphService theService, long originNodeId) {
		// Yields the graph node ids found in the nodeName column, without mapping them to object
		// symbols. This method registers no cancellation callback.
		return asyncSeq.Delay(FuncConvert.FromFunc((Unit start) =>
			asyncSeq.Using(PrismTelemetry.activitySource.StartActivity("ICodeGraphService.FindProceduralCommitsOutAsync"),
			               FuncConvert.FromFunc((Activity activity) => {
				               OpenTelemetryExtensions.SetTag(activity, "service.id", theService.Configuration.ServiceId);

				               OpenTelemetryExtensions.SetTag(activity, "node.id", originNodeId);

				               return asyncSeq.TryWith(
					               asyncSeq.Delay(FuncConvert.FromFunc((Unit run) => {
						               var query = SparqlQueries.GetProceduralCommittingSparql(originNodeId);

						               return AsyncSeq.collect(
							               FuncConvert.FromFunc((JsonShapes.Node tempResult) => {
								               var tableId = RdfUriActivePatterns.MatchNodeId(tempResult.nodeName);
								               if (tableId.IsSome) {
									               return AsyncSeq.singleton(tableId.Item);
								               }

								               OpenTelemetryExtensions.AddEvent(activity, "UnknownSparqlResultShape");

								               return AsyncSeq.empty<long>();
							               }),
							               theService.QueryJsonSequence<JsonShapes.Node>(query, FSharpOption<JsonSerializerOptions>.Some(DefaultJsonSerializerOptions)));
					               })),
					               FuncConvert.FromFunc((Exception ex) => ReportAndRethrow<long>(activity, ex)));
			               }))));
	}

	/// <summary>
	/// Query for procedures <b>declared</b> by the object.
	/// </summary>
	public static FSharp.Control.IAsyncEnumerable<RimdAnalysisResult> FindProceduralRimd(this ICodeGraphService theService, int baseObjectSymbol) {
		// A row is used only if all three of declTable, declOwner and declDispatchType parse. Both
		// node ids are then translated back to object symbols through reverseObjectIndex before a
		// result is built.
		return asyncSeq.Delay(FuncConvert.FromFunc((Unit start) =>
			asyncSeq.Using(PrismTelemetry.activitySource.StartActivity("ICodeGraphService.FindProceduralRimdAsync"),
			               FuncConvert.FromFunc((Activity activity) => {
				               OpenTelemetryExtensions.SetTag(activity, "service.id", theService.Configuration.ServiceId);
				               OpenTelemetryExtensions.SetTag(activity, "base_object.symbol", baseObjectSymbol);

				               return asyncSeq.TryWith(
					               asyncSeq.Delay(FuncConvert.FromFunc((Unit run) => {
						               var query = SparqlQueries.GetProceduralRimdSparql(baseObjectSymbol);

						               // The index is read inside Delay, so the configuration's
						               // index at enumeration time is used, not the one at call
						               // time.
						               var index = theService.Configuration.WorkspaceGraphIndex;

						               return AsyncSeq.collect(
							               FuncConvert.FromFunc((JsonShapes.Rimd tempResult) => {
								               var table = RdfUriActivePatterns.MatchNodeId(tempResult.declTable);
								               var declOwner = RdfUriActivePatterns.MatchNodeId(tempResult.declOwner);
								               var dispatchType = RdfUriActivePatterns.MatchNodeLabel(tempResult.declDispatchType);

								               if (table.IsSome && declOwner.IsSome && dispatchType.IsSome) {
									               var tableId = table.Item;
									               var declOwnerId = declOwner.Item;

									               int calledObject;
									               // Both reverse lookups run before either is checked.
									               // The table is tested first, so a row missing both
									               // records only TableObjectNotInGraphIndex.
									               var hasCalledObject = index.reverseObjectIndex.TryGetValue(tableId, out calledObject);

									               int rDeclOwnerObject;
									               var hasDeclOwnerObject = index.reverseObjectIndex.TryGetValue(declOwnerId, out rDeclOwnerObject);

									               if (!hasCalledObject) {
										               OpenTelemetryExtensions.AddEvent<object>(activity,
										                                                        "TableObjectNotInGraphIndex",
										                                                        new[] { new Tuple<string, object>("table", tableId) });

										               return AsyncSeq.empty<RimdAnalysisResult>();
									               }

									               if (!hasDeclOwnerObject) {
										               OpenTelemetryExtensions.AddEvent<object>(activity,
										                                                        "DeclOwnerNotInGraphIndex",
										                                                        new[] { new Tuple<string, object>("declOwner", declOwnerId) });

										               return AsyncSeq.empty<RimdAnalysisResult>();
									               }

									               // Arguments in order: the owner's object symbol,
									               // declLocalKey exactly as deserialized, the table's
									               // object symbol, and the parsed dispatch type.
									               return AsyncSeq.singleton(new RimdAnalysisResult(rDeclOwnerObject,
									                                                                tempResult.declLocalKey,
									                                                                calledObject,
									                                                                dispatchType.Item));
								               }

								               OpenTelemetryExtensions.AddEvent(activity, "UnknownSparqlResultShape");

								               return AsyncSeq.empty<RimdAnalysisResult>();
							               }),
							               theService.QueryJsonSequence<JsonShapes.Rimd>(query, FSharpOption<JsonSerializerOptions>.Some(DefaultJsonSerializerOptions)));
					               })),
					               FuncConvert.FromFunc((Exception ex) => ReportAndRethrow<RimdAnalysisResult>(activity, ex)));
			               }))));
	}

	/// <summary>
	/// Each row needs both a rimdingNode id and a dispatchType label. Unlike FindProceduralRimd,
	/// the node id is returned raw, not mapped to an object symbol.
	/// </summary>
	public static FSharp.Control.IAsyncEnumerable<RimdingAnalysisResult> FindProceduralRimding(this ICodeGraphService theService, long originNodeId, long tableId) {
		return asyncSeq.Delay(FuncConvert.FromFunc((Unit start) =>
			asyncSeq.Using(PrismTelemetry.activitySource.StartActivity("ICodeGraphService.FindProceduralRimdingAsync"),
			               FuncConvert.FromFunc((Activity activity) => {
				               OpenTelemetryExtensions.SetTag(activity, "service.id", theService.Configuration.ServiceId);

				               OpenTelemetryExtensions.SetTag(activity, "node.id", originNodeId);

				               OpenTelemetryExtensions.SetTag(activity, "table.id", tableId);

				               return asyncSeq.TryWith(
					               asyncSeq.Delay(FuncConvert.FromFunc((Unit run) => {
						               var query = SparqlQueries.GetProceduralRimdingSparql(originNodeId, tableId);

						               return AsyncSeq.collect(
							               FuncConvert.FromFunc((JsonShapes.Rimding tempResult) => {
								               var defOwner = RdfUriActivePatterns.MatchNodeId(tempResult.rimdingNode);
								               if (defOwner.IsSome) {
									               var defName = RdfUriActivePatterns.MatchNodeLabel(tempResult.dispatchType);
									               if (defName.IsSome) {
										               return AsyncSeq.singleton(new RimdingAnalysisResult(defOwner.Item, defName.Item));
									               }
								               }

								               OpenTelemetryExtensions.AddEvent(activity, "UnknownSparqlResultShape");

								               return AsyncSeq.empty<RimdingAnalysisResult>();
							               }),
							               theService.QueryJsonSequence<JsonShapes.Rimding>(query, FSharpOption<JsonSerializerOptions>.Some(DefaultJsonSerializerOptions)));
					               })),
					               FuncConvert.FromFunc((Exception ex) => ReportAndRethrow<RimdingAnalysisResult>(activity, ex)));
			               }))));
	}

	/// <summary>
	/// Records the exception on the activity, then rethrows it through ExceptionDispatchInfo so the
	/// original stack trace is kept. The null return is unreachable and exists only so the method
	/// fits the TryWith handler's type.
	/// </summary>
	private static FSharp.Control.IAsyncEnumerable<T> ReportAndRethrow<T>(Activity activity, Exception ex) {
		OpenTelemetryExtensions.RecordException(activity, ex);
		ExceptionDispatchInfo.Capture(ex).Throw();
		return null;
	}

	/// <summary>
	/// Flow result exposed through read-only properties, with structural equality, hashing and
	/// ordering that take a comparer so F# generic comparison and equality work on it.
	/// </summary>
	[Serializable]
	public sealed class ContextFreeGraphNode : IEquatable<ContextFreeGraphNode>, IStructuralEquatable, IComparable<ContextFreeGraphNode>, IComparable, IStructuralComparable {
		internal long nodeId;
		internal FSharpValueOption<NodeLabel> nodeLabel;

		public long Id => nodeId;

		public FSharpValueOption<NodeLabel> Label => nodeLabel;

		public ContextFreeGraphNode(long id, FSharpValueOption<NodeLabel> label) {
			nodeId = id;
			nodeLabel = label;
		}

		public override string ToString() {
			return $"{{ Id = {nodeId}\n  Label = {nodeLabel} }}";
		}

		public int CompareTo(ContextFreeGraphNode obj) {
			return CompareTo(obj, LanguagePrimitives.GenericComparer);
		}

		public int CompareTo(object obj) {
			return CompareTo((ContextFreeGraphNode)obj);
		}

		/// <summary>
		/// Orders by node id first, and the label only breaks ties. A null other sorts this
		/// instance after it, and an argument of another type fails the cast with
		/// InvalidCastException.
		/// </summary>
		public int CompareTo(object obj, IComparer comp) {
			var other = (ContextFreeGraphNode)obj;
			if (other is null) {
				return 1;
			}
			var byId = nodeId.CompareTo(other.nodeId);
			if (byId != 0) {
				return byId;
			}
			return nodeLabel.CompareTo((object)other.nodeLabel, comp);
		}

		public int GetHashCode(IEqualityComparer comp) {
			// The label is hashed with the same comparer used for Equals, so nodes equal under
			// that comparer hash equally. HashCode.Combine is seeded per process, so hash values
			// differ between runs.
			return HashCode.Combine(nodeId, nodeLabel.GetHashCode(comp));
		}

		public override int GetHashCode() {
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(ContextFreeGraphNode obj, IEqualityComparer comp) {
			return obj is not null && nodeId == obj.nodeId && nodeLabel.Equals((object)obj.nodeLabel, comp);
		}

		public bool Equals(object obj, IEqualityComparer comp) {
			return obj is ContextFreeGraphNode other && Equals(other, comp);
		}

		/// <summary>
		/// Uses the label's default Equals, while the overload above passes the given comparer
		/// through to the label.
		/// </summary>
		public bool Equals(ContextFreeGraphNode obj) {
			return obj is not null && nodeId == obj.nodeId && nodeLabel.Equals(obj.nodeLabel);
		}

		public override bool Equals(object obj) {
			return obj is ContextFreeGraphNode other && Equals(other);
		}
	}

	internal sealed partial class CommitShapeMapper : FSharpFunc<JsonShapes.Commit, FSharp.Control.IAsyncEnumerable<CommitAnalysisResult>> {
		public Activity activity;
		public WorkspaceCodeGraphIndex index;
		public FrozenDictionary<long, int> revObjectIndex;

		internal CommitShapeMapper(Activity activity, WorkspaceCodeGraphIndex index, FrozenDictionary<long, int> revObjectIndex) {
			this.activity = activity;
			this.index = index;
			this.revObjectIndex = revObjectIndex;
		}
	}
}
