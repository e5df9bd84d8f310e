/*
 * Orders and hashes GenerateReportOptions values field by field. CompareOptions checks the
 * workspace, output and log paths ordinally, then the log level, then the strict flag, and returns
 * at the first difference. GetOptionsHashCode starts from zero and folds the same fields, plus the
 * report kind, through Mix.
 */
#pragma warning disable

namespace CommandLine
{
  using System.Collections;
  using Microsoft.FSharp.Core;
  using Vallavan.PrismCmd;

  #nullable disable
  internal static class ReportOptionsComparer
  {
    private const int HashSeed = -1640531527;

    internal static int CompareWithComparer(GenerateReportOptions @this, GenerateReportOptions obj, Unit unitVar) => CompareOptions(@this, obj, unitVar);

    internal static int CompareOptions(GenerateReportOptions @this, GenerateReportOptions other, Unit unitVar)
    {
      // Ordinal comparison puts a null path before any non-null one.
      int result = string.CompareOrdinal(@this.workspace, other.workspace);
      if (result != 0)
        return result;

      result = string.CompareOrdinal(@this.outputFile, other.outputFile);
      if (result != 0)
        return result;

      result = string.CompareOrdinal(@this.logFile, other.logFile);
      if (result != 0)
        return result;

      result = ((int)@this.logEventLevel).CompareTo((int)other.logEventLevel);
      if (result != 0)
        return result;

      // Yields -1, 0 or 1, so a false flag sorts before true.
      return (@this.strict ? 1 : 0) - (other.strict ? 1 : 0);
    }

    internal static int GetOptionsHashCode(IEqualityComparer comp, GenerateReportOptions @this, Unit unitVar)
    {
      int hash = 0;
      hash = Mix(hash, @this.strict ? 1 : 0);
      hash = Mix(hash, (int)@this.logEventLevel);
      // A null path contributes 0 instead of calling GetHashCode.
      hash = Mix(hash, @this.logFile == null ? 0 : @this.logFile.GetHashCode());
      hash = Mix(hash, @this.outputFile == null ? 0 : @this.outputFile.GetHashCode());
      hash = Mix(hash, @this.workspace == null ? 0 : @this.workspace.GetHashCode());
      hash = Mix(hash, @this.reportKind.GetHashCode(comp));
      return hash;
    }

    /// <summary>
    /// For example, Mix(0, 1) gives HashSeed + 1, which is the hash after the strict step when
    /// strict is true.
    /// </summary>
    private static int Mix(int hash, int value) => HashSeed + (value + ((hash << 6) + (hash >> 2)));
  }
}
