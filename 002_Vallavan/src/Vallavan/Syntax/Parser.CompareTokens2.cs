/*
 * Orders two parser tokens of the same union case by comparing the payload that case carries.
 * CompareTokens2 reads the tag of the first token and casts both tokens to the subclass that tag
 * selects. It then returns the ordinal comparison of their item strings, or a three-way integer
 * comparison for the one case whose item is an int. Tags with no arm return 0, so tokens of those
 * cases always compare as equal. Both tokens must be of the same case, because the second token is
 * cast to the first token's subclass without any check of its own tag.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    /// <summary>
    /// Returns a negative number, zero or a positive number as thisToken's payload sorts before,
    /// equal to or after objTemp's payload. For the string arms only the sign carries meaning. A
    /// null thisToken throws NullReferenceException when Tag is read. An objTemp of another
    /// subclass throws InvalidCastException at the second cast in the chosen arm.
    /// </summary>
    internal static int CompareTokens2(Parser.token thisToken, Parser.token objTemp, Unit unitVar0)
    {
      // Dispatch uses only the integer tag of thisToken, so each arm's casts rely on Tag matching
      // the subclass that arm names. If the tag numbering of the token type changes, every label
      // here has to move with it, or the casts will throw. Tags below 30, tag 205 and tags above
      // 212 reach the default arm.
      switch (thisToken.Tag)
      {
        // Every string arm has this shape: cast thisToken, cast objTemp to the same subclass, then
        // compare the two item fields ordinally. Ordinal means the strings are compared by UTF-16
        // code unit values, with no culture rules and no case folding, so the result does not
        // depend on the current culture. For example, "abc" against "abd" is negative because 'c'
        // (99) is below 'd' (100).
        case 30:
          // This cast succeeds whenever Tag is consistent with the subclass, since Tag is exactly
          // what chose this arm.
          Parser.token.T_PROPERTYTYPE_TEXTEXPRESSION propertyTypeTextexpression = (Parser.token.T_PROPERTYTYPE_TEXTEXPRESSION) thisToken;
          // objTemp's own tag is never read, so this cast is the only check that the two tokens
          // share a case. A mismatch throws InvalidCastException here rather than producing a
          // number. A null objTemp passes the cast, because casting null to a class gives null,
          // and then throws NullReferenceException when item is read on the next line.
          Parser.token.T_PROPERTYTYPE_TEXTEXPRESSION propertyTypeTextexpression2 = (Parser.token.T_PROPERTYTYPE_TEXTEXPRESSION) objTemp;
          // string.CompareOrdinal accepts null. A null item sorts before any non-null item,
          // including the empty string, and two null items compare as 0. A token whose payload
          // string is null therefore does not throw here.
          return string.CompareOrdinal(propertyTypeTextexpression.item, propertyTypeTextexpression2.item);
        // Comparison is case-sensitive. "Table" against "table" is negative because 'T' is 84 and
        // 't' is 116. Two payloads that differ only in letter case are never reported equal by
        // this arm or any other string arm.
        case 31:
          Parser.token.T_PROPERTYTYPE_TABLEVIEW propertyTypeTableview = (Parser.token.T_PROPERTYTYPE_TABLEVIEW) thisToken;
          Parser.token.T_PROPERTYTYPE_TABLEVIEW propertyTypeTableview2 = (Parser.token.T_PROPERTYTYPE_TABLEVIEW) objTemp;
          return string.CompareOrdinal(propertyTypeTableview.item, propertyTypeTableview2.item);
        // When one item is a prefix of the other, the shorter string sorts first. "Rel" against
        // "Relation" is negative, because the three shared characters all match and the first
        // string runs out before a difference is found.
        case 32:
          Parser.token.T_PROPERTYTYPE_TABLERELATION propertyTypeTablerelation = (Parser.token.T_PROPERTYTYPE_TABLERELATION) thisToken;
          Parser.token.T_PROPERTYTYPE_TABLERELATION propertyTypeTablerelation2 = (Parser.token.T_PROPERTYTYPE_TABLERELATION) objTemp;
          return string.CompareOrdinal(propertyTypeTablerelation.item, propertyTypeTablerelation2.item);
        // An empty item sorts before every non-empty item, so "" against "x" is negative and ""
        // against "" is 0. Only a null item sorts below the empty string.
        case 33:
          Parser.token.T_PROPERTYTYPE_TABLEFILTER propertyTypeTablefilter = (Parser.token.T_PROPERTYTYPE_TABLEFILTER) thisToken;
          Parser.token.T_PROPERTYTYPE_TABLEFILTER propertyTypeTablefilter2 = (Parser.token.T_PROPERTYTYPE_TABLEFILTER) objTemp;
          return string.CompareOrdinal(propertyTypeTablefilter.item, propertyTypeTablefilter2.item);
        // Swapping the arguments flips the sign of an ordinal result: "b" against "a" is positive,
        // and "a" against "b" is negative. Any sorting code that calls this method with the
        // operands in either order therefore sees one consistent order.
        case 34:
          Parser.token.T_PROPERTYTYPE_STYLEEXPRESSION propertyTypeStyleexpression = (Parser.token.T_PROPERTYTYPE_STYLEEXPRESSION) thisToken;
          Parser.token.T_PROPERTYTYPE_STYLEEXPRESSION propertyTypeStyleexpression2 = (Parser.token.T_PROPERTYTYPE_STYLEEXPRESSION) objTemp;
          return string.CompareOrdinal(propertyTypeStyleexpression.item, propertyTypeStyleexpression2.item);
        // The result is 0 only when the two items hold the same sequence of code units. This arm
        // therefore agrees with string.Equals under StringComparison.Ordinal, and a 0 can stand in
        // for an equality test of the payloads.
        case 35:
          Parser.token.T_PROPERTYTYPE_STRINGLITERAL propertyTypeStringliteral = (Parser.token.T_PROPERTYTYPE_STRINGLITERAL) thisToken;
          Parser.token.T_PROPERTYTYPE_STRINGLITERAL propertyTypeStringliteral2 = (Parser.token.T_PROPERTYTYPE_STRINGLITERAL) objTemp;
          return string.CompareOrdinal(propertyTypeStringliteral.item, propertyTypeStringliteral2.item);
        // Whitespace is compared like any other character, and items are not trimmed first. " ref"
        // against "ref" is negative because the space (32) is below 'r' (114), and a tab (9) sorts
        // below a space.
        case 36:
          Parser.token.T_PROPERTYTYPE_REFERENCE propertyTypeReference = (Parser.token.T_PROPERTYTYPE_REFERENCE) thisToken;
          Parser.token.T_PROPERTYTYPE_REFERENCE propertyTypeReference2 = (Parser.token.T_PROPERTYTYPE_REFERENCE) objTemp;
          return string.CompareOrdinal(propertyTypeReference.item, propertyTypeReference2.item);
        // Characters outside ASCII compare by code unit value, not by alphabetical position. "é"
        // as the single unit 233 sorts after "z" (122), so an item with an accented letter can
        // land after every plain-letter item.
        case 37:
          Parser.token.T_PROPERTYTYPE_PERMISSION propertyTypePermission = (Parser.token.T_PROPERTYTYPE_PERMISSION) thisToken;
          Parser.token.T_PROPERTYTYPE_PERMISSION propertyTypePermission2 = (Parser.token.T_PROPERTYTYPE_PERMISSION) objTemp;
          return string.CompareOrdinal(propertyTypePermission.item, propertyTypePermission2.item);
        // Digits compare as characters, not as numbers, in every string arm. "10" against "9" is
        // negative because '1' (49) is below '9' (57), and "007" against "7" is negative because
        // '0' (48) is below '7' (55).
        case 38:
          Parser.token.T_PROPERTYTYPE_PAGEFIELDREFERENCE propertyTypePagefieldreference = (Parser.token.T_PROPERTYTYPE_PAGEFIELDREFERENCE) thisToken;
          Parser.token.T_PROPERTYTYPE_PAGEFIELDREFERENCE propertyTypePagefieldreference2 = (Parser.token.T_PROPERTYTYPE_PAGEFIELDREFERENCE) objTemp;
          return string.CompareOrdinal(propertyTypePagefieldreference.item, propertyTypePagefieldreference2.item);
        // Ordinal order is transitive: if a sorts before b and b before c, then a sorts before c.
        // Mixed-case items stay ordered by code unit, so "Zeta" (Z is 90) comes before "alpha" (a
        // is 97), and every uppercase ASCII letter comes before every lowercase one.
        case 39:
          Parser.token.T_PROPERTYTYPE_ORDERBY propertyTypeOrderby = (Parser.token.T_PROPERTYTYPE_ORDERBY) thisToken;
          Parser.token.T_PROPERTYTYPE_ORDERBY propertyTypeOrderby2 = (Parser.token.T_PROPERTYTYPE_ORDERBY) objTemp;
          return string.CompareOrdinal(propertyTypeOrderby.item, propertyTypeOrderby2.item);
        // No Unicode normalization is applied. A precomposed "é" (233) and the two-unit sequence
        // 'e' (101) plus a combining accent (769) compare as different. The decomposed form sorts
        // first, because 101 is below 233 at the first position.
        case 40:
          Parser.token.T_PROPERTYTYPE_OPTIONVALUES propertyTypeOptionvalues = (Parser.token.T_PROPERTYTYPE_OPTIONVALUES) thisToken;
          Parser.token.T_PROPERTYTYPE_OPTIONVALUES propertyTypeOptionvalues2 = (Parser.token.T_PROPERTYTYPE_OPTIONVALUES) objTemp;
          return string.CompareOrdinal(propertyTypeOptionvalues.item, propertyTypeOptionvalues2.item);
        // Underscore (95) sits between the uppercase (65 to 90) and lowercase (97 to 122) ASCII
        // letters. "_x" against "a" is negative, but "_x" against "Z" is positive.
        case 41:
          Parser.token.T_PROPERTYTYPE_OBJECTREFERENCE propertyTypeObjectreference = (Parser.token.T_PROPERTYTYPE_OBJECTREFERENCE) thisToken;
          Parser.token.T_PROPERTYTYPE_OBJECTREFERENCE propertyTypeObjectreference2 = (Parser.token.T_PROPERTYTYPE_OBJECTREFERENCE) objTemp;
          return string.CompareOrdinal(propertyTypeObjectreference.item, propertyTypeObjectreference2.item);
        // Each arm ends in return, so no arm falls into the next. C# rejects a case section whose
        // end can be reached, so a new arm needs its own return statement.
        case 42:
          Parser.token.T_PROPERTYTYPE_MULTILANGUAGE propertyTypeMultilanguage = (Parser.token.T_PROPERTYTYPE_MULTILANGUAGE) thisToken;
          Parser.token.T_PROPERTYTYPE_MULTILANGUAGE propertyTypeMultilanguage2 = (Parser.token.T_PROPERTYTYPE_MULTILANGUAGE) objTemp;
          return string.CompareOrdinal(propertyTypeMultilanguage.item, propertyTypeMultilanguage2.item);
        // Only the subclass named in the two casts changes from arm to arm. When an arm is copied
        // from a neighbour, both casts have to be changed. If only one is changed, that cast names
        // the wrong subclass and throws for every token of this tag.
        case 43:
          // The move from PROPERTYTYPE subclasses to T_ subclasses at this tag changes nothing in
          // the logic. Each arm still reads nothing but the item strings of the two tokens.
          Parser.token.T_PROPERTYTYPE_MEMBERREFERENCE propertyTypeMemberreference = (Parser.token.T_PROPERTYTYPE_MEMBERREFERENCE) thisToken;
          Parser.token.T_PROPERTYTYPE_MEMBERREFERENCE propertyTypeMemberreference2 = (Parser.token.T_PROPERTYTYPE_MEMBERREFERENCE) objTemp;
          return string.CompareOrdinal(propertyTypeMemberreference.item, propertyTypeMemberreference2.item);
        case 44:
          Parser.token.T_PROPERTYTYPE_LITERALORENUMLITERAL propertyTypeLiteraloreNumliteral = (Parser.token.T_PROPERTYTYPE_LITERALORENUMLITERAL) thisToken;
          Parser.token.T_PROPERTYTYPE_LITERALORENUMLITERAL propertyTypeLiteraloreNumliteral2 = (Parser.token.T_PROPERTYTYPE_LITERALORENUMLITERAL) objTemp;
          return string.CompareOrdinal(propertyTypeLiteraloreNumliteral.item, propertyTypeLiteraloreNumliteral2.item);
        // Two distinct token objects with equal items give 0, because nothing besides item takes
        // part in the comparison. Comparing a token with itself also gives 0, in this arm and in
        // every other.
        case 45:
          Parser.token.T_PROPERTYTYPE_LITERAL propertyTypeLiteral = (Parser.token.T_PROPERTYTYPE_LITERAL) thisToken;
          Parser.token.T_PROPERTYTYPE_LITERAL propertyTypeLiteral2 = (Parser.token.T_PROPERTYTYPE_LITERAL) objTemp;
          return string.CompareOrdinal(propertyTypeLiteral.item, propertyTypeLiteral2.item);
        // Comparison stops at the first differing code unit, so its cost grows with the length of
        // the shared prefix and not with the total length. "aaaab" against "aaaac" looks at five
        // units; "b" against "aaaac" looks at one.
        case 46:
          Parser.token.T_PROPERTYTYPE_LABELORENUMLITERAL propertyTypeLabelorenumLiteral = (Parser.token.T_PROPERTYTYPE_LABELORENUMLITERAL) thisToken;
          Parser.token.T_PROPERTYTYPE_LABELORENUMLITERAL propertyTypeLabelorenumLiteral2 = (Parser.token.T_PROPERTYTYPE_LABELORENUMLITERAL) objTemp;
          return string.CompareOrdinal(propertyTypeLabelorenumLiteral.item, propertyTypeLabelorenumLiteral2.item);
        case 47:
          // This arm casts to ToToken rather than to a T_ subclass. The cast and the comparison
          // work exactly as in the T_ arms, and the subclass named must still be the one that tag
          // 81 denotes.
          Parser.token.T_PROPERTYTYPE_LABEL propertyTypeLabel = (Parser.token.T_PROPERTYTYPE_LABEL) thisToken;
          Parser.token.T_PROPERTYTYPE_LABEL propertyTypeLabel2 = (Parser.token.T_PROPERTYTYPE_LABEL) objTemp;
          return string.CompareOrdinal(propertyTypeLabel.item, propertyTypeLabel2.item);
        case 48:
          Parser.token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS propertyTypeInterfaceimplementations = (Parser.token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS) thisToken;
          Parser.token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS propertyTypeInterfaceimplementations2 = (Parser.token.T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS) objTemp;
          return string.CompareOrdinal(propertyTypeInterfaceimplementations.item, propertyTypeInterfaceimplementations2.item);
        // Punctuation sorts by its code unit too. '-' (45) is below '.' (46), so "1-2" against
        // "1.2" is negative, and a comma (44) above a space (32) makes "a,b" against "a b"
        // positive.
        case 49:
          Parser.token.T_PROPERTYTYPE_INTEGEREXPRESSION propertyTypeIntegerexpression = (Parser.token.T_PROPERTYTYPE_INTEGEREXPRESSION) thisToken;
          Parser.token.T_PROPERTYTYPE_INTEGEREXPRESSION propertyTypeIntegerexpression2 = (Parser.token.T_PROPERTYTYPE_INTEGEREXPRESSION) objTemp;
          return string.CompareOrdinal(propertyTypeIntegerexpression.item, propertyTypeIntegerexpression2.item);
        // String arms pass on the value from string.CompareOrdinal unchanged, and that value is
        // not limited to -1, 0 and 1. A caller that compares the result against zero reads it
        // correctly; one that tests for exactly -1 or 1 can misread it.
        case 50:
          Parser.token.T_PROPERTYTYPE_INT32LITERAL propertyTypeInt32Literal = (Parser.token.T_PROPERTYTYPE_INT32LITERAL) thisToken;
          Parser.token.T_PROPERTYTYPE_INT32LITERAL propertyTypeInt32Literal2 = (Parser.token.T_PROPERTYTYPE_INT32LITERAL) objTemp;
          return string.CompareOrdinal(propertyTypeInt32Literal.item, propertyTypeInt32Literal2.item);
        case 51:
          Parser.token.T_PROPERTYTYPE_IMAGE propertyTypeImage = (Parser.token.T_PROPERTYTYPE_IMAGE) thisToken;
          Parser.token.T_PROPERTYTYPE_IMAGE propertyTypeImage2 = (Parser.token.T_PROPERTYTYPE_IMAGE) objTemp;
          return string.CompareOrdinal(propertyTypeImage.item, propertyTypeImage2.item);
        // Length matters only once the shared prefix ends. "ab" against "b" is negative because
        // 'a' (97) is below 'b' (98) at the first position, even though "ab" is the longer string.
        case 52:
          Parser.token.T_PROPERTYTYPE_FILTERS propertyTypeFilters = (Parser.token.T_PROPERTYTYPE_FILTERS) thisToken;
          Parser.token.T_PROPERTYTYPE_FILTERS propertyTypeFilters2 = (Parser.token.T_PROPERTYTYPE_FILTERS) objTemp;
          return string.CompareOrdinal(propertyTypeFilters.item, propertyTypeFilters2.item);
        case 53:
          Parser.token.T_PROPERTYTYPE_ENUMLITERAL propertyTypeEnumliteral = (Parser.token.T_PROPERTYTYPE_ENUMLITERAL) thisToken;
          Parser.token.T_PROPERTYTYPE_ENUMLITERAL propertyTypeEnumliteral2 = (Parser.token.T_PROPERTYTYPE_ENUMLITERAL) objTemp;
          return string.CompareOrdinal(propertyTypeEnumliteral.item, propertyTypeEnumliteral2.item);
        // Digits (48 to 57) sort below every ASCII letter, so "9" against "A" is negative. Quote
        // marks such as '"' (34) and '\'' (39) sort below the digits, so "'a'" against "0" is
        // negative.
        case 54:
          Parser.token.T_PROPERTYTYPE_DECIMALPLACES propertyTypeDecimalplaces = (Parser.token.T_PROPERTYTYPE_DECIMALPLACES) thisToken;
          Parser.token.T_PROPERTYTYPE_DECIMALPLACES propertyTypeDecimalplaces2 = (Parser.token.T_PROPERTYTYPE_DECIMALPLACES) objTemp;
          return string.CompareOrdinal(propertyTypeDecimalplaces.item, propertyTypeDecimalplaces2.item);
        case 55:
          Parser.token.T_PROPERTYTYPE_DATAITEMLINK propertyTypeDataitemlink = (Parser.token.T_PROPERTYTYPE_DATAITEMLINK) thisToken;
          Parser.token.T_PROPERTYTYPE_DATAITEMLINK propertyTypeDataitemlink2 = (Parser.token.T_PROPERTYTYPE_DATAITEMLINK) objTemp;
          return string.CompareOrdinal(propertyTypeDataitemlink.item, propertyTypeDataitemlink2.item);
        // A time written as text orders by its characters, not chronologically. "9:00" against
        // "10:00" is positive because '9' (57) is above '1' (49) at the first position.
        case 56:
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDSTRINGS propertyTypeCommaseparatedstrings = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDSTRINGS) thisToken;
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDSTRINGS propertyTypeCommaseparatedstrings2 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDSTRINGS) objTemp;
          return string.CompareOrdinal(propertyTypeCommaseparatedstrings.item, propertyTypeCommaseparatedstrings2.item);
        case 57:
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDREFERENCES propertyTypeCommaseparatedreferences = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDREFERENCES) thisToken;
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDREFERENCES propertyTypeCommaseparatedreferences2 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDREFERENCES) objTemp;
          return string.CompareOrdinal(propertyTypeCommaseparatedreferences.item, propertyTypeCommaseparatedreferences2.item);
        // ':' (58) follows the digits, so "12:00" against "1200" is positive. The first two units
        // match, and then ':' meets '0' (48).
        case 58:
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL propertyTypeCommaseparatedidentifierorliteral = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL) thisToken;
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL propertyTypeCommaseparatedidentifierorliteral2 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL) objTemp;
          return string.CompareOrdinal(propertyTypeCommaseparatedidentifierorliteral.item, propertyTypeCommaseparatedidentifierorliteral2.item);
        case 59:
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST propertyTypeCommaseparatedidentifierequalsstringlist = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST) thisToken;
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST propertyTypeCommaseparatedidentifierequalsstringlist2 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST) objTemp;
          return string.CompareOrdinal(propertyTypeCommaseparatedidentifierequalsstringlist.item, propertyTypeCommaseparatedidentifierequalsstringlist2.item);
        // '[' (91) falls between the uppercase and lowercase ASCII letters, while '{' (123)
        // follows all of them. "[x" against "a" is negative, and "{x" against "z" is positive.
        case 60:
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDFIELDS propertyTypeCommaseparatedfields = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDFIELDS) thisToken;
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDFIELDS propertyTypeCommaseparatedfields2 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDFIELDS) objTemp;
          return string.CompareOrdinal(propertyTypeCommaseparatedfields.item, propertyTypeCommaseparatedfields2.item);
        case 61:
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS propertyTypeCommaseparatedenumliterals = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS) thisToken;
          Parser.token.T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS propertyTypeCommaseparatedenumliterals2 = (Parser.token.T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS) objTemp;
          return string.CompareOrdinal(propertyTypeCommaseparatedenumliterals.item, propertyTypeCommaseparatedenumliterals2.item);
        // Ordinal comparison never consults CultureInfo.CurrentCulture. Results from this arm,
        // like those of every string arm, stay the same whichever culture the thread runs under.
        case 62:
          Parser.token.T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION propertyTypeClientsidebooleanexpression = (Parser.token.T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION) thisToken;
          Parser.token.T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION propertyTypeClientsidebooleanexpression2 = (Parser.token.T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION) objTemp;
          return string.CompareOrdinal(propertyTypeClientsidebooleanexpression.item, propertyTypeClientsidebooleanexpression2.item);
        // IfToken, like the other *Token subclasses in this switch, is used exactly as the T_
        // subclasses are: both tokens are cast to it and their item strings are compared
        // ordinally.
        case 63:
          Parser.token.T_PROPERTYTYPE_CALCFORMULA propertyTypeCalcformula = (Parser.token.T_PROPERTYTYPE_CALCFORMULA) thisToken;
          Parser.token.T_PROPERTYTYPE_CALCFORMULA propertyTypeCalcformula2 = (Parser.token.T_PROPERTYTYPE_CALCFORMULA) objTemp;
          return string.CompareOrdinal(propertyTypeCalcformula.item, propertyTypeCalcformula2.item);
        // A character outside the Basic Multilingual Plane is stored as a surrogate pair whose
        // first unit lies in 0xD800 to 0xDBFF. Such an item sorts after every ASCII item but
        // before an item starting with a code unit of 0xE000 or above.
        case 64:
          Parser.token.T_PROPERTYTYPE_BOOLEAN propertyTypeBoolean = (Parser.token.T_PROPERTYTYPE_BOOLEAN) thisToken;
          Parser.token.T_PROPERTYTYPE_BOOLEAN propertyTypeBoolean2 = (Parser.token.T_PROPERTYTYPE_BOOLEAN) objTemp;
          return string.CompareOrdinal(propertyTypeBoolean.item, propertyTypeBoolean2.item);
        case 65:
          Parser.token.T_XOR tXor = (Parser.token.T_XOR) thisToken;
          Parser.token.T_XOR tXor2 = (Parser.token.T_XOR) objTemp;
          return string.CompareOrdinal(tXor.item, tXor2.item);
        // Sign symmetry, transitivity and the rule that 0 means equal items hold together in this
        // arm. A sort that uses it on tokens of this one case gets a total order on their
        // payloads.
        case 66:
          Parser.token.T_XMLPORT tXmlport = (Parser.token.T_XMLPORT) thisToken;
          Parser.token.T_XMLPORT tXmlport2 = (Parser.token.T_XMLPORT) objTemp;
          return string.CompareOrdinal(tXmlport.item, tXmlport2.item);
        case 67:
          Parser.token.T_WITH tWith = (Parser.token.T_WITH) thisToken;
          Parser.token.T_WITH tWith2 = (Parser.token.T_WITH) objTemp;
          return string.CompareOrdinal(tWith.item, tWith2.item);
        // '=' (61) sorts above the digits and below the uppercase letters. "A=1" against "A1" is
        // positive because '=' meets '1' (49) at the second position.
        case 68:
          Parser.token.T_WHILE tWhile = (Parser.token.T_WHILE) thisToken;
          Parser.token.T_WHILE tWhile2 = (Parser.token.T_WHILE) objTemp;
          return string.CompareOrdinal(tWhile.item, tWhile2.item);
        case 69:
          Parser.token.T_WHERE tWhere = (Parser.token.T_WHERE) thisToken;
          Parser.token.T_WHERE tWhere2 = (Parser.token.T_WHERE) objTemp;
          return string.CompareOrdinal(tWhere.item, tWhere2.item);
        // Any two tokens of this tag with identical items compare as 0, whatever else differs
        // about them. Only the payload string decides the order.
        case 70:
          Parser.token.T_VIEWS tViews = (Parser.token.T_VIEWS) thisToken;
          Parser.token.T_VIEWS tViews2 = (Parser.token.T_VIEWS) objTemp;
          return string.CompareOrdinal(tViews.item, tViews2.item);
        case 71:
          Parser.token.T_VIEW tView = (Parser.token.T_VIEW) thisToken;
          Parser.token.T_VIEW tView2 = (Parser.token.T_VIEW) objTemp;
          return string.CompareOrdinal(tView.item, tView2.item);
        // Letter case affects the order before length does. "abc" against "ABCD" is positive,
        // because 'a' (97) exceeds 'A' (65) at the first position, before either string ends.
        case 72:
          Parser.token.T_VAR tVar = (Parser.token.T_VAR) thisToken;
          Parser.token.T_VAR tVar2 = (Parser.token.T_VAR) objTemp;
          return string.CompareOrdinal(tVar.item, tVar2.item);
        case 73:
          Parser.token.T_VALUE tValue = (Parser.token.T_VALUE) thisToken;
          Parser.token.T_VALUE tValue2 = (Parser.token.T_VALUE) objTemp;
          return string.CompareOrdinal(tValue.item, tValue2.item);
        // Because the result depends only on the two items, calling this arm twice with the same
        // tokens returns the same sign. No state is read or changed between calls.
        case 74:
          Parser.token.T_USING tUsing = (Parser.token.T_USING) thisToken;
          Parser.token.T_USING tUsing2 = (Parser.token.T_USING) objTemp;
          return string.CompareOrdinal(tUsing.item, tUsing2.item);
        case 75:
          Parser.token.T_USERCONTROL tUsercontrol = (Parser.token.T_USERCONTROL) thisToken;
          Parser.token.T_USERCONTROL tUsercontrol2 = (Parser.token.T_USERCONTROL) objTemp;
          return string.CompareOrdinal(tUsercontrol.item, tUsercontrol2.item);
        // A null item on the left against a non-null item on the right gives a negative result.
        // The reverse gives a positive result, which keeps the sign symmetry intact even for null
        // payloads.
        case 76:
          Parser.token.T_UPPERLIMIT tUpperlimit = (Parser.token.T_UPPERLIMIT) thisToken;
          Parser.token.T_UPPERLIMIT tUpperlimit2 = (Parser.token.T_UPPERLIMIT) objTemp;
          return string.CompareOrdinal(tUpperlimit.item, tUpperlimit2.item);
        case 77:
          Parser.token.T_UNTIL tUntil = (Parser.token.T_UNTIL) thisToken;
          Parser.token.T_UNTIL tUntil2 = (Parser.token.T_UNTIL) objTemp;
          return string.CompareOrdinal(tUntil.item, tUntil2.item);
        // IdToken's item is compared ordinally like the others. Two items that differ only in
        // letter case, such as "Name" and "name", therefore sort as different, with the uppercase
        // form first.
        case 78:
          Parser.token.T_TYPE tType = (Parser.token.T_TYPE) thisToken;
          Parser.token.T_TYPE tType2 = (Parser.token.T_TYPE) objTemp;
          return string.CompareOrdinal(tType.item, tType2.item);
        case 79:
          // Quote characters that are part of the item take part in the comparison. An item
          // beginning with '\'' (39) sorts before one beginning with a letter or a digit.
          Parser.token.T_TRUE tTrue = (Parser.token.T_TRUE) thisToken;
          // T_BIGINT's item is a string, so its values order by text and not by magnitude. Items
          // such as "100" and "99" give a negative result, because '1' (49) is below '9' (57).
          Parser.token.T_TRUE tTrue2 = (Parser.token.T_TRUE) objTemp;
          return string.CompareOrdinal(tTrue.item, tTrue2.item);
        case 80:
          Parser.token.T_TRIGGER tTrigger = (Parser.token.T_TRIGGER) thisToken;
          Parser.token.T_TRIGGER tTrigger2 = (Parser.token.T_TRIGGER) objTemp;
          return string.CompareOrdinal(tTrigger.item, tTrigger2.item);
        case 81:
          Parser.token.ToToken tTo = (Parser.token.ToToken) thisToken;
          Parser.token.ToToken tTo2 = (Parser.token.ToToken) objTemp;
          return string.CompareOrdinal(tTo.item, tTo2.item);
        case 82:
          Parser.token.T_THEN tThen = (Parser.token.T_THEN) thisToken;
          Parser.token.T_THEN tThen2 = (Parser.token.T_THEN) objTemp;
          return string.CompareOrdinal(tThen.item, tThen2.item);
        case 83:
          Parser.token.T_TEXTELEMENT tTextelement = (Parser.token.T_TEXTELEMENT) thisToken;
          Parser.token.T_TEXTELEMENT tTextelement2 = (Parser.token.T_TEXTELEMENT) objTemp;
          return string.CompareOrdinal(tTextelement.item, tTextelement2.item);
        case 84:
          Parser.token.T_TEXTCONST tTextconst = (Parser.token.T_TEXTCONST) thisToken;
          Parser.token.T_TEXTCONST tTextconst2 = (Parser.token.T_TEXTCONST) objTemp;
          return string.CompareOrdinal(tTextconst.item, tTextconst2.item);
        case 85:
          Parser.token.T_TEXTATTRIBUTE tTextattribute = (Parser.token.T_TEXTATTRIBUTE) thisToken;
          Parser.token.T_TEXTATTRIBUTE tTextattribute2 = (Parser.token.T_TEXTATTRIBUTE) objTemp;
          return string.CompareOrdinal(tTextattribute.item, tTextattribute2.item);
        case 86:
          Parser.token.T_TESTREQUESTPAGE tTestrequestpage = (Parser.token.T_TESTREQUESTPAGE) thisToken;
          Parser.token.T_TESTREQUESTPAGE tTestrequestpage2 = (Parser.token.T_TESTREQUESTPAGE) objTemp;
          return string.CompareOrdinal(tTestrequestpage.item, tTestrequestpage2.item);
        case 87:
          Parser.token.T_TESTPAGE tTestpage = (Parser.token.T_TESTPAGE) thisToken;
          Parser.token.T_TESTPAGE tTestpage2 = (Parser.token.T_TESTPAGE) objTemp;
          return string.CompareOrdinal(tTestpage.item, tTestpage2.item);
        case 88:
          Parser.token.T_TEMPORARY tTemporary = (Parser.token.T_TEMPORARY) thisToken;
          Parser.token.T_TEMPORARY tTemporary2 = (Parser.token.T_TEMPORARY) objTemp;
          return string.CompareOrdinal(tTemporary.item, tTemporary2.item);
        case 89:
          Parser.token.T_TABLEEXTENSION tTableextension = (Parser.token.T_TABLEEXTENSION) thisToken;
          Parser.token.T_TABLEEXTENSION tTableextension2 = (Parser.token.T_TABLEEXTENSION) objTemp;
          return string.CompareOrdinal(tTableextension.item, tTableextension2.item);
        case 90:
          Parser.token.T_TABLEELEMENT tTableelement = (Parser.token.T_TABLEELEMENT) thisToken;
          Parser.token.T_TABLEELEMENT tTableelement2 = (Parser.token.T_TABLEELEMENT) objTemp;
          return string.CompareOrdinal(tTableelement.item, tTableelement2.item);
        case 91:
          Parser.token.T_TABLEDATA tTabledata = (Parser.token.T_TABLEDATA) thisToken;
          Parser.token.T_TABLEDATA tTabledata2 = (Parser.token.T_TABLEDATA) objTemp;
          return string.CompareOrdinal(tTabledata.item, tTabledata2.item);
        case 92:
          Parser.token.T_TABLE tTable = (Parser.token.T_TABLE) thisToken;
          Parser.token.T_TABLE tTable2 = (Parser.token.T_TABLE) objTemp;
          return string.CompareOrdinal(tTable.item, tTable2.item);
        case 93:
          Parser.token.T_SYSTEMPART tSystempart = (Parser.token.T_SYSTEMPART) thisToken;
          Parser.token.T_SYSTEMPART tSystempart2 = (Parser.token.T_SYSTEMPART) objTemp;
          return string.CompareOrdinal(tSystempart.item, tSystempart2.item);
        case 94:
          Parser.token.T_SYSTEMACTION tSystemaction = (Parser.token.T_SYSTEMACTION) thisToken;
          Parser.token.T_SYSTEMACTION tSystemaction2 = (Parser.token.T_SYSTEMACTION) objTemp;
          return string.CompareOrdinal(tSystemaction.item, tSystemaction2.item);
        case 95:
          Parser.token.T_SYSTEM tSystem = (Parser.token.T_SYSTEM) thisToken;
          Parser.token.T_SYSTEM tSystem2 = (Parser.token.T_SYSTEM) objTemp;
          return string.CompareOrdinal(tSystem.item, tSystem2.item);
        case 96:
          Parser.token.T_SUM tSum = (Parser.token.T_SUM) thisToken;
          Parser.token.T_SUM tSum2 = (Parser.token.T_SUM) objTemp;
          return string.CompareOrdinal(tSum.item, tSum2.item);
        case 97:
          Parser.token.T_SORTING tSorting = (Parser.token.T_SORTING) thisToken;
          Parser.token.T_SORTING tSorting2 = (Parser.token.T_SORTING) objTemp;
          return string.CompareOrdinal(tSorting.item, tSorting2.item);
        case 98:
          Parser.token.T_SEPARATOR tSeparator = (Parser.token.T_SEPARATOR) thisToken;
          Parser.token.T_SEPARATOR tSeparator2 = (Parser.token.T_SEPARATOR) objTemp;
          return string.CompareOrdinal(tSeparator.item, tSeparator2.item);
        case 99:
          Parser.token.T_SCHEMA tSchema = (Parser.token.T_SCHEMA) thisToken;
          Parser.token.T_SCHEMA tSchema2 = (Parser.token.T_SCHEMA) objTemp;
          return string.CompareOrdinal(tSchema.item, tSchema2.item);
        case 100:
          Parser.token.T_REQUESTPAGE tRequestpage = (Parser.token.T_REQUESTPAGE) thisToken;
          Parser.token.T_REQUESTPAGE tRequestpage2 = (Parser.token.T_REQUESTPAGE) objTemp;
          return string.CompareOrdinal(tRequestpage.item, tRequestpage2.item);
        case 101:
          Parser.token.T_REPORTEXTENSION tReportextension = (Parser.token.T_REPORTEXTENSION) thisToken;
          Parser.token.T_REPORTEXTENSION tReportextension2 = (Parser.token.T_REPORTEXTENSION) objTemp;
          return string.CompareOrdinal(tReportextension.item, tReportextension2.item);
        case 102:
          Parser.token.T_REPORT tReport = (Parser.token.T_REPORT) thisToken;
          Parser.token.T_REPORT tReport2 = (Parser.token.T_REPORT) objTemp;
          return string.CompareOrdinal(tReport.item, tReport2.item);
        case 103:
          Parser.token.T_REPEATER tRepeater = (Parser.token.T_REPEATER) thisToken;
          Parser.token.T_REPEATER tRepeater2 = (Parser.token.T_REPEATER) objTemp;
          return string.CompareOrdinal(tRepeater.item, tRepeater2.item);
        case 104:
          Parser.token.T_REPEAT tRepeat = (Parser.token.T_REPEAT) thisToken;
          Parser.token.T_REPEAT tRepeat2 = (Parser.token.T_REPEAT) objTemp;
          return string.CompareOrdinal(tRepeat.item, tRepeat2.item);
        case 105:
          Parser.token.T_RENDERING tRendering = (Parser.token.T_RENDERING) thisToken;
          Parser.token.T_RENDERING tRendering2 = (Parser.token.T_RENDERING) objTemp;
          return string.CompareOrdinal(tRendering.item, tRendering2.item);
        case 106:
          Parser.token.T_RECORD tRecord = (Parser.token.T_RECORD) thisToken;
          Parser.token.T_RECORD tRecord2 = (Parser.token.T_RECORD) objTemp;
          return string.CompareOrdinal(tRecord.item, tRecord2.item);
        case 107:
          Parser.token.T_QUERY tQuery = (Parser.token.T_QUERY) thisToken;
          Parser.token.T_QUERY tQuery2 = (Parser.token.T_QUERY) objTemp;
          return string.CompareOrdinal(tQuery.item, tQuery2.item);
        case 108:
          Parser.token.T_PROTECTED tProtected = (Parser.token.T_PROTECTED) thisToken;
          Parser.token.T_PROTECTED tProtected2 = (Parser.token.T_PROTECTED) objTemp;
          return string.CompareOrdinal(tProtected.item, tProtected2.item);
        case 109:
          Parser.token.T_PROFILEEXTENSION tProfileextension = (Parser.token.T_PROFILEEXTENSION) thisToken;
          Parser.token.T_PROFILEEXTENSION tProfileextension2 = (Parser.token.T_PROFILEEXTENSION) objTemp;
          return string.CompareOrdinal(tProfileextension.item, tProfileextension2.item);
        case 110:
          Parser.token.T_PROFILE tProfile = (Parser.token.T_PROFILE) thisToken;
          Parser.token.T_PROFILE tProfile2 = (Parser.token.T_PROFILE) objTemp;
          return string.CompareOrdinal(tProfile.item, tProfile2.item);
        case 111:
          Parser.token.T_PROCEDURE tProcedure = (Parser.token.T_PROCEDURE) thisToken;
          Parser.token.T_PROCEDURE tProcedure2 = (Parser.token.T_PROCEDURE) objTemp;
          return string.CompareOrdinal(tProcedure.item, tProcedure2.item);
        case 112:
          Parser.token.T_PERMISSIONSETEXTENSION tPermissionsetextension = (Parser.token.T_PERMISSIONSETEXTENSION) thisToken;
          Parser.token.T_PERMISSIONSETEXTENSION tPermissionsetextension2 = (Parser.token.T_PERMISSIONSETEXTENSION) objTemp;
          return string.CompareOrdinal(tPermissionsetextension.item, tPermissionsetextension2.item);
        case 113:
          Parser.token.T_PERMISSIONSET tPermissionset = (Parser.token.T_PERMISSIONSET) thisToken;
          Parser.token.T_PERMISSIONSET tPermissionset2 = (Parser.token.T_PERMISSIONSET) objTemp;
          return string.CompareOrdinal(tPermissionset.item, tPermissionset2.item);
        case 114:
          Parser.token.T_PART tPart = (Parser.token.T_PART) thisToken;
          Parser.token.T_PART tPart2 = (Parser.token.T_PART) objTemp;
          return string.CompareOrdinal(tPart.item, tPart2.item);
        case 115:
          Parser.token.T_PAGEEXTENSION tPageextension = (Parser.token.T_PAGEEXTENSION) thisToken;
          Parser.token.T_PAGEEXTENSION tPageextension2 = (Parser.token.T_PAGEEXTENSION) objTemp;
          return string.CompareOrdinal(tPageextension.item, tPageextension2.item);
        case 116:
          Parser.token.T_PAGECUSTOMIZATION tPagecustomization = (Parser.token.T_PAGECUSTOMIZATION) thisToken;
          Parser.token.T_PAGECUSTOMIZATION tPagecustomization2 = (Parser.token.T_PAGECUSTOMIZATION) objTemp;
          return string.CompareOrdinal(tPagecustomization.item, tPagecustomization2.item);
        case 117:
          Parser.token.T_PAGE tPage = (Parser.token.T_PAGE) thisToken;
          Parser.token.T_PAGE tPage2 = (Parser.token.T_PAGE) objTemp;
          return string.CompareOrdinal(tPage.item, tPage2.item);
        case 118:
          Parser.token.T_ORDER tOrder = (Parser.token.T_ORDER) thisToken;
          Parser.token.T_ORDER tOrder2 = (Parser.token.T_ORDER) objTemp;
          return string.CompareOrdinal(tOrder.item, tOrder2.item);
        case 119:
          Parser.token.T_OR tOr = (Parser.token.T_OR) thisToken;
          Parser.token.T_OR tOr2 = (Parser.token.T_OR) objTemp;
          return string.CompareOrdinal(tOr.item, tOr2.item);
        case 120:
          Parser.token.T_OPTION tOption = (Parser.token.T_OPTION) thisToken;
          Parser.token.T_OPTION tOption2 = (Parser.token.T_OPTION) objTemp;
          return string.CompareOrdinal(tOption.item, tOption2.item);
        case 121:
          Parser.token.T_OF tOf = (Parser.token.T_OF) thisToken;
          Parser.token.T_OF tOf2 = (Parser.token.T_OF) objTemp;
          return string.CompareOrdinal(tOf.item, tOf2.item);
        case 122:
          Parser.token.T_NOT tNot = (Parser.token.T_NOT) thisToken;
          Parser.token.T_NOT tNot2 = (Parser.token.T_NOT) objTemp;
          return string.CompareOrdinal(tNot.item, tNot2.item);
        case 123:
          Parser.token.T_NAMESPACE tNamespace = (Parser.token.T_NAMESPACE) thisToken;
          Parser.token.T_NAMESPACE tNamespace2 = (Parser.token.T_NAMESPACE) objTemp;
          return string.CompareOrdinal(tNamespace.item, tNamespace2.item);
        case 124:
          Parser.token.T_MOVELAST tMovelast = (Parser.token.T_MOVELAST) thisToken;
          Parser.token.T_MOVELAST tMovelast2 = (Parser.token.T_MOVELAST) objTemp;
          return string.CompareOrdinal(tMovelast.item, tMovelast2.item);
        case 125:
          Parser.token.T_MOVEFIRST tMovefirst = (Parser.token.T_MOVEFIRST) thisToken;
          Parser.token.T_MOVEFIRST tMovefirst2 = (Parser.token.T_MOVEFIRST) objTemp;
          return string.CompareOrdinal(tMovefirst.item, tMovefirst2.item);
        case 126:
          Parser.token.T_MOVEBEFORE tMovebefore = (Parser.token.T_MOVEBEFORE) thisToken;
          Parser.token.T_MOVEBEFORE tMovebefore2 = (Parser.token.T_MOVEBEFORE) objTemp;
          return string.CompareOrdinal(tMovebefore.item, tMovebefore2.item);
        case 127:
          Parser.token.T_MOVEAFTER tMoveafter = (Parser.token.T_MOVEAFTER) thisToken;
          Parser.token.T_MOVEAFTER tMoveafter2 = (Parser.token.T_MOVEAFTER) objTemp;
          return string.CompareOrdinal(tMoveafter.item, tMoveafter2.item);
        case 128:
          Parser.token.T_MODIFY tModify = (Parser.token.T_MODIFY) thisToken;
          Parser.token.T_MODIFY tModify2 = (Parser.token.T_MODIFY) objTemp;
          return string.CompareOrdinal(tModify.item, tModify2.item);
        case 129:
          Parser.token.T_MOD tMod = (Parser.token.T_MOD) thisToken;
          Parser.token.T_MOD tMod2 = (Parser.token.T_MOD) objTemp;
          return string.CompareOrdinal(tMod.item, tMod2.item);
        case 130:
          Parser.token.T_MIN tMin = (Parser.token.T_MIN) thisToken;
          Parser.token.T_MIN tMin2 = (Parser.token.T_MIN) objTemp;
          return string.CompareOrdinal(tMin.item, tMin2.item);
        case 131:
          Parser.token.T_MAX tMax = (Parser.token.T_MAX) thisToken;
          Parser.token.T_MAX tMax2 = (Parser.token.T_MAX) objTemp;
          return string.CompareOrdinal(tMax.item, tMax2.item);
        case 132:
          Parser.token.T_LOOKUP tLookup = (Parser.token.T_LOOKUP) thisToken;
          Parser.token.T_LOOKUP tLookup2 = (Parser.token.T_LOOKUP) objTemp;
          return string.CompareOrdinal(tLookup.item, tLookup2.item);
        case 133:
          Parser.token.T_LOCAL tLocal = (Parser.token.T_LOCAL) thisToken;
          Parser.token.T_LOCAL tLocal2 = (Parser.token.T_LOCAL) objTemp;
          return string.CompareOrdinal(tLocal.item, tLocal2.item);
        case 134:
          Parser.token.T_LAYOUT tLayout = (Parser.token.T_LAYOUT) thisToken;
          Parser.token.T_LAYOUT tLayout2 = (Parser.token.T_LAYOUT) objTemp;
          return string.CompareOrdinal(tLayout.item, tLayout2.item);
        case 135:
          Parser.token.T_LABELS tLabels = (Parser.token.T_LABELS) thisToken;
          Parser.token.T_LABELS tLabels2 = (Parser.token.T_LABELS) objTemp;
          return string.CompareOrdinal(tLabels.item, tLabels2.item);
        case 136:
          Parser.token.T_LABEL tLabel = (Parser.token.T_LABEL) thisToken;
          Parser.token.T_LABEL tLabel2 = (Parser.token.T_LABEL) objTemp;
          return string.CompareOrdinal(tLabel.item, tLabel2.item);
        case 137:
          Parser.token.T_KEYS tKeys = (Parser.token.T_KEYS) thisToken;
          Parser.token.T_KEYS tKeys2 = (Parser.token.T_KEYS) objTemp;
          return string.CompareOrdinal(tKeys.item, tKeys2.item);
        case 138:
          Parser.token.T_KEY tKey = (Parser.token.T_KEY) thisToken;
          Parser.token.T_KEY tKey2 = (Parser.token.T_KEY) objTemp;
          return string.CompareOrdinal(tKey.item, tKey2.item);
        case 139:
          Parser.token.IsToken tIs = (Parser.token.IsToken) thisToken;
          Parser.token.IsToken tIs2 = (Parser.token.IsToken) objTemp;
          return string.CompareOrdinal(tIs.item, tIs2.item);
        case 140:
          Parser.token.T_INTERNAL tInternal = (Parser.token.T_INTERNAL) thisToken;
          Parser.token.T_INTERNAL tInternal2 = (Parser.token.T_INTERNAL) objTemp;
          return string.CompareOrdinal(tInternal.item, tInternal2.item);
        case 141:
          Parser.token.T_INTERFACE tInterface = (Parser.token.T_INTERFACE) thisToken;
          Parser.token.T_INTERFACE tInterface2 = (Parser.token.T_INTERFACE) objTemp;
          return string.CompareOrdinal(tInterface.item, tInterface2.item);
        case 142:
          Parser.token.InToken tIn = (Parser.token.InToken) thisToken;
          Parser.token.InToken tIn2 = (Parser.token.InToken) objTemp;
          return string.CompareOrdinal(tIn.item, tIn2.item);
        case 143:
          Parser.token.T_IMPLEMENTS tImplements = (Parser.token.T_IMPLEMENTS) thisToken;
          Parser.token.T_IMPLEMENTS tImplements2 = (Parser.token.T_IMPLEMENTS) objTemp;
          return string.CompareOrdinal(tImplements.item, tImplements2.item);
        case 144:
          Parser.token.IfToken tIf = (Parser.token.IfToken) thisToken;
          Parser.token.IfToken tIf2 = (Parser.token.IfToken) objTemp;
          return string.CompareOrdinal(tIf.item, tIf2.item);
        case 145:
          Parser.token.T_GROUP tGroup = (Parser.token.T_GROUP) thisToken;
          Parser.token.T_GROUP tGroup2 = (Parser.token.T_GROUP) objTemp;
          return string.CompareOrdinal(tGroup.item, tGroup2.item);
        case 146:
          Parser.token.T_GRID tGrid = (Parser.token.T_GRID) thisToken;
          Parser.token.T_GRID tGrid2 = (Parser.token.T_GRID) objTemp;
          return string.CompareOrdinal(tGrid.item, tGrid2.item);
        case 147:
          Parser.token.T_FOREACH tForeach = (Parser.token.T_FOREACH) thisToken;
          Parser.token.T_FOREACH tForeach2 = (Parser.token.T_FOREACH) objTemp;
          return string.CompareOrdinal(tForeach.item, tForeach2.item);
        case 148:
          Parser.token.ForToken tFor = (Parser.token.ForToken) thisToken;
          Parser.token.ForToken tFor2 = (Parser.token.ForToken) objTemp;
          return string.CompareOrdinal(tFor.item, tFor2.item);
        case 149:
          Parser.token.T_FIXED tFixed = (Parser.token.T_FIXED) thisToken;
          Parser.token.T_FIXED tFixed2 = (Parser.token.T_FIXED) objTemp;
          return string.CompareOrdinal(tFixed.item, tFixed2.item);
        case 150:
          Parser.token.T_FILTER tFilter = (Parser.token.T_FILTER) thisToken;
          Parser.token.T_FILTER tFilter2 = (Parser.token.T_FILTER) objTemp;
          return string.CompareOrdinal(tFilter.item, tFilter2.item);
        case 151:
          Parser.token.T_FILEUPLOADACTION tFileuploadaction = (Parser.token.T_FILEUPLOADACTION) thisToken;
          Parser.token.T_FILEUPLOADACTION tFileuploadaction2 = (Parser.token.T_FILEUPLOADACTION) objTemp;
          return string.CompareOrdinal(tFileuploadaction.item, tFileuploadaction2.item);
        case 152:
          Parser.token.T_FIELDS tFields = (Parser.token.T_FIELDS) thisToken;
          Parser.token.T_FIELDS tFields2 = (Parser.token.T_FIELDS) objTemp;
          return string.CompareOrdinal(tFields.item, tFields2.item);
        case 153:
          Parser.token.T_FIELDGROUPS tFieldgroups = (Parser.token.T_FIELDGROUPS) thisToken;
          Parser.token.T_FIELDGROUPS tFieldgroups2 = (Parser.token.T_FIELDGROUPS) objTemp;
          return string.CompareOrdinal(tFieldgroups.item, tFieldgroups2.item);
        case 154:
          Parser.token.T_FIELDGROUP tFieldgroup = (Parser.token.T_FIELDGROUP) thisToken;
          Parser.token.T_FIELDGROUP tFieldgroup2 = (Parser.token.T_FIELDGROUP) objTemp;
          return string.CompareOrdinal(tFieldgroup.item, tFieldgroup2.item);
        case 155:
          Parser.token.T_FIELDELEMENT tFieldelement = (Parser.token.T_FIELDELEMENT) thisToken;
          Parser.token.T_FIELDELEMENT tFieldelement2 = (Parser.token.T_FIELDELEMENT) objTemp;
          return string.CompareOrdinal(tFieldelement.item, tFieldelement2.item);
        case 156:
          Parser.token.T_FIELDATTRIBUTE tFieldattribute = (Parser.token.T_FIELDATTRIBUTE) thisToken;
          Parser.token.T_FIELDATTRIBUTE tFieldattribute2 = (Parser.token.T_FIELDATTRIBUTE) objTemp;
          return string.CompareOrdinal(tFieldattribute.item, tFieldattribute2.item);
        case 157:
          Parser.token.T_FIELD tField = (Parser.token.T_FIELD) thisToken;
          Parser.token.T_FIELD tField2 = (Parser.token.T_FIELD) objTemp;
          return string.CompareOrdinal(tField.item, tField2.item);
        case 158:
          Parser.token.T_FALSE tFalse = (Parser.token.T_FALSE) thisToken;
          Parser.token.T_FALSE tFalse2 = (Parser.token.T_FALSE) objTemp;
          return string.CompareOrdinal(tFalse.item, tFalse2.item);
        case 159:
          Parser.token.T_EXTENDS tExtends = (Parser.token.T_EXTENDS) thisToken;
          Parser.token.T_EXTENDS tExtends2 = (Parser.token.T_EXTENDS) objTemp;
          return string.CompareOrdinal(tExtends.item, tExtends2.item);
        case 160:
          Parser.token.T_EXIT tExit = (Parser.token.T_EXIT) thisToken;
          Parser.token.T_EXIT tExit2 = (Parser.token.T_EXIT) objTemp;
          return string.CompareOrdinal(tExit.item, tExit2.item);
        case 161:
          Parser.token.T_EXIST tExist = (Parser.token.T_EXIST) thisToken;
          Parser.token.T_EXIST tExist2 = (Parser.token.T_EXIST) objTemp;
          return string.CompareOrdinal(tExist.item, tExist2.item);
        case 162:
          Parser.token.T_EVENT tEvent = (Parser.token.T_EVENT) thisToken;
          Parser.token.T_EVENT tEvent2 = (Parser.token.T_EVENT) objTemp;
          return string.CompareOrdinal(tEvent.item, tEvent2.item);
        case 163:
          Parser.token.T_ENUMEXTENSION tEnumextension = (Parser.token.T_ENUMEXTENSION) thisToken;
          Parser.token.T_ENUMEXTENSION tEnumextension2 = (Parser.token.T_ENUMEXTENSION) objTemp;
          return string.CompareOrdinal(tEnumextension.item, tEnumextension2.item);
        case 164:
          Parser.token.T_ENUM tEnum = (Parser.token.T_ENUM) thisToken;
          Parser.token.T_ENUM tEnum2 = (Parser.token.T_ENUM) objTemp;
          return string.CompareOrdinal(tEnum.item, tEnum2.item);
        case 165:
          Parser.token.T_ENTITLEMENT tEntitlement = (Parser.token.T_ENTITLEMENT) thisToken;
          Parser.token.T_ENTITLEMENT tEntitlement2 = (Parser.token.T_ENTITLEMENT) objTemp;
          return string.CompareOrdinal(tEntitlement.item, tEntitlement2.item);
        case 166:
          Parser.token.T_END tEnd = (Parser.token.T_END) thisToken;
          Parser.token.T_END tEnd2 = (Parser.token.T_END) objTemp;
          return string.CompareOrdinal(tEnd.item, tEnd2.item);
        case 167:
          Parser.token.T_ELSE tElse = (Parser.token.T_ELSE) thisToken;
          Parser.token.T_ELSE tElse2 = (Parser.token.T_ELSE) objTemp;
          return string.CompareOrdinal(tElse.item, tElse2.item);
        case 168:
          Parser.token.T_ELEMENTS tElements = (Parser.token.T_ELEMENTS) thisToken;
          Parser.token.T_ELEMENTS tElements2 = (Parser.token.T_ELEMENTS) objTemp;
          return string.CompareOrdinal(tElements.item, tElements2.item);
        case 169:
          Parser.token.T_DOWNTO tDownto = (Parser.token.T_DOWNTO) thisToken;
          Parser.token.T_DOWNTO tDownto2 = (Parser.token.T_DOWNTO) objTemp;
          return string.CompareOrdinal(tDownto.item, tDownto2.item);
        case 170:
          Parser.token.T_DOTNET tDotnet = (Parser.token.T_DOTNET) thisToken;
          Parser.token.T_DOTNET tDotnet2 = (Parser.token.T_DOTNET) objTemp;
          return string.CompareOrdinal(tDotnet.item, tDotnet2.item);
        case 171:
          Parser.token.DoToken tDo = (Parser.token.DoToken) thisToken;
          Parser.token.DoToken tDo2 = (Parser.token.DoToken) objTemp;
          return string.CompareOrdinal(tDo.item, tDo2.item);
        case 172:
          Parser.token.T_DIV tDiv = (Parser.token.T_DIV) thisToken;
          Parser.token.T_DIV tDiv2 = (Parser.token.T_DIV) objTemp;
          return string.CompareOrdinal(tDiv.item, tDiv2.item);
        case 173:
          Parser.token.T_DESCENDING tDescending = (Parser.token.T_DESCENDING) thisToken;
          Parser.token.T_DESCENDING tDescending2 = (Parser.token.T_DESCENDING) objTemp;
          return string.CompareOrdinal(tDescending.item, tDescending2.item);
        case 174:
          Parser.token.T_DATASET tDataset = (Parser.token.T_DATASET) thisToken;
          Parser.token.T_DATASET tDataset2 = (Parser.token.T_DATASET) objTemp;
          return string.CompareOrdinal(tDataset.item, tDataset2.item);
        case 175:
          Parser.token.T_DATAITEM tDataitem = (Parser.token.T_DATAITEM) thisToken;
          Parser.token.T_DATAITEM tDataitem2 = (Parser.token.T_DATAITEM) objTemp;
          return string.CompareOrdinal(tDataitem.item, tDataitem2.item);
        case 176:
          Parser.token.T_CUSTOMIZES tCustomizes = (Parser.token.T_CUSTOMIZES) thisToken;
          Parser.token.T_CUSTOMIZES tCustomizes2 = (Parser.token.T_CUSTOMIZES) objTemp;
          return string.CompareOrdinal(tCustomizes.item, tCustomizes2.item);
        case 177:
          Parser.token.T_CUSTOMACTION tCustomaction = (Parser.token.T_CUSTOMACTION) thisToken;
          Parser.token.T_CUSTOMACTION tCustomaction2 = (Parser.token.T_CUSTOMACTION) objTemp;
          return string.CompareOrdinal(tCustomaction.item, tCustomaction2.item);
        case 178:
          Parser.token.T_CUEGROUP tCuegroup = (Parser.token.T_CUEGROUP) thisToken;
          Parser.token.T_CUEGROUP tCuegroup2 = (Parser.token.T_CUEGROUP) objTemp;
          return string.CompareOrdinal(tCuegroup.item, tCuegroup2.item);
        case 179:
          Parser.token.T_COUNT tCount = (Parser.token.T_COUNT) thisToken;
          Parser.token.T_COUNT tCount2 = (Parser.token.T_COUNT) objTemp;
          return string.CompareOrdinal(tCount.item, tCount2.item);
        case 180:
          Parser.token.T_CONTROLADDIN tControladdin = (Parser.token.T_CONTROLADDIN) thisToken;
          Parser.token.T_CONTROLADDIN tControladdin2 = (Parser.token.T_CONTROLADDIN) objTemp;
          return string.CompareOrdinal(tControladdin.item, tControladdin2.item);
        case 181:
          Parser.token.T_CONST tConst = (Parser.token.T_CONST) thisToken;
          Parser.token.T_CONST tConst2 = (Parser.token.T_CONST) objTemp;
          return string.CompareOrdinal(tConst.item, tConst2.item);
        case 182:
          Parser.token.T_COLUMN tColumn = (Parser.token.T_COLUMN) thisToken;
          Parser.token.T_COLUMN tColumn2 = (Parser.token.T_COLUMN) objTemp;
          return string.CompareOrdinal(tColumn.item, tColumn2.item);
        case 183:
          Parser.token.T_CODEUNIT tCodeunit = (Parser.token.T_CODEUNIT) thisToken;
          Parser.token.T_CODEUNIT tCodeunit2 = (Parser.token.T_CODEUNIT) objTemp;
          return string.CompareOrdinal(tCodeunit.item, tCodeunit2.item);
        case 184:
          Parser.token.T_CHARTPART tCharTpart = (Parser.token.T_CHARTPART) thisToken;
          Parser.token.T_CHARTPART tCharTpart2 = (Parser.token.T_CHARTPART) objTemp;
          return string.CompareOrdinal(tCharTpart.item, tCharTpart2.item);
        case 185:
          Parser.token.T_CASE tCase = (Parser.token.T_CASE) thisToken;
          Parser.token.T_CASE tCase2 = (Parser.token.T_CASE) objTemp;
          return string.CompareOrdinal(tCase.item, tCase2.item);
        case 186:
          Parser.token.T_BREAK tBreak = (Parser.token.T_BREAK) thisToken;
          Parser.token.T_BREAK tBreak2 = (Parser.token.T_BREAK) objTemp;
          return string.CompareOrdinal(tBreak.item, tBreak2.item);
        case 187:
          Parser.token.T_BEGIN tBegin = (Parser.token.T_BEGIN) thisToken;
          Parser.token.T_BEGIN tBegin2 = (Parser.token.T_BEGIN) objTemp;
          return string.CompareOrdinal(tBegin.item, tBegin2.item);
        case 188:
          Parser.token.T_AVERAGE tAverage = (Parser.token.T_AVERAGE) thisToken;
          Parser.token.T_AVERAGE tAverage2 = (Parser.token.T_AVERAGE) objTemp;
          return string.CompareOrdinal(tAverage.item, tAverage2.item);
        case 189:
          Parser.token.T_ASSERTERROR tAsserterror = (Parser.token.T_ASSERTERROR) thisToken;
          Parser.token.T_ASSERTERROR tAsserterror2 = (Parser.token.T_ASSERTERROR) objTemp;
          return string.CompareOrdinal(tAsserterror.item, tAsserterror2.item);
        case 190:
          Parser.token.T_ASSEMBLY tAssembly = (Parser.token.T_ASSEMBLY) thisToken;
          Parser.token.T_ASSEMBLY tAssembly2 = (Parser.token.T_ASSEMBLY) objTemp;
          return string.CompareOrdinal(tAssembly.item, tAssembly2.item);
        case 191:
          Parser.token.T_ASCENDING tAscending = (Parser.token.T_ASCENDING) thisToken;
          Parser.token.T_ASCENDING tAscending2 = (Parser.token.T_ASCENDING) objTemp;
          return string.CompareOrdinal(tAscending.item, tAscending2.item);
        case 192:
          Parser.token.AsToken tAs = (Parser.token.AsToken) thisToken;
          Parser.token.AsToken tAs2 = (Parser.token.AsToken) objTemp;
          return string.CompareOrdinal(tAs.item, tAs2.item);
        case 193:
          Parser.token.T_ARRAY tArray = (Parser.token.T_ARRAY) thisToken;
          Parser.token.T_ARRAY tArray2 = (Parser.token.T_ARRAY) objTemp;
          return string.CompareOrdinal(tArray.item, tArray2.item);
        case 194:
          Parser.token.T_AREA tArea = (Parser.token.T_AREA) thisToken;
          Parser.token.T_AREA tArea2 = (Parser.token.T_AREA) objTemp;
          return string.CompareOrdinal(tArea.item, tArea2.item);
        case 195:
          Parser.token.T_AND tAnd = (Parser.token.T_AND) thisToken;
          Parser.token.T_AND tAnd2 = (Parser.token.T_AND) objTemp;
          return string.CompareOrdinal(tAnd.item, tAnd2.item);
        case 196:
          Parser.token.T_ADDLAST tAddlast = (Parser.token.T_ADDLAST) thisToken;
          Parser.token.T_ADDLAST tAddlast2 = (Parser.token.T_ADDLAST) objTemp;
          return string.CompareOrdinal(tAddlast.item, tAddlast2.item);
        case 197:
          Parser.token.T_ADDFIRST tAddfirst = (Parser.token.T_ADDFIRST) thisToken;
          Parser.token.T_ADDFIRST tAddfirst2 = (Parser.token.T_ADDFIRST) objTemp;
          return string.CompareOrdinal(tAddfirst.item, tAddfirst2.item);
        case 198:
          Parser.token.T_ADDBEFORE tAddbefore = (Parser.token.T_ADDBEFORE) thisToken;
          Parser.token.T_ADDBEFORE tAddbefore2 = (Parser.token.T_ADDBEFORE) objTemp;
          return string.CompareOrdinal(tAddbefore.item, tAddbefore2.item);
        case 199:
          Parser.token.T_ADDAFTER tAddafter = (Parser.token.T_ADDAFTER) thisToken;
          Parser.token.T_ADDAFTER tAddafter2 = (Parser.token.T_ADDAFTER) objTemp;
          return string.CompareOrdinal(tAddafter.item, tAddafter2.item);
        case 200:
          Parser.token.T_ADD tAdd = (Parser.token.T_ADD) thisToken;
          Parser.token.T_ADD tAdd2 = (Parser.token.T_ADD) objTemp;
          return string.CompareOrdinal(tAdd.item, tAdd2.item);
        case 201:
          Parser.token.T_ACTIONS tActions = (Parser.token.T_ACTIONS) thisToken;
          Parser.token.T_ACTIONS tActions2 = (Parser.token.T_ACTIONS) objTemp;
          return string.CompareOrdinal(tActions.item, tActions2.item);
        case 202:
          Parser.token.T_ACTIONREF tActionref = (Parser.token.T_ACTIONREF) thisToken;
          Parser.token.T_ACTIONREF tActionref2 = (Parser.token.T_ACTIONREF) objTemp;
          return string.CompareOrdinal(tActionref.item, tActionref2.item);
        case 203:
          Parser.token.T_ACTION tAction = (Parser.token.T_ACTION) thisToken;
          Parser.token.T_ACTION tAction2 = (Parser.token.T_ACTION) objTemp;
          return string.CompareOrdinal(tAction.item, tAction2.item);
        case 204:
          Parser.token.IdToken tId = (Parser.token.IdToken) thisToken;
          Parser.token.IdToken tId2 = (Parser.token.IdToken) objTemp;
          return string.CompareOrdinal(tId.item, tId2.item);
        // No label exists for tag 205 between 204 and 206. Tokens with that tag reach the default
        // arm and compare as 0 with each other, whatever their payload.
        case 206:
          Parser.token.T_DATETIME tDatetime = (Parser.token.T_DATETIME) thisToken;
          Parser.token.T_DATETIME tDatetime2 = (Parser.token.T_DATETIME) objTemp;
          return string.CompareOrdinal(tDatetime.item, tDatetime2.item);
        case 207:
          Parser.token.T_TIME tTime = (Parser.token.T_TIME) thisToken;
          Parser.token.T_TIME tTime2 = (Parser.token.T_TIME) objTemp;
          return string.CompareOrdinal(tTime.item, tTime2.item);
        case 208:
          Parser.token.T_DATE tDate = (Parser.token.T_DATE) thisToken;
          Parser.token.T_DATE tDate2 = (Parser.token.T_DATE) objTemp;
          return string.CompareOrdinal(tDate.item, tDate2.item);
        case 209:
          Parser.token.T_STRING tString = (Parser.token.T_STRING) thisToken;
          Parser.token.T_STRING tString2 = (Parser.token.T_STRING) objTemp;
          return string.CompareOrdinal(tString.item, tString2.item);
        case 210:
          Parser.token.T_BIGINT tBigint = (Parser.token.T_BIGINT) thisToken;
          Parser.token.T_BIGINT tBigint2 = (Parser.token.T_BIGINT) objTemp;
          return string.CompareOrdinal(tBigint.item, tBigint2.item);
        case 211:
          // Tag 211 is the only arm whose item is an int rather than a string. It is compared
          // numerically below instead of through CompareOrdinal.
          Parser.token.IntToken tInt = (Parser.token.IntToken) thisToken;
          Parser.token.IntToken tInt2 = (Parser.token.IntToken) objTemp;
          // Because these items are numbers, 10 against 9 is positive here, unlike the string
          // arms, where "10" sorts before "9".
          int num1 = tInt.item;
          int num2 = tInt2.item;
          // Each comparison yields 1 or 0, and their difference is exactly -1, 0 or 1. For 5 and 3
          // it is 1 - 0 = 1; for 3 and 5 it is 0 - 1 = -1; for 4 and 4 it is 0 - 0 = 0.
          // Subtracting the ints directly would overflow for int.MinValue against 1, wrapping to a
          // large positive number and flipping the sign.
          return ((num1 > num2 ? 1 : 0) - (num1 < num2 ? 1 : 0));
        case 212:
          // T_REAL's item is a string compared ordinally, so items order by their characters.
          // Items such as "2.5" and "10.0" give a positive result because '2' (50) is above '1'
          // (49), and "1.50" against "1.5" is positive only because it is longer.
          Parser.token.T_REAL tReal = (Parser.token.T_REAL) thisToken;
          Parser.token.T_REAL tReal2 = (Parser.token.T_REAL) objTemp;
          return string.CompareOrdinal(tReal.item, tReal2.item);
        // The default arm covers every tag without an arm, including all tags below 30 and tag
        // 205. Returning 0 makes such tokens compare as equal regardless of payload. A new
        // payload-carrying case added to the token type will also order as equal until it gets its
        // own arm here.
        default:
          return 0;
      }
    }
  }
}
