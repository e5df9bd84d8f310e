using System;
using Microsoft.FSharp.Core;

namespace DeveloperReportAdapters;

/// <summary>
/// Small function objects used to adjust report output specs.
/// </summary>
internal static class ReportSpecHelpers
{
  /// <summary>
  /// Maps a spec to a copy whose third field comes from the captured report kind.
  /// </summary>
  [Serializable]
  internal sealed class RequiresGraphMapper : FSharpFunc<IxdaRio.Reporting.ReportOutputSpec, IxdaRio.Reporting.ReportOutputSpec>
  {
    /// <summary>
    /// Set before the mapper is used; its RequiresGraph value goes into every spec it returns.
    /// </summary>
    public IxdaRio.Reporting.ReportKind reportKind;

    public override IxdaRio.Reporting.ReportOutputSpec Invoke(IxdaRio.Reporting.ReportOutputSpec o)
    {
      // Keeps kind and requiresDeveloperFeature as they are; only the third field is replaced, and the input spec is not
      // changed.
      return new IxdaRio.Reporting.ReportOutputSpec(o.kind, o.requiresDeveloperFeature, this.reportKind.RequiresGraph);
    }
  }
}
