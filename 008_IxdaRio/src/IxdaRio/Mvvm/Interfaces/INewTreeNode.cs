/*
 * Tree node with a parent link and an expansion state. PathToRoot yields the node itself, then
 * each ancestor up to the root.
 */
namespace IxdaRio.Mvvm.Interfaces;

using System.Collections.Generic;

public interface INewTreeNode
{
    INewTreeNode? Parent { get; }
    bool IsExpanded { get; set; }

    IEnumerable<INewTreeNode> PathToRoot
    {
        get
        {
            var currentNode = this;

            while (currentNode != null)
            {
                yield return currentNode;
                currentNode = currentNode.Parent;
            }
        }
    }
}
