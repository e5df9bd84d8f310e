/*
 * Equality, ordering and hashing for three tagged-union values built on F# core types.
 * IndexFileMode has two shared case instances. LocationKind is told apart only by an integer tag.
 * LZ4StreamMode has two data-free singleton cases and a MemoryCopy case carrying a recycle flag.
 * Ordering goes by case number first and then, for MemoryCopy, by the flag, with false before
 * true; null orders before any instance. Hash codes are built from the same tag and flag that
 * equality reads, so equal values always hash alike, and no instance changes after construction.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace
{
  public static partial class WorkspaceTranslationScanner
  {
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed partial class IndexFileMode : IEquatable<IndexFileMode>, IComparable<IndexFileMode>, IComparable, IStructuralEquatable, IStructuralComparable
    {
      /// <summary>
      /// Integer case number; readonly, so an instance's case is fixed once it is constructed.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// One shared instance per case, created once when the type is first used: this one from 0
      /// and the next from 1.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly IndexFileMode _unique_Use = new(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly IndexFileMode _unique_DoNotUse = new(1);
    }

    public sealed partial class LocationKind : IEquatable<LocationKind>, IComparable<LocationKind>, IComparable, IStructuralEquatable, IStructuralComparable
    {
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        // Debugger text for this value, produced by F# structured printing of the whole object
        // rather than by ToString.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LocationKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        // The case name, so any printed or logged text changes if a case is renamed.
        return IsWorkspace ? "Workspace" : "PackageCache";
      }

      /// <summary>
      /// Orders by the case tag alone, so two values of the same case always compare as 0; null
      /// sorts before any instance, and two nulls are equal.
      /// </summary>
      public int CompareTo(LocationKind obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int thisTag = _tag;
            int thatTag = obj._tag;
            if (thisTag == thatTag)
              return 0;
            else
              return thisTag - thatTag;
          }
          // A null argument sorts before this instance.
          return 1;
        }
        else
        {
          if (obj != null)
            return -1;
          else
            return 0;
        }
      }

      public int CompareTo(object obj)
      {
        // A null argument casts to null and yields 1; a non-null object of another type makes the
        // cast throw InvalidCastException.
        return CompareTo((LocationKind)obj);
      }

      /// <summary>
      /// Gives the same ordering as the typed overload; the cast at the top throws for a non-null
      /// object of another type.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        var tupledArg = (LocationKind)obj;
        if (this != null)
        {
          if ((LocationKind)obj != null)
          {
            LocationKind x = this;
            int thisTag = x._tag;
            LocationKind x_1 = tupledArg;
            int thatTag = x_1._tag;
            if (thisTag == thatTag)
              return 0;
            else
              return thisTag - thatTag;
          }
          return 1;
        }
        else
        {
          if ((LocationKind)obj != null)
            return -1;
          else
            return 0;
        }
      }

      /// <summary>
      /// Equals looks only at the tag, so the tag by itself is a valid hash: values of the same
      /// case always get the same number.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          LocationKind _this = this;
          int thisTag = _this._tag;
          return thisTag;
        }
        else
          return 0;
      }

      public sealed override int GetHashCode()
      {
        // Routes through the F# generic equality comparer so both hash overloads return the same
        // value.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Same rule as the typed Equals: equal when both tags match, and null equals only null.
      /// </summary>
      public bool Equals(LocationKind obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            LocationKind x = this;
            int thisTag = x._tag;
            LocationKind x_1 = obj;
            int thatTag = x_1._tag;
            bool pat_res = thisTag == thatTag;
            return pat_res;
          }
          return false;
        }
        else
          return !(obj != null);
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        LocationKind tmp = this;
        // Null and objects of other types fail the type test and are never equal.
        if (obj is LocationKind)
          return tmp.Equals((LocationKind)obj, comp);
        return false;
      }

      public bool Equals(LocationKind obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            LocationKind x = this;
            int thisTag = x._tag;
            LocationKind x_1 = obj;
            int thatTag = x_1._tag;
            return thisTag == thatTag;
          }
          return false;
        }
        else
          return !(obj != null);
      }

      public sealed override bool Equals(object obj)
      {
        if (obj is LocationKind)
          return Equals((LocationKind)obj);
        return false;
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class LZ4StreamMode : IEquatable<LZ4StreamMode>, IComparable<LZ4StreamMode>, IComparable, IStructuralEquatable, IStructuralComparable
    {
      /// <summary>
      /// Direct and Buffer carry no data, so each has one shared instance that its property
      /// returns; MemoryCopy values are new objects, so compare them with Equals, not by reference.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LZ4StreamMode _unique_Direct = new _Direct();
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LZ4StreamMode _unique_Buffer = new _Buffer();

      /// <summary>
      /// The internal constructor stops other assemblies from deriving new cases; the
      /// DynamicDependency attribute keeps this type's fields, nested case types and properties
      /// from being trimmed away.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LZ4StreamMode))]
      [DebuggerNonUserCode]
      internal LZ4StreamMode()
      {
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static LZ4StreamMode Direct { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Direct; } }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsDirect
      {
        [DebuggerNonUserCode]
        get { return this is _Direct; }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static LZ4StreamMode Buffer { [DebuggerNonUserCode][CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_Buffer; } }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsBuffer
      {
        [DebuggerNonUserCode]
        get { return this is _Buffer; }
      }

      /// <summary>
      /// Allocates a new MemoryCopy on every call; two results with the same flag are Equals and
      /// hash alike, but are distinct references.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      [DebuggerNonUserCode]
      public static LZ4StreamMode NewMemoryCopy(bool _recycle) => new MemoryCopy(_recycle);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsMemoryCopy
      {
        [DebuggerNonUserCode]
        get { return this is MemoryCopy; }
      }

      /// <summary>
      /// Case number derived from the runtime type, not stored: 0 Direct, 1 Buffer, 2 MemoryCopy.
      /// Comparison, equality and hashing below use the same mapping.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          // MemoryCopy is tested first; any instance that is neither MemoryCopy nor _Buffer falls
          // through to 0.
          if (this is MemoryCopy)
            return 2;
          else if (this is _Buffer)
            return 1;
          else
            return 0;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        // Debugger text via F# structured printing; ToString below uses the plain "%+A" form
        // instead.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LZ4StreamMode, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        // Structured printing shows the case name, and for MemoryCopy also its recycle field, so
        // the text differs between the two flag values.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LZ4StreamMode, string>, Unit, string, string, LZ4StreamMode>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Compares case numbers first, then the recycle flag when both are MemoryCopy; null sorts
      /// before any instance.
      /// </summary>
      public int CompareTo(LZ4StreamMode obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int thisTagged;
            LZ4StreamMode _2 = this;
            if (_2 is MemoryCopy)
              thisTagged = 2;
            else if (_2 is _Buffer)
              thisTagged = 1;
            else
              thisTagged = 0;
            int thatTagged;
            LZ4StreamMode _3 = obj;
            if (_3 is MemoryCopy)
              thatTagged = 2;
            else if (_3 is _Buffer)
              thatTagged = 1;
            else
              thatTagged = 0;
            // Tags are 0 to 2, so the subtraction cannot overflow; for example Direct against
            // MemoryCopy gives 0 - 2 = -2. With equal tags only MemoryCopy has data: the flag
            // counts as 1 or 0, so MemoryCopy(true) against MemoryCopy(false) gives 1 - 0 = 1.
            // Casting obj is sound because an equal tag means obj is a MemoryCopy too.
            int c = thisTagged != thatTagged ? thisTagged - thatTagged : !(this is MemoryCopy) ? 0 : (((MemoryCopy)this)._recycle ? 1 : 0) - (((MemoryCopy)obj)._recycle ? 1 : 0);
            return c;
          }
          // A null argument sorts before this instance.
          return 1;
        }
        else
        {
          if (obj != null)
            return -1;
          else
            return 0;
        }
      }

      public int CompareTo(object obj)
      {
        return CompareTo((LZ4StreamMode)obj);
      }

      public int CompareTo(object obj, IComparer comp)
      {
        // A non-null object of another type makes this cast throw InvalidCastException; a null
        // casts to null and orders first.
        var tupledArg = (LZ4StreamMode)obj;
        if (this != null)
        {
          if ((LZ4StreamMode)obj != null)
          {
            int thisTagged;
            LZ4StreamMode _2 = this;
            if (_2 is MemoryCopy)
              thisTagged = 2;
            else if (_2 is _Buffer)
              thisTagged = 1;
            else
              thisTagged = 0;
            int thatTagged;
            LZ4StreamMode _3 = tupledArg;
            if (_3 is MemoryCopy)
              thatTagged = 2;
            else if (_3 is _Buffer)
              thatTagged = 1;
            else
              thatTagged = 0;
            // Same rule as the typed CompareTo, so both overloads sort a collection identically.
            int c = thisTagged != thatTagged ? thisTagged - thatTagged : !(this is MemoryCopy) ? 0 : (((MemoryCopy)this)._recycle ? 1 : 0) - (((MemoryCopy)tupledArg)._recycle ? 1 : 0);
            return c;
          }
          return 1;
        }
        else
        {
          if ((LZ4StreamMode)obj != null)
            return -1;
          else
            return 0;
        }
      }

      /// <summary>
      /// Hash is built from the same tag and flag that Equals reads, so equal values always hash
      /// alike.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int tag = 0;
          if (this is MemoryCopy)
          {
            tag = 2;
            MemoryCopy x = (MemoryCopy)this;
            // For MemoryCopy, (2 << 6) + (2 >> 2) = 128, so recycle false gives -1640531527 + 128
            // = -1640531399 and recycle true gives -1640531398.
            return -1640531527 + ((x._recycle ? 1 : 0) + ((tag << 6) + (tag >> 2)));
          }
          {
            // Direct and Buffer hash to their case number, 0 or 1.
            int tag_1;
            LZ4StreamMode _2 = this;
            if (_2 is MemoryCopy)
              tag_1 = 2;
            else if (_2 is _Buffer)
              tag_1 = 1;
            else
              tag_1 = 0;
            return tag_1;
          }
        }
        else
          return 0;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equal when the case numbers match and, for MemoryCopy, the recycle flags match too; null
      /// equals only null.
      /// </summary>
      public bool Equals(LZ4StreamMode obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int thisTagged;
            LZ4StreamMode _2 = this;
            if (_2 is MemoryCopy)
              thisTagged = 2;
            else if (_2 is _Buffer)
              thisTagged = 1;
            else
              thisTagged = 0;
            int thatTagged;
            LZ4StreamMode _3 = obj;
            if (_3 is MemoryCopy)
              thatTagged = 2;
            else if (_3 is _Buffer)
              thatTagged = 1;
            else
              thatTagged = 0;
            // Casting obj to MemoryCopy is sound here because its tag matched this one's.
            bool pat_res = thisTagged == thatTagged ? !(this is MemoryCopy) ? true : ((MemoryCopy)this)._recycle == ((MemoryCopy)obj)._recycle : false;
            return pat_res;
          }
          return false;
        }
        else
          return !(obj != null);
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        LZ4StreamMode tmp = this;
        // Null and objects of other types fail the type test and are never equal.
        if (obj is LZ4StreamMode)
          return tmp.Equals((LZ4StreamMode)obj, comp);
        return false;
      }

      public bool Equals(LZ4StreamMode obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int thisTagged;
            LZ4StreamMode _2 = this;
            if (_2 is MemoryCopy)
              thisTagged = 2;
            else if (_2 is _Buffer)
              thisTagged = 1;
            else
              thisTagged = 0;
            int thatTagged;
            LZ4StreamMode _3 = obj;
            if (_3 is MemoryCopy)
              thatTagged = 2;
            else if (_3 is _Buffer)
              thatTagged = 1;
            else
              thatTagged = 0;
            // Agrees with CompareTo returning 0, so sorting and equality treat the same pairs as
            // equal.
            return thisTagged == thatTagged ? !(this is MemoryCopy) ? true : ((MemoryCopy)this)._recycle == ((MemoryCopy)obj)._recycle : false;
          }
          return false;
        }
        else
          return !(obj != null);
      }

      public sealed override bool Equals(object obj)
      {
        if (obj is LZ4StreamMode)
          return Equals((LZ4StreamMode)obj);
        return false;
      }

      /// <summary>
      /// Case type for Direct; it has no fields, so all its instances are equal to each other.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(DirectDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _Direct : LZ4StreamMode
      {
        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LZ4StreamMode))]
        [DebuggerNonUserCode]
        internal _Direct()
          : base()
        {
        }
      }

      /// <summary>
      /// Case type for Buffer; it has no fields, so all its instances are equal to each other.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(BufferDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _Buffer : LZ4StreamMode
      {
        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LZ4StreamMode))]
        [DebuggerNonUserCode]
        internal _Buffer()
          : base()
        {
        }
      }

      /// <summary>
      /// Public case type, so callers can test for it or cast to it to read recycle.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(MemoryCopyDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MemoryCopy : LZ4StreamMode
      {
        /// <summary>
        /// Set once by the constructor; the only data that separates one MemoryCopy from another in
        /// comparison, equality and hashing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _recycle;
        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LZ4StreamMode))]
        [DebuggerNonUserCode]
        internal MemoryCopy(bool _recycle)
          : base()
        {
          this._recycle = _recycle;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public bool recycle
        {
          [DebuggerNonUserCode]
          get { return _recycle; }
        }
      }

      /// <summary>
      /// Debugger proxy for Direct: it holds the value but exposes no browsable members, so nothing
      /// appears beneath it.
      /// </summary>
      [SpecialName]
      internal class DirectDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _Direct _obj;

        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LZ4StreamMode))]
        [DebuggerNonUserCode]
        public DirectDebugView(_Direct obj)
        {
          this._obj = obj;
        }
      }

      /// <summary>
      /// Debugger proxy for Buffer; like the Direct view, it shows no members.
      /// </summary>
      [SpecialName]
      internal class BufferDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _Buffer _obj;

        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LZ4StreamMode))]
        [DebuggerNonUserCode]
        public BufferDebugView(_Buffer obj)
        {
          this._obj = obj;
        }
      }

      /// <summary>
      /// Debugger proxy that shows only the recycle flag of a MemoryCopy in place of its raw
      /// fields.
      /// </summary>
      [SpecialName]
      internal class MemoryCopyDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MemoryCopy _obj;

        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LZ4StreamMode))]
        [DebuggerNonUserCode]
        public MemoryCopyDebugView(MemoryCopy obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public bool recycle
        {
          [DebuggerNonUserCode]
          get { return _obj._recycle; }
        }
      }
    }
  }
}
