/*
 * Static helpers that the view models call, each taking the owning view model as its first
 * argument and reading that view model's context, code style or logger, so the helpers hold no
 * state of their own. The groups are: async error handlers that log and then finish quietly,
 * builders that render annotations as text blocks with navigable links, stylers for the hint runs
 * of change rules, styled inline pieces for type definitions, small string and tree utilities, and
 * clipboard commands for selected code lines. For an annotation, gws builds the event subscriber
 * form and calls gwq for each of its two links, or falls back to gwr for any other annotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Controls;
using Vallavan.Index;
using IxdaRio;
using IxdaRio.ViewModel;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Container
    {
        /// <summary>
        /// Serves as an exception handler inside an async workflow. It logs the failure with the
        /// object reference as a structured property and then returns the empty computation, so the
        /// workflow completes normally instead of rethrowing.
        /// </summary>
        internal static FSharpAsync<Unit> gwg(ObjectReferenceViewModel @this, Exception ex)
        {
            @this.logger.LogError(ex, "Error getting source code for {ObjectReference}.", @this.qualifiableObjectRef);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Dereferences with ReloadPolicy.Load and wraps source in Some, so the link this object
        /// was reached from goes along with the request.
        /// </summary>
        internal static void gwn(ObjectReferenceViewModel @this, Link source)
        {
            @this.Dereference(ReloadPolicy.Load, FSharpOption<Link>.Some(source));
        }

        /// <summary>
        /// Same pattern as gwg, used for failures when opening the source in a text editor: log the
        /// error, then complete with the empty computation.
        /// </summary>
        internal static FSharpAsync<Unit> gwj(ObjectReferenceViewModel @this, Exception ex)
        {
            @this.logger.LogError(ex, "Error opening source code for {ObjectReference} in text editor.", @this.qualifiableObjectRef);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        #region Annotation with reference argument rule
        /// <summary>
        /// Both branches return the Run that was passed in, so callers can add the result without
        /// checking. With None the run stays plain text. With Some, the run is passed to iaj along
        /// with the annotation's globalized link and the user's LeftClickToNavigate setting.
        /// </summary>
        internal static Run gwq(AnnotationViewModel @this, Run run, FSharpOption<DeclarationReference> declRefOpt)
        {
            // An F# option of None is null at runtime, so this null test is the Some check.
            if (declRefOpt != null)
            {
                var declRef = declRefOpt.Value;
                var annotationLink = @this.context.Globalize(Link.NewAnnotationLink(@this.annotation.Identifier));
                DeclarationReferenceExtensions.iaj(declRef, @this.context.fgd, run, FSharpOption<Link>.Some(annotationLink), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
            }

            return run;
        }

        /// <summary>
        /// Plain rendering, used for any annotation and as the fallback of gws. Example: name Foo
        /// with two arguments whose strings are A and B gives "Foo(A, B)". With no arguments only
        /// "Foo" is shown, without parentheses.
        /// </summary>
        internal static UIElement gwr(AnnotationViewModel @this, Unit unitVar0)
        {
            var name = @this.annotation.Identifier.Name;
            var arguments = Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(@this.annotation.Arguments);
            string text;
            if (arguments.Any())
            {
                var argumentTexts = arguments.Select((Vallavan.Syntax.Expression expression) => expression.EvaluatesToString());
                text = $"{name}({string.Join(", ", argumentTexts)})";
            }
            else
            {
                text = name;
            }

            return new TextBlock(new Run(text));
        }

        /// <summary>
        /// Renders an event subscriber annotation as Name (Object, Field, ...), making the object
        /// and field parts navigable when they resolve.
        /// </summary>
        internal static UIElement gws(AnnotationViewModel @this, Unit unitVar0)
        {
            var arguments = Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(@this.annotation.Arguments);
            var count = arguments.Count();
            var referenceOpt = Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetEventSubscriber(@this.annotation);
            // Both stay None unless resolution succeeds. The field is resolved only after the
            // object resolves to exactly one basis object, so a field link never appears without
            // an object link.
            FSharpOption<DeclarationReference> objectDeclRefOpt = null;
            FSharpOption<DeclarationReference> fieldDeclRefOpt = null;
            if (referenceOpt != null)
            {
                var reference = referenceOpt.Value;
                var objectRefOpt = IxdaRio.ViewModel.CodeViewModels.TryExactlyOneBasisObjectReference(@this.context.fgd.SymbolIndex, new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, reference.ObjectReference));
                if (objectRefOpt != null)
                {
                    objectDeclRefOpt = FSharpOption<DeclarationReference>.Some(DeclarationReference.NewObjectReference(objectRefOpt.Value));
                    var fieldDeclRef = @this.context.fgi.Resolve(reference.Identifier, @this.context.fgd.SymbolIndex);
                    // An unresolvable field leaves fieldDeclRefOpt as None, so the field name is
                    // still shown but without a link.
                    if (fieldDeclRef.IsResolvable)
                    {
                        fieldDeclRefOpt = FSharpOption<DeclarationReference>.Some(fieldDeclRef);
                    }
                }
            }

            // The text is built for every subscriber annotation, even when neither part resolved;
            // resolution only decides whether links are attached to the runs.
            if (referenceOpt != null)
            {
                var reference = referenceOpt.Value;
                var objectName = @this.context.fgd.SymbolIndex.FormatObjectReference(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, reference.ObjectReference), ObjectReferenceFormat.basis);
                var fieldName = reference.Identifier.Name;
                var textBlock = new TextBlock();
                textBlock.Inlines.Add(new Run(@this.annotation.Identifier.Name));
                textBlock.Inlines.Add(new Run(" ("));
                textBlock.Inlines.Add(gwq(@this, new Run(objectName), objectDeclRefOpt));
                textBlock.Inlines.Add(new Run(", "));
                textBlock.Inlines.Add(gwq(@this, new Run(fieldName), fieldDeclRefOpt));
                // Only arguments from the fourth on are appended after the object and field; the
                // first three never appear as argument text here. Example: five arguments give
                // "Name (Obj, Field, a4, a5)", while three or fewer add nothing.
                if (count > 3)
                {
                    textBlock.Inlines.Add(new Run(", "));
                    textBlock.Inlines.Add(new Run(string.Join(", ", arguments.Skip(3).Select((Vallavan.Syntax.Expression expression) => expression.EvaluatesToString()))));
                }

                textBlock.Inlines.Add(new Run(")"));
                return textBlock;
            }

            // Not a subscriber annotation, so the plain name(arguments) form is used. Null is how
            // the F# unit value is passed from C#.
            return gwr(@this, null);
        }
        #endregion

        #region Anchor hints of the add and move change rules
        /// <summary>
        /// Every hint styler in these regions applies the same foreground and font weight from the
        /// code style's header styles and differs only in its tooltip text. Changing the shared
        /// look therefore means changing each of them.
        /// </summary>
        internal static void gwu(AddControlChangeViewModel @this, Run r)
        {
            r.ToolTip = "Add controls to this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }

        internal static void gww(MoveControlChangeViewModel @this, Run r)
        {
            r.ToolTip = "Move the controls next to this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }

        internal static void gwy(AddActionChangeViewModel @this, Run r)
        {
            r.ToolTip = "Add actions to this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }

        internal static void gxa(MoveActionChangeViewModel @this, Run r)
        {
            r.ToolTip = "Move the actions next to this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }

        internal static void gxc(AddViewChangeViewModel @this, Run r)
        {
            r.ToolTip = "Add views next to this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }

        internal static void gxd(MoveViewChangeViewModel @this, Run r)
        {
            r.ToolTip = "Move the views next to this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }
        #endregion

        #region Modify control change rule
        internal static void gwv(ModifyControlChangeViewModel @this, Run r)
        {
            r.ToolTip = "Modify this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }
        #endregion

        #region Move controls change rule
        /// <summary>
        /// MoveControlChangeViewModel has two stylers: gww marks the anchor and this one marks the
        /// controls being moved. Actions (gxa, gxb) and views (gxd, gxe) are split the same way.
        /// </summary>
        internal static void gwx(MoveControlChangeViewModel @this, Run r)
        {
            r.ToolTip = "Controls to move.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }
        #endregion

        #region Modify action change rule
        internal static void gwz(ModifyActionChangeViewModel @this, Run r)
        {
            r.ToolTip = "Modify this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }
        #endregion

        #region Move actions change rule
        internal static void gxb(MoveActionChangeViewModel @this, Run r)
        {
            r.ToolTip = "Actions to move.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }
        #endregion

        #region Move views change rule
        internal static void gxe(MoveViewChangeViewModel @this, Run r)
        {
            r.ToolTip = "Views to move.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }
        #endregion

        #region Add column change rule
        internal static void gxf(AddColumnsReportChangeViewModel @this, Run r)
        {
            r.ToolTip = "Add columns to this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }
        #endregion

        #region Add data items change rule
        internal static void gxg(AddDataItemsReportChangeViewModel @this, Run r)
        {
            r.ToolTip = "Add data items to this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }
        #endregion

        #region Modify data set item change rule
        internal static void gxh(ModifyDataSetItemReportChangeViewModel @this, Run r)
        {
            r.ToolTip = "Modify this anchor.";
            r.Foreground = @this.context.fgo.CodeStyle.headerStyles.hintNameForeground;
            r.FontWeight = @this.context.fgo.CodeStyle.headerStyles.hintNameFontWeight;
        }
        #endregion

        /// <summary>
        /// The sender is ignored, and each call builds a new GoToTableFieldHandler that captures
        /// the table reference, the field identifier and the optional resolved field. The generic c
        /// lets any sender type be used.
        /// </summary>
        internal static FSharpFunc<RoutedEventArgs, Unit> gxi<c>(ProjectionContextViewModel context, FSharpOption<Vallavan.Syntax.ObjectReference> tableORefOpt, Vallavan.Syntax.Identifier fieldIdentifier, FSharpOption<FieldIndexNode<SymbolContext>> tableFieldOpt, c sender) => new GoToTableFieldHandler(context, tableORefOpt, fieldIdentifier, tableFieldOpt);

        /// <summary>
        /// Returns None when the view model has no outline node type; otherwise returns its pretty
        /// string with both formatting flags set to true.
        /// </summary>
        internal static FSharpOption<string> gxj(TopViewModel @this, Unit unitVar0)
        {
            var outlineNodeType = @this.outlineNodeType;
            return outlineNodeType == null ? null : FSharpOption<string>.Some(outlineNodeType.Value.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(true)));
        }

        /// <summary>
        /// Builds a new action object on every call, closed over this code block.
        /// </summary>
        internal static FSharpFunc<c,Unit> CreateCopyCodeBlockToNewWindowAction<c>(CodeBlockViewModel @this) => new CopyCodeBlockToNewWindowAction<c>(@this);

        /// <summary>
        /// Counts only ' ' characters at the start, so a tab ends the count. Example: "  x" gives
        /// 2, while "\tx" and an empty string both give 0.
        /// </summary>
        internal static int CountLeadingSpaces(string s) => s.TakeWhile(ch => ch == ' ').Count();

        /// <summary>
        /// When n reaches or passes the length, the string is returned whole rather than emptied.
        /// Example: ("abc", 1) gives "bc", but ("abc", 3) gives "abc". n must not be negative,
        /// because Substring throws ArgumentOutOfRangeException for a negative start.
        /// </summary>
        internal static string DropLeadingChars(string s, int n) => n < s.Length ? s.Substring(n) : s;

        /// <summary>
        /// Like the factory above, this builds a new action per call; the resulting
        /// CopyCodeBlockAction copies the block as plain text.
        /// </summary>
        internal static FSharpFunc<c,Unit> CreateCopyCodeBlockAction<c>(CodeBlockViewModel @this) => new global::IxdaRio.ViewModel.Internal.Container.CopyCodeBlockAction<c>(@this);

        /// <summary>
        /// gxp, gxq, gxr, gxs and gxt share one shape: put the text in a Run, apply a style key
        /// with the view model's code style through ife, then wrap the run as inline TextContent.
        /// Only the text and the key differ between them.
        /// </summary>
        internal static TextContent gxp(TypeDefinitionViewModel @this, string str)
        {
            var run = new Run(str);
            var styleKey = StyleKey.Type_LabelQuote;
            var codeStyle = @this.codeStyle;
            InlineCollectionExtensions.ife(run, styleKey, codeStyle);
            return TextContent.NewInline(run);
        }

        /// <summary>
        /// A fixed separator with one space on each side.
        /// </summary>
        internal static TextContent gxq(TypeDefinitionViewModel @this, Unit unitVar0)
        {
            var run = new Run(" | ");
            var styleKey = StyleKey.Header_Separator;
            var codeStyle = @this.codeStyle;
            InlineCollectionExtensions.ife(run, styleKey, codeStyle);
            return TextContent.NewInline(run);
        }

        /// <summary>
        /// A bare comma with no space after it.
        /// </summary>
        internal static TextContent gxr(TypeDefinitionViewModel @this, Unit unitVar0)
        {
            var run = new Run(",");
            var styleKey = StyleKey.Type_Comma;
            var codeStyle = @this.codeStyle;
            InlineCollectionExtensions.ife(run, styleKey, codeStyle);
            return TextContent.NewInline(run);
        }

        internal static TextContent gxs(TypeDefinitionViewModel @this, string text)
        {
            var run = new Run(text);
            var styleKey = StyleKey.Bracket;
            var codeStyle = @this.codeStyle;
            InlineCollectionExtensions.ife(run, styleKey, codeStyle);
            return TextContent.NewInline(run);
        }

        /// <summary>The dimension count between the brackets of an array type.</summary>
        internal static TextContent gxu(TypeDefinitionViewModel @this, int dim)
        {
            // Invariant culture keeps the text independent of the current culture. Unlike its
            // siblings, this run gets no style key.
            return TextContent.NewInline(new Run(dim.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }

        internal static TextContent gxt(TypeDefinitionViewModel @this, string text)
        {
            var run = new Run(text);
            var styleKey = StyleKey.Keyword;
            var codeStyle = @this.codeStyle;
            InlineCollectionExtensions.ife(run, styleKey, codeStyle);
            return TextContent.NewInline(run);
        }

        internal static IEnumerable<TextContent> gxv(TypeDefinitionViewModel @this, string typeName, bool indent) => new TypeNameContents(typeName, indent, @this, 0, null);

        /// <summary>
        /// The identifier is optional. Without it only the string is returned; with it the result
        /// is "Name = String", so identifier Key and string Value give "Key = Value".
        /// </summary>
        internal static string gya(Vallavan.Syntax.IdentifierEqualsString ies)
        {
            var identifierOpt = ies.Identifier;
            return identifierOpt == null ? ies.String : $"{identifierOpt.Value.Name} = {ies.String}";
        }

        /// <summary>
        /// Tests the node itself first, then walks up the Parent chain and returns the nearest
        /// DeclarationLinkableViewModel. Reaching a null parent yields None. The recursion depth
        /// equals the distance to that ancestor, or to the root when none is found.
        /// </summary>
        internal static FSharpOption<DeclarationLinkableViewModel> gyb(ITreeNode node) => node is null ? null : node is DeclarationLinkableViewModel linkable ? FSharpOption<DeclarationLinkableViewModel>.Some(linkable) : gyb(node.Parent);

        /// <summary>
        /// Deferred projection: the line numbers are read when the result is enumerated, not when
        /// gyc is called.
        /// </summary>
        internal static IEnumerable<int> gyc(IEnumerable<CodeLineViewModel> codelines) => codelines.Select((CodeLineViewModel codeLine) => codeLine.lineNumber);

        /// <summary>
        /// Clipboard.SetText can throw, for example when another process holds the clipboard open.
        /// Every exception is therefore caught and reported both as an error toast and in the log,
        /// instead of reaching the command's caller.
        /// </summary>
        internal static void CopySelectedCodeLinesToClipboard(CodeLineViewModel @this, Unit unitVar0)
        {
            try
            {
                Clipboard.SetText(@this.PrettySelectedCodeLinesText(false, false));
            }
            catch (Exception ex)
            {
                @this.context.fgd.DialogService.Toast("Error", "Error trying to copy source code lines to clipboard.", MessageBoxImage.Hand);
                @this.Logger.LogError(ex, "Error trying to copy source code lines to clipboard: {Error}");
            }
        }

        /// <summary>
        /// Identical to CopySelectedCodeLinesToClipboard except that the second argument to PrettySelectedCodeLinesText is true.
        /// </summary>
        internal static void CopySelectedCodeLinesToClipboardAsMarkdown(CodeLineViewModel @this, Unit unitVar0)
        {
            try
            {
                Clipboard.SetText(@this.PrettySelectedCodeLinesText(false, true));
            }
            catch (Exception ex)
            {
                @this.context.fgd.DialogService.Toast("Error", "Error trying to copy source code lines to clipboard.", MessageBoxImage.Hand);
                @this.Logger.LogError(ex, "Error trying to copy source code lines to clipboard: {Error}");
            }
        }
    }
}
