/*
 * Supporting types for the command-line host: token-free async overloads on the remoting client,
 * two exceptions that carry workspace symbol and graph indexes, an immutable report-options record
 * with structural equality and ordering, a static banner, a closure that prints the active license
 * profile, and a Developer module. Each Developer command, argument and option property reads its
 * value from CommandRegistry and stores nothing of its own. The invoker classes at the end forward
 * their arguments unchanged and in the same order to Developer's report and close methods. Banner
 * is the only type here that fills static state, in its static constructor before first use.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using System.Threading.Tasks;
using System.IO;
using System.Reflection;
using System.Threading;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Graph;
using Vallavan.Remoting;
using Vallavan.License;
using Microsoft.FSharp.Collections;
using System.CommandLine;
using Microsoft.FSharp.Control;
using Spectre.Console;
using Tababular;
using IxdaRio.Reporting;
using Serilog;
using System.Diagnostics;
using Serilog.Events;
using Vallavan.Remoting.Interface.Services;
using Vallavan.Remoting.Interface.Models;
using Vallavan.Remoting.Services;
using IxdaRio;

namespace Vallavan.PrismCmd {
  [global::System.Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public partial class RemotingClient : global::Vallavan.Remoting.Interface.Services.IPrismForALClient
  {
    /// <summary>
    /// Convenience overload for callers that have no token; it forwards to the interface's
    /// token-taking member and returns that task as is.
    /// </summary>
    public global::System.Threading.Tasks.Task<int> GetVersionAsync() {
      RemotingClient _ = this;
      // The cast to IPrismForALClient makes the call bind to the interface member that takes a
      // token rather than to this overload. default(CancellationToken) equals
      // CancellationToken.None, so the returned task cannot be cancelled through this path.
      return ((global::Vallavan.Remoting.Interface.Services.IPrismForALClient)_).GetVersionAsync(default(global::System.Threading.CancellationToken));
    }
    
    /// <summary>
    /// Same forwarding pattern as GetVersionAsync: no token is accepted here, so the interface call
    /// gets CancellationToken.None and the caller has no way to cancel it.
    /// </summary>
    public global::System.Threading.Tasks.Task<string> GetClientTypeAsync() {
      RemotingClient _ = this;
      return ((global::Vallavan.Remoting.Interface.Services.IPrismForALClient)_).GetClientTypeAsync(default(global::System.Threading.CancellationToken));
    }
  }
}

namespace Vallavan.PrismCmd {
  /// <summary>
  /// Exception that carries both the symbol index and the code graph index of a workspace, so a
  /// handler that catches it can still inspect or report what was built.
  /// </summary>
  [global::System.Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public class StrictGraphTranslationException : global::System.Exception
  {
    /// <summary>
    /// Internal, so only code in this assembly can assign it; the Symbols property exposes it
    /// read-only and returns null if it was never set.
    /// </summary>
    internal global::Vallavan.Index.WorkspaceSymbolIndex symbols;
    
    /// <summary>
    /// Same access rule as symbols: assigned inside the assembly and read outside through
    /// GraphIndex; null unless assigned.
    /// </summary>
    internal global::Vallavan.Graph.WorkspaceCodeGraphIndex graphIndex;
    
    public global::Vallavan.Index.WorkspaceSymbolIndex Symbols {
      get { return this.symbols; }
    }
    
    public global::Vallavan.Graph.WorkspaceCodeGraphIndex GraphIndex {
      get { return this.graphIndex; }
    }
  }
}

namespace Vallavan.PrismCmd {
  /// <summary>
  /// Exception that carries only the workspace symbol index, for handlers that need the symbols
  /// that existed when it was thrown.
  /// </summary>
  [global::System.Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public class StrictSymbolIndexingException : global::System.Exception
  {
    /// <summary>
    /// Assigned only from inside this assembly; Symbols returns it unchanged, or null when it was
    /// never set.
    /// </summary>
    internal global::Vallavan.Index.WorkspaceSymbolIndex symbols;
    
    public global::Vallavan.Index.WorkspaceSymbolIndex Symbols {
      get { return this.symbols; }
    }
  }
}

namespace Vallavan.PrismCmd {
  /// <summary>
  /// Immutable options for one report run. All six fields are readonly and set only by the
  /// constructor, so an instance can be shared across threads and used as a dictionary key without
  /// its equality changing afterwards.
  /// </summary>
  [global::System.Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class GenerateReportOptions : global::System.IEquatable<GenerateReportOptions>, global::System.Collections.IStructuralEquatable, global::System.IComparable<GenerateReportOptions>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Field order matters: the Field indexes on the properties below (0 to 5) follow this order,
    /// and Equals compares the fields in this same order.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::IxdaRio.Reporting.ReportKind reportKind;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string workspace;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string outputFile;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string logFile;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Serilog.Events.LogEventLevel logEventLevel;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly bool strict;
    
    /// <summary>
    /// DynamicDependency tells the trimmer to keep every public and non-public field and property
    /// of this type, which the reflection-based "%+A" formatting in ToString reads.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.PrismCmd.GenerateReportOptions))]
    public GenerateReportOptions(global::IxdaRio.Reporting.ReportKind report, string workspacePath, string outputFileName, string logFileName, global::Serilog.Events.LogEventLevel logLevel, bool isStrict) {
      this.reportKind = report;
      this.workspace = workspacePath;
      this.outputFile = outputFileName;
      this.logFile = logFileName;
      this.logEventLevel = logLevel;
      this.strict = isStrict;
    }
    
    /// <summary>
    /// Field index 0 marks Report as the first record field; indexes 1 to 5 on the following
    /// properties give the order that F# reflection and structured printing use.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public global::IxdaRio.Reporting.ReportKind Report {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.reportKind; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public string WorkspacePath {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.workspace; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public string OutputFileName {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.outputFile; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public string LogFileName {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.logFile; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public global::Serilog.Events.LogEventLevel LogLevel {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.logEventLevel; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public bool IsStrict {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return this.strict; }
    }
    
    /// <summary>
    /// Formats the record with F#'s "%+A" structured printer, which walks the record fields by
    /// reflection, so the output lists each field name with its value.
    /// </summary>
    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.PrismCmd.GenerateReportOptions, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.PrismCmd.GenerateReportOptions, string>, global::Microsoft.FSharp.Core.Unit, string, string, GenerateReportOptions>("%+A")).Invoke(this);
    }
    
    /// <summary>
    /// Orders by reportKind first, using F#'s generic comparer, and only on a tie hands both
    /// records to ReportOptionsComparer.CompareWithComparer. A null argument sorts before a
    /// non-null instance, so a.CompareTo(null) returns 1.
    /// </summary>
    public int CompareTo(GenerateReportOptions obj) {
      if (object.ReferenceEquals(this, null)) {
        if (object.ReferenceEquals(obj, null)) {
          return 0;
        } else {
          return -1;
        }
      } else if (object.ReferenceEquals(obj, null)) {
        return 1;
      } else {
        // A nonzero result is returned at once in either direction; for example, a positive num
        // means this report kind sorts after the other one and the remaining fields are never
        // consulted.
        int num = this.reportKind.CompareTo((object)obj.reportKind, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
        if (0 < num) {
          return num;
        } else if (0 > num) {
          return num;
        } else {
          // Reached only when both report kinds compare equal; the rest of the ordering is decided
          // by ReportOptionsComparer.
          return global::CommandLine.ReportOptionsComparer.CompareWithComparer(this, obj, null);
        }
      }
    }
    
    /// <summary>
    /// The direct cast throws InvalidCastException for a non-null object of another type; a null
    /// object casts to null and the typed overload then returns 1.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo(((global::Vallavan.PrismCmd.GenerateReportOptions)obj));
    }
    
    /// <summary>
    /// IStructuralComparable form: the caller's comparer is applied to reportKind, and ties are
    /// settled by ReportOptionsComparer.CompareOptions. Like the untyped overload, it throws
    /// InvalidCastException when obj is of another type.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      global::Vallavan.PrismCmd.GenerateReportOptions _ = ((global::Vallavan.PrismCmd.GenerateReportOptions)obj);
      if (object.ReferenceEquals(this, null)) {
        if (object.ReferenceEquals(((global::Vallavan.PrismCmd.GenerateReportOptions)obj), null)) {
          return 0;
        } else {
          return -1;
        }
      } else if (object.ReferenceEquals(((global::Vallavan.PrismCmd.GenerateReportOptions)obj), null)) {
        return 1;
      } else {
        // On a tie here (num is 0) neither branch returns, so control falls through to the
        // ReportOptionsComparer call.
        int num = this.reportKind.CompareTo((object)_.reportKind, comp);
        if (0 < num) {
          return num;
        } else if (0 > num) {
          return num;
        } else {
          // Decides the order for records whose report kinds tie under comp.
          return global::CommandLine.ReportOptionsComparer.CompareOptions(this, _, null);
        }
      }
    }
    
    /// <summary>
    /// Hashing is delegated to ReportOptionsComparer.GetOptionsHashCode with the supplied equality
    /// comparer; the null check returns 0 before any delegation.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if ((object)this == null) {
        return 0;
      } else {
        return global::CommandLine.ReportOptionsComparer.GetOptionsHashCode(comp, this, null);
      }
    }
    
    /// <summary>
    /// Uses F#'s generic equality comparer, so the plain hash and the structural hash take the same
    /// path through GetHashCode(comp).
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// Structural equality: reportKind is compared with the supplied comparer, and the other five
    /// fields are compared directly in declaration order, stopping at the first mismatch.
    /// </summary>
    public bool Equals(GenerateReportOptions obj, global::System.Collections.IEqualityComparer comp) {
      if (object.ReferenceEquals(this, null)) {
        return object.ReferenceEquals(obj, null);
      } else if (object.ReferenceEquals(obj, null)) {
        return false;
      } else if (this.reportKind.Equals((object)obj.reportKind, comp)) {
        // String.Equals(string, string) is an ordinal, case-sensitive comparison that treats two
        // nulls as equal, so "C:\ws" and "c:\ws" count as different workspaces while two null log
        // files match.
        if (global::System.String.Equals(this.workspace, obj.workspace)) {
          if (global::System.String.Equals(this.outputFile, obj.outputFile)) {
            if (global::System.String.Equals(this.logFile, obj.logFile)) {
              if (this.logEventLevel == obj.logEventLevel) {
                return this.strict == obj.strict;
              } else {
                return false;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return false;
      }
    }
    
    /// <summary>
    /// Returns false for null or for any object that is not a GenerateReportOptions, because the
    /// as-cast yields null in both cases.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      GenerateReportOptions _ = (obj as global::Vallavan.PrismCmd.GenerateReportOptions);
      if (_ != null) {
        return this.Equals(_, comp);
      } else {
        return false;
      }
    }
    
    /// <summary>
    /// Typed equality with the same field order as the comparer form, except that reportKind uses
    /// its own Equals instead of a supplied comparer. Example: two records that differ only in
    /// strict (true against false) pass every check down to the last line and return false there.
    /// </summary>
    public bool Equals(GenerateReportOptions obj) {
      if (object.ReferenceEquals(this, null)) {
        return object.ReferenceEquals(obj, null);
      } else if (!object.ReferenceEquals(obj, null)) {
        if (this.reportKind.Equals(obj.reportKind)) {
          if (global::System.String.Equals(this.workspace, obj.workspace)) {
            if (global::System.String.Equals(this.outputFile, obj.outputFile)) {
              if (global::System.String.Equals(this.logFile, obj.logFile)) {
                if (this.logEventLevel == obj.logEventLevel) {
                  return this.strict == obj.strict;
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return false;
      }
    }
    
    /// <summary>
    /// Non-generic override; the as-cast sends null and foreign types to false, so Equals never
    /// throws for those inputs.
    /// </summary>
    public sealed override bool Equals(object obj) {
      GenerateReportOptions _ = (obj as global::Vallavan.PrismCmd.GenerateReportOptions);
      if (_ != null) {
        return this.Equals(_);
      } else {
        return false;
      }
    }
  }
}

[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class SelviTo {
  /// <summary>
  /// Returns Banner.Art, which Banner's static constructor fills before the first read.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
  public static string PrismAscii {
    get { return global::CommandLine.Banner.Art; }
  }
  
  /// <summary>
  /// F# closure of type unit -&gt; unit; it captures the license status when it is constructed and
  /// prints from it each time it is invoked.
  /// </summary>
  [global::System.Serializable]
  internal sealed class StatusPrinter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
  {
    /// <summary>
    /// Public and mutable, so reassigning it after construction changes what later Invoke calls
    /// print.
    /// </summary>
    public global::Vallavan.License.PrismLicenseStatus status;
    
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal StatusPrinter(global::Vallavan.License.PrismLicenseStatus status) {
      this.status = status;
    }
    
    /// <summary>
    /// Writes ActiveApplicationProfile.Name as a single line to Console.Out through F#'s
    /// interpolated printf. A null status or a null ActiveApplicationProfile throws
    /// NullReferenceException here, before anything is written.
    /// </summary>
    public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
      return global::Microsoft.FSharp.Core.PrintfModule.PrintFormatLineToTextWriter<global::Microsoft.FSharp.Core.Unit>(global::System.Console.Out, new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.Unit, global::System.IO.TextWriter, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit, string>("%s%P()", new object[]{this.status.ActiveApplicationProfile.Name}, null));
    }
  }
}

namespace CommandLine {
  /// <summary>
  /// Holds the banner text that SelviTo.PrismAscii exposes.
  /// </summary>
  internal static class Banner {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly string Art;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int Generation;
    
    /// <summary>
    /// The runtime runs this static constructor once, before the first access to any Banner member,
    /// so Art is assigned exactly once even if several threads read it first at the same time.
    /// </summary>
    static Banner() {
      // The literal passes through StringTypeExtensions.__n5e813e1ca4b3d04864abd0f7, and TrimEnd
      // then strips only trailing whitespace from that result; any leading line break or
      // indentation is kept.
      Art = global::Vallavan.Basis.StringTypeExtensions.__n5e813e1ca4b3d04864abd0f7("\r\n                            ..                        \r\n                           .,:,.                      \r\n                         ..:lol:.                     \r\n                        .,collllc\'.                   \r\n                       .;llc,\';clc,.                  \r\n                     .\':ll:.  .\':ll:.                 \r\n                    .,llc,.     .;ll:\'.               \r\n                   .:ll:\'.  ...  .\'clc,.              \r\n                 .\'cll;.  .\':l:..  .;cc;.             \r\n                .;clc,.  .;llllc,.  .,:c;\'.           \r\n              ..:ll:.. .\':lc:;:cc;.  ..;:;\'.          \r\n             .,clc;.  .;clc\'...,:c:\'.  .,;;,..        \r\n            .;clc\'. ..:lc;.    ..;::,.  ..,,,..       \r\n          ..:ll;.  .,ccc,.  ...  .\';;,..  .\',\'..      \r\n         .,clc,. ..;cc;.. .\';:,.. ..,,,..  ..\'\'..     \r\n        .;cl:\'. .\':c:,.  .,;;;;;\'.  .\',,\'.  ...\'...   \r\n      .\':lc;.  .;cc;.. ..,;;,\',,,\'.  ..\'\'...  ..\'\'..  \r\n     .,ccc,. ..;::,.  .\',;,.. ..\',\'..  ......  ...\'.. \r\n     .\'\'\'..  ..\'\'..   .....    ......   .....   ......\r\n    ").TrimEnd();
    }
  }
}

namespace Vallavan.PrismCmd {
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
  public static partial class Developer {
    /// <summary>
    /// Like every property in this module, this one returns whatever CommandRegistry currently
    /// holds for the named member and keeps no copy of its own, so any change must be made in
    /// CommandRegistry.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::System.CommandLine.Command Command {
      get { return global::CommandLine.CommandRegistry.ServerCommand; }
    }
    
    /// <summary>
    /// Returns CommandRegistry.WorkspaceCommand; the property name and the registry member name
    /// differ, so the registry member shown in the getter is the one that counts when tracing a
    /// command.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Command UAutomationReportCommand {
      get { return global::CommandLine.CommandRegistry.WorkspaceCommand; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Command FindObjectUsagesCommand {
      get { return global::CommandLine.CommandRegistry.CacheCommand; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Argument<string> WorkspaceArgument {
      get { return global::CommandLine.CommandRegistry.PathArgument; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Option<bool> InDepthOption {
      get { return global::CommandLine.CommandRegistry.VerboseOption; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Option<string> OutputFileOption {
      // Returns CommandRegistry.LogFileOption; as with the other properties, go by the registry
      // member named in the getter, not by this property's name.
      get { return global::CommandLine.CommandRegistry.LogFileOption; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Option<string> PrismExeOption {
      get { return global::CommandLine.CommandRegistry.ProfileOption; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Option<string> WpfFailFastOption {
      get { return global::CommandLine.CommandRegistry.OutputOption; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Command ImmediateInsightsCommand {
      get { return global::CommandLine.CommandRegistry.ListCommand; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Argument<string> ModuleIdArgument {
      get { return global::CommandLine.CommandRegistry.WorkspaceArgument; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Argument<string> ObjectTypeNameArgument {
      get { return global::CommandLine.CommandRegistry.ObjectTypeArgument; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Argument<string> ObjectNameArgument {
      get { return global::CommandLine.CommandRegistry.NameArgument; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Option<string> ReportFormatOption {
      get { return global::CommandLine.CommandRegistry.PrismExeOption; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Option<string> LogFileOption {
      // Returns CommandRegistry.ModuleIdOption, while the ModuleIdOption property further down
      // returns CommandRegistry.FormatOption; the getters, not the names, determine which option
      // object each property yields.
      get { return global::CommandLine.CommandRegistry.ModuleIdOption; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Option<string> LogLevelOption {
      get { return global::CommandLine.CommandRegistry.ConfigOption; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Command ClosePrismCommand {
      get { return global::CommandLine.CommandRegistry.ExportCommand; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Argument<string> PrismPathArgument {
      get { return global::CommandLine.CommandRegistry.SourceArgument; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Argument<string> OutputPathArgument {
      get { return global::CommandLine.CommandRegistry.TargetArgument; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Argument<string> TargetArgument {
      get { return global::CommandLine.CommandRegistry.ScriptArgument; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Option<string> ModuleIdOption {
      get { return global::CommandLine.CommandRegistry.FormatOption; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Option<string> ObjectTypeOption {
      get { return global::CommandLine.CommandRegistry.ThemeOption; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Option<string> ObjectNameOption {
      get { return global::CommandLine.CommandRegistry.CountOption; }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::System.CommandLine.Command VersionCommand {
      get { return global::CommandLine.CommandRegistry.RunCommand; }
    }
    
    /// <summary>
    /// Static entry point that connects a command handler to generateUAutomationReportAsync and
    /// adds no logic of its own.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal static class GenerateUAutomationReportInvoker {
      /// <summary>
      /// Arguments are forwarded by position, and three of them are plain strings, so reordering
      /// the target's parameters would silently swap workspace, outputFile and prismExe instead of
      /// causing a compile error.
      /// </summary>
      internal static global::System.Threading.Tasks.Task Invoke(string workspace, string outputFile, string prismExe, bool inDepth, string wpffailfast) {
        return global::Vallavan.PrismCmd.Developer.generateUAutomationReportAsync(workspace, outputFile, prismExe, inDepth, wpffailfast);
      }
    }
    
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal static class FindObjectUsagesReportInvoker {
      /// <summary>
      /// Passes six values to generateFindObjectUsagesReportAsync in the same order it receives
      /// them. Five are strings, so a change in parameter order on either side compiles cleanly but
      /// mixes up workspace, module, type, name, exe and output values.
      /// </summary>
      internal static global::System.Threading.Tasks.Task Invoke(string workspace, string moduleId, string objectTypeName, string objectName, string prismExe, string outputFile) {
        return global::Vallavan.PrismCmd.Developer.generateFindObjectUsagesReportAsync(workspace, moduleId, objectTypeName, objectName, prismExe, outputFile);
      }
    }
    
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal static class ImmediateInsightsReportInvoker {
      /// <summary>
      /// Same signature and same forwarding order as FindObjectUsagesReportInvoker, but it targets
      /// generateImmediateInsightsReportAsync; both must be kept in step with their targets.
      /// </summary>
      internal static global::System.Threading.Tasks.Task Invoke(string workspace, string moduleId, string objectTypeName, string objectName, string prismExe, string outputFile) {
        return global::Vallavan.PrismCmd.Developer.generateImmediateInsightsReportAsync(workspace, moduleId, objectTypeName, objectName, prismExe, outputFile);
      }
    }
    
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal static class ClosePrismInvoker {
      /// <summary>
      /// Takes no arguments and returns the task from closePrismAsync as is, so callers await the
      /// close operation directly.
      /// </summary>
      internal static global::System.Threading.Tasks.Task Invoke() {
        return global::Vallavan.PrismCmd.Developer.closePrismAsync();
      }
    }
  }
}
