/*
 * Lets an object supply its own text for copying to the clipboard.
 */
namespace IxdaRio.Mvvm.Interfaces;

public interface IClipboardTextFormattable
{
    string GetClipboardText();
}
