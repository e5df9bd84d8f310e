/*
 * Choice returned by IDialogService.ContentDialog: None, Primary or Secondary.
 */
namespace IxdaRio.Mvvm;

using System.Diagnostics.CodeAnalysis;

[SuppressMessage("csharpsquid", "S1939", Justification = "Rider believes that 'Primary' is the same as the ContentDialogResult.Primary.")]
public enum ContentDialogResult
{
    None,
    Primary,
    Secondary
}
