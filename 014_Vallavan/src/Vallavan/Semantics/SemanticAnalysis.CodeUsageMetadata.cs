using System;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    /// <summary>What a code usage of a field or variable does there: the flags that find-references filters on.</summary>
    [Serializable]
    public sealed record CodeUsageMetadata(
      bool IsFieldTransfer,
      bool IsAssignmentTarget,
      bool IsMessageParameter,
      bool IsClear,
      bool IsRecordTemporary,
      bool IsParameterByReference);
  }
}
