/*
 * Reads parts of index nodes. A procedure's return name and type come from the fifth header item:
 * a named return gives both, an unnamed return gives only the type, and a missing one gives None.
 * Events and fields expose their stored parameters and type. The nested-value lookup reverses the
 * node's properties and picks the first that yields text for the name, so when a name is set twice
 * the later one wins.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    public static partial class ObjectIndexNode
    {
        public partial class ProcedureIndexNode<TContext>
        {
            /// <summary>The name of the return value, when the procedure names it.</summary>
            public FSharpOption<Identifier> ReturnIdentifier =>
                header.Item5?.Value is Vallavan.Syntax.ReturnType.NamedReturn named ? FSharpOption<Identifier>.Some(named.Item.Item1) : null;

            /// <summary>The type the procedure returns, if any.</summary>
            public FSharpOption<TypeDefinition> ReturnType => header.Item5?.Value switch
            {
                Vallavan.Syntax.ReturnType.NamedReturn named => FSharpOption<TypeDefinition>.Some(named.Item.Item2),
                Vallavan.Syntax.ReturnType.UnNamedReturn unnamed => FSharpOption<TypeDefinition>.Some(unnamed.Item.Item1),
                _ => null,
            };
        }

        public partial class EventIndexNode<c>
        {
            /// <summary>
            /// Returns the stored F# list itself; such lists are immutable, so callers cannot
            /// change the event's parameters through it.
            /// </summary>
            public FSharpList<ParameterIndexNode<c>> Parameters => parameters;
        }

        public partial class FieldIndexNode<c>
        {
            public TypeDefinition Type => typ;
        }
    }

    public static partial class IndexExtensions
    {
        /// <summary>The text value of the node's property of that name; the last one set wins.</summary>
        public static FSharpOption<string> getNestedValueOrDefault<T>(ObjectIndexNode.IContainerIndexNode<T> node, string name) =>
            SeqModule.TryPick(FuncConvert.FromFunc<ObjectIndexNode.PropertyIndexNode<T>, FSharpOption<string>>(
                property => Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetStringProperty(property.node, name)),
                SeqModule.Reverse(node.Properties));
    }
}
