/*
 * Holds the colour and font weight used to render each kind of source token, as WPF brushes and
 * FontWeight values with fixed defaults. Each token kind is an internal field with a get-only
 * public property. Code outside this assembly can therefore only read a style, while code inside
 * it can replace single fields. One shared instance is reachable through DefaultInstance, and each
 * instance also owns its own header and type sub-styles. Nothing here renders text: callers look
 * up the brush and weight for a token kind and apply them to what they build.
 */
using System;
using Microsoft.FSharp.Core;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Controls;
using IxdaRio;
using IxdaRio.ViewModel;


namespace IxdaRio.ViewModel {
    /// <summary>
    /// Most token kinds have both a foreground and a font weight. The declaration-id, outline-link
    /// and usage-group declaration-id kinds have only a foreground, so code that styles them finds
    /// no weight property here and must choose one itself.
    /// </summary>
    [Serializable]
    public sealed class CodeStyle {
        /// <summary>
        /// Created by the static field initializer before the class is first used. The field is
        /// internal and not readonly, so code in the assembly can put another instance in its
        /// place, and every later read of DefaultInstance then returns the replacement.
        /// </summary>
        internal static CodeStyle defaultInstance = new CodeStyle();

        /// <summary>
        /// Reads the field on every call rather than caching it. A caller that stores the result
        /// keeps the old object if the field is later reassigned.
        /// </summary>
        public static CodeStyle DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Fallback styling, black at normal weight. The predefined WPF Brushes are frozen, so a
        /// kind gets a different colour by assigning a new brush to its field, not by changing the
        /// brush returned here.
        /// </summary>
        internal SolidColorBrush defaultForeground = Brushes.Black;
        public SolidColorBrush DefaultForeground {
            get { return defaultForeground; }
        }
        internal FontWeight defaultFontWeight = FontWeights.Normal;
        public FontWeight DefaultFontWeight {
            get { return defaultFontWeight; }
        }
        /// <summary>
        /// Comments are green at normal weight, the same as date-time literals further down. The
        /// two kinds look the same until one of the fields is changed.
        /// </summary>
        internal SolidColorBrush commentForeground = Brushes.Green;
        public SolidColorBrush CommentForeground {
            get { return commentForeground; }
        }
        internal FontWeight commentFontWeight = FontWeights.Normal;
        public FontWeight CommentFontWeight {
            get { return commentFontWeight; }
        }
        /// <summary>
        /// Declaration ids, outline links and usage-group declaration ids all use the blue that
        /// keywords use, but none has a weight field of its own.
        /// </summary>
        internal SolidColorBrush declarationIdForeground = Brushes.Blue;
        public SolidColorBrush DeclarationIdForeground {
            get { return declarationIdForeground; }
        }
        internal SolidColorBrush outlineLinkForeground = Brushes.Blue;
        public SolidColorBrush OutlineLinkForeground {
            get { return outlineLinkForeground; }
        }
        internal SolidColorBrush usageGroupDeclarationIdForeground = Brushes.Blue;
        public SolidColorBrush UsageGroupDeclarationIdForeground {
            get { return usageGroupDeclarationIdForeground; }
        }
        /// <summary>
        /// Properties and object references both use medium blue at normal weight, so they look the
        /// same by default.
        /// </summary>
        internal SolidColorBrush propertyForeground = Brushes.MediumBlue;
        public SolidColorBrush PropertyForeground {
            get { return propertyForeground; }
        }
        internal FontWeight propertyFontWeight = FontWeights.Normal;
        public FontWeight PropertyFontWeight {
            get { return propertyFontWeight; }
        }
        /// <summary>
        /// Keywords are blue and bold. Dot operators share the blue at normal weight, so only the
        /// weight tells the two apart.
        /// </summary>
        internal SolidColorBrush keywordForeground = Brushes.Blue;
        public SolidColorBrush KeywordForeground {
            get { return keywordForeground; }
        }
        internal FontWeight keywordFontWeight = FontWeights.Bold;
        public FontWeight KeywordFontWeight {
            get { return keywordFontWeight; }
        }
        /// <summary>
        /// The assignment operator is purple and bold, while the symbol operator shares purple at
        /// normal weight. Semicolons and update-record also use bold purple.
        /// </summary>
        internal SolidColorBrush assignOperatorForeground = Brushes.Purple;
        public SolidColorBrush AssignOperatorForeground {
            get { return assignOperatorForeground; }
        }
        internal FontWeight assignOperatorFontWeight = FontWeights.Bold;
        public FontWeight AssignOperatorFontWeight {
            get { return assignOperatorFontWeight; }
        }
        internal SolidColorBrush dotOperatorForeground = Brushes.Blue;
        public SolidColorBrush DotOperatorForeground {
            get { return dotOperatorForeground; }
        }
        internal FontWeight dotOperatorFontWeight = FontWeights.Normal;
        public FontWeight DotOperatorFontWeight {
            get { return dotOperatorFontWeight; }
        }
        internal SolidColorBrush symbolOperatorForeground = Brushes.Purple;
        public SolidColorBrush SymbolOperatorForeground {
            get { return symbolOperatorForeground; }
        }
        internal FontWeight symbolOperatorFontWeight = FontWeights.Normal;
        public FontWeight SymbolOperatorFontWeight {
            get { return symbolOperatorFontWeight; }
        }
        /// <summary>
        /// Text operators are bold blue, matching keywords and read-record exactly.
        /// </summary>
        internal SolidColorBrush textOperatorForeground = Brushes.Blue;
        public SolidColorBrush TextOperatorForeground {
            get { return textOperatorForeground; }
        }
        internal FontWeight textOperatorFontWeight = FontWeights.Bold;
        public FontWeight TextOperatorFontWeight {
            get { return textOperatorFontWeight; }
        }
        /// <summary>
        /// Brackets and discrete brackets share firebrick and differ only in weight, bold versus
        /// normal. Colons, commas and delete-record reuse the bold firebrick.
        /// </summary>
        internal SolidColorBrush bracketForeground = Brushes.Firebrick;
        public SolidColorBrush BracketForeground {
            get { return bracketForeground; }
        }
        internal FontWeight bracketFontWeight = FontWeights.Bold;
        public FontWeight BracketFontWeight {
            get { return bracketFontWeight; }
        }
        internal SolidColorBrush discreteBracketForeground = Brushes.Firebrick;
        public SolidColorBrush DiscreteBracketForeground {
            get { return discreteBracketForeground; }
        }
        internal FontWeight discreteBracketFontWeight = FontWeights.Normal;
        public FontWeight DiscreteBracketFontWeight {
            get { return discreteBracketFontWeight; }
        }
        internal SolidColorBrush semicolonForeground = Brushes.Purple;
        public SolidColorBrush SemicolonForeground {
            get { return semicolonForeground; }
        }
        internal FontWeight semicolonFontWeight = FontWeights.Bold;
        public FontWeight SemicolonFontWeight {
            get { return semicolonFontWeight; }
        }
        internal SolidColorBrush colonForeground = Brushes.Firebrick;
        public SolidColorBrush ColonForeground {
            get { return colonForeground; }
        }
        internal FontWeight colonFontWeight = FontWeights.Bold;
        public FontWeight ColonFontWeight {
            get { return colonFontWeight; }
        }
        internal SolidColorBrush commaForeground = Brushes.Firebrick;
        public SolidColorBrush CommaForeground {
            get { return commaForeground; }
        }
        internal FontWeight commaFontWeight = FontWeights.Bold;
        public FontWeight CommaFontWeight {
            get { return commaFontWeight; }
        }
        /// <summary>
        /// Each literal kind has its own colour: gray text, dark cyan numbers, green date-times,
        /// and dark magenta booleans. Of these, only booleans are bold.
        /// </summary>
        internal SolidColorBrush textLiteralForeground = Brushes.Gray;
        public SolidColorBrush TextLiteralForeground {
            get { return textLiteralForeground; }
        }
        internal FontWeight textLiteralFontWeight = FontWeights.Normal;
        public FontWeight TextLiteralFontWeight {
            get { return textLiteralFontWeight; }
        }
        internal SolidColorBrush numericLiteralForeground = Brushes.DarkCyan;
        public SolidColorBrush NumericLiteralForeground {
            get { return numericLiteralForeground; }
        }
        internal FontWeight numericLiteralFontWeight = FontWeights.Normal;
        public FontWeight NumericLiteralFontWeight {
            get { return numericLiteralFontWeight; }
        }
        internal SolidColorBrush dateTimeLiteralForeground = Brushes.Green;
        public SolidColorBrush DateTimeLiteralForeground {
            get { return dateTimeLiteralForeground; }
        }
        internal FontWeight dateTimeLiteralFontWeight = FontWeights.Normal;
        public FontWeight DateTimeLiteralFontWeight {
            get { return dateTimeLiteralFontWeight; }
        }
        internal SolidColorBrush booleanLiteralForeground = Brushes.DarkMagenta;
        public SolidColorBrush BooleanLiteralForeground {
            get { return booleanLiteralForeground; }
        }
        internal FontWeight booleanLiteralFontWeight = FontWeights.Bold;
        public FontWeight BooleanLiteralFontWeight {
            get { return booleanLiteralFontWeight; }
        }
        /// <summary>
        /// Identifiers, temporary records and numeric literals all render dark cyan at normal
        /// weight, so they can only be told apart by changing one of these fields.
        /// </summary>
        internal SolidColorBrush identifierForeground = Brushes.DarkCyan;
        public SolidColorBrush IdentifierForeground {
            get { return identifierForeground; }
        }
        internal FontWeight identifierFontWeight = FontWeights.Normal;
        public FontWeight IdentifierFontWeight {
            get { return identifierFontWeight; }
        }
        internal SolidColorBrush temporaryRecordForeground = Brushes.DarkCyan;
        public SolidColorBrush TemporaryRecordForeground {
            get { return temporaryRecordForeground; }
        }
        internal FontWeight temporaryRecordFontWeight = FontWeights.Normal;
        public FontWeight TemporaryRecordFontWeight {
            get { return temporaryRecordFontWeight; }
        }
        internal SolidColorBrush objectReferenceForeground = Brushes.MediumBlue;
        public SolidColorBrush ObjectReferenceForeground {
            get { return objectReferenceForeground; }
        }
        internal FontWeight objectReferenceFontWeight = FontWeights.Normal;
        public FontWeight ObjectReferenceFontWeight {
            get { return objectReferenceFontWeight; }
        }
        /// <summary>
        /// Transfer-fields and set-current-key share bold dark green.
        /// </summary>
        internal SolidColorBrush transferFieldsForeground = Brushes.DarkGreen;
        public SolidColorBrush TransferFieldsForeground {
            get { return transferFieldsForeground; }
        }
        internal FontWeight transferFieldsFontWeight = FontWeights.Bold;
        public FontWeight TransferFieldsFontWeight {
            get { return transferFieldsFontWeight; }
        }
        internal SolidColorBrush setCurrentKeyForeground = Brushes.DarkGreen;
        public SolidColorBrush SetCurrentKeyForeground {
            get { return setCurrentKeyForeground; }
        }
        internal FontWeight setCurrentKeyFontWeight = FontWeights.Bold;
        public FontWeight SetCurrentKeyFontWeight {
            get { return setCurrentKeyFontWeight; }
        }
        /// <summary>
        /// The namespace, member-method and static-method system-function kinds all share bold
        /// chocolate. The record system-function kind uses bold Peru instead.
        /// </summary>
        internal SolidColorBrush systemFunctionNamespaceForeground = Brushes.Chocolate;
        public SolidColorBrush SystemFunctionNamespaceForeground {
            get { return systemFunctionNamespaceForeground; }
        }
        internal FontWeight systemFunctionNamespaceFontWeight = FontWeights.Bold;
        public FontWeight SystemFunctionNamespaceFontWeight {
            get { return systemFunctionNamespaceFontWeight; }
        }
        internal SolidColorBrush systemFunctionMemberMethodForeground = Brushes.Chocolate;
        public SolidColorBrush SystemFunctionMemberMethodForeground {
            get { return systemFunctionMemberMethodForeground; }
        }
        internal FontWeight systemFunctionMemberMethodFontWeight = FontWeights.Bold;
        public FontWeight SystemFunctionMemberMethodFontWeight {
            get { return systemFunctionMemberMethodFontWeight; }
        }
        internal SolidColorBrush systemFunctionStaticMethodForeground = Brushes.Chocolate;
        public SolidColorBrush SystemFunctionStaticMethodForeground {
            get { return systemFunctionStaticMethodForeground; }
        }
        internal FontWeight systemFunctionStaticMethodFontWeight = FontWeights.Bold;
        public FontWeight SystemFunctionStaticMethodFontWeight {
            get { return systemFunctionStaticMethodFontWeight; }
        }
        internal SolidColorBrush recordSystemFunctionForeground = Brushes.Peru;
        public SolidColorBrush RecordSystemFunctionForeground {
            get { return recordSystemFunctionForeground; }
        }
        internal FontWeight recordSystemFunctionFontWeight = FontWeights.Bold;
        public FontWeight RecordSystemFunctionFontWeight {
            get { return recordSystemFunctionFontWeight; }
        }
        /// <summary>
        /// Each record-operation kind is bold, with its own colour: dark magenta for create, blue
        /// for read, purple for update, firebrick for delete, dark cyan for commit and deep pink
        /// for clear.
        /// </summary>
        internal SolidColorBrush createRecordForeground = Brushes.DarkMagenta;
        public SolidColorBrush CreateRecordForeground {
            get { return createRecordForeground; }
        }
        internal FontWeight createRecordFontWeight = FontWeights.Bold;
        public FontWeight CreateRecordFontWeight {
            get { return createRecordFontWeight; }
        }
        internal SolidColorBrush readRecordForeground = Brushes.Blue;
        public SolidColorBrush ReadRecordForeground {
            get { return readRecordForeground; }
        }
        internal FontWeight readRecordFontWeight = FontWeights.Bold;
        public FontWeight ReadRecordFontWeight {
            get { return readRecordFontWeight; }
        }
        internal SolidColorBrush updateRecordForeground = Brushes.Purple;
        public SolidColorBrush UpdateRecordForeground {
            get { return updateRecordForeground; }
        }
        internal FontWeight updateRecordFontWeight = FontWeights.Bold;
        public FontWeight UpdateRecordFontWeight {
            get { return updateRecordFontWeight; }
        }
        internal SolidColorBrush deleteRecordForeground = Brushes.Firebrick;
        public SolidColorBrush DeleteRecordForeground {
            get { return deleteRecordForeground; }
        }
        internal FontWeight deleteRecordFontWeight = FontWeights.Bold;
        public FontWeight DeleteRecordFontWeight {
            get { return deleteRecordFontWeight; }
        }
        internal SolidColorBrush commitForeground = Brushes.DarkCyan;
        public SolidColorBrush CommitForeground {
            get { return commitForeground; }
        }
        internal FontWeight commitFontWeight = FontWeights.Bold;
        public FontWeight CommitFontWeight {
            get { return commitFontWeight; }
        }
        internal SolidColorBrush clearRecordForeground = Brushes.DeepPink;
        public SolidColorBrush ClearRecordForeground {
            get { return clearRecordForeground; }
        }
        internal FontWeight clearRecordFontWeight = FontWeights.Bold;
        public FontWeight ClearRecordFontWeight {
            get { return clearRecordFontWeight; }
        }
        /// <summary>
        /// Each CodeStyle creates its own HeaderCodeStyle when it is constructed. Two instances
        /// never share one unless code in the assembly reassigns the field.
        /// </summary>
        internal HeaderCodeStyle headerStyles = new HeaderCodeStyle();
        public HeaderCodeStyle Headers {
            get {
                return headerStyles;
            }
        }
        /// <summary>
        /// Like the header styles, each instance gets a new TypeCodeStyle, and the property hands
        /// back that same object rather than a copy.
        /// </summary>
        internal TypeCodeStyle typeStyles = new TypeCodeStyle();
        public TypeCodeStyle Types {
            get {
                return typeStyles;
            }
        }
    }
}
