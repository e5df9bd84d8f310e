/*
 * Orders and hashes WorkspaceLoadSettings values field by field. Both comparison methods check
 * encoding, code page, include filter, file exclude filter and directory exclude filter in that
 * order, and return the first non-zero result, so earlier fields dominate. ComputeSettingsHash
 * folds its fields into one running seed through Mix.
 */
namespace ReloadWorkspaceTasks;

using Microsoft.FSharp.Core;
using Vallavan.Services.ModelContextProtocol.Tools;

internal static class WorkspaceLoadSettingsComparer
{
  internal static int CompareSettings(WorkspaceLoadSettings @this, WorkspaceLoadSettings obj, Unit unitVar0)
  {
    // string.CompareOrdinal orders by UTF-16 code units and puts null before any non-null string,
    // so strings that differ only in case compare as different.
    int result = string.CompareOrdinal(@this.encoding, obj.encoding);
    if (result != 0)
    {
      return result;
    }
    int left = @this.codePage;
    int right = obj.codePage;
    // Yields -1, 0 or 1 without subtracting, so extreme code pages cannot overflow; for example,
    // 65001 against 1252 gives 1 - 0 = 1.
    result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
    if (result != 0)
    {
      return result;
    }
    result = string.CompareOrdinal(@this.fileIncludeFilter, obj.fileIncludeFilter);
    if (result != 0)
    {
      return result;
    }
    result = string.CompareOrdinal(@this.fileExcludeFilter, obj.fileExcludeFilter);
    if (result != 0)
    {
      return result;
    }
    return string.CompareOrdinal(@this.directoryExcludeFilter, obj.directoryExcludeFilter);
  }

  internal static int CompareSettingsDirect(WorkspaceLoadSettings @this, WorkspaceLoadSettings objTemp, Unit unitVar0)
  {
    int result = string.CompareOrdinal(@this.encoding, objTemp.encoding);
    if (result != 0)
    {
      return result;
    }
    int left = @this.codePage;
    int right = objTemp.codePage;
    result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
    if (result != 0)
    {
      return result;
    }
    result = string.CompareOrdinal(@this.fileIncludeFilter, objTemp.fileIncludeFilter);
    if (result != 0)
    {
      return result;
    }
    result = string.CompareOrdinal(@this.fileExcludeFilter, objTemp.fileExcludeFilter);
    if (result != 0)
    {
      return result;
    }
    return string.CompareOrdinal(@this.directoryExcludeFilter, objTemp.directoryExcludeFilter);
  }

  internal static int ComputeSettingsHash(WorkspaceLoadSettings @this, Unit unitVar0)
  {
    int hash = 0;
    // A null field contributes 0, and each Mix step shifts the running seed, so the result depends
    // on the order in which fields are folded.
    hash = Mix(hash, @this.directoryExcludeFilter?.GetHashCode() ?? 0);
    hash = Mix(hash, @this.fileExcludeFilter?.GetHashCode() ?? 0);
    hash = Mix(hash, @this.fileIncludeFilter?.GetHashCode() ?? 0);
    hash = Mix(hash, @this.codePage);
    hash = Mix(hash, @this.encoding?.GetHashCode() ?? 0);
    return Mix(hash, @this.host?.GetHashCode() ?? 0);

    static int Mix(int seed, int value) => -1640531527 + (value + ((seed << 6) + (seed >> 2)));
  }
}
