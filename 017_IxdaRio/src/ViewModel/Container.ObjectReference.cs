using Vallavan.Semantics;

namespace IxdaRio.ViewModel
{
    internal static partial class Container
    {
        /// <summary>Goes to the declaration a link of the object's view points at.</summary>
        internal static void gwn(ObjectReferenceViewModel @this, SemanticAnalysis.Link link) =>
            @this.context.Navigator.GoTo(new NavigatorOptions(link, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));

        internal sealed partial class QuotedTextSequence
        {
            internal QuotedTextSequence(ObjectReferenceViewModel @this, string str, int pc, TextContent current)
            {
                this.@this = @this;
                this.str = str;
                this.pc = pc;
                this.current = current;
            }
        }
    }
}

namespace IxdaRio.ViewModel
{
    internal static partial class Container
    {
        internal sealed partial class UsageTypeLabels
        {
            internal UsageTypeLabels(ObjectUsageViewModel @this, int pc, string current)
            {
                this.@this = @this;
                this.pc = pc;
                this.current = current;
            }
        }
    }
}

namespace IxdaRio.ViewModel
{
    internal static partial class Container
    {
        internal sealed partial class UnqualifiedEquivalenceFilter
        {
            internal UnqualifiedEquivalenceFilter(ObjectUsedByViewModel @this) => this.@this = @this;
        }

        internal sealed partial class EquivalentTargetFilter
        {
            internal EquivalentTargetFilter(ObjectUsingViewModel @this) => this.@this = @this;
        }
    }
}

namespace IxdaRio.ViewModel
{
    using System.Linq;
    using Microsoft.FSharp.Core;
    using Vallavan.Index;
    using Vallavan.Workspace;

    internal static partial class Container
    {
        /// <summary>The object a graph node stands for: the indexed object of a symbol, else the syntactic reference.</summary>
        internal static Vallavan.Syntax.ObjectReference GraphNodeObject(WorkspaceSymbolIndex index, ObjectGraphNode node) =>
            node.Symbol.IsSome ? index.QualifiedObjectReference(node.Symbol.Value).Object : ((ObjectGraphNode.Syntactic)node).Item;

        /// <summary>The graph node as a reference without module, for index lookups.</summary>
        internal static QualifiableObjectReference GraphNodeReference(WorkspaceSymbolIndex index, ObjectGraphNode node) =>
            node.Symbol.IsSome
                ? new QualifiableObjectReference(FSharpValueOption<System.Guid>.NewValueSome(index.QualifiedObjectReference(node.Symbol.Value).Module), index.QualifiedObjectReference(node.Symbol.Value).Object)
                : new QualifiableObjectReference(FSharpValueOption<System.Guid>.ValueNone, ((ObjectGraphNode.Syntactic)node).Item);

        /// <summary>
        /// Restricts a usage search to the one indexed object the node stands for; a syntactic node
        /// is resolved among the index objects the filter accepts. When no single object remains,
        /// every object is searched.
        /// </summary>
        internal static SearchObjectFilter UsageObjectFilter(WorkspaceSymbolIndex index, ObjectGraphNode node, FSharpFunc<QualifiedObjectReference, bool> accept)
        {
            if (node.Symbol.IsSome)
                return SearchObjectFilter.NewSingle(node.Symbol.Value);
            var matches = index.FindQualified(GraphNodeObject(index, node)).Where(accept.Invoke).ToList();
            if (matches.Count == 1)
            {
                var symbol = index.TryExactlyOneObjectSymbol(matches[0]);
                if (symbol.IsSome)
                    return SearchObjectFilter.NewSingle(symbol.Value);
            }
            return SearchObjectFilter.All;
        }
    }
}

namespace IxdaRio.ViewModel
{
    using System.Collections.Generic;
    using System.Linq;
    using Vallavan.Index;
    using Vallavan.Workspace;

    internal static partial class Container
    {
        /// <summary>The one indexed object among the targets; with none or several, every object is searched.</summary>
        internal static SearchObjectFilter TargetObjectFilter(WorkspaceSymbolIndex index, IEnumerable<QualifiedObjectReference> targets)
        {
            var symbols = targets.Select(index.TryExactlyOneObjectSymbol).Where(x => x.IsSome).Select(x => x.Value).Distinct().ToList();
            return symbols.Count == 1 ? SearchObjectFilter.NewSingle(symbols[0]) : SearchObjectFilter.All;
        }
    }
}
