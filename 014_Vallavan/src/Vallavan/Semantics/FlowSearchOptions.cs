/*
 * Holds the two inputs of a flow search, a declaration reference and a FlowDirection, as an
 * immutable record. Both values are fixed by the constructor and only read afterwards. The record
 * opts out of F# structural equality and comparison, so F# code cannot compare two instances with
 * = or sort them.
 */
using System;
using static Microsoft.FSharp.Core.Operators;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Quotations;
using Vallavan.License;
namespace Vallavan.Semantics
{
  [Serializable]
  [global::Microsoft.FSharp.Core.NoEqualityAttribute]
  [global::Microsoft.FSharp.Core.NoComparisonAttribute]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class FlowSearchOptions
  {
    /// <summary>
    /// Backing field for DeclarationReference; it is readonly, so the reference chosen at
    /// construction is the one every reader sees.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly SemanticAnalysis.DeclarationReference _declarationReference;
    /// <summary>
    /// Backing field for Direction, typed by the FlowDirection enum from the Vallavan.License
    /// namespace, and likewise set only once.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Vallavan.License.FlowDirection _direction;
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public SemanticAnalysis.DeclarationReference DeclarationReference
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      get{ return this._declarationReference;}
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public global::Vallavan.License.FlowDirection Direction
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      get{ return this._direction;}
    }
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Semantics.FlowSearchOptions))]
    public FlowSearchOptions(SemanticAnalysis.DeclarationReference declarationReference, global::Vallavan.License.FlowDirection direction)
    { _declarationReference = declarationReference ;_direction = direction; }
    /// <summary>
    /// Prints the record with F#'s %+A structured formatter, so the text shows both field names
    /// alongside their values.
    /// </summary>
    public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.FlowSearchOptions, string>>((new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.FlowSearchOptions, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Semantics.FlowSearchOptions>("%+A"))).Invoke(this); }
  }
}
