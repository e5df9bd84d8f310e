/*
 * Supplies the fold callbacks that turn page layout, page views and report data set nodes into ls
 * markup. Each class is an F# function object whose Invoke gets the context, the children already
 * folded into Folded values whose Result holds their markup, and for most of them the node's
 * position list. PageLayoutMarkup and PageViewsMarkup pass the child markup through untouched,
 * while the data set callbacks build elements around it. Stateless callbacks share one Instance
 * per TContext; DataSetMarkup carries a PositionMarkup function and must be constructed with it.
 */
using System;
using System.Collections.Immutable;
using Markup;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Xform;

public static partial class XmlXform
{
	/// <summary>
	/// Layout adds nothing of its own to the markup: no wrapping element is made and the positions
	/// p are dropped, so the folded page control area markup is the whole result.
	/// </summary>
	[Serializable]
	internal sealed class PageLayoutMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<PageControlArea, ls>, ImmutableArray<Position>, ls>
	{
		[System.Diagnostics.DebuggerNonUserCode]
		internal PageLayoutMarkup()
		{
		}

		public override ls Invoke(TContext ctx, Folded<PageControlArea, ls> pcaacc, ImmutableArray<Position> p)
		{
			return pcaacc.Result;
		}

		/// <summary>
		/// A static readonly field of a generic class, so each closed TContext gets its own single
		/// shared instance rather than one per call.
		/// </summary>
		internal static readonly XmlXform.PageLayoutMarkup<TContext> Instance = new XmlXform.PageLayoutMarkup<TContext>();
	}

	/// <summary>
	/// Like PageLayoutMarkup this returns the folded view list unchanged, and since it takes no
	/// position list no positions are recorded for it.
	/// </summary>
	[Serializable]
	internal sealed class PageViewsMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, ls>, ls>
	{
		[System.Diagnostics.DebuggerNonUserCode]
		internal PageViewsMarkup()
		{
		}

		public override ls Invoke(TContext ctx, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, ls> pvlacc)
		{
			return pvlacc.Result;
		}

		internal static readonly XmlXform.PageViewsMarkup<TContext> Instance = new XmlXform.PageViewsMarkup<TContext>();
	}

	[Serializable]
	internal sealed class DataSetMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItems, ls>, ImmutableArray<Position>, ls>
	{
		/// <summary>
		/// Hidden from debugger variable views; the value is still read on every Invoke.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public FSharpFunc<Position, ls> PositionMarkup;

		[System.Diagnostics.DebuggerNonUserCode]
		internal DataSetMarkup(FSharpFunc<Position, ls> PositionMarkup)
		{
			this.PositionMarkup = PositionMarkup;
		}

		public override ls Invoke(TContext ctx, Folded<ReportDataItems, ls> dsiacc, ImmutableArray<Position> p)
		{
			// PositionMarkup and p are handed to PositionedElement1 together, so the DataSet
			// element carries the node's positions, with the folded data items as its single
			// content.
			return XmlXform.PositionedElement1(this.PositionMarkup, "DataSet", dsiacc.Result, p);
		}
	}

	[Serializable]
	internal sealed class ReportDataItemsEmptyMarkup<TContext> : FSharpFunc<TContext, ls>
	{
		[System.Diagnostics.DebuggerNonUserCode]
		internal ReportDataItemsEmptyMarkup()
		{
		}

		public override ls Invoke(TContext ctx)
		{
			// There is no child to fold, so every call gives the same childless DataSetItemEmpty
			// element and ignores ctx.
			return ls.NewElement("DataSetItemEmpty", ls.Empty);
		}

		internal static readonly XmlXform.ReportDataItemsEmptyMarkup<TContext> Instance = new XmlXform.ReportDataItemsEmptyMarkup<TContext>();
	}

	[Serializable]
	internal sealed class ReportDataItemsSequenceMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ReportDataItems, ls>, Folded<ReportDataItems, ls>, ls>
	{
		[System.Diagnostics.DebuggerNonUserCode]
		internal ReportDataItemsSequenceMarkup()
		{
		}

		public override ls Invoke(TContext ctx, Folded<ReportDataItems, ls> dsi1acc, Folded<ReportDataItems, ls> dsi2acc)
		{
			// The first folded item is placed before the second, keeping the two halves in source
			// order inside one DataSetItemSequence element.
			return XmlXform.Element2("DataSetItemSequence", dsi1acc.Result, dsi2acc.Result);
		}

		internal static readonly XmlXform.ReportDataItemsSequenceMarkup<TContext> Instance = new XmlXform.ReportDataItemsSequenceMarkup<TContext>();
	}

	[Serializable]
	internal sealed partial class ReportColumnMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Expression, ls>, Folded<Property, ls>, Position, FSharpFunc<ImmutableArray<Position>, ls>>
	{
		[System.Diagnostics.DebuggerNonUserCode]
		internal ReportColumnMarkup()
		{
		}
	}
}
