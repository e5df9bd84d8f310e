/*
 * Presents one module's status for data binding. Each read-only property derives display text,
 * sort keys, flags or progress values from the data field, which holds either the Unresolved case
 * or an Agent case whose agent's Completion, Cache and Module.Resolution are inspected. Every
 * public member first checks initCount, so a read before construction finishes throws instead of
 * returning unset fields. Publisher, Name, Version, their brushes and CheckProgressUpdate run
 * their work through safe, which logs any exception with the member name and rethrows it.
 * Extraction and symbol-partitioning progress are optional and fall back to an empty ProgressIndex
 * when absent.
 */
using Vallavan.ALParser.Common;
using FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.Workspace;
using System;
using System.Runtime.ExceptionServices;
using System.Windows.Media;
using static Microsoft.FSharp.Collections.ListModule;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
using static Microsoft.FSharp.Core.Operators;
using static Microsoft.FSharp.Core.PrintfModule;
using static FSharp.Control.AsyncSeqExtensions;
using Serilog;

namespace IxdaRio
{
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
  public partial class ModuleStatusViewModel : ViewModel.ViewModel
  {
    /// <summary>
    /// Used by safe to log member failures and by IsCacheTextVisible to check whether Debug events
    /// are enabled.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ILogger logger;

    /// <summary>
    /// Either ModuleDataModel.Unresolved or the Agent case; properties such as Group, HasProgress,
    /// AgentError and CacheText branch on which case this holds.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ModuleDataModel data;

    /// <summary>
    /// Returned as is by Progress; HasWorkingProgress reads its HasCompleted only when data is not
    /// Unresolved.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ProgressIndex progress;

    /// <summary>
    /// ValueNone means no extraction is being tracked; the Has... properties test the tag, and
    /// ExtractionProgress substitutes an empty index.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FSharpValueOption<ProgressIndex> extractionProgress;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FSharpValueOption<ProgressIndex> symbolPartitioningProgress;

    /// <summary>
    /// A value below 1 means construction has not finished; each public member checks it and
    /// FailInit then throws.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int initCount;

    /// <summary>
    /// Splits rows into two groups: Unresolved data yields "UNRESOLVED" and the Agent case yields
    /// "RESOLVED".
    /// </summary>
    public string Group
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
{
            if (data is ModuleDataModel.Unresolved)
            {
                return "UNRESOLVED";
              } else   {
                return "RESOLVED";
    }
}
      }
    }

    /// <summary>
    /// Sort key: a resolved module gives its own ResolutionOrder as int, an agent whose module has
    /// no resolution yet gives 1000, and an unresolved entry gives 1001, so in ascending order
    /// unresolved entries follow those still awaiting resolution.
    /// </summary>
    public int ResolutionOrder
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        ModuleDataModel me = this.data;

        if (me is ModuleDataModel.Unresolved)
        {
          return 1001;
        }
        else
        {
          // Any value that is not Unresolved is taken to be the Agent case here and in the other
          // properties that unwrap the agent.
          var me1 = (ModuleDataModel.Agent)me;
          var agent2 = me1._agent;
          var r = agent2.Module.Resolution;
          if (r.IsNone)
          {
            return 1000;
          }
          else
          {
            var mdl = r.Item;

            return
              (int)mdl.ResolutionOrder;
          }
        }
      }
    }

    /// <summary>
    /// Primary sort key, identical to ResolutionOrder.
    /// </summary>
    public int Sort1
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        return this.ResolutionOrder;
      }
    }

    /// <summary>
    /// Secondary sort key: unresolved entries are ordered by their Version text, agent entries by
    /// Name; both are read through safe, so a failure is logged and rethrown.
    /// </summary>
    public string Sort2
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        ModuleDataModel me = this.data;ModuleStatusViewModel me1 = this;

          if (me is ModuleDataModel.Unresolved)
        {        
            return me1.Version;
        }
        else
        {          
            return me1.Name;
        }
      }
    }

    /// <summary>
    /// This and the next five properties follow one pattern: a small value object computes the
    /// result and safe invokes it, logging a failure under the property's name before rethrowing it
    /// to the binding.
    /// </summary>
    public string Publisher
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        return this.safe<string>("Publisher", new PublisherValue(this));
      }
    }

    public SolidColorBrush PublisherForeground
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        return this.safe<global::System.Windows.Media.SolidColorBrush>("PublisherForeground", new PublisherForegroundValue(this));
      }
    }

    public string Name
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        return this.safe<string>("Name", new NameValue(this));
      }
    }

    public SolidColorBrush NameForeground
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        return this.safe<global::System.Windows.Media.SolidColorBrush>("NameForeground", new NameForegroundValue(this));
      }
    }

    public string Version
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        return this.safe<string>("Version", new VersionValue(this));
      }
    }

    public SolidColorBrush VersionForeground
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        return this.safe<global::System.Windows.Media.SolidColorBrush>("VersionForeground", new VersionForegroundValue(this));
      }
    }

    public ProgressIndex Progress
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        return this.progress;
      }
    }

    /// <summary>
    /// True for any Agent entry; the progress field itself is not consulted.
    /// </summary>
    public bool HasProgress
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        ModuleDataModel me = this.data;

        if (me is ModuleDataModel.Unresolved)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }

    public bool HasWorkingProgress
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        // The case is checked first, so an unresolved entry reports no working progress whatever
        // the progress field holds.
        if (this.HasProgress)
        {
          return !this.progress.HasCompleted;
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// A canceled completion counts as an error just like a faulted one; an agent that is still
    /// running or finished successfully gives false.
    /// </summary>
    public bool HasAgentError
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        ModuleDataModel me = this.data;

        if (me is ModuleDataModel.Unresolved)
        {
          return false;
        }
        else
        {
          var me1 = (ModuleDataModel.Agent)me;
          var agent2 =
            me1._agent;
          if (agent2.Completion.IsFaulted)
          {
            return true;
          }
          else
          {
            return
              agent2.Completion.IsCanceled;
          }
        }
      }
    }

    /// <summary>
    /// Unresolved entries give null, a faulted agent the message of its completion's exception, a
    /// canceled one a fixed text, and any other agent an empty string.
    /// </summary>
    public string AgentError
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        ModuleDataModel me = this.data;

        if (me is ModuleDataModel.Unresolved)
        {
          return null;
        }
        else
        {
          var me1 = (ModuleDataModel.Agent)me;
          var agent2 =
            me1._agent;
          if (agent2.Completion.IsFaulted)
          {
            return
              agent2.Completion.Exception.Message;
          }
          else
          {
            if (agent2.Completion.IsCanceled)
            {
              return "Operation canceled";
            }
            else
            {
              return "";
            }
          }
        }
      }
    }

    /// <summary>
    /// True exactly when data is Unresolved, matching the non-null case of ErrorText.
    /// </summary>
    public bool HasErrorText
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        ModuleDataModel me = this.data;

        if (me is ModuleDataModel.Unresolved)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    public string ErrorText
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        ModuleDataModel me = this.data;

        if (me is ModuleDataModel.Unresolved)
        {
          return "Unresolved";
        }
        else
        {
          return null;
        }
      }
    }

    public ProgressIndex ExtractionProgress
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        // When no extraction is tracked, a ProgressIndex built from 0 and ValueNone is returned so
        // the binding always receives a value.
        return Microsoft.FSharp.Core.ValueOption.DefaultValue<ProgressIndex>(new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone), this.extractionProgress);
      }
    }

    public bool HasExtractionProgress
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        FSharpValueOption<ProgressIndex> matchValue = this.extractionProgress;        

        if (matchValue.Tag == FSharpValueOption<ProgressIndex>.Tags.ValueSome)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    public bool HasWorkingExtractionProgress
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        FSharpValueOption<ProgressIndex> matchValue = this.extractionProgress;

          if (matchValue.Tag == FSharpValueOption<ProgressIndex>.Tags.ValueSome)
        {
          var progress = matchValue.Value;
          return !progress.HasCompleted;
        }
        else
        {
          return false;
        }
      }
    }

    public ProgressIndex SymbolPartitioningProgress
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();
        return Microsoft.FSharp.Core.ValueOption.DefaultValue<ProgressIndex>(new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone), this.symbolPartitioningProgress);
      }
    }

    public bool HasSymbolPartitioningProgress
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        FSharpValueOption<ProgressIndex> matchValue = this.symbolPartitioningProgress;

          if (matchValue.Tag == FSharpValueOption<ProgressIndex>.Tags.ValueSome)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    public bool HasWorkingSymbolPartitioningProgress
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        FSharpValueOption<ProgressIndex> matchValue = this.symbolPartitioningProgress;

          if (matchValue.Tag == FSharpValueOption<ProgressIndex>.Tags.ValueSome)
        {
          var progress = matchValue.Value;
          return !progress.HasCompleted;
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Shares a fixed height between the two cache bars: one present bar gets 10, both present get
    /// 5 each, none gives 0. Example: extraction set and partitioning ValueNone returns 10; both
    /// set skips the inner returns and reaches the final 5.
    /// </summary>
    public double CacheProgressBarHeight
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        bool hasExtractionProgress = this.extractionProgress.Tag == FSharpValueOption<ProgressIndex>.Tags.ValueSome;

        bool hasSymbolPartitioningProgress = this.symbolPartitioningProgress.Tag == FSharpValueOption<ProgressIndex>.Tags.ValueSome;

        if (hasExtractionProgress)
        {
          if (!hasSymbolPartitioningProgress)
          {
          return (double)(10);
          }
        }
        else
        {
          if (hasSymbolPartitioningProgress)
          {
            return 10d;
          }
          else
          {

          return ((double)(0));
        }
        }

        // Reached only when both progress values are present.
        return ((double)(5));
      }
    }

    /// <summary>
    /// Visible only while extraction progress is set and not completed and the logger accepts Debug
    /// events.
    /// </summary>
    public bool IsCacheTextVisible
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        FSharpValueOption<ProgressIndex> matchValue = this.extractionProgress;

          if (matchValue.Tag == FSharpValueOption<ProgressIndex>.Tags.ValueSome)
        {
          var prog = matchValue.Value;
          if (!prog.HasCompleted)
          {
            return
              this.logger.IsEnabled(LogEventLevel.Debug);
          }
          else
          {
            return false;
          }
        }
        else
        {
          return false;
        }
      }
    }

    public string CacheText
    {
      get
      {
        if (initCount < 1)
          IntrinsicFunctions.FailInit();

        ModuleDataModel me = this.data;

        if (me is ModuleDataModel.Unresolved)
        {
          return null;
        }
        else
        {
          var me1 = (ModuleDataModel.Agent)me;
          var agent2 =
            me1._agent;
          // A null cache yields null text instead of calling FormatCacheText.
          var x = agent2.Cache;
          if (x != null)
          {
            var cache1 = x;
            return
              FormatCacheText(cache1, null);
          }
          else
          {
            return null;
          }
        }
      }
    }

    /// <summary>
    /// Runs the update action through safe so a failure is logged under "CheckProgressUpdate" and
    /// rethrown; the Unit result is discarded.
    /// </summary>
    public void CheckProgressUpdate()
    {
      if (initCount < 1)
        IntrinsicFunctions.FailInit();
      this.safe<global::Microsoft.FSharp.Core.Unit>("CheckProgressUpdate", new CheckProgressUpdateAction(this));
    }

    /// <summary>
    /// Invokes gen with null, the runtime form of F# unit, and returns its result; on an exception
    /// it passes the logger, the exception, the template and the member name to the logging helper,
    /// then rethrows through ExceptionDispatchInfo so the original stack trace is kept.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
    internal T safe<T>(string membr, FSharpFunc<Unit, T> gen)
    {
      try {
        return gen.Invoke(null);
      }
      catch (System.Exception exn) {
        ILoggerExtensions.__n53029882100f748671efe218(this.logger, exn, "{member} member raised error", new object[] {
          membr
        });
        ExceptionDispatchInfo.Capture(exn).Throw();
        throw;
      }
    }
  }
}
