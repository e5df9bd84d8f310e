using System;
using System.Collections.Generic;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index;

/// <summary>Dump order of namespaces: by their text, ordinal ignoring case.</summary>
public sealed class NamespaceNameDumpComparer : IComparer<NamespaceName>
{
    internal static Lazy<IComparer<NamespaceName>> instance;
    internal static int staticInitState;
    public static IComparer<NamespaceName> Instance => instance?.Value ?? new NamespaceNameDumpComparer();

    public int Compare(NamespaceName x, NamespaceName y) => StringComparer.OrdinalIgnoreCase.Compare(x.AlString, y.AlString);
}

/// <summary>Dump order of qualified references: by module id, then by object reference.</summary>
public sealed class QualifiedObjectReferenceDumpComparer : IComparer<QualifiedObjectReference>
{
    internal static Lazy<IComparer<QualifiedObjectReference>> instance;
    internal static int staticInitState;
    public static IComparer<QualifiedObjectReference> Instance => instance?.Value ?? new QualifiedObjectReferenceDumpComparer();

    public int Compare(QualifiedObjectReference x, QualifiedObjectReference y)
    {
        int c = x.Module.CompareTo(y.Module);
        return c != 0 ? c : Comparer<ObjectReference>.Default.Compare(x.Object, y.Object);
    }
}

/// <summary>Dump order of qualifiable references: without a module first, then by module id, then by object reference.</summary>
public sealed class QualifiableObjectReferenceDumpComparer : IComparer<QualifiableObjectReference>
{
    internal static Lazy<IComparer<QualifiableObjectReference>> instance;
    internal static int staticInitState;
    public static IComparer<QualifiableObjectReference> Instance => instance?.Value ?? new QualifiableObjectReferenceDumpComparer();

    public int Compare(QualifiableObjectReference x, QualifiableObjectReference y)
    {
        int c = x.Module.IsSome.CompareTo(y.Module.IsSome);
        if (c == 0 && x.Module.IsSome) c = x.Module.Item.CompareTo(y.Module.Item);
        return c != 0 ? c : Comparer<ObjectReference>.Default.Compare(x.Object, y.Object);
    }
}
