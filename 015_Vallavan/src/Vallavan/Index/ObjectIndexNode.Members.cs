using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    public static partial class ObjectIndexNode
    {
        public partial class MenuNodeIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class TriggerIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
        }

        public partial class ActionIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class DataportFieldIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class KeyIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class PageControlIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class EventIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
        }

        public partial class MenuItemIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class AnnotationIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
        }

        public partial class VariableIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
        }

        public partial class FieldIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
            FSharpList<PropertyIndexNode<c>> IContainerIndexNode<c>.Properties => properties;
            public FSharpList<PropertyIndexNode<c>> Properties => properties;
        }

        public partial class PermissionIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => propertyIdentifier;
            public Identifier Identifier => propertyIdentifier;
        }

        public partial class ParameterIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
        }

        public partial class PropertyIndexNode<c>
        {
            FSharpOption<c> IIndexNode<c>.Context => context;
            public FSharpOption<c> Context => context;
            Identifier IDeclarationIndexNode<c>.Identifier => identifier;
            public Identifier Identifier => identifier;
        }
        public partial class ProcedureIndexNode<TContext>
        {
            /// <summary>A procedure as declared: its header, the declaration it came from and the context it was indexed in.</summary>
            internal ProcedureIndexNode(
                Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, FSharpList<Position>> header,
                FSharpOption<ProcedureDeclaration> node,
                FSharpOption<TContext> context)
            {
                this.header = header;
                this.node = node;
                this.context = context;
                identifier = header.Item3;
                scope = header.Item2;
                parameters = FSharpList<ParameterIndexNode<TContext>>.Empty;
                variables = FSharpList<VariableIndexNode<TContext>>.Empty;
                annotations = FSharpList<AnnotationIndexNode<TContext>>.Empty;
            }

            FSharpOption<TContext> IIndexNode<TContext>.Context => context;
            public FSharpOption<TContext> Context => context;
            Identifier IDeclarationIndexNode<TContext>.Identifier => identifier;
            public Identifier Identifier => identifier;
            public ProcedureScope Scope => scope;
            public FSharpList<ParameterIndexNode<TContext>> Parameters => parameters;
            public FSharpList<VariableIndexNode<TContext>> Variables => variables;
            public FSharpList<AnnotationIndexNode<TContext>> Annotations => annotations;
            public FSharpOption<ProcedureDeclaration> Node => node;
        }
        public abstract partial class ObjectIndexSearchResult<c>
        {
            internal readonly int _tag;

            internal ObjectIndexSearchResult(int tag)
            {
                _tag = tag;
            }

            public int Tag => _tag;

            /// <summary>Compares two results of the same case by their nodes; a missing comparer means F# generic equality.</summary>
            internal static bool EqualsSameCase(ObjectIndexSearchResult<c> x, ObjectIndexSearchResult<c> y, System.Collections.IEqualityComparer comp) =>
                SearchResultEquals(x, y, comp ?? LanguagePrimitives.GenericEqualityComparer, null);

            public bool Equals(object obj, System.Collections.IEqualityComparer comp) =>
                obj is ObjectIndexSearchResult<c> other && _tag == other._tag && EqualsSameCase(this, other, comp);

            public int GetHashCode(System.Collections.IEqualityComparer comp) => GetSearchResultHashCode(comp, this, null);

            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
    }
}
