/*
 * Wraps a ReportKind in an F# function object that rewrites a ReportOutputSpec's graph
 * requirement.
 */
using Microsoft.FSharp.Core;

using IxdaRio.Reporting;

using System;

namespace SingleInstance;
internal static class ReportSpecHelpers
    {
        [Serializable]
        internal sealed class ReportOutputSpecMapper : FSharpFunc<ReportOutputSpec, ReportOutputSpec>
        {
           public ReportKind @this;

           internal ReportOutputSpecMapper(ReportKind @this)
           {
               this.@this = @this;
           }

           /// <summary>
           /// Builds a new spec that keeps the kind and developer-feature flag but takes
           /// RequiresGraph from the captured kind.
           /// </summary>
           public override ReportOutputSpec Invoke(ReportOutputSpec o) {
               return new ReportOutputSpec(o.kind, o.requiresDeveloperFeature, this.@this.RequiresGraph);
           }
        }
    }
