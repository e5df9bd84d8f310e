/*
 * Models a three-case, F#-style union for report layouts: an empty case held as one shared
 * instance, a sequence case pairing two layouts, and a property case pairing an Identifier with a
 * Property. Callers build values through ReportLayoutEmpty, NewReportLayoutSequence and
 * NewReportLayout. They tell values apart by Tag or the Is properties, and each of those tests the
 * runtime subclass. Nesting sequence cases builds a binary tree of layouts. CompilationMapping
 * attributes number the cases 0, 1 and 2 for FSharp.Core reflection and %A printing, and the
 * nested proxy classes shape what a debugger shows for each case.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [NoEquality]
  [NoComparison]
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public abstract class ReportLayout
  {
    /// <summary>
    /// Every read of ReportLayoutEmpty returns this one instance, so all empty layouts share a
    /// single object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ReportLayout _unique_ReportLayoutEmpty = new ReportLayout._ReportLayoutEmpty();

    /// <summary>
    /// The constructor is internal, so outside assemblies cannot add cases. DynamicDependency tells
    /// the trimmer to keep the fields, properties and nested case types, which reflection and
    /// printing reach only at run time.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportLayout))]
    [DebuggerNonUserCode]
    internal ReportLayout()
    {
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static ReportLayout ReportLayoutEmpty
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [DebuggerNonUserCode] get => ReportLayout._unique_ReportLayoutEmpty;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsReportLayoutEmpty => this is ReportLayout._ReportLayoutEmpty;

    /// <summary>
    /// Stores the pair as given, with no check on either half. For example,
    /// NewReportLayoutSequence((a, ReportLayoutEmpty)) gives Tag 1, and Item.Item2 is the shared
    /// empty instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static ReportLayout NewReportLayoutSequence(
      (ReportLayout, ReportLayout) item)
    {
      return new ReportLayout.ReportLayoutSequence(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsReportLayoutSequence => this is ReportLayout.ReportLayoutSequence;

    /// <summary>
    /// Builds case 2. The factory and IsReportLayout keep the bare case name, while the nested
    /// class carries a Property suffix.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static ReportLayout NewReportLayout((Identifier, Property) item)
    {
      return new ReportLayout.ReportLayoutProperty(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsReportLayout => this is ReportLayout.ReportLayoutProperty;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      // Tests the property case first, then the sequence case, and returns 0 for everything else.
      // So the empty subclass, and any other subclass made inside this assembly, reports 0.
      [DebuggerNonUserCode]
      get
      {
        if (this is ReportLayout.ReportLayoutProperty)
          return 2;
        if (this is ReportLayout.ReportLayoutSequence)
          return 1;
        return 0;
      }
    }

    /// <summary>
    /// Debugger text comes from the same %A printer as ToString, but with a different format
    /// string.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => 
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportLayout, string>>(new PrintfFormat<FSharpFunc<ReportLayout, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() => 
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportLayout, string>>(new PrintfFormat<FSharpFunc<ReportLayout, string>, Unit, string, string, ReportLayout>("%+A")).Invoke(this);

    /// <summary>
    /// Runs the same test as IsReportLayoutEmpty. It lacks the DebuggerBrowsable Never attribute,
    /// so unlike the Is properties it shows up in debugger views.
    /// </summary>
    public bool IsEmpty => this is ReportLayout._ReportLayoutEmpty;

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (ReportLayout.ReportLayoutEmptyProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _ReportLayoutEmpty : ReportLayout
    {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportLayout))]
      [DebuggerNonUserCode]
      internal _ReportLayoutEmpty()
        : base()
      {
      }
    }

    /// <summary>
    /// Case 1 holds two child layouts as a tuple. Either child may itself be a sequence, which is
    /// how longer layouts nest.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (ReportLayout.ReportLayoutSequenceProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ReportLayoutSequence : ReportLayout
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly (ReportLayout, ReportLayout) item;

      /// <summary>
      /// The Field attribute's arguments 1, 0 mark this as field 0 of case 1 for FSharp.Core
      /// reflection.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public (ReportLayout, ReportLayout) Item
      {
        [DebuggerNonUserCode] get => this.item;
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportLayout))]
      [DebuggerNonUserCode]
      internal ReportLayoutSequence((ReportLayout, ReportLayout) item)
        : base()
      {
        this.item = item;
      }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case ReportLayout from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal (Identifier, Property) ReportLayoutItem => ((ReportLayoutProperty)this).Item;

    /// <summary>
    /// Case 2 pairs an Identifier with a Property. It exists only as a subclass, so IsReportLayout
    /// and Tag detect it by its type.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (ReportLayout.ReportLayoutPropertyProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ReportLayoutProperty : ReportLayout
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly (Identifier, Property) item;

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public (Identifier, Property) Item
      {
        [DebuggerNonUserCode] get => this.item;
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportLayout))]
      [DebuggerNonUserCode]
      internal ReportLayoutProperty((Identifier, Property) item)
        : base()
      {
        this.item = item;
      }
    }

    /// <summary>
    /// The proxy keeps a reference to the empty case but exposes no members, so a debugger shows
    /// the empty case with no fields.
    /// </summary>
    [SpecialName]
    internal class ReportLayoutEmptyProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ReportLayout._ReportLayoutEmpty _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportLayout))]
      [DebuggerNonUserCode]
      public ReportLayoutEmptyProxy(ReportLayout._ReportLayoutEmpty obj) => this._obj = obj;
    }

    [SpecialName]
    internal class ReportLayoutSequenceProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ReportLayout.ReportLayoutSequence _obj;

      /// <summary>
      /// Reads the private field directly rather than through the case's Item property. The
      /// debugger therefore shows the same tuple under the same field mapping.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public (ReportLayout, ReportLayout) Item
      {
        [DebuggerNonUserCode] get => this._obj.item;
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportLayout))]
      [DebuggerNonUserCode]
      public ReportLayoutSequenceProxy(ReportLayout.ReportLayoutSequence obj) => this._obj = obj;
    }

    [SpecialName]
    internal class ReportLayoutPropertyProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ReportLayout.ReportLayoutProperty _obj;

      /// <summary>
      /// Shows the Identifier and Property pair of case 2 to the debugger, with the same field
      /// index as the case class.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public (Identifier, Property) Item
      {
        [DebuggerNonUserCode] get => this._obj.item;
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ReportLayout))]
      [DebuggerNonUserCode]
      public ReportLayoutPropertyProxy(ReportLayout.ReportLayoutProperty obj) => this._obj = obj;
    }
  }
}
