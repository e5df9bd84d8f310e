using System.Collections.Generic;
using System.Linq;
using IxdaRio.Mvvm.ViewModels.Tree;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel;

/// <summary>
/// The data of a usage-tree row that groups the usages found in one object; choosing it opens the
/// object.
/// </summary>
public sealed class UsageObjectGroupData(ObjectReferenceViewModel obj, IReadOnlyList<UsageViewModel> usages)
{
    public ObjectReferenceViewModel Object => obj;

    public IReadOnlyList<UsageViewModel> Usages => usages;

    public int Count => usages.Count;

    public void Navigate() => obj.Dereference(ReloadPolicy.Load, FSharpOption<SemanticAnalysis.Link>.None);

    public override string ToString() => $"{obj.Name} ({Count})";
}

/// <summary>
/// The data of a usage-tree row that groups the usages inside one declaration (procedure, trigger,
/// ...); choosing it goes to the first of its usages.
/// </summary>
public sealed class UsageDeclarationGroupData(string declaration, IReadOnlyList<UsageViewModel> usages)
{
    public string Declaration => declaration;

    public IReadOnlyList<UsageViewModel> Usages => usages;

    public int Count => usages.Count;

    public void Navigate() => usages.FirstOrDefault()?.Dereference();

    public override string ToString() => $"{declaration} ({Count})";
}

/// <summary>
/// The usage tree of a search result: a row per object (<see cref="UsageObjectGroupData"/>), under it
/// a row per declaration path (<see cref="UsageDeclarationGroupData"/>), under that the usages.
/// </summary>
public static class UsageForest
{
    public static void Fill(ObservableTreeForest forest, IAppWorkspace context, IEnumerable<UsageViewModel> usages)
    {
        forest.SelectedNode = null;
        forest.Roots.Clear();
        var workspace = context as AppWorkspace;
        foreach (var byObject in usages.GroupBy(u => u.Link.ObjectReference))
        {
            var objectUsages = byObject.ToList();
            var obj = workspace?.ViewModel.FindObjectReference(byObject.Key);
            var objectNode = new ObservableTreeNode
            {
                Data = obj != null
                    ? new UsageObjectGroupData(obj.Value, objectUsages)
                    : context.SymbolIndex.FormatObjectReference(byObject.Key, Vallavan.Syntax.ObjectReferenceFormat.Default),
            };
            foreach (var byDeclaration in objectUsages.GroupBy(u => u.UsageGroup.declarationPathString))
            {
                var declarationUsages = byDeclaration.ToList();
                var declarationNode = new ObservableTreeNode
                {
                    Data = new UsageDeclarationGroupData(byDeclaration.Key.Length > 0 ? byDeclaration.Key : "Ungrouped", declarationUsages),
                };
                foreach (var usage in declarationUsages)
                    declarationNode.AddChild(new ObservableTreeNode { Data = usage });
                objectNode.AddChild(declarationNode);
            }
            forest.Roots.Add(objectNode);
        }
    }
}
