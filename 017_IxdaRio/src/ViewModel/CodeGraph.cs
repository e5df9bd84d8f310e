/*
 * Static helpers for the code-graph view models. They order node filters field by field, turn
 * exceptions into error results or dialogs, handle failures when the service starts or navigates,
 * and describe a node by walking a forest of graph nodes. traverse and updateRailMarkers both
 * recurse to the parent before handling the current node, so they work from the root down, and
 * deeper nodes overwrite what their ancestors set. The async helpers return F# workflows built
 * with the default async builder, and failureHandler chains its steps so that they run in a fixed
 * order.
 */
using System;
using System.Text;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel
{
    internal static partial class CodeGraph
    {
        internal static int compareFilters(NodeFilter @this, NodeFilter obj, int previous)
        {
            // A nonzero earlier result is passed through unchanged and the fields below are not
            // compared.
            if (previous != 0)
                return previous;

            // Each flag counts as 0 or 1, so a filter with the flag off sorts before one with it
            // on. IncludeUnpinned decides first, then IncludeIntermediateFlowChildSteps, then
            // IncludeFlowChildSteps, then the CRUD filter.
            int result = (@this.IncludeUnpinned ? 1 : 0) - (obj.IncludeUnpinned ? 1 : 0);
            if (result != 0)
                return result;

            result = (@this.IncludeIntermediateFlowChildSteps ? 1 : 0) - (obj.IncludeIntermediateFlowChildSteps ? 1 : 0);
            if (result != 0)
                return result;

            result = (@this.IncludeFlowChildSteps ? 1 : 0) - (obj.IncludeFlowChildSteps ? 1 : 0);
            if (result != 0)
                return result;

            // This is reached only when all three flags match, so the CRUD filter's own CompareTo
            // decides. Each flag step can only return -1, 0 or 1, for example true against false
            // gives 1 - 0 = 1.
            return @this.crud.CompareTo(obj.crud);
        }


        internal static FSharpAsync<Unit> dummyTask(WorkspaceCodeGraphViewModel @this, Exception _ex)
        {
            // Both arguments are ignored, and the returned workflow completes with unit and does
            // nothing.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }


        internal static FSharpAsync<Unit> failureHandler(
            WorkspaceCodeGraphViewModel @this,
            SynchronizationContext uiContext,
            Exception ex)
        {
            // Logging happens when failureHandler is called, before the returned workflow is
            // started. The stop, context switch and status change happen only when a caller runs
            // that workflow.
            @this.logger.LogError(ex, "Error starting code graph service", System.Array.Empty<object>());

            // The service is stopped first. Only after that does the code switch to the UI context
            // to mark the service unavailable.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                @this.StopServiceAsync(),
                FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                        FSharpAsync.SwitchToContext(uiContext),
                        FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(__ =>
                            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(___ =>
                            {
                                // This runs inside Delay after SwitchToContext, so the status is
                                // set on uiContext and not on the thread that stopped the service.
                                @this.Status = WorkspaceCodeGraphServiceViewModelStatus.Unavailable;
                                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                            }))))));
        }


        // Get a command that will tell the service to navigate to the current node.
        internal static FSharpFunc<T, bool> getNavigateCommand<T>(CodeGraphServiceViewModel @this)
        {
            return new NavigateCommand<T>(@this);
        }


        internal static FSharpFunc<T, Unit> getNavigateAction<T>(CodeGraphServiceViewModel @this)
        {
            // The view model is wrapped in a NavigateAction and handed back as an F# function from
            // T to unit, so it can be called like any other function value.
            return new NavigateAction<T>(@this);
        }


        internal static FSharpAsync<FSharpResult<string, string>> getErrorHandler(
            CodeGraphServiceViewModel @this,
            Exception ex)
        {
            // With verbose logging on, the error result carries the full message and stack trace.
            // Otherwise it carries only a short summary that points to the log.
            if (@this.workspace.Application.Logger.IsEnabled(LogEventLevel.Verbose))
            {
                // string.Join treats a null element as empty, so an exception that has no stack
                // trace still produces the headed text.
                string details = string.Join(Environment.NewLine, new[]
                {
                    "Error Message",
                    "=============",
                    "",
                    ex.Message.Trim(),
                    "",
                    "StackTrace",
                    "==========",
                    "",
                    ex.StackTrace
                });

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(
                    FSharpResult<string, string>.NewError(details));
            }

            // Take the first line of the error message, cut to at most 51 characters.
            string firstErrorMessageLine = ex.Message.Split('\n')[0].TrimEnd('\r');
            // A line longer than 50 characters is cut to its first 51. An 80-character line
            // becomes 51 characters, and lines of 50 or fewer stay as they are.
            if (firstErrorMessageLine.Length > 50)
                firstErrorMessageLine = firstErrorMessageLine.Substring(0, 51);

            // The ellipsis is added even when nothing was cut. An empty first line, such as a
            // message that starts with a newline, gives only "See log for details.".
            string message =
                firstErrorMessageLine.Length > 0
                    ? string.Join(Environment.NewLine, new[]
                      {
                          firstErrorMessageLine + "…",
                          "",
                          "See log for details."
                      })
                    : "See log for details.";

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(
                FSharpResult<string, string>.NewError(message));
        }


        /// <summary>
        /// Recursion goes up to the root first, so the root's description is written first and the
        /// given node's description is written last. The recursion depth equals the node's depth in
        /// the forest.
        /// </summary>
        internal static void traverse(Forest<long, GraphNode> forest, StringBuilder sb, GraphNode node)
        {
            FSharpValueOption<GraphNode> parent = Forest.tryFindParent<GraphNode, long>(node, forest);
            if (parent.IsSome)
                traverse(forest, sb, parent.Value);

            if (node is GraphNode.Object objectNode)
            {
                var objectType = objectNode.objectType;
                long nodeId = objectNode.nodeId;
                string name = objectNode.name;
                StringBuilderOperators.op_PlusDivideEquals(sb,
                    $"Object {objectType} \"{name}\" {{ GraphNodeId = {nodeId} }}");
            }
            else if (node is GraphNode.Syntax syntaxNode)
            {
                FSharpValueOption<int> position = syntaxNode.position;
                long nodeId = syntaxNode.nodeId;
                FSharpValueOption<string> name = syntaxNode.name;
                var label = syntaxNode.label;
                bool isFlowNode = syntaxNode.isFlowNode;

                // Syntax nodes without a name leave out the quoted name, but still show the id,
                // the flow flag and the raw position option.
                if (name.IsValueSome)
                {
                    StringBuilderOperators.op_PlusDivideEquals(sb,
                        $"{label} \"{name.Value}\" {{ GraphNodeId = {nodeId}; IsFlowNode = {isFlowNode}; Position = {position} }}");
                }
                else
                {
                    StringBuilderOperators.op_PlusDivideEquals(sb,
                        $"{label} {{ GraphNodeId = {nodeId}; IsFlowNode = {isFlowNode}; Position = {position} }}");
                }
            }
            else
            {
                // Any node that is neither Object nor Syntax is cast to Module, so a node of any
                // other kind would throw InvalidCastException here.
                var moduleNode = (GraphNode.Module)node;
                long nodeId = moduleNode.nodeId;
                Guid moduleId = moduleNode.moduleId;
                StringBuilderOperators.op_PlusDivideEquals(sb,
                    $"Module {moduleId} {{ GraphNodeId = {nodeId} }}");
            }
        }


        /// <summary>
        /// The refs are set from the root down to step. For a module, then an object, then a syntax
        /// step at position 12, the refs end up holding the module id, the object's type and name,
        /// and 12.
        /// </summary>
        internal static void updateRailMarkers(
            Forest<long, GraphNode> forest,
            FSharpRef<FSharpValueOption<Guid>> moduleId,
            FSharpRef<FSharpValueOption<Vallavan.Syntax.ObjectType>> objectType,
            FSharpRef<FSharpValueOption<string>> objectName,
            FSharpRef<FSharpValueOption<int>> position,
            GraphNode step)
        {
            FSharpValueOption<GraphNode> parent = Forest.tryFindParent<GraphNode, long>(step, forest);
            // The ancestors are handled first, so where two nodes set the same ref, the node
            // nearer to step wins.
            if (parent.IsSome)
                updateRailMarkers(forest, moduleId, objectType, objectName, position, parent.Value);

            if (step is GraphNode.Object objectNode)
            {
                objectType.Value = FSharpValueOption<Vallavan.Syntax.ObjectType>.NewValueSome(objectNode.objectType);
                objectName.Value = FSharpValueOption<string>.NewValueSome(objectNode.name);
            }
            else if (step is GraphNode.Syntax syntaxNode)
            {
                // The position is copied as it is, including ValueNone, so a syntax node without a
                // position clears any position set by an ancestor.
                position.Value = syntaxNode.position;
            }
            else
            {
                var moduleNode = (GraphNode.Module)step;
                // A ref that no node on the path sets keeps whatever value the caller put in it.
                moduleId.Value = FSharpValueOption<Guid>.NewValueSome(moduleNode.moduleId);
            }
        }


        internal static NavigatorOptions getNavigatorOptions(SemanticAnalysis.Link link)
        {
            // The options are built from the link alone, with null as the second argument, the
            // Reload policy and the Dialog error policy.
            return new NavigatorOptions(link, null, ReloadPolicy.Reload, NavigationErrorPolicy.Dialog);
        }


        internal static FSharpAsync<Unit> navigationErrorHandler(CodeGraphServiceViewModel @this, Exception ex)
        {
            // Logging and the dialog both happen when the handler is called, and the returned
            // workflow does nothing further.
            @this.workspace.Application.Logger.LogError(
                ex,
                $"Navigation error for node with ID = {@this.NodeId.Value}",
                System.Array.Empty<object>());

            @this.workspace.DialogService.ShowError(
                "Navigation error",
                $"Error navigating to node {@this.NodeId.Value}: {ex.Message}\n\nSee log for details.");

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }


        internal static void updateProgress(StartCodeGraphServiceOperationViewModel @this, ProgressInfo progress)
        {
            // The progress value and title are copied straight onto the start operation's view
            // model.
            @this.Progress = progress.Progress;
            @this.DetailTitle = progress.Title;
        }


        internal static void updateProgress(StopCodeGraphServiceOperationViewModel @this, ProgressInfo progress)
        {
            // This is the same copy as the overload above, but for the stop operation's view
            // model.
            @this.Progress = progress.Progress;
            @this.DetailTitle = progress.Title;
        }
    }
}
