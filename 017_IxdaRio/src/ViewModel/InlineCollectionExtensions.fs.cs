/*
 * Maps a StyleKey to syntax-highlighting properties on WPF text, taking brushes, font weights,
 * font styles and font families from a CodeStyle. The extension method ife styles a Run, which is
 * an inline inside a TextBlock or other flow content. ifg applies the same mapping to a whole
 * TextBlock, and the two switches hold the same cases with the same assignments. Both choose a
 * case only from the integer Tag of the key, read the values from the top level of the CodeStyle
 * or from its typeStyles or headerStyles groups, and return right after assigning. Nothing is kept
 * between calls, so the only state that changes is the element passed in.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;


namespace IxdaRio.ViewModel
{
  /// <summary>Extension methods for <see cref="T:System.Windows.Documents.InlineCollection" /> and related types.</summary>
  [AutoOpen]
  public static partial class InlineCollectionExtensions
  {
    /// <summary>Update <paramref name="this" /> to match <paramref name="key" />.</summary>
    public static void ife(this Run @this, StyleKey key, CodeStyle style) {
      // The Tag picks exactly one case. Each case writes only the properties it names and leaves
      // every other property of the Run as it was, so a restyled Run keeps whatever an earlier
      // call set for the properties the new case omits. The case labels are not in numeric order,
      // which has no effect on which branch a constant switch runs.
      switch (key.Tag)
      {
        // Tag 0 and the default branch make the same two assignments. A Tag with no case of its
        // own, such as 49 or a negative number, is therefore drawn exactly like tag 0.
        case 0:
          @this.Foreground = style.commentForeground;
          @this.FontWeight = style.commentFontWeight;
          return;
        // Tags 1, 2 and 3 set only the foreground and never touch FontWeight. For example, a Run
        // first styled with tag 5 keeps keywordFontWeight after a later call with tag 1, and only
        // its colour changes to declarationIdForeground.
        case 1:
          @this.Foreground = style.declarationIdForeground;
          return;
        case 2:
          @this.Foreground = style.outlineLinkForeground;
          return;
        case 3:
          @this.Foreground = style.usageGroupDeclarationIdForeground;
          return;
        case 4:
          @this.Foreground = style.propertyForeground;
          @this.FontWeight = style.propertyFontWeight;
          return;
        case 5:
          @this.Foreground = style.keywordForeground;
          @this.FontWeight = style.keywordFontWeight;
          return;
        case 6:
          @this.Foreground = style.assignOperatorForeground;
          @this.FontWeight = style.assignOperatorFontWeight;
          return;
        case 7:
          @this.Foreground = style.dotOperatorForeground;
          @this.FontWeight = style.dotOperatorFontWeight;
          return;
        case 8:
          @this.Foreground = style.symbolOperatorForeground;
          @this.FontWeight = style.symbolOperatorFontWeight;
          return;
        case 9:
          @this.Foreground = style.textOperatorForeground;
          @this.FontWeight = style.textOperatorFontWeight;
          return;
        case 10:
          @this.Foreground = style.bracketForeground;
          @this.FontWeight = style.bracketFontWeight;
          return;
        case 11:
          @this.Foreground = style.discreteBracketForeground;
          @this.FontWeight = style.discreteBracketFontWeight;
          return;
        case 12:
          @this.Foreground = style.semicolonForeground;
          @this.FontWeight = style.semicolonFontWeight;
          return;
        case 13:
          @this.Foreground = style.colonForeground;
          @this.FontWeight = style.colonFontWeight;
          return;
        case 14:
          @this.Foreground = style.commaForeground;
          @this.FontWeight = style.commaFontWeight;
          return;
        case 15:
          @this.Foreground = style.textLiteralForeground;
          @this.FontWeight = style.textLiteralFontWeight;
          return;
        // Tags 42 and 43 are the only cases that also write FontStyle, and they read all three
        // values from typeStyles. After one of them, a later call with any other tag leaves that
        // FontStyle on the Run, because no other case resets it.
        case 42:
          @this.Foreground = style.typeStyles.untranslatedTextLiteralForeground;
          @this.FontWeight = style.typeStyles.untranslatedTextLiteralFontWeight;
          @this.FontStyle = style.typeStyles.untranslatedTextLiteralFontStyle;
          return;
        case 43:
          @this.Foreground = style.typeStyles.translatedTextLiteralForeground;
          @this.FontWeight = style.typeStyles.translatedTextLiteralFontWeight;
          @this.FontStyle = style.typeStyles.translatedTextLiteralFontStyle;
          return;
        // Tags 16 to 19 go back to the top-level CodeStyle fields after the two typeStyles cases
        // just before them. Where a case sits in the switch has no bearing on which Tag reaches
        // it.
        case 16:
          @this.Foreground = style.numericLiteralForeground;
          @this.FontWeight = style.numericLiteralFontWeight;
          return;
        case 17:
          @this.Foreground = style.dateTimeLiteralForeground;
          @this.FontWeight = style.dateTimeLiteralFontWeight;
          return;
        case 18:
          @this.Foreground = style.booleanLiteralForeground;
          @this.FontWeight = style.booleanLiteralFontWeight;
          return;
        case 19:
          @this.Foreground = style.identifierForeground;
          @this.FontWeight = style.identifierFontWeight;
          return;
        // Tag 41 is the one typeStyles case placed among the top-level cases. It sets only the
        // attribute foreground and weight.
        case 41:
          @this.Foreground = style.typeStyles.attributeForeground;
          @this.FontWeight = style.typeStyles.attributeFontWeight;
          return;
        // Tags 20 to 33 each pair a top-level foreground with its matching weight. For example,
        // tag 28 reads createRecordForeground and createRecordFontWeight and nothing else.
        case 20:
          @this.Foreground = style.temporaryRecordForeground;
          @this.FontWeight = style.temporaryRecordFontWeight;
          return;
        case 21:
          @this.Foreground = style.objectReferenceForeground;
          @this.FontWeight = style.objectReferenceFontWeight;
          return;
        case 22:
          @this.Foreground = style.transferFieldsForeground;
          @this.FontWeight = style.transferFieldsFontWeight;
          return;
        case 23:
          @this.Foreground = style.setCurrentKeyForeground;
          @this.FontWeight = style.setCurrentKeyFontWeight;
          return;
        case 24:
          @this.Foreground = style.systemFunctionNamespaceForeground;
          @this.FontWeight = style.systemFunctionNamespaceFontWeight;
          return;
        case 25:
          @this.Foreground = style.systemFunctionMemberMethodForeground;
          @this.FontWeight = style.systemFunctionMemberMethodFontWeight;
          return;
        case 26:
          @this.Foreground = style.systemFunctionStaticMethodForeground;
          @this.FontWeight = style.systemFunctionStaticMethodFontWeight;
          return;
        case 27:
          @this.Foreground = style.recordSystemFunctionForeground;
          @this.FontWeight = style.recordSystemFunctionFontWeight;
          return;
        case 28:
          @this.Foreground = style.createRecordForeground;
          @this.FontWeight = style.createRecordFontWeight;
          return;
        case 29:
          @this.Foreground = style.readRecordForeground;
          @this.FontWeight = style.readRecordFontWeight;
          return;
        case 30:
          @this.Foreground = style.updateRecordForeground;
          @this.FontWeight = style.updateRecordFontWeight;
          return;
        case 31:
          @this.Foreground = style.deleteRecordForeground;
          @this.FontWeight = style.deleteRecordFontWeight;
          return;
        case 32:
          @this.Foreground = style.commitForeground;
          @this.FontWeight = style.commitFontWeight;
          return;
        case 33:
          @this.Foreground = style.clearRecordForeground;
          @this.FontWeight = style.clearRecordFontWeight;
          return;
        // Tags 34 to 40 read from style.typeStyles rather than the top level. So tag 34 and tag 10
        // can give brackets different colours and weights, even though both set a bracket
        // foreground and weight.
        case 34:
          @this.Foreground = style.typeStyles.bracketForeground;
          @this.FontWeight = style.typeStyles.bracketFontWeight;
          return;
        case 35:
          @this.Foreground = style.typeStyles.commaForeground;
          @this.FontWeight = style.typeStyles.commaFontWeight;
          return;
        case 36:
          @this.Foreground = style.typeStyles.typeNameForeground;
          @this.FontWeight = style.typeStyles.typeNameFontWeight;
          return;
        case 37:
          @this.Foreground = style.typeStyles.objectNameQuoteForeground;
          @this.FontWeight = style.typeStyles.objectNameQuoteFontWeight;
          return;
        case 38:
          @this.Foreground = style.typeStyles.labelQuoteForeground;
          @this.FontWeight = style.typeStyles.labelQuoteFontWeight;
          return;
        // Tag 39 is the only case that writes FontFamily. Like FontStyle, no later call with
        // another tag clears it, so the family stays on a Run that is reused.
        case 39:
          @this.Foreground = style.typeStyles.modulePropertyForeground;
          @this.FontWeight = style.typeStyles.modulePropertyFontWeight;
          @this.FontFamily = style.typeStyles.modulePropertyFontFamily;
          return;
        case 40:
          @this.Foreground = style.typeStyles.objectIdForeground;
          @this.FontWeight = style.typeStyles.objectIdFontWeight;
          return;
        // Tags 44 to 48 read from style.headerStyles, a third group apart from the top level and
        // typeStyles. Semicolon, colon and comma each have a top-level and a header version, and
        // comma also has a typeStyles version. Tags 12 and 45 pick between the semicolons, 13 and
        // 46 between the colons, and 14, 35 and 47 among the commas.
        case 44:
          @this.Foreground = style.headerStyles.separatorForeground;
          @this.FontWeight = style.headerStyles.separatorFontWeight;
          return;
        case 45:
          @this.Foreground = style.headerStyles.semicolonForeground;
          @this.FontWeight = style.headerStyles.semicolonFontWeight;
          return;
        case 46:
          @this.Foreground = style.headerStyles.colonForeground;
          @this.FontWeight = style.headerStyles.colonFontWeight;
          return;
        case 47:
          @this.Foreground = style.headerStyles.commaForeground;
          @this.FontWeight = style.headerStyles.commaFontWeight;
          return;
        case 48:
          @this.Foreground = style.headerStyles.hintNameForeground;
          @this.FontWeight = style.headerStyles.hintNameFontWeight;
          return;
        // This is the fallback for any Tag without its own case. It does not touch FontStyle or
        // FontFamily, so a reused Run that gets an unknown tag keeps those values from earlier
        // calls.
        default:
          @this.Foreground = style.commentForeground;
          @this.FontWeight = style.commentFontWeight;
          return;
      }
    }

    /// <summary>Update <paramref name="this" /> to match <paramref name="key" />.</summary>
    public static void ifg(this TextBlock @this, StyleKey key, CodeStyle style) {
      // This is the same choice as for a Run, applied to a TextBlock. A Run gets Foreground,
      // FontWeight, FontStyle and FontFamily through TextElement, while TextBlock declares its
      // own, so no single parameter type covers both. Any new or changed case has to be made in
      // both switches if a Run and a TextBlock with the same key are to look alike.
      switch (key.Tag)
      {
        // As with a Run, tag 0 and the default agree, so an unknown tag gives the TextBlock the
        // comment foreground and weight.
        case 0:
          @this.Foreground = style.commentForeground;
          @this.FontWeight = style.commentFontWeight;
          return;
        // Tags 1 to 3 change only the foreground. The TextBlock keeps its current FontWeight,
        // whether that is its default or one an earlier call applied.
        case 1:
          @this.Foreground = style.declarationIdForeground;
          return;
        case 2:
          @this.Foreground = style.outlineLinkForeground;
          return;
        case 3:
          @this.Foreground = style.usageGroupDeclarationIdForeground;
          return;
        case 4:
          @this.Foreground = style.propertyForeground;
          @this.FontWeight = style.propertyFontWeight;
          return;
        // As an example, a key whose Tag is 5 sets keywordForeground and keywordFontWeight and
        // returns, leaving FontStyle and FontFamily as they were.
        case 5:
          @this.Foreground = style.keywordForeground;
          @this.FontWeight = style.keywordFontWeight;
          return;
        case 6:
          @this.Foreground = style.assignOperatorForeground;
          @this.FontWeight = style.assignOperatorFontWeight;
          return;
        case 7:
          @this.Foreground = style.dotOperatorForeground;
          @this.FontWeight = style.dotOperatorFontWeight;
          return;
        case 8:
          @this.Foreground = style.symbolOperatorForeground;
          @this.FontWeight = style.symbolOperatorFontWeight;
          return;
        case 9:
          @this.Foreground = style.textOperatorForeground;
          @this.FontWeight = style.textOperatorFontWeight;
          return;
        case 10:
          @this.Foreground = style.bracketForeground;
          @this.FontWeight = style.bracketFontWeight;
          return;
        case 11:
          @this.Foreground = style.discreteBracketForeground;
          @this.FontWeight = style.discreteBracketFontWeight;
          return;
        case 12:
          @this.Foreground = style.semicolonForeground;
          @this.FontWeight = style.semicolonFontWeight;
          return;
        case 13:
          @this.Foreground = style.colonForeground;
          @this.FontWeight = style.colonFontWeight;
          return;
        case 14:
          @this.Foreground = style.commaForeground;
          @this.FontWeight = style.commaFontWeight;
          return;
        case 15:
          @this.Foreground = style.textLiteralForeground;
          @this.FontWeight = style.textLiteralFontWeight;
          return;
        // FontStyle is written here and for tag 43 only. Because these text properties inherit
        // down the content tree, inlines inside the TextBlock that have no FontStyle of their own
        // take this one as well.
        case 42:
          @this.Foreground = style.typeStyles.untranslatedTextLiteralForeground;
          @this.FontWeight = style.typeStyles.untranslatedTextLiteralFontWeight;
          @this.FontStyle = style.typeStyles.untranslatedTextLiteralFontStyle;
          return;
        case 43:
          @this.Foreground = style.typeStyles.translatedTextLiteralForeground;
          @this.FontWeight = style.typeStyles.translatedTextLiteralFontWeight;
          @this.FontStyle = style.typeStyles.translatedTextLiteralFontStyle;
          return;
        case 16:
          @this.Foreground = style.numericLiteralForeground;
          @this.FontWeight = style.numericLiteralFontWeight;
          return;
        case 17:
          @this.Foreground = style.dateTimeLiteralForeground;
          @this.FontWeight = style.dateTimeLiteralFontWeight;
          return;
        case 18:
          @this.Foreground = style.booleanLiteralForeground;
          @this.FontWeight = style.booleanLiteralFontWeight;
          return;
        case 19:
          @this.Foreground = style.identifierForeground;
          @this.FontWeight = style.identifierFontWeight;
          return;
        // Tag 41 reads the attribute foreground and weight from typeStyles, although it sits among
        // the top-level cases.
        case 41:
          @this.Foreground = style.typeStyles.attributeForeground;
          @this.FontWeight = style.typeStyles.attributeFontWeight;
          return;
        case 20:
          @this.Foreground = style.temporaryRecordForeground;
          @this.FontWeight = style.temporaryRecordFontWeight;
          return;
        case 21:
          @this.Foreground = style.objectReferenceForeground;
          @this.FontWeight = style.objectReferenceFontWeight;
          return;
        case 22:
          @this.Foreground = style.transferFieldsForeground;
          @this.FontWeight = style.transferFieldsFontWeight;
          return;
        case 23:
          @this.Foreground = style.setCurrentKeyForeground;
          @this.FontWeight = style.setCurrentKeyFontWeight;
          return;
        // Tags 24 to 27 are four separate function styles, each a foreground and weight pair read
        // from the top level of the CodeStyle.
        case 24:
          @this.Foreground = style.systemFunctionNamespaceForeground;
          @this.FontWeight = style.systemFunctionNamespaceFontWeight;
          return;
        case 25:
          @this.Foreground = style.systemFunctionMemberMethodForeground;
          @this.FontWeight = style.systemFunctionMemberMethodFontWeight;
          return;
        case 26:
          @this.Foreground = style.systemFunctionStaticMethodForeground;
          @this.FontWeight = style.systemFunctionStaticMethodFontWeight;
          return;
        case 27:
          @this.Foreground = style.recordSystemFunctionForeground;
          @this.FontWeight = style.recordSystemFunctionFontWeight;
          return;
        case 28:
          @this.Foreground = style.createRecordForeground;
          @this.FontWeight = style.createRecordFontWeight;
          return;
        case 29:
          @this.Foreground = style.readRecordForeground;
          @this.FontWeight = style.readRecordFontWeight;
          return;
        case 30:
          @this.Foreground = style.updateRecordForeground;
          @this.FontWeight = style.updateRecordFontWeight;
          return;
        case 31:
          @this.Foreground = style.deleteRecordForeground;
          @this.FontWeight = style.deleteRecordFontWeight;
          return;
        case 32:
          @this.Foreground = style.commitForeground;
          @this.FontWeight = style.commitFontWeight;
          return;
        case 33:
          @this.Foreground = style.clearRecordForeground;
          @this.FontWeight = style.clearRecordFontWeight;
          return;
        // From tag 34 through tag 43 the values come from style.typeStyles. Tag 34 and tag 10 both
        // style brackets, but from different groups.
        case 34:
          @this.Foreground = style.typeStyles.bracketForeground;
          @this.FontWeight = style.typeStyles.bracketFontWeight;
          return;
        case 35:
          @this.Foreground = style.typeStyles.commaForeground;
          @this.FontWeight = style.typeStyles.commaFontWeight;
          return;
        case 36:
          @this.Foreground = style.typeStyles.typeNameForeground;
          @this.FontWeight = style.typeStyles.typeNameFontWeight;
          return;
        case 37:
          @this.Foreground = style.typeStyles.objectNameQuoteForeground;
          @this.FontWeight = style.typeStyles.objectNameQuoteFontWeight;
          return;
        case 38:
          @this.Foreground = style.typeStyles.labelQuoteForeground;
          @this.FontWeight = style.typeStyles.labelQuoteFontWeight;
          return;
        // Tag 39 sets FontFamily on the TextBlock, and no other tag changes the family, so it
        // lasts through later calls with other tags. Child inlines that do not set their own
        // family inherit it.
        case 39:
          @this.Foreground = style.typeStyles.modulePropertyForeground;
          @this.FontWeight = style.typeStyles.modulePropertyFontWeight;
          @this.FontFamily = style.typeStyles.modulePropertyFontFamily;
          return;
        case 40:
          @this.Foreground = style.typeStyles.objectIdForeground;
          @this.FontWeight = style.typeStyles.objectIdFontWeight;
          return;
        // Tags 44 to 48 use style.headerStyles, including separator and hint-name values that no
        // other case here reads.
        case 44:
          @this.Foreground = style.headerStyles.separatorForeground;
          @this.FontWeight = style.headerStyles.separatorFontWeight;
          return;
        case 45:
          @this.Foreground = style.headerStyles.semicolonForeground;
          @this.FontWeight = style.headerStyles.semicolonFontWeight;
          return;
        case 46:
          @this.Foreground = style.headerStyles.colonForeground;
          @this.FontWeight = style.headerStyles.colonFontWeight;
          return;
        case 47:
          @this.Foreground = style.headerStyles.commaForeground;
          @this.FontWeight = style.headerStyles.commaFontWeight;
          return;
        case 48:
          @this.Foreground = style.headerStyles.hintNameForeground;
          @this.FontWeight = style.headerStyles.hintNameFontWeight;
          return;
        // This fallback matches tag 0. Like every case, it returns without touching any property
        // it does not name.
        default:
          @this.Foreground = style.commentForeground;
          @this.FontWeight = style.commentFontWeight;
          return;
      }
    }
  }
}
