/*
 * Matches console command names and declares tracing hooks. CommandNameSelector turns a command
 * value into a (name, command) pair, taking the name from the ConsoleCommandAttribute on its union
 * case. CommandPrefixSequence is a resumable sequence that walks a matcher's namesToCommands table
 * and yields each command whose name equals an argument, or is followed in the argument by a
 * separator character. Its progress lives in a state field (0 fresh, 1 scanning, 2 or 3 after a
 * yield, 4 finished) that GenerateNext, Close and CheckClose all read, and GetFreshEnumerator
 * restarts each enumeration at state 0. The second namespace holds an EventSource whose Log
 * accessor refuses to answer before static setup is done, the ExecutionPoint codes grouped in
 * hundreds by component, and the interface through which handlers are attached to those codes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Tracing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

using App.Commands;
using Vallavan.Basis;

namespace App.Commands
{
    internal static partial class CommandMatching
    {
        /// <summary>
        /// Derives from FSharpFunc so it can be passed wherever F# code expects a function value;
        /// it holds no state, so the single shared Instance serves every call.
        /// </summary>
        [Serializable]
        internal sealed class CommandNameSelector<TCommand> : FSharpFunc<TCommand, Tuple<string, TCommand>>
        {
            [DebuggerNonUserCode]
            internal CommandNameSelector()
            {
            }

            public override Tuple<string, TCommand> Invoke(TCommand cmd)
            {
                // Looks up the ConsoleCommandAttribute on the union case of cmd. Reading Value
                // assumes the option holds a value, so every command passed in must carry the
                // attribute or the call throws.
                FSharpOption<ConsoleCommandAttribute> value = Reflection.TryGetUnionCaseAttribute<TCommand, ConsoleCommandAttribute>(cmd);
                // Pairs the attribute's name with the command itself, e.g. a case whose attribute
                // name is "build" gives ("build", cmd).
                return new Tuple<string, TCommand>(value.Value.name, cmd);
            }

            /// <summary>
            /// Created once per TCommand by the static initializer and shared by all callers.
            /// </summary>
            internal static readonly CommandNameSelector<TCommand> Instance = new CommandNameSelector<TCommand>();
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class CommandPrefixSequence<TCommand> : GeneratedSequenceBase<TCommand>
        {
            /// <summary>
            /// The matcher whose namesToCommands table is scanned; it is read again each time a
            /// fresh scan starts.
            /// </summary>
            public ConsoleCommandNameMatcher<TCommand> @this;

            /// <summary>
            /// The argument being matched. Each name is tested as a prefix of it, ignoring case
            /// under the invariant culture.
            /// </summary>
            public string arg;

            /// <summary>
            /// When None, only an argument equal to a name (ignoring case) matches. When Some c, an
            /// argument also matches a name it begins with if c follows straight after, e.g.
            /// "build:debug" matches "build" with ':'.
            /// </summary>
            public FSharpOption<char> separator;

            /// <summary>
            /// Enumerator over namesToCommands, kept between calls so a scan resumes after the last
            /// yielded entry. It is null before the first step and after the sequence finishes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<KeyValuePair<string, TCommand>> @enum;

            /// <summary>
            /// 0 fresh, 1 scanning, 2 just yielded an exact match, 3 just yielded a separator
            /// match, 4 finished; GenerateNext, Close and CheckClose all branch on it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int state;

            /// <summary>
            /// The command last yielded, exposed through LastGenerated; reset to default when the
            /// sequence ends or is closed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public TCommand current;

            /// <summary>
            /// Takes the full state so GetFreshEnumerator can build a new instance at state 0 with
            /// no enumerator and no current value.
            /// </summary>
            public CommandPrefixSequence(ConsoleCommandNameMatcher<TCommand> @this, string arg, FSharpOption<char> separator, IEnumerator<KeyValuePair<string, TCommand>> @enum, int state, TCommand current)
            {
                this.@this = @this;
                this.arg = arg;
                this.separator = separator;
                this.@enum = @enum;
                this.state = state;
                this.current = current;
            }

            /// <summary>
            /// Advances to the next match. It returns 1 after storing a command in current, or 0
            /// when no match remains; next is never assigned, so no nested sequence is handed back.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<TCommand> next)
            {
                // Shifting by one maps state 4 to 3, states 2 and 3 to 1 and 2, state 1 to 0, and
                // state 0 to -1; the branches below rely on this mapping.
                int resumePoint = state - 1;
                // Already finished: report the end again without touching the released enumerator.
                if (resumePoint == 3)
                {
                    current = default;
                    return 0;
                }

                // State 1 skips the scan and goes straight to the finishing step below.
                if (resumePoint != 0)
                {
                    // Only a fresh start opens a new enumerator. After a yield (state 2 or 3) the
                    // existing enumerator carries on from the entry after the one just yielded, so
                    // no entry is tested twice.
                    if (resumePoint != 1 && resumePoint != 2)
                    {
                        @enum = ((IEnumerable<KeyValuePair<string, TCommand>>)@this.namesToCommands).GetEnumerator();
                        state = 1;
                    }

                    // Entries are tested in the enumeration order of namesToCommands, and every
                    // matching entry is yielded, so one argument can produce several commands.
                    while (@enum.MoveNext())
                    {
                        var keyValuePair = @enum.Current;
                        string item = keyValuePair.Key;
                        var cmd = keyValuePair.Value;
                        // Uses the invariant culture, so "Build" matches a name "build" whatever
                        // the current culture is.
                        if (arg.StartsWith(item, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Exact match: the prefix test passed and the lengths are equal, e.g.
                            // "help" against "help".
                            if (arg.Length == item.Length)
                            {
                                // Records which yield was left, so the next call resumes the loop
                                // instead of restarting it.
                                state = 2;
                                current = cmd;
                                return 1;
                            }

                            // Without a separator, a name that is only a prefix of the argument
                            // does not match, so "helpme" does not match "help".
                            var separatorValue = separator;
                            if (separatorValue != null)
                            {
                                var separator2 = separatorValue.Value;

                                // The character right after the name must be the separator. With
                                // ':' and the name "build", "build:x" matches because ':' sits at
                                // index 5, while "builder" does not because 'e' sits there.
                                if (arg.Length > item.Length && arg[item.Length] == separator2)
                                {
                                    state = 3;
                                    current = cmd;
                                    return 1;
                                }
                            }
                        }
                    }
                }

                // Reached when the names are exhausted or when state was 1 on entry. The
                // enumerator is disposed and cleared here, so Close has nothing left to release.
                state = 4;
                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                @enum = null;
                state = 4;
                current = default;
                return 0;
            }

            /// <summary>
            /// Releases the enumerator if a scan is open and leaves the sequence at state 4. It
            /// loops until state is 4 and catches any exception along the way, so the exception can
            /// be rethrown once cleanup is complete.
            /// </summary>
            public override void Close()
            {
                Exception ex = null;
                while (true)
                {
                    int num = state - 4;
                    if (num == 0)
                    {
                        break;
                    }

                    try
                    {
                        // States 0 and 4 hold no open enumerator; any other state does, so that
                        // enumerator is disposed.
                        switch (state)
                        {
                            case 0:
                            case 4:
                                break;
                            default:
                                // State becomes 4 before disposing, so even if Dispose throws, the
                                // loop ends at its next check instead of retrying.
                                state = 4;
                                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                                break;
                        }

                        state = 4;
                        current = default;
                    }
                    catch (Exception ex2)
                    {
                        object obj = ex2;
                        if (obj is RuntimeWrappedException ex3)
                        {
                            obj = ex3.WrappedException;
                        }

                        ex = (Exception)obj;
                    }
                }

                // Only the exception from the last failed pass is kept. It is rethrown after state
                // has reached 4, so the sequence is finished even when Close throws.
                if (ex != null)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// True in states 1, 2 and 3 and for any unknown value, meaning an enumerator may still
            /// be open and Close must run; false when fresh (0) or finished (4).
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return state switch
                    {
                        0 => false,
                        1 => true,
                        2 => true,
                        3 => true,
                        4 => false,
                        _ => true
                    };
                }
            }

            /// <summary>
            /// Returns the command stored by the last GenerateNext call that returned 1.
            /// </summary>
            [DebuggerNonUserCode]
            public override TCommand LastGenerated
            {
                get
                {
                    return current;
                }
            }

            /// <summary>
            /// Each enumeration gets its own instance starting at state 0 and shares only the
            /// matcher, argument and separator. Enumerating the sequence twice therefore rescans
            /// the table from the start.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<TCommand> GetFreshEnumerator()
            {
                return new CommandPrefixSequence<TCommand>(@this, arg, separator, null, 0, default);
            }
        }
    }
}

namespace Vallavan.Basis
{
    /// <summary>
    /// AutoOpen makes the contents of this module visible to F# code wherever the enclosing
    /// namespace is opened.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    [AutoOpen]
    public static class PrismForALEventSourceModule
    {
        /// <summary>
        /// Publishes under the fixed event source name given in the attribute, which trace
        /// listeners use to enable it; access goes through the static Log instance.
        /// </summary>
        [EventSource(Name = "Vallavan-PrismForAL")]
        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        [Sealed]
        public sealed class PrismForALEventSource
            : EventSource
        {
            /// <summary>
            /// Backing field returned by Log.
            /// </summary>
            internal static PrismForALEventSource _log;

            /// <summary>
            /// Checked by Log: a value below 1 means static setup of this type has not completed.
            /// </summary>
            internal static int initialized;

            /// <summary>
            /// Fails through FailStaticInit instead of returning _log while initialized is still
            /// below 1.
            /// </summary>
            public static PrismForALEventSource Log
            {
                get
                {
                    if (initialized < 1)
                    {
                        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                    }

                    return _log;
                }
            }

            static PrismForALEventSource()
            {
                // The write and the read of LogState.Init are there for their side effect, which
                // forces LogState's own static initialization to run first.
                LogState.Init = 0;
                _ = LogState.Init;
            }
        }
    }

    /// <summary>
    /// Codes are grouped by component in blocks of 100: the 100s for the compilation unit parser,
    /// the 200s for workspace discovery, up to the 1600s for code graph translation and the 1700s
    /// for reports, with the 2000s for presentation tracing. A new point placed in its component's
    /// block keeps this grouping intact.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public enum ExecutionPoint
    {
        CompilationUnitParserAgent_Load = 100,

        CompilationUnitParserAgent_Parse = 101,

        CompilationUnitParserAgent_Send = 102,

        CompilationUnitParserAgent_InboxLoop = 103,

        WorkspaceDiscoveryAgent_ProcessModule1 = 200,

        WorkspaceDiscoveryAgent_ProcessModule2 = 201,

        WorkspaceDiscoveryAgent_ProcessPackage1 = 202,

        WorkspaceDiscoveryAgent_ProcessPackage2 = 203,

        WorkspaceDiscoveryAgent_InboxLoop = 204,

        WorkspaceDiscoveryAgent_Stop = 205,

        WorkspaceDiscoveryAgent_Start1 = 206,

        WorkspaceDiscoveryAgent_Start2 = 207,

        WorkspaceDiscoveryAgent_ProcessDependencies = 208,

        WorkspaceDiscoveryAgent_AddRequiredModules = 209,

        WorkspaceDiscoveryAgent_ResolveFromWorkspaceDiscoveries = 210,

        WorkspaceDiscoveryAgent_ResolveFromPackageDiscoveries = 211,

        WorkspaceDiscoveryAgent_ResolveFromPackageCache = 212,

        WorkspaceDiscoveryAgent_ResolvePackage = 213,

        WorkspaceDiscoveryAgent_AddResolutionDependencies = 214,

        WorkspaceDiscoveryAgent_ResolveRequiredModulesAndAddDependenciesTransitiveClosure = 215,

        WorkspaceDiscoveryAgent_ApplicationDependenciesMagic = 216,

        WorkspaceDiscoveryAgent_PropagateDependenciesMagic = 217,

        WorkspaceDiscoveryAgent_GenerateModulePropagatedDependencies = 218,

        WorkspaceDiscoveryAgent_GeneratePropagatedDependencies = 219,

        WorkspaceDiscoveryAgent_ResolveModules = 220,

        PackageCacheAgent_Construction = 300,

        PackageCacheAgent_InboxLoop = 301,

        PackageCacheAgent_TryFindPackages = 302,

        PackageCacheAgent_TryGetPackage = 303,

        PackageCacheAgent_Stop = 304,

        PackageCacheAgent_Start = 305,

        PackageCacheAgent_Start2 = 306,

        PackageCacheAgent_Start3 = 307,

        PackageCacheAgent_GetOrAdd = 308,

        PackageCacheAgent_GetOrAdd2 = 309,

        PackageCacheAgent_GetOrAdd3 = 310,

        PackageCacheAgent_WipeCleanPackage = 311,

        PackageCacheAgent_WipeClean = 312,

        PackageCacheModuleAgent_UpdateWorkState = 400,

        PackageCacheModuleAgent_HandlePackageProgress = 401,

        PackageCacheModuleAgent_ProcessPackageAsync = 402,

        PackageCacheModuleAgent_InboxLoop = 403,

        PackageCacheModuleAgent_Start = 404,

        PackageCacheModuleAgent_ProcessDirectory = 405,

        PackageCacheModuleAgent_Stop = 406,

        WorkspaceAgent_Construction = 500,

        WorkspaceAgent_StopDependentModules = 501,

        WorkspaceAgent_InboxLoop = 502,

        WorkspaceAgent_Start = 503,

        WorkspaceAgent_StartAfterReplyOk = 504,

        WorkspaceAgent_StartCompletionHandler = 505,

        WorkspaceAgent_Stop = 506,

        WorkspaceAgent_ModuleCompletion = 507,

        WorkspaceAgent_FileTallyCompleted = 508,

        WorkspaceAgent_FileUpdated = 509,

        WorkspaceAgent_StartExternal = 510,

        WorkspaceAgent_StopExternal = 511,

        WorkspaceSourceModuleAgent_Construction = 600,

        WorkspaceSourceModuleAgent_InboxLoop = 601,

        WorkspaceSourceModuleAgent_Start = 602,

        WorkspaceSourceModuleAgent_StartAfterReplyOk = 603,

        WorkspaceSourceModuleAgent_Stop = 604,

        WorkspaceSourceModuleAgent_CompilationUnitParseResult = 605,

        WorkspaceSourceModuleAgent_StartExternal = 606,

        WorkspaceSourceModuleAgent_StopExternal = 607,

        WorkspacePackageModuleAgent_Construction = 700,

        WorkspacePackageModuleAgent_InboxLoop = 701,

        WorkspacePackageModuleAgent_Start = 702,

        WorkspacePackageModuleAgent_StartAfterReplyOk = 703,

        WorkspacePackageModuleAgent_Stop = 704,

        WorkspacePackageModuleAgent_CompilationUnitParseResult = 705,

        WorkspacePackageModuleAgent_StartExternal = 706,

        WorkspacePackageModuleAgent_StopExternal = 707,

        WorkspacePackageCacheModuleAgent_Construction = 800,

        WorkspacePackageCacheModuleAgent_InboxLoop = 801,

        WorkspacePackageCacheModuleAgent_Start = 802,

        WorkspacePackageCacheModuleAgent_StartAfterReplyOk = 803,

        WorkspacePackageCacheModuleAgent_Stop = 804,

        WorkspacePackageCacheModuleAgent_CompilationUnitParseResult = 805,

        WorkspacePackageCacheModuleAgent_CompilationUnitParseResult2 = 806,

        WorkspacePackageCacheModuleAgent_CompilationUnitParseResultAfterFileUpdated = 807,

        WorkspaceSymbolIndex_AddModuleFile = 1100,

        WorkspaceSymbolIndex_AddCompilationUnitFile = 1101,

        WorkspaceSymbolIndex_AddModuleDefinition = 1102,

        WorkspaceSymbolIndex_AddAlObjectInfo = 1103,

        WorkspaceSymbolIndex_AddNavObject = 1104,

        WorkspaceSymbolIndex_ResolveNamedObjectDependencies = 1105,

        WorkspaceSymbolIndex_ResolveObjectCompilationUnitRelations = 1106,

        WorkspaceSymbolIndex_ResolveObjectCompilationUnitRelationsLoop = 1107,

        WorkspaceSymbolIndex_ResolveModuleTopology = 1108,

        WorkspaceSymbolIndex_ResolveObjectTopology = 1109,

        WorkspaceSymbolIndex_ResolveModuleScopes = 1110,

        WorkspaceSymbolIndex_ResolveObjectUsages = 1111,

        WorkspaceSymbolIndex_RemoveObject = 1112,

        WorkspaceSymbolIndex_SearchNodes = 1113,

        WorkspaceSymbolIndex_AddDotNetType = 1114,

        WorkspaceSymbolIndex_IndexDeclarations = 1115,

        WorkspaceSymbolIndex_IndexUsages = 1116,

        WorkspaceSymbolsAgent_Construction = 1200,

        WorkspaceSymbolsAgent_InboxLoop = 1201,

        WorkspaceSymbolsAgent_Start = 1202,

        WorkspaceSymbolsAgent_Stop = 1203,

        WorkspaceSymbolsAgent_HandleFileTotal = 1204,

        WorkspaceSymbolsAgent_HandleFileUpdatesCompleted = 1205,

        WorkspaceSymbolsAgent_HandleFileUpdated = 1206,

        WorkspaceSymbolsAgent_HandleFileUpdatedException = 1207,

        WorkspaceSymbolsAgent_StartExternal = 1208,

        WorkspaceSymbolsAgent_StopExternal = 1209,

        WorkspaceStartupAgent_Construction = 1300,

        WorkspaceStartupAgent_InboxLoop = 1301,

        WorkspaceStartupAgent_Start = 1302,

        WorkspaceStartupAgent_StartIndexing = 1303,

        WorkspaceStartupAgent_Complete = 1304,

        WorkspaceStartupAgent_InternalStop = 1305,

        WorkspaceStartupAgent_Stop = 1306,

        WorkspaceStartupAgent_Create = 1307,

        WorkspaceStartupAgent_StartExternal = 1308,

        WorkspaceStartupAgent_StopExternal = 1309,

        ViewModel_OnPropertyChanged = 1400,

        ViewModel_OnPropertiesChanged = 1401,

        ViewModel_SettingPropertyValue = 1402,

        ViewModel_OnPropertyExprChanged = 1404,

        FusekiCodeGraphServiceSupervisor_Start = 1500,

        FusekiCodeGraphServiceSupervisor_LoadData = 1501,

        FusekiCodeGraphServiceSupervisor_StartService = 1502,

        FusekiCodeGraphService_ExecuteSparql = 1550,

        FusekiCodeGraphService_Stop = 1551,

        /// <summary>
        /// These five members reuse the values 1500, 1501, 1502, 1550 and 1551 of the five before
        /// them, so each pair compares equal. Converting such a number back to ExecutionPoint, or
        /// printing it, cannot tell which of the two names was meant.
        /// </summary>
        GraphServerCodeGraphServiceSupervisor_Start = 1500,

        GraphServerCodeGraphServiceSupervisor_LoadData = 1501,

        GraphServerCodeGraphServiceSupervisor_StartService = 1502,

        GraphServerCodeGraphService_ExecuteSparql = 1550,

        GraphServerCodeGraphService_Stop = 1551,

        WorkspaceCodeGraphTranslator_Start = 1600,

        WorkspaceCodeGraphTranslator_TranslateModules = 1601,

        WorkspaceCodeGraphTranslator_TranslateTypes = 1602,

        WorkspaceCodeGraphTranslator_TranslateDotNet = 1603,

        WorkspaceCodeGraphTranslator_TranslateTopObjects = 1604,

        WorkspaceCodeGraphTranslator_TranslateTableDispatchObjectSyntax = 1605,

        WorkspaceCodeGraphTranslator_TranslateDispatchNodes = 1606,

        WorkspaceCodeGraphTranslator_TranslateObjectSyntax = 1607,

        WorkspaceCodeGraphTranslator_FilterObjectList = 1608,

        WorkspaceCodeGraphTranslator_SendObjectsToSyntaxDataflowStart = 1609,

        WorkspaceCodeGraphTranslator_SendObjectsToSyntaxDataflowStop = 1610,

        WorkspaceCodeGraphTranslator_TranslateSystemFunctions = 1611,

        WorkspaceCodeGraphTranslator_WaitForSyntaxLoadCompletion = 1612,

        WorkspaceCodeGraphTranslator_WaitForDataflowBlockSyntaxLoadCompletion = 1613,

        WorkspaceCodeGraphTranslator_NameResolution = 1614,

        WorkspaceCodeGraphTranslator_SendObjectsToNameResolutionDataflowStart = 1615,

        WorkspaceCodeGraphTranslator_SendObjectsToNameResolutionDataflowStop = 1616,

        WorkspaceCodeGraphTranslator_BuildInterfaceImplementationMethodFlowStart = 1617,

        WorkspaceCodeGraphTranslator_BuildInterfaceImplementationMethodFlowStop = 1618,

        WorkspaceCodeGraphTranslator_WaitForNameResolutionLoadCompletion = 1619,

        WorkspaceCodeGraphTranslator_WaitForDataflowBlockNameResolutionLoadCompletion = 1620,

        WorkspaceCodeGraphTranslator_BuildGraphIndex = 1621,

        WorkspaceCodeGraphTranslator_LoadObjectForSyntaxGraphBlock = 1622,

        WorkspaceCodeGraphTranslator_TranslateObjectSyntaxGraphBlock = 1623,

        WorkspaceCodeGraphTranslator_LoadObjectForNameResolutionGraphBlock = 1624,

        WorkspaceCodeGraphTranslator_TranslateObjectNameResolutionGraphBlock = 1625,

        OnPremUsagesReport_Flatten = 1700,

        OnPremUsagesReport_FlattenIter = 1701,

        OnPremUsagesReport_FlattenTry = 1702,

        OnPremUsagesReport_FindAsync1 = 1703,

        OnPremUsagesReport_FindAsync2 = 1704,

        OnPremUsagesReport_FindAsync3 = 1705,

        OnPremUsagesReport_FindAsync4 = 1706,

        OnPremUsagesReport_FindAsync5 = 1707,

        OnPremUsagesReport_FindAsync6 = 1708,

        OnPremUsagesReport_SaveCsvAsync0 = 1709,

        OnPremUsagesReport_SaveCsvAsync1 = 1710,

        OnPremUsagesReport_SaveCsvAsync2 = 1711,

        OnPremUsagesReport_SaveCsvAsync3 = 1712,

        OnPremUsagesReport_WriteHeaderAsync = 1713,

        OnPremUsagesReport_WriteNodeAsync = 1714,
        /// <summary>
        /// Presentation tracing points form their own block starting at 2000, apart from the agent
        /// blocks.
        /// </summary>
        PresentationTracing_AnimationSource = 2000,

        PresentationTracing_DataBindingSource = 2001,

        PresentationTracing_DependencyPropertySource = 2002,

        PresentationTracing_DocumentsSource = 2003,

        PresentationTracing_FreezableSource = 2004,

        PresentationTracing_HwndHostSource = 2005,

        PresentationTracing_MarkupSource = 2006,

        PresentationTracing_NameScopeSource = 2007,

        PresentationTracing_ResourceDictionarySource = 2008,

        PresentationTracing_RoutedEventSource = 2009,

        PresentationTracing_ShellSource = 2010,
    }

    /// <summary>
    /// Contract for an object that reacts to chosen ExecutionPoint values. Callers can ask which
    /// points it covers, pass it a point with optional data in synchronous, F# Async or Task form,
    /// and enable or disable behaviors per point.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IExecutionPointHandler
    {
        string Name { get; }

        /// <summary>
        /// Answers for a single point, while HandledExecutionPoints lists all covered points as an
        /// F# list.
        /// </summary>
        bool IsHandled(ExecutionPoint p);

        FSharpList<ExecutionPoint> HandledExecutionPoints { get; }

        /// <summary>
        /// Data is optional: OptionalArgument lets F# callers omit it, which passes None.
        /// </summary>
        void Handle<T>(ExecutionPoint p, [OptionalArgument] FSharpOption<T> data);

        /// <summary>
        /// Same inputs as Handle, returned as an F# Async that does nothing until it is started.
        /// </summary>
        FSharpAsync<Unit> HandleAsync<T>(ExecutionPoint p, [OptionalArgument] FSharpOption<T> data);

        /// <summary>
        /// Same inputs again, returned as a Task for callers that work outside F# async workflows.
        /// </summary>
        Task HandleTask<T>(ExecutionPoint p, [OptionalArgument] FSharpOption<T> data);

        /// <summary>
        /// Reports through its bool result whether the behavior was accepted for that point.
        /// </summary>
        bool TryEnable(ExecutionPoint p, ExecutionBehavior behavior);

        /// <summary>
        /// behaviorToDisable may be omitted by F# callers, in which case None is passed.
        /// </summary>
        bool TryDisable(ExecutionPoint p, [OptionalArgument] FSharpOption<ExecutionBehavior> behaviorToDisable);

        /// <summary>
        /// The FSharpHandler delegate receives the sender and the affected ExecutionPoint.
        /// </summary>
        event FSharpHandler<ExecutionPoint> ConfigurationChanged;
    }
}
