/*
 * Builds a flat row that describes one name-resolution outcome, with a source half, a target half
 * and two unresolved-reason fields, all strings or nullable ints. OfResult is the entry point. It
 * starts from the all-null record of CreateEmptyRecord, fills the five source fields by looking
 * the source symbol up in a WorkspaceSymbolIndex, and then hands that same instance to ApplyTarget
 * together with the result's target reference. Every value sits in a public mutable field wrapped
 * by a get/set property, so any holder of a reference can change the row after it is built.
 * ToString renders the whole record through F# structured formatting.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Diagnostics;
using global::Microsoft.FSharp.Core;

namespace IxdaRio.Reporting
{
  /// <summary>
  /// Marked as an F# record type. NoEquality and NoComparison mean F# code cannot apply = or
  /// compare to it, so rows cannot be deduplicated or sorted structurally without first projecting
  /// their fields.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.NoComparison]
  [global::Microsoft.FSharp.Core.NoEquality]
  public sealed class NameResolutionData
  {
    /// <summary>
    /// The backing fields are hidden from the debugger so only the matching properties show. They
    /// are still public, which is how OfResult reads the empty record's values directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string SourceModuleValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string SourceObjectTypeValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string SourceObjectNameValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string SourceIdValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int? SourceIdKeyValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string TargetModuleValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string TargetObjectTypeValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string TargetObjectNameValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string TargetDeclRefTypeValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string TargetIdValue;
    /// <summary>
    /// Nullable like the source key. OfResult itself passes null here and sets no target field, so
    /// any value comes from ApplyTarget or a later setter.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int? TargetIdKeyValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string TargetDataTypeValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string TargetEventValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string UnresolvedReasonNameValue;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public string UnresolvedReasonMessageValue;

    /// <summary>
    /// The index in each Field mapping (0 to 14) fixes the record's field order, which matches the
    /// constructor's parameter order. Keep both in step when adding or reordering fields.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string SourceModule
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.SourceModuleValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.SourceModuleValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public string SourceObjectType
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.SourceObjectTypeValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.SourceObjectTypeValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public string SourceObjectName
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.SourceObjectNameValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.SourceObjectNameValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public string SourceId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.SourceIdValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.SourceIdValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public int? SourceIdKey
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.SourceIdKeyValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.SourceIdKeyValue = value;
      }
    }

    /// <summary>
    /// TargetModule opens the target half at index 5. It and the target properties through index 12
    /// are null in the record OfResult builds before ApplyTarget runs.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public string TargetModule
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.TargetModuleValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.TargetModuleValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public string TargetObjectType
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.TargetObjectTypeValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.TargetObjectTypeValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public string TargetObjectName
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.TargetObjectNameValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.TargetObjectNameValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public string TargetDeclRefType
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.TargetDeclRefTypeValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.TargetDeclRefTypeValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public string TargetId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.TargetIdValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.TargetIdValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
    public int? TargetIdKey
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.TargetIdKeyValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.TargetIdKeyValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
    public string TargetDataType
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.TargetDataTypeValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.TargetDataTypeValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
    public string TargetEvent
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.TargetEventValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.TargetEventValue = value;
      }
    }

    /// <summary>
    /// The two unresolved-reason fields also start null in OfResult, and nothing in this class
    /// assigns them other than the constructor and setters.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
    public string UnresolvedReasonName
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.UnresolvedReasonNameValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.UnresolvedReasonNameValue = value;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
    public string UnresolvedReasonMessage
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.UnresolvedReasonMessageValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      set
      {
        this.UnresolvedReasonMessageValue = value;
      }
    }

    /// <summary>
    /// Stores every argument as given, with no null checks or validation, so null is an accepted
    /// value for every string and both keys.
    /// </summary>
    public NameResolutionData(string sourceModule, string sourceObjectType, string sourceObjectName, string sourceId, int? sourceIdKey, string targetModule, string targetObjectType, string targetObjectName, string targetDeclRefType, string targetId, int? targetIdKey, string targetDataType, string targetEvent, string unresolvedReasonName, string unresolvedReasonMessage)
    {
      this.SourceModuleValue = sourceModule;
      this.SourceObjectTypeValue = sourceObjectType;
      this.SourceObjectNameValue = sourceObjectName;
      this.SourceIdValue = sourceId;
      this.SourceIdKeyValue = sourceIdKey;
      this.TargetModuleValue = targetModule;
      this.TargetObjectTypeValue = targetObjectType;
      this.TargetObjectNameValue = targetObjectName;
      this.TargetDeclRefTypeValue = targetDeclRefType;
      this.TargetIdValue = targetId;
      this.TargetIdKeyValue = targetIdKey;
      this.TargetDataTypeValue = targetDataType;
      this.TargetEventValue = targetEvent;
      this.UnresolvedReasonNameValue = unresolvedReasonName;
      this.UnresolvedReasonMessageValue = unresolvedReasonMessage;
    }

    /// <summary>
    /// Applies the %+A format to this record, producing a text dump of its fields with their names.
    /// </summary>
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IxdaRio.Reporting.NameResolutionData, string>>(new Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IxdaRio.Reporting.NameResolutionData, string>, global::Microsoft.FSharp.Core.Unit, string, string>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Returns a row whose fifteen fields are all null. OfResult uses it as the source of values
    /// for every field it does not compute itself.
    /// </summary>
    internal static NameResolutionData CreateEmptyRecord()
    {
      // Typed locals give the two nulls the int? type that the constructor's key parameters
      // require.
      int? targetIdKey = null;
      int? sourceIdKey = null;
      return new global::IxdaRio.Reporting.NameResolutionData(null, null, null, null, sourceIdKey, null, null, null, null, null, targetIdKey, null, null, null, null);
    }

    /// <summary>
    /// Needs nrr.SourceSymbolValue to be a symbol known to symbols, since it is looked up three
    /// times: for the module id, the object and the name. The target side is left to ApplyTarget,
    /// which runs on the new instance before it is returned.
    /// </summary>
    public static NameResolutionData OfResult(NameResolutionResult nrr, Vallavan.Index.WorkspaceSymbolIndex symbols)
    {
      NameResolutionData nameResolutionData;
      // The target and unresolved-reason arguments below are read from this all-null record, so
      // each of them is null when ApplyTarget is called.
      NameResolutionData nameResolutionData2 = NameResolutionData.CreateEmptyRecord();
      // SourceModule is whatever the module id's ToString produces, not a separately looked-up
      // module name.
      string text = symbols.ModuleId(nrr.SourceSymbolValue).ToString();
      int sourceSymbol = nrr.SourceSymbolValue;
      // SourceObjectType is the object's ObjectType converted to a name by GetObjectTypeName.
      string text2 = global::Vallavan.Syntax.ObjectTypeExtensions.GetObjectTypeName(symbols.Object(sourceSymbol).ObjectType);
      string text3 = symbols.Name(nrr.SourceSymbolValue);
      // SourceId is taken from the identifier at the reference site, whereas SourceObjectName
      // comes from the symbol index for the source symbol.
      string name = nrr.SourceIdentifier.Name;
      // Only StartIndex of the position is kept. For an identifier that starts at index 42,
      // SourceIdKey becomes 42 and the end of the span is dropped.
      global::Vallavan.Syntax.Position position = nrr.SourceIdentifier.Position;
      // Source values go into the first five arguments. The remaining ten are copied from the
      // empty record, so the new row's target and reason fields are null.
      nameResolutionData = new IxdaRio.Reporting.NameResolutionData(text, text2, text3, name, new int?(position.StartIndex), nameResolutionData2.TargetModuleValue, nameResolutionData2.TargetObjectTypeValue, nameResolutionData2.TargetObjectNameValue, nameResolutionData2.TargetDeclRefTypeValue, nameResolutionData2.TargetIdValue, nameResolutionData2.TargetIdKeyValue, nameResolutionData2.TargetDataTypeValue, nameResolutionData2.TargetEventValue, nameResolutionData2.UnresolvedReasonNameValue, nameResolutionData2.UnresolvedReasonMessageValue);
      // ApplyTarget receives the index, this row and the result's target reference. The row is a
      // mutable reference, so any fields that call assigns are visible in what is returned, and
      // any it leaves alone stay null.
      global::SingleInstance.UsageDataLinkExtensions.ApplyTarget(symbols, nameResolutionData, nrr.TargetReference);
      // Returns the same instance that was passed to ApplyTarget, not a copy.
      return nameResolutionData;
    }
  }
}
