/*
 * Writes details of symbol indexing exceptions to an ILogWriter as nested sections. Each class is
 * a unit-to-unit function that captures an exception or policy together with the writer, and
 * Invoke writes its lines when called. ModuleExceptionDetailsSection writes a "Details:" heading
 * and passes a ModuleExceptionDetailsWriter to ILogWriterExtensions.Indent; that writer in turn
 * passes a ResourcePolicyLogger to Indent when the module definition carries a resource exposure
 * policy. RedundantObjectDetailsWriter writes an object's file path, its start and stop positions,
 * and the redundant path.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Workspace;

namespace GraphTraversal
{
    internal static partial class IndexingExceptionLog
    {
        [Serializable]
        internal sealed class ResourcePolicyLogger : FSharpFunc<Unit, Unit>
        {
            public ILogWriter writer;

            public ResourceExposurePolicy policy;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ResourcePolicyLogger(ILogWriter writer, ResourceExposurePolicy policy)
            {
              this.writer = writer;
              this.policy = policy;
            }

            /// <summary>
            /// Writes one name-and-value line for each policy flag that is set, in a fixed order;
            /// an unset option is null and is left out, so a policy with no flags set writes
            /// nothing. Returns null, the Unit value.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
              FSharpOption<bool> match1 = policy.AllowDebugging;
              if (match1 != null)
              {
                writer.Eq("AllowDebugging", match1.Value);
                writer.Newline();
              }
              FSharpOption<bool> match2 = policy.AllowDownloadingSource;
              if (match2 != null)
              {
                writer.Eq("AllowDownloadingSource", match2.Value);
                writer.Newline();
              }
              FSharpOption<bool> match3 = policy.IncludeSourceInSymbolFile;
              if (match3 != null)
              {
                writer.Eq("IncludeSourceInSymbolFile", match3.Value);
                writer.Newline();
              }
              return null;
            }
        }

        [Serializable]
        internal sealed partial class ModuleExceptionDetailsWriter : FSharpFunc<Unit, Unit>
        {
            internal ModuleExceptionDetailsWriter(ModuleSymbolIndexingException @this, ILogWriter writer)
            {
                this.@this = @this; this.writer = writer;
            }

            public ModuleSymbolIndexingException @this;

            public ILogWriter writer;

            /// <summary>
            /// Id, Description and ShowMyCode are always written, with ShowMyCode shown as false
            /// when unset; Application appears only when non-null, and PropagateDependencies
            /// appears only as a bare word when set to true. Example: PropagateDependencies set to
            /// false, or unset, writes nothing for it.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
              writer.Eq("Id", this.@this.definition.Id);
              writer.Newline();
              writer.Eq("Description", this.@this.definition.Description);
              writer.Newline();
              if (this.@this.definition.Application != null)
              {
                writer.Eq("Application", this.@this.definition.Application);
                writer.Newline();
              }
              if (OptionModule.DefaultValue(false, this.@this.definition.PropagateDependencies))
              {
                writer.Text("PropagateDependencies");
                writer.Newline();
              }
              writer.Eq("ShowMyCode", OptionModule.DefaultValue(false, this.@this.definition.ShowMyCode));
              writer.Newline();
              // Without a policy the method returns here, so neither the ResourceExposurePolicy
              // heading nor its flag lines are written.
              FSharpOption<ResourceExposurePolicy> match5 = this.@this.definition.ResourceExposurePolicy;
              if (match5 == null)
                return null;
              ResourceExposurePolicy policy = match5.Value;
              writer.Text("ResourceExposurePolicy");
              writer.Newline();
              ILogWriterExtensions.Indent(writer, new ResourcePolicyLogger(writer, policy));
              return null;
            }
        }

        [Serializable]
        internal sealed class ModuleExceptionDetailsSection : FSharpFunc<Unit, Unit>
        {
            internal ModuleExceptionDetailsSection(ModuleSymbolIndexingException @this, ILogWriter writer)
            {
                this.@this = @this; this.writer = writer;
            }

            public ModuleSymbolIndexingException @this;

            public ILogWriter writer;

            /// <summary>
            /// Writes the heading first, so the detail lines produced through Indent come after it.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
              writer.Text("Details:");
              writer.Newline();
              ILogWriterExtensions.Indent(writer, new ModuleExceptionDetailsWriter(this.@this, writer));
              return null;
            }
        }

        [Serializable]
        internal sealed class RedundantObjectDetailsWriter : FSharpFunc<Unit, Unit>
        {
            internal RedundantObjectDetailsWriter(RedundantObjectSymbolIndexingException @this, ILogWriter writer)
            {
                this.@this = @this; this.writer = writer;
            }

            public RedundantObjectSymbolIndexingException @this;

            public ILogWriter writer;

            /// <summary>
            /// Writes the object's file name as Path1, then a line made of "Position=", the start
            /// variable, "..." and the stop variable, then the redundant path's name as Path2.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
              writer.Eq("Path1", this.@this.alObjectInfo.Filestamp.Path.Name);
              writer.Newline();
              writer.Text("Position=");
              writer.Var("start", this.@this.alObjectInfo.StartPosition);
              writer.Text("...");
              writer.Var("stop", this.@this.alObjectInfo.StopPosition);
              writer.Newline();
              writer.Eq("Path2", this.@this.redundantPath.Name);
              return null;
            }
        }
    }
}
