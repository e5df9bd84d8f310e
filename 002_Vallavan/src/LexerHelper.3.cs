/*
 * Turns a raw piece of property text into one case of the parser's token union, packaged as F#
 * function values of type string to token. Each nested class overrides Invoke to hand its string
 * argument, unaltered, to a single token constructor, and exposes one shared Instance set during
 * type initialization. None of the classes declares instance fields, so the objects carry no state
 * of their own and calls may happen in any order. Several classes build the same case, most
 * visibly the long run of Boolean factories; they give the same kind of token but stay separate
 * types, so type tests and reference checks tell them apart.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Syntax.Parser;

public static partial class LexerHelper
{

    /// <summary>
    /// Function object that tags text as a text-expression property value; a caller holding it as
    /// string -&gt; token can pass it wherever an F# function of that shape is expected.
    /// </summary>
    [Serializable]
    internal sealed class TextExpressionTokenFactory : FSharpFunc<string, token>
    {
        /// <summary>
        /// Parameterless and empty because the object captures nothing. The debugger attribute
        /// makes a stepping debugger pass over it under Just My Code, and internal access keeps
        /// other assemblies from creating extra copies instead of using Instance.
        /// </summary>
        [DebuggerNonUserCode]
        internal TextExpressionTokenFactory()
        {
        }

        /// <summary>
        /// Applying the function lands here. For Item = "Name" the result is the
        /// T_PROPERTYTYPE_TEXTEXPRESSION case carrying that same string; no trimming, parsing or
        /// validation happens, so the text is stored as the case's payload exactly as it arrived.
        /// </summary>
        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_TEXTEXPRESSION(Item);
        }

        /// <summary>
        /// Single shared instance, assigned once when the class's static fields are initialized and
        /// read-only afterwards; since the object is stateless, reusing it avoids an allocation per
        /// use and lets every holder share it.
        /// </summary>
        internal static readonly TextExpressionTokenFactory Instance = new TextExpressionTokenFactory();
    }

    /// <summary>
    /// Same shape as the text-expression factory but produces the T_PROPERTYTYPE_INT32LITERAL case.
    /// The digits stay text, so "42" is carried as the string "42" and any conversion to a number
    /// is left to whoever consumes the token.
    /// </summary>
    [Serializable]
    internal sealed class Int32LiteralTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal Int32LiteralTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
        }

        internal static readonly Int32LiteralTokenFactory Instance = new Int32LiteralTokenFactory();
    }

    /// <summary>
    /// First of the Boolean factories. It and each BooleanTokenFactoryN below return
    /// T_PROPERTYTYPE_BOOLEAN with the input text as its payload, so "Yes" and "No" come out as the
    /// same case holding different strings, and the token holds a string rather than a bool.
    /// </summary>
    [Serializable]
    internal sealed class BooleanTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory Instance = new BooleanTokenFactory();
    }

    /// <summary>
    /// Produces the Boolean case exactly like BooleanTokenFactory. Being a separate type, its
    /// instance is not reference-equal to that one, so code comparing function values by identity
    /// treats them as different even though their results match.
    /// </summary>
    [Serializable]
    internal sealed class BooleanTokenFactory2 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory2()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory2 Instance = new BooleanTokenFactory2();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory3 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory3()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory3 Instance = new BooleanTokenFactory3();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory4 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory4()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory4 Instance = new BooleanTokenFactory4();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory5 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory5()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory5 Instance = new BooleanTokenFactory5();
    }

    /// <summary>
    /// Wraps the text as T_PROPERTYTYPE_ENUMLITERAL; the chosen member name stays a string, and it
    /// is not checked against any set of allowed options at this point.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal EnumLiteralTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralTokenFactory Instance = new EnumLiteralTokenFactory();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory6 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory6()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory6 Instance = new BooleanTokenFactory6();
    }

    /// <summary>
    /// Builds T_PROPERTYTYPE_COMMASEPARATEDFIELDS from the whole text at once: an input such as
    /// "A,B,C" is kept as one string and is not split into three items here.
    /// </summary>
    [Serializable]
    internal sealed class CommaSeparatedFieldsTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal CommaSeparatedFieldsTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_COMMASEPARATEDFIELDS(Item);
        }

        internal static readonly CommaSeparatedFieldsTokenFactory Instance = new CommaSeparatedFieldsTokenFactory();
    }

    /// <summary>
    /// Carries the formula text in the T_PROPERTYTYPE_CALCFORMULA case without reading it; whatever
    /// inner structure the formula has must be taken from the string later.
    /// </summary>
    [Serializable]
    internal sealed class CalcFormulaTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal CalcFormulaTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_CALCFORMULA(Item);
        }

        internal static readonly CalcFormulaTokenFactory Instance = new CalcFormulaTokenFactory();
    }

    /// <summary>
    /// Yields T_PROPERTYTYPE_LABEL; like its siblings it relies on the token constructor to build
    /// the case and adds no checks of its own.
    /// </summary>
    [Serializable]
    internal sealed class LabelTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal LabelTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_LABEL(Item);
        }

        internal static readonly LabelTokenFactory Instance = new LabelTokenFactory();
    }

    /// <summary>
    /// Second text-expression factory; its output case is the same as TextExpressionTokenFactory's,
    /// so the two can be swapped by result though not by type.
    /// </summary>
    [Serializable]
    internal sealed class TextExpressionTokenFactory2 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal TextExpressionTokenFactory2()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_TEXTEXPRESSION(Item);
        }

        internal static readonly TextExpressionTokenFactory2 Instance = new TextExpressionTokenFactory2();
    }

    /// <summary>
    /// Maps text to T_PROPERTYTYPE_MULTILANGUAGE, keeping the whole value as a single string
    /// payload.
    /// </summary>
    [Serializable]
    internal sealed class MultiLanguageTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal MultiLanguageTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_MULTILANGUAGE(Item);
        }

        internal static readonly MultiLanguageTokenFactory Instance = new MultiLanguageTokenFactory();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_REFERENCE from the given text; no lookup of a target happens here,
    /// so a name that refers to nothing still yields a token.
    /// </summary>
    [Serializable]
    internal sealed class ReferenceTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal ReferenceTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_REFERENCE(Item);
        }

        internal static readonly ReferenceTokenFactory Instance = new ReferenceTokenFactory();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory7 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory7()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory7 Instance = new BooleanTokenFactory7();
    }

    /// <summary>
    /// Puts the text into T_PROPERTYTYPE_STRINGLITERAL as received. Whether quote characters are
    /// still on it depends on the caller, since Invoke removes nothing.
    /// </summary>
    [Serializable]
    internal sealed class StringLiteralTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal StringLiteralTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        internal static readonly StringLiteralTokenFactory Instance = new StringLiteralTokenFactory();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory8 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory8()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory8 Instance = new BooleanTokenFactory8();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory9 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory9()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory9 Instance = new BooleanTokenFactory9();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory10 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory10()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory10 Instance = new BooleanTokenFactory10();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory11 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory11()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory11 Instance = new BooleanTokenFactory11();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory12 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory12()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory12 Instance = new BooleanTokenFactory12();
    }

    /// <summary>
    /// Wraps filter text as T_PROPERTYTYPE_TABLEFILTER in one piece; any parts inside the filter
    /// are not separated here.
    /// </summary>
    [Serializable]
    internal sealed class TableFilterTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal TableFilterTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_TABLEFILTER(Item);
        }

        internal static readonly TableFilterTokenFactory Instance = new TableFilterTokenFactory();
    }

    /// <summary>
    /// Second factory for the Int32 literal case; for the same input its output is the same case
    /// and payload as Int32LiteralTokenFactory's.
    /// </summary>
    [Serializable]
    internal sealed class Int32LiteralTokenFactory2 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal Int32LiteralTokenFactory2()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_INT32LITERAL(Item);
        }

        internal static readonly Int32LiteralTokenFactory2 Instance = new Int32LiteralTokenFactory2();
    }

    /// <summary>
    /// Second factory for the comma-separated fields case, building the same case as
    /// CommaSeparatedFieldsTokenFactory from the unsplit text.
    /// </summary>
    [Serializable]
    internal sealed class CommaSeparatedFieldsTokenFactory2 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal CommaSeparatedFieldsTokenFactory2()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_COMMASEPARATEDFIELDS(Item);
        }

        internal static readonly CommaSeparatedFieldsTokenFactory2 Instance = new CommaSeparatedFieldsTokenFactory2();
    }


    /// <summary>
    /// Second string-literal factory, giving the same case and payload as StringLiteralTokenFactory
    /// for the same input.
    /// </summary>
    [Serializable]
    internal sealed class StringLiteralTokenFactory2 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal StringLiteralTokenFactory2()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        internal static readonly StringLiteralTokenFactory2 Instance = new StringLiteralTokenFactory2();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory13 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory13()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory13 Instance = new BooleanTokenFactory13();
    }

    /// <summary>
    /// Second enum literal factory; it and every other EnumLiteralTokenFactoryN class share one
    /// output case, T_PROPERTYTYPE_ENUMLITERAL.
    /// </summary>
    [Serializable]
    internal sealed class EnumLiteralTokenFactory2 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal EnumLiteralTokenFactory2()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralTokenFactory2 Instance = new EnumLiteralTokenFactory2();
    }

    [Serializable]
    internal sealed class StringLiteralTokenFactory3 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal StringLiteralTokenFactory3()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        internal static readonly StringLiteralTokenFactory3 Instance = new StringLiteralTokenFactory3();
    }

    [Serializable]
    internal sealed class EnumLiteralTokenFactory3 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal EnumLiteralTokenFactory3()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralTokenFactory3 Instance = new EnumLiteralTokenFactory3();
    }

    /// <summary>
    /// Produces the general T_PROPERTYTYPE_LITERAL case. That is a different union case from the
    /// string, Int32 and enum literal ones built by the other factories, so a pattern match on one
    /// of those cases does not match this token.
    /// </summary>
    [Serializable]
    internal sealed class LiteralTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal LiteralTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_LITERAL(Item);
        }

        internal static readonly LiteralTokenFactory Instance = new LiteralTokenFactory();
    }

    [Serializable]
    internal sealed class EnumLiteralTokenFactory4 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal EnumLiteralTokenFactory4()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralTokenFactory4 Instance = new EnumLiteralTokenFactory4();
    }

    /// <summary>
    /// Builds T_PROPERTYTYPE_COMMASEPARATEDREFERENCES, a separate case from the comma-separated
    /// fields one, so the same text such as "A,B" gives tokens of different kinds depending on
    /// which factory is applied.
    /// </summary>
    [Serializable]
    internal sealed class CommaSeparatedReferencesTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal CommaSeparatedReferencesTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_COMMASEPARATEDREFERENCES(Item);
        }

        internal static readonly CommaSeparatedReferencesTokenFactory Instance = new CommaSeparatedReferencesTokenFactory();
    }

    [Serializable]
    internal sealed class EnumLiteralTokenFactory5 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal EnumLiteralTokenFactory5()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralTokenFactory5 Instance = new EnumLiteralTokenFactory5();
    }

    /// <summary>
    /// Third text-expression factory; every TextExpressionTokenFactory class builds
    /// T_PROPERTYTYPE_TEXTEXPRESSION from the unchanged text.
    /// </summary>
    [Serializable]
    internal sealed class TextExpressionTokenFactory3 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal TextExpressionTokenFactory3()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_TEXTEXPRESSION(Item);
        }

        internal static readonly TextExpressionTokenFactory3 Instance = new TextExpressionTokenFactory3();
    }

    /// <summary>
    /// Third factory for the comma-separated fields case, matching the other two in output.
    /// </summary>
    [Serializable]
    internal sealed class CommaSeparatedFieldsTokenFactory3 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal CommaSeparatedFieldsTokenFactory3()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_COMMASEPARATEDFIELDS(Item);
        }

        internal static readonly CommaSeparatedFieldsTokenFactory3 Instance = new CommaSeparatedFieldsTokenFactory3();
    }

    [Serializable]
    internal sealed class EnumLiteralTokenFactory6 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal EnumLiteralTokenFactory6()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralTokenFactory6 Instance = new EnumLiteralTokenFactory6();
    }

    /// <summary>
    /// Wraps the text as T_PROPERTYTYPE_DATAITEMLINK, passing it through untouched.
    /// </summary>
    [Serializable]
    internal sealed class DataItemLinkTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal DataItemLinkTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_DATAITEMLINK(Item);
        }

        internal static readonly DataItemLinkTokenFactory Instance = new DataItemLinkTokenFactory();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_MEMBERREFERENCE. As with the others, each call builds a new union
    /// value while the factory object itself is the one shared Instance.
    /// </summary>
    [Serializable]
    internal sealed class MemberReferenceTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal MemberReferenceTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_MEMBERREFERENCE(Item);
        }

        internal static readonly MemberReferenceTokenFactory Instance = new MemberReferenceTokenFactory();
    }

    /// <summary>
    /// Second table-filter factory, with the same output case as TableFilterTokenFactory.
    /// </summary>
    [Serializable]
    internal sealed class TableFilterTokenFactory2 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal TableFilterTokenFactory2()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_TABLEFILTER(Item);
        }

        internal static readonly TableFilterTokenFactory2 Instance = new TableFilterTokenFactory2();
    }

    /// <summary>
    /// Yields T_PROPERTYTYPE_TABLEVIEW for the given text.
    /// </summary>
    [Serializable]
    internal sealed class TableViewTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal TableViewTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_TABLEVIEW(Item);
        }

        internal static readonly TableViewTokenFactory Instance = new TableViewTokenFactory();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory14 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory14()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory14 Instance = new BooleanTokenFactory14();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory15 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory15()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory15 Instance = new BooleanTokenFactory15();
    }

    /// <summary>
    /// Wraps the text as T_PROPERTYTYPE_DECIMALPLACES; a value like "2:5" stays the string "2:5",
    /// so any bounds written in it are not split or checked here.
    /// </summary>
    [Serializable]
    internal sealed class DecimalPlacesTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal DecimalPlacesTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_DECIMALPLACES(Item);
        }

        internal static readonly DecimalPlacesTokenFactory Instance = new DecimalPlacesTokenFactory();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory16 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory16()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory16 Instance = new BooleanTokenFactory16();
    }

    /// <summary>
    /// Produces T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS from the full text, one token however many
    /// entries the text lists.
    /// </summary>
    [Serializable]
    internal sealed class InterfaceImplementationsTokenFactory : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal InterfaceImplementationsTokenFactory()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS(Item);
        }

        internal static readonly InterfaceImplementationsTokenFactory Instance = new InterfaceImplementationsTokenFactory();
    }

    [Serializable]
    internal sealed class EnumLiteralTokenFactory7 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal EnumLiteralTokenFactory7()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralTokenFactory7 Instance = new EnumLiteralTokenFactory7();
    }

    [Serializable]
    internal sealed class StringLiteralTokenFactory4 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal StringLiteralTokenFactory4()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        internal static readonly StringLiteralTokenFactory4 Instance = new StringLiteralTokenFactory4();
    }

    /// <summary>
    /// Second member-reference factory, with the same output as MemberReferenceTokenFactory.
    /// </summary>
    [Serializable]
    internal sealed class MemberReferenceTokenFactory2 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal MemberReferenceTokenFactory2()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_MEMBERREFERENCE(Item);
        }

        internal static readonly MemberReferenceTokenFactory2 Instance = new MemberReferenceTokenFactory2();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory17 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory17()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory17 Instance = new BooleanTokenFactory17();
    }

    [Serializable]
    internal sealed class BooleanTokenFactory18 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory18()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        internal static readonly BooleanTokenFactory18 Instance = new BooleanTokenFactory18();
    }

    [Serializable]
    internal sealed class StringLiteralTokenFactory5 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal StringLiteralTokenFactory5()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_STRINGLITERAL(Item);
        }

        internal static readonly StringLiteralTokenFactory5 Instance = new StringLiteralTokenFactory5();
    }

    [Serializable]
    internal sealed class EnumLiteralTokenFactory8 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal EnumLiteralTokenFactory8()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_ENUMLITERAL(Item);
        }

        internal static readonly EnumLiteralTokenFactory8 Instance = new EnumLiteralTokenFactory8();
    }

    /// <summary>
    /// Last Boolean factory; like the rest it returns T_PROPERTYTYPE_BOOLEAN holding the input
    /// string.
    /// </summary>
    [Serializable]
    internal sealed class BooleanTokenFactory19 : FSharpFunc<string, token>
    {
        [DebuggerNonUserCode]
        internal BooleanTokenFactory19()
        {
        }

        public override token Invoke(string Item)
        {
            return token.NewT_PROPERTYTYPE_BOOLEAN(Item);
        }

        /// <summary>
        /// Set during type initialization, so every read returns the same object, and holding on to
        /// it or comparing it by reference stays stable for as long as the type is loaded.
        /// </summary>
        internal static readonly BooleanTokenFactory19 Instance = new BooleanTokenFactory19();
    }
}
