/*
 * Represents a parsed workspace query as an F#-style tagged union. It has one shared Empty value
 * plus five subclasses (Fuzzy, IdName, OfType, Exact, Contains), each carrying its own payload and
 * an integer tag naming the case. Every constructor is internal, so callers build values only
 * through the Empty property and the static New* factories. They then tell cases apart with the
 * Is* properties, Tag or type patterns. OfType holds two nested queries, so values form trees that
 * the structural hash walks recursively, while the object Equals overloads forward to the typed
 * Equals overloads of this partial class.
 */
namespace Vallavan.Services.WorkspaceQuery {
  using Microsoft.FSharp.Core;
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Collections;
  using System.Collections.Generic;
  using Vallavan.Basis;
  using Vallavan.Syntax;

  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public partial class ParsedQuery : IEquatable<ParsedQuery>, IStructuralEquatable {
    /// <summary>
    /// Case discriminator fixed at construction: 0 Empty, 1 Fuzzy, 2 IdName, 3 OfType, 4 Exact, 5
    /// Contains. Every Is* property and the hash fallback read it, so a new case needs its own
    /// number here, in its base call and in its CompilationMapping attributes.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// DynamicDependency keeps the listed fields, properties and nested types of ParsedQuery from
    /// being removed by the trimmer, so reflection-based printing such as %A can still reach them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
    [DebuggerNonUserCode]
    internal ParsedQuery(int _tag) { this._tag = _tag; }

    /// <summary>
    /// The single Empty instance: every Empty is this same object, and it is a bare ParsedQuery
    /// rather than a subclass, so no type pattern matches it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ParsedQuery _unique_Empty = new ParsedQuery(0);
    /// <summary>
    /// CompilationMapping marks this getter as union case 0 for FSharp.Core reflection.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never) ]
    public static ParsedQuery Empty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)][DebuggerNonUserCode]get { return _unique_Empty; } }

    /// <summary>
    /// Tests the tag rather than the type, because Empty has no subclass of its own.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never) ]
    public bool IsEmpty { [DebuggerNonUserCode]get { return Tag == 0; } }

    /// <summary>
    /// Case 1, holding a FuzzyQuery; DebuggerTypeProxy makes the debugger show FuzzyDebugView,
    /// which exposes the payload through a property instead of the hidden field.
    /// </summary>
    [Serializable][SpecialName][DebuggerTypeProxy(typeof(FuzzyDebugView))][DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Fuzzy : ParsedQuery {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FuzzyQuery _query;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
      [DebuggerNonUserCode]
      internal Fuzzy(FuzzyQuery _query) : base(1) { this._query = _query; }
      /// <summary>
      /// The (Field, 1, 0) mapping marks this property as field 0 of case 1; the case number must
      /// match the tag passed to base.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public FuzzyQuery query { get { return this._query; } }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never) ]
    public bool IsFuzzy { [DebuggerNonUserCode]get { return Tag == 1; } }

    /// <summary>
    /// Case 2, holding an ObjectFilter whose own GetHashCode(comp) supplies this case's hash.
    /// </summary>
    [Serializable][SpecialName][DebuggerTypeProxy(typeof(IdNameDebugView))][DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class IdName : ParsedQuery {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ObjectFilter _filter;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
      [DebuggerNonUserCode]
      internal IdName(ObjectFilter _filter) : base(2) { this._filter = _filter; }
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public ObjectFilter filter { get { return this._filter; } }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never) ]
    public bool IsIdName { [DebuggerNonUserCode]get { return Tag == 2; } }

    /// <summary>
    /// Case 3: an ObjectType paired with two nested queries, which makes the type recursive.
    /// </summary>
    [Serializable][SpecialName][DebuggerTypeProxy(typeof(OfTypeDebugView))][DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class OfType : ParsedQuery {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ObjectType _objectType;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ParsedQuery _rest;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ParsedQuery _whole;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
      [DebuggerNonUserCode]
      internal OfType(ObjectType _objectType, ParsedQuery _rest, ParsedQuery _whole) : base(3) {
        this._objectType = _objectType;
        this._rest = _rest;
        this._whole = _whole;
      }
      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public ObjectType objectType { get { return this._objectType; } }
      [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
      [DebuggerNonUserCode]
      public ParsedQuery rest { get { return this._rest; } }
      [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
      [DebuggerNonUserCode]
      public ParsedQuery whole { get { return this._whole; } }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never) ]
    public bool IsOfType { [DebuggerNonUserCode]get { return Tag == 3; } }

    /// <summary>
    /// Case 4: an ObjectType with an optional integer id and an optional name, either of which may
    /// be None.
    /// </summary>
    [Serializable][SpecialName][DebuggerTypeProxy(typeof(ExactDebugView))][DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Exact : ParsedQuery {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ObjectType _objectType;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<int> _id;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<string> _name;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
      [DebuggerNonUserCode]
      internal Exact(ObjectType _objectType, FSharpOption<int> _id, FSharpOption<string> _name) : base(4) {
        this._objectType = _objectType;
        this._id = _id;
        this._name = _name;
      }
      [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
      [DebuggerNonUserCode]
      public ObjectType objectType { get { return this._objectType; } }
      [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
      [DebuggerNonUserCode]
      public FSharpOption<int> id { get { return this._id; } }
      [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
      [DebuggerNonUserCode]
      public FSharpOption<string> name { get { return this._name; } }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never) ]
    public bool IsExact { [DebuggerNonUserCode]get { return Tag == 4; } }

    /// <summary>
    /// Case 5, holding raw text; the text may be null, which the hash treats as 0.
    /// </summary>
    [Serializable][SpecialName][DebuggerTypeProxy(typeof(ContainsDebugView))][DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Contains : ParsedQuery {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _text;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
      [DebuggerNonUserCode]
      internal Contains(string _text) : base(5) { this._text = _text; }
      [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
      [DebuggerNonUserCode]
      public string text { get { return this._text; } }
    }

    /// <summary>
    /// Case 1 factory. The New* factories are the public way to build non-empty cases, since the
    /// constructors are internal, and each call allocates a new object, unlike Empty.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static ParsedQuery NewFuzzy(FuzzyQuery _query) { return new Fuzzy(_query); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never) ]
    public bool IsContains { [DebuggerNonUserCode]get { return Tag == 5; } }

    /// <summary>
    /// Exposes the discriminator so callers can switch on an int instead of testing types.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)][DebuggerNonUserCode]public int Tag { get { return _tag; } }
    /// <summary>
    /// Debugger display string, built with FSharp.Core structured %A printing but with a different
    /// format specifier from ToString.
    /// </summary>
    [SpecialName] [DebuggerNonUserCode]internal Object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ParsedQuery, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static ParsedQuery NewIdName(ObjectFilter _filter) { return new IdName(_filter); }
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static ParsedQuery NewOfType(ObjectType _objectType, ParsedQuery _rest, ParsedQuery _whole) { return new OfType(_objectType, _rest, _whole); }
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    [DebuggerNonUserCode]
    public static ParsedQuery NewExact(ObjectType _objectType, FSharpOption<int> _id, FSharpOption<string> _name) { return new Exact(_objectType, _id, _name); }
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    [DebuggerNonUserCode]
    public static ParsedQuery NewContains(string _text) { return new Contains(_text); }

    /// <summary>
    /// Prints the value with %A structured formatting, which descends into nested cases such as
    /// OfType's two queries.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ParsedQuery, string>, Unit, string, string, ParsedQuery>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Structural hash: each case seeds Mix with its tag and then folds in its fields, so equal
    /// payloads in different cases usually hash apart. Nested queries are hashed recursively
    /// through this same overload with the same comparer.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      // Combines a running hash with one value as -1640531527 + value + (hash << 6) + (hash >> 2),
      // wrapping on overflow in the default unchecked context. For example Mix(1, 0) = -1640531527
      // + 0 + 64 + 0 = -1640531463.
      static int Mix(int hash, int value) { return -1640531527 + (value + ((hash << 6) + (hash >> 2))); }

      switch (this) {
        case Fuzzy fuzzy:
          return Mix(1, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FuzzyQuery>(comp, fuzzy._query));
        case IdName idName:
          return Mix(2, idName._filter.GetHashCode(comp));
        case OfType ofType: {
          // Fields go in reverse declaration order (whole, then rest, then objectType); changing
          // the order changes every OfType hash. Recursion depth follows the nesting depth of the
          // query tree.
          int hash = Mix(3, ofType._whole.GetHashCode(comp));
          hash = Mix(hash, ofType._rest.GetHashCode(comp));
          // objectType enters through its int conversion.
          return Mix(hash, (int)ofType._objectType);
        }
        case Exact exact: {
          // Same reverse order as OfType (name, id, then objectType); the options are hashed
          // through FSharp.Core with the comparer, which covers None as well as Some.
          int hash = Mix(4, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, exact._name));
          hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, exact._id));
          return Mix(hash, (int)exact._objectType);
        }
        case Contains contains:
          // A null text hashes as 0, and the string's own GetHashCode is used here, not comp.
          return Mix(5, contains._text == null ? 0 : contains._text.GetHashCode());
        // Only a ParsedQuery that is none of the subclasses lands here, such as Empty, which
        // hashes to its tag, 0.
        default:
          return _tag;
      }
    }

    /// <summary>
    /// Sealed so no case can override it; it runs the structural walk with FSharp.Core's generic
    /// equality comparer.
    /// </summary>
    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Null or a non-ParsedQuery gives false; anything else goes to the typed Equals with the same
    /// comparer.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      ParsedQuery other = obj as ParsedQuery;
      if (other != null) {
        return Equals(other, comp);
      }
      return false;
    }

    /// <summary>
    /// Same cast-and-forward as above but without a comparer; sealed so no case can override it.
    /// </summary>
    public sealed override bool Equals(object obj) {
      ParsedQuery other = obj as ParsedQuery;
      if (other != null) {
        return Equals(other);
      }
      return false;
    }

    /// <summary>
    /// Debugger proxy for Fuzzy: wraps the instance and exposes its hidden field as the query
    /// property.
    /// </summary>
    [SpecialName]
    internal class FuzzyDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Fuzzy _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
      [DebuggerNonUserCode]
      public FuzzyDebugView(Fuzzy obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public FuzzyQuery query { get { return _obj._query; } }
    }

    /// <summary>
    /// Debugger proxy for IdName, exposing its filter field.
    /// </summary>
    [SpecialName]
    internal class IdNameDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal IdName _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
      [DebuggerNonUserCode]
      public IdNameDebugView(IdName obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public ObjectFilter filter { get { return _obj._filter; } }
    }

    /// <summary>
    /// Debugger proxy for OfType, exposing the type and both nested queries, so the debugger can
    /// expand the tree level by level.
    /// </summary>
    [SpecialName]
    internal class OfTypeDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal OfType _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
      [DebuggerNonUserCode]
      public OfTypeDebugView(OfType obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public ObjectType objectType { get { return _obj._objectType; } }
      [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
      [DebuggerNonUserCode]
      public ParsedQuery rest { get { return _obj._rest; } }
      [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
      [DebuggerNonUserCode]
      public ParsedQuery whole { get { return _obj._whole; } }
    }

    /// <summary>
    /// Debugger proxy for Exact, exposing the type and both options as stored, None included.
    /// </summary>
    [SpecialName]
    internal class ExactDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Exact _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
      [DebuggerNonUserCode]
      public ExactDebugView(Exact obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
      [DebuggerNonUserCode]
      public ObjectType objectType { get { return _obj._objectType; } }
      [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
      [DebuggerNonUserCode]
      public FSharpOption<int> id { get { return _obj._id; } }
      [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
      [DebuggerNonUserCode]
      public FSharpOption<string> name { get { return _obj._name; } }
    }

    /// <summary>
    /// Debugger proxy for Contains, exposing the text, which may be null.
    /// </summary>
    [SpecialName]
    internal class ContainsDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Contains _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedQuery))]
      [DebuggerNonUserCode]
      public ContainsDebugView(Contains obj) { _obj = obj; }
      [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
      [DebuggerNonUserCode]
      public string text { get { return _obj._text; } }
    }
  }
}
