/*
 * Calls VirtualizingPanel's non-public BringIndexIntoView, which generates and scrolls to the item
 * at an index, through an UnsafeAccessor extern that the runtime binds to that method.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace IxdaRio.Helpers;

public static class VirtualizingStackPanelExtensions
{
    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "BringIndexIntoView")]
    extern private static void BringIndexIntoViewImpl(
        VirtualizingPanel @this, 
        int index);
    
    public static void BringIndexIntoView(this VirtualizingStackPanel panel, int index)
    {
        // A null panel is ignored rather than passed to the accessor.
        if(panel is not null)
            BringIndexIntoViewImpl(panel, index);
    }
    
}
