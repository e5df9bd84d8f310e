/*
 * Maps trigger events to the dependency kinds recorded for object dependencies, maps some of those
 * kinds back, and turns each kind into display text. Database and page trigger events arrive
 * wrapped in an F# value option and map forward to event-subscription kinds; an absent event
 * becomes the wildcard AnyEventSubscription. The two To...FieldTriggerEvent methods map only the
 * validate kinds back, plus the action kinds for pages, and throw for anything else.
 * ObjectDependencyTypesWithCatchAll widens a flag set so that any specific return-type or
 * event-subscription kind also brings in its matching wildcard kind. The methods keep no shared
 * state and need no particular call order.
 */
#nullable enable
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;

namespace Vallavan.Index
{
  public static class ObjectDependencyUtils
  {
    /// <summary>
    /// Maps an optional database trigger event to its event-subscription kind. For example,
    /// Some(OnBeforeDeleteEvent) gives OnBeforeDeleteEventSubscription, while an empty option gives
    /// AnyEventSubscription, so a subscription with no specific event is recorded under the
    /// wildcard.
    /// </summary>
    public static ObjectDependencyType DatabaseTriggerEventOptionToObjectDependencyType(FSharpValueOption<DatabaseTriggerEvent> triggerEventOption)
    {
      if (triggerEventOption.IsSome)
      {
        // Item is read only after IsSome has been checked, because an empty value option has no
        // item to read.
        var value = triggerEventOption.Item;
        switch (value)
        {
          case DatabaseTriggerEvent.OnBeforeInsertEvent:
            return ObjectDependencyType.OnBeforeInsertEventSubscription;

          case DatabaseTriggerEvent.OnBeforeModifyEvent:
            return ObjectDependencyType.OnBeforeModifyEventSubscription;

          case DatabaseTriggerEvent.OnBeforeDeleteEvent:
            return ObjectDependencyType.OnBeforeDeleteEventSubscription;

          case DatabaseTriggerEvent.OnBeforeRenameEvent:
            return ObjectDependencyType.OnBeforeRenameEventSubscription;

          case DatabaseTriggerEvent.OnBeforeValidateEvent:
            return ObjectDependencyType.OnBeforeValidateEventSubscription;

          case DatabaseTriggerEvent.OnAfterInsertEvent:
            return ObjectDependencyType.OnAfterInsertEventSubscription;

          case DatabaseTriggerEvent.OnAfterModifyEvent:
            return ObjectDependencyType.OnAfterModifyEventSubscription;

          case DatabaseTriggerEvent.OnAfterDeleteEvent:
            return ObjectDependencyType.OnAfterDeleteEventSubscription;

          case DatabaseTriggerEvent.OnAfterRenameEvent:
            return ObjectDependencyType.OnAfterRenameEventSubscription;

          case DatabaseTriggerEvent.OnAfterValidateEvent:
            return ObjectDependencyType.OnAfterValidateEventSubscription;

          // Reached only for a value outside the ten named events, such as an integer cast to the
          // enum. It throws rather than returning a guessed kind.
          default:
            throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Index\\ObjectDependency.fs", 108, 14);
        }
      }
      else
      {
        // The empty option is the only path to the wildcard here; every named event gets its own
        // specific kind.
        return ObjectDependencyType.AnyEventSubscription;
      }
    }

    /// <summary>
    /// Partial inverse of DatabaseTriggerEventOptionToObjectDependencyType. Only the two validate
    /// kinds map back. For example, OnAfterValidateEventSubscription gives OnAfterValidateEvent,
    /// while OnAfterInsertEventSubscription or AnyEventSubscription fall to the default branch and
    /// throw.
    /// </summary>
    public static DatabaseTriggerEvent ToDatabaseFieldTriggerEvent(ObjectDependencyType dependencyType)
    {
      switch (dependencyType)
      {
        case ObjectDependencyType.OnBeforeValidateEventSubscription:
          return DatabaseTriggerEvent.OnBeforeValidateEvent;

        case ObjectDependencyType.OnAfterValidateEventSubscription:
          return DatabaseTriggerEvent.OnAfterValidateEvent;

        // Formats the unexpected kind with %A into the message and throws through the FSharp.Core
        // failwithf helper, so no value of the declared return type is ever produced.
        default:
          return PrintfModule.PrintFormatToStringThenFail<DatabaseTriggerEvent, DatabaseTriggerEvent>(new PrintfFormat<DatabaseTriggerEvent, Unit, string, DatabaseTriggerEvent, ObjectDependencyType>("Unexpected discriminator: %A%P()", new object[] { dependencyType }, new Type[] { typeof(ObjectDependencyType) }));
      }
    }

    /// <summary>
    /// Page counterpart of the database mapping, with thirteen named events. An empty option again
    /// gives AnyEventSubscription.
    /// </summary>
    public static ObjectDependencyType PageTriggerEventOptionToObjectDependencyType(FSharpValueOption<PageTriggerEvent> triggerEventOption)
    {
      if (triggerEventOption.IsSome)
      {
        var value = triggerEventOption.Item;
        switch (value)
        {
          case PageTriggerEvent.OnOpenPageEvent:
            return ObjectDependencyType.OnOpenPageEventSubscription;

          case PageTriggerEvent.OnClosePageEvent:
            return ObjectDependencyType.OnClosePageEventSubscription;

          case PageTriggerEvent.OnAfterGetCurrRecordEvent:
            return ObjectDependencyType.OnAfterGetCurrRecordEventSubscription;

          case PageTriggerEvent.OnAfterGetRecordEvent:
            return ObjectDependencyType.OnAfterGetRecordEventSubscription;

          case PageTriggerEvent.OnNewRecordEvent:
            return ObjectDependencyType.OnNewRecordEventSubscription;

          case PageTriggerEvent.OnInsertRecordEvent:
            return ObjectDependencyType.OnInsertRecordEventSubscription;

          case PageTriggerEvent.OnModifyRecordEvent:
            return ObjectDependencyType.OnModifyRecordEventSubscription;

          case PageTriggerEvent.OnDeleteRecordEvent:
            return ObjectDependencyType.OnDeleteRecordEventSubscription;

          case PageTriggerEvent.OnQueryClosePageEvent:
            return ObjectDependencyType.OnQueryClosePageEventSubscription;

          // The two validate cases return the same kinds as the database mapping, so a stored kind
          // alone does not show whether a table event or a page event produced it. The caller has
          // to pick ToDatabaseFieldTriggerEvent or ToPageFieldTriggerEvent.
          case PageTriggerEvent.OnBeforeValidateEvent:
            return ObjectDependencyType.OnBeforeValidateEventSubscription;

          case PageTriggerEvent.OnAfterValidateEvent:
            return ObjectDependencyType.OnAfterValidateEventSubscription;

          case PageTriggerEvent.OnBeforeActionEvent:
            return ObjectDependencyType.OnBeforeActionEventSubscription;

          case PageTriggerEvent.OnAfterActionEvent:
            return ObjectDependencyType.OnAfterActionEventSubscription;

          // Reached only for a PageTriggerEvent value that matches none of the thirteen cases
          // above. It throws instead of returning a kind.
          default:
            throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Index\\ObjectDependency.fs", 130, 14);
        }
      }
      else
      {
        return ObjectDependencyType.AnyEventSubscription;
      }
    }

    /// <summary>
    /// Partial inverse of PageTriggerEventOptionToObjectDependencyType covering the validate and
    /// action kinds. For example, OnBeforeActionEventSubscription gives OnBeforeActionEvent, while
    /// OnOpenPageEventSubscription falls to the default branch and throws.
    /// </summary>
    public static PageTriggerEvent ToPageFieldTriggerEvent(ObjectDependencyType dependencyType)
    {
      switch (dependencyType)
      {
        case ObjectDependencyType.OnBeforeValidateEventSubscription:
          return PageTriggerEvent.OnBeforeValidateEvent;

        case ObjectDependencyType.OnAfterValidateEventSubscription:
          return PageTriggerEvent.OnAfterValidateEvent;

        case ObjectDependencyType.OnBeforeActionEventSubscription:
          return PageTriggerEvent.OnBeforeActionEvent;

        case ObjectDependencyType.OnAfterActionEventSubscription:
          return PageTriggerEvent.OnAfterActionEvent;

        // Any kind other than the four above throws a formatted failure, the same way the database
        // inverse does.
        default:
          return PrintfModule.PrintFormatToStringThenFail<PageTriggerEvent, PageTriggerEvent>(new PrintfFormat<PageTriggerEvent, Unit, string, PageTriggerEvent, ObjectDependencyType>("Unexpected discriminator: %A%P()", new object[] { dependencyType }, new Type[] { typeof(ObjectDependencyType) }));
      }
    }

    /// <summary>
    /// Adds wildcard kinds implied by specific ones. For example, {ReturnTypeLocal,
    /// OnAfterInsertEventSubscription} becomes that set plus AnyReturnType and
    /// AnyEventSubscription, and {Variable} comes back unchanged. An input that already holds a
    /// wildcard simply has it added again.
    /// </summary>
    public static Flags64<ObjectDependencyType> ObjectDependencyTypesWithCatchAll(Flags64<ObjectDependencyType> dependencyTypes)
    {
      // Each step keeps the value returned by Add and passes it on, so the event check below sees
      // the set as the return-type step left it.
      var dependencyTypesWithCatchAll0 = dependencyTypes;
      // Any of the four visibility-specific return types qualifies; one match is enough.
      if (dependencyTypesWithCatchAll0.Item(ObjectDependencyType.ReturnTypeGlobal) || dependencyTypesWithCatchAll0.Item(ObjectDependencyType.ReturnTypeInternal) || dependencyTypesWithCatchAll0.Item(ObjectDependencyType.ReturnTypeLocal) || dependencyTypesWithCatchAll0.Item(ObjectDependencyType.ReturnTypeProtected))
      {
        dependencyTypesWithCatchAll0 = dependencyTypesWithCatchAll0.Add(ObjectDependencyType.AnyReturnType);
      }

      // AnyReturnType is not in the event list below, so running the return-type step first does
      // not change whether AnyEventSubscription gets added.
      var dependencyTypesWithCatchAll = dependencyTypesWithCatchAll0;
      // Lists all 21 specific kinds that the two forward mappings can return, which is every
      // event-subscription kind except the wildcard. A new event kind has to be added here too, or
      // sets holding it will not gain AnyEventSubscription.
      if (dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnBeforeInsertEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnBeforeModifyEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnBeforeRenameEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnBeforeDeleteEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnAfterInsertEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnAfterModifyEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnAfterRenameEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnAfterDeleteEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnBeforeValidateEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnAfterValidateEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnOpenPageEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnClosePageEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnAfterGetCurrRecordEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnAfterGetRecordEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnNewRecordEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnInsertRecordEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnModifyRecordEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnDeleteRecordEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnQueryClosePageEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnBeforeActionEventSubscription) || dependencyTypesWithCatchAll.Item(ObjectDependencyType.OnAfterActionEventSubscription))
      {
        return dependencyTypesWithCatchAll.Add(ObjectDependencyType.AnyEventSubscription);
      }

      // No event-subscription kind was present, so the result is the input, possibly with
      // AnyReturnType added.
      return dependencyTypesWithCatchAll;
    }

    /// <summary>
    /// Builds display text for a dependency kind. Most kinds return their own name, but some texts
    /// add detail or differ from the member name, so the output cannot be parsed back by enum name.
    /// </summary>
    public static string ToString(ObjectDependencyType typ)
    {
      switch (typ)
      {
        case ObjectDependencyType.ObjectReferenceProperty:
          return "ObjectReferenceProperty";

        case ObjectDependencyType.SourceTableProperty:
          return "SourceTableProperty";

        case ObjectDependencyType.InterfaceImplementationProperty:
          return "InterfaceImplementationProperty";

        case ObjectDependencyType.PageCustomizationProperty:
          return "PageCustomizationProperty";

        case ObjectDependencyType.TableRelationProperty:
          return "TableRelationProperty";

        case ObjectDependencyType.PermissionProperty:
          return "PermissionProperty";

        case ObjectDependencyType.CalcFormulaProperty:
          return "CalcFormulaProperty";

        case ObjectDependencyType.Variable:
          return "Variable";

        case ObjectDependencyType.Parameter:
          return "Parameter";

        // Return-type kinds share the word ReturnType and show their visibility in parentheses.
        case ObjectDependencyType.ReturnTypeLocal:
          return "ReturnType (local)";

        case ObjectDependencyType.ReturnTypeProtected:
          return "ReturnType (protected)";

        case ObjectDependencyType.ReturnTypeInternal:
          return "ReturnType (internal)";

        case ObjectDependencyType.ReturnTypeGlobal:
          return "ReturnType (global)";

        case ObjectDependencyType.Field:
          return "Field";

        case ObjectDependencyType.CodeObjectName:
          return "CodeObjectName";

        case ObjectDependencyType.CodeObjectId:
          return "CodeObjectId";

        // Each event-subscription kind is shown as EventSubscription{TriggerEvent=...}, with the
        // trigger name and no Event suffix. For example, OnBeforeInsertEventSubscription gives
        // EventSubscription{TriggerEvent=OnBeforeInsert}.
        case ObjectDependencyType.OnBeforeInsertEventSubscription:
          return "EventSubscription{TriggerEvent=OnBeforeInsert}";

        case ObjectDependencyType.OnBeforeModifyEventSubscription:
          return "EventSubscription{TriggerEvent=OnBeforeModify}";

        case ObjectDependencyType.OnBeforeDeleteEventSubscription:
          return "EventSubscription{TriggerEvent=OnBeforeDelete}";

        case ObjectDependencyType.OnBeforeRenameEventSubscription:
          return "EventSubscription{TriggerEvent=OnBeforeRename}";

        case ObjectDependencyType.OnBeforeValidateEventSubscription:
          return "EventSubscription{TriggerEvent=OnBeforeValidate}";

        case ObjectDependencyType.OnAfterInsertEventSubscription:
          return "EventSubscription{TriggerEvent=OnAfterInsert}";

        case ObjectDependencyType.OnAfterModifyEventSubscription:
          return "EventSubscription{TriggerEvent=OnAfterModify}";

        case ObjectDependencyType.OnAfterDeleteEventSubscription:
          return "EventSubscription{TriggerEvent=OnAfterDelete}";

        case ObjectDependencyType.OnAfterRenameEventSubscription:
          return "EventSubscription{TriggerEvent=OnAfterRename}";

        case ObjectDependencyType.OnAfterValidateEventSubscription:
          return "EventSubscription{TriggerEvent=OnAfterValidate}";

        case ObjectDependencyType.OnOpenPageEventSubscription:
          return "EventSubscription{TriggerEvent=OnOpenPage}";

        case ObjectDependencyType.OnClosePageEventSubscription:
          return "EventSubscription{TriggerEvent=OnClosePage}";

        case ObjectDependencyType.OnAfterGetCurrRecordEventSubscription:
          return "EventSubscription{TriggerEvent=OnAfterGetCurrRecord}";

        case ObjectDependencyType.OnAfterGetRecordEventSubscription:
          return "EventSubscription{TriggerEvent=OnAfterGetRecord}";

        case ObjectDependencyType.OnNewRecordEventSubscription:
          return "EventSubscription{TriggerEvent=OnNewRecord}";

        case ObjectDependencyType.OnInsertRecordEventSubscription:
          return "EventSubscription{TriggerEvent=OnInsertRecord}";

        case ObjectDependencyType.OnModifyRecordEventSubscription:
          return "EventSubscription{TriggerEvent=OnModifyRecord}";

        case ObjectDependencyType.OnDeleteRecordEventSubscription:
          return "EventSubscription{TriggerEvent=OnDeleteRecord}";

        case ObjectDependencyType.OnQueryClosePageEventSubscription:
          return "EventSubscription{TriggerEvent=OnQueryClosePage}";

        case ObjectDependencyType.OnBeforeActionEventSubscription:
          return "EventSubscription{TriggerEvent=OnBeforeAction}";

        case ObjectDependencyType.OnAfterActionEventSubscription:
          return "EventSubscription{TriggerEvent=OnAfterAction}";

        case ObjectDependencyType.Extension:
          return "Extension";

        case ObjectDependencyType.Customization:
          return "Customization";

        case ObjectDependencyType.Implementation:
          return "Implementation";

        case ObjectDependencyType.ReportDataItem:
          return "ReportDataItem";

        case ObjectDependencyType.QueryDataItem:
          return "QueryDataItem";

        // The text here is TableElement, not the member name XmlPortTableElement.
        case ObjectDependencyType.XmlPortTableElement:
          return "TableElement";

        case ObjectDependencyType.PagePart:
          return "PagePart";

        case ObjectDependencyType.ControlAddIn:
          return "ControlAddIn";

        // The (*) suffix marks both wildcard kinds, the ones added by
        // ObjectDependencyTypesWithCatchAll.
        case ObjectDependencyType.AnyReturnType:
          return "AnyReturnType (*)";

        case ObjectDependencyType.AnyEventSubscription:
          return "AnyEventSubscription (*)";

        // A value not listed above, such as an undefined enum integer, throws a formatted failure
        // instead of returning text.
        default:
          return PrintfModule.PrintFormatToStringThenFail<string, string>(new PrintfFormat<string, Unit, string, string, ObjectDependencyType>("Unknown discriminator %A%P()", new object[] { typ }, new Type[] { typeof(ObjectDependencyType) }));
      }
    }
  }
}
