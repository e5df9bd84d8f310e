/*
 * Represents a value that is either an app workspace or an app, each holding one item, with value
 * equality, hashing and printed forms built on FSharp.Core helpers. The nested case constructors
 * are internal, so callers build values through NewAppWorkspace and NewApp. They then branch on
 * IsAppWorkspace, IsApp or Tag. Equality and hashing first separate the two cases by tag and then
 * defer to the held item, so two contexts match only when both the case and the item match.
 */
namespace IxdaRio.ViewModel
{
  using System;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Collections;
  using Microsoft.FSharp.Core;

  /// <summary>
  /// The constructor is internal, so no type outside this assembly can derive from this class; the
  /// nested AppWorkspace and App classes are the cases all the members below expect.
  /// </summary>
  [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), RequireQualifiedAccess, NoComparison, DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class ExploreFileProviderContext : IEquatable<ExploreFileProviderContext>, IStructuralEquatable
  {
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExploreFileProviderContext))]
    [DebuggerNonUserCode]
    internal ExploreFileProviderContext()
    {
    }
    /// <summary>
    /// Case 0. The workspace is wrapped as given, with no null check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ExploreFileProviderContext NewAppWorkspace(IAppWorkspace item)
    {
      return new AppWorkspace(item);
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAppWorkspace => this is AppWorkspace;
    /// <summary>
    /// Case 1. The app is wrapped as given, with no null check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ExploreFileProviderContext NewApp(IApp item)
    {
      return new App(item);
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsApp => this is App;
    /// <summary>
    /// Gives 1 for App and 0 for anything else, matching the case numbers on the factory methods.
    /// </summary>
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => this is App ? 1 : 0;
    [SpecialName, DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      // The %+0.8A format prints the case name with its item in structured form; DebuggerDisplay
      // shows this text.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExploreFileProviderContext, string>>(new PrintfFormat<FSharpFunc<ExploreFileProviderContext, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExploreFileProviderContext, string>>(new PrintfFormat<FSharpFunc<ExploreFileProviderContext, string>, Unit, string, string, ExploreFileProviderContext>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Mixes the case tag into the item's hash, so an AppWorkspace and an App whose items hash
    /// alike still get different hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int hash = 0;
      int combined;
      if (this is AppWorkspace)
      {
        AppWorkspace App_workspace = (AppWorkspace) this;
        // Seed 0 for case 0: both shifts give 0, so the result is the item hash plus 2654435769.
        // An item hash of 0 gives -1640531527.
        hash = 0;
        int itemHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IAppWorkspace>(comp, App_workspace.item);
        int seed = hash;
        int value = itemHash;
        int shiftedLeft = seed << 6;
        int shiftedRight = seed >> 2;
        int mixed = shiftedLeft + shiftedRight;
        // The sum is taken in long so it cannot overflow, then the cast to int keeps the low 32
        // bits and can wrap into negative values.
        combined = (int) ((long) value + (long) mixed + 2654435769L);
        hash = (int) (uint) combined;
      }
      else
      {
        App App = (App) this;
        // Seed 1 for case 1: 1 << 6 is 64 and 1 >> 2 is 0, so 64 is added as well. An item hash of
        // 0 gives 2654435833, which wraps to -1640531463.
        hash = 1;
        int itemHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IApp>(comp, App.item);
        int seed = hash;
        int value = itemHash;
        int shiftedLeft = seed << 6;
        int shiftedRight = seed >> 2;
        int mixed = shiftedLeft + shiftedRight;
        combined = (int) ((long) value + (long) mixed + 2654435769L);
        hash = (int) (uint) combined;
      }
      return hash;
    }

    public sealed override int GetHashCode()
    {
      // Uses FSharp.Core's generic equality comparer, so the default hash agrees with
      // Equals(object, comp) when it is given that same comparer.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Structural equality for IStructuralEquatable callers: the items are compared with the
    /// comparer passed in rather than a fixed one.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      // Any object that is not a context, including null, is unequal.
      ExploreFileProviderContext index = obj as ExploreFileProviderContext;
      if (index == null)
        return false;
      // Tags are compared before the casts below, so by then both sides are the same case and the
      // casts cannot fail.
      int otherTag = index is App ? 1 : 0;
      int thisTag = this is App ? 1 : 0;
      if (otherTag != thisTag)
        return false;
      if (this is AppWorkspace)
      {
        AppWorkspace App_workspace = (AppWorkspace) this;
        AppWorkspace App_workspace1 = (AppWorkspace) index;
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IAppWorkspace>(comp, App_workspace.item, App_workspace1.item);
      }
      App App = (App) this;
      App App1 = (App) index;
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IApp>(comp, App.item, App1.item);
    }
    /// <summary>
    /// Typed equality: items are compared with FSharp.Core's equivalence-relation generic equality
    /// instead of a supplied comparer.
    /// </summary>
    public bool Equals(ExploreFileProviderContext obj)
    {
      if (this == null)
        return obj == null;
      if (obj == null)
        return false;
      int otherTag = obj is App ? 1 : 0;
      int thisTag = this is App ? 1 : 0;
      if (otherTag != thisTag)
        return false;
      if (this is AppWorkspace)
      {
        AppWorkspace App_workspace = (AppWorkspace) this;
        AppWorkspace App_workspace1 = (AppWorkspace) obj;
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IAppWorkspace>(App_workspace.item, App_workspace1.item);
      }
      App App = (App) this;
      App App1 = (App) obj;
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IApp>(App.item, App1.item);
    }

    /// <summary>
    /// An object that is not a context becomes null through as, and the typed overload reports that
    /// as unequal.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      return this.Equals(obj as ExploreFileProviderContext);
    }

    /// <summary>
    /// Case 0, holding an IAppWorkspace. The internal constructor means code outside the assembly
    /// must create it through NewAppWorkspace.
    /// </summary>
    [Serializable, SpecialName, DebuggerTypeProxy(typeof (ExploreFileProviderContext.AppWorkspaceDebugTypeProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AppWorkspace : ExploreFileProviderContext
    {
      /// <summary>
      /// Hidden in the debugger; the value is shown through Item and the debug proxy instead.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly IAppWorkspace item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ExploreFileProviderContext))]
      [DebuggerNonUserCode]
      internal AppWorkspace(IAppWorkspace item)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public IAppWorkspace Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 1, holding an IApp. Code outside the assembly must create it through NewApp.
    /// </summary>
    [Serializable, SpecialName, DebuggerTypeProxy(typeof (ExploreFileProviderContext.AppDebugTypeProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class App : ExploreFileProviderContext
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly IApp item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ExploreFileProviderContext))]
      [DebuggerNonUserCode]
      internal App(IApp item)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public IApp Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for AppWorkspace, named by the DebuggerTypeProxy on that class; it shows only
    /// Item.
    /// </summary>
    [SpecialName]
    internal class AppWorkspaceDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ExploreFileProviderContext.AppWorkspace _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ExploreFileProviderContext))]
      [DebuggerNonUserCode]
      public AppWorkspaceDebugTypeProxy(ExploreFileProviderContext.AppWorkspace obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public IAppWorkspace Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for App, named by the DebuggerTypeProxy on that class; it shows only Item.
    /// </summary>
    [SpecialName]
    internal class AppDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ExploreFileProviderContext.App _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ExploreFileProviderContext))]
      [DebuggerNonUserCode]
      public AppDebugTypeProxy(ExploreFileProviderContext.App obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public IApp Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }
    }
  }
}
