namespace IxdaRio.Mvvm;

public interface ITreeNode
{
    /// <summary>
    /// Gets or sets the parent node of this node.
    /// </summary>
    public ITreeNode? Parent { get; set; }
}
