using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
    public partial class DialogService
    {
        /// <summary>
        /// F1 on a window the dialog service shows opens the feedback window; the parameter names the
        /// window (its resource name, with the help postfix when one is given).
        /// </summary>
        internal void handleWindowHelp(Window window, string resourcePath, FSharpOption<string> docPostfix)
        {
            var name = Path.GetFileNameWithoutExtension(resourcePath);
            var topic = docPostfix is null ? name : $"{name}#{docPostfix.Value}";
            window.InputBindings.Add(new KeyBinding(WindowHelp.CreateCommand(logger), Key.F1, ModifierKeys.None) { CommandParameter = topic });
        }
    }
}
