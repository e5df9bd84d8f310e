using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Graph
{
  [AutoOpen]
  public static partial class BuiltInFunctionExtensions
  {
    /// <summary>
    /// Record and RecordRef names are matched through this shared set, so lookups ignore case, and
    /// "findset" counts as a read just like "FindSet".
    /// </summary>
    internal static global::System.Collections.Frozen.FrozenSet<string> tableReadFunctions
    {
      get
      {
        return global::Support.ReadFunctionSet.ReadFunctions;
      }
    }

    /// <summary>
    /// Gets the `TableManipulation` from the built-in function.
    /// </summary>
    public static FSharpValueOption<TableManipulation> TryGetTableManipulation(BuiltInFunctionDefinition definition)
    {
      // Only Record and RecordRef calls can change a table; any other type yields ValueNone, even
      // if it has a method named Insert or Delete.
      if (definition.TypeId == TypeId.Record || definition.TypeId == TypeId.RecordRef)
        {
          // Names are compared ignoring case, matching how the source language treats identifiers.
          string name = definition.Name;
          if (string.Equals("Insert", name, StringComparison.OrdinalIgnoreCase))
            return FSharpValueOption<TableManipulation>.NewValueSome(TableManipulation.Insert);
          // ModifyAll is grouped with Modify, so a bulk update raises the same modify trigger
          // events as a single-row change.
          if (string.Equals("Modify", name, StringComparison.OrdinalIgnoreCase) || string.Equals("ModifyAll", name, StringComparison.OrdinalIgnoreCase))
            return FSharpValueOption<TableManipulation>.NewValueSome(TableManipulation.Modify);
          // DeleteAll is grouped with Delete for the same reason. Rename is never returned here;
          // IsRenameFunction reports it separately.
          if (string.Equals("Delete", name, StringComparison.OrdinalIgnoreCase) || string.Equals("DeleteAll", name, StringComparison.OrdinalIgnoreCase))
            return FSharpValueOption<TableManipulation>.NewValueSome(TableManipulation.Delete);
          // Reads, Init, Validate and other Record methods are not table changes, so they give
          // ValueNone rather than an error.
          return FSharpValueOption<TableManipulation>.ValueNone;
        }
      else
        {
          return FSharpValueOption<TableManipulation>.ValueNone;
        }
    }

    /// <summary>
    /// Determines whether the built-in function performs a commit operation, such as `Commit`.
    /// </summary>
    public static bool IsCommitFunction(BuiltInFunctionDefinition definition)
    {
      // Only a Commit on the Database type counts; a member named Commit on another type returns
      // false.
      if (definition.TypeId == TypeId.Database)
        {
          return string.Equals(definition.Name, "Commit", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function reads data from tables.
    /// </summary>
    public static bool IsTableReadFunction(BuiltInFunctionDefinition definition)
    {
      // The read check is limited to record types, so a Get or Count on a list or dictionary is
      // not taken for a table read.
      if (definition.TypeId == TypeId.Record || definition.TypeId == TypeId.RecordRef)
        {
          // The set compares ignoring culture and case. An empty or unknown name simply returns
          // false.
          return tableReadFunctions.Contains(definition.Name);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function renames a record.
    /// </summary>
    public static bool IsRenameFunction(BuiltInFunctionDefinition definition)
    {
      // Rename is kept apart from TryGetTableManipulation, which never returns a Rename value for
      // any call.
      if (definition.TypeId == TypeId.Record || definition.TypeId == TypeId.RecordRef)
        {
          return string.Equals(definition.Name, "Rename", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function performs an initialization operation, such as `Init`.
    /// </summary>
    public static bool IsInitFunction(BuiltInFunctionDefinition definition)
    {
      // Init only resets fields in memory, which is why it is not counted as a table manipulation.
      if (definition.TypeId == TypeId.Record || definition.TypeId == TypeId.RecordRef)
        {
          return string.Equals(definition.Name, "Init", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function is the codeunit `Run` function.
    /// </summary>
    public static bool IsCodeunitRunFunction(BuiltInFunctionDefinition definition)
    {
      if (definition.TypeId == TypeId.Codeunit)
        {
          return string.Equals(definition.Name, "Run", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function is a `Run` or a `RunModal` function.
    /// </summary>
    public static bool IsReportRunFunction(BuiltInFunctionDefinition definition)
    {
      if (definition.TypeId == TypeId.Report)
        {
          if (string.Equals(definition.Name, "Run", StringComparison.OrdinalIgnoreCase))
            return true;
          return string.Equals(definition.Name, "RunModal", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function is the file `Open` function.
    /// </summary>
    public static bool IsOpenFunction(BuiltInFunctionDefinition definition)
    {
      if (definition.TypeId == TypeId.File)
        {
          return string.Equals(definition.Name, "Open", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the name is a built-in function which saves data as CSV, XML or JSON.
    /// </summary>
    public static bool IsSaveAsDataFormatName(string name)
    {
      // Unlike most checks here, this one tests only the name and not the type, so callers must
      // check the receiver type themselves.
      return string.Equals("SaveAsCsv", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("SaveAsXml", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("SaveAsJson", name, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Determines whether the built-in function is the file `Read` function.
    /// </summary>
    public static bool IsReadFunction(BuiltInFunctionDefinition definition)
    {
      if (definition.TypeId == TypeId.File)
        {
          return string.Equals(definition.Name, "Read", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function is the `RunRequestPage` function.
    /// </summary>
    public static bool IsRunRequestPageFunction(BuiltInFunctionDefinition definition)
    {
      if (definition.TypeId == TypeId.Report)
        {
          return string.Equals(definition.Name, "RunRequestPage", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function is a `Run` or a `RunModal` function.
    /// </summary>
    public static bool IsRunPageFunction(BuiltInFunctionDefinition definition)
    {
      if (definition.TypeId == TypeId.Page)
        {
          if (string.Equals(definition.Name, "Run", StringComparison.OrdinalIgnoreCase))
            return true;
          return string.Equals(definition.Name, "RunModal", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the name is `Run` or `RunModal`.
    /// </summary>
    public static bool IsRunName(string name)
    {
      // This is a name-only test. The caller has to confirm the receiver is a page, report,
      // codeunit or xmlport.
      return string.Equals("Run", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("RunModal", name, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Determines whether the name is a built-in function which executes, prints or saves a report.
    /// </summary>
    public static bool IsReportOutputName(string name)
    {
      // This check is name-only. SaveAsXml and SaveAsJson also appear in IsSaveAsDataFormatName,
      // so one name can match both checks.
      return string.Equals("Execute", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("Print", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("SaveAs", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("SaveAsExcel", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("SaveAsHtml", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("SaveAsPdf", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("SaveAsWord", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("SaveAsXml", name, StringComparison.OrdinalIgnoreCase)
        || string.Equals("SaveAsJson", name, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Determines whether the built-in function is an XML port `Run` function.
    /// </summary>
    public static bool IsXmlportRunFunction(BuiltInFunctionDefinition definition)
    {
      // Run, Import and Export on an xmlport are told apart by separate predicates, so each
      // returns true only for its own name.
      if (definition.TypeId == TypeId.XmlPort)
        {
          return string.Equals(definition.Name, "Run", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function is an XML port `Import` function.
    /// </summary>
    public static bool IsXmlportImportFunction(BuiltInFunctionDefinition definition)
    {
      if (definition.TypeId == TypeId.XmlPort)
        {
          return string.Equals(definition.Name, "Import", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function is an XML port `Export` function.
    /// </summary>
    public static bool IsXmlportExportFunction(BuiltInFunctionDefinition definition)
    {
      if (definition.TypeId == TypeId.XmlPort)
        {
          return string.Equals(definition.Name, "Export", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function is a `Close` function.
    /// </summary>
    public static bool IsCloseFunction(BuiltInFunctionDefinition definition)
    {
      // Close and SetRecord are checked only on pages. A Close on a File, for example, returns
      // false.
      if (definition.TypeId == TypeId.Page)
        {
          return string.Equals(definition.Name, "Close", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Determines whether the built-in function is a `SetRecord` function.
    /// </summary>
    public static bool IsSetRecordFunction(BuiltInFunctionDefinition definition)
    {
      if (definition.TypeId == TypeId.Page)
        {
          return string.Equals(definition.Name, "SetRecord", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// Resolves the object referenced by an `EnqueueBackgroundTask` call.
    /// </summary>
    public static FSharpValueOption<ObjectReference> TryResolveEnqueueTask(BuiltInFunctionDefinition @this, FSharpValueOption<Expression> argsOpt)
    {
      // Both the type and the name must match before the arguments are inspected. Otherwise the
      // arguments are never read and ValueNone is returned.
      if (@this.TypeId == TypeId.Page && string.Equals("EnqueueBackgroundTask", @this.Name, StringComparison.OrdinalIgnoreCase))
        {
          return TryResolveEnqueueTaskReference(argsOpt, null);
        }
      return FSharpValueOption<ObjectReference>.ValueNone;
    }

    /// <summary>
    /// Resolves the object referenced by a codeunit `Run` call.
    /// </summary>
    public static FSharpValueOption<ObjectReference> TryResolveRunCall(BuiltInFunctionDefinition @this, FSharpValueOption<Expression> argsOpt)
    {
      // A codeunit Run resolves its target from the arguments. If no arguments are present, the
      // result depends on the reference resolver.
      if (@this.TypeId == TypeId.Codeunit && string.Equals("Run", @this.Name, StringComparison.OrdinalIgnoreCase))
        {
          return TryResolveRunCallReference(argsOpt, null);
        }
      return FSharpValueOption<ObjectReference>.ValueNone;
    }

    /// <summary>
    /// Resolves the object referenced by a `Run` or `RunModal` call.
    /// </summary>
    public static FSharpValueOption<ObjectReference> TryResolveRunReportCall(BuiltInFunctionDefinition @this, FSharpValueOption<Expression> argsOpt)
    {
      if (@this.TypeId == TypeId.Report)
        {
          string name = @this.Name;
          if (string.Equals("Run", name, StringComparison.OrdinalIgnoreCase) || string.Equals("RunModal", name, StringComparison.OrdinalIgnoreCase))
            return TryResolveRunReportCallReference(argsOpt, null);
        }
      return FSharpValueOption<ObjectReference>.ValueNone;
    }

    /// <summary>
    /// Determines whether the built-in function is a `Validate` function.
    /// </summary>
    public static bool IsValidateFunction(BuiltInFunctionDefinition definition)
    {
      // Validate runs the field's validate trigger, so it is tracked apart from plain field
      // assignment.
      if (definition.TypeId == TypeId.Record || definition.TypeId == TypeId.RecordRef)
        {
          return string.Equals(definition.Name, "Validate", StringComparison.OrdinalIgnoreCase);
        }
      else
        {
          return false;
        }
    }

    /// <summary>
    /// The argument at the given position of a call's argument sequence, if there is one.
    /// </summary>
    internal static FSharpValueOption<Expression> TryArgument(FSharpValueOption<Expression> argsOpt, int index)
    {
      if (argsOpt.IsValueNone)
        return FSharpValueOption<Expression>.ValueNone;
      Expression rest = argsOpt.Item;
      for (int i = 0; ; i++)
        {
          Expression current = rest is Expression.ExpressionSequence sequence ? sequence.Item.Item1 : rest;
          if (i == index)
            return current.IsExpressionEmpty ? FSharpValueOption<Expression>.ValueNone : FSharpValueOption<Expression>.NewValueSome(current);
          if (rest is not Expression.ExpressionSequence next)
            return FSharpValueOption<Expression>.ValueNone;
          rest = next.Item.Item2;
        }
    }

    /// <summary>
    /// An object named by a literal argument: an id (<c>50000</c>) or a scoped name
    /// (<c>Codeunit::"Sales-Post"</c>); any other expression is resolved only at run time.
    /// </summary>
    internal static FSharpValueOption<ObjectReference> TryObjectArgument(ObjectType objectType, FSharpValueOption<Expression> argsOpt, int index)
    {
      FSharpValueOption<Expression> argument = TryArgument(argsOpt, index);
      if (argument.IsValueNone)
        return FSharpValueOption<ObjectReference>.ValueNone;
      Expression expression = argument.Item;
      while (expression is Expression.BracketedExpression bracketed)
        expression = bracketed.Item.Item1;
      if (expression is Expression.Integer id)
        return FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(objectType, Reference.NewIdReference(id.Item.Item1)));
      if (expression is Expression.BinaryOp { Item.Item2: BinaryOperator.Scope } scoped)
        {
          Expression name = scoped.Item.Item3;
          if (name is Expression.Identifier identifier)
            return FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(objectType, Reference.NewNameReference(identifier.Item.Name)));
          if (name is Expression.String text)
            return FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(objectType, Reference.NewNameReference(text.Item.Item1)));
        }
      return FSharpValueOption<ObjectReference>.ValueNone;
    }

    /// <summary>EnqueueBackgroundTask(var TaskId, CodeunitId, ...): the codeunit is the second argument.</summary>
    internal static FSharpValueOption<ObjectReference> TryResolveEnqueueTaskReference(FSharpValueOption<Expression> argsOpt, Unit _) =>
      TryObjectArgument(ObjectType.Codeunit, argsOpt, 1);

    /// <summary>Codeunit.Run(Codeunit, ...): the codeunit is the first argument.</summary>
    internal static FSharpValueOption<ObjectReference> TryResolveRunCallReference(FSharpValueOption<Expression> argsOpt, Unit _) =>
      TryObjectArgument(ObjectType.Codeunit, argsOpt, 0);

    /// <summary>Report.Run/RunModal(Report, ...): the report is the first argument.</summary>
    internal static FSharpValueOption<ObjectReference> TryResolveRunReportCallReference(FSharpValueOption<Expression> argsOpt, Unit _) =>
      TryObjectArgument(ObjectType.Report, argsOpt, 0);

    /// <summary>StartSession(var SessionId, CodeunitId, ...): the codeunit is the second argument.</summary>
    internal static FSharpValueOption<ObjectReference> TryResolveStartSessionReference(FSharpValueOption<Expression> argsOpt, Unit _) =>
      TryObjectArgument(ObjectType.Codeunit, argsOpt, 1);

    /// <summary>
    /// Resolves the object referenced by a `StartSession` call.
    /// </summary>
    public static FSharpValueOption<ObjectReference> TryResolveStartSession(BuiltInFunctionDefinition @this, FSharpValueOption<Expression> argsOpt)
    {
      // StartSession is matched only on the Session type. Its arguments name the codeunit to run
      // in the new session.
      if (@this.TypeId == TypeId.Session && string.Equals("StartSession", @this.Name, StringComparison.OrdinalIgnoreCase))
        {
          return TryResolveStartSessionReference(argsOpt, null);
        }
      return FSharpValueOption<ObjectReference>.ValueNone;
    }
  }
}
