/*
 * Reads the data value carried by a parser token and hands it back as a plain object, so a caller
 * can get any token's payload through one signature without knowing the token's concrete type. The
 * single method reads the token's integer Tag and picks the switch section for it. That section
 * either returns null at once, or casts the token to the one nested case type paired with that tag
 * and returns that type's item field as object. Tags 0 through 29, tag 205 and any tag outside 0
 * through 212 yield null, so a null result alone does not say which of these applied. The method
 * keeps no state between calls, so calls can come in any order and can repeat for the same token.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    static partial class Parser
    {


        /// <summary>
        /// Returns the payload of t as object, or null when t's tag has no section that reads a
        /// field. Because the declared result is only object, the caller must cast or unbox it to
        /// the payload type of the token kind it expects. A wrong guess fails in the caller at that
        /// cast, not inside this method. t must not be null: the first step reads t.Tag, and
        /// reading an instance member through a null reference throws NullReferenceException before
        /// any case is chosen.
        /// </summary>
        public static object _fsyacc_dataOfToken(Parser.token t)
        {
            // Dispatch uses the integer Tag rather than a type test. Each section's explicit cast
            // is therefore correct only while a token's Tag and its runtime case type agree. If a
            // token's Tag named one section while its object was a different nested type, the cast
            // in that section would throw InvalidCastException. The order in which the case labels
            // are written does not change which one matches, since each label is a distinct
            // constant compared by value.
            switch (t.Tag)
            {
                // Tags 0 through 29 reach sections that return null straight away, without any
                // cast or field read. A caller gets the same null for all thirty of these kinds,
                // so it must look at the token itself, for example its Tag, to tell them apart.
                // For example, a token whose Tag is 7 lands in this run of sections and yields
                // null.
                case 0:
                    return null;
                case 1:
                    return null;
                case 2:
                    return null;
                case 3:
                    return null;
                case 4:
                    return null;
                case 5:
                    return null;
                case 6:
                    return null;
                case 7:
                    return null;
                case 8:
                    return null;
                case 9:
                    return null;
                case 10:
                    return null;
                case 11:
                    return null;
                case 12:
                    return null;
                case 13:
                    return null;
                case 14:
                    return null;
                case 15:
                    return null;
                case 16:
                    return null;
                case 17:
                    return null;
                case 18:
                    return null;
                case 19:
                    return null;
                case 20:
                    return null;
                case 21:
                    return null;
                case 22:
                    return null;
                case 23:
                    return null;
                case 24:
                    return null;
                case 25:
                    return null;
                case 26:
                    return null;
                case 27:
                    return null;
                case 28:
                    return null;
                // Tag 29 is the last of the first run of kinds that give no data. Tag 30, the next
                // section, is the first tag for which a field is read.
                case 29:
                    return null;
                case 30:
                    // From tag 30 on, every section except the one for tag 205 does the same two
                    // steps: it casts t to the nested case type paired with that tag, then returns
                    // that object's item. Each local has its own name (_fsyacc_a, _fsyacc_a0,
                    // _fsyacc_a1 and so on) because all sections of a C# switch block share one
                    // declaration space. Declaring the same local name in two sections would not
                    // compile.
                    Parser.token.T_PROPERTYTYPE_TEXTEXPRESSION _fsyacc_a = (Parser.token.T_PROPERTYTYPE_TEXTEXPRESSION)t;
                    // The conversion to object gives every section the same return type, whatever
                    // type item has in this case. If item is a value type, it is boxed here, and
                    // the caller must unbox it to exactly that type. Worked example: a token with
                    // Tag 30 is cast to T_PROPERTYTYPE_TEXTEXPRESSION and its item comes back as
                    // object.
                    return (object)_fsyacc_a.item;
                case 31:
                    Parser.token.T_PROPERTYTYPE_TABLEVIEW _fsyacc_a0 = (Parser.token.T_PROPERTYTYPE_TABLEVIEW)t;
                    return (object)_fsyacc_a0.item;
                case 32:
                    Parser.token.T_PROPERTYTYPE_TABLERELATION _fsyacc_a1 = (Parser.token.T_PROPERTYTYPE_TABLERELATION)t;
                    return (object)_fsyacc_a1.item;
                case 33:
                    Parser.token.T_PROPERTYTYPE_TABLEFILTER _fsyacc_a2 = (Parser.token.T_PROPERTYTYPE_TABLEFILTER)t;
                    return (object)_fsyacc_a2.item;
                case 34:
                    Parser.token.T_PROPERTYTYPE_STYLEEXPRESSION _fsyacc_a3 = (Parser.token.T_PROPERTYTYPE_STYLEEXPRESSION)t;
                    return (object)_fsyacc_a3.item;
                case 35:
                    // The local suffixes follow the tags: for tags 31 through 204 the suffix
                    // equals the tag minus 31. Here tag 35 gives 35 − 31 = 4, so _fsyacc_a4. For
                    // tags 206 through 212 the suffix is the tag minus 32, because tag 205
                    // declares no local. These numbers help find a section in the 182 cast
                    // sections.
                    Parser.token.T_PROPERTYTYPE_STRINGLITERAL _fsyacc_a4 = (Parser.token.T_PROPERTYTYPE_STRINGLITERAL)t;
                    return (object)_fsyacc_a4.item;
                case 36:
                    Parser.token.T_PROPERTYTYPE_REFERENCE _fsyacc_a5 = (Parser.token.T_PROPERTYTYPE_REFERENCE)t;
                    return (object)_fsyacc_a5.item;
                case 37:
                    Parser.token.T_PROPERTYTYPE_PERMISSION _fsyacc_a6 = (Parser.token.T_PROPERTYTYPE_PERMISSION)t;
                    return (object)_fsyacc_a6.item;
                case 38:
                    Parser.token.T_PROPERTYTYPE_PAGEFIELDREFERENCE _fsyacc_a7 = (Parser.token.T_PROPERTYTYPE_PAGEFIELDREFERENCE)t;
                    return (object)_fsyacc_a7.item;
                case 39:
                    Parser.token.T_PROPERTYTYPE_ORDERBY _fsyacc_a8 = (Parser.token.T_PROPERTYTYPE_ORDERBY)t;
                    return (object)_fsyacc_a8.item;
                case 40:
                    Parser.token.T_PROPERTYTYPE_OPTIONVALUES _fsyacc_a9 = (Parser.token.T_PROPERTYTYPE_OPTIONVALUES)t;
                    return (object)_fsyacc_a9.item;
                case 41:
                    Parser.token.T_PROPERTYTYPE_OBJECTREFERENCE _fsyacc_a10 = (Parser.token.T_PROPERTYTYPE_OBJECTREFERENCE)t;
                    return (object)_fsyacc_a10.item;
                case 42:
                    Parser.token.T_PROPERTYTYPE_MULTILANGUAGE _fsyacc_a11 = (Parser.token.T_PROPERTYTYPE_MULTILANGUAGE)t;
                    return (object)_fsyacc_a11.item;
                case 43:
                    Parser.token.T_PROPERTYTYPE_MEMBERREFERENCE _fsyacc_a12 = (Parser.token.T_PROPERTYTYPE_MEMBERREFERENCE)t;
                    return (object)_fsyacc_a12.item;
                case 44:
                    Parser.token.T_PROPERTYTYPE_LITERALORENUMLITERAL _fsyacc_a13 = (Parser.token.T_PROPERTYTYPE_LITERALORENUMLITERAL)t;
                    return (object)_fsyacc_a13.item;
                case 45:
                    Parser.token.T_PROPERTYTYPE_LITERAL _fsyacc_a14 = (Parser.token.T_PROPERTYTYPE_LITERAL)t;
                    return (object)_fsyacc_a14.item;
                case 46:
                    Parser.token.T_PROPERTYTYPE_LABELORENUMLITERAL _fsyacc_a15 = (Parser.token.T_PROPERTYTYPE_LABELORENUMLITERAL)t;
                    return (object)_fsyacc_a15.item;
                case 47:
                    Parser.token.T_PROPERTYTYPE_LABEL _fsyacc_a16 = (Parser.token.T_PROPERTYTYPE_LABEL)t;
                    return (object)_fsyacc_a16.item;
                case 48:
                    Parser.token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS _fsyacc_a17 = (Parser.token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS)t;
                    return (object)_fsyacc_a17.item;
                case 49:
                    Parser.token.T_PROPERTYTYPE_INTEGEREXPRESSION _fsyacc_a18 = (Parser.token.T_PROPERTYTYPE_INTEGEREXPRESSION)t;
                    return (object)_fsyacc_a18.item;
                case 50:
                    // Worked example of the suffix rule: tag 50 gives 50 − 31 = 19, matching
                    // _fsyacc_a19 and T_PROPERTYTYPE_INT32LITERAL. A token with Tag 50 is cast to
                    // that type, and its item is returned without being converted to any other
                    // type.
                    Parser.token.T_PROPERTYTYPE_INT32LITERAL _fsyacc_a19 = (Parser.token.T_PROPERTYTYPE_INT32LITERAL)t;
                    return (object)_fsyacc_a19.item;
                case 51:
                    Parser.token.T_PROPERTYTYPE_IMAGE _fsyacc_a20 = (Parser.token.T_PROPERTYTYPE_IMAGE)t;
                    return (object)_fsyacc_a20.item;
                case 52:
                    Parser.token.T_PROPERTYTYPE_FILTERS _fsyacc_a21 = (Parser.token.T_PROPERTYTYPE_FILTERS)t;
                    return (object)_fsyacc_a21.item;
                case 53:
                    Parser.token.T_PROPERTYTYPE_ENUMLITERAL _fsyacc_a22 = (Parser.token.T_PROPERTYTYPE_ENUMLITERAL)t;
                    return (object)_fsyacc_a22.item;
                case 54:
                    Parser.token.T_PROPERTYTYPE_DECIMALPLACES _fsyacc_a23 = (Parser.token.T_PROPERTYTYPE_DECIMALPLACES)t;
                    return (object)_fsyacc_a23.item;
                case 55:
                    Parser.token.T_PROPERTYTYPE_DATAITEMLINK _fsyacc_a24 = (Parser.token.T_PROPERTYTYPE_DATAITEMLINK)t;
                    return (object)_fsyacc_a24.item;
                case 56:
                    Parser.token.T_PROPERTYTYPE_COMMASEPARATEDSTRINGS _fsyacc_a25 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDSTRINGS)t;
                    return (object)_fsyacc_a25.item;
                case 57:
                    Parser.token.T_PROPERTYTYPE_COMMASEPARATEDREFERENCES _fsyacc_a26 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDREFERENCES)t;
                    return (object)_fsyacc_a26.item;
                case 58:
                    Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL _fsyacc_a27 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL)t;
                    return (object)_fsyacc_a27.item;
                case 59:
                    // When a payload kind's item is itself null, its section returns null as well.
                    // So, for any tag, a null result can mean one of three things: the kind
                    // carries no payload, the tag is unknown, or the payload is null. Only the
                    // caller's knowledge of the token's kind can separate these.
                    Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST _fsyacc_a28 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST)t;
                    return (object)_fsyacc_a28.item;
                case 60:
                    Parser.token.T_PROPERTYTYPE_COMMASEPARATEDFIELDS _fsyacc_a29 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDFIELDS)t;
                    return (object)_fsyacc_a29.item;
                case 61:
                    Parser.token.T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS _fsyacc_a30 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS)t;
                    return (object)_fsyacc_a30.item;
                case 62:
                    Parser.token.T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION _fsyacc_a31 = (Parser.token.T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION)t;
                    return (object)_fsyacc_a31.item;
                case 63:
                    Parser.token.T_PROPERTYTYPE_CALCFORMULA _fsyacc_a32 = (Parser.token.T_PROPERTYTYPE_CALCFORMULA)t;
                    return (object)_fsyacc_a32.item;
                case 64:
                    Parser.token.T_PROPERTYTYPE_BOOLEAN _fsyacc_a33 = (Parser.token.T_PROPERTYTYPE_BOOLEAN)t;
                    return (object)_fsyacc_a33.item;
                case 65:
                    // Tags 30 through 64 are the thirty-five kinds whose names start with
                    // T_PROPERTYTYPE_. From tag 65 the kinds carry other names, but each is still
                    // handled by the same cast-then-read steps. Any change to how a payload is
                    // returned therefore has to be repeated in every such section, from tag 30
                    // through tag 212.
                    Parser.token.T_XOR _fsyacc_a34 = (Parser.token.T_XOR)t;
                    return (object)_fsyacc_a34.item;
                case 66:
                    Parser.token.T_XMLPORT _fsyacc_a35 = (Parser.token.T_XMLPORT)t;
                    return (object)_fsyacc_a35.item;
                case 67:
                    Parser.token.T_WITH _fsyacc_a36 = (Parser.token.T_WITH)t;
                    return (object)_fsyacc_a36.item;
                case 68:
                    Parser.token.T_WHILE _fsyacc_a37 = (Parser.token.T_WHILE)t;
                    return (object)_fsyacc_a37.item;
                case 69:
                    Parser.token.T_WHERE _fsyacc_a38 = (Parser.token.T_WHERE)t;
                    return (object)_fsyacc_a38.item;
                case 70:
                    Parser.token.T_VIEWS _fsyacc_a39 = (Parser.token.T_VIEWS)t;
                    return (object)_fsyacc_a39.item;
                case 71:
                    Parser.token.T_VIEW _fsyacc_a40 = (Parser.token.T_VIEW)t;
                    return (object)_fsyacc_a40.item;
                case 72:
                    Parser.token.T_VAR _fsyacc_a41 = (Parser.token.T_VAR)t;
                    return (object)_fsyacc_a41.item;
                case 73:
                    Parser.token.T_VALUE _fsyacc_a42 = (Parser.token.T_VALUE)t;
                    return (object)_fsyacc_a42.item;
                case 74:
                    Parser.token.T_USING _fsyacc_a43 = (Parser.token.T_USING)t;
                    return (object)_fsyacc_a43.item;
                case 75:
                    Parser.token.T_USERCONTROL _fsyacc_a44 = (Parser.token.T_USERCONTROL)t;
                    return (object)_fsyacc_a44.item;
                case 76:
                    Parser.token.T_UPPERLIMIT _fsyacc_a45 = (Parser.token.T_UPPERLIMIT)t;
                    return (object)_fsyacc_a45.item;
                case 77:
                    Parser.token.T_UNTIL _fsyacc_a46 = (Parser.token.T_UNTIL)t;
                    return (object)_fsyacc_a46.item;
                case 78:
                    Parser.token.T_TYPE _fsyacc_a47 = (Parser.token.T_TYPE)t;
                    return (object)_fsyacc_a47.item;
                case 79:
                    Parser.token.T_TRUE _fsyacc_a48 = (Parser.token.T_TRUE)t;
                    return (object)_fsyacc_a48.item;
                case 80:
                    Parser.token.T_TRIGGER _fsyacc_a49 = (Parser.token.T_TRIGGER)t;
                    return (object)_fsyacc_a49.item;
                case 81:
                    // Kinds whose names end in Token instead of starting with T_, like this one at
                    // tag 81, are handled the same way. Only the constant 81 picks this section;
                    // the type name is never compared with anything. Worked example: a token with
                    // Tag 81 is cast to ToToken and its item is returned as object.
                    Parser.token.ToToken _fsyacc_a50 = (Parser.token.ToToken)t;
                    return (object)_fsyacc_a50.item;
                case 82:
                    Parser.token.T_THEN _fsyacc_a51 = (Parser.token.T_THEN)t;
                    return (object)_fsyacc_a51.item;
                case 83:
                    Parser.token.T_TEXTELEMENT _fsyacc_a52 = (Parser.token.T_TEXTELEMENT)t;
                    return (object)_fsyacc_a52.item;
                case 84:
                    Parser.token.T_TEXTCONST _fsyacc_a53 = (Parser.token.T_TEXTCONST)t;
                    return (object)_fsyacc_a53.item;
                case 85:
                    Parser.token.T_TEXTATTRIBUTE _fsyacc_a54 = (Parser.token.T_TEXTATTRIBUTE)t;
                    return (object)_fsyacc_a54.item;
                case 86:
                    Parser.token.T_TESTREQUESTPAGE _fsyacc_a55 = (Parser.token.T_TESTREQUESTPAGE)t;
                    return (object)_fsyacc_a55.item;
                case 87:
                    Parser.token.T_TESTPAGE _fsyacc_a56 = (Parser.token.T_TESTPAGE)t;
                    return (object)_fsyacc_a56.item;
                case 88:
                    Parser.token.T_TEMPORARY _fsyacc_a57 = (Parser.token.T_TEMPORARY)t;
                    return (object)_fsyacc_a57.item;
                case 89:
                    Parser.token.T_TABLEEXTENSION _fsyacc_a58 = (Parser.token.T_TABLEEXTENSION)t;
                    return (object)_fsyacc_a58.item;
                case 90:
                    Parser.token.T_TABLEELEMENT _fsyacc_a59 = (Parser.token.T_TABLEELEMENT)t;
                    return (object)_fsyacc_a59.item;
                case 91:
                    Parser.token.T_TABLEDATA _fsyacc_a60 = (Parser.token.T_TABLEDATA)t;
                    return (object)_fsyacc_a60.item;
                case 92:
                    // If the token kinds or their tag numbers change, each constant here must
                    // still pair with its own case type. A mismatch is not caught where it is
                    // written; it shows up only at run time, as an InvalidCastException in
                    // whichever section a token reaches. For example, a token with Tag 92 has to
                    // be a T_TABLE instance for this cast to succeed.
                    Parser.token.T_TABLE _fsyacc_a61 = (Parser.token.T_TABLE)t;
                    return (object)_fsyacc_a61.item;
                case 93:
                    Parser.token.T_SYSTEMPART _fsyacc_a62 = (Parser.token.T_SYSTEMPART)t;
                    return (object)_fsyacc_a62.item;
                case 94:
                    Parser.token.T_SYSTEMACTION _fsyacc_a63 = (Parser.token.T_SYSTEMACTION)t;
                    return (object)_fsyacc_a63.item;
                case 95:
                    Parser.token.T_SYSTEM _fsyacc_a64 = (Parser.token.T_SYSTEM)t;
                    return (object)_fsyacc_a64.item;
                case 96:
                    Parser.token.T_SUM _fsyacc_a65 = (Parser.token.T_SUM)t;
                    return (object)_fsyacc_a65.item;
                case 97:
                    Parser.token.T_SORTING _fsyacc_a66 = (Parser.token.T_SORTING)t;
                    return (object)_fsyacc_a66.item;
                case 98:
                    Parser.token.T_SEPARATOR _fsyacc_a67 = (Parser.token.T_SEPARATOR)t;
                    return (object)_fsyacc_a67.item;
                case 99:
                    Parser.token.T_SCHEMA _fsyacc_a68 = (Parser.token.T_SCHEMA)t;
                    return (object)_fsyacc_a68.item;
                case 100:
                    Parser.token.T_REQUESTPAGE _fsyacc_a69 = (Parser.token.T_REQUESTPAGE)t;
                    return (object)_fsyacc_a69.item;
                case 101:
                    Parser.token.T_REPORTEXTENSION _fsyacc_a70 = (Parser.token.T_REPORTEXTENSION)t;
                    return (object)_fsyacc_a70.item;
                case 102:
                    Parser.token.T_REPORT _fsyacc_a71 = (Parser.token.T_REPORT)t;
                    return (object)_fsyacc_a71.item;
                case 103:
                    Parser.token.T_REPEATER _fsyacc_a72 = (Parser.token.T_REPEATER)t;
                    return (object)_fsyacc_a72.item;
                case 104:
                    Parser.token.T_REPEAT _fsyacc_a73 = (Parser.token.T_REPEAT)t;
                    return (object)_fsyacc_a73.item;
                case 105:
                    Parser.token.T_RENDERING _fsyacc_a74 = (Parser.token.T_RENDERING)t;
                    return (object)_fsyacc_a74.item;
                case 106:
                    Parser.token.T_RECORD _fsyacc_a75 = (Parser.token.T_RECORD)t;
                    return (object)_fsyacc_a75.item;
                case 107:
                    Parser.token.T_QUERY _fsyacc_a76 = (Parser.token.T_QUERY)t;
                    return (object)_fsyacc_a76.item;
                case 108:
                    Parser.token.T_PROTECTED _fsyacc_a77 = (Parser.token.T_PROTECTED)t;
                    return (object)_fsyacc_a77.item;
                case 109:
                    Parser.token.T_PROFILEEXTENSION _fsyacc_a78 = (Parser.token.T_PROFILEEXTENSION)t;
                    return (object)_fsyacc_a78.item;
                case 110:
                    Parser.token.T_PROFILE _fsyacc_a79 = (Parser.token.T_PROFILE)t;
                    return (object)_fsyacc_a79.item;
                case 111:
                    Parser.token.T_PROCEDURE _fsyacc_a80 = (Parser.token.T_PROCEDURE)t;
                    return (object)_fsyacc_a80.item;
                case 112:
                    Parser.token.T_PERMISSIONSETEXTENSION _fsyacc_a81 = (Parser.token.T_PERMISSIONSETEXTENSION)t;
                    return (object)_fsyacc_a81.item;
                case 113:
                    Parser.token.T_PERMISSIONSET _fsyacc_a82 = (Parser.token.T_PERMISSIONSET)t;
                    return (object)_fsyacc_a82.item;
                case 114:
                    Parser.token.T_PART _fsyacc_a83 = (Parser.token.T_PART)t;
                    return (object)_fsyacc_a83.item;
                case 115:
                    Parser.token.T_PAGEEXTENSION _fsyacc_a84 = (Parser.token.T_PAGEEXTENSION)t;
                    return (object)_fsyacc_a84.item;
                case 116:
                    Parser.token.T_PAGECUSTOMIZATION _fsyacc_a85 = (Parser.token.T_PAGECUSTOMIZATION)t;
                    return (object)_fsyacc_a85.item;
                case 117:
                    Parser.token.T_PAGE _fsyacc_a86 = (Parser.token.T_PAGE)t;
                    return (object)_fsyacc_a86.item;
                case 118:
                    Parser.token.T_ORDER _fsyacc_a87 = (Parser.token.T_ORDER)t;
                    return (object)_fsyacc_a87.item;
                // Each section ends with its own return, so control never falls through into the
                // next section. C# requires every switch section to end in a jump, and the return
                // meets that rule here. This also means no call performs more than one cast or
                // reads more than one field.
                case 119:
                    Parser.token.T_OR _fsyacc_a88 = (Parser.token.T_OR)t;
                    return (object)_fsyacc_a88.item;
                case 120:
                    Parser.token.T_OPTION _fsyacc_a89 = (Parser.token.T_OPTION)t;
                    return (object)_fsyacc_a89.item;
                case 121:
                    Parser.token.T_OF _fsyacc_a90 = (Parser.token.T_OF)t;
                    return (object)_fsyacc_a90.item;
                case 122:
                    Parser.token.T_NOT _fsyacc_a91 = (Parser.token.T_NOT)t;
                    return (object)_fsyacc_a91.item;
                case 123:
                    Parser.token.T_NAMESPACE _fsyacc_a92 = (Parser.token.T_NAMESPACE)t;
                    return (object)_fsyacc_a92.item;
                case 124:
                    Parser.token.T_MOVELAST _fsyacc_a93 = (Parser.token.T_MOVELAST)t;
                    return (object)_fsyacc_a93.item;
                case 125:
                    Parser.token.T_MOVEFIRST _fsyacc_a94 = (Parser.token.T_MOVEFIRST)t;
                    return (object)_fsyacc_a94.item;
                case 126:
                    Parser.token.T_MOVEBEFORE _fsyacc_a95 = (Parser.token.T_MOVEBEFORE)t;
                    return (object)_fsyacc_a95.item;
                case 127:
                    Parser.token.T_MOVEAFTER _fsyacc_a96 = (Parser.token.T_MOVEAFTER)t;
                    return (object)_fsyacc_a96.item;
                case 128:
                    Parser.token.T_MODIFY _fsyacc_a97 = (Parser.token.T_MODIFY)t;
                    return (object)_fsyacc_a97.item;
                case 129:
                    Parser.token.T_MOD _fsyacc_a98 = (Parser.token.T_MOD)t;
                    return (object)_fsyacc_a98.item;
                case 130:
                    Parser.token.T_MIN _fsyacc_a99 = (Parser.token.T_MIN)t;
                    return (object)_fsyacc_a99.item;
                case 131:
                    Parser.token.T_MAX _fsyacc_a100 = (Parser.token.T_MAX)t;
                    return (object)_fsyacc_a100.item;
                case 132:
                    Parser.token.T_LOOKUP _fsyacc_a101 = (Parser.token.T_LOOKUP)t;
                    return (object)_fsyacc_a101.item;
                case 133:
                    Parser.token.T_LOCAL _fsyacc_a102 = (Parser.token.T_LOCAL)t;
                    return (object)_fsyacc_a102.item;
                case 134:
                    Parser.token.T_LAYOUT _fsyacc_a103 = (Parser.token.T_LAYOUT)t;
                    return (object)_fsyacc_a103.item;
                case 135:
                    Parser.token.T_LABELS _fsyacc_a104 = (Parser.token.T_LABELS)t;
                    return (object)_fsyacc_a104.item;
                case 136:
                    Parser.token.T_LABEL _fsyacc_a105 = (Parser.token.T_LABEL)t;
                    return (object)_fsyacc_a105.item;
                case 137:
                    Parser.token.T_KEYS _fsyacc_a106 = (Parser.token.T_KEYS)t;
                    return (object)_fsyacc_a106.item;
                case 138:
                    Parser.token.T_KEY _fsyacc_a107 = (Parser.token.T_KEY)t;
                    return (object)_fsyacc_a107.item;
                case 139:
                    // IsToken at tag 139 is another kind named with the Token suffix, like the
                    // ones at tags 142, 144, 148, 171, 192, 204 and 211. All of these are
                    // unwrapped exactly like the T_ kinds. A token with Tag 139 yields the item of
                    // its IsToken object.
                    Parser.token.IsToken _fsyacc_a108 = (Parser.token.IsToken)t;
                    return (object)_fsyacc_a108.item;
                case 140:
                    Parser.token.T_INTERNAL _fsyacc_a109 = (Parser.token.T_INTERNAL)t;
                    return (object)_fsyacc_a109.item;
                case 141:
                    Parser.token.T_INTERFACE _fsyacc_a110 = (Parser.token.T_INTERFACE)t;
                    return (object)_fsyacc_a110.item;
                case 142:
                    Parser.token.InToken _fsyacc_a111 = (Parser.token.InToken)t;
                    return (object)_fsyacc_a111.item;
                case 143:
                    Parser.token.T_IMPLEMENTS _fsyacc_a112 = (Parser.token.T_IMPLEMENTS)t;
                    return (object)_fsyacc_a112.item;
                case 144:
                    Parser.token.IfToken _fsyacc_a113 = (Parser.token.IfToken)t;
                    return (object)_fsyacc_a113.item;
                case 145:
                    Parser.token.T_GROUP _fsyacc_a114 = (Parser.token.T_GROUP)t;
                    return (object)_fsyacc_a114.item;
                case 146:
                    Parser.token.T_GRID _fsyacc_a115 = (Parser.token.T_GRID)t;
                    return (object)_fsyacc_a115.item;
                case 147:
                    Parser.token.T_FOREACH _fsyacc_a116 = (Parser.token.T_FOREACH)t;
                    return (object)_fsyacc_a116.item;
                case 148:
                    Parser.token.ForToken _fsyacc_a117 = (Parser.token.ForToken)t;
                    return (object)_fsyacc_a117.item;
                case 149:
                    Parser.token.T_FIXED _fsyacc_a118 = (Parser.token.T_FIXED)t;
                    return (object)_fsyacc_a118.item;
                case 150:
                    Parser.token.T_FILTER _fsyacc_a119 = (Parser.token.T_FILTER)t;
                    return (object)_fsyacc_a119.item;
                case 151:
                    Parser.token.T_FILEUPLOADACTION _fsyacc_a120 = (Parser.token.T_FILEUPLOADACTION)t;
                    return (object)_fsyacc_a120.item;
                case 152:
                    Parser.token.T_FIELDS _fsyacc_a121 = (Parser.token.T_FIELDS)t;
                    return (object)_fsyacc_a121.item;
                case 153:
                    Parser.token.T_FIELDGROUPS _fsyacc_a122 = (Parser.token.T_FIELDGROUPS)t;
                    return (object)_fsyacc_a122.item;
                case 154:
                    Parser.token.T_FIELDGROUP _fsyacc_a123 = (Parser.token.T_FIELDGROUP)t;
                    return (object)_fsyacc_a123.item;
                case 155:
                    Parser.token.T_FIELDELEMENT _fsyacc_a124 = (Parser.token.T_FIELDELEMENT)t;
                    return (object)_fsyacc_a124.item;
                case 156:
                    Parser.token.T_FIELDATTRIBUTE _fsyacc_a125 = (Parser.token.T_FIELDATTRIBUTE)t;
                    return (object)_fsyacc_a125.item;
                case 157:
                    Parser.token.T_FIELD _fsyacc_a126 = (Parser.token.T_FIELD)t;
                    return (object)_fsyacc_a126.item;
                case 158:
                    // The method does not inspect, check or convert the value it unwraps. Whatever
                    // item a T_FALSE token at tag 158 holds is passed on unchanged as object. Any
                    // meaning given to it is left to the code that receives the result.
                    Parser.token.T_FALSE _fsyacc_a127 = (Parser.token.T_FALSE)t;
                    return (object)_fsyacc_a127.item;
                case 159:
                    Parser.token.T_EXTENDS _fsyacc_a128 = (Parser.token.T_EXTENDS)t;
                    return (object)_fsyacc_a128.item;
                case 160:
                    Parser.token.T_EXIT _fsyacc_a129 = (Parser.token.T_EXIT)t;
                    return (object)_fsyacc_a129.item;
                case 161:
                    Parser.token.T_EXIST _fsyacc_a130 = (Parser.token.T_EXIST)t;
                    return (object)_fsyacc_a130.item;
                case 162:
                    Parser.token.T_EVENT _fsyacc_a131 = (Parser.token.T_EVENT)t;
                    return (object)_fsyacc_a131.item;
                case 163:
                    Parser.token.T_ENUMEXTENSION _fsyacc_a132 = (Parser.token.T_ENUMEXTENSION)t;
                    return (object)_fsyacc_a132.item;
                case 164:
                    Parser.token.T_ENUM _fsyacc_a133 = (Parser.token.T_ENUM)t;
                    return (object)_fsyacc_a133.item;
                case 165:
                    Parser.token.T_ENTITLEMENT _fsyacc_a134 = (Parser.token.T_ENTITLEMENT)t;
                    return (object)_fsyacc_a134.item;
                case 166:
                    // Worked example: a token with Tag 166 is cast to T_END, and the suffix rule
                    // gives 166 − 31 = 135, matching _fsyacc_a135. Its item is returned as object
                    // in the same way as at every other payload tag.
                    Parser.token.T_END _fsyacc_a135 = (Parser.token.T_END)t;
                    return (object)_fsyacc_a135.item;
                case 167:
                    Parser.token.T_ELSE _fsyacc_a136 = (Parser.token.T_ELSE)t;
                    return (object)_fsyacc_a136.item;
                case 168:
                    Parser.token.T_ELEMENTS _fsyacc_a137 = (Parser.token.T_ELEMENTS)t;
                    return (object)_fsyacc_a137.item;
                case 169:
                    Parser.token.T_DOWNTO _fsyacc_a138 = (Parser.token.T_DOWNTO)t;
                    return (object)_fsyacc_a138.item;
                case 170:
                    Parser.token.T_DOTNET _fsyacc_a139 = (Parser.token.T_DOTNET)t;
                    return (object)_fsyacc_a139.item;
                case 171:
                    Parser.token.DoToken _fsyacc_a140 = (Parser.token.DoToken)t;
                    return (object)_fsyacc_a140.item;
                case 172:
                    Parser.token.T_DIV _fsyacc_a141 = (Parser.token.T_DIV)t;
                    return (object)_fsyacc_a141.item;
                case 173:
                    Parser.token.T_DESCENDING _fsyacc_a142 = (Parser.token.T_DESCENDING)t;
                    return (object)_fsyacc_a142.item;
                case 174:
                    Parser.token.T_DATASET _fsyacc_a143 = (Parser.token.T_DATASET)t;
                    return (object)_fsyacc_a143.item;
                case 175:
                    Parser.token.T_DATAITEM _fsyacc_a144 = (Parser.token.T_DATAITEM)t;
                    return (object)_fsyacc_a144.item;
                case 176:
                    Parser.token.T_CUSTOMIZES _fsyacc_a145 = (Parser.token.T_CUSTOMIZES)t;
                    return (object)_fsyacc_a145.item;
                case 177:
                    Parser.token.T_CUSTOMACTION _fsyacc_a146 = (Parser.token.T_CUSTOMACTION)t;
                    return (object)_fsyacc_a146.item;
                case 178:
                    Parser.token.T_CUEGROUP _fsyacc_a147 = (Parser.token.T_CUEGROUP)t;
                    return (object)_fsyacc_a147.item;
                case 179:
                    Parser.token.T_COUNT _fsyacc_a148 = (Parser.token.T_COUNT)t;
                    return (object)_fsyacc_a148.item;
                case 180:
                    Parser.token.T_CONTROLADDIN _fsyacc_a149 = (Parser.token.T_CONTROLADDIN)t;
                    return (object)_fsyacc_a149.item;
                case 181:
                    Parser.token.T_CONST _fsyacc_a150 = (Parser.token.T_CONST)t;
                    return (object)_fsyacc_a150.item;
                case 182:
                    Parser.token.T_COLUMN _fsyacc_a151 = (Parser.token.T_COLUMN)t;
                    return (object)_fsyacc_a151.item;
                case 183:
                    Parser.token.T_CODEUNIT _fsyacc_a152 = (Parser.token.T_CODEUNIT)t;
                    return (object)_fsyacc_a152.item;
                case 184:
                    Parser.token.T_CHARTPART _fsyacc_a153 = (Parser.token.T_CHARTPART)t;
                    return (object)_fsyacc_a153.item;
                case 185:
                    Parser.token.T_CASE _fsyacc_a154 = (Parser.token.T_CASE)t;
                    return (object)_fsyacc_a154.item;
                case 186:
                    Parser.token.T_BREAK _fsyacc_a155 = (Parser.token.T_BREAK)t;
                    return (object)_fsyacc_a155.item;
                case 187:
                    Parser.token.T_BEGIN _fsyacc_a156 = (Parser.token.T_BEGIN)t;
                    return (object)_fsyacc_a156.item;
                case 188:
                    Parser.token.T_AVERAGE _fsyacc_a157 = (Parser.token.T_AVERAGE)t;
                    return (object)_fsyacc_a157.item;
                case 189:
                    Parser.token.T_ASSERTERROR _fsyacc_a158 = (Parser.token.T_ASSERTERROR)t;
                    return (object)_fsyacc_a158.item;
                case 190:
                    Parser.token.T_ASSEMBLY _fsyacc_a159 = (Parser.token.T_ASSEMBLY)t;
                    return (object)_fsyacc_a159.item;
                case 191:
                    Parser.token.T_ASCENDING _fsyacc_a160 = (Parser.token.T_ASCENDING)t;
                    return (object)_fsyacc_a160.item;
                case 192:
                    // AsToken at tag 192 follows the same steps. Its local _fsyacc_a161 fits the
                    // rule 192 − 31 = 161, which confirms there is no gap in the cast sections
                    // between tags 31 and 192.
                    Parser.token.AsToken _fsyacc_a161 = (Parser.token.AsToken)t;
                    return (object)_fsyacc_a161.item;
                case 193:
                    Parser.token.T_ARRAY _fsyacc_a162 = (Parser.token.T_ARRAY)t;
                    return (object)_fsyacc_a162.item;
                case 194:
                    Parser.token.T_AREA _fsyacc_a163 = (Parser.token.T_AREA)t;
                    return (object)_fsyacc_a163.item;
                case 195:
                    Parser.token.T_AND _fsyacc_a164 = (Parser.token.T_AND)t;
                    return (object)_fsyacc_a164.item;
                case 196:
                    Parser.token.T_ADDLAST _fsyacc_a165 = (Parser.token.T_ADDLAST)t;
                    return (object)_fsyacc_a165.item;
                case 197:
                    Parser.token.T_ADDFIRST _fsyacc_a166 = (Parser.token.T_ADDFIRST)t;
                    return (object)_fsyacc_a166.item;
                case 198:
                    Parser.token.T_ADDBEFORE _fsyacc_a167 = (Parser.token.T_ADDBEFORE)t;
                    return (object)_fsyacc_a167.item;
                case 199:
                    Parser.token.T_ADDAFTER _fsyacc_a168 = (Parser.token.T_ADDAFTER)t;
                    return (object)_fsyacc_a168.item;
                case 200:
                    Parser.token.T_ADD _fsyacc_a169 = (Parser.token.T_ADD)t;
                    return (object)_fsyacc_a169.item;
                case 201:
                    Parser.token.T_ACTIONS _fsyacc_a170 = (Parser.token.T_ACTIONS)t;
                    return (object)_fsyacc_a170.item;
                case 202:
                    Parser.token.T_ACTIONREF _fsyacc_a171 = (Parser.token.T_ACTIONREF)t;
                    return (object)_fsyacc_a171.item;
                case 203:
                    Parser.token.T_ACTION _fsyacc_a172 = (Parser.token.T_ACTION)t;
                    return (object)_fsyacc_a172.item;
                case 204:
                    // Tag 204 closes the unbroken run of payload sections that began at tag 30.
                    // All 175 tags from 30 through 204 read a field. IdToken's item is returned
                    // like the rest.
                    Parser.token.IdToken _fsyacc_a173 = (Parser.token.IdToken)t;
                    return (object)_fsyacc_a173.item;
                // Tag 205 sits among the payload sections but returns null, like tags 0 through
                // 29. The null-returning tags therefore do not form one range. A check such as
                // "tag below 30 means no data" would wrongly treat a token with Tag 205 as one
                // that carries a payload.
                case 205:
                    return null;
                case 206:
                    // Tags 206 through 212 go back to the cast-then-read steps for seven more
                    // kinds. For example, a token with Tag 206 is cast to T_DATETIME, its local is
                    // _fsyacc_a174 (206 − 32), and its item is returned as object.
                    Parser.token.T_DATETIME _fsyacc_a174 = (Parser.token.T_DATETIME)t;
                    return (object)_fsyacc_a174.item;
                case 207:
                    Parser.token.T_TIME _fsyacc_a175 = (Parser.token.T_TIME)t;
                    return (object)_fsyacc_a175.item;
                case 208:
                    Parser.token.T_DATE _fsyacc_a176 = (Parser.token.T_DATE)t;
                    return (object)_fsyacc_a176.item;
                case 209:
                    // Worked example: a token with Tag 209 is cast to T_STRING and its item is
                    // returned as object. A caller that expects text must still cast the result
                    // itself, because this method returns only object.
                    Parser.token.T_STRING _fsyacc_a177 = (Parser.token.T_STRING)t;
                    return (object)_fsyacc_a177.item;
                case 210:
                    Parser.token.T_BIGINT _fsyacc_a178 = (Parser.token.T_BIGINT)t;
                    return (object)_fsyacc_a178.item;
                case 211:
                    // IntToken at tag 211 is unwrapped like the other kinds. If its item is a
                    // value type, the boxed result must be unboxed to that exact type, not to a
                    // wider or narrower numeric type.
                    Parser.token.IntToken _fsyacc_a179 = (Parser.token.IntToken)t;
                    return (object)_fsyacc_a179.item;
                case 212:
                    // Tag 212 is the highest constant in the switch. Every tag from 0 to 212 has
                    // its own section, so only a value below 0 or above 212 reaches the default.
                    Parser.token.T_REAL _fsyacc_a180 = (Parser.token.T_REAL)t;
                    return (object)_fsyacc_a180.item;
                // Any other tag, such as −1 or 213, lands here and yields null without a cast, so
                // an unexpected token kind is not reported as an error. The caller receives the
                // same null as for tags 0 through 29 and tag 205, and cannot tell an unknown tag
                // from a kind with no payload by the result alone.
                default:
                    return null;
            }
        }
    }
}
