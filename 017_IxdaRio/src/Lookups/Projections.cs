/*
 * Supplies small F# function objects that lookup code can pass as projections over identifiers,
 * properties, object references and semantic scopes. Most are stateless and share one static
 * Instance, and every identifier selector here returns Identifier.Name. ValueOptionFallback and
 * the two resolvers instead hold state given at construction: a fallback value or a workspace.
 * ScopeReferenceResolver turns each scope into an optional qualified reference, and for typed
 * scopes it hands the type's qualifier to QualifiedReferenceResolver.
 */
using System;
using Microsoft.FSharp.Core;
using IxdaRio;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Scope = Vallavan.Semantics.SemanticAnalysis.ScopeModule.Scope;

namespace Lookups
{
    internal static class Projections
    {
        /// <summary>
        /// Returns its argument unchanged, so callers can pass it wherever a projection is required
        /// but no transformation is wanted.
        /// </summary>
        [Serializable]
        internal sealed class IdentityFunction : FSharpFunc<object, object>
        {
            /// <summary>
            /// The class holds no state, so this one shared object can serve every caller.
            /// </summary>
            internal static readonly IdentityFunction Instance = new IdentityFunction();

            internal IdentityFunction()
            {
            }

            public override object Invoke(object x)
            {
                return x;
            }
        }

        /// <summary>
        /// Projects an identifier to its Name; the value, label, string, text, spelling and source
        /// selectors below return the same Name.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierItemSelector : FSharpFunc<Identifier, string>
        {
            internal static readonly IdentifierItemSelector Instance = new IdentifierItemSelector();

            internal IdentifierItemSelector()
            {
            }

            public override string Invoke(Identifier id)
            {
                return id.Name;
            }
        }

        [Serializable]
        internal sealed class IdentifierValueSelector : FSharpFunc<Identifier, string>
        {
            internal static readonly IdentifierValueSelector Instance = new IdentifierValueSelector();

            internal IdentifierValueSelector()
            {
            }

            public override string Invoke(Identifier id)
            {
                return id.Name;
            }
        }

        [Serializable]
        internal sealed class IdentifierLabelSelector : FSharpFunc<Identifier, string>
        {
            internal static readonly IdentifierLabelSelector Instance = new IdentifierLabelSelector();

            internal IdentifierLabelSelector()
            {
            }

            public override string Invoke(Identifier id)
            {
                return id.Name;
            }
        }

        [Serializable]
        internal sealed class IdentifierStringSelector : FSharpFunc<Identifier, string>
        {
            internal static readonly IdentifierStringSelector Instance = new IdentifierStringSelector();

            internal IdentifierStringSelector()
            {
            }

            public override string Invoke(Identifier id)
            {
                return id.Name;
            }
        }

        /// <summary>
        /// Delegates to Extensions.PropertyIdentifier and passes back its value option unchanged,
        /// so a property with no identifier stays ValueNone rather than failing here.
        /// </summary>
        [Serializable]
        internal sealed class PropertyNameSelector : FSharpFunc<Property, FSharpValueOption<Identifier>>
        {
            internal static readonly PropertyNameSelector Instance = new PropertyNameSelector();

            internal PropertyNameSelector()
            {
            }

            public override FSharpValueOption<Identifier> Invoke(Property p)
            {
                return Extensions.PropertyIdentifier(p);
            }
        }

        /// <summary>
        /// Unlike the identifier selectors, this yields a value option because the reference's Name
        /// is itself optional.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceNameSelector : FSharpFunc<ObjectReference, FSharpValueOption<string>>
        {
            internal static readonly ObjectReferenceNameSelector Instance = new ObjectReferenceNameSelector();

            internal ObjectReferenceNameSelector()
            {
            }

            public override FSharpValueOption<string> Invoke(ObjectReference x)
            {
                Reference a = x.Reference;
                return a.Name;
            }
        }

        /// <summary>
        /// Flattens a nested value option, using the captured fallback only when the outer layer is
        /// empty. ValueSome(ValueSome "a") gives ValueSome "a", and ValueNone gives arg.
        /// ValueSome(ValueNone) gives ValueNone, not arg, because only the outer layer is checked.
        /// </summary>
        [Serializable]
        internal sealed class ValueOptionFallback : FSharpFunc<FSharpValueOption<FSharpValueOption<string>>, FSharpValueOption<string>>
        {
            /// <summary>
            /// Set once by the constructor and returned as is for each empty outer input.
            /// </summary>
            public FSharpValueOption<string> arg;

            internal ValueOptionFallback(FSharpValueOption<string> arg)
            {
                this.arg = arg;
            }

            public override FSharpValueOption<string> Invoke(FSharpValueOption<FSharpValueOption<string>> voption)
            {
                return ValueOption.DefaultValue<FSharpValueOption<string>>(arg, voption);
            }
        }

        [Serializable]
        internal sealed class IdentifierTextSelector : FSharpFunc<Identifier, string>
        {
            internal static readonly IdentifierTextSelector Instance = new IdentifierTextSelector();

            internal IdentifierTextSelector()
            {
            }

            public override string Invoke(Identifier x)
            {
                return x.Name;
            }
        }

        [Serializable]
        internal sealed class IdentifierSpellingSelector : FSharpFunc<Identifier, string>
        {
            internal static readonly IdentifierSpellingSelector Instance = new IdentifierSpellingSelector();

            internal IdentifierSpellingSelector()
            {
            }

            public override string Invoke(Identifier x)
            {
                return x.Name;
            }
        }

        [Serializable]
        internal sealed class IdentifierSourceSelector : FSharpFunc<Identifier, string>
        {
            internal static readonly IdentifierSourceSelector Instance = new IdentifierSourceSelector();

            internal IdentifierSourceSelector()
            {
            }

            public override string Invoke(Identifier x)
            {
                return x.Name;
            }
        }

        /// <summary>
        /// Resolves a plain object reference to its single qualified form through the workspace's
        /// symbol index.
        /// </summary>
        [Serializable]
        internal sealed class QualifiedReferenceResolver : FSharpFunc<ObjectReference, FSharpValueOption<QualifiedObjectReference>>
        {
            /// <summary>
            /// Every lookup made by this resolver reads this workspace's SymbolIndex.
            /// </summary>
            public IAppWorkspace workspace;

            internal QualifiedReferenceResolver(IAppWorkspace workspace)
            {
                this.workspace = workspace;
            }

            public override FSharpValueOption<QualifiedObjectReference> Invoke(ObjectReference oref)
            {
                // TryExactlyOne gives None both when nothing matches and when more than one thing
                // matches. An ambiguous reference with two qualified matches therefore resolves to
                // ValueNone, just like an unknown one.
                FSharpOption<QualifiedObjectReference> a = Microsoft.FSharp.Collections.SeqModule.TryExactlyOne(workspace.SymbolIndex.FindQualified(oref));
                // An F# option's None is represented as null, so this test checks for the empty
                // case.
                if (a == null)
                {
                    return FSharpValueOption<QualifiedObjectReference>.ValueNone;
                }
                return FSharpValueOption<QualifiedObjectReference>.NewValueSome(a.Value);
            }
        }

        /// <summary>
        /// Maps a scope to the qualified reference it stands for, if any, choosing the case by the
        /// union's Tag.
        /// </summary>
        [Serializable]
        internal sealed class ScopeReferenceResolver : FSharpFunc<Scope, FSharpValueOption<QualifiedObjectReference>>
        {
            public IAppWorkspace workspace;

            internal ScopeReferenceResolver(IAppWorkspace workspace)
            {
                this.workspace = workspace;
            }

            /// <summary>
            /// Each case returns a value option rather than throwing, so scopes with nothing to
            /// resolve yield ValueNone.
            /// </summary>
            public override FSharpValueOption<QualifiedObjectReference> Invoke(Scope scope)
            {
                switch (scope.Tag)
                {
                    // Scopes with this tag carry no reference and always give ValueNone.
                    case 1:
                        return FSharpValueOption<QualifiedObjectReference>.ValueNone;
                    case 2:
                    {
                        Scope.ControlScope b = (Scope.ControlScope)scope;
                        // Content is an F# option, and null here means None.
                        if (b.Content != null)
                        {
                            return FSharpValueOption<QualifiedObjectReference>.NewValueSome(b.Content.Value);
                        }
                        return FSharpValueOption<QualifiedObjectReference>.ValueNone;
                    }
                    case 3:
                    {
                        // This case already holds a qualified reference, so it is returned without
                        // a workspace lookup.
                        QualifiedObjectReference c = ((Scope.ObjectReferenceScope)scope).Item;
                        return FSharpValueOption<QualifiedObjectReference>.NewValueSome(c);
                    }
                    // Any tag not matched above is cast to TypedScope.
                    default:
                    {
                        TypeDefinition a = ((Scope.TypedScope)scope).Item1;
                        // Qualifier yields an optional object reference. Bind runs the resolver
                        // only when that is ValueSome, so a type with no qualifier gives ValueNone
                        // without touching the symbol index. A new resolver is built on each call,
                        // using the same workspace.
                        return ValueOption.Bind<ObjectReference, QualifiedObjectReference>(new QualifiedReferenceResolver(workspace), Extensions.Qualifier(a));
                    }
                }
            }
        }
    }
}
