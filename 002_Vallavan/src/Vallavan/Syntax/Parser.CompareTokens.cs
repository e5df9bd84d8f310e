/*
 * Defines a three-way ordering between two parser tokens of the same case by comparing the payload
 * each token carries. A switch on the runtime case of the first token picks an arm. That arm casts
 * the second token to the same case and compares the two `item` values. Most arms compare the
 * payload text with `string.CompareOrdinal`, and only `IntToken` uses the payload's own
 * `CompareTo`. A first token whose case matches none of the arms falls through to a result of
 * zero. The caller must pass two tokens of the same case, because the second token is cast without
 * a check.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FSharp.Text.Lexing;
using FSharp.Text.Parsing;
namespace Vallavan.Syntax
{
#nullable enable

	public static partial class Parser
	{
		internal static int CompareTokens(token @this, token obj, Unit unitVar)
		{
			// The arm is chosen from the runtime case of `@this` alone; `obj` is never tested. If
			// `obj` holds a different case, the cast in the chosen arm throws
			// `InvalidCastException` and no ordering is produced. A null `@this` matches no type
			// pattern and goes straight to the final `return 0`.
			switch (@this)
			{
				// Each arm compares ordinally, so the result follows UTF-16 code unit values and
				// ignores culture and case folding. For example, "Left" against "left" compares
				// 'L' (76) with 'l' (108) and returns a negative number, so the same text in
				// different casing never compares as equal.
				case token.T_PROPERTYTYPE_TEXTEXPRESSION left:
					// A null `obj` passes the cast but throws `NullReferenceException` when
					// `.item` is read. A null `item` string on either side is accepted by
					// `CompareOrdinal`, which orders null before any non-null string and treats
					// two nulls as equal.
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_TEXTEXPRESSION)obj).item);
				case token.T_PROPERTYTYPE_TABLEVIEW left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_TABLEVIEW)obj).item);
				case token.T_PROPERTYTYPE_TABLERELATION left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_TABLERELATION)obj).item);
				case token.T_PROPERTYTYPE_TABLEFILTER left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_TABLEFILTER)obj).item);
				case token.T_PROPERTYTYPE_STYLEEXPRESSION left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_STYLEEXPRESSION)obj).item);
				// The payload is compared code unit by code unit until the first difference. If
				// one string is a prefix of the other, the shorter one sorts first. For example,
				// "ab" against "abc" returns a negative number.
				case token.T_PROPERTYTYPE_STRINGLITERAL left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_STRINGLITERAL)obj).item);
				case token.T_PROPERTYTYPE_REFERENCE left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_REFERENCE)obj).item);
				case token.T_PROPERTYTYPE_PERMISSION left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_PERMISSION)obj).item);
				case token.T_PROPERTYTYPE_PAGEFIELDREFERENCE left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_PAGEFIELDREFERENCE)obj).item);
				case token.T_PROPERTYTYPE_ORDERBY left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_ORDERBY)obj).item);
				case token.T_PROPERTYTYPE_OPTIONVALUES left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_OPTIONVALUES)obj).item);
				case token.T_PROPERTYTYPE_OBJECTREFERENCE left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_OBJECTREFERENCE)obj).item);
				case token.T_PROPERTYTYPE_MULTILANGUAGE left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_MULTILANGUAGE)obj).item);
				case token.T_PROPERTYTYPE_MEMBERREFERENCE left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_MEMBERREFERENCE)obj).item);
				case token.T_PROPERTYTYPE_LITERALORENUMLITERAL left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_LITERALORENUMLITERAL)obj).item);
				case token.T_PROPERTYTYPE_LITERAL left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_LITERAL)obj).item);
				case token.T_PROPERTYTYPE_LABELORENUMLITERAL left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_LABELORENUMLITERAL)obj).item);
				case token.T_PROPERTYTYPE_LABEL left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_LABEL)obj).item);
				case token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS)obj).item);
				case token.T_PROPERTYTYPE_INTEGEREXPRESSION left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_INTEGEREXPRESSION)obj).item);
				// The numeric literal is held as a string here, so this arm orders it as text, not
				// by value. For example, "10" against "9" compares '1' (49) with '9' (57) and
				// returns a negative number, even though 10 is greater than 9.
				case token.T_PROPERTYTYPE_INT32LITERAL left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_INT32LITERAL)obj).item);
				case token.T_PROPERTYTYPE_IMAGE left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_IMAGE)obj).item);
				case token.T_PROPERTYTYPE_FILTERS left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_FILTERS)obj).item);
				case token.T_PROPERTYTYPE_ENUMLITERAL left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_ENUMLITERAL)obj).item);
				// The decimal places payload is also text. Its order therefore depends on the
				// exact characters written, and two spellings of the same value with different
				// spacing or digits can compare as unequal.
				case token.T_PROPERTYTYPE_DECIMALPLACES left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_DECIMALPLACES)obj).item);
				case token.T_PROPERTYTYPE_DATAITEMLINK left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_DATAITEMLINK)obj).item);
				// The whole comma-separated payload is one string, so the list is not split before
				// comparing. For example, "a,b" against "a, b" first differs at the third
				// character: 'b' (98) against a space (32) gives a positive result, even though
				// both may name the same items.
				case token.T_PROPERTYTYPE_COMMASEPARATEDSTRINGS left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_COMMASEPARATEDSTRINGS)obj).item);
				case token.T_PROPERTYTYPE_COMMASEPARATEDREFERENCES left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_COMMASEPARATEDREFERENCES)obj).item);
				case token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL)obj).item);
				case token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST)obj).item);
				case token.T_PROPERTYTYPE_COMMASEPARATEDFIELDS left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_COMMASEPARATEDFIELDS)obj).item);
				case token.T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS)obj).item);
				case token.T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION)obj).item);
				case token.T_PROPERTYTYPE_CALCFORMULA left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_CALCFORMULA)obj).item);
				case token.T_PROPERTYTYPE_BOOLEAN left:
					return string.CompareOrdinal(left.item, ((token.T_PROPERTYTYPE_BOOLEAN)obj).item);
				// The keyword arms begin here. Each one compares the source text stored in the
				// token, not just the keyword kind. Two tokens of the same keyword case compare as
				// equal only when their stored text matches exactly. For example, "BEGIN" against
				// "begin" orders negative because 'B' (66) is below 'b' (98).
				case token.T_XOR left:
					return string.CompareOrdinal(left.item, ((token.T_XOR)obj).item);
				case token.T_XMLPORT left:
					return string.CompareOrdinal(left.item, ((token.T_XMLPORT)obj).item);
				case token.T_WITH left:
					return string.CompareOrdinal(left.item, ((token.T_WITH)obj).item);
				case token.T_WHILE left:
					return string.CompareOrdinal(left.item, ((token.T_WHILE)obj).item);
				case token.T_WHERE left:
					return string.CompareOrdinal(left.item, ((token.T_WHERE)obj).item);
				case token.T_VIEWS left:
					return string.CompareOrdinal(left.item, ((token.T_VIEWS)obj).item);
				case token.T_VIEW left:
					return string.CompareOrdinal(left.item, ((token.T_VIEW)obj).item);
				case token.T_VAR left:
					return string.CompareOrdinal(left.item, ((token.T_VAR)obj).item);
				case token.T_VALUE left:
					return string.CompareOrdinal(left.item, ((token.T_VALUE)obj).item);
				case token.T_USING left:
					return string.CompareOrdinal(left.item, ((token.T_USING)obj).item);
				case token.T_USERCONTROL left:
					return string.CompareOrdinal(left.item, ((token.T_USERCONTROL)obj).item);
				case token.T_UPPERLIMIT left:
					return string.CompareOrdinal(left.item, ((token.T_UPPERLIMIT)obj).item);
				case token.T_UNTIL left:
					return string.CompareOrdinal(left.item, ((token.T_UNTIL)obj).item);
				case token.T_TYPE left:
					return string.CompareOrdinal(left.item, ((token.T_TYPE)obj).item);
				case token.T_TRUE left:
					return string.CompareOrdinal(left.item, ((token.T_TRUE)obj).item);
				case token.T_TRIGGER left:
					return string.CompareOrdinal(left.item, ((token.T_TRIGGER)obj).item);
				// `ToToken` and the other cases named without the `T_` prefix, such as `IsToken`,
				// `InToken`, `IfToken`, `ForToken`, `DoToken` and `AsToken`, follow the same rule
				// as the `T_` keyword cases. Each takes an ordinal comparison of the `item` text
				// after casting `obj` to the matching case.
				case token.ToToken left:
					return string.CompareOrdinal(left.item, ((token.ToToken)obj).item);
				case token.T_THEN left:
					return string.CompareOrdinal(left.item, ((token.T_THEN)obj).item);
				case token.T_TEXTELEMENT left:
					return string.CompareOrdinal(left.item, ((token.T_TEXTELEMENT)obj).item);
				case token.T_TEXTCONST left:
					return string.CompareOrdinal(left.item, ((token.T_TEXTCONST)obj).item);
				case token.T_TEXTATTRIBUTE left:
					return string.CompareOrdinal(left.item, ((token.T_TEXTATTRIBUTE)obj).item);
				case token.T_TESTREQUESTPAGE left:
					return string.CompareOrdinal(left.item, ((token.T_TESTREQUESTPAGE)obj).item);
				case token.T_TESTPAGE left:
					return string.CompareOrdinal(left.item, ((token.T_TESTPAGE)obj).item);
				case token.T_TEMPORARY left:
					return string.CompareOrdinal(left.item, ((token.T_TEMPORARY)obj).item);
				case token.T_TABLEEXTENSION left:
					return string.CompareOrdinal(left.item, ((token.T_TABLEEXTENSION)obj).item);
				case token.T_TABLEELEMENT left:
					return string.CompareOrdinal(left.item, ((token.T_TABLEELEMENT)obj).item);
				case token.T_TABLEDATA left:
					return string.CompareOrdinal(left.item, ((token.T_TABLEDATA)obj).item);
				case token.T_TABLE left:
					return string.CompareOrdinal(left.item, ((token.T_TABLE)obj).item);
				case token.T_SYSTEMPART left:
					return string.CompareOrdinal(left.item, ((token.T_SYSTEMPART)obj).item);
				case token.T_SYSTEMACTION left:
					return string.CompareOrdinal(left.item, ((token.T_SYSTEMACTION)obj).item);
				case token.T_SYSTEM left:
					return string.CompareOrdinal(left.item, ((token.T_SYSTEM)obj).item);
				case token.T_SUM left:
					return string.CompareOrdinal(left.item, ((token.T_SUM)obj).item);
				case token.T_SORTING left:
					return string.CompareOrdinal(left.item, ((token.T_SORTING)obj).item);
				case token.T_SEPARATOR left:
					return string.CompareOrdinal(left.item, ((token.T_SEPARATOR)obj).item);
				case token.T_SCHEMA left:
					return string.CompareOrdinal(left.item, ((token.T_SCHEMA)obj).item);
				case token.T_REQUESTPAGE left:
					return string.CompareOrdinal(left.item, ((token.T_REQUESTPAGE)obj).item);
				case token.T_REPORTEXTENSION left:
					return string.CompareOrdinal(left.item, ((token.T_REPORTEXTENSION)obj).item);
				case token.T_REPORT left:
					return string.CompareOrdinal(left.item, ((token.T_REPORT)obj).item);
				case token.T_REPEATER left:
					return string.CompareOrdinal(left.item, ((token.T_REPEATER)obj).item);
				case token.T_REPEAT left:
					return string.CompareOrdinal(left.item, ((token.T_REPEAT)obj).item);
				case token.T_RENDERING left:
					return string.CompareOrdinal(left.item, ((token.T_RENDERING)obj).item);
				case token.T_RECORD left:
					return string.CompareOrdinal(left.item, ((token.T_RECORD)obj).item);
				case token.T_QUERY left:
					return string.CompareOrdinal(left.item, ((token.T_QUERY)obj).item);
				case token.T_PROTECTED left:
					return string.CompareOrdinal(left.item, ((token.T_PROTECTED)obj).item);
				case token.T_PROFILEEXTENSION left:
					return string.CompareOrdinal(left.item, ((token.T_PROFILEEXTENSION)obj).item);
				case token.T_PROFILE left:
					return string.CompareOrdinal(left.item, ((token.T_PROFILE)obj).item);
				case token.T_PROCEDURE left:
					return string.CompareOrdinal(left.item, ((token.T_PROCEDURE)obj).item);
				case token.T_PERMISSIONSETEXTENSION left:
					return string.CompareOrdinal(left.item, ((token.T_PERMISSIONSETEXTENSION)obj).item);
				case token.T_PERMISSIONSET left:
					return string.CompareOrdinal(left.item, ((token.T_PERMISSIONSET)obj).item);
				case token.T_PART left:
					return string.CompareOrdinal(left.item, ((token.T_PART)obj).item);
				case token.T_PAGEEXTENSION left:
					return string.CompareOrdinal(left.item, ((token.T_PAGEEXTENSION)obj).item);
				case token.T_PAGECUSTOMIZATION left:
					return string.CompareOrdinal(left.item, ((token.T_PAGECUSTOMIZATION)obj).item);
				case token.T_PAGE left:
					return string.CompareOrdinal(left.item, ((token.T_PAGE)obj).item);
				case token.T_ORDER left:
					return string.CompareOrdinal(left.item, ((token.T_ORDER)obj).item);
				case token.T_OR left:
					return string.CompareOrdinal(left.item, ((token.T_OR)obj).item);
				case token.T_OPTION left:
					return string.CompareOrdinal(left.item, ((token.T_OPTION)obj).item);
				case token.T_OF left:
					return string.CompareOrdinal(left.item, ((token.T_OF)obj).item);
				case token.T_NOT left:
					return string.CompareOrdinal(left.item, ((token.T_NOT)obj).item);
				case token.T_NAMESPACE left:
					return string.CompareOrdinal(left.item, ((token.T_NAMESPACE)obj).item);
				// The move and add keyword arms below compare the same way. Their stored text
				// decides the order, so for two `T_MOVEAFTER` tokens the result depends only on
				// how each keyword was spelled in the source.
				case token.T_MOVELAST left:
					return string.CompareOrdinal(left.item, ((token.T_MOVELAST)obj).item);
				case token.T_MOVEFIRST left:
					return string.CompareOrdinal(left.item, ((token.T_MOVEFIRST)obj).item);
				case token.T_MOVEBEFORE left:
					return string.CompareOrdinal(left.item, ((token.T_MOVEBEFORE)obj).item);
				case token.T_MOVEAFTER left:
					return string.CompareOrdinal(left.item, ((token.T_MOVEAFTER)obj).item);
				case token.T_MODIFY left:
					return string.CompareOrdinal(left.item, ((token.T_MODIFY)obj).item);
				case token.T_MOD left:
					return string.CompareOrdinal(left.item, ((token.T_MOD)obj).item);
				case token.T_MIN left:
					return string.CompareOrdinal(left.item, ((token.T_MIN)obj).item);
				case token.T_MAX left:
					return string.CompareOrdinal(left.item, ((token.T_MAX)obj).item);
				case token.T_LOOKUP left:
					return string.CompareOrdinal(left.item, ((token.T_LOOKUP)obj).item);
				case token.T_LOCAL left:
					return string.CompareOrdinal(left.item, ((token.T_LOCAL)obj).item);
				case token.T_LAYOUT left:
					return string.CompareOrdinal(left.item, ((token.T_LAYOUT)obj).item);
				case token.T_LABELS left:
					return string.CompareOrdinal(left.item, ((token.T_LABELS)obj).item);
				case token.T_LABEL left:
					return string.CompareOrdinal(left.item, ((token.T_LABEL)obj).item);
				case token.T_KEYS left:
					return string.CompareOrdinal(left.item, ((token.T_KEYS)obj).item);
				case token.T_KEY left:
					return string.CompareOrdinal(left.item, ((token.T_KEY)obj).item);
				case token.IsToken left:
					return string.CompareOrdinal(left.item, ((token.IsToken)obj).item);
				case token.T_INTERNAL left:
					return string.CompareOrdinal(left.item, ((token.T_INTERNAL)obj).item);
				case token.T_INTERFACE left:
					return string.CompareOrdinal(left.item, ((token.T_INTERFACE)obj).item);
				case token.InToken left:
					return string.CompareOrdinal(left.item, ((token.InToken)obj).item);
				case token.T_IMPLEMENTS left:
					return string.CompareOrdinal(left.item, ((token.T_IMPLEMENTS)obj).item);
				case token.IfToken left:
					return string.CompareOrdinal(left.item, ((token.IfToken)obj).item);
				case token.T_GROUP left:
					return string.CompareOrdinal(left.item, ((token.T_GROUP)obj).item);
				case token.T_GRID left:
					return string.CompareOrdinal(left.item, ((token.T_GRID)obj).item);
				case token.T_FOREACH left:
					return string.CompareOrdinal(left.item, ((token.T_FOREACH)obj).item);
				case token.ForToken left:
					return string.CompareOrdinal(left.item, ((token.ForToken)obj).item);
				case token.T_FIXED left:
					return string.CompareOrdinal(left.item, ((token.T_FIXED)obj).item);
				case token.T_FILTER left:
					return string.CompareOrdinal(left.item, ((token.T_FILTER)obj).item);
				case token.T_FILEUPLOADACTION left:
					return string.CompareOrdinal(left.item, ((token.T_FILEUPLOADACTION)obj).item);
				case token.T_FIELDS left:
					return string.CompareOrdinal(left.item, ((token.T_FIELDS)obj).item);
				case token.T_FIELDGROUPS left:
					return string.CompareOrdinal(left.item, ((token.T_FIELDGROUPS)obj).item);
				case token.T_FIELDGROUP left:
					return string.CompareOrdinal(left.item, ((token.T_FIELDGROUP)obj).item);
				case token.T_FIELDELEMENT left:
					return string.CompareOrdinal(left.item, ((token.T_FIELDELEMENT)obj).item);
				case token.T_FIELDATTRIBUTE left:
					return string.CompareOrdinal(left.item, ((token.T_FIELDATTRIBUTE)obj).item);
				case token.T_FIELD left:
					return string.CompareOrdinal(left.item, ((token.T_FIELD)obj).item);
				case token.T_FALSE left:
					return string.CompareOrdinal(left.item, ((token.T_FALSE)obj).item);
				case token.T_EXTENDS left:
					return string.CompareOrdinal(left.item, ((token.T_EXTENDS)obj).item);
				case token.T_EXIT left:
					return string.CompareOrdinal(left.item, ((token.T_EXIT)obj).item);
				case token.T_EXIST left:
					return string.CompareOrdinal(left.item, ((token.T_EXIST)obj).item);
				case token.T_EVENT left:
					return string.CompareOrdinal(left.item, ((token.T_EVENT)obj).item);
				case token.T_ENUMEXTENSION left:
					return string.CompareOrdinal(left.item, ((token.T_ENUMEXTENSION)obj).item);
				case token.T_ENUM left:
					return string.CompareOrdinal(left.item, ((token.T_ENUM)obj).item);
				case token.T_ENTITLEMENT left:
					return string.CompareOrdinal(left.item, ((token.T_ENTITLEMENT)obj).item);
				case token.T_END left:
					return string.CompareOrdinal(left.item, ((token.T_END)obj).item);
				case token.T_ELSE left:
					return string.CompareOrdinal(left.item, ((token.T_ELSE)obj).item);
				case token.T_ELEMENTS left:
					return string.CompareOrdinal(left.item, ((token.T_ELEMENTS)obj).item);
				case token.T_DOWNTO left:
					return string.CompareOrdinal(left.item, ((token.T_DOWNTO)obj).item);
				case token.T_DOTNET left:
					return string.CompareOrdinal(left.item, ((token.T_DOTNET)obj).item);
				case token.DoToken left:
					return string.CompareOrdinal(left.item, ((token.DoToken)obj).item);
				case token.T_DIV left:
					return string.CompareOrdinal(left.item, ((token.T_DIV)obj).item);
				case token.T_DESCENDING left:
					return string.CompareOrdinal(left.item, ((token.T_DESCENDING)obj).item);
				case token.T_DATASET left:
					return string.CompareOrdinal(left.item, ((token.T_DATASET)obj).item);
				case token.T_DATAITEM left:
					return string.CompareOrdinal(left.item, ((token.T_DATAITEM)obj).item);
				case token.T_CUSTOMIZES left:
					return string.CompareOrdinal(left.item, ((token.T_CUSTOMIZES)obj).item);
				case token.T_CUSTOMACTION left:
					return string.CompareOrdinal(left.item, ((token.T_CUSTOMACTION)obj).item);
				case token.T_CUEGROUP left:
					return string.CompareOrdinal(left.item, ((token.T_CUEGROUP)obj).item);
				case token.T_COUNT left:
					return string.CompareOrdinal(left.item, ((token.T_COUNT)obj).item);
				case token.T_CONTROLADDIN left:
					return string.CompareOrdinal(left.item, ((token.T_CONTROLADDIN)obj).item);
				case token.T_CONST left:
					return string.CompareOrdinal(left.item, ((token.T_CONST)obj).item);
				case token.T_COLUMN left:
					return string.CompareOrdinal(left.item, ((token.T_COLUMN)obj).item);
				case token.T_CODEUNIT left:
					return string.CompareOrdinal(left.item, ((token.T_CODEUNIT)obj).item);
				case token.T_CHARTPART left:
					return string.CompareOrdinal(left.item, ((token.T_CHARTPART)obj).item);
				case token.T_CASE left:
					return string.CompareOrdinal(left.item, ((token.T_CASE)obj).item);
				case token.T_BREAK left:
					return string.CompareOrdinal(left.item, ((token.T_BREAK)obj).item);
				case token.T_BEGIN left:
					return string.CompareOrdinal(left.item, ((token.T_BEGIN)obj).item);
				case token.T_AVERAGE left:
					return string.CompareOrdinal(left.item, ((token.T_AVERAGE)obj).item);
				case token.T_ASSERTERROR left:
					return string.CompareOrdinal(left.item, ((token.T_ASSERTERROR)obj).item);
				case token.T_ASSEMBLY left:
					return string.CompareOrdinal(left.item, ((token.T_ASSEMBLY)obj).item);
				case token.T_ASCENDING left:
					return string.CompareOrdinal(left.item, ((token.T_ASCENDING)obj).item);
				case token.AsToken left:
					return string.CompareOrdinal(left.item, ((token.AsToken)obj).item);
				case token.T_ARRAY left:
					return string.CompareOrdinal(left.item, ((token.T_ARRAY)obj).item);
				case token.T_AREA left:
					return string.CompareOrdinal(left.item, ((token.T_AREA)obj).item);
				case token.T_AND left:
					return string.CompareOrdinal(left.item, ((token.T_AND)obj).item);
				case token.T_ADDLAST left:
					return string.CompareOrdinal(left.item, ((token.T_ADDLAST)obj).item);
				case token.T_ADDFIRST left:
					return string.CompareOrdinal(left.item, ((token.T_ADDFIRST)obj).item);
				case token.T_ADDBEFORE left:
					return string.CompareOrdinal(left.item, ((token.T_ADDBEFORE)obj).item);
				case token.T_ADDAFTER left:
					return string.CompareOrdinal(left.item, ((token.T_ADDAFTER)obj).item);
				case token.T_ADD left:
					return string.CompareOrdinal(left.item, ((token.T_ADD)obj).item);
				case token.T_ACTIONS left:
					return string.CompareOrdinal(left.item, ((token.T_ACTIONS)obj).item);
				case token.T_ACTIONREF left:
					return string.CompareOrdinal(left.item, ((token.T_ACTIONREF)obj).item);
				case token.T_ACTION left:
					return string.CompareOrdinal(left.item, ((token.T_ACTION)obj).item);
				// Identifiers are ordered by their exact text. For example, "Customer" against
				// "customer" returns a negative number, so identifiers that differ only in letter
				// case are never treated as equal by this comparison.
				case token.IdToken left:
					return string.CompareOrdinal(left.item, ((token.IdToken)obj).item);
				// The date, time, string and big integer literal arms keep their values as text
				// and compare them ordinally, not as parsed values. Two literals that denote the
				// same moment or number but are written differently compare as unequal.
				case token.T_DATETIME left:
					return string.CompareOrdinal(left.item, ((token.T_DATETIME)obj).item);
				case token.T_TIME left:
					return string.CompareOrdinal(left.item, ((token.T_TIME)obj).item);
				case token.T_DATE left:
					return string.CompareOrdinal(left.item, ((token.T_DATE)obj).item);
				case token.T_STRING left:
					return string.CompareOrdinal(left.item, ((token.T_STRING)obj).item);
				// For example, "100" against "20" compares '1' (49) with '2' (50) and returns a
				// negative number, so the larger number sorts first. This shows that the order
				// here is lexical and not numeric.
				case token.T_BIGINT left:
					return string.CompareOrdinal(left.item, ((token.T_BIGINT)obj).item);
				// This is the one arm that does not use `string.CompareOrdinal`. It calls
				// `CompareTo` on the payload itself, so the order follows that payload type's own
				// comparison. If the payload is numeric, 9 against 10 returns a negative number,
				// the opposite of the text ordering used for the other numeric-looking literals
				// above.
				case token.IntToken left:
					return left.item.CompareTo(((token.IntToken)obj).item);
				// A real literal is compared as text. For example, "1.5" against "1.50" returns a
				// negative number because the first string is a prefix of the second, even though
				// both denote the same value.
				case token.T_REAL left:
					return string.CompareOrdinal(left.item, ((token.T_REAL)obj).item);
			}
			// This line is reached only when `@this` matches none of the arms, including when it
			// is null. Such a value compares as equal to any `obj`, and `obj` is never read, so no
			// cast or null error can occur on this path.
			return 0;
		}
	}
}

#nullable disable
