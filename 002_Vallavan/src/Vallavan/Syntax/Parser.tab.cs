/*
 * Supplies part of the parser's token union: one static factory for each case index from 43
 * through 73, and one Boolean test for each index from 42 through 73. Each factory takes the
 * token's text as a string and returns it wrapped in the nested class for that case, typed as the
 * base token so that any case fits one variable. Each test compares Tag with a fixed number. That
 * number is the same index that the matching factory's CompilationMapping attribute gives. Both
 * must change together, or a factory and its test stop pairing up.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    public partial class token : IEquatable<Parser.token>, IStructuralEquatable, IComparable<Parser.token>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// CompilationMapping marks this method as building union case 43. DebuggerNonUserCode lets
      /// the debugger step over the one-line body. The result is typed as token, so a caller
      /// holding it learns the case only through Tag or an Is test.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 43)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_MEMBERREFERENCE(string item) => new Parser.token.T_PROPERTYTYPE_MEMBERREFERENCE(item);

      /// <summary>
      /// Case 44 is a separate case from 45 and 53, even though its name joins theirs. The tests
      /// below compare Tag exactly, so a token made here answers false to IsT_PROPERTYTYPE_LITERAL
      /// and IsT_PROPERTYTYPE_ENUMLITERAL.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 44)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_LITERALORENUMLITERAL(string item) => new Parser.token.T_PROPERTYTYPE_LITERALORENUMLITERAL(item);

      /// <summary>
      /// Case 45. The string argument is handed to the nested class's constructor as is, so a null
      /// or empty item is passed on unchanged by this method.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 45)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_LITERAL(string item) => new Parser.token.T_PROPERTYTYPE_LITERAL(item);

      /// <summary>
      /// Case 46 and case 47 below differ only by the ORENUMLITERAL suffix, and each keeps its own
      /// index.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 46)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_LABELORENUMLITERAL(string item) => new Parser.token.T_PROPERTYTYPE_LABELORENUMLITERAL(item);

      /// <summary>
      /// Case 47. Its paired test, IsT_PROPERTYTYPE_LABEL, checks Tag against the same 47.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 47)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_LABEL(string item) => new Parser.token.T_PROPERTYTYPE_LABEL(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 48)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS(string item) => new Parser.token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS(item);

      /// <summary>
      /// Case 49. The text of an expression is carried as a plain string item, like every other
      /// case here, not as a parsed value.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 49)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_INTEGEREXPRESSION(string item) => new Parser.token.T_PROPERTYTYPE_INTEGEREXPRESSION(item);

      /// <summary>
      /// Case 50. The item stays a string, so any numeric reading of it is left to the code that
      /// consumes the token.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 50)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_INT32LITERAL(string item) => new Parser.token.T_PROPERTYTYPE_INT32LITERAL(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 51)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_IMAGE(string item) => new Parser.token.T_PROPERTYTYPE_IMAGE(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 52)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_FILTERS(string item) => new Parser.token.T_PROPERTYTYPE_FILTERS(item);

      /// <summary>
      /// Case 53, the single-literal form. Case 44 and case 61 are distinct indices with their own
      /// factories.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 53)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_ENUMLITERAL(string item) => new Parser.token.T_PROPERTYTYPE_ENUMLITERAL(item);

      /// <summary>
      /// Case 54. The indices run down the list in steps of one, so adding a case in the middle
      /// shifts every later number and its paired test.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 54)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_DECIMALPLACES(string item) => new Parser.token.T_PROPERTYTYPE_DECIMALPLACES(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 55)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_DATAITEMLINK(string item) => new Parser.token.T_PROPERTYTYPE_DATAITEMLINK(item);

      /// <summary>
      /// Cases 56 through 61 all carry comma-separated forms, yet each stores its whole text as one
      /// string item. No splitting happens in these factories.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 56)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_COMMASEPARATEDSTRINGS(string item) => new Parser.token.T_PROPERTYTYPE_COMMASEPARATEDSTRINGS(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 57)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_COMMASEPARATEDREFERENCES(string item) => new Parser.token.T_PROPERTYTYPE_COMMASEPARATEDREFERENCES(item);

      /// <summary>
      /// Case 58. The block body does the same as the expression-bodied factories above. The longer
      /// layout changes nothing in behaviour.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 58)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL(
        string item)
      {
        return new Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL(item);
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 59)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST(
        string item)
      {
        // Builds case 59 with the item passed through unchanged. The matching test is
        // IsT_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST with 59.
        return new Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST(item);
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 60)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_COMMASEPARATEDFIELDS(string item) => new Parser.token.T_PROPERTYTYPE_COMMASEPARATEDFIELDS(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 61)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS(string item) => new Parser.token.T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS(item);

      /// <summary>
      /// Case 62. The matching test compares Tag with 62.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 62)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION(string item) => new Parser.token.T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 63)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_CALCFORMULA(string item) => new Parser.token.T_PROPERTYTYPE_CALCFORMULA(item);

      /// <summary>
      /// Case 64 is the last index in the PROPERTYTYPE-prefixed run. The next index, 65, goes to
      /// NewT_XOR.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 64)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_PROPERTYTYPE_BOOLEAN(string item) => new Parser.token.T_PROPERTYTYPE_BOOLEAN(item);

      /// <summary>
      /// Case 65 opens the run of names without the PROPERTYTYPE prefix, which continues the same
      /// numbering through 73.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 65)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_XOR(string item) => new Parser.token.T_XOR(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 66)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_XMLPORT(string item) => new Parser.token.T_XMLPORT(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 67)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_WITH(string item) => new Parser.token.T_WITH(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 68)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_WHILE(string item) => new Parser.token.T_WHILE(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 69)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_WHERE(string item) => new Parser.token.T_WHERE(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 70)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_VIEWS(string item) => new Parser.token.T_VIEWS(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 71)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_VIEW(string item) => new Parser.token.T_VIEW(item);

      [CompilationMapping(SourceConstructFlags.UnionCase, 72)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_VAR(string item) => new Parser.token.T_VAR(item);

      /// <summary>
      /// Case 73 is the highest index built in this part of the class. IsT_VALUE checks the same
      /// 73.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 73)]
      [DebuggerNonUserCode]
      public static Parser.token NewT_VALUE(string item) => new Parser.token.T_VALUE(item);

      /// <summary>
      /// Tests for index 42, one below the first factory listed here. DebuggerBrowsable Never keeps
      /// this property, like every test below, out of the debugger's variable windows, so
      /// inspecting a token does not list dozens of Booleans.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_MULTILANGUAGE => this.Tag == 42;

      /// <summary>
      /// True only when Tag is exactly 43, the index NewT_PROPERTYTYPE_MEMBERREFERENCE declares. A
      /// token of any other case gives false here.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_MEMBERREFERENCE => this.Tag == 43;

      /// <summary>
      /// Checks 44 only. A LITERAL token (45) or ENUMLITERAL token (53) does not satisfy this test,
      /// despite the shared words in the name.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_LITERALORENUMLITERAL => this.Tag == 44;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_LITERAL => this.Tag == 45;

      /// <summary>
      /// Tag 46. A LABEL token, tag 47, is rejected here, and IsT_PROPERTYTYPE_LABEL rejects this
      /// case in turn.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_LABELORENUMLITERAL => this.Tag == 46;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_LABEL => this.Tag == 47;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS => this.Tag == 48;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_INTEGEREXPRESSION => this.Tag == 49;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_INT32LITERAL => this.Tag == 50;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_IMAGE => this.Tag == 51;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_FILTERS => this.Tag == 52;

      /// <summary>
      /// Compares with 53, matching the index on NewT_PROPERTYTYPE_ENUMLITERAL. If either number
      /// were edited alone, tokens from that factory would fail their own test.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_ENUMLITERAL => this.Tag == 53;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_DECIMALPLACES => this.Tag == 54;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_DATAITEMLINK => this.Tag == 55;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_COMMASEPARATEDSTRINGS => this.Tag == 56;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_COMMASEPARATEDREFERENCES => this.Tag == 57;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL => this.Tag == 58;

      /// <summary>
      /// Tag 59, the same index as the block-bodied factory
      /// NewT_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST => this.Tag == 59;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_COMMASEPARATEDFIELDS => this.Tag == 60;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS => this.Tag == 61;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION => this.Tag == 62;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_CALCFORMULA => this.Tag == 63;

      /// <summary>
      /// Tag 64, the last PROPERTYTYPE test. The tests from here on follow the factories' order.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_PROPERTYTYPE_BOOLEAN => this.Tag == 64;

      /// <summary>
      /// Compares with 65, the index on NewT_XOR. Each test reads only Tag and never the item, so
      /// tokens with different text but the same case all answer true.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_XOR => this.Tag == 65;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_XMLPORT => this.Tag == 66;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_WITH => this.Tag == 67;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_WHILE => this.Tag == 68;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_WHERE => this.Tag == 69;

      /// <summary>
      /// Tag 70 and tag 71 are separate cases. A VIEW token does not pass IsT_VIEWS, and a VIEWS
      /// token does not pass IsT_VIEW.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_VIEWS => this.Tag == 70;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_VIEW => this.Tag == 71;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_VAR => this.Tag == 72;

      /// <summary>
      /// Compares with 73, the index on NewT_VALUE, which closes the range that the tests in this
      /// part cover.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsT_VALUE => this.Tag == 73;
    }
  }
}
