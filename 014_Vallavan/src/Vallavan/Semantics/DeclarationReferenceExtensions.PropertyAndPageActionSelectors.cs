/*
 * Provides function objects that merge the results of a fold over syntax nodes into one optional
 * NodePath. Most of them take the current NodePath context, any identifiers, and one or more
 * Folder.Folded accumulators. They return either one accumulator's Result or the first of two or
 * three that IsSome, checked in a fixed order. The seed classes return a stored initial value
 * whatever context they get. Stateless selectors share one object through a static Instance field.
 * PageActionClosureFactory is the exception: it captures five arguments into a PageActionChooser,
 * and that chooser computes the answer only once the page-action accumulator arrives.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;

namespace Vallavan.Semantics;

public static partial class DeclarationReferenceExtensions
{
	internal sealed partial class PropertyResultSelector : FSharpFunc<NodePath, Identifier, Identifier, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		/// <summary>
		/// The context and both identifiers are ignored. The answer is whatever the fold over the
		/// property produced, so a path found inside it is passed up unchanged and an empty option
		/// stays empty.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier pid, Identifier typ, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
		{
			return pacc.Result;
		}

		/// <summary>
		/// Holds no state, so this one object serves every call.
		/// </summary>
		internal static readonly PropertyResultSelector Instance = new PropertyResultSelector();
	}

	[Serializable]
	internal sealed class TypedPropertyResultSelector : FSharpFunc<NodePath, Identifier, Identifier, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal TypedPropertyResultSelector()
		{
		}

		/// <summary>
		/// Same rule as PropertyResultSelector: the two identifiers do not affect the result, only
		/// the folded property's Result is returned.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier pid, Identifier typ, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
		{
			return pacc.Result;
		}

		internal static readonly TypedPropertyResultSelector Instance = new TypedPropertyResultSelector();
	}

	[Serializable]
	internal sealed class PropertyObjectRefSelector : FSharpFunc<NodePath, Identifier, ObjectReference, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal PropertyObjectRefSelector()
		{
		}

		/// <summary>
		/// The object reference is not inspected here; the folded property's Result is returned as
		/// is.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier pid, ObjectReference poref, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
		{
			return pacc.Result;
		}

		internal static readonly PropertyObjectRefSelector Instance = new PropertyObjectRefSelector();
	}

	[Serializable]
	internal sealed class ObjectReferencePropertySelector : FSharpFunc<NodePath, Identifier, ObjectReference, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal ObjectReferencePropertySelector()
		{
		}

		/// <summary>
		/// Despite the different parameter names, this behaves the same as
		/// PropertyObjectRefSelector: it returns pacc.Result and ignores the rest.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier uid, ObjectReference cid, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
		{
			return pacc.Result;
		}

		internal static readonly ObjectReferencePropertySelector Instance = new ObjectReferencePropertySelector();
	}

	[Serializable]
	internal sealed class PageActionClosureFactory : FSharpFunc<NodePath, PageGroupKind, Identifier, Folder.Folded<Property, FSharpValueOption<NodePath>>, Folder.Folded<PageControl, FSharpValueOption<NodePath>>, FSharpFunc<Folder.Folded<PageAction, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>>
	{
		internal PageActionClosureFactory()
		{
		}

		/// <summary>
		/// The work is split into two calls. This first call fixes five arguments and hands back a
		/// closure; the page-action accumulator is supplied later. No Result is read at this point,
		/// so pacc and pcacc are examined only when the returned chooser is invoked.
		/// </summary>
		public override FSharpFunc<Folder.Folded<PageAction, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, PageGroupKind kind, Identifier id, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc, Folder.Folded<PageControl, FSharpValueOption<NodePath>> pcacc)
		{
			return new PageActionChooser(this, ctx, kind, id, pacc, pcacc);
		}

		internal static readonly PageActionClosureFactory Instance = new PageActionClosureFactory();
	}

	[Serializable]
	internal sealed class PageActionChooser : FSharpFunc<Folder.Folded<PageAction, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		public PageActionClosureFactory Factory;
		public NodePath ctx;
		public PageGroupKind kind;
		public Identifier id;
		/// <summary>
		/// Accumulator from the property fold; its Result has first priority in Invoke.
		/// </summary>
		public Folder.Folded<Property, FSharpValueOption<NodePath>> pacc;
		/// <summary>
		/// Accumulator from the page-control fold; its Result is consulted only when the property
		/// result is empty.
		/// </summary>
		public Folder.Folded<PageControl, FSharpValueOption<NodePath>> pcacc;

		internal PageActionChooser(PageActionClosureFactory factory, NodePath ctx, PageGroupKind kind, Identifier id, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc, Folder.Folded<PageControl, FSharpValueOption<NodePath>> pcacc)
		{
			Factory = factory;
			this.ctx = ctx;
			this.kind = kind;
			this.id = id;
			this.pacc = pacc;
			this.pcacc = pcacc;
		}

		/// <summary>
		/// The order of priority is properties, then controls, then actions. For example, if
		/// pacc.Result is None and pcacc.Result is Some(p), the result is Some(p) even when paacc
		/// also holds Some(q). The action result, possibly None, is returned only when the first
		/// two are both None.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(Folder.Folded<PageAction, FSharpValueOption<NodePath>> paacc)
		{
			var fromProperties = pacc.Result;
			var fromControls = pcacc.Result;
			// When both are Some, the property path is kept, because the ternary tests
			// fromProperties first.
			var first = fromProperties.IsSome ? fromProperties : fromControls;
			var fromActions = paacc.Result;
			return first.IsSome ? first : fromActions;
		}
	}

	[Serializable]
	internal sealed class InitialPathProvider2 : FSharpFunc<NodePath, FSharpValueOption<NodePath>>
	{
		/// <summary>
		/// Seed value handed back for every context, typically the starting value of a fold.
		/// </summary>
		public FSharpValueOption<NodePath> initial;

		internal InitialPathProvider2(FSharpValueOption<NodePath> initial)
		{
			this.initial = initial;
		}

		/// <summary>
		/// The context argument is not used, so each call yields the same stored option.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx)
		{
			return initial;
		}
	}

	[Serializable]
	internal sealed class FirstValidPageControlArea : FSharpFunc<NodePath, Folder.Folded<PageControlArea, FSharpValueOption<NodePath>>, Folder.Folded<PageControlArea, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal FirstValidPageControlArea()
		{
		}

		/// <summary>
		/// The first area wins when both areas have a path. The result is None only when both
		/// accumulators are None.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folder.Folded<PageControlArea, FSharpValueOption<NodePath>> pca1acc, Folder.Folded<PageControlArea, FSharpValueOption<NodePath>> pca2acc)
		{
			var first = pca1acc.Result;
			var second = pca2acc.Result;
			return first.IsSome ? first : second;
		}

		internal static readonly FirstValidPageControlArea Instance = new FirstValidPageControlArea();
	}

	[Serializable]
	internal sealed class FirstValidControlOrProperty : FSharpFunc<NodePath, Identifier, Folder.Folded<PageControl, FSharpValueOption<NodePath>>, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal FirstValidControlOrProperty()
		{
		}

		/// <summary>
		/// Here the control result is checked before the property result, the reverse of the order
		/// PageActionChooser uses. Swapping the two lines would change which path wins when both
		/// are present.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folder.Folded<PageControl, FSharpValueOption<NodePath>> pcacc, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
		{
			var first = pcacc.Result;
			var second = pacc.Result;
			return first.IsSome ? first : second;
		}

		internal static readonly FirstValidControlOrProperty Instance = new FirstValidControlOrProperty();
	}

	[Serializable]
	internal sealed class InitialPathFunction : FSharpFunc<NodePath, FSharpValueOption<NodePath>>
	{
		/// <summary>
		/// The stored option returned unchanged by Invoke.
		/// </summary>
		public FSharpValueOption<NodePath> initial;

		internal InitialPathFunction(FSharpValueOption<NodePath> initial)
		{
			this.initial = initial;
		}

		public override FSharpValueOption<NodePath> Invoke(NodePath ctx)
		{
			// The result does not depend on ctx; the same initial value comes back every time.
			return initial;
		}
	}

	[Serializable]
	internal sealed class FirstValidPageAction : FSharpFunc<NodePath, Folder.Folded<PageAction, FSharpValueOption<NodePath>>, Folder.Folded<PageAction, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal FirstValidPageAction()
		{
		}

		/// <summary>
		/// Applies the same first-wins rule as FirstValidPageControlArea, but to two page-action
		/// accumulators: pa1cc takes precedence and pa2cc is the fallback.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folder.Folded<PageAction, FSharpValueOption<NodePath>> pa1cc, Folder.Folded<PageAction, FSharpValueOption<NodePath>> pa2cc)
		{
			var first = pa1cc.Result;
			var second = pa2cc.Result;
			return first.IsSome ? first : second;
		}

		internal static readonly FirstValidPageAction Instance = new FirstValidPageAction();
	}

	[Serializable]
	internal sealed class PropertyIdResultSelector : FSharpFunc<NodePath, Identifier, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal PropertyIdResultSelector()
		{
		}

		/// <summary>
		/// The identifier aid plays no part; only the property fold's Result decides the answer.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
		{
			return pacc.Result;
		}

		internal static readonly PropertyIdResultSelector Instance = new PropertyIdResultSelector();
	}

	[Serializable]
	internal sealed class InitialIdentifierPath : FSharpFunc<NodePath, Identifier, FSharpValueOption<NodePath>>
	{
		/// <summary>
		/// Seed returned for every context and identifier pair.
		/// </summary>
		public FSharpValueOption<NodePath> initial;

		internal InitialIdentifierPath(FSharpValueOption<NodePath> initial)
		{
			this.initial = initial;
		}

		/// <summary>
		/// Both ctx and aid are ignored, so this behaves as a constant function of two arguments.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid)
		{
			return initial;
		}
	}

	[Serializable]
	internal sealed class FirstValidPropertyOrAction : FSharpFunc<NodePath, Identifier, Folder.Folded<Property, FSharpValueOption<NodePath>>, Folder.Folded<PageAction, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal FirstValidPropertyOrAction()
		{
		}

		/// <summary>
		/// The property path is preferred over the page-action path. The result is None only when
		/// neither fold found one.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc, Folder.Folded<PageAction, FSharpValueOption<NodePath>> paacc)
		{
			var first = pacc.Result;
			var second = paacc.Result;
			return first.IsSome ? first : second;
		}

		internal static readonly FirstValidPropertyOrAction Instance = new FirstValidPropertyOrAction();
	}

	[Serializable]
	internal sealed class FirstValidIdentifierOrProperty : FSharpFunc<NodePath, Identifier, Folder.Folded<Identifier, FSharpValueOption<NodePath>>, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal FirstValidIdentifierOrProperty()
		{
		}

		/// <summary>
		/// The Folded&lt;Identifier&gt; accumulator is checked first and the property accumulator
		/// second. With ridacc None and pacc Some(x), the result is Some(x).
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Identifier, FSharpValueOption<NodePath>> ridacc, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
		{
			var first = ridacc.Result;
			var second = pacc.Result;
			return first.IsSome ? first : second;
		}

		internal static readonly FirstValidIdentifierOrProperty Instance = new FirstValidIdentifierOrProperty();
	}

	[Serializable]
	internal sealed class PropertyResultOnlySelector : FSharpFunc<NodePath, Identifier, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal PropertyResultOnlySelector()
		{
		}

		/// <summary>
		/// Returns the property fold's Result; the context and identifier do not influence it.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
		{
			return pacc.Result;
		}

		internal static readonly PropertyResultOnlySelector Instance = new PropertyResultOnlySelector();
	}

	[Serializable]
	internal sealed class PropertyFolderResultSelector : FSharpFunc<NodePath, Identifier, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal PropertyFolderResultSelector()
		{
		}

		/// <summary>
		/// Same selection as PropertyIdResultSelector: the identifier is ignored and pacc.Result is
		/// returned.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
		{
			return pacc.Result;
		}

		internal static readonly PropertyFolderResultSelector Instance = new PropertyFolderResultSelector();
	}

	[Serializable]
	internal sealed class PropertyAccessResultSelector : FSharpFunc<NodePath, Identifier, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal PropertyAccessResultSelector()
		{
		}

		/// <summary>
		/// Passes the folded property Result through untouched, whatever ctx and aid are.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
		{
			return pacc.Result;
		}

		internal static readonly PropertyAccessResultSelector Instance = new PropertyAccessResultSelector();
	}

	[Serializable]
	internal sealed class ConcretePageActionResultSelector : FSharpFunc<NodePath, Folder.Folded<ConcretePageAction, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
	{
		internal ConcretePageActionResultSelector()
		{
		}

		/// <summary>
		/// The answer comes only from the concrete page action's fold. The position array p and the
		/// context do not change it, so two calls with equal accumulators but different positions
		/// give the same path.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folder.Folded<ConcretePageAction, FSharpValueOption<NodePath>> cpaacc, ImmutableArray<Position> p)
		{
			return cpaacc.Result;
		}

		internal static readonly ConcretePageActionResultSelector Instance = new ConcretePageActionResultSelector();
	}

	[Serializable]
	internal sealed class InitialNodePathProvider : FSharpFunc<NodePath, FSharpValueOption<NodePath>>
	{
		/// <summary>
		/// Initial option returned for any context passed to Invoke.
		/// </summary>
		public FSharpValueOption<NodePath> initial;

		internal InitialNodePathProvider(FSharpValueOption<NodePath> initial)
		{
			this.initial = initial;
		}

		/// <summary>
		/// The stored value is returned as is; an empty initial yields an empty result for every
		/// call.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx)
		{
			return initial;
		}
	}

	[Serializable]
	internal sealed class FirstValidPageActionArea : FSharpFunc<NodePath, Folder.Folded<PageActionArea, FSharpValueOption<NodePath>>, Folder.Folded<PageActionArea, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		internal FirstValidPageActionArea()
		{
		}

		/// <summary>
		/// The first page-action area wins when both have a path; paa2cc's Result is used only when
		/// paa1cc's is None.
		/// </summary>
		public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folder.Folded<PageActionArea, FSharpValueOption<NodePath>> paa1cc, Folder.Folded<PageActionArea, FSharpValueOption<NodePath>> paa2cc)
		{
			var first = paa1cc.Result;
			var second = paa2cc.Result;
			return first.IsSome ? first : second;
		}

		internal static readonly FirstValidPageActionArea Instance = new FirstValidPageActionArea();
	}

	[Serializable]
	internal sealed partial class FirstFoundPathSelector : FSharpFunc<NodePath, Identifier, Folder.Folded<PageAction, FSharpValueOption<NodePath>>, Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
	{
		/// <summary>
		/// The class carries no fields, so construction sets up nothing.
		/// </summary>
		internal FirstFoundPathSelector()
		{
		}
	}
}
