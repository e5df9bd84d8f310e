/*
 * Handlers for a fold over container syntax that turn declarations into object index search
 * results. The nodes built here carry options.context as their index context. Most nested classes
 * are F# curried closures: Invoke takes the current ContainerLevel, the syntax node, and Folded
 * accumulators holding the results already produced for the node's children, and returns a
 * sequence of results. Several type handlers emit a node for the type and then pass their
 * children's results through. Procedure, parameter and return-type handlers reduce child results
 * to one node. Property handlers route by key name, and DotNetTypeIndexBuilder also raises a
 * shared flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using SymbolResults = System.Collections.Generic.IEnumerable<Vallavan.Index.ObjectIndexSearchResult<Vallavan.Index.SymbolContext>>;
using TypeDefinitionAcc = Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<Vallavan.Index.ObjectIndexSearchResult<Vallavan.Index.SymbolContext>>>;
using QualifiedNameAcc = Vallavan.Folder.Folded<Vallavan.Syntax.QualifiedName, System.Collections.Generic.IEnumerable<Vallavan.Index.ObjectIndexSearchResult<Vallavan.Index.SymbolContext>>>;
using ProcedureHeaderAcc = Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Index.ObjectIndexSearchResult<Vallavan.Index.SymbolContext>>>;
using ProcedureBodyAcc = Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<Vallavan.Index.ObjectIndexSearchResult<Vallavan.Index.SymbolContext>>>>;

namespace Vallavan.Index;

/// ## Object Symbol Indexing
/// This file defines how a container is indexed.
public static partial class ObjectSymbolIndexer
{
    internal sealed partial class ParameterDeclarationIndexer
        : OptimizedClosures.FSharpFunc<ContainerLevel, ParameterEvaluation, Identifier, TypeDefinitionAcc, ImmutableArray<Position>, SymbolResults>
    {
        /// <summary>
        /// Reduces a parameter to one ParameterIndex result. Its type comes from the results
        /// already folded for the parameter's type definition, and its context is the shared
        /// options.context.
        /// </summary>
        public override SymbolResults Invoke(ContainerLevel ctx, ParameterEvaluation pe, Identifier id, TypeDefinitionAcc tdacc, ImmutableArray<Position> p)
        {
            // The type is whatever FirstTypeDefinitionNode selects from the child sequence in
            // tdacc.Result.
            var type = FirstTypeDefinitionNode(tdacc.Result);
            return SeqModule.Singleton(
                ObjectIndexSearchResult<SymbolContext>.NewParameterIndex(
                    new ParameterIndexNode<SymbolContext>(indexContext: FSharpOption<SymbolContext>.Some(options.context),
                                                          name: id,
                                                          type: type,
                                                          source: pe)));
        }
    }

    /// <summary>
    /// Builds the return-type entry of a procedure header. The identifier is optional, so the
    /// node's name stays an FSharpOption rather than being unwrapped here.
    /// </summary>
    internal sealed class ProcedureHeaderIndexer
        : OptimizedClosures.FSharpFunc<ContainerLevel, FSharpOption<Identifier>, TypeDefinitionAcc, SymbolResults>
    {
        /// <summary>
        /// Captured at construction so every node this closure builds shares the same context.
        /// </summary>
        public ObjectSymbolIndexOptions options;

        internal ProcedureHeaderIndexer(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override SymbolResults Invoke(ContainerLevel ctx, FSharpOption<Identifier> idOpt, TypeDefinitionAcc tdacc)
        {
            // As with parameters, the value comes from the folded type-definition results, not
            // from the raw syntax.
            var type = FirstTypeDefinitionNode(tdacc.Result);
            return SeqModule.Singleton(
                ObjectIndexSearchResult<SymbolContext>.NewReturnTypeIndex(
                    new ReturnTypeIndexNode<SymbolContext>(indexContext: FSharpOption<SymbolContext>.Some(options.context),
                                                           name: idOpt,
                                                           value: type)));
        }
    }

    /// <summary>
    /// Plain single-argument F# function, so it can be passed directly to ListModule.Map to turn
    /// each Annotation into an index node.
    /// </summary>
    internal sealed class AnnotationIndexBuilder : FSharpFunc<Annotation, AnnotationIndexNode<SymbolContext>>
    {
        public ObjectSymbolIndexOptions options;

        internal AnnotationIndexBuilder(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override AnnotationIndexNode<SymbolContext> Invoke(Annotation a) =>
            new AnnotationIndexNode<SymbolContext>(indexContext: FSharpOption<SymbolContext>.Some(options.context),
                                                   source: a);
    }

    /// <summary>
    /// Assembles one ProcedureIndex result from a procedure declaration, its folded header and its
    /// optional folded body.
    /// </summary>
    internal sealed class ProcedureDeclarationIndexer
        : OptimizedClosures.FSharpFunc<ContainerLevel, ProcedureDeclaration, ProcedureHeaderAcc, ProcedureBodyAcc, ImmutableArray<Position>, SymbolResults>
    {
        public ObjectSymbolIndexOptions options;

        internal ProcedureDeclarationIndexer(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override SymbolResults Invoke(ContainerLevel ctx, ProcedureDeclaration node, ProcedureHeaderAcc phacc, ProcedureBodyAcc pbacc, ImmutableArray<Position> p)
        {
            // The header accumulator's Source is the raw header tuple of annotations, scope,
            // identifier, parameter declaration, optional return type and positions. Only scope
            // and name are read from it here.
            var header = phacc.Source;
            var scope = header.Item2;
            var name = header.Item3;
            // Parameters and return type are both taken from the header's folded results, which
            // mix parameter and return-type entries. Each helper picks its own kind out of that
            // one sequence.
            var parameters = ToParameterNodes(phacc.Result);
            var returnType = TryFirstReturnTypeNode(phacc.Result);
            // Annotations are read from the declaration node through the syntax extension, not
            // from the header tuple, and each becomes an AnnotationIndexNode with the same
            // context.
            var annotations = ListModule.Map(new AnnotationIndexBuilder(options), Vallavan.Syntax.Extensions.SyntaxExtensions.Annotations(node));
            // The node is built with an empty local-variable list and a null partition statement.
            // The parser positions passed in are kept so the result can be located in source.
            return SeqModule.Singleton(ObjectIndexSearchResult<SymbolContext>.NewProcedureIndex(
                new ProcedureIndexNode<SymbolContext>(
                    indexContext: FSharpOption<SymbolContext>.Some(options.context),
                    name: name,
                    scope: scope,
                    annotations: annotations,
                    parameters: parameters,
                    localVariables: FSharpList<VariableIndexNode<SymbolContext>>.Empty,
                    returnType: returnType,
                    partitionStatement: null,
                    source: header,
                    parserPositions: p
                )
            ));
        }
    }

    /// <summary>
    /// Indexes a .NET type reference as a type-definition node with no sub-types. The accumulated
    /// qualified-name results do not feed into the output.
    /// </summary>
    internal sealed class DotNetTypeIndexBuilder
        : OptimizedClosures.FSharpFunc<ContainerLevel, TypeDefinition, QualifiedNameAcc, ImmutableArray<Position>, SymbolResults>
    {
        public ObjectSymbolIndexOptions options;
        /// <summary>
        /// F# reference cell shared with the creator of this closure. It is only ever set to true
        /// here, so after the fold it tells whether any .NET type was met.
        /// </summary>
        public FSharpRef<bool> UsesDotNetType;

        internal DotNetTypeIndexBuilder(ObjectSymbolIndexOptions options, FSharpRef<bool> UsesDotNetType)
        {
            this.options = options;
            this.UsesDotNetType = UsesDotNetType;
        }

        public override SymbolResults Invoke(ContainerLevel ctx, TypeDefinition td, QualifiedNameAcc idacc, ImmutableArray<Position> p)
        {
            // Set eagerly when Invoke runs, not when the returned sequence is enumerated, because
            // SeqModule.Singleton receives an already-built node.
            UsesDotNetType.contents = true;
            return SeqModule.Singleton(
                ObjectIndexSearchResult<SymbolContext>.NewTypeDefinitionIndex(
                    new TypeDefinitionIndexNode<SymbolContext>(indexContext: FSharpOption<SymbolContext>.Some(options.context),
                                                               source: td,
                                                               subTypes: FSharpList<TypeDefinitionIndexNode<SymbolContext>>.Empty)));
        }
    }

    /// <summary>
    /// C# iterator, so nothing runs until the sequence is enumerated. Each enumeration builds a
    /// fresh node and then re-enumerates eacc.Result.
    /// </summary>
    private static SymbolResults TypeDefinitionIndexSequence(ObjectSymbolIndexOptions options, TypeDefinition td, TypeDefinitionAcc eacc)
    {
        // The type's own node always comes first, with an empty sub-type list. Nested types appear
        // as later flat results, not as sub-types.
        yield return ObjectIndexSearchResult<SymbolContext>.NewTypeDefinitionIndex(
            new TypeDefinitionIndexNode<SymbolContext>(indexContext: FSharpOption<SymbolContext>.Some(options.context),
                                                       source: td,
                                                       subTypes: FSharpList<TypeDefinitionIndexNode<SymbolContext>>.Empty));
        // Child results follow unchanged. An empty child sequence yields just the single node.
        foreach (var result in eacc.Result)
            yield return result;
    }

    /// <summary>
    /// Indexes a dimensioned type definition by delegating to the shared node-then-children
    /// sequence.
    /// </summary>
    internal sealed class FieldModificationIndexer
        : OptimizedClosures.FSharpFunc<ContainerLevel, TypeDefinition, FSharpList<int>, TypeDefinitionAcc, ImmutableArray<Position>, SymbolResults>
    {
        public ObjectSymbolIndexOptions options;

        internal FieldModificationIndexer(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override SymbolResults Invoke(ContainerLevel ctx, TypeDefinition td, FSharpList<int> dimensions, TypeDefinitionAcc eacc, ImmutableArray<Position> p) =>
            TypeDefinitionIndexSequence(options, td, eacc);
    }

    /// <summary>
    /// Yields three parts in a fixed order: the map type's node, every key result, then every value
    /// result. For example, one key result and two value results give four results, node first.
    /// </summary>
    private static SymbolResults KeyValueIndexSequence(ObjectSymbolIndexOptions options, TypeDefinition td, TypeDefinitionAcc keyacc, TypeDefinitionAcc valueacc)
    {
        yield return ObjectIndexSearchResult<SymbolContext>.NewTypeDefinitionIndex(
            new TypeDefinitionIndexNode<SymbolContext>(indexContext: FSharpOption<SymbolContext>.Some(options.context),
                                                       source: td,
                                                       subTypes: FSharpList<TypeDefinitionIndexNode<SymbolContext>>.Empty));
        foreach (var result in keyacc.Result)
            yield return result;
        foreach (var result in valueacc.Result)
            yield return result;
    }

    /// <summary>
    /// Two-accumulator handler for key/value type definitions. Key and value results are forwarded
    /// separately so their relative order is preserved.
    /// </summary>
    internal sealed class KeyValueIndexBuilder
        : OptimizedClosures.FSharpFunc<ContainerLevel, TypeDefinition, TypeDefinitionAcc, TypeDefinitionAcc, ImmutableArray<Position>, SymbolResults>
    {
        public ObjectSymbolIndexOptions options;

        internal KeyValueIndexBuilder(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override SymbolResults Invoke(ContainerLevel ctx, TypeDefinition td, TypeDefinitionAcc keyacc, TypeDefinitionAcc valueacc, ImmutableArray<Position> p) =>
            KeyValueIndexSequence(options, td, keyacc, valueacc);
    }

    /// <summary>
    /// Deferred iterator: the node first, then the nested definition's results. Enumerating it
    /// twice builds two distinct nodes.
    /// </summary>
    private static SymbolResults TypeDefinitionIndexChainSequence(ObjectSymbolIndexOptions options, TypeDefinition td, TypeDefinitionAcc eacc)
    {
        yield return ObjectIndexSearchResult<SymbolContext>.NewTypeDefinitionIndex(
            new TypeDefinitionIndexNode<SymbolContext>(indexContext: FSharpOption<SymbolContext>.Some(options.context),
                                                       source: td,
                                                       subTypes: FSharpList<TypeDefinitionIndexNode<SymbolContext>>.Empty));
        foreach (var result in eacc.Result)
            yield return result;
    }

    /// <summary>
    /// Indexes a table key's type definition together with the results already folded for its
    /// element.
    /// </summary>
    internal sealed class TableKeyIndexer
        : OptimizedClosures.FSharpFunc<ContainerLevel, TypeDefinition, TypeDefinitionAcc, ImmutableArray<Position>, SymbolResults>
    {
        public ObjectSymbolIndexOptions options;

        internal TableKeyIndexer(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override SymbolResults Invoke(ContainerLevel ctx, TypeDefinition td, TypeDefinitionAcc eacc, ImmutableArray<Position> p) =>
            TypeDefinitionIndexChainSequence(options, td, eacc);
    }

    /// <summary>
    /// Leaf case with no child accumulator, so the output is exactly one type-definition node.
    /// </summary>
    internal sealed class TableFieldIndexer
        : OptimizedClosures.FSharpFunc<ContainerLevel, TypeDefinition, SymbolResults>
    {
        public ObjectSymbolIndexOptions options;

        internal TableFieldIndexer(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override SymbolResults Invoke(ContainerLevel ctx, TypeDefinition td) =>
            SeqModule.Singleton(
                ObjectIndexSearchResult<SymbolContext>.NewTypeDefinitionIndex(
                    new TypeDefinitionIndexNode<SymbolContext>(indexContext: FSharpOption<SymbolContext>.Some(options.context),
                                                               source: td,
                                                               subTypes: FSharpList<TypeDefinitionIndexNode<SymbolContext>>.Empty)));
    }

    /// <summary>
    /// Chooses the search routine by the property's key name, using the captured options, the
    /// container level, the node, the key and the positions.
    /// </summary>
    internal sealed class PropertyIndexBuilder
        : OptimizedClosures.FSharpFunc<ContainerLevel, Property, Identifier, string, ImmutableArray<Position>, SymbolResults>
    {
        public ObjectSymbolIndexOptions options;

        internal PropertyIndexBuilder(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override SymbolResults Invoke(ContainerLevel ctx, Property node, Identifier k, string v, ImmutableArray<Position> p)
        {
            // Case-insensitive ordinal match, so "Method", "method" and "METHOD" all take the
            // SearchProperty path.
            if (string.Equals(k.Name, "Method", StringComparison.OrdinalIgnoreCase))
                return SearchProperty(options, ctx, node, k, p);
            // Any other key, such as "Name", goes to SearchPropertyInContext.
            return SearchPropertyInContext(options, ctx, node, k, p);
        }
    }

    /// <summary>
    /// Same signature as PropertyIndexBuilder but with no key test: every property is searched in
    /// context.
    /// </summary>
    internal sealed class PropertyFallbackIndexBuilder
        : OptimizedClosures.FSharpFunc<ContainerLevel, Property, Identifier, string, ImmutableArray<Position>, SymbolResults>
    {
        public ObjectSymbolIndexOptions options;

        internal PropertyFallbackIndexBuilder(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override SymbolResults Invoke(ContainerLevel ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) =>
            SearchPropertyInContext(options, ctx, node, k, p);
    }
}
