/*
 * Bundles a workspace agent, symbol index data and a logger into one value that compares and
 * hashes by those three contents. Callers read them through three read-only properties, and the
 * constructor is the only place the shown code sets the fields. Equality checks the workspace,
 * then the data, then the logger, and stops at the first mismatch. Hashing folds the same three
 * fields in the opposite order, so any field added to one path must be added to the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
namespace Vallavan.Index;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceSymbolIndexOptions : IEquatable<WorkspaceSymbolIndexOptions>, IStructuralEquatable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Vallavan.Workspace.IWorkspaceAgent workspaceAgent;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkspaceSymbolIndexData indexData;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Serilog.ILogger diagnosticsLog;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Vallavan.Workspace.IWorkspaceAgent Workspace
    {
        [DebuggerNonUserCode]
        get
        {
            return workspaceAgent;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public WorkspaceSymbolIndexData Data
    {
        [DebuggerNonUserCode]
        get
        {
            return indexData;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Serilog.ILogger Logger
    {
        [DebuggerNonUserCode]
        get
        {
            return diagnosticsLog;
        }
    }

    /// <summary>
    /// Keeps every field and property of this type from being trimmed, so the reflection-based
    /// printing in ToString can still reach them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSymbolIndexOptions))]
    public WorkspaceSymbolIndexOptions(Vallavan.Workspace.IWorkspaceAgent workspace, WorkspaceSymbolIndexData data, Serilog.ILogger logger)
    {
        workspaceAgent = workspace;
        indexData = data;
        diagnosticsLog = logger;
    }

    public override string ToString()
    {
        // Renders the value with FSharp.Core's %+A structured formatting instead of the default
        // type name.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceSymbolIndexOptions, string>>(new PrintfFormat<FSharpFunc<WorkspaceSymbolIndexOptions, string>, Unit, string, string, WorkspaceSymbolIndexOptions>("%+A")).Invoke(this);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        if (this != null)
        {
            int num2 = 0;
            // num2 starts at 0, so this first step is just the constant plus the logger's hash;
            // each later step adds the next field's hash to the constant and a shifted mix of the
            // running value, so swapping field order changes the result.
            num2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, diagnosticsLog) + ((num2 << 6) + (num2 >> 2)));
            // The data field is hashed through its own structural hashing with the same comparer,
            // so its nested contents count toward the result.
            num2 = -1640531527 + (((IStructuralEquatable)indexData).GetHashCode((IEqualityComparer?)comp) + ((num2 << 6) + (num2 >> 2)));
            num2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, workspaceAgent) + ((num2 << 6) + (num2 >> 2)));
            num = num2;
        }
        else
        {
            num = 0;
        }
        return num;
    }

    public sealed override int GetHashCode()
    {
        // Uses FSharp.Core's generic equality comparer, so the parameterless hash follows the same
        // per-field rules as the comparer-taking overload.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(WorkspaceSymbolIndexOptions? obj, IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }
        if (obj == null)
        {
            return false;
        }
        // The caller's comparer is handed down to each field, including the data's own structural
        // comparison, so custom equality reaches nested contents.
        if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, workspaceAgent, obj.workspaceAgent))
        {
            return false;
        }
        if (!((IStructuralEquatable)indexData).Equals((object?)obj.indexData, (IEqualityComparer?)comp))
        {
            return false;
        }
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, diagnosticsLog, obj.diagnosticsLog);
    }

    public bool Equals(object? obj, IEqualityComparer comp)
    {
        // A null argument or any other type yields false before the typed overload runs.
        if (!(obj is WorkspaceSymbolIndexOptions obj2))
        {
            return false;
        }
        return this.Equals(obj2, comp);
    }

    public bool Equals(WorkspaceSymbolIndexOptions? obj)
    {
        if (this == null)
        {
            return obj == null;
        }
        if (obj == null)
        {
            return false;
        }
        if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(workspaceAgent, obj.workspaceAgent))
        {
            return false;
        }
        // Unlike the comparer overload, the data is compared through its own default Equals.
        if (!indexData.Equals(obj.indexData))
        {
            return false;
        }
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(diagnosticsLog, obj.diagnosticsLog);
    }

    public sealed override bool Equals(object? obj)
    {
        if (!(obj is WorkspaceSymbolIndexOptions workspaceSymbolIndexOptions))
        {
            return false;
        }
        return this.Equals(workspaceSymbolIndexOptions);
    }
}
