/*
 * Represents one preprocessor directive in a compilation unit as nine nested case classes under an
 * abstract base, each holding the directive's position and, for some cases, a condition expression
 * or a preprocessor symbol. An integer tag, fixed by each case constructor, drives the Is* tests,
 * the ordering, the hashing and the equality, so each tag number and its subclass must stay
 * matched. Outside code builds values through the New* factories, because every constructor is
 * internal. Ordering, equality and hashing all walk the same per-case field layout and pass an
 * optional comparer down into the payload values. Derived properties expose the position and the
 * condition, and classify the directive, while the debug views and display hooks shape what a
 * debugger shows.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;


namespace Vallavan.Syntax
{
  /// <summary>
  /// Abstract base of the nine directive cases. Every field is readonly and is set only in a
  /// constructor, so a value's case and fields never change after construction.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public abstract class CompilerDirective : IEquatable<CompilerDirective>, IStructuralEquatable, IComparable<CompilerDirective>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only this assembly can create cases. Each nested class passes its fixed tag
    /// here.
    /// </summary>
    internal CompilerDirective(int tag)
    {
      _tag = tag;
    }

    /// <summary>
    /// The factories return the base type and store their arguments as given, with no null check on
    /// either argument.
    /// </summary>
    public static CompilerDirective NewIf(ConditionalDirectiveExpression item1, CompilationUnitPosition item2) => new If(item1, item2);
    public static CompilerDirective NewElif(ConditionalDirectiveExpression item1, CompilationUnitPosition item2) => new Elif(item1, item2);
    public static CompilerDirective NewElse(CompilationUnitPosition item) => new Else(item);
    public static CompilerDirective NewEndif(CompilationUnitPosition item) => new Endif(item);
    public static CompilerDirective NewRegion(CompilationUnitPosition item) => new Region(item);
    public static CompilerDirective NewEndRegion(CompilationUnitPosition item) => new EndRegion(item);
    public static CompilerDirective NewPragma(CompilationUnitPosition item) => new Pragma(item);
    public static CompilerDirective NewDefine(PreprocessorSymbol item1, CompilationUnitPosition item2) => new Define(item1, item2);
    public static CompilerDirective NewUndef(PreprocessorSymbol item1, CompilationUnitPosition item2) => new Undef(item1, item2);

    /// <summary>
    /// Each Is* test reads Tag instead of testing the type, so it relies on the tag numbers
    /// matching the constructors.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool IsIf => Tag == 0;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool IsElif => Tag == 1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool IsElse => Tag == 2;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool IsEndif => Tag == 3;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool IsRegion => Tag == 4;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool IsEndRegion => Tag == 5;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool IsPragma => Tag == 6;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool IsDefine => Tag == 7;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool IsUndef => Tag == 8;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base and on every case. It renders this value
    /// with F# structured printing (%A with the flags shown), so the debugger shows the case
    /// together with its fields.
    /// </summary>
    internal object __DebugDisplay()
    {
      var format = new PrintfFormat<FSharpFunc<CompilerDirective, string>, Unit, string, string, string>("%+0.8A");
      return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// Lexicographic tie-break. It keeps the first field's result unless that result is zero, and
    /// only then compares positions, so directives with equal expressions or symbols are ordered by
    /// where they occur.
    /// </summary>
    private static int ThenCompare(int first, CompilationUnitPosition left, CompilationUnitPosition right, IComparer comp)
      => first != 0 ? first : left.CompareTo(right, comp);

    /// <summary>
    /// Nested payload comparisons use F#'s generic comparer.
    /// </summary>
    public int CompareTo(CompilerDirective obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException when obj is not a directive. A null obj casts to null
    /// and is handled by the overload below.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((CompilerDirective)obj);

    public int CompareTo(object obj, IComparer comp)
    {
      var other = (CompilerDirective)obj;
      // A null other makes this value sort after it.
      if (other is null) return 1;
      // Different cases are ordered by tag alone. Comparing an If (0) with a Define (7) gives 0 -
      // 7 = -7, so the If comes first whatever the positions. Tags lie in 0..8, so the subtraction
      // cannot overflow.
      if (_tag != other._tag) return _tag - other._tag;

      // Reached only when the tags are equal, so both sides are the same subclass and one arm
      // matches. The final arm returns 0.
      return (this, other) switch
      {
        (If x, If y) => ThenCompare(x.item1.CompareTo(y.item1, comp), x.item2, y.item2, comp),
        (Elif x, Elif y) => ThenCompare(x.item1.CompareTo(y.item1, comp), x.item2, y.item2, comp),
        (Else x, Else y) => x.item.CompareTo(y.item, comp),
        (Endif x, Endif y) => x.item.CompareTo(y.item, comp),
        (Region x, Region y) => x.item.CompareTo(y.item, comp),
        (EndRegion x, EndRegion y) => x.item.CompareTo(y.item, comp),
        (Pragma x, Pragma y) => x.item.CompareTo(y.item, comp),
        (Define x, Define y) => ThenCompare(x.item1.CompareTo(y.item1, comp), x.item2, y.item2, comp),
        (Undef x, Undef y) => ThenCompare(x.item1.CompareTo(y.item1, comp), x.item2, y.item2, comp),
        _ => 0
      };
    }

    /// <summary>
    /// Mixes a running hash with a new value. For Combine(2, h), the shift terms give (2 &lt;&lt;
    /// 6) + (2 &gt;&gt; 2) = 128 + 0, so the result is h + 128 - 1640531527. Overflow wraps in the
    /// default unchecked context.
    /// </summary>
    private static int Combine(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));

    /// <summary>
    /// The hash is seeded with the case's tag number. For two-field cases the position is folded in
    /// first and the expression or symbol second, so swapping that order changes every hash.
    /// Single-field cases fold in only the position.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      switch (this)
      {
        case Elif x:
          return Combine(Combine(1, x.item2.GetHashCode(comp)), x.item1.GetHashCode(comp));
        case Else x:
          return Combine(2, x.item.GetHashCode(comp));
        case Endif x:
          return Combine(3, x.item.GetHashCode(comp));
        case Region x:
          return Combine(4, x.item.GetHashCode(comp));
        case EndRegion x:
          return Combine(5, x.item.GetHashCode(comp));
        case Pragma x:
          return Combine(6, x.item.GetHashCode(comp));
        case Define x:
          return Combine(Combine(7, x.item2.GetHashCode(comp)), x.item1.GetHashCode(comp));
        case Undef x:
          return Combine(Combine(8, x.item2.GetHashCode(comp)), x.item1.GetHashCode(comp));
        case If x:
          return Combine(Combine(0, x.item2.GetHashCode(comp)), x.item1.GetHashCode(comp));
        default:
          // Reached only by a subclass not named in the arms above.
          return 0;
      }
    }

    /// <summary>
    /// Sealed, so no case can replace this shared hashing. Payloads are hashed with F#'s generic
    /// equality comparer.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tags must match first, then each field pair is compared with comp. For Define and Undef
    /// the symbols are compared by their inner item string with ordinal string.Equals, which
    /// ignores comp.
    /// </summary>
    public bool Equals(CompilerDirective obj, IEqualityComparer comp)
    {
      // Rejecting a tag mismatch here lets the switch assume both sides are the same case.
      if (obj is null || _tag != obj._tag) return false;

      return (this, obj) switch
      {
        (If x, If y) => x.item1.Equals(y.item1, comp) && x.item2.Equals(y.item2, comp),
        (Elif x, Elif y) => x.item1.Equals(y.item1, comp) && x.item2.Equals(y.item2, comp),
        (Else x, Else y) => x.item.Equals(y.item, comp),
        (Endif x, Endif y) => x.item.Equals(y.item, comp),
        (Region x, Region y) => x.item.Equals(y.item, comp),
        (EndRegion x, EndRegion y) => x.item.Equals(y.item, comp),
        (Pragma x, Pragma y) => x.item.Equals(y.item, comp),
        (Define x, Define y) => string.Equals(x.item1.item, y.item1.item) && x.item2.Equals(y.item2, comp),
        (Undef x, Undef y) => string.Equals(x.item1.item, y.item1.item) && x.item2.Equals(y.item2, comp),
        _ => false
      };
    }

    /// <summary>
    /// Returns false for null or for objects that are not directives, instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is CompilerDirective other && Equals(other, comp);

    /// <summary>
    /// Condition of an If or Elif. For any other case it fails through the F# failwith-style
    /// helper, with "Unexpected discriminator: " followed by the %A rendering of this value. Check
    /// IsIf or IsElif before reading it.
    /// </summary>
    public ConditionalDirectiveExpression Expression => this switch
    {
      If x => x.item1,
      Elif x => x.item1,
      _ => PrintfModule.PrintFormatToStringThenFail(
             new PrintfFormat<FSharpFunc<CompilerDirective, ConditionalDirectiveExpression>, Unit, string, ConditionalDirectiveExpression>("Unexpected discriminator: %A")).Invoke(this)
    };

    /// <summary>
    /// True only for Define (7) and Undef (8), the cases whose Item1 is a PreprocessorSymbol.
    /// </summary>
    public bool HasPreprocessorSymbol => Tag == 7 || Tag == 8;

    public bool RelatesToConditionalCompilation => !(Tag == 4 || Tag == 5 || Tag == 6);

    /// <summary>
    /// Every case carries a position. If is the only case not named in the arms and is reached
    /// through the fallback cast.
    /// </summary>
    public CompilationUnitPosition CompilationUnitPosition => this switch
    {
      Elif x => x.item2,
      Else x => x.item,
      Endif x => x.item,
      Region x => x.item,
      EndRegion x => x.item,
      Pragma x => x.item,
      Define x => x.item2,
      Undef x => x.item2,
      _ => ((If)this).item2
    };

    /// <summary>
    /// Returns only the directive keyword and leaves out the expression, symbol and position, so
    /// two different If values print the same text.
    /// </summary>
    public override string ToString() => this switch
    {
      Elif => "#elif",
      Else => "#else",
      Endif => "#endif",
      Region => "#region",
      EndRegion => "#endregion",
      Pragma => "#pragma",
      Define => "#define",
      Undef => "#undef",
      _ => "#if"
    };

    /// <summary>
    /// Same case-by-case walk as the comparer overload, but payloads use their own Equals. Define
    /// and Undef still compare the symbol text ordinally.
    /// </summary>
    public bool Equals(CompilerDirective obj)
    {
      if (obj is null || _tag != obj._tag) return false;

      return (this, obj) switch
      {
        (If x, If y) => x.item1.Equals(y.item1) && x.item2.Equals(y.item2),
        (Elif x, Elif y) => x.item1.Equals(y.item1) && x.item2.Equals(y.item2),
        (Else x, Else y) => x.item.Equals(y.item),
        (Endif x, Endif y) => x.item.Equals(y.item),
        (Region x, Region y) => x.item.Equals(y.item),
        (EndRegion x, EndRegion y) => x.item.Equals(y.item),
        (Pragma x, Pragma y) => x.item.Equals(y.item),
        (Define x, Define y) => string.Equals(x.item1.item, y.item1.item) && x.item2.Equals(y.item2),
        (Undef x, Undef y) => string.Equals(x.item1.item, y.item1.item) && x.item2.Equals(y.item2),
        _ => false
      };
    }

    /// <summary>
    /// Sealed, so all cases share this equality. Null or non-directive arguments give false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is CompilerDirective other && Equals(other);

    /// <summary>
    /// Tag 0. item1 is the condition and item2 the position, both exposed through read-only Item1
    /// and Item2.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(IfDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class If : CompilerDirective
    {
      /// <summary>
      /// Hidden from the debugger, which shows these fields through IfDebugView instead.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ConditionalDirectiveExpression item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CompilationUnitPosition item2;

      internal If(ConditionalDirectiveExpression item1, CompilationUnitPosition item2) : base(0)
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      public ConditionalDirectiveExpression Item1 => item1;
      public CompilationUnitPosition Item2 => item2;
    }

    /// <summary>
    /// Tag 1, with the same condition-plus-position layout as If.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(ElifDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Elif : CompilerDirective
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ConditionalDirectiveExpression item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CompilationUnitPosition item2;

      internal Elif(ConditionalDirectiveExpression item1, CompilationUnitPosition item2) : base(1)
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      public ConditionalDirectiveExpression Item1 => item1;
      public CompilationUnitPosition Item2 => item2;
    }

    /// <summary>
    /// Tag 2, holding only a position.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(ElseDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Else : CompilerDirective
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CompilationUnitPosition item;

      internal Else(CompilationUnitPosition item) : base(2)
      {
        this.item = item;
      }

      public CompilationUnitPosition Item => item;
    }

    /// <summary>
    /// Tag 3, holding only a position.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(EndifDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Endif : CompilerDirective
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CompilationUnitPosition item;

      internal Endif(CompilationUnitPosition item) : base(3)
      {
        this.item = item;
      }

      public CompilationUnitPosition Item => item;
    }

    /// <summary>
    /// Tag 4, holding only a position. RelatesToConditionalCompilation is false for it.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(RegionDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Region : CompilerDirective
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CompilationUnitPosition item;

      internal Region(CompilationUnitPosition item) : base(4)
      {
        this.item = item;
      }

      public CompilationUnitPosition Item => item;
    }

    /// <summary>
    /// Tag 5, holding only a position. RelatesToConditionalCompilation is false for it.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(EndRegionDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class EndRegion : CompilerDirective
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CompilationUnitPosition item;

      internal EndRegion(CompilationUnitPosition item) : base(5)
      {
        this.item = item;
      }

      public CompilationUnitPosition Item => item;
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(PragmaDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Pragma : CompilerDirective
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CompilationUnitPosition item;

      internal Pragma(CompilationUnitPosition item) : base(6)
      {
        this.item = item;
      }

      public CompilationUnitPosition Item => item;
    }

    /// <summary>
    /// Tag 7. item1 is the defined symbol, and its inner string is what equality compares.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(DefineDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Define : CompilerDirective
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly PreprocessorSymbol item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CompilationUnitPosition item2;

      internal Define(PreprocessorSymbol item1, CompilationUnitPosition item2) : base(7)
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      public PreprocessorSymbol Item1 => item1;
      public CompilationUnitPosition Item2 => item2;
    }

    /// <summary>
    /// Tag 8, with the same symbol-plus-position layout as Define.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(UndefDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Undef : CompilerDirective
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly PreprocessorSymbol item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly CompilationUnitPosition item2;

      internal Undef(PreprocessorSymbol item1, CompilationUnitPosition item2) : base(8)
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      public PreprocessorSymbol Item1 => item1;
      public CompilationUnitPosition Item2 => item2;
    }

    /// <summary>
    /// Debugger proxy named by DebuggerTypeProxy on If. It forwards the hidden fields under the
    /// names Item1 and Item2.
    /// </summary>
    internal class IfDebugView
    {
      /// <summary>
      /// Hidden, so only the forwarded items appear in the debugger.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal If _obj;

      public IfDebugView(If obj)
      {
        _obj = obj;
      }

      public ConditionalDirectiveExpression Item1 => _obj.item1;
      public CompilationUnitPosition Item2 => _obj.item2;
    }

    /// <summary>
    /// Debugger proxy for Elif, with the same layout as IfDebugView.
    /// </summary>
    internal class ElifDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Elif _obj;

      public ElifDebugView(Elif obj)
      {
        _obj = obj;
      }

      public ConditionalDirectiveExpression Item1 => _obj.item1;
      public CompilationUnitPosition Item2 => _obj.item2;
    }

    /// <summary>
    /// Debugger proxy for Else, forwarding the position as Item.
    /// </summary>
    internal class ElseDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Else _obj;

      public ElseDebugView(Else obj)
      {
        _obj = obj;
      }

      public CompilationUnitPosition Item => _obj.item;
    }

    /// <summary>
    /// Debugger proxy for Endif, forwarding the position as Item.
    /// </summary>
    internal class EndifDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Endif _obj;

      public EndifDebugView(Endif obj)
      {
        _obj = obj;
      }

      public CompilationUnitPosition Item => _obj.item;
    }

    /// <summary>
    /// Debugger proxy for Region, forwarding the position as Item.
    /// </summary>
    internal class RegionDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Region _obj;

      public RegionDebugView(Region obj)
      {
        _obj = obj;
      }

      public CompilationUnitPosition Item => _obj.item;
    }

    /// <summary>
    /// Debugger proxy for EndRegion, forwarding the position as Item.
    /// </summary>
    internal class EndRegionDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal EndRegion _obj;

      public EndRegionDebugView(EndRegion obj)
      {
        _obj = obj;
      }

      public CompilationUnitPosition Item => _obj.item;
    }

    internal class PragmaDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Pragma _obj;

      public PragmaDebugView(Pragma obj)
      {
        _obj = obj;
      }

      public CompilationUnitPosition Item => _obj.item;
    }

    /// <summary>
    /// Debugger proxy for Define, forwarding the symbol and position as Item1 and Item2.
    /// </summary>
    internal class DefineDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Define _obj;

      public DefineDebugView(Define obj)
      {
        _obj = obj;
      }

      public PreprocessorSymbol Item1 => _obj.item1;
      public CompilationUnitPosition Item2 => _obj.item2;
    }

    /// <summary>
    /// Debugger proxy for Undef, forwarding the symbol and position as Item1 and Item2.
    /// </summary>
    internal class UndefDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Undef _obj;

      public UndefDebugView(Undef obj)
      {
        _obj = obj;
      }

      public PreprocessorSymbol Item1 => _obj.item1;
      public CompilationUnitPosition Item2 => _obj.item2;
    }
  }
}
