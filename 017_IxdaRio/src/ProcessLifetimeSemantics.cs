/*
 * Bundles four FSharpFunc<Unit, Unit> callbacks, one each for a process starting, completing,
 * being interrupted and being disposed. The constructor stores the callbacks and read-only
 * properties return them; the class itself never invokes them. ToString renders the whole record
 * through FSharp.Core's structured printf formatting.
 */
using System;

using Microsoft.FSharp.Core;

using PrintfCore = Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace IxdaRio
{
    /// <summary>
    /// CompilationMapping with RecordType marks the class as a record for FSharp.Core. Without
    /// NoEquality here, only the attributes shown decide how F# code treats equality.
    /// </summary>
    [System.Serializable()]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class ProcessLifetimeSemantics
    {
        /// <summary>
        /// Each field holds a Unit -&gt; Unit function; a caller runs one through Invoke with the
        /// Unit value. The fields are hidden from debugger views.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpFunc<Unit, Unit> StartingAction;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpFunc<Unit, Unit> CompletedAction;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpFunc<Unit, Unit> InterruptedAction;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpFunc<Unit, Unit> DisposingAction;
    
        /// <summary>
        /// Callbacks are stored as given, with no null check, so a caller that later invokes a null
        /// one fails at that point.
        /// </summary>
        public ProcessLifetimeSemantics(FSharpFunc<Unit, Unit> onStarting, FSharpFunc<Unit, Unit> onCompleted, FSharpFunc<Unit, Unit> onInterrupted, FSharpFunc<Unit, Unit> onDisposing)
        {            
            StartingAction = onStarting;
            CompletedAction = onCompleted;
            InterruptedAction = onInterrupted;
            DisposingAction = onDisposing;
        }

        /// <summary>
        /// Field indices 0 to 3 follow the constructor's parameter order: starting, completed,
        /// interrupted, disposing.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public FSharpFunc<Unit, Unit> OnStarting
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return StartingAction;
            }
        }
  
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public FSharpFunc<Unit, Unit> OnCompleted
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return CompletedAction;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public FSharpFunc<Unit, Unit> OnInterrupted
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return InterruptedAction;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public FSharpFunc<Unit, Unit> OnDisposing
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return DisposingAction;
            }
        }
    
        public override string ToString()
        {        
            // "%+A" is FSharp.Core's structured formatter. The + flag asks it to include
            // non-public members too, and the resulting function is applied to this to produce the
            // string.
            return PrintfCore.PrintFormatToString<FSharpFunc<ProcessLifetimeSemantics, string>>(new PrintfFormat<FSharpFunc<ProcessLifetimeSemantics, string>, Unit, string, string, ProcessLifetimeSemantics>("%+A")).Invoke(this);
        }
    }
}
