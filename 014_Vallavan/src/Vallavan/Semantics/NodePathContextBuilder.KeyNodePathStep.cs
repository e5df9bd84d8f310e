using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        internal sealed partial class KeyNodePathStep
        {
            /// <summary>A key adds a key step (see doKey); any other key node keeps the parent path.</summary>
            public override SemanticAnalysis.NodePath Invoke(Key key, SemanticAnalysis.NodePath nodePath) => doKey(key, nodePath, options);
        }
    }
}
