/*
 * Exposes a block of code lines to the view through two commands, one that opens the lines in a
 * new window and one that copies them as text. The constructor stores the context and lines, and
 * each command property wraps the result of a static helper in a FuncCommand. Each helper captures
 * the list it is given and returns an F# function that ignores its argument.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel;

[Serializable]
public sealed partial class CodeBlockViewModel : ObjectElementViewModel
{
    /// <summary>
    /// Each read builds a new command that captures the list held in codelines at that moment.
    /// </summary>
    public ICommand CopyToNewWindowCommand => FuncCommand.New (primitive (context, codelines));

    public ICommand CopyToClipboardCommand => FuncCommand.New (copyToClipboard (context, codelines));

    internal ProjectionContextViewModel context;
    internal List<CodeLineViewModel> codelines;

    public CodeBlockViewModel(ProjectionContextViewModel context, List<CodeLineViewModel> codelines)
    {
        // The cast below also sets the base class's field of the same name, which this field
        // hides, so that field does not keep its default.
        this.context = context;
        this.codelines = codelines;
        ((ObjectElementViewModel)this).context = context;
    }

    /// <summary>
    /// Shows the block's lines in a new code fragment window.
    /// </summary>
    static FSharpFunc<object, Unit> primitive(ProjectionContextViewModel context, List<CodeLineViewModel> codelines) =>
        FuncConvert.FromAction<object>(_ =>
        {
            // An empty block does nothing; otherwise the first line opens the window for the whole
            // list.
            if (codelines.Count > 0)
                codelines[0].ShowInNewWindow(codelines);
        });

    /// <summary>
    /// Copies the block's lines as plain text, with line numbers.
    /// </summary>
    static FSharpFunc<object, Unit> copyToClipboard(ProjectionContextViewModel context, List<CodeLineViewModel> codelines) =>
        FuncConvert.FromAction<object>(_ => System.Windows.Clipboard.SetText(CodeLineViewModel.PrettyText(codelines, true, false)));
}
