/*
 * Models one source line of an object view and keeps the marks of its level in step. The
 * constructor reads from the workspace view model whether the line was marked before, keyed by the
 * defining object and the line's start position. Setting IsMarked writes the mark back there and
 * then reannotates every sibling under the same parent. The annotations are derived from the first
 * and last marked sibling, and the selection they describe drives pretty printing, copying and
 * showing lines in a new window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel;

/// <summary>
/// One line of source code in an object view. Lines under the same parent form a level; at most
/// two lines of a level are marked, and they bound the selected range of that level.
/// </summary>
[Serializable]
public sealed partial class CodeLineViewModel : ObjectElementViewModel
{
    internal CodeViewModels.CodeLine codeLine;
    internal bool procedureLineNumbers;
    internal int lineNumber;
    internal bool isMarked;
    internal CodeLineAnnotation annotation;

    public CodeLineViewModel(ProjectionContextViewModel context, CodeViewModels.CodeLine codeLine, bool procedureLineNumbers)
    {
        this.context = context;
        this.codeLine = codeLine;
        this.procedureLineNumbers = procedureLineNumbers;
        // The number is fixed here, so showing the line with the other numbering needs a new view
        // model.
        this.lineNumber = procedureLineNumbers ? codeLine.ProcedureLineNo : codeLine.ObjectLineNo;
        this.initState = 1;
        // Without a workspace view model the line starts unmarked, and marks set later are not
        // stored anywhere (see the null-conditional call in the setter).
        this.isMarked = context.AppWorkspaceVM != null && context.AppWorkspaceVM.IsCodeLineMarked(context.DefinedInObject, codeLine.StartPos);
        // Only this line's own mark is looked at here, so a marked line starts as Single even if a
        // sibling is marked too, until LevelCalculateCodeLineProperties runs.
        this.annotation = isMarked ? CodeLineAnnotation.NewSingle(this) : CodeLineAnnotation.NewUnselected(this);
    }

    public CodeViewModels.CodeLine CodeLine => codeLine;

    public int LineNumber => lineNumber;

    public string LineNumberText => lineNumber.ToString().PadLeft(context.LineNoPadding.contents);

    public System.Windows.UIElement UI => codeLine.UI;

    public string Text => codeLine.Text;

    public Position Position => new Position(lineNumber, 0, codeLine.StartPos, codeLine.StopPos);

    public override FSharpOption<Position> TryPosition => FSharpOption<Position>.Some(Position);

    public override FSharpValueOption<int> TryStopIndex => FSharpValueOption<int>.NewValueSome(codeLine.StopPos);

    public override FSharpValueOption<string> SourceText => FSharpValueOption<string>.NewValueSome(codeLine.Text);

    public Serilog.ILogger Logger => context.Logger;

    public CodeLineAnnotation Annotation => annotation;

    public bool IsMarked
    {
        get => isMarked;
        set
        {
            // Returning early keeps a repeated set from writing to the workspace and raising
            // events again.
            if (isMarked == value)
            {
                return;
            }
            isMarked = value;
            context.AppWorkspaceVM?.MarkCodeLine(context.DefinedInObject, codeLine.StartPos, value);
            OnPropertyChanged(nameof(IsMarked));
            // Runs after the new mark is stored, because the recalculation reads isMarked of every
            // sibling, this line included.
            LevelCalculateCodeLineProperties();
        }
    }

    /// <summary>The code lines of this line's level: its siblings under the same parent, in order.</summary>
    public IEnumerable<CodeLineViewModel> LevelCodeLines =>
        Parent is IxdaRio.Mvvm.ViewModels.Tree.TreeNodeViewModel parent
            ? parent.Children.OfType<CodeLineViewModel>().ToList()
            : new List<CodeLineViewModel> { this };

    /// <summary>
    /// Re-enumerates the siblings on every read; nothing is cached.
    /// </summary>
    public int LevelMarkedCount => LevelCodeLines.Sum(IxdaRio.ViewModel.Internal.Container.CountIfMarked.Instance.Invoke);

    /// <summary>
    /// Recomputes the annotation of every line at this level from the marked lines: one mark
    /// selects that line alone, two marks select the lines from the first to the last.
    /// </summary>
    public void LevelCalculateCodeLineProperties()
    {
        var lines = LevelCodeLines.ToList();
        // Positions of the marked lines within the level, in level order.
        var marked = lines.Select((line, index) => (line, index)).Where(x => x.line.isMarked).Select(x => x.index).ToList();
        int first = marked.Count > 0 ? marked[0] : -1;
        int last = marked.Count > 0 ? marked[marked.Count - 1] : -1;
        // Example: marks at 2 and 5 give Unselected for 0–1, First 2, Between 3–4, Last 5,
        // Unselected after. One mark at 3 makes only 3 Single. Marks at 1, 4 and 6 make 1 First,
        // 2–5 Between and 6 Last.
        for (int i = 0; i < lines.Count; i++)
        {
            var line = lines[i];
            CodeLineAnnotation next =
                first < 0 || i < first || i > last ? CodeLineAnnotation.NewUnselected(line)
                : first == last ? CodeLineAnnotation.NewSingle(line)
                : i == first ? CodeLineAnnotation.NewFirst(line)
                : i == last ? CodeLineAnnotation.NewLast(line)
                : CodeLineAnnotation.NewBetween(line);
            // PropertyChanged is raised only for lines whose annotation actually changed.
            if (!next.Equals(line.annotation))
            {
                line.annotation = next;
                line.OnPropertyChanged(nameof(Annotation));
            }
        }
    }

    /// <summary>The selected lines of this level; all lines of the level when none is selected.</summary>
    internal List<CodeLineViewModel> SelectedLevelCodeLines()
    {
        var lines = LevelCodeLines.ToList();
        // Lines with no annotation count as unselected.
        var selected = lines.Where(l => l.annotation != null && l.annotation.IsSelected).ToList();
        return selected.Count > 0 ? selected : lines;
    }

    /// <summary>
    /// The text of the selected lines of this level, with the common indentation removed; with
    /// lineNumbers each line is prefixed by its number, with markdown the text is fenced.
    /// </summary>
    public string PrettySelectedCodeLinesText(bool lineNumbers, bool markdown) => PrettyText(SelectedLevelCodeLines(), lineNumbers, markdown);

    internal static string PrettyText(List<CodeLineViewModel> lines, bool lineNumbers, bool markdown)
    {
        // Trailing whitespace is dropped, so blank lines become empty strings.
        var texts = lines.Select(l => l.codeLine.Text.TrimEnd()).ToList();
        // The smallest leading whitespace among non-blank lines; blank lines are skipped so they
        // don't force it to 0. E.g. "    a" and "      b" give 4, printed as "a" and "  b".
        int indent = texts.Where(t => t.Trim().Length > 0).Select(t => t.Length - t.TrimStart().Length).DefaultIfEmpty(0).Min();
        int width = lines.Select(l => l.lineNumber.ToString().Length).DefaultIfEmpty(0).Max();
        var sb = new StringBuilder();
        if (markdown)
        {
            // The opening fence is tagged al.
            sb.AppendLine("```al");
        }
        for (int i = 0; i < lines.Count; i++)
        {
            if (lineNumbers)
            {
                sb.Append(lines[i].lineNumber.ToString().PadLeft(width)).Append(' ');
            }
            // Lines shorter than the indent (the empty blank lines) fall back to TrimStart and
            // print empty.
            sb.AppendLine(texts[i].Length >= indent ? texts[i].Substring(indent) : texts[i].TrimStart());
        }
        if (markdown)
        {
            sb.AppendLine("```");
        }
        return sb.ToString();
    }

    public void CopySelectedTextAtLevelToNewWindow() => ShowInNewWindow(SelectedLevelCodeLines());

    public void CopyAllTextAtLevelToNewWindow() => ShowInNewWindow(LevelCodeLines.ToList());

    internal void ShowInNewWindow(List<CodeLineViewModel> lines)
    {
        var window = new IxdaRio.Views.Windows.CodeFragmentWindow();
        window.Title = $"{context.DefinedInObject} ({lines.Count} lines)";
        // New elements are built with CreateUI rather than reusing the UI property shown in the
        // object view.
        window.CodeLinesListView.ItemsSource = lines.Select(l => l.codeLine.CreateUI()).ToList();
        window.Show();
    }

    /// <summary>Navigates to the declaration behind the first identifier of the line that has one.</summary>
    public void Dereference()
    {
        // Takes the first container that yields a declaration reference; when none does, nothing
        // happens.
        var declRef = codeLine.containers.Select(CodeViewModels.TryDeclarationReference).FirstOrDefault(o => o != null);
        if (declRef != null)
        {
            new CodeViewModels.DeclarationReferenceViewModel(context.AppWorkspace, declRef.Value, null).Dereference();
        }
    }

    /// <summary>
    /// Each read builds a new command bound to this line.
    /// </summary>
    public ICommand ToggleMarkCommand => FuncCommand.New(new IxdaRio.ViewModel.Internal.Container.CanToggleMark { @this = this }, new IxdaRio.ViewModel.Internal.Container.ToggleMark { @this = this });

    public ICommand CopyToClipboardCommand => FuncCommand.New(new IxdaRio.ViewModel.Internal.Container.CopyToClipboardAction { @this = this });

    public ICommand CopyToClipboardAsMarkdownCommand => FuncCommand.New(new IxdaRio.ViewModel.Internal.Container.CopyToClipboardAsMarkdownAction { @this = this });

    public ICommand CopyToTextFileCommand => FuncCommand.New(new IxdaRio.ViewModel.Internal.Container.CopyToTextFileAction { @this = this });

    public ICommand CopySelectedToNewWindowCommand => FuncCommand.New(new IxdaRio.ViewModel.Internal.Container.CopySelectedToNewWindowAction { @this = this });

    public ICommand ClearMarksCommand => FuncCommand.New(new IxdaRio.ViewModel.Internal.Container.ClearMarksAction { @this = this });

    public ICommand DereferenceCommand => FuncCommand.New(new IxdaRio.ViewModel.Internal.Container.DereferenceAction { @this = this });

    public override string ToString() => codeLine.Text;
}
