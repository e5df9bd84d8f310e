using Vallavan.Syntax;

namespace Vallavan.Graph;

public static class ALSyntaxExtensions
{
  /// <summary>The node label of an object of this type: the label an object node of it carries.</summary>
  public static NodeLabel ToNodeLabel(ObjectType objectType) => GraphNode.NewObject(0L, objectType, "").Label;
}
