/*
 * Combines results that have already been computed for child parts of page and page-extension
 * syntax into one optional result, by taking the first child result that is present. Each class is
 * an F# function object whose Invoke reads the ResultValue of its Folded arguments in a fixed
 * order and returns the first one that is Some, falling back to the last one. Classes with no
 * captured state expose a shared static Instance. The two page factories return a closure that
 * stores their five inputs and makes the choice only when it is applied to an identifier and
 * positions. FSharpOption None is null at runtime, so every "!= null" test means "is Some".
 */
namespace Vallavan.Folder;

using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Immutable;
using FSharpList = Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>;
using FTuple = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;


public static partial class SuperCombiner
{
    /// <summary>
    /// Takes the context and folded results for a page's properties, its optional layout, its
    /// optional actions and its trailing declaration tuple, and returns a function still waiting
    /// for an identifier and positions.
    /// </summary>
    [Serializable]
    internal sealed class PageFolderFactory2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, FSharpOption<Folded<PageLayout, FSharpOption<r>>>, FSharpOption<Folded<PageActions, FSharpOption<r>>>, Folded<FTuple, FSharpOption<r>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>>
    {
        /// <summary>
        /// No fields, so one instance per pair of type arguments is enough, and all callers can
        /// share it.
        /// </summary>
        internal static readonly PageFolderFactory2<c, r> Instance = new PageFolderFactory2<c, r>();

        internal PageFolderFactory2()
        {
        }

        /// <summary>
        /// Only builds the closure; none of the ResultValue properties are read until that closure
        /// is applied.
        /// </summary>
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>> Invoke(c ctx, Folded<Property, FSharpOption<r>> pacc, FSharpOption<Folded<PageLayout, FSharpOption<r>>> placc, FSharpOption<Folded<PageActions, FSharpOption<r>>> paacc, Folded<FTuple, FSharpOption<r>> cacc)
        {
            return new PageFolderClosure<c, r>(this, ctx, pacc, placc, paacc, cacc);
        }
    }
    /// <summary>
    /// Holds the five inputs captured by PageFolderFactory2 and picks the page's result once it is
    /// given the keyword identifier and positions.
    /// </summary>
    [Serializable]
    internal sealed class PageFolderClosure<c, r> : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, FSharpOption<r>>
    {
        public PageFolderFactory2<c, r> Owner;

        public c ctx;

        public Folded<Property, FSharpOption<r>> pacc;

        /// <summary>
        /// None (null) means there is no layout result to consult, and the chain in Invoke skips
        /// this step.
        /// </summary>
        public FSharpOption<Folded<PageLayout, FSharpOption<r>>> placc;

        /// <summary>
        /// None (null) means there is no actions result to consult, as with placc.
        /// </summary>
        public FSharpOption<Folded<PageActions, FSharpOption<r>>> paacc;

        public Folded<FTuple, FSharpOption<r>> cacc;

        internal PageFolderClosure(PageFolderFactory2<c, r> owner, c ctx, Folded<Property, FSharpOption<r>> pacc, FSharpOption<Folded<PageLayout, FSharpOption<r>>> placc, FSharpOption<Folded<PageActions, FSharpOption<r>>> paacc, Folded<FTuple, FSharpOption<r>> cacc)
            : base()
        {
            Owner = owner;
            this.ctx = ctx;
            this.pacc = pacc;
            this.placc = placc;
            this.paacc = paacc;
            this.cacc = cacc;
        }
        /// <summary>
        /// The order of precedence is properties, then layout, then actions, then the tuple. For
        /// example, if properties give None, the layout is Some with result None, and the actions
        /// are Some with result Some x, then x is returned. The keywordId and p arguments do not
        /// change the outcome.
        /// </summary>
        public override FSharpOption<r> Invoke(Identifier keywordId, ImmutableArray<Position> p)
        {
            FSharpOption<r> result = pacc.ResultValue;

            // The result == null guard keeps a later section from overriding an earlier hit, and
            // the placc null check avoids calling Value on None.
            if (placc != null && result == null)
            {
                result = placc.Value.ResultValue;
            }

            if (paacc != null && result == null)
            {
                result = paacc.Value.ResultValue;
            }

            // A result found by the first three steps returns at once, so cacc is read only when
            // properties, layout and actions all gave None.
            if (result != null)
            {
                return result;
            }
            // May itself be None, which makes the whole closure return None only when all four
            // sources are empty.
            return cacc.ResultValue;
        }
    }
    /// <summary>
    /// This is the page-extension counterpart of PageFolderFactory2. It takes extension layout and
    /// extension actions in place of page layout and page actions, and its closure uses the same
    /// precedence.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionFolderFactory2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, FSharpOption<Folded<PageExtensionLayout, FSharpOption<r>>>, FSharpOption<Folded<PageExtensionActions, FSharpOption<r>>>, Folded<FTuple, FSharpOption<r>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>>
    {
        internal static readonly PageExtensionFolderFactory2<c, r> Instance = new PageExtensionFolderFactory2<c, r>();

        internal PageExtensionFolderFactory2()
        {
        }

        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>> Invoke(c ctx, Folded<Property, FSharpOption<r>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpOption<r>>> pelacc, FSharpOption<Folded<PageExtensionActions, FSharpOption<r>>> peaacc, Folded<FTuple, FSharpOption<r>> cacc)
        {
            return new PageExtensionFolderClosure<c, r>(this, ctx, pacc, pelacc, peaacc, cacc);
        }
    }
    /// <summary>
    /// Holds the captured inputs for a page extension and resolves them in the order properties,
    /// extension layout, extension actions, then the tuple.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionFolderClosure<c, r> : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, FSharpOption<r>>
    {
        public PageExtensionFolderFactory2<c, r> Owner;

        public c ctx;

        public Folded<Property, FSharpOption<r>> pacc;

        /// <summary>
        /// None (null) means there is no extension layout result, and Invoke skips this step.
        /// </summary>
        public FSharpOption<Folded<PageExtensionLayout, FSharpOption<r>>> pelacc;

        public FSharpOption<Folded<PageExtensionActions, FSharpOption<r>>> peaacc;

        public Folded<FTuple, FSharpOption<r>> cacc;

        internal PageExtensionFolderClosure(PageExtensionFolderFactory2<c, r> owner, c ctx, Folded<Property, FSharpOption<r>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpOption<r>>> pelacc, FSharpOption<Folded<PageExtensionActions, FSharpOption<r>>> peaacc, Folded<FTuple, FSharpOption<r>> cacc)
            : base()
        {
            Owner = owner;
            this.ctx = ctx;
            this.pacc = pacc;
            this.pelacc = pelacc;
            this.peaacc = peaacc;
            this.cacc = cacc;
        }
        /// <summary>
        /// It follows the same chain as PageFolderClosure.Invoke. Any Some from an earlier step
        /// stops the search, and an absent optional section counts the same as one whose result is
        /// None.
        /// </summary>
        public override FSharpOption<r> Invoke(Identifier keywordId, ImmutableArray<Position> p)
        {
            FSharpOption<r> result = pacc.ResultValue;

            if (pelacc != null && result == null)
            {
                result = pelacc.Value.ResultValue;
            }

            if (peaacc != null && result == null)
            {
                result = peaacc.Value.ResultValue;
            }

            if (result != null)
            {
                return result;
            }
            return cacc.ResultValue;
        }
    }
    /// <summary>
    /// Passes the concrete control change's folded result through unchanged and does not consult
    /// the positions.
    /// </summary>
    [Serializable]
    internal sealed class ConcreteControlChangeSelector3<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ConcreteControlChange, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        internal static readonly ConcreteControlChangeSelector3<c, r> Instance = new ConcreteControlChangeSelector3<c, r>();

        internal ConcreteControlChangeSelector3()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<ConcreteControlChange, FSharpOption<r>> cccacc, ImmutableArray<Position> p)
        {
            return cccacc.ResultValue;
        }
    }
    /// <summary>
    /// Combines a page control's own identifier with its body, and the identifier's result takes
    /// priority.
    /// </summary>
    [Serializable]
    internal sealed class PageControlFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<Identifier, FSharpOption<r>>, Folded<PageControl, FSharpOption<r>>, FSharpOption<r>>
    {
        internal static readonly PageControlFolder2<c, r> Instance = new PageControlFolder2<c, r>();

        internal PageControlFolder2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Positioning p, Folded<Identifier, FSharpOption<r>> aidacc, Folded<PageControl, FSharpOption<r>> pcacc)
        {
            // Both ResultValue properties are read before the choice, so the second getter runs
            // even when the first result wins.
            FSharpOption<r> a = aidacc.ResultValue;

            FSharpOption<r> b = pcacc.ResultValue;
            // For example, if a is Some 1 and b is Some 2, the result is Some 1. If a is None, b
            // is returned, whether it is Some or None.
            if (a != null)
            {
                return a;
            }
            return b;
        }
    }
    /// <summary>
    /// Gives priority to the identifier's result and falls back to the property's result.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierThenPropertyFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, FSharpOption<r>>
    {
        internal static readonly IdentifierThenPropertyFolder<c, r> Instance = new IdentifierThenPropertyFolder<c, r>();

        internal IdentifierThenPropertyFolder()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<Identifier, FSharpOption<r>> aidacc, Folded<Property, FSharpOption<r>> pacc)
        {
            FSharpOption<r> a = aidacc.ResultValue;

            FSharpOption<r> b = pacc.ResultValue;
            if (a != null)
            {
                return a;
            }
            return b;
        }
    }
    /// <summary>
    /// Combines an identifier with a list of identifiers. The single identifier wins, and the
    /// list's folded result is used only when that identifier gave None.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierListFolder4<c, r> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<Identifier, FSharpOption<r>>, Folded<FSharpList, FSharpOption<r>>, FSharpOption<r>>
    {
        internal static readonly IdentifierListFolder4<c, r> Instance = new IdentifierListFolder4<c, r>();

        internal IdentifierListFolder4()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Positioning psng, Folded<Identifier, FSharpOption<r>> aidacc, Folded<FSharpList, FSharpOption<r>> cidsacc)
        {
            FSharpOption<r> a = aidacc.ResultValue;

            FSharpOption<r> b = cidsacc.ResultValue;
            if (a != null)
            {
                return a;
            }
            return b;
        }
    }
    /// <summary>
    /// This is a constant function that ignores the context and always returns the option it was
    /// built with. It serves as a starting value where there is no child to fold.
    /// </summary>
    [Serializable]
    internal sealed class InitialOptionValue<c, r> : FSharpFunc<c, FSharpOption<r>>
    {
        /// <summary>
        /// It is set once by the constructor, and Invoke returns this same reference on every call.
        /// </summary>
        public FSharpOption<r> initial;

        internal InitialOptionValue(FSharpOption<r> initial)
            : base()
        {
            this.initial = initial;
        }
        public override FSharpOption<r> Invoke(c ctx)
        {
            return initial;
        }
    }
    /// <summary>
    /// Merges the results of two control changes, and the first one wins. Because of this, the
    /// order in which callers pass cc1acc and cc2acc decides which change supplies the result when
    /// both are Some.
    /// </summary>
    [Serializable]
    internal sealed class ControlChangeMerger<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ControlChange, FSharpOption<r>>, Folded<ControlChange, FSharpOption<r>>, FSharpOption<r>>
    {
        internal static readonly ControlChangeMerger<c, r> Instance = new ControlChangeMerger<c, r>();

        internal ControlChangeMerger()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<ControlChange, FSharpOption<r>> cc1acc, Folded<ControlChange, FSharpOption<r>> cc2acc)
        {
            FSharpOption<r> a = cc1acc.ResultValue;

            FSharpOption<r> b = cc2acc.ResultValue;
            if (a != null)
            {
                return a;
            }
            return b;
        }
    }
    /// <summary>
    /// Returns the single control change's folded result as it is.
    /// </summary>
    [Serializable]
    internal sealed class ControlChangeSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ControlChange, FSharpOption<r>>, FSharpOption<r>>
    {
        internal static readonly ControlChangeSelector2<c, r> Instance = new ControlChangeSelector2<c, r>();

        internal ControlChangeSelector2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<ControlChange, FSharpOption<r>> ccacc)
        {
            return ccacc.ResultValue;
        }
    }
    /// <summary>
    /// Passes the concrete action change's folded result through unchanged, and the positions are
    /// not read.
    /// </summary>
    [Serializable]
    internal sealed class ConcreteActionChangeSelector3<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ConcreteActionChange, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        internal static readonly ConcreteActionChangeSelector3<c, r> Instance = new ConcreteActionChangeSelector3<c, r>();

        internal ConcreteActionChangeSelector3()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<ConcreteActionChange, FSharpOption<r>> cacacc, ImmutableArray<Position> p)
        {
            return cacacc.ResultValue;
        }
    }
    /// <summary>
    /// Combines a page action's identifier with the action's body in the same way as
    /// PageControlFolder2. The identifier's result is returned when present, and otherwise the
    /// body's result.
    /// </summary>
    [Serializable]
    internal sealed class PageActionFolder2<c, r> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<Identifier, FSharpOption<r>>, Folded<PageAction, FSharpOption<r>>, FSharpOption<r>>
    {
        internal static readonly PageActionFolder2<c, r> Instance = new PageActionFolder2<c, r>();

        internal PageActionFolder2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Positioning p, Folded<Identifier, FSharpOption<r>> aidacc, Folded<PageAction, FSharpOption<r>> paacc)
        {
            FSharpOption<r> a = aidacc.ResultValue;

            FSharpOption<r> b = paacc.ResultValue;
            if (a != null)
            {
                return a;
            }
            return b;
        }
    }
    /// <summary>
    /// Applies the same identifier-first rule as IdentifierThenPropertyFolder: the property result
    /// is used only when the identifier gave None.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierOrPropertyFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, FSharpOption<r>>
    {
        internal static readonly IdentifierOrPropertyFolder<c, r> Instance = new IdentifierOrPropertyFolder<c, r>();

        internal IdentifierOrPropertyFolder()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<Identifier, FSharpOption<r>> aidacc, Folded<Property, FSharpOption<r>> pacc)
        {
            FSharpOption<r> a = aidacc.ResultValue;

            FSharpOption<r> b = pacc.ResultValue;
            if (a != null)
            {
                return a;
            }
            return b;
        }
    }
    /// <summary>
    /// The single identifier has priority over the identifier list, and Positioning does not affect
    /// the choice.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierOrListFolder<c, r> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<Identifier, FSharpOption<r>>, Folded<FSharpList, FSharpOption<r>>, FSharpOption<r>>
    {
        internal static readonly IdentifierOrListFolder<c, r> Instance = new IdentifierOrListFolder<c, r>();

        internal IdentifierOrListFolder()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Positioning psng, Folded<Identifier, FSharpOption<r>> aidacc, Folded<FSharpList, FSharpOption<r>> idsacc)
        {
            FSharpOption<r> a = aidacc.ResultValue;

            FSharpOption<r> b = idsacc.ResultValue;
            if (a != null)
            {
                return a;
            }
            return b;
        }
    }
    /// <summary>
    /// Ignores the context and returns the stored option on every call, which may be None.
    /// </summary>
    [Serializable]
    internal sealed class InitialOptionFunction<c, r> : FSharpFunc<c, FSharpOption<r>>
    {
        public FSharpOption<r> initial;

        internal InitialOptionFunction(FSharpOption<r> initial)
            : base()
        {
            this.initial = initial;
        }
        public override FSharpOption<r> Invoke(c ctx)
        {
            return initial;
        }
    }
    /// <summary>
    /// Merges the results of two action changes, and the first one takes priority. The second is
    /// returned when the first is None, so the result is None only if both are None.
    /// </summary>
    [Serializable]
    internal sealed class ActionChangeMerger<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ActionChange, FSharpOption<r>>, Folded<ActionChange, FSharpOption<r>>, FSharpOption<r>>
    {
        internal static readonly ActionChangeMerger<c, r> Instance = new ActionChangeMerger<c, r>();

        internal ActionChangeMerger()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<ActionChange, FSharpOption<r>> ac1acc, Folded<ActionChange, FSharpOption<r>> ac2acc)
        {
            FSharpOption<r> a = ac1acc.ResultValue;

            FSharpOption<r> b = ac2acc.ResultValue;
            if (a != null)
            {
                return a;
            }
            return b;
        }
    }
}
