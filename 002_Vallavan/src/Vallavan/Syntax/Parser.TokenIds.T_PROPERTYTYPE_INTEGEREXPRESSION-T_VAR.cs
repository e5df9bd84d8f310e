/*
 * Names twenty-four token kinds of the parser's tokenId union, tagged 49 through 72, running from
 * TOKEN_T_PROPERTYTYPE_INTEGEREXPRESSION to TOKEN_T_VAR. Each kind has two members: a static
 * getter that returns the value stored in its matching _unique_ field, and an instance Is property
 * that compares this.Tag with the kind's number. The getter's CompilationMapping attribute marks
 * it as a union case and gives it the same index that the Is property tests. The members are
 * hidden from the debugger view, and DebuggerNonUserCode lets stepping pass over them. The
 * equality and comparison interfaces are declared on the class, but none of their methods appear
 * in this part.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
/// The token data type.
    public sealed partial class tokenId : System.IEquatable<tokenId>, System.Collections.IStructuralEquatable, System.IComparable<tokenId>, System.IComparable,System.Collections.IStructuralComparable{
/// <summary>
/// TOKEN_T_PROPERTYTYPE_INTEGEREXPRESSION is case 49, so its attribute index and the Tag test below
/// both use 49. If the two numbers differ, a value could be listed as one case but recognised by
/// another case's Is property.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_INTEGEREXPRESSION {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 49)] get { return _unique_TOKEN_T_PROPERTYTYPE_INTEGEREXPRESSION; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_INTEGEREXPRESSION token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_INTEGEREXPRESSION {[DebuggerNonUserCode]get { return this.Tag == 49; }}

/// <summary>
/// Case 50. A value whose Tag is 50 makes IsTOKEN_T_PROPERTYTYPE_INT32LITERAL true, and every other
/// Is property in this part returns false for it.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_INT32LITERAL {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 50)] get { return _unique_TOKEN_T_PROPERTYTYPE_INT32LITERAL; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_INT32LITERAL token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_INT32LITERAL {[DebuggerNonUserCode]get { return this.Tag == 50; }}

/// <summary>
/// Case 51, TOKEN_T_PROPERTYTYPE_IMAGE. The getter does no work of its own; it hands back whatever
/// _unique_TOKEN_T_PROPERTYTYPE_IMAGE holds.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_IMAGE {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 51)] get { return _unique_TOKEN_T_PROPERTYTYPE_IMAGE; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_IMAGE token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_IMAGE {[DebuggerNonUserCode]get { return this.Tag == 51; }}

/// <summary>
/// Case 52. IsTOKEN_T_PROPERTYTYPE_FILTERS reads only Tag and looks at no other state, so it
/// answers the same way each time it is called on a given value.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_FILTERS {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 52)] get { return _unique_TOKEN_T_PROPERTYTYPE_FILTERS; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_FILTERS token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_FILTERS {[DebuggerNonUserCode]get { return this.Tag == 52; }}

/// <summary>
/// Case 53, TOKEN_T_PROPERTYTYPE_ENUMLITERAL. Its number sits between FILTERS (52) and
/// DECIMALPLACES (54). Within this span the numbers rise as the names fall in alphabetical order.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_ENUMLITERAL {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 53)] get { return _unique_TOKEN_T_PROPERTYTYPE_ENUMLITERAL; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_ENUMLITERAL token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_ENUMLITERAL {[DebuggerNonUserCode]get { return this.Tag == 53; }}

/// <summary>
/// Case 54. For example, a value with Tag 54 gives true from IsTOKEN_T_PROPERTYTYPE_DECIMALPLACES
/// and false from IsTOKEN_T_PROPERTYTYPE_ENUMLITERAL, which tests 53.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_DECIMALPLACES {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 54)] get { return _unique_TOKEN_T_PROPERTYTYPE_DECIMALPLACES; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_DECIMALPLACES token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_DECIMALPLACES {[DebuggerNonUserCode]get { return this.Tag == 54; }}

/// <summary>
/// Case 55, TOKEN_T_PROPERTYTYPE_DATAITEMLINK. The getter and the Is test both use 55.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_DATAITEMLINK {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 55)] get { return _unique_TOKEN_T_PROPERTYTYPE_DATAITEMLINK; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_DATAITEMLINK token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_DATAITEMLINK {[DebuggerNonUserCode]get { return this.Tag == 55; }}

/// <summary>
/// Case 56. TOKEN_T_PROPERTYTYPE_COMMASEPARATEDSTRINGS is the first of six COMMASEPARATED kinds,
/// numbered 56 to 61. Each has its own number, so each Is property in the group matches exactly one
/// of them.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_COMMASEPARATEDSTRINGS {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 56)] get { return _unique_TOKEN_T_PROPERTYTYPE_COMMASEPARATEDSTRINGS; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_COMMASEPARATEDSTRINGS token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_COMMASEPARATEDSTRINGS {[DebuggerNonUserCode]get { return this.Tag == 56; }}

/// <summary>
/// Case 57, TOKEN_T_PROPERTYTYPE_COMMASEPARATEDREFERENCES. Its Is property compares Tag with 57.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_COMMASEPARATEDREFERENCES {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 57)] get { return _unique_TOKEN_T_PROPERTYTYPE_COMMASEPARATEDREFERENCES; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_COMMASEPARATEDREFERENCES token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_COMMASEPARATEDREFERENCES {[DebuggerNonUserCode]get { return this.Tag == 57; }}

/// <summary>
/// Case 58. The getter reads _unique_TOKEN_T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL, whose
/// name matches the property name exactly.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 58)] get { return _unique_TOKEN_T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL {[DebuggerNonUserCode]get { return this.Tag == 58; }}

/// <summary>
/// Case 59, TOKEN_T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST. The attribute index and
/// the Tag test are both 59.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 59)] get { return _unique_TOKEN_T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST {[DebuggerNonUserCode]get { return this.Tag == 59; }}

/// <summary>
/// Case 60. A Tag of 60 selects TOKEN_T_PROPERTYTYPE_COMMASEPARATEDFIELDS; its neighbours test 59
/// and 61.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_COMMASEPARATEDFIELDS {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 60)] get { return _unique_TOKEN_T_PROPERTYTYPE_COMMASEPARATEDFIELDS; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_COMMASEPARATEDFIELDS token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_COMMASEPARATEDFIELDS {[DebuggerNonUserCode]get { return this.Tag == 60; }}

/// <summary>
/// Case 61, TOKEN_T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS, the last of the COMMASEPARATED group.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 61)] get { return _unique_TOKEN_T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS {[DebuggerNonUserCode]get { return this.Tag == 61; }}

/// <summary>
/// Case 62, TOKEN_T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION. Its Is property returns true only
/// when Tag equals 62.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 62)] get { return _unique_TOKEN_T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION {[DebuggerNonUserCode]get { return this.Tag == 62; }}

/// <summary>
/// Case 63. IsTOKEN_T_PROPERTYTYPE_CALCFORMULA compares Tag with 63, the same index given in the
/// attribute.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_CALCFORMULA {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 63)] get { return _unique_TOKEN_T_PROPERTYTYPE_CALCFORMULA; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_CALCFORMULA token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_CALCFORMULA {[DebuggerNonUserCode]get { return this.Tag == 63; }}

/// <summary>
/// Case 64, TOKEN_T_PROPERTYTYPE_BOOLEAN, the last PROPERTYTYPE kind here. From 65 on, the kinds
/// are plain T_ names.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_PROPERTYTYPE_BOOLEAN {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 64)] get { return _unique_TOKEN_T_PROPERTYTYPE_BOOLEAN; }}
/// Returns true if this is an TOKEN_T_PROPERTYTYPE_BOOLEAN token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_PROPERTYTYPE_BOOLEAN {[DebuggerNonUserCode]get { return this.Tag == 64; }}

/// <summary>
/// Case 65, TOKEN_T_XOR. For example, a value with Tag 65 makes only IsTOKEN_T_XOR true among the
/// Is properties in this part.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_XOR {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 65)] get { return _unique_TOKEN_T_XOR; }}
/// Returns true if this is an TOKEN_T_XOR token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_XOR {[DebuggerNonUserCode]get { return this.Tag == 65; }}

/// <summary>
/// Case 66. The getter returns _unique_TOKEN_T_XMLPORT, and IsTOKEN_T_XMLPORT tests Tag against 66.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_XMLPORT {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 66)] get { return _unique_TOKEN_T_XMLPORT; }}
/// Returns true if this is an TOKEN_T_XMLPORT token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_XMLPORT {[DebuggerNonUserCode]get { return this.Tag == 66; }}

/// <summary>
/// Case 67, TOKEN_T_WITH. The getter and the Tag test both use 67.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_WITH {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 67)] get { return _unique_TOKEN_T_WITH; }}
/// Returns true if this is an TOKEN_T_WITH token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_WITH {[DebuggerNonUserCode]get { return this.Tag == 67; }}

/// <summary>
/// Case 68. IsTOKEN_T_WHILE depends only on Tag, so it gives the same answer as a direct comparison
/// of Tag with 68.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_WHILE {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 68)] get { return _unique_TOKEN_T_WHILE; }}
/// Returns true if this is an TOKEN_T_WHILE token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_WHILE {[DebuggerNonUserCode]get { return this.Tag == 68; }}

/// <summary>
/// Case 69, TOKEN_T_WHERE. The attribute index and the Is test are both 69, one above WHILE and one
/// below VIEWS.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_WHERE {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 69)] get { return _unique_TOKEN_T_WHERE; }}
/// Returns true if this is an TOKEN_T_WHERE token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_WHERE {[DebuggerNonUserCode]get { return this.Tag == 69; }}

/// <summary>
/// Case 70. TOKEN_T_VIEWS and TOKEN_T_VIEW, case 71, have separate numbers, so each Is property
/// tells them apart.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_VIEWS {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 70)] get { return _unique_TOKEN_T_VIEWS; }}
/// Returns true if this is an TOKEN_T_VIEWS token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_VIEWS {[DebuggerNonUserCode]get { return this.Tag == 70; }}

/// <summary>
/// Case 71, TOKEN_T_VIEW. A value with Tag 71 gives false from IsTOKEN_T_VIEWS, which tests 70.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_VIEW {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 71)] get { return _unique_TOKEN_T_VIEW; }}
/// Returns true if this is an TOKEN_T_VIEW token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_VIEW {[DebuggerNonUserCode]get { return this.Tag == 71; }}

/// <summary>
/// Case 72, TOKEN_T_VAR, the highest number in this part. Its getter reads _unique_TOKEN_T_VAR, and
/// IsTOKEN_T_VAR returns true only for Tag 72.
/// </summary>
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static tokenId TOKEN_T_VAR {[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 72)] get { return _unique_TOKEN_T_VAR; }}
/// Returns true if this is an TOKEN_T_VAR token.
[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsTOKEN_T_VAR {[DebuggerNonUserCode]get { return this.Tag == 72; }}

    }
  }
}
