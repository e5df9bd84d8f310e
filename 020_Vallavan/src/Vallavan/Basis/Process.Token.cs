/*
 * Bundles a process id with the task that finishes when the process ends and the source used to
 * cancel it, shaped as an F# record so F# code sees three fields in a fixed order, prints it with
 * %+A and compares it structurally. Hashing and equality both cover all three fields, with the
 * task and cancellation source compared as references.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[Serializable]
[DebuggerDisplay("PID={ProcessId}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ProcessToken : IEquatable<ProcessToken>, IStructuralEquatable
{
#region FSharpRecord

/// <summary>
/// DynamicDependency keeps the type's fields and properties when trimming, so reflection-based
/// printing and comparison can still find them.
/// </summary>
[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ProcessToken))]
public ProcessToken(int processId, Task completion, CancellationTokenSource cancellation) =>
  (this.processId, this.completion, this.cancellation) =
    (processId, completion, cancellation);

/// <summary>
/// An operating system provided identification number of the respective process.
/// </summary>
[CompilationMapping(SourceConstructFlags.Field, 0)]
public int ProcessId =>
  processId;

/// <summary>
/// A task representing the completion for this process.
/// </summary>
[CompilationMapping(SourceConstructFlags.Field, 1)]
public Task Completion =>
  completion;

/// <summary>
/// A cancellation token source representing the cancellation for this process.
/// </summary>
[CompilationMapping(SourceConstructFlags.Field, 2)]
public CancellationTokenSource Cancellation =>
  cancellation;

/// <summary>
/// True while the process has not ended.
/// </summary>
public bool IsRunning =>
  !completion.IsCompleted;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal int processId;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal Task completion;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal CancellationTokenSource cancellation;

public override string ToString() =>
  ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ProcessToken, string>, Unit, string, string, ProcessToken>("%+A")).Invoke(this);

#endregion
#region FSharpRecordComparison

public int GetHashCode(IEqualityComparer comparer)
{
  var hash = 0;
  // Fields are mixed in the order cancellation, completion, processId. Starting from 0, the first
  // step gives -1640531527 plus the source's hash. Each later step adds the constant, the next
  // field's hash, and the previous hash shifted left by 6 plus the previous hash shifted right by
  // 2.
  hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comparer, cancellation) + ((hash << 6) + (hash >> 2)));
  hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comparer, completion) + ((hash << 6) + (hash >> 2)));
  hash = -1640531527 + (processId + ((hash << 6) + (hash >> 2)));
  return hash;
}

public override int GetHashCode() =>
  GetHashCode(LanguagePrimitives.GenericEqualityComparer);

/// <summary>
/// The integer id is compared first, so the task and source comparisons run only when the ids
/// match. A null other gives false.
/// </summary>
public bool Equals(ProcessToken other, IEqualityComparer comparer) =>
  other != null
  && processId == other.processId
  && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, completion, other.completion)
  && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, cancellation, other.cancellation);

public bool Equals(object that, IEqualityComparer comparer) =>
  that is ProcessToken other && Equals(other, comparer);

public bool Equals(ProcessToken other) =>
  other != null
  && processId == other.processId
  && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(completion, other.completion)
  && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(cancellation, other.cancellation);

/// <summary>
/// A null or non-ProcessToken argument gives false rather than throwing.
/// </summary>
public override bool Equals(object that) =>
  that is ProcessToken other && Equals(other);

#endregion
}
