/*
 * ReportInvoker keeps one report kind and turns five parsed values into a GenerateReportOptions
 * before starting GenerateReportAsync, and ReportSwitch supplies a constant.
 */
#pragma warning disable

namespace Vallavan.PrismCmd
{
  using System;
  using Microsoft.FSharp.Core;

  #nullable disable
  #pragma warning disable
  public static partial class Report
  {
    [Serializable, CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ReportInvoker
    {
      public IxdaRio.Reporting.ReportKind report;

      public ReportInvoker(IxdaRio.Reporting.ReportKind report) => this.report = report;

      /// <summary>
      /// The stored kind goes first, then the five arguments in the order received.
      /// </summary>
      internal System.Threading.Tasks.Task Invoke(string delegateArg0, string delegateArg1, string delegateArg2, Serilog.Events.LogEventLevel delegateArg3, bool delegateArg4) => GenerateReportAsync(new GenerateReportOptions(report, delegateArg0, delegateArg1, delegateArg2, delegateArg3, delegateArg4));
    }

    [Serializable, CompilationMapping(SourceConstructFlags.Closure)]
    internal static class ReportSwitch
    {
      /// <summary>
      /// Always returns false.
      /// </summary>
      internal static bool Invoke() => false;
    }
  }
}
