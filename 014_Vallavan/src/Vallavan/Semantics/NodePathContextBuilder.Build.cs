using System;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        /// <summary>The node-path context builder for the given options (the F# function named like this module).</summary>
        public static ContextBuilder.SyntaxFolder<SemanticAnalysis.NodePath> Build(NodePathContextBuilderOptions options) => nodePathContextBuilder(options);

        public static ContextBuilder.SyntaxFolder<SemanticAnalysis.NodePath> BuildContext(NodePathContextBuilderOptions options) => nodePathContextBuilder(options);

        /// <summary>The semantics-only node-path context builder over a symbol index.</summary>
        public static ContextBuilder.SyntaxFolder<SemanticAnalysis.NodePath> Build(Vallavan.Index.WorkspaceSymbolIndex symbolIndex) =>
            nodePathContextBuilder(NodePathContextBuilderOptions.SemanticsOnly(symbolIndex));

        /// <summary>The semantics-only context builder over a symbol index (F# name of <see cref="Build(Vallavan.Index.WorkspaceSymbolIndex)"/>).</summary>
        public static ContextBuilder.SyntaxFolder<SemanticAnalysis.NodePath> create(Vallavan.Index.WorkspaceSymbolIndex symbolIndex) => Build(symbolIndex);

        /// <summary>
        /// The name a data item is known by: its declared name when it has one, otherwise the name of
        /// its table as the index knows it; None when the table resolves to no single object.
        /// </summary>
        public static FSharpOption<string> dataItemNameOrTableName(Vallavan.Index.WorkspaceSymbolIndex symbols, FSharpOption<string> declaredName, ObjectReference table)
        {
            if (declaredName != null)
                return declaredName;
            if (table.Reference is Reference.NameReference nameRef)
                return FSharpOption<string>.Some(nameRef.Item.UnqualifiedId.Name);
            if (symbols == null)
                return null;
            var symbol = symbols.TryContextFreeObjectSymbol(table).TryExactlyOne;
            return symbol.IsValueSome ? FSharpOption<string>.Some(symbols.UnqualifiedNameString(symbol.Item)) : null;
        }

        /// <summary>The name a query data item is known by; the same rule as for report data items.</summary>
        public static FSharpOption<string> queryDataItemName(Vallavan.Index.WorkspaceSymbolIndex symbols, FSharpOption<string> declaredName, ObjectReference table) =>
            dataItemNameOrTableName(symbols, declaredName, table);

        /// <summary>The object itself is the first step under the top of every path.</summary>
        static SemanticAnalysis.NodePath doAlObject(AlObject alObject, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            var nodePath_ = SemanticAnalysis.NodePath.NewObjectStep(new SemanticAnalysis.Step<AlObject>(alObject, nodePath));
            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doXmlPortNode(XmlPortNode xpn, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            var nodePath_ = xmlPortNodeStep(xpn, nodePath, null);
            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        /// <summary>A context step of one node kind that runs a step function with the builder's options.</summary>
        [Serializable]
        internal sealed class NodeStepContext<T> : OptimizedClosures.FSharpFunc<T, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            readonly NodePathContextBuilderOptions options;
            readonly Func<T, SemanticAnalysis.NodePath, NodePathContextBuilderOptions, SemanticAnalysis.NodePath> step;

            internal NodeStepContext(NodePathContextBuilderOptions options, Func<T, SemanticAnalysis.NodePath, NodePathContextBuilderOptions, SemanticAnalysis.NodePath> step)
            {
                this.options = options;
                this.step = step;
            }

            public override SemanticAnalysis.NodePath Invoke(T node, SemanticAnalysis.NodePath nodePath) => step(node, nodePath, options);
        }
    }
}
