/*
 * Holds two tag-only union types, IndexFileMode with cases Use and DoNotUse and SaveKind with
 * cases Unverified and Verified, together with the function objects that build a
 * RecyclableMemoryStreamManager and finish F# async computations. Both unions keep a single
 * integer tag and derive ordering, hashing and equality from it alone, with a cached instance per
 * case. MemoryStreamProvider creates the manager and, outside potential end-user environments,
 * turns its UsageReport event into an F# event through CreateEvent. That event is fed by
 * AddUsageReportHandler, RemoveUsageReportHandler and UsageReportHandlerFactory, and
 * UsageReportLogger is subscribed to it. The continuation classes each capture one value at
 * construction and hand it to the async activation as its successful result.
 */
#nullable enable
namespace Vallavan.Workspace
{
  public static partial class WorkspaceTranslationScanner
  {
    public sealed partial class IndexFileMode : global::System.IEquatable<global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Stores the case number; the Is properties treat 0 as Use and 1 as DoNotUse. The
      /// DynamicDependency attribute tells the trimmer to keep this type's fields, properties and
      /// nested types whenever the constructor is kept, so reflection over them, as the %A
      /// formatting below does, still finds them.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IndexFileMode(int _tag)
      {
        this._tag = _tag;
      }
      /// <summary>
      /// Returns the cached Use instance instead of allocating, so repeated reads give the same
      /// object; equality below still compares tags rather than references, so any tag-0 value
      /// counts as equal too.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode Use
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_Use;
        }
      }
      /// <summary>
      /// True only when the tag is 0; it reads the tag through the Tag property rather than the
      /// field.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsUse
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return Tag == 0;
        }
      }
      /// <summary>
      /// Returns the cached DoNotUse instance, whose tag is 1 as both its IsDoNotUse check and its
      /// UnionCase mapping show.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode DoNotUse
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_DoNotUse;
        }
      }
      /// <summary>
      /// True only for tag 1, so for the two defined cases it is the exact complement of IsUse.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsDoNotUse
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return Tag == 1;
        }
      }
      /// <summary>
      /// Exposes the raw case number that every comparison, hashing and equality member below uses;
      /// 0 is Use, 1 is DoNotUse.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _tag;
        }
      }
      /// <summary>
      /// Renders the value through F# PrintFormatToString with the "%+0.8A" format, the same
      /// structured printer ToString uses but with extra flags.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      /// <summary>
      /// Prints through the F# "%+A" structured format, which for a union case without fields
      /// writes its case name, so Use prints as "Use".
      /// </summary>
      public override string ToString()
      {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders null before any instance and instances by tag, so Use sorts before DoNotUse:
      /// Use.CompareTo(DoNotUse) returns 0 - 1 = -1 and the reverse returns 1, while two instances
      /// of the same case return 0 even if they are different objects.
      /// </summary>
      public int CompareTo(global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag2 = _tag;
            int tag21 = obj._tag;
            if (tag2 == tag21)
            {
              return 0;
            }
            else
            {
              // Subtracting tags gives the sign the IComparable contract needs; with tags of only
              // 0 and 1 the result stays within -1 to 1.
              return tag2 - tag21;
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if (obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
      /// <summary>
      /// Casts before delegating, so an argument of another type throws InvalidCastException, while
      /// null passes the cast and yields 1 from the typed overload.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode)obj);
      }
      /// <summary>
      /// Gives the same answers as the typed CompareTo, including -1 when Use is compared with
      /// DoNotUse; like CompareTo(object), a non-IndexFileMode argument fails at the cast.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp)
      {
        global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode objTyped = (global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode)obj;
        if (this != null)
        {
          if ((global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode)obj != null)
          {
            int tag2 = _tag;
            int tag21 = objTyped._tag;
            if (tag2 == tag21)
            {
              return 0;
            }
            else
            {
              return tag2 - tag21;
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if ((global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode)obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
      /// <summary>
      /// The hash is the tag itself, so Use hashes to 0 and DoNotUse to 1; values that Equals
      /// treats as equal therefore always share a hash.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          return _tag;
        }
        else
        {
          return 0;
        }
      }
      /// <summary>
      /// Routes through the IEqualityComparer overload with F#'s GenericEqualityComparer, so both
      /// hashing paths return the same tag-based value.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Equal exactly when both tags match; a null argument on an instance gives false, and the
      /// tag match alone decides the result.
      /// </summary>
      public bool Equals(global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode obj, global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag2 = _tag;
            int tag21 = obj._tag;
            return tag2 == tag21;
          }
          else
          {
            return false;
          }
        }
        else
        {
          return obj == null;
        }
      }
      /// <summary>
      /// Uses an "as" test instead of a cast, so an argument of another type or null returns false
      /// rather than throwing, unlike CompareTo(object).
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
      {
        global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode objTyped;
        if ((objTyped = obj as global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode) != null)
        {
          return Equals(objTyped, comp);
        }
        else
        {
          return false;
        }
      }
      /// <summary>
      /// Same tag test as the structural overload; this is the one IEquatable callers such as
      /// generic collections reach.
      /// </summary>
      public bool Equals(global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag2 = _tag;
            int tag21 = obj._tag;
            return tag2 == tag21;
          }
          else
          {
            return false;
          }
        }
        else
        {
          return obj == null;
        }
      }
      /// <summary>
      /// Type-tests like the structural overload, so comparing Use with SaveKind.Unverified returns
      /// false even though both carry tag 0.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode objTyped;
        if ((objTyped = obj as global::Vallavan.Workspace.WorkspaceTranslationScanner.IndexFileMode) != null)
        {
          return Equals(objTyped);
        }
        else
        {
          return false;
        }
      }
    }
    /// <summary>
    /// A second two-case union, Unverified (tag 0) and Verified (tag 1), built the same way as
    /// IndexFileMode; RequireQualifiedAccess makes F# callers write SaveKind.Verified, and
    /// DebuggerDisplay shows the __DebugDisplay text without quotes.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class SaveKind : global::System.IEquatable<global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// The only instance state; all ordering, hashing and equality come from it, and being
      /// readonly it keeps a value from changing case after construction.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// Shared instance created once when the type initializes and returned by the Unverified
      /// property, so callers reuse it.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind _unique_Unverified = new global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind(0);
      /// <summary>
      /// Tag 1 makes Verified sort after Unverified in CompareTo.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind _unique_Verified = new global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind(1);
      /// <summary>
      /// Internal, so code outside the assembly can obtain values only through the two static
      /// properties; the DynamicDependency attribute keeps fields, properties and nested types from
      /// being trimmed along with it.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SaveKind(int _tag)
      {
        this._tag = _tag;
      }
      /// <summary>
      /// Always returns the same cached tag-0 object.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind Unverified
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_Unverified;
        }
      }
      /// <summary>
      /// True only for tag 0.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsUnverified
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return Tag == 0;
        }
      }
      /// <summary>
      /// Always returns the same cached tag-1 object.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind Verified
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _unique_Verified;
        }
      }
      /// <summary>
      /// True only for tag 1, the complement of IsUnverified for the defined cases.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsVerified
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return Tag == 1;
        }
      }
      /// <summary>
      /// Raw case number that every comparison and equality member of SaveKind reads.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return _tag;
        }
      }
      /// <summary>
      /// Supplies the text for the class's DebuggerDisplay attribute, formatting through "%+0.8A",
      /// the ToString printer with extra flags.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      /// <summary>
      /// "%+A" prints the case name, for example "Verified".
      /// </summary>
      public override string ToString()
      {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Null sorts first, then by tag: Unverified.CompareTo(Verified) is 0 - 1 = -1, so sorting
      /// save kinds puts unverified entries before verified ones.
      /// </summary>
      public int CompareTo(global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag2 = _tag;
            int tag21 = obj._tag;
            if (tag2 == tag21)
            {
              return 0;
            }
            else
            {
              return tag2 - tag21;
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if (obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
      /// <summary>
      /// Direct cast: a value of another type throws InvalidCastException, while null gives 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind)obj);
      }
      /// <summary>
      /// Mirrors the typed CompareTo, returning the tag difference or the same null ordering.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp)
      {
        global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind objTyped = (global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind)obj;
        if (this != null)
        {
          if ((global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind)obj != null)
          {
            int tag2 = _tag;
            int tag21 = objTyped._tag;
            if (tag2 == tag21)
            {
              return 0;
            }
            else
            {
              return tag2 - tag21;
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if ((global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind)obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
      /// <summary>
      /// Hash equals the tag: Unverified gives 0, Verified gives 1.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          return _tag;
        }
        else
        {
          return 0;
        }
      }
      /// <summary>
      /// Returns the same value as the comparer overload, reached via GenericEqualityComparer.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Tag equality; a null argument on an instance gives false.
      /// </summary>
      public bool Equals(global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind obj, global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag2 = _tag;
            int tag21 = obj._tag;
            return tag2 == tag21;
          }
          else
          {
            return false;
          }
        }
        else
        {
          return obj == null;
        }
      }
      /// <summary>
      /// Any non-SaveKind argument, including an IndexFileMode with the same tag, gives false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
      {
        global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind objTyped;
        if ((objTyped = obj as global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind) != null)
        {
          return Equals(objTyped, comp);
        }
        else
        {
          return false;
        }
      }
      public bool Equals(global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag2 = _tag;
            int tag21 = obj._tag;
            return tag2 == tag21;
          }
          else
          {
            return false;
          }
        }
        else
        {
          return obj == null;
        }
      }
      /// <summary>
      /// Same type test as the structural overload before the tag comparison.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind objTyped;
        if ((objTyped = obj as global::Vallavan.Workspace.WorkspaceTranslationScanner.SaveKind) != null)
        {
          return Equals(objTyped);
        }
        else
        {
          return false;
        }
      }
    }
    /// <summary>
    /// Add half of the F# event built in MemoryStreamProvider: given a delegate, it attaches that
    /// delegate to the captured manager's UsageReport event.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AddUsageReportHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs>, global::Microsoft.FSharp.Core.Unit>
    {
      /// <summary>
      /// The manager whose event is wired; set once by the constructor.
      /// </summary>
      public global::Microsoft.IO.RecyclableMemoryStreamManager manager;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AddUsageReportHandler(global::Microsoft.IO.RecyclableMemoryStreamManager manager)
      {
        this.manager = manager;
      }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.EventHandler<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs> eventDelegate)
      {
        manager.UsageReport += eventDelegate;
        // Returning null stands for the F# unit value.
        return null;
      }
    }
    /// <summary>
    /// Remove half of the same event: detaches a delegate from UsageReport, which CreateEvent calls
    /// when a subscriber unsubscribes.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RemoveUsageReportHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.EventHandler<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs>, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Microsoft.IO.RecyclableMemoryStreamManager manager;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RemoveUsageReportHandler(global::Microsoft.IO.RecyclableMemoryStreamManager manager)
      {
        this.manager = manager;
      }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.EventHandler<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs> eventDelegate)
      {
        manager.UsageReport -= eventDelegate;
        return null;
      }
    }
    /// <summary>
    /// Carries a curried F# callback that takes the sender and then the event args, and exposes it
    /// as a two-argument method so it can back an EventHandler delegate.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class UsageReportCallbackInvoker
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
      public UsageReportCallbackInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
      {
        this.callback = callback;
      }
      internal void Invoke(object sender, global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs args)
      {
        // InvokeFast applies both arguments in one call when the callback supports it, avoiding
        // the intermediate function that applying the sender alone would produce.
        global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(callback, sender, args);
      }
    }
    /// <summary>
    /// Conversion function CreateEvent uses to turn an F# handler into the EventHandler delegate
    /// type the manager's event expects.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UsageReportHandlerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.EventHandler<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal UsageReportHandlerFactory()
      {
      }
      public override global::System.EventHandler<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs> Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs, global::Microsoft.FSharp.Core.Unit>> callback)
      {
        // Each call wraps the callback in a new UsageReportCallbackInvoker, so two conversions of
        // one callback give distinct delegates.
        return new global::System.EventHandler<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs>(new global::Vallavan.Workspace.WorkspaceTranslationScanner.UsageReportCallbackInvoker(callback).Invoke);
      }
      /// <summary>
      /// Holds no state, so one shared instance serves every manager.
      /// </summary>
      internal static readonly global::Vallavan.Workspace.WorkspaceTranslationScanner.UsageReportHandlerFactory UsageReportHandlerFactoryInstance = new global::Vallavan.Workspace.WorkspaceTranslationScanner.UsageReportHandlerFactory();
    }
    /// <summary>
    /// Handler subscribed in MemoryStreamProvider; writes pool byte counts each time the manager
    /// raises UsageReport.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UsageReportLogger : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs, global::Microsoft.FSharp.Core.Unit>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal UsageReportLogger()
      {
      }
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs r)
      {
        // Checks the Debug level first so the statistics record is built only when the message
        // would be written.
        if (!global::Serilog.Log.IsEnabled(global::Serilog.Events.LogEventLevel.Debug)) return null;
        // Passes the four counters in the order large-pool free, large-pool in use, small-pool
        // free, small-pool in use; the {Statistics} placeholder receives the record as one
        // structured property.
        global::Serilog.Log.Logger.Debug<RecyclableMemoryStreamStatistics<long, long, long, long>>("Translations.RecyclableMemoryStreamManager statistics:\n{Statistics}", new RecyclableMemoryStreamStatistics<long, long, long, long>(r.LargePoolFreeBytes, r.LargePoolInUseBytes, r.SmallPoolFreeBytes, r.SmallPoolInUseBytes));
        return null;
      }
      /// <summary>
      /// Shared instance; it captures nothing.
      /// </summary>
      internal static readonly global::Vallavan.Workspace.WorkspaceTranslationScanner.UsageReportLogger UsageReportLoggerInstance = new global::Vallavan.Workspace.WorkspaceTranslationScanner.UsageReportLogger();
    }
    /// <summary>
    /// Factory that creates and configures a RecyclableMemoryStreamManager on each Invoke.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MemoryStreamProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.IO.RecyclableMemoryStreamManager>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MemoryStreamProvider()
      {
      }
      /// <summary>
      /// Each call builds a new manager and returns it, so the caller decides whether one manager
      /// is shared.
      /// </summary>
      public override global::Microsoft.IO.RecyclableMemoryStreamManager Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
      {
        global::Microsoft.IO.RecyclableMemoryStreamManager manager = new global::Microsoft.IO.RecyclableMemoryStreamManager();
        // With this setting, calling ToArray on a stream from this manager throws instead of
        // copying the whole buffer into a new array, so callers must read through the stream or
        // its buffers.
        manager.Settings.ThrowExceptionOnToArray = true;
        // Usage logging is wired only when PrismEnv reports a non end-user environment; otherwise
        // the manager is returned with no UsageReport subscribers from here.
        if (!global::Vallavan.Basis.PrismEnv.IsPotentialEndUserEnvironment)
        {
          // CreateEvent assembles an F# event from the add and remove objects and the delegate
          // factory, and SubscribeToObservable attaches UsageReportLogger to it, which in turn
          // adds a delegate to manager.UsageReport.
          global::System.IDisposable disposable = global::Microsoft.FSharp.Control.CommonExtensions.SubscribeToObservable<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs>(global::Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<global::System.EventHandler<global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs>, global::Microsoft.IO.RecyclableMemoryStreamManager.UsageReportEventArgs>(new global::Vallavan.Workspace.WorkspaceTranslationScanner.AddUsageReportHandler(manager), new global::Vallavan.Workspace.WorkspaceTranslationScanner.RemoveUsageReportHandler(manager), global::Vallavan.Workspace.WorkspaceTranslationScanner.UsageReportHandlerFactory.UsageReportHandlerFactoryInstance), global::Vallavan.Workspace.WorkspaceTranslationScanner.UsageReportLogger.UsageReportLoggerInstance);
        }
        return manager;
      }
      /// <summary>
      /// Shared factory instance.
      /// </summary>
      internal static readonly global::Vallavan.Workspace.WorkspaceTranslationScanner.MemoryStreamProvider StreamManagerFactoryInstance = new global::Vallavan.Workspace.WorkspaceTranslationScanner.MemoryStreamProvider();
    }
    /// <summary>
    /// Completion step for an async that returns a Stream: it calls Success on the activation with
    /// the stream captured at construction.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StreamContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.IO.Stream>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      /// <summary>
      /// Stream captured at construction and handed back unchanged as the async result.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.IO.Stream value;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StreamContinuation(global::System.IO.Stream value)
      {
        this.value = value;
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.IO.Stream> ctxt)
      {
        // Success delivers the value to the activation's continuation, ending this step.
        return global::Microsoft.FSharp.Control.AsyncActivation<global::System.IO.Stream>.Success(ctxt, value);
      }
    }
    /// <summary>
    /// Same behaviour as StreamContinuation: calls Success with its captured stream.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AltStreamContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.IO.Stream>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.IO.Stream value;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AltStreamContinuation(global::System.IO.Stream value)
      {
        this.value = value;
      }
      /// <summary>
      /// Hands the captured stream to the activation as the result.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.IO.Stream> ctxt)
      {
        return global::Microsoft.FSharp.Control.AsyncActivation<global::System.IO.Stream>.Success(ctxt, value);
      }
    }
    /// <summary>
    /// Same behaviour as StreamContinuation: calls Success with its captured stream.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OtherStreamContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::System.IO.Stream>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.IO.Stream value;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OtherStreamContinuation(global::System.IO.Stream value)
      {
        this.value = value;
      }
      /// <summary>
      /// Hands the captured stream to the activation as the result.
      /// </summary>
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::System.IO.Stream> ctxt)
      {
        return global::Microsoft.FSharp.Control.AsyncActivation<global::System.IO.Stream>.Success(ctxt, value);
      }
    }
    /// <summary>
    /// Completion step for an async of unit that succeeds at once.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UnitAsyncFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal UnitAsyncFactory()
      {
      }
      public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
      {
        // Null is how the F# unit value is represented, so this reports success with no meaningful
        // result.
        return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
      }
      /// <summary>
      /// Shared instance, since it captures nothing.
      /// </summary>
      internal static readonly global::Vallavan.Workspace.WorkspaceTranslationScanner.UnitAsyncFactory UnitCompletionInstance = new global::Vallavan.Workspace.WorkspaceTranslationScanner.UnitAsyncFactory();
    }
    [global::System.Serializable]
    internal sealed partial class DelayedUnitAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
    {
      /// <summary>
      /// Parameterless; per its base type, the function maps the unit value to an Async of unit.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DelayedUnitAsync()
      {
      }
    }
  }
}
