using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel;

[Serializable]
public sealed partial class CodeBlockViewModel : ObjectElementViewModel
{
    /// <summary>
    /// Each read builds a new command from the context and codelines held at that moment.
    /// </summary>
    public ICommand CopyToNewWindowCommand => FuncCommand.New (primitive (context, codelines));

    public ICommand CopyToClipboardCommand => FuncCommand.New (copyToClipboard (context, codelines));

    internal ProjectionContextViewModel context;
    internal List<CodeLineViewModel> codelines;
}
