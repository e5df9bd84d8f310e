/*
 * Builds styled WPF Run elements for punctuation in header text, each holding the character
 * followed by a space. The colon, semicolon and comma helpers call Separator first, then replace
 * its generic separator foreground and weight with their own values from codeStyle.headerStyles.
 */
using System.Windows.Documents;
namespace IxdaRio.ViewModel;

public static class UIHelper
{
    public static Run Separator(CodeStyle codeStyle, char ch)
    {
        var run = new Run($"{ch} ");
        run.Foreground = codeStyle.headerStyles.separatorForeground;
        run.FontWeight = codeStyle.headerStyles.separatorFontWeight;
        return run;
    }

    public static Run ColonSeparator(CodeStyle codeStyle)
    {
        // The result has the text ": ", and the colon brush and weight override the ones Separator
        // set.
        var run = Separator(codeStyle, ':');
        run.Foreground = codeStyle.headerStyles.colonForeground;
        run.FontWeight = codeStyle.headerStyles.colonFontWeight;
        return run;
    }

    public static Run SemiColonSeparator(CodeStyle codeStyle)
    {
        var run = Separator(codeStyle, ';');
        run.Foreground = codeStyle.headerStyles.semicolonForeground;
        run.FontWeight = codeStyle.headerStyles.semicolonFontWeight;
        return run;
    }

    public static Run CommaSeparator(CodeStyle codeStyle)
    {
        var run = Separator(codeStyle, ',');
        run.Foreground = codeStyle.headerStyles.commaForeground;
        run.FontWeight = codeStyle.headerStyles.commaFontWeight;
        return run;
    }
}
