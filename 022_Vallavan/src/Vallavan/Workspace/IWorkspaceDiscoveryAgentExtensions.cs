/*
 * Writes a verbose, nested log report of a workspace discovery agent: its descriptor, each
 * discovery, then its modules split into unresolved and resolved groups. The whole report is built
 * inside one callback handed to the logger's CreateLogFunc at Verbose level, and nesting comes
 * from Block calls wrapping the inner writes. LogDiscoveryResults is a plain static wrapper over
 * WriteAgentLog.
 */
using System.Linq;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;
using Vallavan.Basis;

namespace Vallavan.Workspace;

public static class IWorkspaceDiscoveryAgentExtensions
{
    /// <summary>The same verbose log as WriteAgentLog.</summary>
    public static void LogDiscoveryResults(IWorkspaceDiscoveryAgent @this, ILogger logger) => WriteAgentLog(@this, logger);

    public static void WriteAgentLog(this IWorkspaceDiscoveryAgent @this, ILogger logger)
    {
        logger.CreateLogFunc(LogEventLevel.Verbose, FuncConvert.FromAction<ILogCommitter>((writer) =>
        {
            writer.Line(new LogInstr[] { LogVar.Of("agent:l", @this.Descriptor) });

            // Everything after the agent line is nested one level under it; the "Discoveries"
            // heading is written even when there are no discoveries.
            writer.Block(FuncConvert.FromAction(() =>
            {
                writer.Line("Discoveries");
                writer.Block(FuncConvert.FromAction(() =>
                {
                    foreach (var discovery in @this.Discoveries)
                    {
                        writer.Var("discovery", discovery.Descriptor);
                        writer.Newline();
                    }
                }));

                // Modules is filtered twice. Because resolution is an option, every entry lands in
                // exactly one of the two lists, and ToList fixes each list before the Count checks
                // and closures use it.
                var unresolved = @this.Modules
                    .Where(m => m.Value.resolution.IsNone)
                    .ToList();

                var resolved = @this.Modules
                    .Where(m => m.Value.resolution.IsSome)
                    .ToList();

                // Module headings are written only for non-empty groups.
                if (unresolved.Count > 0)
                {
                    writer.Line("Unresolved modules");
                    writer.Block(FuncConvert.FromAction(() =>
                    {
                        foreach (var m in unresolved)
                        {
                            // Any key that is not a ModuleId case is written as the literal
                            // "application".
                            if (m.Key is ModuleRef.ModuleId moduleId)
                            {
                                writer.Var("module", moduleId.item);
                            }
                            else
                            {
                                writer.Var("application:l", "application");
                            }

                            writer.Newline();


                            // Each module's version constraints are nested under its own line.
                            writer.Block(FuncConvert.FromAction(() =>
                            {
                                m.Value.versionConstraints.Write(writer);
                            }));
                        }
                    }));

                }

                if (resolved.Count > 0)
                {
                    writer.Line("Resolved modules");
                    writer.Block(FuncConvert.FromAction(() =>
                    {
                        foreach (var m in resolved)
                        {
                            // Value is safe here because this list holds only entries whose
                            // resolution IsSome.
                            var resolvedModule = m.Value.resolution.Value;
                            var constraints = m.Value.versionConstraints;
                            var mref = resolvedModule.module;
                            // Produces a line shaped like publisher / name / version (id).
                            writer.Var("modulePublisher:l", mref.modulePublisher);
                            writer.Text(" / ");
                            writer.Var("moduleName:l", mref.moduleName);
                            writer.Text(" / ");
                            writer.Var("moduleVersion:l", mref.moduleVersion);
                            writer.Text(" (");
                            writer.Var("moduleId", mref.moduleId);
                            writer.Text(")");

                            writer.Newline();

                            writer.Block(FuncConvert.FromAction(() =>
                            {
                                constraints.Write(writer);
                                // After the constraints, only the resolved path's Name is logged,
                                // not the full path.
                                writer.Line(new LogInstr[] { LogVar.Eq("path", resolvedModule.path.Name) });
                            }));
                        }
                    }));
                }
            }));
        }));
    }
}
