/*
 * Wraps a licensed feature as a bindable ICommand. Whether it can run depends on two things: a
 * license check and a replaceable condition function. What it does when run is a replaceable
 * handler function. The factory methods and the SetHandler/SetCondition helpers adapt typed or
 * asynchronous F# functions into the untyped handler and condition fields. Every Execute call
 * raises process-wide started and stopped events that share a correlation id and timing, and a
 * static field keeps the latest stopped event. Title, StatusDescriptor and IsExecutable all derive
 * from the same status, so OnCanExecuteChanged refreshes them together with CanExecuteChanged.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Serilog;
using Vallavan.License;
using IxdaRio.ViewModel;

namespace IxdaRio
{
    [Serializable()]
    [AllowNullLiteral()]
    public class FeatureCommand : ViewModel.ViewModel, System.Windows.Input.ICommand
    {

        /// <summary>
        /// An F# None option is null at runtime, so a null here means the command is non-modal. Any
        /// Some value makes IsModal true and adds an ellipsis to Title.
        /// </summary>
        FSharpOption<CommandModality> modality;

        PrismFeature feature;

        public PrismFeature Feature
        {
            get { return this.feature; }
        }

        /// <summary>
        /// Static, so a subscriber hears every FeatureCommand instance start, not just one.
        /// Handlers run synchronously inside Execute, before the command's handler is invoked.
        /// </summary>
        public static event FSharpHandler<StartedFeatureExecutionEvent>? StartedExecuting
        {
            add { FeatureCommand.startedExecuting.Publish.AddHandler(value); }
            remove { FeatureCommand.startedExecuting.Publish.RemoveHandler(value); }
        }


        /// <summary>
        /// Raised from Execute's finally block, so subscribers are told of every run, including
        /// runs whose handler threw.
        /// </summary>
        public static event FSharpHandler<StoppedFeatureExecutionEvent>? StoppedExecuting
        {
            add { FeatureCommand.stoppedExecuting.Publish.AddHandler(value); }
            remove { FeatureCommand.stoppedExecuting.Publish.RemoveHandler(value); }
        }

        /// <summary>
        /// Holds the stopped event of the most recent Execute across all instances. It is null
        /// (None) until the first execution finishes.
        /// </summary>
        public static FSharpOption<StoppedFeatureExecutionEvent>? LastEvent
        {
            get
            {
                return FeatureCommand.lastEvent;
            }
        }


        internal static FSharpEvent<StartedFeatureExecutionEvent> startedExecuting = new FSharpEvent<StartedFeatureExecutionEvent>();
        internal static FSharpEvent<StoppedFeatureExecutionEvent> stoppedExecuting = new FSharpEvent<StoppedFeatureExecutionEvent>();

        /// <summary>
        /// Shared counter behind the short correlation ids. Execute increments it atomically, so
        /// the first run gets 1, the next 2, and concurrent runs never share a number.
        /// </summary>
        internal static int lastShortCorrelationId = 0;

        internal static FSharpOption<StoppedFeatureExecutionEvent> lastEvent;

        /// <summary>
        /// Builds a command whose condition always reports ConditionFailure with the given reason,
        /// so CanExecute is always false. Without a reason the failure carries null, and Title then
        /// shows no parenthesised status. Example: a licensed feature with reason "No selection"
        /// gets the title "&lt;feature name&gt; (No selection)".
        /// </summary>
        public static FeatureCommand Disabled(PrismFeature feature, [OptionalArgument] FSharpOption<string>? reason = null)
        {
            return FeatureCommand.New(
                feature: feature,
                condition: FSharpOption<FSharpFunc<object?, CommandArgumentStatus>>.Some(FSharpFunc<object?, CommandArgumentStatus>.FromConverter(arg => CommandArgumentStatus.NewConditionFailure(reason?.Value)))
            );
        }
        
        /// <summary>
        /// Each optional argument overrides a default only when supplied. Otherwise the command
        /// keeps the no-op handler and the always-Enabled condition set by the field initialisers.
        /// </summary>
        public static FeatureCommand New(PrismFeature feature, [OptionalArgument] FSharpOption<string>? name = null, [OptionalArgument] FSharpOption<FSharpFunc<object?, Unit>>? handler = null, [OptionalArgument] FSharpOption<FSharpFunc<object?, CommandArgumentStatus>>? condition = null, [OptionalArgument] FSharpOption<CommandModality>? modality = null)
        {
            FeatureCommand featureCommand = new(feature, modality);

            if (name is not null)
                featureCommand.Name = name.Value;

            if (handler is not null)
                featureCommand.Handler = handler.Value;

            if (condition is not null)
                featureCommand.Condition = condition.Value;

            return featureCommand;
        }

        /// <summary>
        /// Same as New, except that the handler returns an F# async. The wrapped handler starts it
        /// without waiting and with no cancellation token.
        /// </summary>
        public static FeatureCommand NewAsync(PrismFeature feature, [OptionalArgument] FSharpOption<string>? name = null, [OptionalArgument] FSharpOption<FSharpFunc<object?, FSharpAsync<Unit>>>? handler = null, [OptionalArgument] FSharpOption<FSharpFunc<object?, CommandArgumentStatus>>? condition = null, [OptionalArgument] FSharpOption<CommandModality>? modality = null)
        {
            FeatureCommand featureCommand = new(feature, modality);

            if (name is not null)
                featureCommand.Name = name.Value;

            if (handler is not null)
            {
                FSharpFunc<object?, FSharpAsync<Unit>> asyncHandler = handler.Value;
                // FSharpAsync.Start returns as soon as the work is scheduled. Execute's stopwatch
                // therefore measures only the start, and an exception inside the async never
                // reaches Execute's caller.
                featureCommand.Handler = FSharpFunc<object?, Unit>.FromConverter(arg => { FSharpAsync.Start(asyncHandler.Invoke(arg), null); return default; });
            }

            if (condition is not null)
                featureCommand.Condition = condition.Value;

            return featureCommand;
        }


        /// <summary>
        /// Private, so instances come only from New, NewAsync or Disabled.
        /// </summary>
        FeatureCommand(PrismFeature feature, FSharpOption<CommandModality>? modality)
        {
            this.feature = feature;
            this.modality = modality ?? null;
        }


        object? context = null;

        public object? Context
        {
            get { return this.context; }
            set { this.Set(ref context, value, "Context"); }
        }

        string name = null;

        public string? Name
        {
            get { return this.name; }
            // NameOrDefault is computed from name, so bindings to it are notified as well when the
            // name changes.
            set { if (this.SetAndThen(ref name, value, "Name"))
                    this.OnPropertyChanged("NameOrDefault");
            }
        }

        public FSharpOption<CommandModality> Modality
        {
            get { return this.modality; }
        }

        public bool IsModal
        {
            get { return this.modality != null; }
        }

        public string NameOrDefault
        {
            // A null, empty or whitespace-only name falls back to the feature's built-in label.
            // Example: Name "  " with FindKeyUsages yields "Find Usages".
            get { return string.IsNullOrWhiteSpace(this.name) ? this.DefaultFeatureName : this.name; }
        }

        /// <summary>
        /// Default no-op handler, so Execute is valid even before any handler is assigned.
        /// </summary>
        FSharpFunc<object?, Unit> handler = FSharpFunc<object?, Unit>.FromConverter(arg => default);

        public FSharpFunc<object?, Unit> Handler
        {
            get { return this.handler; }
            // Only a different delegate instance counts as a change. Assigning the same reference
            // again raises no notification.
            set { if (!Object.ReferenceEquals(value, this.handler))
                { this.handler = value; this.OnPropertyChanged("Handler"); }
            }
        }

        public FSharpFunc<object?, CommandArgumentStatus> Condition
        {
            get
            {
                return this.condition;
            }
            // A new condition can change the command's availability. The setter therefore also
            // raises CanExecuteChanged and refreshes the derived title and status properties.
            set { if (!Object.ReferenceEquals(value, this.condition))
                { this.condition = value; this.OnPropertyChanged("Condition"); this.OnCanExecuteChanged(); }
            }
        }

        /// <summary>
        /// Default condition: every argument is Enabled, so only the license check can disable the
        /// command.
        /// </summary>
        FSharpFunc<object?, CommandArgumentStatus> condition
            = FSharpFunc<object?, CommandArgumentStatus>.FromConverter(arg => CommandArgumentStatus.Enabled);



        /// <summary>
        /// Adapts a typed handler. When the argument is a TArg it is passed as Some. Anything else,
        /// including null, becomes None. Example: with TArg = string, an argument of 42 reaches the
        /// handler as None.
        /// </summary>
        public FeatureCommand SetHandler<TArg>(FSharpFunc<FSharpOption<TArg>, Unit> handler)
        {
            this.Handler = FSharpFunc<object?, Unit>.FromConverter(e => { handler.Invoke(e is TArg ? FSharpOption<TArg>.Some((TArg) e) : null); return default; });
            return this;
        }

        /// <summary>
        /// The async is started without being awaited, using the optional token for cancellation.
        /// Execute's timing and exceptions cover only the synchronous part of starting it.
        /// </summary>
        public FeatureCommand SetHandler<TArg>(FSharpFunc<FSharpOption<TArg>, FSharpAsync<Unit>> handler, [OptionalArgument] FSharpOption<CancellationToken>? cancellationToken = null)
        {
            this.Handler = FSharpFunc<object?, Unit>.FromConverter(arg => {
                FSharpAsync<Unit> asyncOperation = handler.Invoke(arg is TArg ? FSharpOption<TArg>.Some((TArg) arg) : null);
                FSharpAsync.Start(asyncOperation, cancellationToken);
                return default;
            });
            return this;
        }

        /// <summary>
        /// Typed counterpart of Condition, with the same Some/None mapping as SetHandler. A null or
        /// wrongly typed argument reaches the condition as None.
        /// </summary>
        public FeatureCommand SetCondition<TArg>(FSharpFunc<FSharpOption<TArg>, CommandArgumentStatus> condition)
        {
            this.Condition = FSharpFunc<object?, CommandArgumentStatus>.FromConverter(arg => condition.Invoke(arg is TArg ? FSharpOption<TArg>.Some((TArg) arg) : null));
            return this;
        }

        /// <summary>
        /// True when the active profile licenses either this command's feature or the Developer
        /// feature.
        /// </summary>
        public bool AllowLogArgument
        {
            get {
                PrismLicenseStatus currentLicenseStatus = LicenseManager.Instance.CurrentLicenseStatus;
                Vallavan.License.PrismApplicationProfile licenseProfile = currentLicenseStatus.ActiveApplicationProfile;
                if (licenseProfile.Features.Contains(feature))
                    return true;
                return licenseProfile.Features.Contains(PrismFeature.Developer);
            }
        }

        /// <summary>
        /// Checks the license first. When the feature is not in the active profile, the result is
        /// Unlicensed and the condition is never evaluated. Otherwise the condition decides.
        /// </summary>
        public CommandArgumentStatus GetCommandArgumentStatus([OptionalArgument] FSharpOption<object?>? arg = null)
        {
            PrismLicenseStatus currentLicenseStatus = LicenseManager.Instance.CurrentLicenseStatus;
            Vallavan.License.PrismApplicationProfile licenseProfile = currentLicenseStatus.ActiveApplicationProfile;
            if (!licenseProfile.Features.Contains(feature))
                return CommandArgumentStatus.Unlicensed;
            // Both an absent option and Some(null) give the condition a null argument.
            return condition.Invoke(arg is not null ? arg.Value : null);
        }


        /// <summary>
        /// Runs the handler without checking CanExecute; only the ICommand.Execute path checks. A
        /// started and a stopped event bracket the run and share one Ulid and one short id.
        /// </summary>
        public void Execute(object? arg)
        {
            Ulid correlationId = Ulid.NewUlid();
            int shortCorrelationId = Interlocked.Increment(ref FeatureCommand.lastShortCorrelationId);

            DateTimeOffset startedTime = DateTimeOffset.Now;
            Stopwatch stopwatch = new Stopwatch();

            try
            {
                // startedTime is taken again after the started handlers return, so their own
                // running time is excluded from the measured span.
                startedExecuting.Trigger(new StartedFeatureExecutionEvent(correlationId, shortCorrelationId, this, arg));
                startedTime = DateTimeOffset.Now;
                stopwatch.Start();
                // If this throws, the exception still propagates, but only after the finally block
                // has recorded and published the stopped event.
                handler.Invoke(arg);
            }
            finally
            {
                stopwatch.Stop();

                // The end time is startedTime plus the stopwatch's elapsed time rather than a
                // second wall-clock reading. If a started handler threw, both are still at their
                // initial values, giving a near-zero span.
                StoppedFeatureExecutionEvent stopEvt = new StoppedFeatureExecutionEvent(correlationId, shortCorrelationId, this, arg, startedTime, startedTime + stopwatch.Elapsed);

                // Updated before the stopped event fires, so its subscribers already see this run
                // through LastEvent.
                FeatureCommand.lastEvent = FSharpOption<StoppedFeatureExecutionEvent>.Some(stopEvt);

                stoppedExecuting.Trigger(stopEvt);
            }
        }

        /// <summary>
        /// Availability counts only an exact Enabled status; Unlicensed and ConditionFailure both
        /// yield false.
        /// </summary>
        public bool CanExecute([OptionalArgument] FSharpOption<object?>? arg = null)
        {
            CommandArgumentStatus status = GetCommandArgumentStatus(arg);

            if (AllowLogArgument)
                Log.Verbose("Cannot execute command for feature {PrismFeature}: {Reason}", this.feature, status);

            return status.Equals(CommandArgumentStatus.Enabled);
        }

        /// <summary>
        /// Evaluated with no argument, so the condition sees null. This can differ from CanExecute
        /// with the real command parameter.
        /// </summary>
        public bool IsExecutable
        {
            get
            {
                return this.CanExecute();
            }
        }

        /// <summary>
        /// Label chosen by the feature's tag. Many distinct features share the same label, for
        /// example every Find…Usages tag except the system function one maps to "Find Usages".
        /// </summary>
        public string DefaultFeatureName
        {
            get {
                switch (this.feature.Tag)
                {
                    case PrismFeature.Tags.OfflineUsage:
                        return "OfflineUsage";
                    case PrismFeature.Tags.CodeGraph:
                        return "Code Graph";
                    case PrismFeature.Tags.FindShortestPath:
                        return "Find Shortest Path";
                    case PrismFeature.Tags.FindObjectUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindSystemFunctionObjectUsages:
                        return "Find System Function Usages";
                    case PrismFeature.Tags.FindProcedureUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindTriggerUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindParameterUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindVariableUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindReturnUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindTextConstantUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindKeyUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindDotNetTypeUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindPageViewUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindQueryColumnUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindQueryDataItemUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindQueryFilterUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindReportColumnUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindReportDataItemUsages:
                        return "Find Usages";
                    case PrismFeature.Tags.FindFlowsToProcedure:
                        return "Find Flows To";
                    case PrismFeature.Tags.FindFlowsToReturn:
                        return "Find Flows To";
                    case PrismFeature.Tags.FindFlowsToTextConstant:
                        return "Find Flows To";
                    case PrismFeature.Tags.FindFlowsToTrigger:
                        return "Find Flows To";
                    case PrismFeature.Tags.FindFlowsFromProcedure:
                        return "Find Flows From";
                    case PrismFeature.Tags.FindFlowsFromTrigger:
                        return "Find Flows From";
                    case PrismFeature.Tags.ExploreTableRelations:
                        return "Explore Table Relations";
                    case PrismFeature.Tags.ModuleDependencyGraph:
                        return "Module Dependency Graph";
                    case PrismFeature.Tags.ExploreWorkspaceDetails:
                        return "Explore Workspace Details";
                    case PrismFeature.Tags.CopyObjectSourceCodeToClipboard:
                        return "Copy Object Source Code to Clipboard";
                    case PrismFeature.Tags.OpenObjectSourceCodeInTextEditor:
                        return "Open Object Source in Text Editor";
                    case PrismFeature.Tags.GoToLineInVisualStudioCode:
                        return "Go to Line in Visual Studio Code";
                    case PrismFeature.Tags.ParseErrorsReport:
                        return "Parse errors report";
                    case PrismFeature.Tags.ObjectDependenciesReport:
                        return "Object dependencies report";
                    case PrismFeature.Tags.UnreferencedObjectsReport:
                        return "Unreferenced objects report";
                    case PrismFeature.Tags.OnPremUsagesReport:
                        return "OnPrem usages report";
                    case PrismFeature.Tags.ModuleScopesReport:
                        return "Module scopes report";
                    case PrismFeature.Tags.CategorizedObjectUsagesReport:
                        return "Categorized usages report";
                    case PrismFeature.Tags.DeclarationUsagesReport:
                        return "Declaration usages report";
                    case PrismFeature.Tags.NameResolutionReport:
                        return "Name resolution report";
                    case PrismFeature.Tags.InlineTranslations:
                        return "Show inline translations";
                    // Any tag not listed here, including Developer itself, is labelled
                    // "Developer".
                    default:
                        return "Developer";
                }
            }
        }

        /// <summary>
        /// Text for the current status evaluated with no argument. Unlicensed gives "Unlicensed", a
        /// condition failure gives its reason, and Enabled gives "".
        /// </summary>
        public string StatusDescriptor
        {
            get {
                CommandArgumentStatus status = this.GetCommandArgumentStatus();
                switch (status)
                {
                    case CommandArgumentStatus._Unlicensed:
                        return "Unlicensed";
                    case CommandArgumentStatus.ConditionFailure condFail:
                        // The reason can be null when the failure came from Disabled without a
                        // reason.
                        return condFail._reason;

                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Built from DefaultFeatureName, not Name. Example: a modal CodeGraph command that is
        /// unlicensed reads "Code Graph… (Unlicensed)". A blank or null status drops the
        /// parentheses.
        /// </summary>
        public string Title {

            get {
                string status = this.StatusDescriptor;
                string dots = this.modality is not null ? "…" : "";

                if (String.IsNullOrWhiteSpace(status))
                    return $"{this.DefaultFeatureName}{dots}";
                else
                    return $"{this.DefaultFeatureName}{dots} ({status})";
            }
        }


        /// <summary>
        /// Backing event for ICommand.CanExecuteChanged, raised with this command as sender and
        /// empty arguments.
        /// </summary>
        internal FSharpDelegateEvent<System.EventHandler> canExecuteChanged = new FSharpDelegateEvent<System.EventHandler>();

        /// <summary>
        /// Call this when the license state changes, because only a Condition change calls it
        /// automatically. It refreshes Title, IsExecutable and StatusDescriptor before telling
        /// ICommand consumers to query CanExecute again.
        /// </summary>
        public void OnCanExecuteChanged()
        {
            this.OnPropertyChanged("Title");
            this.OnPropertyChanged("IsExecutable");
            this.OnPropertyChanged("StatusDescriptor");

            this.canExecuteChanged.Trigger(new object[] { this, EventArgs.Empty });
        }

        event EventHandler System.Windows.Input.ICommand.CanExecuteChanged
        {
            add { this.canExecuteChanged.Publish.AddHandler(value); }
            remove { this.canExecuteChanged.Publish.RemoveHandler(value); }
        }

        /// <summary>
        /// The binding parameter is always wrapped in Some, so a null parameter reaches the
        /// condition as null.
        /// </summary>
        bool System.Windows.Input.ICommand.CanExecute(object? arg)
        {
            return this.CanExecute(FSharpOption<object?>.Some(arg));
        }

        void System.Windows.Input.ICommand.Execute(object? arg)
        {
            // Refuses to run a command that is not executable and throws with the Title as the
            // message. Example: "Find Usages (Unlicensed)".
            if (!this.CanExecute(FSharpOption<object?>.Some(arg)))
                throw new Exception(this.Title);

            this.Execute(arg);
        }
    }
}
