/*
 * Supplies small function objects that take a NodePath context plus values of the Folded type and
 * reduce them to one optional NodePath. The merge classes read the Result of two accumulators and
 * return the first if it is ValueSome, otherwise the second. When both hold a value the first
 * argument wins, and ValueNone comes back only if neither holds one. The pass-through classes
 * return a single accumulator's Result, or a value captured at construction, and ignore their
 * other arguments. Stateless classes are shared through a Default instance. Two factories take
 * five arguments and return a further function that yields the answer once it is called with an
 * ImmutableArray<Position>.
 */
namespace Vallavan.Semantics
{
    using global::System;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Microsoft.FSharp.Core;
    using static Vallavan.Semantics.SemanticAnalysis;
    using global::Microsoft.FSharp.Collections;
    using global::Microsoft.FSharp.Reflection;
    using global::System.Collections.Immutable;
    using global::Vallavan.Syntax;

    public static partial class DeclarationReferenceExtensions
    {
        /// <summary>
        /// Holds one fixed FSharpValueOption&lt;NodePath&gt; and returns it from every
        /// four-argument call, so the context, identifier, list and position arguments never affect
        /// the result. Deriving from the optimized closure type lets the caller pass all four
        /// arguments in a single Invoke instead of through curried steps.
        /// </summary>
        [Serializable]
        internal sealed class ReturnInitialLookup : OptimizedClosures.FSharpFunc<NodePath, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
        {
            /// <summary>
            /// Answer returned by Invoke. It is public and writable, so whatever it holds at call
            /// time is returned, and that may be ValueNone.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            [DebuggerNonUserCode]
            internal ReturnInitialLookup(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier lid, FSharpList<IdentifierEqualsString> idss, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Combines the Folded result for an Identifier with the one for ReportColumns, preferring
        /// the identifier. For example, ValueSome(a) and ValueSome(b) give ValueSome(a), ValueNone
        /// and ValueSome(b) give ValueSome(b), and two ValueNone give ValueNone.
        /// </summary>
        [Serializable]
        internal sealed class PreferFirstIdentifierResult : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Identifier, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<ReportColumns, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal PreferFirstIdentifierResult()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Vallavan.Folder.Folded<Identifier, FSharpValueOption<NodePath>> idacc, Vallavan.Folder.Folded<ReportColumns, FSharpValueOption<NodePath>> rcacc)
            {
                // Both results are read before the test, so the second accumulator's Result is
                // taken even when the first one is returned.
                var idaccResult = idacc.Result;
                var rcaccResult = rcacc.Result;
                // Only the Tag is compared, so any ValueSome wins whatever path it holds.
                if (idaccResult.Tag == FSharpValueOption<NodePath>.Tags.ValueSome)
                {
                    return idaccResult;
                }

                return rcaccResult;
            }

            /// <summary>
            /// The combiner keeps no state, so one shared instance serves every caller instead of a
            /// new allocation per use.
            /// </summary>
            internal static readonly PreferFirstIdentifierResult Default = new PreferFirstIdentifierResult();
        }

        /// <summary>
        /// Applies the same first-found rule as the identifier and report-columns combiner, here to
        /// ReportDataItems. The Positioning argument is accepted but plays no part in the choice.
        /// </summary>
        [Serializable]
        internal sealed class FirstFoundWithDataItems : OptimizedClosures.FSharpFunc<NodePath, Positioning, Vallavan.Folder.Folded<Identifier, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<ReportDataItems, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal FirstFoundWithDataItems()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Positioning pos, Vallavan.Folder.Folded<Identifier, FSharpValueOption<NodePath>> idacc, Vallavan.Folder.Folded<ReportDataItems, FSharpValueOption<NodePath>> rdiacc)
            {
                var idaccResult = idacc.Result;
                var rdiaccResult = rdiacc.Result;
                // The identifier result is checked first. The data-items result is the fallback
                // and may itself be ValueNone.
                if (idaccResult.Tag == FSharpValueOption<NodePath>.Tags.ValueSome)
                {
                    return idaccResult;
                }

                return rdiaccResult;
            }

            internal static readonly FirstFoundWithDataItems Default = new FirstFoundWithDataItems();
        }

        /// <summary>
        /// Prefers the identifier accumulator over the Property accumulator. If both give
        /// ValueNone, the result is ValueNone.
        /// </summary>
        [Serializable]
        internal sealed class FirstFoundWithProperty : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Identifier, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal FirstFoundWithProperty()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Vallavan.Folder.Folded<Identifier, FSharpValueOption<NodePath>> idacc, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
            {
                var idaccResult = idacc.Result;
                var paccResult = pacc.Result;
                if (idaccResult.Tag == FSharpValueOption<NodePath>.Tags.ValueSome)
                {
                    return idaccResult;
                }

                return paccResult;
            }

            internal static readonly FirstFoundWithProperty Default = new FirstFoundWithProperty();
        }

        /// <summary>
        /// A one-argument F# function that returns its captured initial value for any NodePath
        /// passed in.
        /// </summary>
        [Serializable]
        internal sealed class ReturnInitialContext : FSharpFunc<NodePath, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            [DebuggerNonUserCode]
            internal ReturnInitialContext(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// ctx is ignored, and the stored field is returned as it stands.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges the accumulators of two DataSetChange values, and the first one's ValueSome takes
        /// precedence. The argument order therefore decides which match is reported when both
        /// succeed.
        /// </summary>
        [Serializable]
        internal sealed class FirstFoundDataSetChange : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<DataSetChange, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<DataSetChange, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal FirstFoundDataSetChange()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Vallavan.Folder.Folded<DataSetChange, FSharpValueOption<NodePath>> dsc1acc, Vallavan.Folder.Folded<DataSetChange, FSharpValueOption<NodePath>> dsc2acc)
            {
                var dsc1accResult = dsc1acc.Result;
                var dsc2accResult = dsc2acc.Result;
                if (dsc1accResult.Tag == FSharpValueOption<NodePath>.Tags.ValueSome)
                {
                    return dsc1accResult;
                }

                return dsc2accResult;
            }

            internal static readonly FirstFoundDataSetChange Default = new FirstFoundDataSetChange();
        }

        /// <summary>
        /// Passes the single ConcreteDataSetChange accumulator's Result through unchanged,
        /// discarding the context and the positions array.
        /// </summary>
        [Serializable]
        internal sealed class DataSetChangeResult : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<ConcreteDataSetChange, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal DataSetChangeResult()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Vallavan.Folder.Folded<ConcreteDataSetChange, FSharpValueOption<NodePath>> cdscacc, ImmutableArray<Position> pos)
            {
                return cdscacc.Result;
            }

            internal static readonly DataSetChangeResult Default = new DataSetChangeResult();
        }

        /// <summary>
        /// A captured-value function over NodePath that behaves like ReturnInitialContext and
        /// ReturnInitialOption. Each instance returns the value given to its constructor unless the
        /// public field is reassigned.
        /// </summary>
        [Serializable]
        internal sealed class ReturnInitialFallback : FSharpFunc<NodePath, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            [DebuggerNonUserCode]
            internal ReturnInitialFallback(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// First-found merge for two Key accumulators. It returns k1acc's Result when that is
        /// ValueSome, and otherwise k2acc's Result, whatever that is.
        /// </summary>
        [Serializable]
        internal sealed class FirstFoundKey : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Key, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<Key, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal FirstFoundKey()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Vallavan.Folder.Folded<Key, FSharpValueOption<NodePath>> k1acc, Vallavan.Folder.Folded<Key, FSharpValueOption<NodePath>> k2acc)
            {
                var k1accResult = k1acc.Result;
                var k2accResult = k2acc.Result;
                if (k1accResult.Tag == FSharpValueOption<NodePath>.Tags.ValueSome)
                {
                    return k1accResult;
                }

                return k2accResult;
            }

            internal static readonly FirstFoundKey Default = new FirstFoundKey();
        }

        /// <summary>
        /// A five-argument closure that returns a function rather than an answer. Each call
        /// allocates a FieldPathResolution holding its arguments, and the NodePath result only
        /// appears when that object is later invoked with an ImmutableArray&lt;Position&gt;.
        /// </summary>
        [Serializable]
        internal sealed class CreateFieldPathResolver : OptimizedClosures.FSharpFunc<NodePath, bool, Identifier, Vallavan.Folder.Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
        {
            [DebuggerNonUserCode]
            internal CreateFieldPathResolver()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, bool e, Identifier n, Vallavan.Folder.Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
            {
                // Passing this as owner links the resolution back to its factory. The accumulators
                // are captured now, but their Result is read only when the returned function runs.
                return new FieldPathResolution(this, ctx, e, n, fieldsacc, pacc);
            }

            internal static readonly CreateFieldPathResolver Default = new CreateFieldPathResolver();
        }

        /// <summary>
        /// Deferred resolution built by CreateFieldPathResolver. Invoke prefers the accumulator for
        /// the identifier list and falls back to the Property accumulator, and the positions
        /// argument does not influence which one is returned.
        /// </summary>
        [Serializable]
        internal sealed class FieldPathResolution : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CreateFieldPathResolver Owner;

            public NodePath ctx;

            public bool Qualified;

            public Identifier Name;

            public Vallavan.Folder.Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc;

            public Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>> pacc;

            [DebuggerNonUserCode]
            internal FieldPathResolution(CreateFieldPathResolver owner, NodePath ctx, bool e, Identifier n, Vallavan.Folder.Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.Qualified = e;
                this.Name = n;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// Results are read from the captured accumulators at call time, not at construction.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
            {
                var fieldsaccResult = this.fieldsacc.Result;
                var paccResult = this.pacc.Result;
                // For example, if fieldsacc gives ValueNone and pacc gives ValueSome(q), the pacc
                // option is returned. If fieldsacc gives ValueSome(f), that option wins even when
                // pacc also found a match.
                if (fieldsaccResult.Tag == FSharpValueOption<NodePath>.Tags.ValueSome)
                {
                    return fieldsaccResult;
                }

                return paccResult;
            }
        }

        /// <summary>
        /// Returns the Key accumulator's Result unchanged. The context and the positions are
        /// accepted but not consulted.
        /// </summary>
        [Serializable]
        internal sealed class KeyResult : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Key, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal KeyResult()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Vallavan.Folder.Folded<Key, FSharpValueOption<NodePath>> kacc, ImmutableArray<Position> p)
            {
                return kacc.Result;
            }

            internal static readonly KeyResult Default = new KeyResult();
        }

        /// <summary>
        /// First-found merge over two Field accumulators, with f1acc taking priority when both hold
        /// a value.
        /// </summary>
        [Serializable]
        internal sealed class FirstFoundField : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Field, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<Field, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal FirstFoundField()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Vallavan.Folder.Folded<Field, FSharpValueOption<NodePath>> f1acc, Vallavan.Folder.Folded<Field, FSharpValueOption<NodePath>> f2acc)
            {
                var f1accResult = f1acc.Result;
                var f2accResult = f2acc.Result;
                if (f1accResult.Tag == FSharpValueOption<NodePath>.Tags.ValueSome)
                {
                    return f1accResult;
                }

                return f2accResult;
            }

            internal static readonly FirstFoundField Default = new FirstFoundField();
        }

        /// <summary>
        /// Chooses between a TypeDefinition accumulator and a Property accumulator, trying the type
        /// definition first. The tuple of an int, a bool, an Identifier and a TypeDefinition is not
        /// consulted, nor are the positions, so the decision rests on the two Result tags alone.
        /// </summary>
        [Serializable]
        internal sealed class FirstFoundTypeDefinition : OptimizedClosures.FSharpFunc<NodePath, Tuple<int, bool, Identifier, TypeDefinition>, Vallavan.Folder.Folded<TypeDefinition, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal FirstFoundTypeDefinition()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Tuple<int, bool, Identifier, TypeDefinition> fh, Vallavan.Folder.Folded<TypeDefinition, FSharpValueOption<NodePath>> tdacc, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>> pacc, ImmutableArray<Position> p)
            {
                var tdaccResult = tdacc.Result;
                var paccResult = pacc.Result;
                if (tdaccResult.Tag == FSharpValueOption<NodePath>.Tags.ValueSome)
                {
                    return tdaccResult;
                }

                return paccResult;
            }

            internal static readonly FirstFoundTypeDefinition Default = new FirstFoundTypeDefinition();
        }

        /// <summary>
        /// Merges Identifier before Property in the same way as FirstFoundWithProperty, but also
        /// accepts a positions argument, which it ignores.
        /// </summary>
        [Serializable]
        internal sealed class FirstFoundIdentifierProperty : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Identifier, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal FirstFoundIdentifierProperty()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Vallavan.Folder.Folded<Identifier, FSharpValueOption<NodePath>> idacc, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>> pacc, ImmutableArray<Position> p)
            {
                var idaccResult = idacc.Result;
                var paccResult = pacc.Result;
                if (idaccResult.Tag == FSharpValueOption<NodePath>.Tags.ValueSome)
                {
                    return idaccResult;
                }

                return paccResult;
            }

            internal static readonly FirstFoundIdentifierProperty Default = new FirstFoundIdentifierProperty();
        }

        /// <summary>
        /// Forwards the Field accumulator's Result. Unlike the merge classes it has no fallback, so
        /// a ValueNone here is returned as ValueNone.
        /// </summary>
        [Serializable]
        internal sealed class FieldResult : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Field, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal FieldResult()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Vallavan.Folder.Folded<Field, FSharpValueOption<NodePath>> facc, ImmutableArray<Position> p)
            {
                return facc.Result;
            }

            internal static readonly FieldResult Default = new FieldResult();
        }

        /// <summary>
        /// Captured-value function over NodePath that returns initial for any context.
        /// </summary>
        [Serializable]
        internal sealed class ReturnInitialOption : FSharpFunc<NodePath, FSharpValueOption<NodePath>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpValueOption<NodePath> initial;

            [DebuggerNonUserCode]
            internal ReturnInitialOption(FSharpValueOption<NodePath> initial)
            {
                this.initial = initial;
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges two FieldGroup accumulators, returning fg1acc's result when it is ValueSome and
        /// fg2acc's result otherwise.
        /// </summary>
        [Serializable]
        internal sealed class FirstFoundFieldGroup : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<FieldGroup, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<FieldGroup, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
        {
            [DebuggerNonUserCode]
            internal FirstFoundFieldGroup()
            {
            }

            public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Vallavan.Folder.Folded<FieldGroup, FSharpValueOption<NodePath>> fg1acc, Vallavan.Folder.Folded<FieldGroup, FSharpValueOption<NodePath>> fg2acc)
            {
                var fg1accResult = fg1acc.Result;
                var fg2accResult = fg2acc.Result;
                if (fg1accResult.Tag == FSharpValueOption<NodePath>.Tags.ValueSome)
                {
                    return fg1accResult;
                }

                return fg2accResult;
            }

            internal static readonly FirstFoundFieldGroup Default = new FirstFoundFieldGroup();
        }

        /// <summary>
        /// A factory shaped like CreateFieldPathResolver, but it takes an optional int and an
        /// Identifier. Each five-argument call yields a FieldThenPropertyResolver holding those
        /// arguments, and that resolver is the function to call later with the positions.
        /// </summary>
        [Serializable]
        internal sealed class CreateNumberedIdentifierResolver : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<int>, Identifier, Vallavan.Folder.Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>>, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
        {
            [DebuggerNonUserCode]
            internal CreateNumberedIdentifierResolver()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, FSharpOption<int> no, Identifier id, Vallavan.Folder.Folded<FSharpList<Identifier>, FSharpValueOption<NodePath>> fieldsacc, Vallavan.Folder.Folded<Property, FSharpValueOption<NodePath>> pacc)
            {
                // A new object is built on every call, so each returned resolver keeps its own
                // captured option, identifier and accumulators.
                return new FieldThenPropertyResolver(this, ctx, no, id, fieldsacc, pacc);
            }

            /// <summary>
            /// The factory holds no state, so it is shared as a single instance.
            /// </summary>
            internal static readonly CreateNumberedIdentifierResolver Default = new CreateNumberedIdentifierResolver();
        }
    }
}
