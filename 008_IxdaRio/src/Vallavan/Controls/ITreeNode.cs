/*
 * Declares a tree node interface whose parent reference is settable and nullable.
 */
namespace Vallavan.Controls
{
    public interface ITreeNode
    {
        ITreeNode? Parent 
        { 
            get; 
            set; 
        }
    }
}
