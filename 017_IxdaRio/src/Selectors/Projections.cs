/*
 * Defines small F# function objects that other code passes into F# APIs to project syntax and
 * file-system values to names, types or qualified references. Each class derives from FSharpFunc
 * and does its work in Invoke. Every parameterless class exposes a shared static Instance, while
 * ValueOptionFallback, QualifiedReferenceResolver and ScopeReferenceResolver take a constructor
 * argument and must be built per use. Several selectors turn an FSharpValueOption into an
 * FSharpOption, where None is the null reference. The two resolvers look up object references in
 * the workspace symbol index, and ScopeReferenceResolver builds a QualifiedReferenceResolver for
 * typed scopes.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Selectors
{
    /// <summary>
    /// Nested types are function values rather than methods, so they can be handed straight to F#
    /// library calls such as ValueOption.Bind, as ScopeReferenceResolver does below.
    /// </summary>
    internal static class Projections
    {
        /// <summary>
        /// Returns its argument unchanged as object, so a null input comes back as null and a value
        /// type arrives already boxed.
        /// </summary>
        [Serializable]
        internal sealed class IdentityFunction : FSharpFunc<object, object>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentityFunction()
            {
            }

            public override object Invoke(object x)
            {
                return x;
            }
            /// <summary>
            /// The function holds no state, so one shared instance serves every caller and no new
            /// allocation is needed per use.
            /// </summary>
            internal static readonly IdentityFunction Instance = new IdentityFunction();
        }

        /// <summary>
        /// Projects a FilePath to its Name property with no further processing.
        /// </summary>
        [Serializable]
        internal sealed class FilePathNameSelector : FSharpFunc<Vallavan.FileSystem.FilePath, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal FilePathNameSelector()
            {
            }

            public override string Invoke(Vallavan.FileSystem.FilePath x)
            {
                return x.Name;
            }
            internal static readonly FilePathNameSelector Instance = new FilePathNameSelector();
        }

        /// <summary>
        /// Extracts the identifier name from a return type, but only for the NamedReturn case.
        /// </summary>
        [Serializable]
        internal sealed class NamedReturnNameSelector : FSharpFunc<Vallavan.Syntax.ReturnType, FSharpOption<string>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal NamedReturnNameSelector()
            {
            }

            public override FSharpOption<string> Invoke(Vallavan.Syntax.ReturnType returnType)
            {
                // The empty then-branch falls through to the cast below; any other ReturnType case
                // returns null, which is how FSharpOption represents None.
                if (returnType is Vallavan.Syntax.ReturnType.NamedReturn)
                {
                }
                else
                {
                    return null;
                }
                // The type test above guarantees this cast cannot fail.
                Vallavan.Syntax.ReturnType.NamedReturn namedReturn = (Vallavan.Syntax.ReturnType.NamedReturn)returnType;
                // Item is a tuple whose first element is the identifier; any other tuple elements
                // are ignored.
                Vallavan.Syntax.Identifier identifier = namedReturn.Item.Item1;
                // Example: a NamedReturn whose identifier has Name "result" yields Some "result".
                return FSharpOption<string>.Some(identifier.Name);
            }
            internal static readonly NamedReturnNameSelector Instance = new NamedReturnNameSelector();
        }

        /// <summary>
        /// Projects an identifier to its Name; the other Identifier-to-string selectors in this
        /// class (Text, Label, Symbol, Value, String, Key, Token, Word, Spelling, Literal, Output)
        /// return the same Name property.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNameSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNameSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier id)
            {
                return id.Name;
            }
            internal static readonly IdentifierNameSelector Instance = new IdentifierNameSelector();
        }

        [Serializable]
        internal sealed class IdentifierTextSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierTextSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier id)
            {
                return id.Name;
            }
            internal static readonly IdentifierTextSelector Instance = new IdentifierTextSelector();
        }

        [Serializable]
        internal sealed class IdentifierLabelSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierLabelSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier id)
            {
                return id.Name;
            }
            internal static readonly IdentifierLabelSelector Instance = new IdentifierLabelSelector();
        }

        [Serializable]
        internal sealed class IdentifierSymbolSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierSymbolSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier id)
            {
                return id.Name;
            }
            internal static readonly IdentifierSymbolSelector Instance = new IdentifierSymbolSelector();
        }

        /// <summary>
        /// Result stays an FSharpValueOption, a struct, so callers test IsSome or IsNone instead of
        /// comparing with null.
        /// </summary>
        [Serializable]
        internal sealed class PropertyIdentifierSelector : FSharpFunc<Vallavan.Syntax.Property, FSharpValueOption<Vallavan.Syntax.Identifier>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PropertyIdentifierSelector()
            {
            }

            public override FSharpValueOption<Vallavan.Syntax.Identifier> Invoke(Vallavan.Syntax.Property p)
            {
                // Whatever value option Extensions.Identifier produces is returned as is, with no
                // conversion to FSharpOption.
                return Vallavan.Syntax.Extensions.Identifier(p);
            }
            internal static readonly PropertyIdentifierSelector Instance = new PropertyIdentifierSelector();
        }

        [Serializable]
        internal sealed class IdentifierValueSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierValueSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier x)
            {
                return x.Name;
            }
            internal static readonly IdentifierValueSelector Instance = new IdentifierValueSelector();
        }

        /// <summary>
        /// Returns the reference name still wrapped as a value option; ObjectReferenceOptionalName
        /// below reads the same value but converts it to an FSharpOption.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceNameSelector : FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpValueOption<string>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferenceNameSelector()
            {
            }

            public override FSharpValueOption<string> Invoke(Vallavan.Syntax.ObjectReference x)
            {
                // Name is read from the nested Reference, not from the ObjectReference itself.
                Vallavan.Syntax.Reference reference = x.Reference;
                return reference.Name;
            }
            internal static readonly ObjectReferenceNameSelector Instance = new ObjectReferenceNameSelector();
        }

        /// <summary>
        /// Collapses a nested value option to a single level, using the captured arg when the outer
        /// option is empty.
        /// </summary>
        [Serializable]
        internal sealed class ValueOptionFallback : FSharpFunc<FSharpValueOption<FSharpValueOption<string>>, FSharpValueOption<string>>
        {
            /// <summary>
            /// Fallback captured at construction; there is no shared Instance because each use
            /// supplies its own fallback.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<string> arg;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ValueOptionFallback(FSharpValueOption<string> arg)
            {
                this.arg = arg;
            }

            public override FSharpValueOption<string> Invoke(FSharpValueOption<FSharpValueOption<string>> voption)
            {
                // DefaultValue unwraps only the outer layer: ValueSome(ValueSome "a") gives
                // ValueSome "a", ValueSome(ValueNone) gives ValueNone rather than arg, and
                // ValueNone gives arg.
                return ValueOption.DefaultValue(arg, voption);
            }
        }

        /// <summary>
        /// Same lookup as ObjectReferenceNameSelector, but the result is an FSharpOption for
        /// callers that expect the reference-type option.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceOptionalName : FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpOption<string>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferenceOptionalName()
            {
            }

            public override FSharpOption<string> Invoke(Vallavan.Syntax.ObjectReference x)
            {
                FSharpValueOption<string> matchObjValue;
                Vallavan.Syntax.Reference reference = x.Reference;
                matchObjValue = reference.Name;
                // The empty then-branch falls through to the Some case; ValueNone leaves through
                // the else branch as null.
                if (matchObjValue.IsSome)
                {
                }
                else
                {
                    // Null stands for FSharpOption None.
                    return null;
                }
                // Example: Reference.Name of ValueSome "btn" gives Some "btn".
                return FSharpOption<string>.Some(matchObjValue.Item);
            }
            internal static readonly ObjectReferenceOptionalName Instance = new ObjectReferenceOptionalName();
        }

        [Serializable]
        internal sealed class IdentifierStringSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierStringSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier x)
            {
                return x.Name;
            }
            internal static readonly IdentifierStringSelector Instance = new IdentifierStringSelector();
        }

        /// <summary>
        /// Returns the Type of the object reference without inspecting the reference itself.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceTypeSelector : FSharpFunc<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectType>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferenceTypeSelector()
            {
            }

            public override Vallavan.Syntax.ObjectType Invoke(Vallavan.Syntax.ObjectReference x)
            {
                return x.Type;
            }
            internal static readonly ObjectReferenceTypeSelector Instance = new ObjectReferenceTypeSelector();
        }

        /// <summary>
        /// Converts Reference.Name from a value option to an FSharpOption: ValueNone becomes null,
        /// ValueSome s becomes Some s.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceOptionalLabel : FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpOption<string>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferenceOptionalLabel()
            {
            }

            public override FSharpOption<string> Invoke(Vallavan.Syntax.ObjectReference x)
            {
                FSharpValueOption<string> matchObjValue;
                Vallavan.Syntax.Reference reference = x.Reference;
                matchObjValue = reference.Name;
                if (matchObjValue.IsSome)
                {
                }
                else
                {
                    return null;
                }
                return FSharpOption<string>.Some(matchObjValue.Item);
            }
            internal static readonly ObjectReferenceOptionalLabel Instance = new ObjectReferenceOptionalLabel();
        }

        [Serializable]
        internal sealed class IdentifierKeySelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierKeySelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier x)
            {
                return x.Name;
            }
            internal static readonly IdentifierKeySelector Instance = new IdentifierKeySelector();
        }

        /// <summary>
        /// Projects an object reference to its Type, reading the same property as
        /// ObjectReferenceTypeSelector.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceKindSelector : FSharpFunc<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectType>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferenceKindSelector()
            {
            }

            public override Vallavan.Syntax.ObjectType Invoke(Vallavan.Syntax.ObjectReference x)
            {
                return x.Type;
            }
            internal static readonly ObjectReferenceKindSelector Instance = new ObjectReferenceKindSelector();
        }

        /// <summary>
        /// Converts Reference.Name to an FSharpOption, as ObjectReferenceOptionalName and
        /// ObjectReferenceOptionalLabel do.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceOptionalTitle : FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpOption<string>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferenceOptionalTitle()
            {
            }

            public override FSharpOption<string> Invoke(Vallavan.Syntax.ObjectReference x)
            {
                FSharpValueOption<string> matchObjValue;
                Vallavan.Syntax.Reference reference = x.Reference;
                matchObjValue = reference.Name;
                if (matchObjValue.IsSome)
                {
                }
                else
                {
                    return null;
                }
                return FSharpOption<string>.Some(matchObjValue.Item);
            }
            internal static readonly ObjectReferenceOptionalTitle Instance = new ObjectReferenceOptionalTitle();
        }

        [Serializable]
        internal sealed class IdentifierTokenSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierTokenSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier x)
            {
                return x.Name;
            }
            internal static readonly IdentifierTokenSelector Instance = new IdentifierTokenSelector();
        }

        [Serializable]
        internal sealed class IdentifierWordSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierWordSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier x)
            {
                return x.Name;
            }
            internal static readonly IdentifierWordSelector Instance = new IdentifierWordSelector();
        }

        [Serializable]
        internal sealed class IdentifierSpellingSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierSpellingSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier x)
            {
                return x.Name;
            }
            internal static readonly IdentifierSpellingSelector Instance = new IdentifierSpellingSelector();
        }

        [Serializable]
        internal sealed class IdentifierLiteralSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierLiteralSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier x)
            {
                return x.Name;
            }
            internal static readonly IdentifierLiteralSelector Instance = new IdentifierLiteralSelector();
        }

        [Serializable]
        internal sealed class IdentifierOutputSelector : FSharpFunc<Vallavan.Syntax.Identifier, string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierOutputSelector()
            {
            }

            public override string Invoke(Vallavan.Syntax.Identifier x)
            {
                return x.Name;
            }
            internal static readonly IdentifierOutputSelector Instance = new IdentifierOutputSelector();
        }

        /// <summary>
        /// Resolves a syntactic object reference to a qualified reference through the workspace
        /// symbol index, accepting only an unambiguous match.
        /// </summary>
        [Serializable]
        internal sealed class QualifiedReferenceResolver : FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>>
        {
            /// <summary>
            /// The workspace is captured at construction and its SymbolIndex is read on each
            /// Invoke, so every lookup sees the index as it stands at call time.
            /// </summary>
            public IxdaRio.IAppWorkspace workspace;

            [System.Diagnostics.DebuggerNonUserCode]
            internal QualifiedReferenceResolver(IxdaRio.IAppWorkspace workspace) : base()
            {
                this.workspace = workspace;
            }

            public override FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference> Invoke(Vallavan.Syntax.ObjectReference oref)
            {
                FSharpOption<Vallavan.Workspace.QualifiedObjectReference> tober;
                // TryExactlyOne returns Some only when the sequence has exactly one element: one
                // match resolves, while zero matches or two or more matches both give None.
                tober = Microsoft.FSharp.Collections.SeqModule.TryExactlyOne(workspace.SymbolIndex.FindQualified(oref));
                if (tober != null)
                {
                }
                else
                {
                    // An empty or ambiguous lookup is reported as ValueNone, so the caller cannot
                    // tell the two cases apart.
                    return FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>.ValueNone;
                }
                FSharpOption<Vallavan.Workspace.QualifiedObjectReference> found = tober;
                // Converts the FSharpOption result into the struct FSharpValueOption that this
                // function type promises.
                return FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>.NewValueSome(found.Value);
            }
        }

        /// <summary>
        /// Maps a semantic scope to the qualified object reference it is bound to, handling three
        /// scope cases and returning ValueNone for all others.
        /// </summary>
        [Serializable]
        internal sealed class ScopeReferenceResolver : FSharpFunc<Vallavan.Semantics.SemanticAnalysis.ScopeModule.Scope, FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>>
        {
            /// <summary>
            /// Workspace captured so that typed scopes can be resolved through
            /// QualifiedReferenceResolver.
            /// </summary>
            public IxdaRio.IAppWorkspace workspace;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ScopeReferenceResolver(IxdaRio.IAppWorkspace workspace) : base()
            {
                this.workspace = workspace;
            }

            public override FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference> Invoke(Vallavan.Semantics.SemanticAnalysis.ScopeModule.Scope scope)
            {
                // A typed scope must go through two steps: the type definition gives an optional
                // type binding, and that binding is then resolved in the symbol index.
                if (scope is Vallavan.Semantics.SemanticAnalysis.ScopeModule.Scope.TypedScope typedScope)
                {
                    Vallavan.Syntax.TypeDefinition typeDefinition = typedScope.Item1;
                    // Bind skips the lookup when TypeBinding yields ValueNone and otherwise
                    // returns the resolver result, so ValueNone can come from either step; a new
                    // resolver is built on each call.
                    return ValueOption.Bind(new Projections.QualifiedReferenceResolver(workspace), Vallavan.Syntax.Extensions.TypeBinding(typeDefinition));
                }
                if (scope is Vallavan.Semantics.SemanticAnalysis.ScopeModule.Scope.ControlScope controlScope)
                {
                    // Content is an FSharpOption, where null means None, so a control scope
                    // without content yields ValueNone.
                    if (controlScope.Content != null)
                    {
                        return FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>.NewValueSome(controlScope.Content.Value);
                    }
                    return FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>.ValueNone;
                }
                if (scope is Vallavan.Semantics.SemanticAnalysis.ScopeModule.Scope.ObjectReferenceScope objectReferenceScope)
                {
                    // An object reference scope already carries a qualified reference, which is
                    // returned directly without an index lookup.
                    Vallavan.Workspace.QualifiedObjectReference qualifiedReference = objectReferenceScope.Item;
                    return FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>.NewValueSome(qualifiedReference);
                }
                // Any scope case not matched above has no associated reference.
                return FSharpValueOption<Vallavan.Workspace.QualifiedObjectReference>.ValueNone;
            }
        }
    }
}
