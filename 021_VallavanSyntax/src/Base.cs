/*
 * Defines immutable syntax-tree node types for page layouts, page actions and page views, each
 * shaped as an F# discriminated union. The CompilationMapping attributes mark each type as a sum
 * type and number its cases and fields, which lets FSharp.Core's %A structural formatting print
 * them as union values; both ToString and the debugger display go through that formatting. Four
 * types are single-case structs wrapping one payload, so their Tag is fixed at 0. PageActionArea
 * is the only multi-case type: an abstract class whose empty, sequence and triple cases are nested
 * subclasses, so areas nest into a binary tree. Union values are built through the static New...
 * factories or the empty singleton, since every union constructor is private or internal.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// Single-case union pairing a page control area with a position array. In default(PageLayout)
    /// the ImmutableArray is uninitialized (IsDefault is true), and reading its Length or
    /// enumerating it throws, so build values with NewPageLayout and an initialized array.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct PageLayout
    {
        /// <summary>
        /// Hidden from the debugger so that the Item property, not the raw field, is what the
        /// debugger shows; readonly keeps the struct immutable.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly (PageControlArea, ImmutableArray<Position>) item;

        /// <summary>
        /// Private, so NewPageLayout, the member mapped as case 0, is the only way to build a
        /// populated value.
        /// </summary>
        private PageLayout((PageControlArea, ImmutableArray<Position>) item)
        {
            this.item = item;
        }

        /// Creates an instance of the corresponding union case.
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static PageLayout NewPageLayout((PageControlArea, ImmutableArray<Position>) item)
        {
            return new PageLayout(item);
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public (PageControlArea, ImmutableArray<Position>) Item
        {
            get { return item; }
        }

        /// Gets the tag associated with a union case.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            // Constant because there is one case; it matches the UnionCase index 0 on
            // NewPageLayout.
            get { return 0; }
        }

        /// <summary>
        /// Used by the DebuggerDisplay attribute above, where nq drops the surrounding quotes; it
        /// formats with the "%+0.8A" specifier and returns the string as object.
        /// </summary>
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageLayout, string>>(
                new PrintfFormat<FSharpFunc<PageLayout, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// Prints the value using regular structural formatting.
        public override string ToString()
        {
            // FSharp.Core reads the CompilationMapping attributes to print the case name followed
            // by the Item tuple.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageLayout, string>>(
                new PrintfFormat<FSharpFunc<PageLayout, string>, Unit, string, string, PageLayout>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Three-case union. Case 0 is the empty area, case 1 joins two areas, and case 2 holds an
    /// identifier, a page action and a property. Nesting sequences builds a binary tree whose
    /// leaves are empty areas or triples.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class PageActionArea
    {
        /// <summary>
        /// Created once at type initialization, and PageActionAreaEmpty hands out this same
        /// reference. The emptiness tests check the type rather than the reference, so any
        /// _PageActionAreaEmpty instance counts as empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PageActionArea _unique_PageActionAreaEmpty = new _PageActionAreaEmpty();

        /// <summary>
        /// Internal, so code outside this assembly cannot derive new cases that Tag and the Is...
        /// tests would not recognise.
        /// </summary>
        internal PageActionArea()
        {
        }

        /// Gets a singleton representation of the corresponding union case.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PageActionArea PageActionAreaEmpty
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get { return _unique_PageActionAreaEmpty; }
        }

        /// Tests whether a value is equal to the corresponding singleton representation.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPageActionAreaEmpty
        {
            // A type test rather than a reference comparison with the singleton.
            get { return this is _PageActionAreaEmpty; }
        }

        /// Creates an instance of the corresponding union case.
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static PageActionArea NewPageActionAreaSequence((PageActionArea, PageActionArea) item)
        {
            // Neither side is checked or flattened, so either child may be the empty area. For
            // example, NewPageActionAreaSequence((PageActionAreaEmpty, leaf)) has Tag 1, and its
            // Item.Item2 has Tag 2.
            return new PageActionAreaSequence(item);
        }

        /// Tests whether a value is of the corresponding union case.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPageActionAreaSequence
        {
            get { return this is PageActionAreaSequence; }
        }

        /// Creates an instance of the corresponding union case.
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static PageActionArea NewPageActionArea((Identifier, PageAction, Property) item)
        {
            // Builds the leaf case. The case is named PageActionArea (index 2), but its class is
            // PageActionAreaTriple.
            return new PageActionAreaTriple(item);
        }

        /// Tests whether a value is of the corresponding union case.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPageActionArea
        {
            get { return this is PageActionAreaTriple; }
        }

        /// Gets the tag associated with a union case.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            // The triple is tested first, then the sequence. Anything else falls through to 0, so
            // a sequence returns 1, a triple 2 and the empty case 0, which matches the UnionCase
            // indices on the factories.
            get
            {
                if (this is PageActionAreaTriple)
                {
                    return 2;
                }
                if (this is PageActionAreaSequence)
                {
                    return 1;
                }
                return 0;
            }
        }

        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageActionArea, string>>(
                new PrintfFormat<FSharpFunc<PageActionArea, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// Prints the tree using regular structural formatting.
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageActionArea, string>>(
                new PrintfFormat<FSharpFunc<PageActionArea, string>, Unit, string, string, PageActionArea>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Gives the same answer as IsPageActionAreaEmpty, since both test for the
        /// _PageActionAreaEmpty type.
        /// </summary>
        public bool IsEmpty
        {
            get { return this is _PageActionAreaEmpty; }
        }

        /// <summary>
        /// The empty case carries no fields. Its debugger proxy therefore exposes nothing beyond
        /// the object itself.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(PageActionAreaEmptyDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _PageActionAreaEmpty : PageActionArea
        {
            internal _PageActionAreaEmpty()
            {
            }
        }

        /// <summary>
        /// Interior node of the area tree. The Field mapping (1, 0) tells FSharp.Core that Item is
        /// field 0 of case 1.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(PageActionAreaSequenceDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PageActionAreaSequence : PageActionArea
        {
            /// <summary>
            /// Item1 and Item2 are the two joined sub-areas, in the order they were passed to
            /// NewPageActionAreaSequence.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly (PageActionArea, PageActionArea) item;

            internal PageActionAreaSequence((PageActionArea, PageActionArea) item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public (PageActionArea, PageActionArea) Item
            {
                get { return item; }
            }
        }

        // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
        // reads the fields of case PageActionArea from the union type.
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        internal (Identifier, PageAction, Property) PageActionAreaItem => ((PageActionAreaTriple)this).Item;

        /// <summary>
        /// Leaf node built by NewPageActionArea. Its Item carries the Field mapping (2, 0) as well,
        /// so it agrees with PageActionAreaItem on the base class.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(PageActionAreaTripleDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PageActionAreaTriple : PageActionArea
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly (Identifier, PageAction, Property) item;

            internal PageActionAreaTriple((Identifier, PageAction, Property) item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public (Identifier, PageAction, Property) Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// The debugger shows these proxy classes in place of the case objects, via the
        /// DebuggerTypeProxy attributes. Each proxy holds the case object in a hidden field.
        /// </summary>
        internal class PageActionAreaEmptyDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal _PageActionAreaEmpty _obj;

            public PageActionAreaEmptyDebugView(_PageActionAreaEmpty obj)
            {
                _obj = obj;
            }
        }

        /// <summary>
        /// Exposes the sequence payload as Item, reading the internal field directly.
        /// </summary>
        internal class PageActionAreaSequenceDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PageActionAreaSequence _obj;

            public PageActionAreaSequenceDebugView(PageActionAreaSequence obj)
            {
                _obj = obj;
            }

            public (PageActionArea, PageActionArea) Item
            {
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Exposes the identifier, page action and property of a triple as Item.
        /// </summary>
        internal class PageActionAreaTripleDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PageActionAreaTriple _obj;

            public PageActionAreaTripleDebugView(PageActionAreaTriple obj)
            {
                _obj = obj;
            }

            public (Identifier, PageAction, Property) Item
            {
                get { return _obj.item; }
            }
        }
    }

    /// <summary>
    /// Single-case union pairing the root of a PageActionArea tree with a position array. It
    /// follows the PageLayout pattern, including the uninitialized ImmutableArray in
    /// default(PageActions).
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct PageActions
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly (PageActionArea, ImmutableArray<Position>) item;

        private PageActions((PageActionArea, ImmutableArray<Position>) item)
        {
            this.item = item;
        }

        /// Creates an instance of the corresponding union case.
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static PageActions NewPageActions((PageActionArea, ImmutableArray<Position>) item)
        {
            return new PageActions(item);
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public (PageActionArea, ImmutableArray<Position>) Item
        {
            get { return item; }
        }

        /// Gets the tag associated with a union case.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            get { return 0; }
        }

        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageActions, string>>(
                new PrintfFormat<FSharpFunc<PageActions, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// Prints the value using regular structural formatting.
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageActions, string>>(
                new PrintfFormat<FSharpFunc<PageActions, string>, Unit, string, string, PageActions>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Single-case union wrapping one ControlChange. Tag is always 0, and values come from
    /// NewViewLayout.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct ViewLayout
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ControlChange item;

        private ViewLayout(ControlChange item)
        {
            this.item = item;
        }

        /// Creates an instance of the corresponding union case.
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ViewLayout NewViewLayout(ControlChange item)
        {
            return new ViewLayout(item);
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public ControlChange Item
        {
            get { return item; }
        }

        /// Gets the tag associated with a union case.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            get { return 0; }
        }

        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ViewLayout, string>>(
                new PrintfFormat<FSharpFunc<ViewLayout, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// Prints the value using regular structural formatting.
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ViewLayout, string>>(
                new PrintfFormat<FSharpFunc<ViewLayout, string>, Unit, string, string, ViewLayout>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Single-case union holding an immutable F# list of views. An empty list is a valid value, but
    /// default(PageViews) holds a null list rather than FSharpList.Empty, so build values through
    /// NewPageViews.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct PageViews
    {
        /// <summary>
        /// Each element is a reference Tuple of identifier, property, optional PageExtensionLayout
        /// and positions. The option's None is represented as null, so read it through FSharpOption
        /// members rather than dereferencing it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>> item;

        private PageViews(FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>> item)
        {
            this.item = item;
        }

        /// Creates an instance of the corresponding union case.
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static PageViews NewPageViews(FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>> item)
        {
            return new PageViews(item);
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>> Item
        {
            get { return item; }
        }

        /// Gets the tag associated with a union case.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            get { return 0; }
        }

        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageViews, string>>(
                new PrintfFormat<FSharpFunc<PageViews, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// Prints the value using regular structural formatting.
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageViews, string>>(
                new PrintfFormat<FSharpFunc<PageViews, string>, Unit, string, string, PageViews>("%+A")).Invoke(this);
        }
    }
}
