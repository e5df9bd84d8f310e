using Microsoft.FSharp.Core;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        /// <summary>The option fields under the short names the step closures read them by, in field order.</summary>
        public sealed partial class NodePathContextBuilderOptions
        {
            internal bool eph => InjectRootPropertyStep;
            internal bool epi => IncludeAllProperties;
            internal bool epj => IncludeAllDeclarations;
            internal bool epk => IncludeSemanticDetails;
            internal FSharpOption<Vallavan.Index.WorkspaceSymbolIndex> epl => SymbolIndex;
            internal FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> epm => OnNodePath;
        }
    }
}
