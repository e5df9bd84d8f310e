/*
 * A tree-node view model for a code fragment: code lines collect in a list, and the node's
 * children are rebuilt from that list only when Snapshot finds the cached flag cleared by
 * AddCodeLine. Navigation turns the object reference into a qualified reference, makes the
 * fragment's link global with it and hands the result to the workspace navigator. Clipboard copy
 * pretty-prints the same lines. Group, Name and the fallback title all read the link's localized
 * form.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using FParsec;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan;
using IxdaRio;
using IxdaRio.ViewModel;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Windows;
using System.Windows.Input;
namespace IxdaRio.ViewModel;

[Serializable]
public partial class CodeFragmentViewModel : TreeNodeViewModel
{
    internal string source;
    internal ObjectReferenceViewModel orefViewModel;
    internal SemanticAnalysis.Link link;
    internal IAppWorkspace context;
    internal Serilog.ILogger logger;
    internal List<CodeLineViewModel> codelines;
    internal string notes;
    /// <summary>
    /// Cleared by AddCodeLine and set by Update, so Snapshot rebuilds children only after the list
    /// has changed.
    /// </summary>
    internal bool cached;
    internal Lazy<string> title;
    /// <summary>
    /// Clearing first keeps repeated rebuilds from duplicating children, and the child order
    /// follows the codelines order.
    /// </summary>
    internal void Update()
    {
        ClearChildren();
        foreach (var item in codelines)
        {
            AddChild(item);
        }
        cached = true;
    }
    public void Snapshot()
    {
        if (!cached)
        {
            Update();
        }
    }
    public string WindowTitle
    {
        get => title.Value;
    }
    public void AddCodeLine(CodeLineViewModel item)
    {
        codelines.Add(item);
        cached = false;
    }
    public void Dereference()
    {
        // Converts with name bias, then globalizes the link with an empty declaration-reference
        // list wrapped in Some.
        QualifiedObjectReference qualified = orefViewModel.TryConvertExactlyOne(ReferenceBias.Name).Value;
        SemanticAnalysis.Link newLink = link.Globalize(
            qualified,
            FSharpOption<ImmutableArray<SemanticAnalysis.DeclarationReference>>.Some(ImmutableArray<SemanticAnalysis.DeclarationReference>.Empty),
            null);
        context.Navigator.GoTo(new NavigatorOptions(newLink, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
    }
    public ICommand NavigateCommand
    {
        // A new command is built on every read, and the lambda returns null as the F# unit value.
        get => FuncCommand.New(FuncConvert.FromFunc<object, Unit>(_ => { Dereference(); return null; }));
    }
    public ICommand CopyToClipboardCommand
    {
        get => FuncCommand.New(FuncConvert.FromFunc<object, Unit>(_ => { CopyToClipboard(); return null; }));
    }
    public string Notes
    {
        get => notes;
        set
        {
            // Raising PropertyChanged only on a real change avoids redundant binding updates when
            // the same text is assigned again.
            if (!String.Equals(value, notes))
            {
                notes = value;
                OnPropertyChanged("Notes");
            }
        }
    }
    public List<CodeLineViewModel> CodeLines
    {
        get => codelines;
    }
    public ObjectReferenceViewModel ObjectReference
    {
        get => orefViewModel;
    }
    public string Group
    {
        get => link.Localize.Group;
    }
    public string Name
    {
        get => link.Localize.Name;
    }

    internal string GetSourceText() => CodeLineViewModel.PrettyText(CodeLines, false, false);

    internal void CopyToClipboard()
    {
        try
        {
            Clipboard.SetText(GetSourceText());
        }
        catch (Exception error)
        {
            // The failure is shown as a toast and logged, not rethrown, so a busy clipboard does
            // not crash the command.
            context.Application.DialogService.Toast("Error", "Error trying to copy source code lines to clipboard.", MessageBoxImage.Error);
            logger.Error(error, "Error trying to copy source code lines to clipboard: {Error}");
        }
    }

    /// <summary>
    /// Any exception while localizing the link yields the fixed text instead of a group and name.
    /// </summary>
    internal string CreateTitle()
    {
        try
        {
            SemanticAnalysis.Link local = link.Localize;
            return $"{local.Group} {local.Name}";
        }
        catch (Exception)
        {
            return "Code fragment";
        }
    }
}
