/*
 * Provides stateless F# function objects of type FSharpFunc<string, Parser.token>, each of which
 * takes a piece of lexed text and wraps it unchanged in one specific T_PROPERTYTYPE_* case of the
 * parser's token union. Each class has one shared Instance, so a caller picks the object for the
 * token kind it wants and calls Invoke with the matched string. No class keeps state or reads
 * shared data, so calls can happen in any order and any number of times. Several classes build the
 * same token case, so choosing between them does not change the resulting token.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

public static partial class LexerHelper
{
    /// <summary>
    /// Turns matched text into a T_PROPERTYTYPE_STRINGLITERAL token. For example, Invoke("abc")
    /// returns that case carrying "abc". The [Serializable] mark lets the object be serialized
    /// along with any graph that holds it, and because the class has no fields, nothing but its
    /// type is written.
    /// </summary>
    [Serializable]
    internal sealed class StringLiteralFactory : FSharpFunc<string, Parser.token>
    {
        /// <summary>
        /// Kept internal so code outside the assembly uses Instance rather than making new copies.
        /// The body is empty because there is nothing to set up.
        /// </summary>
        internal StringLiteralFactory()
        {
        }

        /// <summary>
        /// Overrides the abstract FSharpFunc.Invoke, so F# code that applies this value as a string
        /// -&gt; token function ends up here.
        /// </summary>
        public override Parser.token Invoke(string Item)
        {
            // Item is passed through as is, with no trimming, unquoting or checking. Any quote
            // characters still in the lexed text therefore stay in the token's payload.
            return Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        /// <summary>
        /// Created once when the type is first initialized and reused for every call. One shared
        /// object is enough because Invoke reads no instance state.
        /// </summary>
        internal static readonly StringLiteralFactory Instance = new StringLiteralFactory();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_LITERALORENUMLITERAL. This token case is separate from the
    /// plain literal case made by LiteralFactory and from the enum literal case made by
    /// EnumLiteralFactory.
    /// </summary>
    [Serializable]
    internal sealed class LiteralOrEnumLiteralFactory : FSharpFunc<string, Parser.token>
    {
        internal LiteralOrEnumLiteralFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_LITERALORENUMLITERAL(Item);
        }

        internal static readonly LiteralOrEnumLiteralFactory Instance = new LiteralOrEnumLiteralFactory();
    }

    /// <summary>
    /// Produces the same token case as StringLiteralFactory. Invoke("x") on either object gives
    /// structurally equal F# union values, so one can replace the other without changing what the
    /// parser receives.
    /// </summary>
    [Serializable]
    internal sealed class StringLiteralFactory2 : FSharpFunc<string, Parser.token>
    {
        internal StringLiteralFactory2()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        internal static readonly StringLiteralFactory2 Instance = new StringLiteralFactory2();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_ENUMLITERAL. The text is not compared against any set of
    /// allowed names here; it stays a plain string payload.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory Instance = new EnumLiteralFactory();
    }

    /// <summary>
    /// Builds T_PROPERTYTYPE_BOOLEAN from the raw text. Invoke("true") carries the string "true",
    /// not a bool, so any conversion to a boolean value is left to whatever consumes the token.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory Instance = new BooleanFactory();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_LABEL without changing it.
    /// </summary>
    [Serializable]
    internal sealed class LabelFactory : FSharpFunc<string, Parser.token>
    {
        internal LabelFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_LABEL(Item);
        }

        internal static readonly LabelFactory Instance = new LabelFactory();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_MULTILANGUAGE. The whole matched string becomes one payload and
    /// is not split into per-language parts here.
    /// </summary>
    [Serializable]
    internal sealed class MultiLanguageFactory : FSharpFunc<string, Parser.token>
    {
        internal MultiLanguageFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_MULTILANGUAGE(Item);
        }

        internal static readonly MultiLanguageFactory Instance = new MultiLanguageFactory();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_OPTIONVALUES as one string, so a list of options arrives as a
    /// single payload rather than as separate tokens.
    /// </summary>
    [Serializable]
    internal sealed class OptionValuesFactory : FSharpFunc<string, Parser.token>
    {
        internal OptionValuesFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_OPTIONVALUES(Item);
        }

        internal static readonly OptionValuesFactory Instance = new OptionValuesFactory();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL. For the input "a, b" the
    /// token carries "a, b" whole, because Invoke does not split on commas.
    /// </summary>
    [Serializable]
    internal sealed class CommaSeparatedIdentifierOrLiteralFactory : FSharpFunc<string, Parser.token>
    {
        internal CommaSeparatedIdentifierOrLiteralFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL(Item);
        }

        internal static readonly CommaSeparatedIdentifierOrLiteralFactory Instance = new CommaSeparatedIdentifierOrLiteralFactory();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_ORDERBY and keeps the ordering text intact for later stages.
    /// </summary>
    [Serializable]
    internal sealed class OrderByFactory : FSharpFunc<string, Parser.token>
    {
        internal OrderByFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ORDERBY(Item);
        }

        internal static readonly OrderByFactory Instance = new OrderByFactory();
    }

    /// <summary>
    /// Another producer of T_PROPERTYTYPE_ENUMLITERAL that behaves the same as EnumLiteralFactory.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory2 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory2()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory2 Instance = new EnumLiteralFactory2();
    }

    /// <summary>
    /// Also produces T_PROPERTYTYPE_ENUMLITERAL, just like EnumLiteralFactory and
    /// EnumLiteralFactory2.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory3 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory3()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory3 Instance = new EnumLiteralFactory3();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_ENUMLITERAL; the resulting token does not show which of the enum
    /// literal objects made it.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory4 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory4()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory4 Instance = new EnumLiteralFactory4();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_ENUMLITERAL with the text unchanged.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory5 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory5()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            // Item goes straight into the union case. An empty string gives a token with an empty
            // payload rather than an error at this point.
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory5 Instance = new EnumLiteralFactory5();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN, the same as BooleanFactory, keeping the boolean text as a
    /// string.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory2 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory2()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory2 Instance = new BooleanFactory2();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_ENUMLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory6 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory6()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory6 Instance = new EnumLiteralFactory6();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_PERMISSION, a token case that no other class here produces.
    /// </summary>
    [Serializable]
    internal sealed class PermissionFactory : FSharpFunc<string, Parser.token>
    {
        internal PermissionFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            // The permission text is stored whole, with no parsing into separate rights here.
            return Parser.token.NewT_PROPERTYTYPE_PERMISSION(Item);
        }

        internal static readonly PermissionFactory Instance = new PermissionFactory();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN from the matched text.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory3 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory3()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory3 Instance = new BooleanFactory3();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN from the matched text, the same as the other Boolean
    /// objects.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory4 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory4()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory4 Instance = new BooleanFactory4();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_ENUMLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory7 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory7()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory7 Instance = new EnumLiteralFactory7();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory5 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory5()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        /// <summary>
        /// Like every Instance field here, it is readonly, so the reference cannot be replaced
        /// after type initialization.
        /// </summary>
        internal static readonly BooleanFactory5 Instance = new BooleanFactory5();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory6 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory6()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory6 Instance = new BooleanFactory6();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_LABEL, the same as LabelFactory.
    /// </summary>
    [Serializable]
    internal sealed class LabelFactory2 : FSharpFunc<string, Parser.token>
    {
        internal LabelFactory2()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_LABEL(Item);
        }

        internal static readonly LabelFactory2 Instance = new LabelFactory2();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_MULTILANGUAGE, the same as MultiLanguageFactory.
    /// </summary>
    [Serializable]
    internal sealed class MultiLanguageFactory2 : FSharpFunc<string, Parser.token>
    {
        internal MultiLanguageFactory2()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_MULTILANGUAGE(Item);
        }

        internal static readonly MultiLanguageFactory2 Instance = new MultiLanguageFactory2();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory7 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory7()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory7 Instance = new BooleanFactory7();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_LABEL.
    /// </summary>
    [Serializable]
    internal sealed class LabelFactory3 : FSharpFunc<string, Parser.token>
    {
        internal LabelFactory3()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_LABEL(Item);
        }

        internal static readonly LabelFactory3 Instance = new LabelFactory3();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_MULTILANGUAGE.
    /// </summary>
    [Serializable]
    internal sealed class MultiLanguageFactory3 : FSharpFunc<string, Parser.token>
    {
        internal MultiLanguageFactory3()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_MULTILANGUAGE(Item);
        }

        internal static readonly MultiLanguageFactory3 Instance = new MultiLanguageFactory3();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_ENUMLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory8 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory8()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory8 Instance = new EnumLiteralFactory8();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory8 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory8()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory8 Instance = new BooleanFactory8();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory9 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory9()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory9 Instance = new BooleanFactory9();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_ENUMLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory9 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory9()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory9 Instance = new EnumLiteralFactory9();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_PAGEFIELDREFERENCE. This case is separate from the ones made by
    /// ReferenceFactory and ObjectReferenceFactory, so the parser can tell the three reference
    /// kinds apart by token alone.
    /// </summary>
    [Serializable]
    internal sealed class PageFieldReferenceFactory : FSharpFunc<string, Parser.token>
    {
        internal PageFieldReferenceFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_PAGEFIELDREFERENCE(Item);
        }

        internal static readonly PageFieldReferenceFactory Instance = new PageFieldReferenceFactory();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_LITERAL, the plain literal case, as opposed to the string,
    /// Int32, enum or literal-or-enum cases made elsewhere.
    /// </summary>
    [Serializable]
    internal sealed class LiteralFactory : FSharpFunc<string, Parser.token>
    {
        internal LiteralFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_LITERAL(Item);
        }

        internal static readonly LiteralFactory Instance = new LiteralFactory();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_COMMASEPARATEDSTRINGS. As with the other comma-separated kinds,
    /// the list stays one unsplit string.
    /// </summary>
    [Serializable]
    internal sealed class CommaSeparatedStringsFactory : FSharpFunc<string, Parser.token>
    {
        internal CommaSeparatedStringsFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_COMMASEPARATEDSTRINGS(Item);
        }

        internal static readonly CommaSeparatedStringsFactory Instance = new CommaSeparatedStringsFactory();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_ENUMLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory10 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory10()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory10 Instance = new EnumLiteralFactory10();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION. The expression is kept as one
    /// opaque string, and nothing here parses, validates or evaluates it.
    /// </summary>
    [Serializable]
    internal sealed class ClientSideBooleanExpressionFactory : FSharpFunc<string, Parser.token>
    {
        internal ClientSideBooleanExpressionFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            // For Invoke("a && b"), the token carries exactly "a && b", with operators and spacing
            // as lexed.
            return Parser.token.NewT_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION(Item);
        }

        internal static readonly ClientSideBooleanExpressionFactory Instance = new ClientSideBooleanExpressionFactory();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_STRINGLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class StringLiteralFactory3 : FSharpFunc<string, Parser.token>
    {
        internal StringLiteralFactory3()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        internal static readonly StringLiteralFactory3 Instance = new StringLiteralFactory3();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_ENUMLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory11 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory11()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory11 Instance = new EnumLiteralFactory11();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_STRINGLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class StringLiteralFactory4 : FSharpFunc<string, Parser.token>
    {
        internal StringLiteralFactory4()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        internal static readonly StringLiteralFactory4 Instance = new StringLiteralFactory4();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_STRINGLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class StringLiteralFactory5 : FSharpFunc<string, Parser.token>
    {
        internal StringLiteralFactory5()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        internal static readonly StringLiteralFactory5 Instance = new StringLiteralFactory5();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory10 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory10()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory10 Instance = new BooleanFactory10();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_STRINGLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class StringLiteralFactory6 : FSharpFunc<string, Parser.token>
    {
        internal StringLiteralFactory6()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        internal static readonly StringLiteralFactory6 Instance = new StringLiteralFactory6();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory11 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory11()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory11 Instance = new BooleanFactory11();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_COMMASEPARATEDFIELDS, keeping the field list as one string that
    /// is not split or checked here.
    /// </summary>
    [Serializable]
    internal sealed class CommaSeparatedFieldsFactory : FSharpFunc<string, Parser.token>
    {
        internal CommaSeparatedFieldsFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_COMMASEPARATEDFIELDS(Item);
        }

        internal static readonly CommaSeparatedFieldsFactory Instance = new CommaSeparatedFieldsFactory();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_LABEL.
    /// </summary>
    [Serializable]
    internal sealed class LabelFactory4 : FSharpFunc<string, Parser.token>
    {
        internal LabelFactory4()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_LABEL(Item);
        }

        internal static readonly LabelFactory4 Instance = new LabelFactory4();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_MULTILANGUAGE.
    /// </summary>
    [Serializable]
    internal sealed class MultiLanguageFactory4 : FSharpFunc<string, Parser.token>
    {
        internal MultiLanguageFactory4()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_MULTILANGUAGE(Item);
        }

        internal static readonly MultiLanguageFactory4 Instance = new MultiLanguageFactory4();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_INT32LITERAL. Invoke("42") carries the string "42", not the
    /// number 42.
    /// </summary>
    [Serializable]
    internal sealed class Int32LiteralFactory : FSharpFunc<string, Parser.token>
    {
        internal Int32LiteralFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            // No int.Parse happens here, so text that is not numeric or lies outside the Int32
            // range is not rejected at this step; it only fails later if a consumer converts it.
            return Parser.token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
        }

        internal static readonly Int32LiteralFactory Instance = new Int32LiteralFactory();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_INT32LITERAL, the same as Int32LiteralFactory, with the digits still
    /// kept as text.
    /// </summary>
    [Serializable]
    internal sealed class Int32LiteralFactory2 : FSharpFunc<string, Parser.token>
    {
        internal Int32LiteralFactory2()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
        }

        internal static readonly Int32LiteralFactory2 Instance = new Int32LiteralFactory2();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_ENUMLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory12 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory12()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory12 Instance = new EnumLiteralFactory12();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_BOOLEAN.
    /// </summary>
    [Serializable]
    internal sealed class BooleanFactory12 : FSharpFunc<string, Parser.token>
    {
        internal BooleanFactory12()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanFactory12 Instance = new BooleanFactory12();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_REFERENCE. The referenced name is carried as text and is not
    /// resolved here.
    /// </summary>
    [Serializable]
    internal sealed class ReferenceFactory : FSharpFunc<string, Parser.token>
    {
        internal ReferenceFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_REFERENCE(Item);
        }

        internal static readonly ReferenceFactory Instance = new ReferenceFactory();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_ENUMLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralFactory13 : FSharpFunc<string, Parser.token>
    {
        internal EnumLiteralFactory13()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralFactory13 Instance = new EnumLiteralFactory13();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_INT32LITERAL from the unparsed digit text.
    /// </summary>
    [Serializable]
    internal sealed class Int32LiteralFactory3 : FSharpFunc<string, Parser.token>
    {
        internal Int32LiteralFactory3()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            return Parser.token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
        }

        internal static readonly Int32LiteralFactory3 Instance = new Int32LiteralFactory3();
    }

    /// <summary>
    /// Wraps text in T_PROPERTYTYPE_OBJECTREFERENCE, a case separate from the plain reference and
    /// page field reference cases.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceFactory : FSharpFunc<string, Parser.token>
    {
        internal ObjectReferenceFactory()
        {
        }

        public override Parser.token Invoke(string Item)
        {
            // The object reference text becomes the payload as is, and no lookup of the named
            // object takes place in this call.
            return Parser.token.NewT_PROPERTYTYPE_OBJECTREFERENCE(Item);
        }

        internal static readonly ObjectReferenceFactory Instance = new ObjectReferenceFactory();
    }
}
