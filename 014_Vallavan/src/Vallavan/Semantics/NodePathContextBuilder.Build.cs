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

        /// <summary>The aggregation method a query column names in its Method property, as an identifier.</summary>
        internal static FSharpOption<Identifier> queryColumnMethod(Property properties)
        {
            var method = Vallavan.Syntax.Extensions.SyntaxExtensions.__nf4fa50e693c63775a186101f(properties, "Method");
            return method?.Value switch
            {
                Property.EnumLiteralProperty e => FSharpOption<Identifier>.Some(new Identifier(e.Item.Item2, e.Item.Item1.Position)),
                Property.StringProperty e => FSharpOption<Identifier>.Some(new Identifier(e.Item.Item2, e.Item.Item1.Position)),
                _ => null,
            };
        }

        /// <summary>The value of a boolean property named so; None when there is none.</summary>
        internal static FSharpOption<bool> booleanProperty(Property properties, string name) =>
            Vallavan.Syntax.Extensions.SyntaxExtensions.__nf4fa50e693c63775a186101f(properties, name)?.Value is Property.BooleanProperty b
                ? FSharpOption<bool>.Some(b.Item.Item2)
                : null;

        /// <summary>The step of a property that has no step kind of its own: a property step when all properties get steps.</summary>
        internal static SemanticAnalysis.NodePath egd(NodePathContextBuilderOptions options, Property property, SemanticAnalysis.NodePath nodePath, Unit unitVar) =>
            options.IncludeAllProperties
                ? SemanticAnalysis.NodePath.NewPropertyStep(new SemanticAnalysis.Step<Property>(property, nodePath))
                : nodePath;

        /// <summary>The table of the data item of the given name that encloses the path; ValueNone when none does.</summary>
        internal static FSharpValueOption<ObjectReference> ege(NodePathContextBuilderOptions options, SemanticAnalysis.NodePath nodePath, Identifier dataItem)
        {
            foreach (var step in nodePath.Steps)
            {
                if (step is SemanticAnalysis.NodePath.ReportDataItemStep d
                    && string.Equals(d.Item.Node.Identifier.Name, dataItem.Name, StringComparison.OrdinalIgnoreCase))
                    return FSharpValueOption<ObjectReference>.NewValueSome(d.Item.Node.TableReference);
            }
            return FSharpValueOption<ObjectReference>.ValueNone;
        }

        /// <summary>The context builder for the given options (older names of <see cref="Build(NodePathContextBuilderOptions)"/>).</summary>
        internal static ContextBuilder.SyntaxFolder<SemanticAnalysis.NodePath> egh(NodePathContextBuilderOptions options) => nodePathContextBuilder(options);

        public static ContextBuilder.SyntaxFolder<SemanticAnalysis.NodePath> Create(NodePathContextBuilderOptions options) => nodePathContextBuilder(options);

        /// <summary>The column layout a view change carries: the change itself, which holds the column settings.</summary>
        internal static object viewChangeColumns(ConcreteViewChange change) => change;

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
