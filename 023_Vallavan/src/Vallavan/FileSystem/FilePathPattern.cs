/*
 * Models a file-path filter as a closed set of cases. Each object carries an integer tag from 0 to
 * 6, and the Tag and Is* members, comparison and hashing all read it. Accept and Reject are shared
 * single instances; the other cases are nested subclasses that hold a name, a pattern, an
 * extension or two sub-patterns. Public factory methods build the cases, validating names or
 * adding a leading dot to extensions where they do. Compile turns a pattern tree into an
 * FSharpFunc<string, bool> by mapping each case to a PathPredicates object and recursing through
 * Or nodes.
 */
namespace Vallavan.FileSystem
{
  using System;
  using System.Collections;
  using System.Diagnostics;
  using System.Text.RegularExpressions;
  using FileSystemHelpers;
  using Microsoft.FSharp.Core;

  using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

  [Serializable]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public partial class FilePathPattern : IEquatable<FilePathPattern>, IStructuralEquatable, IComparable<FilePathPattern>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Only the nested case classes and the two singletons call this. The tag passed in must match
    /// the case, because every Is* check, CompareTo and the default hash branch rely on the tag
    /// alone.
    /// </summary>
    internal FilePathPattern(int tag)
    {
      _tag = tag;
    }

    /// <summary>
    /// Every Accept reference is this one instance with tag 0, so reference identity and IsAccept
    /// agree. GetHashCode returns 0 for it through the default branch.
    /// </summary>
    internal static readonly FilePathPattern _unique_Accept = new FilePathPattern(0);
    internal static FilePathPattern Accept
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get
      {
        return _unique_Accept;
      }
    }
    internal bool IsAccept
    {
      get
      {
        return this.Tag == 0;
      }
    }

    /// <summary>
    /// The single Reject instance, tag 1. HasEitherLastName starts its fold from it, and its hash
    /// is 1.
    /// </summary>
    internal static readonly FilePathPattern _unique_Reject = new FilePathPattern(1);
    internal static FilePathPattern Reject
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get
      {
        return _unique_Reject;
      }
    }
    internal bool IsReject
    {
      get
      {
        return this.Tag == 1;
      }
    }

    /// <summary>
    /// The NewX factories build cases without any checks. HasLastName and HasExtension are the
    /// public methods that validate their input first.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    internal static FilePathPattern NewLastName(string item1, FSharpOption<PathComparison> item2)
    {
      return new LastName(item1, item2);
    }
    internal bool IsLastName
    {
      get
      {
        return this.Tag == 2;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    internal static FilePathPattern NewLastNamePattern(string item1, FSharpOption<PathComparison> item2)
    {
      return new LastNamePattern(item1, item2);
    }
    internal bool IsLastNamePattern
    {
      get
      {
        return this.Tag == 3;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    internal static FilePathPattern NewExtension(string item)
    {
      return new Extension(item);
    }
    internal bool IsExtension
    {
      get
      {
        return this.Tag == 4;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    internal static FilePathPattern NewParentSegment(string item1, FSharpOption<PathComparison> item2)
    {
      return new ParentSegment(item1, item2);
    }
    internal bool IsParentSegment
    {
      get
      {
        return this.Tag == 5;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    internal static FilePathPattern NewOr(FilePathPattern item1, FilePathPattern item2)
    {
      return new Or(item1, item2);
    }
    internal bool IsOr
    {
      get
      {
        return this.Tag == 6;
      }
    }

    internal int Tag
    {
      get
      {
        return _tag;
      }
    }

    /// <summary>
    /// Orders first by case tag, so an Extension (4) compared with an Or (6) yields -2 without
    /// looking at contents. Only same-case pairs reach PathPredicates.ComparePatterns, which is
    /// passed a null comparer. A null argument compares as 1.
    /// </summary>
    public int CompareTo(FilePathPattern obj)
    {
      if (this is null)
      { if (obj is null) return 0; else return -1; }
      else if (obj is null) return 1;
      else
      { int tagComparison = _tag - obj._tag; return tagComparison == 0 ? PathPredicates.ComparePatterns(this, obj, null) : tagComparison; }
    }

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type. A null object casts to a
    /// null pattern and so compares as 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((FilePathPattern)obj);
    }

    /// <summary>
    /// Starts from the case tag and folds each field in with hash = -1640531527 + fieldHash + (hash
    /// &lt;&lt; 6) + (hash &gt;&gt; 2), taking the second field first. The sum wraps silently on
    /// overflow in unchecked int arithmetic. For an Extension whose item is null: 4 &lt;&lt; 6 is
    /// 256 and 4 &gt;&gt; 2 is 1, giving -1640531527 + 0 + 257 = -1640531270. Strings use their own
    /// GetHashCode and ignore comp; the option fields go through comp.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this is not null)
        switch (this)
        {
          case FilePathPattern.LastName lastName:
            {
              int hash = 2;
              hash = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, lastName.item2) + ((hash << 6) + (hash >> 2));
              hash = -1640531527 + (lastName.item1 is null ? 0 : lastName.item1.GetHashCode()) + ((hash << 6) + (hash >> 2));
              return hash;
            }
          case FilePathPattern.LastNamePattern lastNamePattern:
            {
              int hash = 3;
              hash = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, lastNamePattern.item2) + ((hash << 6) + (hash >> 2));
              hash = -1640531527 + (lastNamePattern.item1 is null ? 0 : lastNamePattern.item1.GetHashCode()) + ((hash << 6) + (hash >> 2));
              return hash;
            }
          case FilePathPattern.Extension extension:
            {
              int hash = 4;
              hash = -1640531527 + (extension.item is null ? 0 : extension.item.GetHashCode()) + ((hash << 6) + (hash >> 2));
              return hash;
            }
          case FilePathPattern.ParentSegment parentSegment:
            {
              int hash = 5;
              hash = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, parentSegment.item2) + ((hash << 6) + (hash >> 2));
              hash = -1640531527 + (parentSegment.item1 is null ? 0 : parentSegment.item1.GetHashCode()) + ((hash << 6) + (hash >> 2));
              return hash;
            }
          case FilePathPattern.Or orPattern:
            {
              int hash = 6;
              // Hashes both sub-patterns recursively with the same comparer, so a chain of Or
              // nodes costs one call per node.
              hash = -1640531527 + orPattern.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
              hash = -1640531527 + orPattern.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
              return hash;
            }
          // Accept and Reject carry no fields, so they hash to their tag, 0 or 1.
          default:
            return _tag;
        }
      else
        return 0;
    }

    /// <summary>
    /// Passes FSharp.Core's generic equality comparer as comp.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// A null or non-pattern object is never equal. A matching object goes to the typed Equals
    /// overload with the given comparer.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      return obj is FilePathPattern obj2 && Equals(obj2, comp);
    }

    public sealed override bool Equals(object obj)
    {
      return obj is FilePathPattern obj2 && Equals(obj2);
    }

    /// <summary>
    /// Public read-only access to the internal Accept singleton; Rejects below does the same for
    /// Reject.
    /// </summary>
    public static FilePathPattern Accepts => Accept;

    public static FilePathPattern Rejects => Reject;

    /// <summary>
    /// Debugger proxy named by DebuggerTypeProxy on LastName. It shows the hidden fields as Item1
    /// and Item2; the other DebugView classes do the same for their cases.
    /// </summary>
    internal class LastNameDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FilePathPattern.LastName _obj;

      public LastNameDebugView(FilePathPattern.LastName obj)
      {
        _obj = obj;
      }

      // Properties
      public string Item1 => _obj.item1;
      public FSharpOption<PathComparison> Item2 => _obj.item2;
    }

    internal class LastNamePatternDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FilePathPattern.LastNamePattern _obj;

      public LastNamePatternDebugView(FilePathPattern.LastNamePattern obj)
      {
        _obj = obj;
      }

      // Properties
      public string Item1 => _obj.item1;
      public FSharpOption<PathComparison> Item2 => _obj.item2;
    }

    internal class ExtensionDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FilePathPattern.Extension _obj;

      public ExtensionDebugView(FilePathPattern.Extension obj)
      {
        _obj = obj;
      }

      // Properties
      public string Item => _obj.item;
    }

    internal class ParentSegmentDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FilePathPattern.ParentSegment _obj;

      public ParentSegmentDebugView(FilePathPattern.ParentSegment obj)
      {
        _obj = obj;
      }

      // Properties
      public string Item1 => _obj.item1;
      public FSharpOption<PathComparison> Item2 => _obj.item2;
    }

    internal class OrDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FilePathPattern.Or _obj;

      public OrDebugView(FilePathPattern.Or obj)
      {
        _obj = obj;
      }

      // Properties
      public FilePathPattern Item1 => _obj.item1;
      public FilePathPattern Item2 => _obj.item2;
    }

    /// <summary>
    /// Set once at construction. Its values 0 to 6 match the UnionCase numbers on the case
    /// accessors.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Renders through FSharp.Core's printf-style formatting with the %+A structured specifier.
    /// </summary>
    public override string ToString()
    {
      return PrintFormatToString<FSharpFunc<FilePathPattern, string>>(new PrintfFormat<FSharpFunc<FilePathPattern, string>, Microsoft.FSharp.Core.Unit, string, string, FilePathPattern>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Called by the DebuggerDisplay attributes. It uses the %+0.8A format rather than the %+A used
    /// by ToString.
    /// </summary>
    internal object __DebugDisplay()
    {
      return PrintFormatToString<FSharpFunc<FilePathPattern, string>>((PrintfFormat<FSharpFunc<FilePathPattern, string>, Microsoft.FSharp.Core.Unit, string, string>)new PrintfFormat<FSharpFunc<FilePathPattern, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    // Properties
    public FSharpFunc<string, bool> Compile
    {
      // Builds a new predicate, and for a wildcard pattern a new Regex, on every read, with
      // nothing cached. Callers testing many paths should read it once and reuse the result. Cases
      // are tried in the order LastName, LastNamePattern, Extension, ParentSegment, Or and Reject;
      // anything left over gets AcceptAll.
      get
      {
        FSharpFunc<string, bool> func;
        if (this is FilePathPattern.LastName lastName)
        {
          string item = lastName.item1;
          FSharpOption<PathComparison> fsharpOption = lastName.item2;
          func = new PathPredicates.LastNameEquals(item, fsharpOption);
        }
        else if (this is FilePathPattern.LastNamePattern lastNamePattern)
        {
          string item = lastNamePattern.item1;
          FSharpOption<PathComparison> fsharpOption = lastNamePattern.item2;
          // A null or empty pattern matches everything rather than being turned into the regex ^$.
          if (!string.IsNullOrEmpty(item))
          {
            RegexOptions options = RegexOptions.Compiled;
            PathComparison item2 = PathComparison.CaseSensitive;
            FSharpOption<PathComparison> fsharpOption2 = FSharpOption<PathComparison>.Some(item2);
            // Case is ignored unless the comparison is exactly Some(CaseSensitive), so None also
            // ignores case.
            if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(fsharpOption, fsharpOption2))
              options |= RegexOptions.IgnoreCase;

            // Escaping makes every character literal first; the two Replace calls then turn only
            // the escaped * and ? back into wildcards. For *.txt, Regex.Escape gives \*\.txt,
            // which becomes ^.*\.txt$. With the anchors, a.txt matches and a.txt.bak does not.
            string text = Regex.Escape(item);
            string text2 = "^" + text.Replace("\\*", ".*").Replace("\\?", ".") + "$";
            // RegexOptions.Compiled makes construction costly, and construction repeats on each
            // read of Compile.
            Regex rx = new Regex(text2, options);
            func = new PathPredicates.FileNameMatches(rx);
          }
          else
            func = PathPredicates.AlwaysTrue.Instance;
        }
        else if (this is FilePathPattern.Extension extension)
        {
          string item = extension.item;
          func = new PathPredicates.HasExtension(item);
        }
        else if (this is FilePathPattern.ParentSegment parentSegment)
        {
          string item = parentSegment.item1;
          FSharpOption<PathComparison> fsharpOption = parentSegment.item2;
          func = new PathPredicates.SegmentInNonFinalPosition(item, fsharpOption);
        }
        else if (this is FilePathPattern.Or orPattern)
        {
          FilePathPattern right = orPattern.item2;
          FilePathPattern left = orPattern.item1;
          // Both sides compile eagerly and recursively before the combined predicate is built, so
          // a deep Or tree is walked in full on each read.
          FSharpFunc<string, bool> compile = left.Compile;
          FSharpFunc<string, bool> compile2 = right.Compile;
          func = new PathPredicates.EitherPredicate(compile, compile2);
        }
        else if (this.IsReject)
          func = PathPredicates.RejectAll.Instance;
        else
          func = PathPredicates.AcceptAll.Instance;

        return func;
      }
    }

    /// <summary>
    /// Wraps the two patterns in an Or node without simplifying, even when either one is Accept or
    /// Reject.
    /// </summary>
    public static FilePathPattern Either(FilePathPattern left, FilePathPattern right)
    {
      return NewOr(left, right);
    }

    /// <summary>
    /// Throws a plain Exception naming the segment when PathSyntax.IsValidPathSegment rejects it.
    /// The comparison option is stored as given.
    /// </summary>
    public static FilePathPattern HasLastName(string name, FSharpOption<PathComparison> comparison)
    {
      if (!PathSyntax.IsValidPathSegment(name))
        throw new Exception("Invalid path segment " + name);

      return NewLastName(name, comparison);
    }

    /// <summary>
    /// Unlike HasLastName, this stores the pattern without the segment check. A null or empty
    /// pattern later compiles to AlwaysTrue.
    /// </summary>
    public static FilePathPattern HasLastNamePattern(string pattern, FSharpOption<PathComparison> comparison)
    {
      return NewLastNamePattern(pattern, comparison);
    }

    /// <summary>
    /// Folds left from Reject, so names a and b give Or(Or(Reject, LastName a), LastName b), and no
    /// names gives Reject itself. Each name goes through HasLastName, so the first invalid name
    /// throws and nothing is returned.
    /// </summary>
    public static FilePathPattern HasEitherLastName(FSharpOption<PathComparison> comparison, params string[] names)
    {
      FilePathPattern result = FilePathPattern.Reject;
      int i = 0;
      while (i < names.Length)
      {
        string name = names[i];
        result = NewOr(result, HasLastName(name, comparison));
        i++;
      }
      return result;
    }

    /// <summary>
    /// Validates, then makes sure the stored value starts with a dot: txt becomes .txt, while .txt
    /// and ..txt are kept unchanged.
    /// </summary>
    public static FilePathPattern HasExtension(string extension)
    {
      if (!PathSyntax.IsValidPathSegment(extension))
        throw new Exception("Invalid path segment " + extension);

      string item = !extension.StartsWith(".") ? "." + extension : extension;

      return NewExtension(item);
    }

    /// <summary>
    /// Stores the segment name and comparison without the validity check that HasLastName and
    /// HasExtension apply.
    /// </summary>
    public static FilePathPattern HasParentSegment(string segmentName, FSharpOption<PathComparison> comparison)
    {
      return NewParentSegment(segmentName, comparison);
    }

    /// <summary>
    /// Case 2 holds the exact last name and optional comparison that Compile passes to
    /// PathPredicates.LastNameEquals.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(LastNameDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class LastName : FilePathPattern
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item1;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<PathComparison> item2;

      [DebuggerNonUserCode]
      internal LastName(string item1, FSharpOption<PathComparison> item2) : base(2)
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      // Properties
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      internal string Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return item1;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
      [DebuggerNonUserCode]
      internal FSharpOption<PathComparison> Item2
      {
        [DebuggerNonUserCode]
        get
        {
          return item2;
        }
      }
    }

    /// <summary>
    /// Case 3 holds a pattern in which Compile treats only * and ? as special.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(LastNamePatternDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class LastNamePattern : FilePathPattern
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item1;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<PathComparison> item2;

      [DebuggerNonUserCode]
      internal LastNamePattern(string item1, FSharpOption<PathComparison> item2) : base(3)
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      // Properties
      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      internal string Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return item1;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
      [DebuggerNonUserCode]
      internal FSharpOption<PathComparison> Item2
      {
        [DebuggerNonUserCode]
        get
        {
          return item2;
        }
      }
    }

    /// <summary>
    /// Case 4 holds the extension string. It begins with a dot only when built through
    /// HasExtension, not when built through NewExtension directly.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(ExtensionDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class Extension : FilePathPattern
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      [DebuggerNonUserCode]
      internal Extension(string item) : base(4)
      {
        this.item = item;
      }

      // Properties
      [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
      [DebuggerNonUserCode]
      internal string Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }

    /// <summary>
    /// Case 5 holds a segment name and comparison, which Compile turns into a
    /// PathPredicates.SegmentInNonFinalPosition.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(ParentSegmentDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class ParentSegment : FilePathPattern
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item1;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<PathComparison> item2;

      [DebuggerNonUserCode]
      internal ParentSegment(string item1, FSharpOption<PathComparison> item2) : base(5)
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      // Properties
      [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
      [DebuggerNonUserCode]
      internal string Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return item1;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
      [DebuggerNonUserCode]
      internal FSharpOption<PathComparison> Item2
      {
        [DebuggerNonUserCode]
        get
        {
          return item2;
        }
      }
    }

    /// <summary>
    /// Case 6 is a binary node with item1 as the left operand and item2 as the right. Callers must
    /// pass non-null children, because Compile and GetHashCode dereference both.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(OrDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class Or : FilePathPattern
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FilePathPattern item1;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FilePathPattern item2;

      [DebuggerNonUserCode]
      internal Or(FilePathPattern item1, FilePathPattern item2) : base(6)
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      // Properties
      [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
      [DebuggerNonUserCode]
      internal FilePathPattern Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return item1;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
      [DebuggerNonUserCode]
      internal FilePathPattern Item2
      {
        [DebuggerNonUserCode]
        get
        {
          return item2;
        }
      }
    }
  }
}
