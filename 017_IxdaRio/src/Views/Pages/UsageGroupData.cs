using System.Collections.Generic;
using System.Linq;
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
