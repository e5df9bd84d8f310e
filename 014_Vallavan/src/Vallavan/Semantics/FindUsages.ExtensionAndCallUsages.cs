/*
 * Supplies the F# function objects that the usage search hands to its syntax folds to record where
 * a target object or symbol is used. Each object captures the search options, a results list
 * shared with the caller, the source object reference and the target symbol, and appends a Link to
 * that list when a visited node matches. The extension-base checks resolve a referenced base
 * object through WorkspaceSymbolIndex.TryObjectSymbol and compare it with the target. The call and
 * expression checks pass the identifier to CheckSystemFunctionUsage, CheckFunctionUsage or
 * AddTableTriggerFunctionUsage. The enum and object extension checks run in two stages: a
 * five-argument call returns a second object that does the match once it is given positions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics;

public static partial class FindUsages
{
	/// <summary>
	/// First stage of a curried check for enum extensions. Invoke takes the node context, id, name,
	/// base enum reference and enum value accumulator, then returns an EnumExtensionBaseUsageAt
	/// that waits for the positions argument; the match itself happens only in that second stage.
	/// </summary>
	[Serializable]
	internal sealed class EnumExtensionBaseUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folded<Tuple<Property, EnumValue>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
	{
		public FindUsageOptions options;

		/// <summary>
		/// The caller's own list, held by reference, so links added by any stage are visible to the
		/// caller without a return value.
		/// </summary>
		public List<SemanticAnalysis.Link> results;

		public QualifiedObjectReference sourceObjectRef;

		/// <summary>
		/// Symbol id that a resolved base reference must equal for a link to be recorded.
		/// </summary>
		public int targetSymbol;

		[DebuggerNonUserCode]
		internal EnumExtensionBaseUsage(FindUsageOptions options, List<SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol)
		{
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol;
		}

		[DebuggerNonUserCode]
		public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference baseEnumOref, Folded<Tuple<Property, EnumValue>, Unit> ebacc)
		{
			// Passes this as parent, and the second stage reads options, results, sourceObjectRef
			// and targetSymbol through it. Its own copies of those four fields hold the same
			// values, so either source gives the same result.
			return new EnumExtensionBaseUsageAt(options, results, sourceObjectRef, targetSymbol, this, ctx, id, name, baseEnumOref, ebacc);
		}
	}

	/// <summary>
	/// Second stage of the enum extension check, created only by EnumExtensionBaseUsage.Invoke with
	/// the five values it was called with.
	/// </summary>
	[Serializable]
	internal sealed class EnumExtensionBaseUsageAt : FSharpFunc<ImmutableArray<Position>, Unit>
	{
		public FindUsageOptions options;

		public List<SemanticAnalysis.Link> results;

		public QualifiedObjectReference sourceObjectRef;

		public int targetSymbol;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public EnumExtensionBaseUsage parent;

		public SemanticAnalysis.NodePath ctx;

		public int id;

		public string name;

		public ObjectReference baseEnumOref;

		public Folded<Tuple<Property, EnumValue>, Unit> ebacc;

		[DebuggerNonUserCode]
		internal EnumExtensionBaseUsageAt(FindUsageOptions options, List<SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, EnumExtensionBaseUsage parent, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference baseEnumOref, Folded<Tuple<Property, EnumValue>, Unit> ebacc)
		{
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol;
			this.parent = parent;
			this.ctx = ctx;
			this.id = id;
			this.name = name;
			this.baseEnumOref = baseEnumOref;
			this.ebacc = ebacc;
		}

		/// <summary>
		/// Resolves baseEnumOref against the object symbol of ctx and compares the result with the
		/// target. For example, with target 42, a resolution of 42 adds one link, while 7 or no
		/// resolution adds nothing. The positions p, id, name and ebacc are not read, and null is
		/// returned as F#'s unit value.
		/// </summary>
		public override Unit Invoke(ImmutableArray<Position> p)
		{
			var fSharpValueOption = parent.options.WorkspaceSymbolIndex.TryObjectSymbol(ctx.ObjectSymbol, baseEnumOref);
			// IsSome is tested first so Item is read only when a symbol was resolved.
			if (fSharpValueOption.IsSome && fSharpValueOption.Item == parent.targetSymbol)
			{
				// The link names the source object, not a location, and carries Extends metadata.
				// Each matching call adds a link, so two matching calls add two links because
				// nothing here removes duplicates.
				parent.results.Add(SemanticAnalysis.Link.NewExternalObjectLink(parent.sourceObjectRef, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.NewValueSome(SemanticAnalysis.ObjectUsageMetadata.Extends)));
				return null;
			}
			return null;
		}
	}

	/// <summary>
	/// Single-stage version of the same base check for object extensions: all five arguments,
	/// including positions, arrive in one Invoke, and it reads its own fields instead of a
	/// parent's.
	/// </summary>
	[Serializable]
	internal sealed class ExtensionBaseUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, ObjectReference, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
	{
		public FindUsageOptions options;

		public List<SemanticAnalysis.Link> results;

		public QualifiedObjectReference sourceObjectRef;

		public int targetSymbol;

		[DebuggerNonUserCode]
		internal ExtensionBaseUsage(FindUsageOptions options, List<SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol)
		{
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol;
		}

		public override Unit Invoke(SemanticAnalysis.NodePath ctx, string name, ObjectReference baseOref, Folded<Property, Unit> bacc, ImmutableArray<Position> p)
		{
			// Same resolution and comparison as the two-stage forms. Only ctx and baseOref decide
			// the outcome, and name, bacc and p are not used.
			FSharpValueOption<int> fSharpValueOption = options.WorkspaceSymbolIndex.TryObjectSymbol(ctx.ObjectSymbol, baseOref);
			if (fSharpValueOption.IsSome && fSharpValueOption.Item == targetSymbol)
			{
				results.Add(SemanticAnalysis.Link.NewExternalObjectLink(sourceObjectRef, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.NewValueSome(SemanticAnalysis.ObjectUsageMetadata.Extends)));
				return null;
			}
			return null;
		}
	}

	/// <summary>
	/// First stage for object extensions, with a property accumulator instead of an enum value
	/// accumulator. It returns an ObjectExtensionBaseUsageAt that completes the check.
	/// </summary>
	[Serializable]
	internal sealed class ObjectExtensionBaseUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
	{
		public FindUsageOptions options;

		public List<SemanticAnalysis.Link> results;

		public QualifiedObjectReference sourceObjectRef;

		public int targetSymbol;

		[DebuggerNonUserCode]
		internal ObjectExtensionBaseUsage(FindUsageOptions options, List<SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol)
		{
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol;
		}

		[DebuggerNonUserCode]
		public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference baseOref, Folded<Property, Unit> bacc)
		{
			return new ObjectExtensionBaseUsageAt(options, results, sourceObjectRef, targetSymbol, this, ctx, id, name, baseOref, bacc);
		}
	}

	[Serializable]
	internal sealed class ObjectExtensionBaseUsageAt : FSharpFunc<ImmutableArray<Position>, Unit>
	{
		public FindUsageOptions options;

		public List<SemanticAnalysis.Link> results;

		public QualifiedObjectReference sourceObjectRef;

		public int targetSymbol;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public ObjectExtensionBaseUsage parent;

		public SemanticAnalysis.NodePath ctx;

		public int id;

		public string name;

		public ObjectReference baseOref;

		public Folded<Property, Unit> bacc;

		[DebuggerNonUserCode]
		internal ObjectExtensionBaseUsageAt(FindUsageOptions options, List<SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, ObjectExtensionBaseUsage parent, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference baseOref, Folded<Property, Unit> bacc)
		{
			this.options = options;
			this.results = results;
			this.sourceObjectRef = sourceObjectRef;
			this.targetSymbol = targetSymbol;
			this.parent = parent;
			this.ctx = ctx;
			this.id = id;
			this.name = name;
			this.baseOref = baseOref;
			this.bacc = bacc;
		}

		/// <summary>
		/// Records an Extends link for sourceObjectRef when baseOref resolves, in the context of
		/// ctx.ObjectSymbol, to the parent's target symbol. Otherwise it does nothing.
		/// </summary>
		public override Unit Invoke(ImmutableArray<Position> p)
		{
			var fSharpValueOption = parent.options.WorkspaceSymbolIndex.TryObjectSymbol(ctx.ObjectSymbol, baseOref);
			if (fSharpValueOption.IsSome && fSharpValueOption.Item == parent.targetSymbol)
			{
				parent.results.Add(SemanticAnalysis.Link.NewExternalObjectLink(parent.sourceObjectRef, FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.NewValueSome(SemanticAnalysis.ObjectUsageMetadata.Extends)));
				return null;
			}
			return null;
		}
	}

	/// <summary>
	/// Predicate that matches a name against the identifier's name using an ordinal,
	/// case-insensitive comparison, so "Customer" and "CUSTOMER" match. By string.Equals, two null
	/// names also match.
	/// </summary>
	[Serializable]
	internal sealed class MatchesUsageName : FSharpFunc<string, bool>
	{
		public Identifier potentialUsage;

		[DebuggerNonUserCode]
		internal MatchesUsageName(Identifier potentialUsage)
		{
			this.potentialUsage = potentialUsage;
		}

		public override bool Invoke(string x)
		{
			return string.Equals(x, potentialUsage.Name, StringComparison.OrdinalIgnoreCase);
		}
	}

	/// <summary>
	/// Handles a system function call that has no argument expression and hands the whole check to
	/// CheckSystemFunctionUsage.
	/// </summary>
	[Serializable]
	internal sealed class SystemFunctionCallUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Unit>
	{
		public FindUsageOptions options;

		public FSharpList<string> systemFunctionNames;

		public List<SemanticAnalysis.Link> results;

		public int targetObject;

		public QualifiedObjectReference sourceObjectRef;

		[DebuggerNonUserCode]
		internal SystemFunctionCallUsage(FindUsageOptions options, FSharpList<string> systemFunctionNames, List<SemanticAnalysis.Link> results, int targetObject, QualifiedObjectReference sourceObjectRef)
		{
			this.options = options;
			this.systemFunctionNames = systemFunctionNames;
			this.results = results;
			this.targetObject = targetObject;
			this.sourceObjectRef = sourceObjectRef;
		}

		public override Unit Invoke(SemanticAnalysis.NodePath nodePath, Identifier usage)
		{
			// The trailing null is F#'s None for the optional argument expression, which tells the
			// check that no argument was present.
			FindUsages.CheckSystemFunctionUsage(options, systemFunctionNames, results, targetObject, sourceObjectRef, nodePath, usage, null);
			return null;
		}
	}

	/// <summary>
	/// Counterpart to SystemFunctionCallUsage for calls that carry an argument. It passes the
	/// accumulator's source expression as Some, and positions are not used.
	/// </summary>
	[Serializable]
	internal sealed class SystemFunctionExpressionUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
	{
		public FindUsageOptions options;

		public FSharpList<string> systemFunctionNames;

		public List<SemanticAnalysis.Link> results;

		public int targetObject;

		public QualifiedObjectReference sourceObjectRef;

		[DebuggerNonUserCode]
		internal SystemFunctionExpressionUsage(FindUsageOptions options, FSharpList<string> systemFunctionNames, List<SemanticAnalysis.Link> results, int targetObject, QualifiedObjectReference sourceObjectRef)
		{
			this.options = options;
			this.systemFunctionNames = systemFunctionNames;
			this.results = results;
			this.targetObject = targetObject;
			this.sourceObjectRef = sourceObjectRef;
		}

		public override Unit Invoke(SemanticAnalysis.NodePath nodePath, Identifier id, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
		{
			Expression source = eacc.Source;
			FindUsages.CheckSystemFunctionUsage(options, systemFunctionNames, results, targetObject, sourceObjectRef, nodePath, id, FSharpOption<Expression>.Some(source));
			return null;
		}
	}

	/// <summary>
	/// Bare-call check for object usage that delegates to CheckFunctionUsage. Note that this callee
	/// takes usage before nodePath, the reverse of CheckSystemFunctionUsage.
	/// </summary>
	[Serializable]
	internal sealed class ObjectCallUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Unit>
	{
		public FindUsageOptions options;

		public List<SemanticAnalysis.Link> results;

		public int targetObject;

		public QualifiedObjectReference sourceObjectRef;

		[DebuggerNonUserCode]
		internal ObjectCallUsage(FindUsageOptions options, List<SemanticAnalysis.Link> results, int targetObject, QualifiedObjectReference sourceObjectRef)
		{
			this.options = options;
			this.results = results;
			this.targetObject = targetObject;
			this.sourceObjectRef = sourceObjectRef;
		}

		public override Unit Invoke(SemanticAnalysis.NodePath nodePath, Identifier usage)
		{
			// Both trailing nulls are None: the first for the absent argument expression, the
			// second for the callee's final optional argument.
			FindUsages.CheckFunctionUsage(options, results, targetObject, sourceObjectRef, usage, nodePath, null, null);
			return null;
		}
	}

	/// <summary>
	/// Same as ObjectCallUsage but with the argument expression passed as Some(eacc.Source), and
	/// the final optional argument is still None.
	/// </summary>
	[Serializable]
	internal sealed class ObjectExpressionUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
	{
		public FindUsageOptions options;

		public List<SemanticAnalysis.Link> results;

		public int targetObject;

		public QualifiedObjectReference sourceObjectRef;

		[DebuggerNonUserCode]
		internal ObjectExpressionUsage(FindUsageOptions options, List<SemanticAnalysis.Link> results, int targetObject, QualifiedObjectReference sourceObjectRef)
		{
			this.options = options;
			this.results = results;
			this.targetObject = targetObject;
			this.sourceObjectRef = sourceObjectRef;
		}

		public override Unit Invoke(SemanticAnalysis.NodePath nodePath, Identifier id, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
		{
			Expression source = eacc.Source;
			FindUsages.CheckFunctionUsage(options, results, targetObject, sourceObjectRef, id, nodePath, FSharpOption<Expression>.Some(source), null);
			return null;
		}
	}

	/// <summary>
	/// Records a property link when a property whose key is RunObject, in any letter case, refers
	/// to the target object. The property node and positions are not read.
	/// </summary>
	[Serializable]
	internal sealed class RunObjectPropertyUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Property, Identifier, ObjectReference, ImmutableArray<Position>, Unit>
	{
		public FindUsageOptions options;

		public List<SemanticAnalysis.Link> results;

		public int targetObject;

		public QualifiedObjectReference sourceObjectRef;

		[DebuggerNonUserCode]
		internal RunObjectPropertyUsage(FindUsageOptions options, List<SemanticAnalysis.Link> results, int targetObject, QualifiedObjectReference sourceObjectRef)
		{
			this.options = options;
			this.results = results;
			this.targetObject = targetObject;
			this.sourceObjectRef = sourceObjectRef;
		}

		public override Unit Invoke(SemanticAnalysis.NodePath nodePath, Property node, Identifier k, ObjectReference objectReference, ImmutableArray<Position> p)
		{
			// A key with any other name returns at once without touching the symbol index.
			if (string.Equals(k.Name, "RunObject", StringComparison.OrdinalIgnoreCase))
			{
				FSharpValueOption<int> fSharpValueOption = options.WorkspaceSymbolIndex.TryObjectSymbol(nodePath.ObjectSymbol, objectReference);
				if (fSharpValueOption.IsSome && fSharpValueOption.Item == targetObject)
				{
					SemanticAnalysis.Link item = SemanticAnalysis.Link.NewPropertyLink(k, FSharpValueOption<Identifier>.ValueNone);
					// The local property link is made global with sourceObjectRef and the
					// declaration references along nodePath, turned into an ImmutableArray because
					// Globalize takes that type. The last two arguments are passed as None.
					results.Add(item.Globalize(sourceObjectRef, FSharpOption<ImmutableArray<SemanticAnalysis.DeclarationReference>>.Some(ImmutableArray.CreateRange(nodePath.DeclarationReferences(options.WorkspaceSymbolIndex))), null, null));
					return null;
				}
				return null;
			}
			return null;
		}
	}

	/// <summary>
	/// Adapts WorkspaceSymbolIndex.TryBasisObjectSymbol into an F# function so it can be passed
	/// where a symbol mapping is expected. It returns whatever value option the index gives.
	/// </summary>
	[Serializable]
	internal sealed class BasisObjectSymbolLookup : FSharpFunc<int, FSharpValueOption<int>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public WorkspaceSymbolIndex objectArg;

		[DebuggerNonUserCode]
		internal BasisObjectSymbolLookup(WorkspaceSymbolIndex objectArg)
		{
			this.objectArg = objectArg;
		}

		public override FSharpValueOption<int> Invoke(int extOrBaseSymbol)
		{
			return objectArg.TryBasisObjectSymbol(extOrBaseSymbol);
		}
	}

	/// <summary>
	/// Trigger check for a call with no argument expression. Such a call is handled like a definite
	/// no: it is recorded only when includeNos is set, as TriggerExpressionUsage does when
	/// RunTriggerArg gives no argument.
	/// </summary>
	[Serializable]
	internal sealed class TriggerCallUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Unit>
	{
		public FindUsageOptions options;

		public SemanticAnalysis.TableTrigger trigger;

		public bool includeNos;

		public List<SemanticAnalysis.Link> results;

		public FSharpValueOption<int> targetBasisObjectSymbolOpt;

		public QualifiedObjectReference sourceObjectRef;

		[DebuggerNonUserCode]
		internal TriggerCallUsage(FindUsageOptions options, SemanticAnalysis.TableTrigger trigger, bool includeNos, List<SemanticAnalysis.Link> results, FSharpValueOption<int> targetBasisObjectSymbolOpt, QualifiedObjectReference sourceObjectRef)
		{
			this.options = options;
			this.trigger = trigger;
			this.includeNos = includeNos;
			this.results = results;
			this.targetBasisObjectSymbolOpt = targetBasisObjectSymbolOpt;
			this.sourceObjectRef = sourceObjectRef;
		}

		public override Unit Invoke(SemanticAnalysis.NodePath nodePath, Identifier usage)
		{
			if (includeNos)
			{
				FindUsages.AddTableTriggerFunctionUsage(options, trigger, results, targetBasisObjectSymbolOpt, sourceObjectRef, nodePath, usage, null);
				return null;
			}
			return null;
		}
	}

	[Serializable]
	internal sealed class TriggerExpressionUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
	{
		/// <summary>
		/// Tag values of the expression returned by RunTriggerArg that are read as a definite no
		/// and a definite yes. Any other tag counts as a maybe.
		/// </summary>
		private const int NoTag = 3;

		private const int YesTag = 4;

		public FindUsageOptions options;

		public SemanticAnalysis.TableTrigger trigger;

		public bool includeMaybes;

		public bool includeNos;

		public List<SemanticAnalysis.Link> results;

		public FSharpValueOption<int> targetBasisObjectSymbolOpt;

		public QualifiedObjectReference sourceObjectRef;

		[DebuggerNonUserCode]
		internal TriggerExpressionUsage(FindUsageOptions options, SemanticAnalysis.TableTrigger trigger, bool includeMaybes, bool includeNos, List<SemanticAnalysis.Link> results, FSharpValueOption<int> targetBasisObjectSymbolOpt, QualifiedObjectReference sourceObjectRef)
		{
			this.options = options;
			this.trigger = trigger;
			this.includeMaybes = includeMaybes;
			this.includeNos = includeNos;
			this.results = results;
			this.targetBasisObjectSymbolOpt = targetBasisObjectSymbolOpt;
			this.sourceObjectRef = sourceObjectRef;
		}

		public override Unit Invoke(SemanticAnalysis.NodePath nodePath, Identifier id, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
		{
			// The argument is simplified before RunTriggerArg evaluates it against the
			// identifier's name. A null result is F#'s None.
			FSharpOption<Expression> fSharpOption = trigger.RunTriggerArg(id.Name, Vallavan.Syntax.Extensions.SyntaxExtensions.Simplify(eacc.Source));
			bool include;
			// Decision table: None gives includeNos, tag NoTag gives includeNos, tag YesTag always
			// includes, and any other tag gives includeMaybes. For example, with both flags false,
			// YesTag is recorded while a maybe tag is skipped.
			if (fSharpOption == null)
			{
				include = includeNos;
			}
			else
			{
				switch (fSharpOption.Value.Tag)
				{
				case NoTag:
					include = includeNos;
					break;
				case YesTag:
					include = true;
					break;
				default:
					include = includeMaybes;
					break;
				}
			}
			if (include)
			{
				// The original, unsimplified source expression is what gets passed on to the
				// recording step.
				Expression source = eacc.Source;
				FindUsages.AddTableTriggerFunctionUsage(options, trigger, results, targetBasisObjectSymbolOpt, sourceObjectRef, nodePath, id, FSharpOption<Expression>.Some(source));
			}
			return null;
		}
	}

	/// <summary>
	/// Predicate that is true when an annotation's identifier is named EventSubscriber, compared
	/// ordinally and ignoring case.
	/// </summary>
	[Serializable]
	internal sealed class IsEventSubscriberAnnotation : FSharpFunc<Annotation, bool>
	{
		/// <summary>
		/// The predicate holds no state, so one shared instance is enough for every caller.
		/// </summary>
		internal static readonly IsEventSubscriberAnnotation Instance = new IsEventSubscriberAnnotation();

		[DebuggerNonUserCode]
		internal IsEventSubscriberAnnotation()
		{
		}

		public override bool Invoke(Annotation _arg1)
		{
			Identifier identifier = _arg1.Identifier;
			return string.Equals(identifier.Name, "EventSubscriber", StringComparison.OrdinalIgnoreCase);
		}
	}
}
