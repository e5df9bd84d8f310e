/*
 * Builds F# function objects that the license and translation file view models use as command
 * handlers and predicates, each capturing its view model and, for remove and update actions, the
 * workspace. It also compares ObjectMetrics and DiffMetrics field by field with nested
 * conditionals that give false at the first mismatch. It also holds an async command whose Invoke
 * returns a delayed workflow built from an object reference view model.
 */
using System;
using static Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceMcpData;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace IxdaRio.ViewModel
{
  internal static partial class Container
  {
    /// <summary>
    /// The async variant returns FSharpAsync&lt;Unit&gt; and the plain one returns Unit. T is only
    /// passed through to the handler class as its argument type.
    /// </summary>
    internal static FSharpFunc<T, FSharpAsync<Unit>> CreateThirdPartyLicenseAsyncHandler<T>(ThirdPartyLicenseViewModel self)
    {
      return new ThirdPartyLicenseAsyncHandler<T>(self);
    }

    internal static FSharpFunc<T, Unit> CreateThirdPartyLicenseHandler<T>(ThirdPartyLicenseViewModel self)
    {
      return new ThirdPartyLicenseHandler<T>(self);
    }

    /// <summary>
    /// The remove command comes as a pair: this predicate captures only the view model, while
    /// CreateRemoveAction also captures the workspace that the action works on.
    /// </summary>
    internal static FSharpFunc<T, bool> CreateRemoveMatch<T>(ApplicableTranslationFileViewModel self)
    {
      ApplicableTranslationFileViewModel returnThis = self;
      return new RemoveMatch<T>(returnThis);
    }

    internal static FSharpFunc<T, Unit> CreateRemoveAction<T>(ApplicableTranslationFileViewModel self, IAppWorkspace workspace)
    {
      ApplicableTranslationFileViewModel returnThis = self;
      return new RemoveAction<T>(workspace, returnThis);
    }

    /// <summary>
    /// The update spec pair follows the same split as remove: the bool predicate here and the Unit
    /// action with the workspace in CreateUpdateSpecRemove.
    /// </summary>
    internal static FSharpFunc<T, bool> CreateUpdateSpecMatch<T>(ApplicableTranslationFileViewModel self)
    {
      ApplicableTranslationFileViewModel returnThis = self;
      return new UpdateSpecMatch<T>(returnThis);
    }

    internal static FSharpFunc<T, Unit> CreateUpdateSpecRemove<T>(ApplicableTranslationFileViewModel self, IAppWorkspace workspace)
    {
      ApplicableTranslationFileViewModel returnThis = self;
      return new UpdateSpecRemove<T>(workspace, returnThis);
    }

    /// <summary>
    /// Second half of the ObjectMetrics comparison, reached only after Equals has matched its nine
    /// fields. It checks ten more fields in order, ending with CyclomaticComplexity. The Unit
    /// argument is not read, and Equals passes null for it.
    /// </summary>
    internal static bool EqualsRemaining(ObjectMetrics returnThis, ObjectMetrics obj, Unit unitVar)
    {
      return returnThis.AllEvents == obj.AllEvents ? returnThis.AllFunctionCalls == obj.AllFunctionCalls ? returnThis.AllFunctionCallsLoc == obj.AllFunctionCallsLoc ? returnThis.AllGlobalVariableUsages == obj.AllGlobalVariableUsages ? returnThis.AllGlobalVariableUsagesLoc == obj.AllGlobalVariableUsagesLoc ? returnThis.AllIdentifiers == obj.AllIdentifiers ? returnThis.AllIdentifiersLoc == obj.AllIdentifiersLoc ? returnThis.AllRecordSetOperations == obj.AllRecordSetOperations ? returnThis.ControllingLoc == obj.ControllingLoc ? returnThis.CyclomaticComplexity == obj.CyclomaticComplexity : false : false : false : false : false : false : false : false : false;
    }

    /// <summary>
    /// Checks nine fields and then hands the remaining ten to EqualsRemaining, so all nineteen must
    /// match for true.
    /// </summary>
    internal static bool Equals(ObjectMetrics returnThis, ObjectMetrics obj, Unit unitVar)
    {
      return returnThis.AllLocalProcedures == obj.AllLocalProcedures ? returnThis.AllLocalProceduresLoc == obj.AllLocalProceduresLoc ? returnThis.EventHandlers == obj.EventHandlers ? returnThis.EventHandlersLoc == obj.EventHandlersLoc ? returnThis.GlobalVariablesCount == obj.GlobalVariablesCount ? returnThis.Procedures == obj.Procedures ? returnThis.ProceduresLoc == obj.ProceduresLoc ? returnThis.TotalLoc == obj.TotalLoc ? returnThis.TriggersCount == obj.TriggersCount ? EqualsRemaining(returnThis, obj, null) : false : false : false : false : false : false : false : false : false;
    }

    /// <summary>
    /// Compares ten DiffMetrics fields in order from ControllingLocDiff to TotalLocDiff, giving
    /// false at the first that differs.
    /// </summary>
    internal static bool Equals(DiffMetrics returnThis, DiffMetrics obj, Unit unitVar)
    {
      return returnThis.ControllingLocDiff == obj.ControllingLocDiff ? returnThis.CyclomaticComplexityDiff == obj.CyclomaticComplexityDiff ? returnThis.DocumentationPercentageDiff == obj.DocumentationPercentageDiff ? returnThis.FieldsWithComplexInitExprDiff == obj.FieldsWithComplexInitExprDiff ? returnThis.ImportedDotNetAssembliesDiff == obj.ImportedDotNetAssembliesDiff ? returnThis.ImportedFieldUsagesDiff == obj.ImportedFieldUsagesDiff ? returnThis.ImportedIdentifiersDiff == obj.ImportedIdentifiersDiff ? returnThis.ImportedRoutineCallsDiff == obj.ImportedRoutineCallsDiff ? returnThis.ProceduresDiff == obj.ProceduresDiff ? returnThis.TotalLocDiff == obj.TotalLocDiff : false : false : false : false : false : false : false : false : false;
    }


    // Moved unchanged from Container.CommandsAndFilters.cs: nothing builds this command, and its workflow closure Container.cbs stands nowhere.
        [Serializable]
        internal sealed class ReferenceAsyncCommand<TArg> : FSharpFunc<TArg, FSharpAsync<Unit>>
        {
            public ObjectReferenceViewModel @this;

            public override FSharpAsync<Unit> Invoke(TArg argument)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Container.cbs(this.@this));
            }
        }

  }
}
