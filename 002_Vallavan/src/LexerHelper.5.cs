/*
 * Supplies ready-made F# function objects, each turning a lexeme string into one case of the
 * parser's token union. Any caller that expects an FSharpFunc<string, token> can use them. Each
 * nested class overrides Invoke to call a single token.New... factory with its argument unchanged.
 * It also exposes one static readonly instance, created when that class is first initialized.
 * Several classes build the same case, such as the T_PROPERTYTYPE_BOOLEAN,
 * T_PROPERTYTYPE_INT32LITERAL and T_PROPERTYTYPE_STRINGLITERAL ones, so they differ only in
 * identity. The classes share no state and need no particular call order.
 */
using System;
using FSharp.Text.Lexing;
using static Vallavan.Syntax.Parser;
using System.Runtime.CompilerServices;

using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

public static partial class LexerHelper
{
  /// <summary>
  /// Wraps a lexeme in a T_PROPERTYTYPE_BOOLEAN token. As a sealed subclass of FSharpFunc, an
  /// instance can be passed wherever F# code applies a string -&gt; token function.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter : FSharpFunc<string, token>
  {
    /// <summary>
    /// F# calls this override when the function value is applied, so the factory chosen here
    /// decides the token kind for the lexeme.
    /// </summary>
    public override token Invoke(string Item)
    {
      // Item goes into the token unchanged, with no trimming, case folding or conversion to bool.
      // A null Item is handed on as is, because this method adds no check.
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    /// <summary>
    /// Built once during type initialization. Invoke reads no fields, so this one shared instance
    /// can be reused by all callers instead of creating new objects.
    /// </summary>
    internal static readonly BooleanPropertyConverter BooleanPropertyConverterInstance = new BooleanPropertyConverter();
  }

  /// <summary>
  /// Maps the text to T_PROPERTYTYPE_COMMASEPARATEDFIELDS as one whole string, with no splitting on
  /// commas here.
  /// </summary>
  [Serializable]
  internal sealed class CommaSeparatedFieldsConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      // The list stays a single payload: for input "A,B" the token carries "A,B", not two separate
      // items.
      return token.NewT_PROPERTYTYPE_COMMASEPARATEDFIELDS(Item);
    }

    /// <summary>
    /// Static readonly, so the reference cannot be reassigned once the class is initialized.
    /// </summary>
    internal static readonly CommaSeparatedFieldsConverter CommaSeparatedFieldsConverterInstance = new CommaSeparatedFieldsConverter();
  }

  /// <summary>
  /// Wraps text as T_PROPERTYTYPE_COMMASEPARATEDREFERENCES, again keeping the whole list as one
  /// unsplit string.
  /// </summary>
  [Serializable]
  internal sealed class CommaSeparatedReferencesConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_COMMASEPARATEDREFERENCES(Item);
    }

    internal static readonly CommaSeparatedReferencesConverter CommaSeparatedReferencesConverterInstance = new CommaSeparatedReferencesConverter();
  }

  /// <summary>
  /// Produces T_PROPERTYTYPE_INTEGEREXPRESSION without evaluating anything, so input "1+2" reaches
  /// the parser as that text, not as 3.
  /// </summary>
  [Serializable]
  internal sealed class IntegerExpressionConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_INTEGEREXPRESSION(Item);
    }

    internal static readonly IntegerExpressionConverter IntegerExpressionConverterInstance = new IntegerExpressionConverter();
  }

  /// <summary>
  /// Keeps a comma-separated enum literal list intact inside a single
  /// T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS token.
  /// </summary>
  [Serializable]
  internal sealed class CommaSeparatedEnumLiteralsConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS(Item);
    }

    internal static readonly CommaSeparatedEnumLiteralsConverter CommaSeparatedEnumLiteralsConverterInstance = new CommaSeparatedEnumLiteralsConverter();
  }

  /// <summary>
  /// First of the converters that build T_PROPERTYTYPE_ENUMLITERAL. EnumLiteralConverter2 through
  /// EnumLiteralConverter6 have the same Invoke body, so any of their instances yields this token
  /// kind.
  /// </summary>
  [Serializable]
  internal sealed class EnumLiteralConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }

    internal static readonly EnumLiteralConverter EnumLiteralConverterInstance = new EnumLiteralConverter();
  }

  /// <summary>
  /// Same mapping as EnumLiteralConverter; only its type and instance identity differ.
  /// </summary>
  [Serializable]
  internal sealed class EnumLiteralConverter2 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }

    /// <summary>
    /// A separate object from EnumLiteralConverterInstance, so a reference comparison between the
    /// two is false even though applying either gives the same case.
    /// </summary>
    internal static readonly EnumLiteralConverter2 EnumLiteralConverter2Instance = new EnumLiteralConverter2();
  }

  /// <summary>
  /// Builds T_PROPERTYTYPE_LITERALORENUMLITERAL. The text is not inspected to decide between a
  /// plain literal and an enum literal; that choice stays open in the token.
  /// </summary>
  [Serializable]
  internal sealed class LiteralOrEnumLiteralConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_LITERALORENUMLITERAL(Item);
    }

    internal static readonly LiteralOrEnumLiteralConverter LiteralOrEnumLiteralConverterInstance = new LiteralOrEnumLiteralConverter();
  }

  /// <summary>
  /// Another T_PROPERTYTYPE_BOOLEAN builder. Every BooleanPropertyConverter variant here has this
  /// exact body.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter2 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter2 BooleanPropertyConverter2Instance = new BooleanPropertyConverter2();
  }

  /// <summary>
  /// Same string-to-boolean-token mapping as the unnumbered BooleanPropertyConverter.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter3 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter3 BooleanPropertyConverter3Instance = new BooleanPropertyConverter3();
  }

  /// <summary>
  /// Builds T_PROPERTYTYPE_LABEL around the text exactly as matched.
  /// </summary>
  [Serializable]
  internal sealed class LabelConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_LABEL(Item);
    }

    internal static readonly LabelConverter LabelConverterInstance = new LabelConverter();
  }

  /// <summary>
  /// Produces T_PROPERTYTYPE_MULTILANGUAGE, storing the string as one value with no splitting or
  /// parsing.
  /// </summary>
  [Serializable]
  internal sealed class MultiLanguageConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_MULTILANGUAGE(Item);
    }

    internal static readonly MultiLanguageConverter MultiLanguageConverterInstance = new MultiLanguageConverter();
  }

  /// <summary>
  /// Boolean-token builder, interchangeable in output with the other BooleanPropertyConverter
  /// classes.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter4 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter4 BooleanPropertyConverter4Instance = new BooleanPropertyConverter4();
  }

  [Serializable]
  internal sealed class BooleanPropertyConverter5 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter5 BooleanPropertyConverter5Instance = new BooleanPropertyConverter5();
  }

  /// <summary>
  /// Same boolean mapping; like its siblings it keeps no state between calls.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter6 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter6 BooleanPropertyConverter6Instance = new BooleanPropertyConverter6();
  }

  /// <summary>
  /// Wraps text as T_PROPERTYTYPE_STRINGLITERAL. Any quotes or escapes in Item are neither stripped
  /// nor decoded here.
  /// </summary>
  [Serializable]
  internal sealed class StringLiteralConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
    }

    internal static readonly StringLiteralConverter StringLiteralConverterInstance = new StringLiteralConverter();
  }

  /// <summary>
  /// T_PROPERTYTYPE_DATAITEMLINK carries the matched text as is; nothing here resolves the link.
  /// </summary>
  [Serializable]
  internal sealed class DataItemLinkConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_DATAITEMLINK(Item);
    }

    internal static readonly DataItemLinkConverter DataItemLinkConverterInstance = new DataItemLinkConverter();
  }

  /// <summary>
  /// Creates T_PROPERTYTYPE_MEMBERREFERENCE without checking that the named member exists.
  /// </summary>
  [Serializable]
  internal sealed class MemberReferenceConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_MEMBERREFERENCE(Item);
    }

    internal static readonly MemberReferenceConverter MemberReferenceConverterInstance = new MemberReferenceConverter();
  }

  /// <summary>
  /// Boolean-token builder with the shared body.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter7 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter7 BooleanPropertyConverter7Instance = new BooleanPropertyConverter7();
  }

  [Serializable]
  internal sealed class BooleanPropertyConverter8 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter8 BooleanPropertyConverter8Instance = new BooleanPropertyConverter8();
  }

  [Serializable]
  internal sealed class BooleanPropertyConverter9 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter9 BooleanPropertyConverter9Instance = new BooleanPropertyConverter9();
  }

  /// <summary>
  /// Boolean-token builder; applying it to "x" gives the same case and payload as
  /// BooleanPropertyConverter applied to "x".
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter10 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter10 BooleanPropertyConverter10Instance = new BooleanPropertyConverter10();
  }

  [Serializable]
  internal sealed class BooleanPropertyConverter11 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter11 BooleanPropertyConverter11Instance = new BooleanPropertyConverter11();
  }

  /// <summary>
  /// Produces T_PROPERTYTYPE_REFERENCE, a single reference, unlike the comma-separated form built
  /// by CommaSeparatedReferencesConverter.
  /// </summary>
  [Serializable]
  internal sealed class ReferenceConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_REFERENCE(Item);
    }

    internal static readonly ReferenceConverter ReferenceConverterInstance = new ReferenceConverter();
  }

  /// <summary>
  /// Boolean-token builder with the shared body.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter12 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter12 BooleanPropertyConverter12Instance = new BooleanPropertyConverter12();
  }

  [Serializable]
  internal sealed class BooleanPropertyConverter13 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter13 BooleanPropertyConverter13Instance = new BooleanPropertyConverter13();
  }

  /// <summary>
  /// T_PROPERTYTYPE_INT32LITERAL keeps the digits as text. No Int32 parse runs, so an out-of-range
  /// value such as "99999999999" neither overflows nor throws here.
  /// </summary>
  [Serializable]
  internal sealed class Int32LiteralConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
    }

    internal static readonly Int32LiteralConverter Int32LiteralConverterInstance = new Int32LiteralConverter();
  }

  /// <summary>
  /// Identical to Int32LiteralConverter. Int32LiteralConverter3 through Int32LiteralConverter8
  /// share this body as well.
  /// </summary>
  [Serializable]
  internal sealed class Int32LiteralConverter2 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
    }

    internal static readonly Int32LiteralConverter2 Int32LiteralConverter2Instance = new Int32LiteralConverter2();
  }

  /// <summary>
  /// Third ENUMLITERAL builder, with the same output as EnumLiteralConverter.
  /// </summary>
  [Serializable]
  internal sealed class EnumLiteralConverter3 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }

    internal static readonly EnumLiteralConverter3 EnumLiteralConverter3Instance = new EnumLiteralConverter3();
  }

  /// <summary>
  /// Builds T_PROPERTYTYPE_LITERAL, the plain-literal case, which is a different union case from
  /// LITERALORENUMLITERAL and STRINGLITERAL.
  /// </summary>
  [Serializable]
  internal sealed class LiteralConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_LITERAL(Item);
    }

    internal static readonly LiteralConverter LiteralConverterInstance = new LiteralConverter();
  }

  /// <summary>
  /// Int32 literal builder; the payload stays the matched string.
  /// </summary>
  [Serializable]
  internal sealed class Int32LiteralConverter3 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
    }

    internal static readonly Int32LiteralConverter3 Int32LiteralConverter3Instance = new Int32LiteralConverter3();
  }

  [Serializable]
  internal sealed class Int32LiteralConverter4 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
    }

    internal static readonly Int32LiteralConverter4 Int32LiteralConverter4Instance = new Int32LiteralConverter4();
  }

  /// <summary>
  /// Int32 literal builder, stateless like the rest.
  /// </summary>
  [Serializable]
  internal sealed class Int32LiteralConverter5 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
    }

    internal static readonly Int32LiteralConverter5 Int32LiteralConverter5Instance = new Int32LiteralConverter5();
  }

  [Serializable]
  internal sealed class Int32LiteralConverter6 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
    }

    internal static readonly Int32LiteralConverter6 Int32LiteralConverter6Instance = new Int32LiteralConverter6();
  }

  /// <summary>
  /// ENUMLITERAL builder matching EnumLiteralConverter.
  /// </summary>
  [Serializable]
  internal sealed class EnumLiteralConverter4 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }

    internal static readonly EnumLiteralConverter4 EnumLiteralConverter4Instance = new EnumLiteralConverter4();
  }

  /// <summary>
  /// Same mapping as StringLiteralConverter; StringLiteralConverter3 through
  /// StringLiteralConverter6 repeat it.
  /// </summary>
  [Serializable]
  internal sealed class StringLiteralConverter2 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
    }

    internal static readonly StringLiteralConverter2 StringLiteralConverter2Instance = new StringLiteralConverter2();
  }

  /// <summary>
  /// ENUMLITERAL builder matching EnumLiteralConverter.
  /// </summary>
  [Serializable]
  internal sealed class EnumLiteralConverter5 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }

    internal static readonly EnumLiteralConverter5 EnumLiteralConverter5Instance = new EnumLiteralConverter5();
  }

  /// <summary>
  /// Same mapping as LiteralConverter.
  /// </summary>
  [Serializable]
  internal sealed class LiteralConverter2 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_LITERAL(Item);
    }

    internal static readonly LiteralConverter2 LiteralConverter2Instance = new LiteralConverter2();
  }

  /// <summary>
  /// Int32 literal builder; an empty Item still yields a token, carrying the empty string.
  /// </summary>
  [Serializable]
  internal sealed class Int32LiteralConverter7 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
    }

    internal static readonly Int32LiteralConverter7 Int32LiteralConverter7Instance = new Int32LiteralConverter7();
  }

  [Serializable]
  internal sealed class Int32LiteralConverter8 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
    }

    internal static readonly Int32LiteralConverter8 Int32LiteralConverter8Instance = new Int32LiteralConverter8();
  }

  /// <summary>
  /// Boolean-token builder with the shared body.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter14 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter14 BooleanPropertyConverter14Instance = new BooleanPropertyConverter14();
  }

  /// <summary>
  /// String literal builder matching StringLiteralConverter.
  /// </summary>
  [Serializable]
  internal sealed class StringLiteralConverter3 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
    }

    internal static readonly StringLiteralConverter3 StringLiteralConverter3Instance = new StringLiteralConverter3();
  }

  [Serializable]
  internal sealed class StringLiteralConverter4 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
    }

    internal static readonly StringLiteralConverter4 StringLiteralConverter4Instance = new StringLiteralConverter4();
  }

  /// <summary>
  /// Boolean-token builder with the shared body.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter15 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter15 BooleanPropertyConverter15Instance = new BooleanPropertyConverter15();
  }

  [Serializable]
  internal sealed class BooleanPropertyConverter16 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter16 BooleanPropertyConverter16Instance = new BooleanPropertyConverter16();
  }

  /// <summary>
  /// Last ENUMLITERAL builder, with the same output as its siblings.
  /// </summary>
  [Serializable]
  internal sealed class EnumLiteralConverter6 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
    }

    internal static readonly EnumLiteralConverter6 EnumLiteralConverter6Instance = new EnumLiteralConverter6();
  }

  /// <summary>
  /// String literal builder matching StringLiteralConverter.
  /// </summary>
  [Serializable]
  internal sealed class StringLiteralConverter5 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
    }

    internal static readonly StringLiteralConverter5 StringLiteralConverter5Instance = new StringLiteralConverter5();
  }

  /// <summary>
  /// Wraps the whole identifier-equals-string list in
  /// T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST. Nothing here splits the text at
  /// commas or equals signs.
  /// </summary>
  [Serializable]
  internal sealed class CommaSeparatedIdentifierEqualsStringListConverter : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      // The single string payload means any pairing of identifiers with strings has to be done by
      // whatever consumes the token.
      return token.NewT_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST(Item);
    }

    internal static readonly CommaSeparatedIdentifierEqualsStringListConverter CommaSeparatedIdentifierEqualsStringListConverterInstance = new CommaSeparatedIdentifierEqualsStringListConverter();
  }

  /// <summary>
  /// Second T_PROPERTYTYPE_REFERENCE builder, with the same output as ReferenceConverter.
  /// </summary>
  [Serializable]
  internal sealed class ReferenceConverter2 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_REFERENCE(Item);
    }

    internal static readonly ReferenceConverter2 ReferenceConverter2Instance = new ReferenceConverter2();
  }

  /// <summary>
  /// Boolean-token builder with the shared body.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter17 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter17 BooleanPropertyConverter17Instance = new BooleanPropertyConverter17();
  }

  /// <summary>
  /// Boolean-token builder; its instance, like every one here, is a distinct object with identical
  /// behaviour.
  /// </summary>
  [Serializable]
  internal sealed class BooleanPropertyConverter18 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
    }

    internal static readonly BooleanPropertyConverter18 BooleanPropertyConverter18Instance = new BooleanPropertyConverter18();
  }

  /// <summary>
  /// String literal builder matching StringLiteralConverter.
  /// </summary>
  [Serializable]
  internal sealed class StringLiteralConverter6 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
    }

    internal static readonly StringLiteralConverter6 StringLiteralConverter6Instance = new StringLiteralConverter6();
  }

  /// <summary>
  /// Same mapping as CommaSeparatedFieldsConverter, keeping the list as one string.
  /// </summary>
  [Serializable]
  internal sealed class CommaSeparatedFieldsConverter2 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_COMMASEPARATEDFIELDS(Item);
    }

    internal static readonly CommaSeparatedFieldsConverter2 CommaSeparatedFieldsConverter2Instance = new CommaSeparatedFieldsConverter2();
  }

  /// <summary>
  /// Same mapping as CommaSeparatedReferencesConverter.
  /// </summary>
  [Serializable]
  internal sealed class CommaSeparatedReferencesConverter2 : FSharpFunc<string, token>
  {
    public override token Invoke(string Item)
    {
      return token.NewT_PROPERTYTYPE_COMMASEPARATEDREFERENCES(Item);
    }

    /// <summary>
    /// Like every instance field here, it is set during type initialization, so it is non-null
    /// whenever a caller reads it.
    /// </summary>
    internal static readonly CommaSeparatedReferencesConverter2 CommaSeparatedReferencesConverter2Instance = new CommaSeparatedReferencesConverter2();
  }
}
