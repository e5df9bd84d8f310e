/*
 * Models the analysis views of a page and the changes a page extension makes to them, as immutable
 * syntax nodes. AnalysisView wraps a single tuple of identifier, property and positions.
 * AnalysisViews and PageExtensionAnalysisViews each wrap an F# list, one of views and one of
 * changes. AnalysisViewChange is a base type with three nested cases, told apart by an integer Tag
 * that each case's constructor hands to the base. Code outside the assembly builds these values
 * through the static New factories, because every constructor is internal.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

// The analysis views of a page and their changes in a page extension, in the shapes of the fold's
// page slots (PageCombiners: fAnalysisView, fAnalysisViews, fAnalysisView*Change).

/// <summary>One analysis view of a page: its name, properties and positions.</summary>
[Serializable]
public sealed class AnalysisView
{
    internal AnalysisView((Identifier, Property, ImmutableArray<Position>) item) => Item = item;

    public static AnalysisView NewAnalysisView((Identifier, Property, ImmutableArray<Position>) item) => new AnalysisView(item);

    /// <summary>
    /// The three parts are exposed only as one tuple, so callers deconstruct Item rather than
    /// reading named properties.
    /// </summary>
    public (Identifier, Property, ImmutableArray<Position>) Item { get; }
}

/// <summary>The analysis views section of a page.</summary>
[Serializable]
public sealed class AnalysisViews
{
    internal AnalysisViews(FSharpList<AnalysisView> item) => Item = item;

    public static AnalysisViews NewAnalysisViews(FSharpList<AnalysisView> item) => new AnalysisViews(item);

    public FSharpList<AnalysisView> Item { get; }
}

/// <summary>A change of the analysis views in a page extension: views added before or after an anchor, a view modified, or views moved.</summary>
[Serializable]
public partial class AnalysisViewChange
{
    /// <summary>
    /// The base never picks its own tag; each nested case passes its constant, so Tag and the
    /// runtime type stay in step.
    /// </summary>
    internal AnalysisViewChange(int tag) => Tag = tag;

    public int Tag { get; }

    /// <summary>
    /// The constants run 0 to 2 in case order. A new case needs its own constant, which its
    /// constructor must pass to the base, or the Is properties will misreport it.
    /// </summary>
    public static class Tags
    {
        public const int AnalysisViewAddChange = 0;
        public const int AnalysisViewModifyChange = 1;
        public const int AnalysisViewMoveChange = 2;
    }

    /// <summary>
    /// Anchor is optional here, so an add may name no anchor view, while a modify change always
    /// names one.
    /// </summary>
    public static AnalysisViewChange NewAnalysisViewAddChange(Positioning positioning, FSharpOption<Identifier> anchor, FSharpList<AnalysisView> views, Identifier keyword) => new AnalysisViewAddChange(positioning, anchor, views, keyword);
    public bool IsAnalysisViewAddChange => Tag == Tags.AnalysisViewAddChange;

    public static AnalysisViewChange NewAnalysisViewModifyChange(Identifier anchor, Property modification, ImmutableArray<Position> positions) => new AnalysisViewModifyChange(anchor, modification, positions);
    public bool IsAnalysisViewModifyChange => Tag == Tags.AnalysisViewModifyChange;

    /// <summary>
    /// Subjects holds only identifiers of existing views, whereas an add change carries whole
    /// AnalysisView values.
    /// </summary>
    public static AnalysisViewChange NewAnalysisViewMoveChange(Positioning positioning, FSharpOption<Identifier> anchor, FSharpList<Identifier> subjects, Identifier keyword) => new AnalysisViewMoveChange(positioning, anchor, subjects, keyword);
    public bool IsAnalysisViewMoveChange => Tag == Tags.AnalysisViewMoveChange;

    [Serializable]
    public sealed class AnalysisViewAddChange : AnalysisViewChange
    {
        /// <summary>
        /// The tuple assignment sets all four get-only properties in one step, in the same order as
        /// the parameters.
        /// </summary>
        internal AnalysisViewAddChange(Positioning positioning, FSharpOption<Identifier> anchor, FSharpList<AnalysisView> views, Identifier keyword) : base(Tags.AnalysisViewAddChange) => (Positioning, Anchor, Views, Keyword) = (positioning, anchor, views, keyword);

        public Positioning Positioning { get; }
        public FSharpOption<Identifier> Anchor { get; }
        public FSharpList<AnalysisView> Views { get; }
        public Identifier Keyword { get; }
    }

    [Serializable]
    public sealed class AnalysisViewModifyChange : AnalysisViewChange
    {
        internal AnalysisViewModifyChange(Identifier anchor, Property modification, ImmutableArray<Position> positions) : base(Tags.AnalysisViewModifyChange) => (Anchor, Modification, Positions) = (anchor, modification, positions);

        public Identifier Anchor { get; }
        public Property Modification { get; }
        public ImmutableArray<Position> Positions { get; }
    }

    [Serializable]
    public sealed class AnalysisViewMoveChange : AnalysisViewChange
    {
        internal AnalysisViewMoveChange(Positioning positioning, FSharpOption<Identifier> anchor, FSharpList<Identifier> subjects, Identifier keyword) : base(Tags.AnalysisViewMoveChange) => (Positioning, Anchor, Subjects, Keyword) = (positioning, anchor, subjects, keyword);

        public Positioning Positioning { get; }
        public FSharpOption<Identifier> Anchor { get; }
        public FSharpList<Identifier> Subjects { get; }
        public Identifier Keyword { get; }
    }
}

/// <summary>The analysis views section of a page extension.</summary>
[Serializable]
public sealed class PageExtensionAnalysisViews
{
    /// <summary>
    /// The changes are kept in the given order; nothing here merges or checks them.
    /// </summary>
    internal PageExtensionAnalysisViews(FSharpList<AnalysisViewChange> item) => Item = item;

    public static PageExtensionAnalysisViews NewPageExtensionAnalysisViews(FSharpList<AnalysisViewChange> item) => new PageExtensionAnalysisViews(item);

    public FSharpList<AnalysisViewChange> Item { get; }
}
