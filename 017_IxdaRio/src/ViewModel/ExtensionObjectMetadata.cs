using Vallavan.Index;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace IxdaRio.ViewModel {
    /// <summary>
    /// A metadata of an extended member that is used by an extension object of table type.
    /// </summary>
    public sealed class ExtensionObjectMetadata {
        /// <summary>
        /// Creates new metadata.
        /// </summary>
        /// <param name="object">A table extension object with populated resolution.Declaration property.</param>
        /// <param name="indexNode">A node of objects index representing the module in which extension object was declared.</param>
        public ExtensionObjectMetadata(AlObject @object, ObjectSnapshotIndexNode<NodePath> indexNode) {
            // The object is expected to have its resolution declaration already populated. The
            // constructor stores it as given without checking.
            this.Object = @object;
            this.IndexNode = indexNode;
        }

        /// <summary>
        /// Gets a table extension object with populated resolution.Declaration property.
        /// </summary>
        public AlObject Object { get; }

        /// <summary>
        /// Gets a node of objects index representing the module in which extension object was declared.
        /// </summary>
        public ObjectSnapshotIndexNode<NodePath> IndexNode { get; }

        /// <summary>
        /// Requests new projection context from this metadata.
        /// </summary>
        /// <param name="context">The base context.</param>
        /// <returns>A projection context that takes into account the extended object.</returns>
        public ProjectionContextViewModel AdaptContext(ProjectionContextViewModel context) =>
            context.WithNodePath(this.IndexNode.ModuleId, this.Object);
    }
}
