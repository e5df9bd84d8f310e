/*
 * Gives an item a selection flag that can be read and set.
 */
namespace IxdaRio.Mvvm.Interfaces;

public interface ISelectable
{
    bool IsSelected { get; set; }
}
