/*
 * Models a fixed set of 44 XML Schema datatype cases as a sealed class whose instances hold
 * nothing but an integer tag from 0 to 43. One shared instance per case lives in a static readonly
 * field and is handed out by a static property. The Is* properties and Tag read that tag.
 * Equality, hashing and ordering compare the tag alone, so cases sort by tag number. StandardName
 * maps a tag to its schema local name, and StandardUri and StandardQName build on it. ToString and
 * the debugger display go through the F# core "%A" printer instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;


namespace Vallavan.Graph.Sparql;
  /// <summary>
  /// Serializable, and marked with the F# CompilationMapping SumType flag, so F# reflection reads
  /// this class as a union whose cases are the getters carrying UnionCase indices 0–43.
  /// RequireQualifiedAccess makes F# callers write XsType.Int rather than a bare Int.
  /// DebuggerDisplay sends the debugger to __DebugDisplay, and the nq specifier shows that text
  /// without quotes. Because the class is sealed and the constructor internal, callers outside this
  /// assembly obtain values through the static properties.
  /// </summary>
  [Serializable]
  [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public sealed class XsType : global::System.IEquatable<global::Vallavan.Graph.Sparql.XsType>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Graph.Sparql.XsType>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    /// <summary>
    /// Case number that every identity member reads and nothing else: Equals, GetHashCode, both
    /// CompareTo overloads, StandardName and every Is* property. It is readonly, so an instance
    /// never changes case after construction. GetHashCode returns this number unchanged, so Int
    /// hashes to 22.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// Preallocated instance for each case, built during static initialisation with a fixed tag.
    /// The static properties return these objects, so two reads of String give the same reference.
    /// Equals still compares tags rather than references.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_String = new global::Vallavan.Graph.Sparql.XsType(0);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_NormalizedString = new global::Vallavan.Graph.Sparql.XsType(1);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_HexBinary = new global::Vallavan.Graph.Sparql.XsType(2);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Base64Binary = new global::Vallavan.Graph.Sparql.XsType(3);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_AnyURI = new global::Vallavan.Graph.Sparql.XsType(4);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_QName = new global::Vallavan.Graph.Sparql.XsType(5);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_NOTATION = new global::Vallavan.Graph.Sparql.XsType(6);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Token = new global::Vallavan.Graph.Sparql.XsType(7);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Language = new global::Vallavan.Graph.Sparql.XsType(8);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_NMTOKEN = new global::Vallavan.Graph.Sparql.XsType(9);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Name = new global::Vallavan.Graph.Sparql.XsType(10);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_NCName = new global::Vallavan.Graph.Sparql.XsType(11);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_ID = new global::Vallavan.Graph.Sparql.XsType(12);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_IDREF = new global::Vallavan.Graph.Sparql.XsType(13);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_ENTITY = new global::Vallavan.Graph.Sparql.XsType(14);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Decimal = new global::Vallavan.Graph.Sparql.XsType(15);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Integer = new global::Vallavan.Graph.Sparql.XsType(16);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_NonPositiveInteger = new global::Vallavan.Graph.Sparql.XsType(17);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_NegativeInteger = new global::Vallavan.Graph.Sparql.XsType(18);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_NonNegativeInteger = new global::Vallavan.Graph.Sparql.XsType(19);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_PositiveInteger = new global::Vallavan.Graph.Sparql.XsType(20);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Long = new global::Vallavan.Graph.Sparql.XsType(21);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Int = new global::Vallavan.Graph.Sparql.XsType(22);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Short = new global::Vallavan.Graph.Sparql.XsType(23);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Byte = new global::Vallavan.Graph.Sparql.XsType(24);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_UnsignedLong = new global::Vallavan.Graph.Sparql.XsType(25);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_UnsignedInt = new global::Vallavan.Graph.Sparql.XsType(26);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_UnsignedShort = new global::Vallavan.Graph.Sparql.XsType(27);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_UnsignedByte = new global::Vallavan.Graph.Sparql.XsType(28);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Float = new global::Vallavan.Graph.Sparql.XsType(29);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Double = new global::Vallavan.Graph.Sparql.XsType(30);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Boolean = new global::Vallavan.Graph.Sparql.XsType(31);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_DateTime = new global::Vallavan.Graph.Sparql.XsType(32);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Date = new global::Vallavan.Graph.Sparql.XsType(33);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_GYearMonth = new global::Vallavan.Graph.Sparql.XsType(34);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_GYear = new global::Vallavan.Graph.Sparql.XsType(35);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Time = new global::Vallavan.Graph.Sparql.XsType(36);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_GDay = new global::Vallavan.Graph.Sparql.XsType(37);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_GMonth = new global::Vallavan.Graph.Sparql.XsType(38);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_GMonthDay = new global::Vallavan.Graph.Sparql.XsType(39);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_Duration = new global::Vallavan.Graph.Sparql.XsType(40);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_NMTOKENS = new global::Vallavan.Graph.Sparql.XsType(41);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_IDREFS = new global::Vallavan.Graph.Sparql.XsType(42);
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Graph.Sparql.XsType _unique_ENTITIES = new global::Vallavan.Graph.Sparql.XsType(43);
    /// <summary>
    /// Stores the tag with no range check. A tag outside 0–43 created inside the assembly would
    /// match no Is* property, and StandardName would name it "ENTITIES" through its default branch.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal XsType(int _tag) {
      this._tag = _tag;
    }
    /// <summary>
    /// Returns the tag-0 singleton, and UnionCase 0 on the getter ties it to F# case index 0.
    /// StandardQName(String) yields "xs:string". Inside this class the properties String, Decimal,
    /// Double, Boolean, DateTime and Byte shadow the System types of the same names, so type
    /// references here are written with global::System.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType String {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_String;
      }
    }
    /// <summary>
    /// True exactly when Tag is 0. Like the other Is* tests it reads the tag instead of comparing
    /// references, so any instance carrying tag 0 passes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsString {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 0;
      }
    }
    /// <summary>
    /// Tag-1 singleton, so CompareTo puts it after String (0) and before HexBinary (2).
    /// StandardName keeps the schema's camelCase "normalizedString".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType NormalizedString {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_NormalizedString;
      }
    }
    /// <summary>
    /// Tag test for 1; IsString and IsNormalizedString never both hold, because one instance has
    /// one tag.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsNormalizedString {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 1;
      }
    }
    /// <summary>
    /// Tag-2 singleton; StandardUri gives the XML Schema namespace followed by "hexBinary".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType HexBinary {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_HexBinary;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsHexBinary {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 2;
      }
    }
    /// <summary>
    /// Tag-3 singleton. Its schema name "base64Binary" starts in lower case even though the
    /// property starts with a capital.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Base64Binary {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Base64Binary;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsBase64Binary {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 3;
      }
    }
    /// <summary>
    /// Tag-4 singleton; StandardName spells it "anyURI", with the URI part in capitals as the
    /// property does.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType AnyURI {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_AnyURI;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsAnyURI {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 4;
      }
    }
    /// <summary>
    /// Tag-5 singleton. Its schema name "QName" keeps a leading capital, so StandardQName gives
    /// "xs:QName".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType QName {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_QName;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsQName {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 5;
      }
    }
    /// <summary>
    /// Tag-6 singleton; the schema name "NOTATION" is all capitals, exactly like the property name.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType NOTATION {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_NOTATION;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsNOTATION {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 6;
      }
    }
    /// <summary>
    /// Tag-7 singleton; the schema name is lower-case "token", so StandardQName gives "xs:token".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Token {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Token;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsToken {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 7;
      }
    }
    /// <summary>
    /// Tag-8 singleton, named "language" by StandardName. It is a datatype case and carries no
    /// language value of its own.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Language {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Language;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsLanguage {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 8;
      }
    }
    /// <summary>
    /// Tag-9 singleton, named "NMTOKEN". It is a separate case from NMTOKENS (41), and the two
    /// compare unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType NMTOKEN {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_NMTOKEN;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsNMTOKEN {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 9;
      }
    }
    /// <summary>
    /// Tag-10 singleton; StandardName keeps the capital in "Name", so StandardQName gives
    /// "xs:Name".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Name {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Name;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsName {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 10;
      }
    }
    /// <summary>
    /// Tag-11 singleton, named "NCName". It sorts after Name (10) and before ID (12) by tag alone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType NCName {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_NCName;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsNCName {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 11;
      }
    }
    /// <summary>
    /// Tag-12 singleton, named "ID" in capitals.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType ID {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_ID;
      }
    }
    /// <summary>
    /// Tag test for 12; the IDREF (13) and IDREFS (42) cases do not satisfy it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsID {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 12;
      }
    }
    /// <summary>
    /// Tag-13 singleton, named "IDREF"; its list counterpart IDREFS is tag 42.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType IDREF {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_IDREF;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsIDREF {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 13;
      }
    }
    /// <summary>
    /// Tag-14 singleton, named "ENTITY". ENTITIES is tag 43, which StandardName reaches only
    /// through its default branch.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType ENTITY {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_ENTITY;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsENTITY {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 14;
      }
    }
    /// <summary>
    /// Tag-15 singleton; StandardQName gives "xs:decimal". Within this class the property name
    /// Decimal hides System.Decimal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Decimal {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Decimal;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDecimal {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 15;
      }
    }
    /// <summary>
    /// Tag-16 singleton named "integer". It is distinct from Int (22), so Integer.Equals(Int) is
    /// false because 16 != 22.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Integer {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Integer;
      }
    }
    /// <summary>
    /// Tag test for 16; an Int value (tag 22) does not satisfy it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsInteger {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 16;
      }
    }
    /// <summary>
    /// Tag-17 singleton, named "nonPositiveInteger" with the schema's lower-case first letter.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType NonPositiveInteger {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 17)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_NonPositiveInteger;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsNonPositiveInteger {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 17;
      }
    }
    /// <summary>
    /// Tag-18 singleton, named "negativeInteger". Under CompareTo it sits directly after
    /// NonPositiveInteger (17).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType NegativeInteger {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 18)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_NegativeInteger;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsNegativeInteger {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 18;
      }
    }
    /// <summary>
    /// Tag-19 singleton named "nonNegativeInteger"; CompareTo(NonNegativeInteger, PositiveInteger)
    /// returns -1 since 19 &lt; 20.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType NonNegativeInteger {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 19)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_NonNegativeInteger;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsNonNegativeInteger {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 19;
      }
    }
    /// <summary>
    /// Tag-20 singleton, named "positiveInteger"; its hash code is 20.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType PositiveInteger {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 20)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_PositiveInteger;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsPositiveInteger {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 20;
      }
    }
    /// <summary>
    /// Tag-21 singleton, named "long". It is the first of four signed fixed-size cases occupying
    /// tags 21–24.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Long {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 21)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Long;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsLong {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 21;
      }
    }
    /// <summary>
    /// Tag-22 singleton named "int". It differs from Integer (16): StandardQName gives "xs:int"
    /// here and "xs:integer" there.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Int {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 22)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Int;
      }
    }
    /// <summary>
    /// Tag test for 22; it reads Tag, which returns _tag unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsInt {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 22;
      }
    }
    /// <summary>
    /// Tag-23 singleton named "short"; CompareTo(Short, Int) returns 1 because 23 &gt; 22.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Short {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 23)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Short;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsShort {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 23;
      }
    }
    /// <summary>
    /// Tag-24 singleton named "byte". Within this class the property Byte hides System.Byte.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Byte {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 24)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Byte;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsByte {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 24;
      }
    }
    /// <summary>
    /// Tag-25 singleton named "unsignedLong". It starts the unsigned group at tags 25–28, which
    /// mirrors the signed group 21–24 in the same order.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType UnsignedLong {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 25)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_UnsignedLong;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsUnsignedLong {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 25;
      }
    }
    /// <summary>
    /// Tag-26 singleton, named "unsignedInt".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType UnsignedInt {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 26)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_UnsignedInt;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsUnsignedInt {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 26;
      }
    }
    /// <summary>
    /// Tag-27 singleton, named "unsignedShort".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType UnsignedShort {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 27)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_UnsignedShort;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsUnsignedShort {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 27;
      }
    }
    /// <summary>
    /// Tag-28 singleton, named "unsignedByte". UnsignedByte.Equals(Byte) is false because 28 != 24.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType UnsignedByte {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 28)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_UnsignedByte;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsUnsignedByte {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 28;
      }
    }
    /// <summary>
    /// Tag-29 singleton named "float"; StandardQName gives "xs:float".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Float {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 29)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Float;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsFloat {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 29;
      }
    }
    /// <summary>
    /// Tag-30 singleton named "double". It compares greater than Float, since 30 &gt; 29.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Double {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 30)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Double;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDouble {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 30;
      }
    }
    /// <summary>
    /// Tag-31 singleton named "boolean"; ToString prints the case name "Boolean" with a capital,
    /// while StandardName gives lower case.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Boolean {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 31)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Boolean;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsBoolean {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 31;
      }
    }
    /// <summary>
    /// Tag-32 singleton; StandardQName gives "xs:dateTime". Within this class the property DateTime
    /// hides System.DateTime.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType DateTime {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 32)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_DateTime;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDateTime {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 32;
      }
    }
    /// <summary>
    /// Tag-33 singleton, named "date".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Date {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 33)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Date;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDate {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 33;
      }
    }
    /// <summary>
    /// Tag-34 singleton named "gYearMonth". The schema name starts with a lower-case g while the
    /// property starts with a capital G.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType GYearMonth {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 34)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_GYearMonth;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsGYearMonth {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 34;
      }
    }
    /// <summary>
    /// Tag-35 singleton, named "gYear".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType GYear {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 35)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_GYear;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsGYear {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 35;
      }
    }
    /// <summary>
    /// Tag-36 singleton named "time". It lies between GYear (35) and GDay (37), so CompareTo
    /// follows declaration order and not any date or time granularity.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Time {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 36)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Time;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsTime {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 36;
      }
    }
    /// <summary>
    /// Tag-37 singleton, named "gDay".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType GDay {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 37)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_GDay;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsGDay {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 37;
      }
    }
    /// <summary>
    /// Tag-38 singleton, named "gMonth"; its hash code is 38.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType GMonth {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 38)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_GMonth;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsGMonth {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 38;
      }
    }
    /// <summary>
    /// Tag-39 singleton, named "gMonthDay".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType GMonthDay {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 39)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_GMonthDay;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsGMonthDay {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 39;
      }
    }
    /// <summary>
    /// Tag-40 singleton, named "duration"; StandardQName gives "xs:duration".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType Duration {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 40)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_Duration;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDuration {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 40;
      }
    }
    /// <summary>
    /// Tag-41 singleton, named "NMTOKENS" by an explicit switch case.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType NMTOKENS {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 41)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_NMTOKENS;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsNMTOKENS {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 41;
      }
    }
    /// <summary>
    /// Tag-42 singleton named "IDREFS"; it is the highest tag with its own case in StandardName.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType IDREFS {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 42)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_IDREFS;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsIDREFS {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 42;
      }
    }
    /// <summary>
    /// Tag-43 singleton. StandardName has no case 43 and returns "ENTITIES" from its default
    /// branch, so the result here depends on that fallback.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Graph.Sparql.XsType ENTITIES {
      [global::System.Diagnostics.DebuggerNonUserCode, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 43)]
      get {
        return global::Vallavan.Graph.Sparql.XsType._unique_ENTITIES;
      }
    }
    /// <summary>
    /// Tag test for 43, the largest tag held by any singleton.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsENTITIES {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 43;
      }
    }
    /// <summary>
    /// Public view of _tag. StandardName switches on it and the Is* properties compare against it,
    /// so a tag must match its UnionCase index for F# reflection and these members to agree.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int Tag {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._tag;
      }
    }
    /// <summary>
    /// Builds an F# printf formatter from "%+0.8A" and invokes it with this instance. A case
    /// without fields prints as its case name, such as "Int", and that text is what the
    /// DebuggerDisplay attribute shows.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.XsType, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.XsType, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Same printer with "%+A", so the output is the F# case name and not the schema spelling: Int
    /// prints "Int" while StandardName(Int) is "int". Use StandardName or StandardQName when schema
    /// text is needed.
    /// </summary>
    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.XsType, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.XsType, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::Vallavan.Graph.Sparql.XsType>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders by tag alone and returns -1, 0 or 1. A null argument makes this instance compare
    /// greater (1). Example: Int (22) against Short (23) takes tag1 &lt; tag2 and returns -1. Short
    /// against Int returns 1, and Int against Int returns 0.
    /// </summary>
    public int CompareTo(global::Vallavan.Graph.Sparql.XsType obj) {
      if ((object)this == null) {
        if ((object)obj == null)
          return 0;
        else
          return -1;
      }
      else if ((object)obj == null)
        return 1;
      else {
        int tag1 = this._tag;
        int tag2 = obj._tag;
        if (tag1 == tag2)
          return 0;
        else
          return tag1 < tag2 ? -1 : 1;
      }
    }
    /// <summary>
    /// Casts and defers to the typed overload, so a null argument yields 1. An argument that is not
    /// an XsType throws InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((global::Vallavan.Graph.Sparql.XsType)obj);
    }
    /// <summary>
    /// IStructuralComparable entry used by F# structural comparison. comp is never consulted, and
    /// the tag logic matches the typed CompareTo, so both paths give the same -1/0/1 result. A
    /// non-XsType argument throws InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      global::Vallavan.Graph.Sparql.XsType that = (global::Vallavan.Graph.Sparql.XsType)obj;
      if ((object)this == null) {
        if ((object)that == null)
          return 0;
        else
          return -1;
      }
      else if ((object)that == null)
        return 1;
      else {
        int tag1 = this._tag;
        int tag2 = that._tag;
        if (tag1 == tag2)
          return 0;
        else
          return tag1 < tag2 ? -1 : 1;
      }
    }
    /// <summary>
    /// The hash is the tag itself, so equal cases hash equally and the 44 singletons get distinct
    /// hashes 0 to 43. comp is not consulted. Example: GMonth hashes to 38.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      return (object)this == null ? 0 : this._tag;
    }
    /// <summary>
    /// Routes through the structural overload with F#'s GenericEqualityComparer. Both hashing paths
    /// therefore return the same tag value, which keeps them consistent with Equals.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Structural equality: two non-null values are equal exactly when their tags match, and a null
    /// argument gives false. comp plays no part, so any comparer gives the same answer.
    /// </summary>
    public bool Equals(global::Vallavan.Graph.Sparql.XsType obj, global::System.Collections.IEqualityComparer comp) {
      if ((object)this == null)
        return (object)obj == null;
      else if ((object)obj == null)
        return false;
      else {
        int tag1 = this._tag;
        int tag2 = obj._tag;
        return tag1 == tag2;
      }
    }
    /// <summary>
    /// Anything that is not an XsType, null included, is turned into null before the typed
    /// comparison and so compares unequal. For example, Equals("int", comp) is false even though
    /// StandardName(Int) is "int".
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      global::Vallavan.Graph.Sparql.XsType self = this;
      global::Vallavan.Graph.Sparql.XsType that;
      if (obj is global::Vallavan.Graph.Sparql.XsType)
        that = (global::Vallavan.Graph.Sparql.XsType)obj;
      else
        that = null;
      return self.Equals(that, comp);
    }
    /// <summary>
    /// Fixed prefix text that StandardQName places before the colon. It is a constant and does not
    /// come from any namespace prefix mapping.
    /// </summary>
    public static string StandardPrefix {
      get {
        return "xs";
      }
    }
    /// <summary>
    /// Maps a tag to the XML Schema local name with the schema's own casing, such as
    /// "nonNegativeInteger", "NOTATION", "QName" and "NCName". The branch order mirrors the tag
    /// numbers. Adding or renumbering a case means editing the singleton fields, the UnionCase
    /// indices and this switch together. A null argument throws NullReferenceException when
    /// xsType.Tag is read.
    /// </summary>
    public static string StandardName(global::Vallavan.Graph.Sparql.XsType xsType) {
      switch (xsType.Tag) {
        case 0: {
          return "string";
        }
        
        case 1: {
          return "normalizedString";
        }
        
        case 2: {
          return "hexBinary";
        }
        
        case 3: {
          return "base64Binary";
        }
        
        case 4: {
          return "anyURI";
        }
        
        case 5: {
          return "QName";
        }
        
        case 6: {
          return "NOTATION";
        }
        
        case 7: {
          return "token";
        }
        
        case 8: {
          return "language";
        }
        
        case 9: {
          return "NMTOKEN";
        }
        
        case 10: {
          return "Name";
        }
        
        case 11: {
          return "NCName";
        }
        
        case 12: {
          return "ID";
        }
        
        case 13: {
          return "IDREF";
        }
        
        case 14: {
          return "ENTITY";
        }
        
        case 15: {
          return "decimal";
        }
        
        case 16: {
          return "integer";
        }
        
        case 17: {
          return "nonPositiveInteger";
        }
        
        case 18: {
          return "negativeInteger";
        }
        
        case 19: {
          return "nonNegativeInteger";
        }
        
        case 20: {
          return "positiveInteger";
        }
        
        case 21: {
          return "long";
        }
        
        case 22: {
          return "int";
        }
        
        case 23: {
          return "short";
        }
        
        case 24: {
          return "byte";
        }
        
        case 25: {
          return "unsignedLong";
        }
        
        case 26: {
          return "unsignedInt";
        }
        
        case 27: {
          return "unsignedShort";
        }
        
        case 28: {
          return "unsignedByte";
        }
        
        case 29: {
          return "float";
        }
        
        case 30: {
          return "double";
        }
        
        case 31: {
          return "boolean";
        }
        
        case 32: {
          return "dateTime";
        }
        
        case 33: {
          return "date";
        }
        
        case 34: {
          return "gYearMonth";
        }
        
        case 35: {
          return "gYear";
        }
        
        case 36: {
          return "time";
        }
        
        case 37: {
          return "gDay";
        }
        
        case 38: {
          return "gMonth";
        }
        
        case 39: {
          return "gMonthDay";
        }
        
        case 40: {
          return "duration";
        }
        
        case 41: {
          return "NMTOKENS";
        }
        
        case 42: {
          return "IDREFS";
        }
        
        // Catches tag 43 (ENTITIES) and also any other value outside 0–42. A newly added case
        // without its own branch would therefore be named "ENTITIES" here.
        default: {
          return "ENTITIES";
        }
        
      }
    }
    /// <summary>
    /// Appends the local name directly to the XML Schema namespace string. That string already ends
    /// in '#', so Decimal becomes the namespace followed by "decimal" with no extra separator.
    /// </summary>
    public static string StandardUri(global::Vallavan.Graph.Sparql.XsType xsType) {
      return "http://www.w3.org/2001/XMLSchema#" + global::Vallavan.Graph.Sparql.XsType.StandardName(xsType);
    }
    /// <summary>
    /// Joins the prefix, a colon and the local name. DateTime traces as "xs" + ":" + "dateTime" =
    /// "xs:dateTime", and NCName gives "xs:NCName".
    /// </summary>
    public static string StandardQName(global::Vallavan.Graph.Sparql.XsType xsType) {
      return global::Vallavan.Graph.Sparql.XsType.StandardPrefix + ":" + global::Vallavan.Graph.Sparql.XsType.StandardName(xsType);
    }
    /// <summary>
    /// IEquatable path used by generic collections: true when both sides are non-null with the same
    /// tag, and false against null. The cases are shared singletons, so Int.Equals(Int) holds by
    /// tag and by reference alike.
    /// </summary>
    public bool Equals(global::Vallavan.Graph.Sparql.XsType obj) {
      if ((object)this == null) {
        if ((object)obj == null)
          return true;
        else
          return false;
      }
      else if ((object)obj == null)
        return false;
      else {
        int tag1 = this._tag;
        int tag2 = obj._tag;
        return tag1 == tag2;
      }
    }
    /// <summary>
    /// Object equality consistent with the tag-based GetHashCode, so XsType values work as
    /// Dictionary or HashSet keys. A non-XsType argument becomes null and yields false.
    /// </summary>
    public sealed override bool Equals(object obj) {
      global::Vallavan.Graph.Sparql.XsType self = this;
      global::Vallavan.Graph.Sparql.XsType that;
      if (obj is global::Vallavan.Graph.Sparql.XsType)
        that = (global::Vallavan.Graph.Sparql.XsType)obj;
      else
        that = null;
      return self.Equals(that);
    }
  }
