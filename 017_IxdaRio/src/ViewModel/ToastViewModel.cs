/*
 * ToastKind is a five-case union: Success, Info, Tip, Error and Warning, numbered 0 to 4. Each
 * case has one shared instance, and equality, hashing and ordering all use only the integer tag.
 * ToastViewModel holds a toast's bindable state. Its kind chooses the status brush, the opacity
 * and which Is* flag is true. Message text, message UI, max width and the open flag are write-only
 * properties that store their values through the base ViewModel's Set, passing the field by
 * reference together with the property name.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Media;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
  [CompilationMapping(SourceConstructFlags.SumType)]
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public sealed class ToastKind :
    IEquatable<ToastKind>,
    IStructuralEquatable,
    IComparable<ToastKind>,
    IComparable,
    IStructuralComparable
  {
    /// <summary>
    /// The case index runs from 0 to 4 and matches the UnionCase numbers. It is the only state that
    /// Equals, GetHashCode and CompareTo read.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// There is one shared instance per case, and the static case properties return these instances
    /// instead of allocating new ones.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ToastKind _unique_Success = new ToastKind(0);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ToastKind _unique_Info = new ToastKind(1);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ToastKind _unique_Tip = new ToastKind(2);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ToastKind _unique_Error = new ToastKind(3);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ToastKind _unique_Warning = new ToastKind(4);

    [DynamicDependency(
      DynamicallyAccessedMemberTypes.NonPublicFields |
      DynamicallyAccessedMemberTypes.PublicFields |
      DynamicallyAccessedMemberTypes.PublicNestedTypes |
      DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
      DynamicallyAccessedMemberTypes.PublicProperties |
      DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ToastKind))]
    [DebuggerNonUserCode]
    internal ToastKind(int _tag)
    {
      this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static ToastKind Success => _unique_Success;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsSuccess
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 0;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static ToastKind Info => _unique_Info;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsInfo
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 1;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static ToastKind Tip => _unique_Tip;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTip
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 2;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static ToastKind Error => _unique_Error;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsError
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 3;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    [DebuggerNonUserCode]
    public static ToastKind Warning => _unique_Warning;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsWarning
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 4;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        return _tag;
      }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ToastKind, string>>(new PrintfFormat<FSharpFunc<ToastKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ToastKind, string>>(new PrintfFormat<FSharpFunc<ToastKind, string>, Unit, string, string, ToastKind>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders cases by declaration order using the tag difference. For example, Error (3) compared
    /// with Info (1) gives 2, and the reverse gives -2. A null argument gives 1, so null sorts
    /// first. Tags stay within 0 to 4, so the subtraction cannot overflow.
    /// </summary>
    public int CompareTo(ToastKind obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int idx = _tag;
          int idx2 = obj._tag;
          if (idx == idx2)
          {
            return 0;
          }
          else
          {
            return idx - idx2;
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
    /// The cast throws InvalidCastException for any object that is not a ToastKind; null passes
    /// through the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((ToastKind)obj);
    }

    /// <summary>
    /// The comparer is ignored; this overload gives the same ordering as the typed CompareTo.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      ToastKind obj2 = (ToastKind)obj;
      if (this != null)
      {
        if (obj2 != null)
        {
          int idx = _tag;
          int idx2 = obj2._tag;
          if (idx == idx2)
          {
            return 0;
          }
          else
          {
            return idx - idx2;
          }
        }
        else
        {
          return 1;
        }
      }
      else
      {
        if (obj2 != null)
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
    /// The hash is the tag itself, so Success hashes to 0 and Warning to 4. The comparer argument
    /// is not used.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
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

    public override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false for anything that is not a ToastKind, including null, because the type pattern
    /// fails on null.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj is ToastKind obj2)
        {
          int idx = _tag;
          int idx2 = obj2._tag;
          return idx == idx2;
        }

        return false;
      }
      else
      {
        return obj == null;
      }
    }

    public bool Equals(ToastKind obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int idx = _tag;
          int idx2 = obj._tag;
          return idx == idx2;
        }

        return false;
      }
      else
      {
        return obj == null;
      }
    }

    /// <summary>
    /// This overload checks the type and then hands off to the typed Equals, which compares tags.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj is ToastKind obj2)
      {
        return Equals(obj2);
      }

      return false;
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ToastViewModel : ViewModel
  {
    /// <summary>
    /// kind is null until it is assigned. StatusBrush, StatusOpacity and the Is* properties all
    /// dereference it, so reading any of them first throws NullReferenceException.
    /// </summary>
    internal ToastKind kind;
    internal string caption;
    /// <summary>
    /// messageText and messageUI are typed as object, so any value can be stored in them.
    /// </summary>
    internal object messageText;
    internal object messageUI;
    internal double? maxTextWidth;
    internal bool isOpen;

    /// <summary>
    /// This property is write-only. The value reaches the field only through Set, keyed by the name
    /// "MessageText".
    /// </summary>
    public object MessageText
    {
      set
      {
        Set(ref messageText, value, nameof(MessageText));
      }
    }

    public object MessageUI
    {
      set
      {
        Set(ref messageUI, value, nameof(MessageUI));
      }
    }

    /// <summary>
    /// Maps the tag to a brush: 1 Info is Black, 2 Tip is Olive, 3 Error is Red and 4 Warning is
    /// Orange. Success (0) falls to the default and is Green.
    /// </summary>
    public SolidColorBrush StatusBrush
    {
      get
      {
        switch (kind.Tag)
        {
          case 1:
            return Brushes.Black;
          case 2:
            return Brushes.Olive;
          case 3:
            return Brushes.Red;
          case 4:
            return Brushes.Orange;
          default:
            return Brushes.Green;
        }
      }
    }

    /// <summary>
    /// Info and Tip use 0.2, while Error, Warning and Success (through the default) use 0.4. For
    /// example, a Tip toast shows Olive at 0.2 opacity.
    /// </summary>
    public double StatusOpacity
    {
      get
      {
        switch (kind.Tag)
        {
          case 1:
            return 0.2;
          case 2:
            return 0.2;
          case 3:
            return 0.4;
          case 4:
            return 0.4;
          default:
            return 0.4;
        }
      }
    }

    /// <summary>
    /// The width is nullable, and a null value is passed to Set unchanged.
    /// </summary>
    public double? MaxTextWidth
    {
      set
      {
        Set(ref maxTextWidth, value, nameof(MaxTextWidth));
      }
    }

    /// <summary>
    /// Each of these flags compares kind by tag through Equals(object), so exactly one of the five
    /// is true for a non-null kind.
    /// </summary>
    public bool IsSuccess
    {
      get
      {
        return kind.Equals(ToastKind.Success);
      }
    }

    public bool IsTip
    {
      get
      {
        return kind.Equals(ToastKind.Tip);
      }
    }

    public bool IsInformation
    {
      get
      {
        return kind.Equals(ToastKind.Info);
      }
    }

    public bool IsError
    {
      get
      {
        return kind.Equals(ToastKind.Error);
      }
    }

    public bool IsWarning
    {
      get
      {
        return kind.Equals(ToastKind.Warning);
      }
    }

    /// <summary>
    /// This is write-only like the message setters and goes through Set under the name "IsOpen".
    /// </summary>
    public bool IsOpen
    {
      set
      {
        Set(ref isOpen, value, nameof(IsOpen));
      }
    }
  }
}
