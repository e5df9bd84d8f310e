/*
 * Builds a cancellable asynchronous start of a graph server process, described by an immutable
 * nine-field Options record with structural equality and hashing. StartAsync returns a delayed
 * computation. Each time it runs, it opens a telemetry Activity and tags it from the options. It
 * then logs a debug line, reads the running computation's cancellation token and hands that token
 * together with the options to OptionsTokenBinder. CommandStartFunc starts a prepared command
 * through CliWrapEx.StartCommandProgress, with its own linked cancellation source and a startup
 * detector that waits for the acknowledgement marker. The other small FSharpFunc subclasses carry
 * the async binding steps that chain these pieces together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using CliWrap;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog.Events;
using Vallavan.Basis;
using static Vallavan.Basis.CliWrapEx;
using Serilog;

namespace Vallavan.Graph.Server
{
  [CompilationMapping(SourceConstructFlags.Module)]
  [RequireQualifiedAccess]
  public static partial class GraphServerStarter
  {
    /// <summary>
    /// Used as the descriptor argument to StartCommandProgress and as the {Descriptor:l} value in
    /// the debug log line, so log output from both places carries the same label.
    /// </summary>
    [Literal]
    internal const string Descriptor = "GraphServerStarter";

    /// <summary>
    /// Marker text the startup detector in CommandStartFunc looks for in the process output; the
    /// detector is built with InvariantCultureIgnoreCase, so letter case in the output does not
    /// matter.
    /// </summary>
    [Literal]
    internal const string GraphServerStartupAck = "GRAPHSERVER_STARTUP_ACK";

    /// <summary>
    /// Wrapping in Delay means calling StartAsync does no work: no activity, log line or process
    /// exists until the returned computation is run, and each run repeats the whole sequence with a
    /// fresh Activity.
    /// </summary>
    public static FSharpAsync<ProcessToken> StartAsync(Options options)
    {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ProcessToken>(new TelemetryScopedStart(options));
    }

    /// <summary>
    /// All nine fields take part in equality and hashing, including logger, progress and the
    /// disposables list, so two Options with identical paths and port still differ when those
    /// objects compare unequal through their own Equals.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [System.Serializable]
    public sealed class Options : System.IEquatable<Options>, System.Collections.IStructuralEquatable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string graphServerPath;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string appDataPath;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string javaExe;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<JavaRuntimeSettings> javaRuntimeSettings;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string datasetName;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal PortNumber port;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ILogger logger;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal IProgress<ProcessDataLine> progress;

      /// <summary>
      /// CommandStartFunc prepends its linked cancellation source to this list when passing it on;
      /// FSharpList is immutable, so the list stored here is not changed by that.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<System.IDisposable> autoDisposables;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string GraphServerPath
      {
        [DebuggerNonUserCode]
        get
        {
          return this.graphServerPath;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string AppDataPath
      {
        [DebuggerNonUserCode]
        get
        {
          return this.appDataPath;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public string JavaExe
      {
        [DebuggerNonUserCode]
        get
        {
          return this.javaExe;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpOption<JavaRuntimeSettings> JavaRuntimeSettings
      {
        [DebuggerNonUserCode]
        get
        {
          return this.javaRuntimeSettings;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public string DatasetName
      {
        [DebuggerNonUserCode]
        get
        {
          return this.datasetName;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public PortNumber Port
      {
        [DebuggerNonUserCode]
        get
        {
          return this.port;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public ILogger Logger
      {
        [DebuggerNonUserCode]
        get
        {
          return this.logger;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public IProgress<ProcessDataLine> Progress
      {
        [DebuggerNonUserCode]
        get
        {
          return this.progress;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public FSharpList<System.IDisposable> AutoDisposables
      {
        [DebuggerNonUserCode]
        get
        {
          return this.autoDisposables;
        }
      }

      /// <summary>
      /// Stores each argument as given with no validation; the hashing and equality code accept
      /// null strings (hash 0, string.Equals treats two nulls as equal).
      /// </summary>
      [DynamicDependencyAttribute(
          DynamicallyAccessedMemberTypes.PublicFields
          | DynamicallyAccessedMemberTypes.NonPublicFields
          | DynamicallyAccessedMemberTypes.PublicProperties
          | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Options)
      )]
      public Options(string graphServerPath, string appDataPath, string javaExe, FSharpOption<JavaRuntimeSettings> javaRuntimeSettings, string datasetName, PortNumber port, ILogger logger, IProgress<ProcessDataLine> progress, FSharpList<System.IDisposable> autoDisposables)
      {
        this.graphServerPath = graphServerPath;
        this.appDataPath = appDataPath;
        this.javaExe = javaExe;
        this.javaRuntimeSettings = javaRuntimeSettings;
        this.datasetName = datasetName;
        this.port = port;
        this.logger = logger;
        this.progress = progress;
        this.autoDisposables = autoDisposables;
      }

      public override string ToString()
      {
        // The %+A format prints the record in structured form, including field names.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Options, string>>(new PrintfFormat<FSharpFunc<Options, string>, Unit, string, string, Options>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Delegates to ComputeHashCode with the caller's comparer, which reaches only the fields
      /// hashed through a comparer (list, progress, logger, port, java settings); strings always
      /// use their own GetHashCode.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          return GraphServerStarter.ComputeHashCode(comp, this, (Unit)null);
        }
        return 0;
      }

      public override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// graphServerPath is compared here before anything else, and EqualsWithComparer checks the
      /// remaining eight fields; a null obj yields false.
      /// </summary>
      public bool Equals(Options obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (string.Equals(this.graphServerPath, obj.graphServerPath))
            {
              return GraphServerStarter.EqualsWithComparer(this, obj, comp, (Unit)null);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }

      /// <summary>
      /// Any object that is not an Options, including null, compares unequal instead of throwing.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (obj is Options obj2)
        {
          return this.Equals(obj2, comp);
        }
        return false;
      }

      /// <summary>
      /// Unlike the comparer overload, this one compares all nine fields in EqualsOptions using the
      /// generic ER-mode equality with no caller-supplied comparer.
      /// </summary>
      public bool Equals(Options obj)
      {
        if (this != null)
        {
          return GraphServerStarter.EqualsOptions(this, obj, (Unit)null);
        }
        return !(obj != null);
      }

      public override bool Equals(object obj)
      {
        if (obj is Options obj2)
        {
          return this.Equals(obj2);
        }
        return false;
      }
    }

    /// <summary>
    /// Closure over the options, a cancellation token and a prepared CliWrap command; each Invoke
    /// creates its own linked source and detector, so repeated invocations share neither.
    /// </summary>
    [Serializable]
    internal sealed class CommandStartFunc : FSharpFunc<Unit, FSharpAsync<ProcessToken>>
    {
      public GraphServerStarter.Options options;

      public CancellationToken cancellationToken;

      public Command cmd;
      [DebuggerNonUserCode]
      internal CommandStartFunc(GraphServerStarter.Options options, CancellationToken cancellationToken, Command cmd)
      {
        this.options = options;
        this.cancellationToken = cancellationToken;
        this.cmd = cmd;
      }

      public override FSharpAsync<ProcessToken> Invoke(Unit unitVar)
      {
        // The linked source is cancelled whenever the captured token is, but it can also be
        // cancelled on its own without touching the captured token.
        var __linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        // Both options of the detector are set: the acknowledgement marker and the
        // case-insensitive invariant comparison used to match it.
        var __detector = new ProcessStartupDetector(FSharpOption<string>.Some(GraphServerStarter.GraphServerStartupAck), FSharpOption<StringComparison>.Some(StringComparison.InvariantCultureIgnoreCase));

        // Progress lines go to options.progress and log output goes to options.logger at
        // Information level under Descriptor; the linked source is prepended to the options'
        // disposables so it travels in the same list as them.
        return CliWrapEx.StartCommandProgress(new StartCommandProgressOptions(
          cmd,
          options.progress,
          FSharpOption<ProcessStartupDetector>.Some(__detector),
          __linkedCts,
          LogEventLevel.Information,
          options.logger,
          GraphServerStarter.Descriptor,
          FSharpList<System.IDisposable>.Cons(__linkedCts, options.autoDisposables)
        ));


      }
    }

    /// <summary>
    /// Returns the same stored computation on every call, which lets an already built async serve
    /// as the continuation of a Bind that ignores its unit input.
    /// </summary>
    [Serializable]
    internal sealed class ConstantAsyncFunc : FSharpFunc<Unit, FSharpAsync<ProcessToken>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<ProcessToken> computation2;
      [DebuggerNonUserCode]
      internal ConstantAsyncFunc(FSharpAsync<ProcessToken> computation2)
      {
        this.computation2 = computation2;
      }

      public override FSharpAsync<ProcessToken> Invoke(Unit unitVar0)
      {
        return this.computation2;
      }
    }

    /// <summary>
    /// Runs computation1 and, once it yields unit, continues with part2; paired with
    /// ConstantAsyncFunc this sequences two computations one after the other.
    /// </summary>
    [Serializable]
    internal sealed class BindAsyncFunc : FSharpFunc<AsyncActivation<ProcessToken>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<ProcessToken>> part2;
      [DebuggerNonUserCode]
      internal BindAsyncFunc(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<ProcessToken>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<ProcessToken> ctxt)
      {
        // Bind threads the continuation context through, so a failure or cancellation in
        // computation1 stops part2 from running.
        return AsyncPrimitives.Bind<ProcessToken, Unit>(ctxt, this.computation1, this.part2);
      }
    }

    [Serializable]
    internal sealed partial class OptionsTokenBinder : FSharpFunc<CancellationToken, FSharpAsync<ProcessToken>>
    {
      /// <summary>
      /// Holds the options for the step that receives the current cancellation token from
      /// TokenBindAsyncFunc.
      /// </summary>
      public GraphServerStarter.Options options;
      [DebuggerNonUserCode]
      internal OptionsTokenBinder(GraphServerStarter.Options options)
      {
        this.options = options;
      }
    }

    /// <summary>
    /// Runs a computation that produces a cancellation token, then feeds that token to the binder
    /// to produce the final ProcessToken computation.
    /// </summary>
    [Serializable]
    internal sealed class TokenBindAsyncFunc : FSharpFunc<AsyncActivation<ProcessToken>, AsyncReturn>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<CancellationToken> computation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<CancellationToken, FSharpAsync<ProcessToken>> binder;
      [DebuggerNonUserCode]
      internal TokenBindAsyncFunc(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<ProcessToken>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<ProcessToken> ctxt)
      {
        return AsyncPrimitives.Bind<ProcessToken, CancellationToken>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Body that runs inside the Activity scope; it receives the Activity opened by
    /// TelemetryScopedStart.
    /// </summary>
    [Serializable]
    internal sealed class ActivityScopeFunc : FSharpFunc<System.Diagnostics.Activity, FSharpAsync<ProcessToken>>
    {
      public GraphServerStarter.Options options;
      [DebuggerNonUserCode]
      internal ActivityScopeFunc(GraphServerStarter.Options options)
      {
        this.options = options;
      }

      public override FSharpAsync<ProcessToken> Invoke(System.Diagnostics.Activity activity)
      {
        // Tags are added before the log line and before any process work, so they sit on the
        // activity for the whole start.
        GraphServerStarter.addOptionTags(activity, options);
        options.logger.Debug("{Descriptor:l} starting server", GraphServerStarter.Descriptor);

        // FSharpAsync.CancellationToken yields the token of whatever run is executing this
        // computation, so cancelling that run is what reaches OptionsTokenBinder.
        var __computation1 = FSharpAsync.CancellationToken;

        FSharpFunc<CancellationToken, FSharpAsync<ProcessToken>> part2 = new OptionsTokenBinder(this.options);

        // MakeAsync only wraps the bind; the token is read when the resulting computation is
        // executed, not here.
        return AsyncPrimitives.MakeAsync(new TokenBindAsyncFunc(__computation1, part2));

      }
    }

    /// <summary>
    /// Delayed body of StartAsync; the Activity is created inside Invoke, so each run of the
    /// computation gets its own.
    /// </summary>
    [Serializable]
    internal sealed class TelemetryScopedStart : FSharpFunc<Unit, FSharpAsync<ProcessToken>>
    {
      public GraphServerStarter.Options options;
      [DebuggerNonUserCode]
      internal TelemetryScopedStart(GraphServerStarter.Options options)
      {
        this.options = options;
      }

      public override FSharpAsync<ProcessToken> Invoke(Unit unitVar)
      {
        // Using disposes the Activity when the inner computation completes, fails or is cancelled,
        // which ends the span named GraphServerStarter.Start.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(PrismTelemetry.activitySource.StartActivity("GraphServerStarter.Start", ActivityKind.Internal), new ActivityScopeFunc(this.options));
      }
    }

    /// <summary>
    /// Folds the fields in reverse declaration order, starting from autoDisposables; each step sets
    /// num = C + (h + (num &lt;&lt; 6) + (num &gt;&gt; 2)) with the same constant C. With num = 0
    /// the first step yields C + h(autoDisposables), since both shifts of 0 are 0.
    /// </summary>
    internal static int ComputeHashCode(IEqualityComparer comp, Options @this, Unit unitVar)
    {
      int num = 0;
      num = -1640531527 + (@this.autoDisposables.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IProgress<ProcessDataLine>>(comp, @this.progress) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ILogger>(comp, @this.logger) + ((num << 6) + (num >> 2)));
      int num2 = -1640531527;
      PortNumber portNumber = @this.port;
      num = num2 + (portNumber.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      int num3 = -1640531527;
      string text = @this.datasetName;
      int num4;
      // A null string contributes 0 to the combined hash, matching string.Equals treating two
      // nulls as equal.
      if (text == null)
      {
        num4 = 0;
      }
      else
      {
        num4 = ((object)text).GetHashCode();
      }
      num = num3 + (num4 + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<JavaRuntimeSettings>>(comp, @this.javaRuntimeSettings) + ((num << 6) + (num >> 2)));
      int num5 = -1640531527;
      text = @this.javaExe;
      int num6;
      if (text == null)
      {
        num6 = 0;
      }
      else
      {
        num6 = ((object)text).GetHashCode();
      }
      num = num5 + (num6 + ((num << 6) + (num >> 2)));
      int num7 = -1640531527;
      text = @this.appDataPath;
      int num8;
      if (text == null)
      {
        num8 = 0;
      }
      else
      {
        num8 = ((object)text).GetHashCode();
      }
      num = num7 + (num8 + ((num << 6) + (num >> 2)));
      int num9 = -1640531527;
      text = @this.graphServerPath;
      int num10;
      if (text == null)
      {
        num10 = 0;
      }
      else
      {
        num10 = ((object)text).GetHashCode();
      }
      num = num9 + (num10 + ((num << 6) + (num >> 2)));
      return num;
    }

    /// <summary>
    /// Compares the eight fields after graphServerPath in declaration order and stops at the first
    /// mismatch; e.g. two Options differing only in port pass the paths, java settings and dataset
    /// checks and return false at the port step.
    /// </summary>
    internal static bool EqualsWithComparer(Options @this, Options obj, IEqualityComparer comp, Unit unitVar)
    {
      if (string.Equals(@this.appDataPath, obj.appDataPath))
      {
        if (string.Equals(@this.javaExe, obj.javaExe))
        {
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<JavaRuntimeSettings>>(comp, @this.javaRuntimeSettings, obj.javaRuntimeSettings))
          {
            if (string.Equals(@this.datasetName, obj.datasetName))
            {
              PortNumber portNumber = @this.port;
              PortNumber portNumber2 = obj.port;
              // Ports are equal when their wrapped item values are equal, not by PortNumber's own
              // Equals.
              if (portNumber.item == portNumber2.item)
              {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ILogger>(comp, @this.logger, obj.logger))
                {
                  if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IProgress<ProcessDataLine>>(comp, @this.progress, obj.progress))
                  {
                    FSharpList<IDisposable> left = @this.autoDisposables;
                    FSharpList<IDisposable> right = obj.autoDisposables;
                    // List equality with the comparer checks length and each element in order, so
                    // the same disposables in another order compare unequal.
                    return left.Equals((object)right, comp);
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return false;
    }

    /// <summary>
    /// A null obj returns false; otherwise all nine fields are checked in declaration order with
    /// the first mismatch ending the comparison.
    /// </summary>
    internal static bool EqualsOptions(Options @this, Options obj, Unit unitVar)
    {
      if (obj != null)
      {
        if (string.Equals(@this.graphServerPath, obj.graphServerPath))
        {
          if (string.Equals(@this.appDataPath, obj.appDataPath))
          {
            if (string.Equals(@this.javaExe, obj.javaExe))
            {
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<JavaRuntimeSettings>>(@this.javaRuntimeSettings, obj.javaRuntimeSettings))
              {
                if (string.Equals(@this.datasetName, obj.datasetName))
                {
                  PortNumber portNumber = @this.port;
                  PortNumber portNumber2 = obj.port;
                  if (portNumber.item == portNumber2.item)
                  {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ILogger>(@this.logger, obj.logger))
                    {
                      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IProgress<ProcessDataLine>>(@this.progress, obj.progress))
                      {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<IDisposable>>(@this.autoDisposables, obj.autoDisposables);
                      }
                      return false;
                    }
                    return false;
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return false;
    }
  }
}
