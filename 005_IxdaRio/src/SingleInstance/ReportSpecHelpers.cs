using Microsoft.FSharp.Core;

using IxdaRio.Reporting;

using System;

namespace SingleInstance;
internal static class ReportSpecHelpers
    {
        [Serializable]
        internal sealed class ReportOutputSpecMapper : FSharpFunc<ReportOutputSpec, ReportOutputSpec>
        {
           /// <summary>
           /// Must be assigned before Invoke; a null value throws on access.
           /// </summary>
           public ReportKind @this;

           public override ReportOutputSpec Invoke(ReportOutputSpec o) {
               return new ReportOutputSpec(o.kind, o.requiresDeveloperFeature, this.@this.RequiresGraph);
           }
        }
    }
