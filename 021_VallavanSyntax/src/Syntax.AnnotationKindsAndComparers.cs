/*
 * Looks up annotation kinds by name, and sets up the shared comparer objects and small function
 * objects that the syntax code passes around. AnnotationKinds forwards to tables in
 * AnnotationKindTables, and TryParse reads the frozen one. Each holder's static constructor fills
 * the instance fields of its comparer types, then sets a guard field to 1. Most comparers are
 * wrapped in a lazy value and built on first use; ReferenceComparer and the namespace-name
 * comparers are built at once. The remaining function objects do several jobs: fold define and
 * undef directives into a symbol set, pick values out of directives, build id and name filters
 * from parsed text, collect filter error messages, and turn plain strings into identifiers and
 * back.
 */
namespace Vallavan.Syntax
{
    /// <summary>
    /// Name-to-kind lookup for annotations; every member here forwards to AnnotationKindTables
    /// instead of holding its own state.
    /// </summary>
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class AnnotationKinds
    {
        /// <summary>
        /// Frozen name table that TryParse searches; callers outside the assembly read kinds
        /// through this or through TryParse.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::System.Collections.Frozen.FrozenDictionary<string, global::Vallavan.Syntax.AnnotationKind> Map
        {
            get
            {
                return global::Vallavan.Syntax.StartupCode.AnnotationKindTables.KindsByName;
            }
        }
        /// <summary>
        /// Internal access to the mutable name table kept beside the frozen Map.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static global::System.Collections.Generic.Dictionary<string, global::Vallavan.Syntax.AnnotationKind> MutableMap
        {
            get
            {
                return global::Vallavan.Syntax.StartupCode.AnnotationKindTables.KindsByNameMutable;
            }
        }
        /// <summary>
        /// Internal access to the kinds array from AnnotationKindTables.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static global::Vallavan.Syntax.AnnotationKind[] KindArray
        {
            get
            {
                return global::Vallavan.Syntax.StartupCode.AnnotationKindTables.Kinds;
            }
        }
        /// <summary>
        /// Returns ValueSome with the kind when name is a key of Map, else ValueNone, so a miss is
        /// a normal result and not an exception. The name goes to TryGetValue unchecked, so a null
        /// name gets whatever TryGetValue does with a null key. The result is a struct option, so a
        /// lookup allocates no option object.
        /// </summary>
        public static global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.AnnotationKind> TryParse(string name)
        {
            global::Vallavan.Syntax.AnnotationKind kind;
            if (((global::System.Collections.Generic.IReadOnlyDictionary<string, global::Vallavan.Syntax.AnnotationKind>)global::Vallavan.Syntax.AnnotationKinds.Map).TryGetValue(name, out kind))
            {
                return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.AnnotationKind>.NewValueSome(kind);
            }
            return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.AnnotationKind>.ValueNone;
        }
    }
}
namespace Vallavan.Syntax.StartupCode
{
    /// <summary>
    /// The static constructor runs once, the first time a static member of this holder is touched,
    /// and gives both unqualified-name comparer types their shared lazy instance.
    /// </summary>
    internal static class UnqualifiedNameComparerHolder
    {
        /// <summary>
        /// Never assigned here; touching it is enough to make the runtime run the static
        /// constructor first.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int InitFlag;
        static UnqualifiedNameComparerHolder()
        {
            // The comparer is not built yet: the lazy value calls the factory's Invoke only when
            // it is first forced, and keeps that comparer for later reads.
            global::Vallavan.Syntax.UnqualifiedNameReferenceEqualityComparer.instance = global::Microsoft.FSharp.Control.LazyExtensions.Create<global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.Reference>>(global::Vallavan.Syntax.StartupCode.UnqualifiedNameComparerHolder.UnqualifiedNameReferenceComparerFactory.Instance);
            // The guard is raised only after instance is stored; swapping these two lines would
            // let a reader that tests InitGuard see 1 while instance is still unset.
            global::Vallavan.Syntax.UnqualifiedNameReferenceEqualityComparer.InitGuard = 1;
            // Same set-up for ObjectReference values, again storing instance before raising its
            // guard.
            global::Vallavan.Syntax.UnqualifiedNameObjectReferenceEqualityComparer.instance = global::Microsoft.FSharp.Control.LazyExtensions.Create<global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.ObjectReference>>(global::Vallavan.Syntax.StartupCode.UnqualifiedNameComparerHolder.UnqualifiedNameObjectReferenceComparerFactory.Instance);
            global::Vallavan.Syntax.UnqualifiedNameObjectReferenceEqualityComparer.InitGuard = 1;
        }
        /// <summary>
        /// Unit-to-comparer function object used only as the lazy factory above; each Invoke builds
        /// a fresh UnqualifiedNameReferenceEqualityComparer, and the lazy keeps the one from its
        /// first call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnqualifiedNameReferenceComparerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.Reference>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnqualifiedNameReferenceComparerFactory()
            {
            }
            public override global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.Reference> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                return (global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.Reference>)new global::Vallavan.Syntax.UnqualifiedNameReferenceEqualityComparer();
            }
            /// <summary>
            /// Single shared factory object, so the static constructor allocates no new function
            /// object.
            /// </summary>
            internal static readonly global::Vallavan.Syntax.StartupCode.UnqualifiedNameComparerHolder.UnqualifiedNameReferenceComparerFactory Instance = new global::Vallavan.Syntax.StartupCode.UnqualifiedNameComparerHolder.UnqualifiedNameReferenceComparerFactory();
        }
        /// <summary>
        /// Same as the factory above, but for ObjectReference; it returns the comparer through its
        /// IEqualityComparer interface type.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnqualifiedNameObjectReferenceComparerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.ObjectReference>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnqualifiedNameObjectReferenceComparerFactory()
            {
            }
            public override global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.ObjectReference> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                return (global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.ObjectReference>)new global::Vallavan.Syntax.UnqualifiedNameObjectReferenceEqualityComparer();
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.UnqualifiedNameComparerHolder.UnqualifiedNameObjectReferenceComparerFactory Instance = new global::Vallavan.Syntax.StartupCode.UnqualifiedNameComparerHolder.UnqualifiedNameObjectReferenceComparerFactory();
        }
    }
    /// <summary>
    /// Gives ReferenceEqualityComparer and ObjectReferenceEqualityComparer their lazy shared
    /// instances in the same instance-then-guard order as the unqualified-name holder.
    /// </summary>
    internal static class ReferenceComparerHolder
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int InitFlag;
        static ReferenceComparerHolder()
        {
            // The lazy wraps the factory, so no ReferenceEqualityComparer exists until the first
            // read of the lazy value.
            global::Vallavan.Syntax.ReferenceEqualityComparer.instance = global::Microsoft.FSharp.Control.LazyExtensions.Create<global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.Reference>>(global::Vallavan.Syntax.StartupCode.ReferenceComparerHolder.ReferenceEqualityComparerFactory.Instance);
            global::Vallavan.Syntax.ReferenceEqualityComparer.InitGuard = 1;
            global::Vallavan.Syntax.ObjectReferenceEqualityComparer.instance = global::Microsoft.FSharp.Control.LazyExtensions.Create<global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.ObjectReference>>(global::Vallavan.Syntax.StartupCode.ReferenceComparerHolder.ObjectReferenceEqualityComparerFactory.Instance);
            global::Vallavan.Syntax.ObjectReferenceEqualityComparer.InitGuard = 1;
        }
        /// <summary>
        /// Factory forced by the lazy in ReferenceEqualityComparer.instance; a call outside the
        /// lazy would make a separate comparer.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReferenceEqualityComparerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.Reference>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReferenceEqualityComparerFactory()
            {
            }
            public override global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.Reference> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                return (global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.Reference>)new global::Vallavan.Syntax.ReferenceEqualityComparer();
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.ReferenceComparerHolder.ReferenceEqualityComparerFactory Instance = new global::Vallavan.Syntax.StartupCode.ReferenceComparerHolder.ReferenceEqualityComparerFactory();
        }
        /// <summary>
        /// Factory for the ObjectReference equality comparer, used in the same way as the one
        /// above.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectReferenceEqualityComparerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.ObjectReference>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferenceEqualityComparerFactory()
            {
            }
            public override global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.ObjectReference> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                return (global::System.Collections.Generic.IEqualityComparer<global::Vallavan.Syntax.ObjectReference>)new global::Vallavan.Syntax.ObjectReferenceEqualityComparer();
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.ReferenceComparerHolder.ObjectReferenceEqualityComparerFactory Instance = new global::Vallavan.Syntax.StartupCode.ReferenceComparerHolder.ObjectReferenceEqualityComparerFactory();
        }
    }
    /// <summary>
    /// Unlike the other holders, the static constructor builds ReferenceComparer directly, while
    /// ObjectReferenceComparer still gets a lazy value.
    /// </summary>
    internal static class ObjectReferenceComparerHolder
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int InitFlag;
        static ObjectReferenceComparerHolder()
        {
            // Built eagerly, so the comparer exists as soon as this holder is initialised, before
            // any caller asks for it.
            global::Vallavan.Syntax.ReferenceComparer.instance = new global::Vallavan.Syntax.ReferenceComparer();
            global::Vallavan.Syntax.ReferenceComparer.InitGuard = 1;
            // Lazy here: the ObjectReference ordering comparer is made by
            // ObjectReferenceComparerFactory on first forcing.
            global::Vallavan.Syntax.ObjectReferenceComparer.instance = global::Microsoft.FSharp.Control.LazyExtensions.Create<global::System.Collections.Generic.IComparer<global::Vallavan.Syntax.ObjectReference>>(global::Vallavan.Syntax.StartupCode.ObjectReferenceComparerHolder.ObjectReferenceComparerFactory.Instance);
            global::Vallavan.Syntax.ObjectReferenceComparer.abs = 1;
        }
        /// <summary>
        /// Unit-to-IComparer function object whose only job is to make a new
        /// ObjectReferenceComparer for the lazy value.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectReferenceComparerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IComparer<global::Vallavan.Syntax.ObjectReference>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferenceComparerFactory()
            {
            }
            public override global::System.Collections.Generic.IComparer<global::Vallavan.Syntax.ObjectReference> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                return (global::System.Collections.Generic.IComparer<global::Vallavan.Syntax.ObjectReference>)new global::Vallavan.Syntax.ObjectReferenceComparer();
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.ObjectReferenceComparerHolder.ObjectReferenceComparerFactory Instance = new global::Vallavan.Syntax.StartupCode.ObjectReferenceComparerHolder.ObjectReferenceComparerFactory();
        }
    }
    /// <summary>
    /// Function objects over compiler directives: one folds directives into the set of defined
    /// preprocessor symbols, two pick single values out of a directive.
    /// </summary>
    internal static class CompilerDirectiveHolder
    {
        /// <summary>
        /// Two-argument folder (acc, directive) that yields the next symbol set. Directive order
        /// matters: from an empty set, Define A, Define B, Undef A gives {B}, while Undef A, Define
        /// A gives {A}.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PreprocessorSymbolFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Vallavan.Syntax.CompilerDirective, global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PreprocessorSymbolFolder()
            {
            }
            public override global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol> Invoke(global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol> acc, global::Vallavan.Syntax.CompilerDirective directive)
            {
                // FSharpSet is immutable, so Add and Remove return new sets. Adding a symbol
                // already present, or removing one that is absent, gives a set equal to acc.
                switch (directive)
                {
                    case global::Vallavan.Syntax.CompilerDirective.Define define:
                        return acc.Add(define.item1);
                    case global::Vallavan.Syntax.CompilerDirective.Undef undef:
                        return acc.Remove(undef.item1);
                    default:
                        // Any directive other than Define or Undef makes this throw, with a
                        // message that prints the directive. Callers must therefore pass this
                        // folder only Define and Undef directives.
                        return global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Microsoft.FSharp.Core.Unit, string, global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Vallavan.Syntax.CompilerDirective>("Unexpected discriminator: %A%P()", new object[]{directive}, new global::System.Type[]{typeof(global::Vallavan.Syntax.CompilerDirective)}));
                }
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.CompilerDirectiveHolder.PreprocessorSymbolFolder Instance = new global::Vallavan.Syntax.StartupCode.CompilerDirectiveHolder.PreprocessorSymbolFolder();
        }
        /// <summary>
        /// Maps a directive to the int in abg of its CompilationUnitPosition, as a plain int key
        /// for functions that take a selector.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CompilerDirectivePositionSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.CompilerDirective, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompilerDirectivePositionSelector()
            {
            }
            public override int Invoke(global::Vallavan.Syntax.CompilerDirective directive)
            {
                return directive.CompilationUnitPosition.abg;
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.CompilerDirectiveHolder.CompilerDirectivePositionSelector Instance = new global::Vallavan.Syntax.StartupCode.CompilerDirectiveHolder.CompilerDirectivePositionSelector();
        }
        /// <summary>
        /// Predicate form of HasPreprocessorSymbol, for functions that take a directive-to-bool
        /// function.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CompilerDirectiveHasSymbolSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.CompilerDirective, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompilerDirectiveHasSymbolSelector()
            {
            }
            public override bool Invoke(global::Vallavan.Syntax.CompilerDirective directive)
            {
                return directive.HasPreprocessorSymbol;
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.CompilerDirectiveHolder.CompilerDirectiveHasSymbolSelector Instance = new global::Vallavan.Syntax.StartupCode.CompilerDirectiveHolder.CompilerDirectiveHasSymbolSelector();
        }
    }
    internal static class IdNameFilterHolder
    {
        /// <summary>
        /// The messages of every error the filter holds, alternatives included, in order.
        /// </summary>
        internal static global::Microsoft.FSharp.Collections.FSharpList<string> CollectValidationErrors(global::Vallavan.Syntax.IdNameFilter filter)
        {
            // Only Error and Or produce output: Error gives one message, Or gives the messages of
            // all its alternates in order, and every other filter gives none. Example: Or [Error
            // NoFilters; Id 5; Or [Error (ParseError "x")]] yields ["No filter given"; "x"].
            switch (filter)
            {
                case global::Vallavan.Syntax.IdNameFilter.Error e:
                    // ParseError carries its own text. NoFilters has a fixed message. Every other
                    // error value gets the range message, and that includes the NoIdRangeEndpoints
                    // error made by IdRangeFilterFactory.
                    var message = e._error switch
                    {
                        global::Vallavan.Syntax.IdNameFilterError.ParseError p => p.item,
                        { IsNoFilters: true } => "No filter given",
                        _ => "An id range needs a start or an end",
                    };
                    return global::Microsoft.FSharp.Collections.FSharpList<string>.Cons(message, global::Microsoft.FSharp.Collections.FSharpList<string>.Empty);
                case global::Vallavan.Syntax.IdNameFilter.Or o:
                    // Collect runs this method on each alternate and joins the lists. An Or with
                    // no alternates gives an empty list. Each level of nesting adds one level of
                    // recursion.
                    return global::Microsoft.FSharp.Collections.ListModule.Collect(
                        global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.IdNameFilter, global::Microsoft.FSharp.Collections.FSharpList<string>>.FromConverter(CollectValidationErrors), o._alternates);
                default:
                    return global::Microsoft.FSharp.Collections.FSharpList<string>.Empty;
            }
        }
        /// <summary>
        /// Captures the search kind and the two optional flags, and turns each pattern string into
        /// a NameLike filter built on a regex search pattern.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NameLikeFilterFactory : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Vallavan.Syntax.IdNameFilter>
        {
            public global::Vallavan.Basis.TextSearchKind kind;
            public global::Microsoft.FSharp.Core.FSharpOption<bool> ignoreCase;
            public global::Microsoft.FSharp.Core.FSharpOption<bool> compiled;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NameLikeFilterFactory(global::Vallavan.Basis.TextSearchKind kind, global::Microsoft.FSharp.Core.FSharpOption<bool> ignoreCase, global::Microsoft.FSharp.Core.FSharpOption<bool> compiled) : base()
            {
                this.kind = kind;
                this.ignoreCase = ignoreCase;
                this.compiled = compiled;
            }
            /// <summary>
            /// Flags left unset fall back to ignoreCase true and compiled false. Example: with
            /// ignoreCase None, compiled Some true and pattern "abc", it calls Regex(kind, "abc",
            /// Some true, Some true).
            /// </summary>
            public override global::Vallavan.Syntax.IdNameFilter Invoke(string pattern)
            {
                global::Vallavan.Basis.TextSearchKind searchKind = this.kind;
                string text = pattern;
                bool ignoreCaseValue;
                if (this.ignoreCase == null)
                {
                    ignoreCaseValue = true;
                }
                else
                {
                    ignoreCaseValue = this.ignoreCase.Value;
                }
                // Both flags are always passed to Regex as Some, so the defaults are settled here
                // and not inside TextSearchPattern.
                global::Microsoft.FSharp.Core.FSharpOption<bool> ignoreCaseOption = global::Microsoft.FSharp.Core.FSharpOption<bool>.Some(ignoreCaseValue);
                bool compiledValue;
                if (this.compiled == null)
                {
                    compiledValue = false;
                }
                else
                {
                    compiledValue = this.compiled.Value;
                }
                return global::Vallavan.Syntax.IdNameFilter.NewNameLike(global::Vallavan.Basis.TextSearchPattern.Regex(searchKind, text, ignoreCaseOption, global::Microsoft.FSharp.Core.FSharpOption<bool>.Some(compiledValue)));
            }
        }
        /// <summary>
        /// Turns a parsed number literal into an Id filter by running ParseInt32 on the literal's
        /// text.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdFilterFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::FParsec.CharParsers.NumberLiteral, global::Vallavan.Syntax.IdNameFilter>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdFilterFactory()
            {
            }
            public override global::Vallavan.Syntax.IdNameFilter Invoke(global::FParsec.CharParsers.NumberLiteral nl)
            {
                // Text that ParseInt32 rejects, such as a value outside the Int32 range, throws
                // here instead of becoming an Error filter.
                return global::Vallavan.Syntax.IdNameFilter.NewId(global::Microsoft.FSharp.Core.LanguagePrimitives.ParseInt32(nl.String));
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.IdFilterFactory Instance = new global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.IdFilterFactory();
        }
        /// <summary>
        /// Three-argument builder (start, separator, stop) for id ranges. Either end may be
        /// missing, which makes the range open on that side.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdRangeFilterFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::FParsec.CharParsers.NumberLiteral>, string, global::Microsoft.FSharp.Core.FSharpOption<global::FParsec.CharParsers.NumberLiteral>, global::Vallavan.Syntax.IdNameFilter>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdRangeFilterFactory()
            {
            }
            public override global::Vallavan.Syntax.IdNameFilter Invoke(global::Microsoft.FSharp.Core.FSharpOption<global::FParsec.CharParsers.NumberLiteral> start, string separator, global::Microsoft.FSharp.Core.FSharpOption<global::FParsec.CharParsers.NumberLiteral> stop)
            {
                // A missing FSharpOption is null at runtime, so these null checks test for None.
                // With no start and no stop, the result is the NoIdRangeEndpoints error, not a
                // range.
                if (start == null && stop == null)
                {
                    return global::Vallavan.Syntax.IdNameFilter.NewError(global::Vallavan.Syntax.IdNameFilterError.NoIdRangeEndpoints);
                }
                // Example: "5" with no stop gives IdRange(Some 5, None), and no start with "9"
                // gives IdRange(None, Some 9). Each present end is parsed with ParseInt32, the
                // same way as in IdFilterFactory.
                global::Microsoft.FSharp.Core.FSharpOption<int> startId;
                if (start == null)
                {
                    startId = (global::Microsoft.FSharp.Core.FSharpOption<int>)null;
                }
                else
                {
                    global::Microsoft.FSharp.Core.FSharpOption<global::FParsec.CharParsers.NumberLiteral> endpoint = start;
                    global::FParsec.CharParsers.NumberLiteral literal = endpoint.Value;
                    startId = global::Microsoft.FSharp.Core.FSharpOption<int>.Some(global::Microsoft.FSharp.Core.LanguagePrimitives.ParseInt32(literal.String));
                }
                global::Microsoft.FSharp.Core.FSharpOption<int> stopId;
                if (stop == null)
                {
                    stopId = (global::Microsoft.FSharp.Core.FSharpOption<int>)null;
                }
                else
                {
                    global::Microsoft.FSharp.Core.FSharpOption<global::FParsec.CharParsers.NumberLiteral> endpoint = stop;
                    global::FParsec.CharParsers.NumberLiteral literal = endpoint.Value;
                    stopId = global::Microsoft.FSharp.Core.FSharpOption<int>.Some(global::Microsoft.FSharp.Core.LanguagePrimitives.ParseInt32(literal.String));
                }
                return global::Vallavan.Syntax.IdNameFilter.NewIdRange(startId, stopId);
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.IdRangeFilterFactory Instance = new global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.IdRangeFilterFactory();
        }
        /// <summary>
        /// Character predicate that is true for every character except '|': 'a' gives true and '|'
        /// gives false.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NotPipeCharPredicate : global::Microsoft.FSharp.Core.FSharpFunc<char, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NotPipeCharPredicate()
            {
            }
            public override bool Invoke(char ch)
            {
                return ch != '|';
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.NotPipeCharPredicate Instance = new global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.NotPipeCharPredicate();
        }
        /// <summary>
        /// Captures one candidate's optional id and name, so one filter test can be passed around
        /// as a function over filters.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CandidateFilterPredicate : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.IdNameFilter, bool>
        {
            public global::Microsoft.FSharp.Core.FSharpValueOption<int> candidateId;
            public string candidateName;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CandidateFilterPredicate(global::Microsoft.FSharp.Core.FSharpValueOption<int> candidateId, string candidateName) : base()
            {
                this.candidateId = candidateId;
                this.candidateName = candidateName;
            }
            /// <summary>
            /// All matching logic is in IdNameFilter.accept. This object only supplies the captured
            /// id and name on each call.
            /// </summary>
            public override bool Invoke(global::Vallavan.Syntax.IdNameFilter filter)
            {
                return global::Vallavan.Syntax.IdNameFilter.accept(filter, this.candidateId, this.candidateName);
            }
        }
    }
    /// <summary>
    /// The static constructor builds both namespace-name equality comparers eagerly, the segment
    /// comparer first, then sets each initStage to 1 after its instance.
    /// </summary>
    internal static class NamespaceNameHolder
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int InitFlag;
        static NamespaceNameHolder()
        {
            global::Vallavan.Syntax.NamespaceNameSegmentEqualityComparer.instance = new global::Vallavan.Syntax.NamespaceNameSegmentEqualityComparer();
            global::Vallavan.Syntax.NamespaceNameSegmentEqualityComparer.initStage = 1;
            global::Vallavan.Syntax.NamespaceNameEqualityComparer.instance = new global::Vallavan.Syntax.NamespaceNameEqualityComparer();
            global::Vallavan.Syntax.NamespaceNameEqualityComparer.initStage = 1;
        }
        /// <summary>
        /// Wraps a plain string in an Identifier whose Position is all zeros, so identifiers made
        /// here carry no source location of their own.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdentifierFactory : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Vallavan.Syntax.Identifier>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierFactory()
            {
            }
            public override global::Vallavan.Syntax.Identifier Invoke(string name)
            {
                return new global::Vallavan.Syntax.Identifier(name, new global::Vallavan.Syntax.Position(0, 0, 0, 0));
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.NamespaceNameHolder.IdentifierFactory Instance = new global::Vallavan.Syntax.StartupCode.NamespaceNameHolder.IdentifierFactory();
        }
        /// <summary>
        /// Gives back an identifier's spelling. After IdentifierFactory, it returns the original
        /// string, so name to Identifier and back yields the same text.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdentifierNameSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, string>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNameSelector()
            {
            }
            public override string Invoke(global::Vallavan.Syntax.Identifier identifier)
            {
                return identifier.spelling;
            }
            internal static readonly global::Vallavan.Syntax.StartupCode.NamespaceNameHolder.IdentifierNameSelector Instance = new global::Vallavan.Syntax.StartupCode.NamespaceNameHolder.IdentifierNameSelector();
        }
    }
}
