/*
 * Builds the WPF header rows for a page view and for page changes (add, modify and move of
 * controls, actions and views), plus search predicates over their names. Most header functions
 * make a TextBlock of Run inlines: a label such as "anchor", a colon separator and an identifier's
 * text. When the identifier resolves through the view model's context, its Run is passed to
 * DeclarationReferenceExtensions.iaj with the link from this0's contents and the
 * LeftClickToNavigate setting. The move headers add a comma-separated list of identifiers, each
 * resolved on its own. Each predicate holds an OutlineSearchExpressionEvaluator and tests one
 * name.
 */
using System;

namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Container
    {
        /// <summary>
        /// Header for an add-control change, laid out as "anchor: &lt;id&gt;". The anchor Run is
        /// created and wired first; the label is passed to Container.gwu and then added before the
        /// colon and the anchor.
        /// </summary>
        [System.Serializable]
        internal sealed class AddControlChangeHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.AddControlChangeViewModel @this;

            public Microsoft.FSharp.Core.FSharpRef<global::IxdaRio.ViewModel.AddControlChangeViewModel> this0;

            public override global::System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                global::System.Windows.Controls.TextBlock row = new global::System.Windows.Controls.TextBlock();
                // The Run's text is the string that SyntaxExtensions.__n0c7bdf5df355abbfa6547603
                // gives for anchorId; it is shown whether or not the id resolves.
                global::System.Windows.Documents.Run anchor = new global::System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.anchorId));

                global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference anchorRef =
                    @this.context.fgi.Resolve(@this.anchorId, @this.context.fgd.SymbolIndex);
                // Only a resolvable reference is wired by iaj; an unresolved anchor still appears,
                // as plain text.
                if (anchorRef.IsResolvable)
                {
                    global::IxdaRio.DeclarationReferenceExtensions.iaj(
                        anchorRef,
                        @this.context.fgd,
                        anchor,
                        this0.contents.GetLink(),
                        null,
                        Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                }

                // anchorName is the same Run object, possibly wired by now, and it goes last in
                // the row after the label and the colon.
                global::System.Windows.Documents.Run anchorName = anchor;
                global::System.Windows.Documents.Run anchorLabel = new global::System.Windows.Documents.Run("anchor");
                global::IxdaRio.ViewModel.Internal.Container.gwu(@this, anchorLabel);
                row.Inlines.Add(anchorLabel);
                // The colon takes its style from the context's fgo.CodeStyle.
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.ColonSeparator(@this.context.fgo.CodeStyle));
                row.Inlines.Add(anchorName);
                return row;
            }
        }

        /// <summary>
        /// Search predicate that tests only the name of a control's ControlId.
        /// </summary>
        [System.Serializable]
        internal sealed class ControlMatchesSearch : Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.PageControlViewModel, bool>
        {
            public global::IxdaRio.OutlineSearchExpressionEvaluator searchExpression;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ControlMatchesSearch(global::IxdaRio.OutlineSearchExpressionEvaluator searchExpression)
            {
                this.searchExpression = searchExpression;
            }

            public override bool Invoke(global::IxdaRio.ViewModel.PageControlViewModel c)
            {
                return searchExpression.Matches(c.ControlId.Name);
            }
        }

        /// <summary>
        /// Same row shape and resolve step as the add-control header; only the styling call on the
        /// label differs, with Container.gwv used instead of gwu.
        /// </summary>
        [System.Serializable]
        internal sealed class ModifyControlChangeHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.ModifyControlChangeViewModel @this;

            public Microsoft.FSharp.Core.FSharpRef<global::IxdaRio.ViewModel.ModifyControlChangeViewModel> this0;

            public override global::System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                global::System.Windows.Controls.TextBlock row = new global::System.Windows.Controls.TextBlock();
                global::System.Windows.Documents.Run anchor = new global::System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.anchorId));

                global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference anchorRef =
                    @this.context.fgi.Resolve(@this.anchorId, @this.context.fgd.SymbolIndex);
                if (anchorRef.IsResolvable)
                {
                    global::IxdaRio.DeclarationReferenceExtensions.iaj(
                        anchorRef,
                        @this.context.fgd,
                        anchor,
                        this0.contents.GetLink(),
                        null,
                        Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                }

                global::System.Windows.Documents.Run anchorName = anchor;
                global::System.Windows.Documents.Run anchorLabel = new global::System.Windows.Documents.Run("anchor");
                global::IxdaRio.ViewModel.Internal.Container.gwv(@this, anchorLabel);
                row.Inlines.Add(anchorLabel);
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.ColonSeparator(@this.context.fgo.CodeStyle));
                row.Inlines.Add(anchorName);
                return row;
            }
        }

        /// <summary>
        /// Header for moving controls, laid out as "anchor: &lt;anchor control&gt;; controls: a, b,
        /// c". The anchor control is resolved and wired as in the other headers, and then each id
        /// in controlsToMoveIds is handled the same way. For example, with ids [x; y], the inlines
        /// after "controls:" are x, a comma, y.
        /// </summary>
        [System.Serializable]
        internal sealed class MoveControlChangeHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.MoveControlChangeViewModel @this;

            public Microsoft.FSharp.Core.FSharpRef<global::IxdaRio.ViewModel.MoveControlChangeViewModel> this0;

            public override global::System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // The code style is read once and reused for the colon and semicolon separators.
                var codeStyle = @this.context.fgo.CodeStyle;
                global::System.Windows.Controls.TextBlock row = new global::System.Windows.Controls.TextBlock();
                global::System.Windows.Documents.Run anchorLabel = new global::System.Windows.Documents.Run("anchor");
                global::IxdaRio.ViewModel.Internal.Container.gww(@this, anchorLabel);
                row.Inlines.Add(anchorLabel);
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.ColonSeparator(codeStyle));
                global::System.Windows.Documents.Run anchorControl = new global::System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.anchorControlId));

                global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference anchorRef =
                    @this.context.fgi.Resolve(@this.anchorControlId, @this.context.fgd.SymbolIndex);
                if (anchorRef.IsResolvable)
                {
                    global::IxdaRio.DeclarationReferenceExtensions.iaj(
                        anchorRef,
                        @this.context.fgd,
                        anchorControl,
                        this0.contents.GetLink(),
                        null,
                        Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                }

                global::System.Windows.Documents.Run _controlName = anchorControl;
                row.Inlines.Add(_controlName);
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.SemiColonSeparator(codeStyle));
                // This local holds the "controls" label first and later each list entry; what
                // matters is the Run instances added to the row, not the variable.
                global::System.Windows.Documents.Run action_run = new global::System.Windows.Documents.Run("controls");
                global::IxdaRio.ViewModel.Internal.Container.gwx(@this, action_run);
                row.Inlines.Add(action_run);
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.ColonSeparator(codeStyle));
                // Walks the F# list by head and tail until it is empty. count records how many ids
                // have been emitted, so that a comma follows every id except the last. An empty
                // list leaves "controls:" with nothing after it.
                int count = 0;
                Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier> identifiers = @this.controlsToMoveIds;
                for (; !identifiers.IsEmpty; identifiers = identifiers.TailOrNull)
                {
                    global::Vallavan.Syntax.Identifier actionId = identifiers.HeadOrDefault;
                    // Each id gets its own Run and its own resolve, so some entries can be
                    // navigable while others stay plain text.
                    var action = new global::System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(actionId));

                    global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference actionRef =
                        @this.context.fgi.Resolve(actionId, @this.context.fgd.SymbolIndex);
                    if (actionRef.IsResolvable)
                    {
                        global::IxdaRio.DeclarationReferenceExtensions.iaj(
                            actionRef,
                            @this.context.fgd,
                            action,
                            this0.contents.GetLink(),
                            null,
                            Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                    }

                    action_run = action;
                    row.Inlines.Add(action_run);
                    count++;
                    // FSharpList.Length counts the nodes on each check. With three ids, count
                    // reaches 1 and 2 (commas added) and then 3, which equals Length, so no
                    // trailing comma is added.
                    if (count != @this.controlsToMoveIds.Length)
                    {
                        // The comma takes its style from fgd.Application.CodeStyle, while the
                        // colon and semicolon in this row use fgo.CodeStyle.
                        row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.CommaSeparator(@this.context.fgd.Application.CodeStyle));
                        continue;
                    }
                }

                return row;
            }
        }

        /// <summary>
        /// Tests one identifier's Name with the captured evaluator; its body is the same as
        /// IdentifierMatchesSearch2.
        /// </summary>
        [System.Serializable]
        internal sealed class IdentifierMatchesSearch : Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, bool>
        {
            public global::IxdaRio.OutlineSearchExpressionEvaluator searchExpression;

            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierMatchesSearch(global::IxdaRio.OutlineSearchExpressionEvaluator searchExpression)
            {
                this.searchExpression = searchExpression;
            }

            public override bool Invoke(global::Vallavan.Syntax.Identifier id)
            {
                return searchExpression.Matches(id.Name);
            }
        }

        /// <summary>
        /// Header for an add-action change, laid out as "anchor: &lt;id&gt;". Here the label
        /// (styled by gwy) and the colon are added before the anchor Run is created, resolved and
        /// wired.
        /// </summary>
        [System.Serializable]
        internal sealed class AddActionChangeHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.AddActionChangeViewModel @this;

            public Microsoft.FSharp.Core.FSharpRef<global::IxdaRio.ViewModel.AddActionChangeViewModel> this0;

            public override global::System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                global::System.Windows.Controls.TextBlock row = new global::System.Windows.Controls.TextBlock();
                global::System.Windows.Documents.Run anchorLabel = new global::System.Windows.Documents.Run("anchor");
                global::IxdaRio.ViewModel.Internal.Container.gwy(@this, anchorLabel);
                row.Inlines.Add(anchorLabel);
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.ColonSeparator(@this.context.fgo.CodeStyle));
                global::System.Windows.Documents.Run anchor = new global::System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.anchorId));

                global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference anchorRef =
                    @this.context.fgi.Resolve(@this.anchorId, @this.context.fgd.SymbolIndex);
                if (anchorRef.IsResolvable)
                {
                    global::IxdaRio.DeclarationReferenceExtensions.iaj(
                        anchorRef,
                        @this.context.fgd,
                        anchor,
                        this0.contents.GetLink(),
                        null,
                        Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                }

                global::System.Windows.Documents.Run anchorName = anchor;
                row.Inlines.Add(anchorName);
                return row;
            }
        }

        /// <summary>
        /// Search predicate that matches an action by its Name property alone.
        /// </summary>
        [System.Serializable]
        internal sealed class ActionMatchesSearch : Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.BasePageActionViewModel, bool>
        {
            public global::IxdaRio.OutlineSearchExpressionEvaluator searchExpression;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ActionMatchesSearch(global::IxdaRio.OutlineSearchExpressionEvaluator searchExpression)
            {
                this.searchExpression = searchExpression;
            }

            public override bool Invoke(global::IxdaRio.ViewModel.BasePageActionViewModel ac)
            {
                return searchExpression.Matches(ac.Name);
            }
        }

        /// <summary>
        /// Header for a modify-action change. The text after the "anchor" label is the change's
        /// actionId, resolved and wired like the anchors in the other headers; the label goes
        /// through gwz.
        /// </summary>
        [System.Serializable]
        internal sealed class ModifyActionChangeHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.ModifyActionChangeViewModel @this;

            public Microsoft.FSharp.Core.FSharpRef<global::IxdaRio.ViewModel.ModifyActionChangeViewModel> this0;

            public override global::System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                global::System.Windows.Controls.TextBlock row = new global::System.Windows.Controls.TextBlock();
                global::System.Windows.Documents.Run anchor = new global::System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.actionId));

                global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference anchorRef =
                    @this.context.fgi.Resolve(@this.actionId, @this.context.fgd.SymbolIndex);
                if (anchorRef.IsResolvable)
                {
                    global::IxdaRio.DeclarationReferenceExtensions.iaj(
                        anchorRef,
                        @this.context.fgd,
                        anchor,
                        this0.contents.GetLink(),
                        null,
                        Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                }

                global::System.Windows.Documents.Run anchorName = anchor;
                global::System.Windows.Documents.Run anchorLabel = new global::System.Windows.Documents.Run("anchor");
                global::IxdaRio.ViewModel.Internal.Container.gwz(@this, anchorLabel);
                row.Inlines.Add(anchorLabel);
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.ColonSeparator(@this.context.fgo.CodeStyle));
                row.Inlines.Add(anchorName);
                return row;
            }
        }

        /// <summary>
        /// Same layout as the move-control header, with "actions" as the list label and
        /// actionIdsToMove as the list. gxa and gxb style the two labels, and every separator here
        /// uses the single codeStyle read at the start.
        /// </summary>
        [System.Serializable]
        internal sealed class MoveActionChangeHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.MoveActionChangeViewModel @this;

            public Microsoft.FSharp.Core.FSharpRef<global::IxdaRio.ViewModel.MoveActionChangeViewModel> this0;

            public override global::System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                var codeStyle = @this.context.fgo.CodeStyle;
                global::System.Windows.Controls.TextBlock row = new global::System.Windows.Controls.TextBlock();
                global::System.Windows.Documents.Run anchorLabel = new global::System.Windows.Documents.Run("anchor");
                global::IxdaRio.ViewModel.Internal.Container.gxa(@this, anchorLabel);
                row.Inlines.Add(anchorLabel);
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.ColonSeparator(codeStyle));
                global::System.Windows.Documents.Run anchorControl = new global::System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.anchorId));

                global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference anchorRef =
                    @this.context.fgi.Resolve(@this.anchorId, @this.context.fgd.SymbolIndex);
                if (anchorRef.IsResolvable)
                {
                    global::IxdaRio.DeclarationReferenceExtensions.iaj(
                        anchorRef,
                        @this.context.fgd,
                        anchorControl,
                        this0.contents.GetLink(),
                        null,
                        Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                }

                global::System.Windows.Documents.Run _controlName = anchorControl;
                row.Inlines.Add(_controlName);
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.SemiColonSeparator(codeStyle));
                global::System.Windows.Documents.Run action_run = new global::System.Windows.Documents.Run("actions");
                global::IxdaRio.ViewModel.Internal.Container.gxb(@this, action_run);
                row.Inlines.Add(action_run);
                row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.ColonSeparator(codeStyle));
                // Same walk as in the move-control header. For example, with the single id [a],
                // only a is added: count 1 equals Length 1, so no comma follows.
                int count = 0;
                Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier> identifiers = @this.actionIdsToMove;
                for (; !identifiers.IsEmpty; identifiers = identifiers.TailOrNull)
                {
                    global::Vallavan.Syntax.Identifier actionId = identifiers.HeadOrDefault;
                    var action = new global::System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(actionId));

                    global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference actionRef =
                        @this.context.fgi.Resolve(actionId, @this.context.fgd.SymbolIndex);
                    if (actionRef.IsResolvable)
                    {
                        global::IxdaRio.DeclarationReferenceExtensions.iaj(
                            actionRef,
                            @this.context.fgd,
                            action,
                            this0.contents.GetLink(),
                            null,
                            Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                    }

                    action_run = action;
                    row.Inlines.Add(action_run);
                    count++;
                    if (count != @this.actionIdsToMove.Length)
                    {
                        row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.CommaSeparator(codeStyle));
                        continue;
                    }
                }

                return row;
            }
        }

        /// <summary>
        /// Name test for one identifier with the captured evaluator, the same as
        /// IdentifierMatchesSearch.
        /// </summary>
        [System.Serializable]
        internal sealed class IdentifierMatchesSearch2 : Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier, bool>
        {
            public global::IxdaRio.OutlineSearchExpressionEvaluator searchExpression;

            [System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierMatchesSearch2(global::IxdaRio.OutlineSearchExpressionEvaluator searchExpression)
            {
                this.searchExpression = searchExpression;
            }

            public override bool Invoke(global::Vallavan.Syntax.Identifier id)
            {
                return searchExpression.Matches(id.Name);
            }
        }

        [System.Serializable]
        internal sealed class PageViewHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.PageViewViewModel @this;

            public Microsoft.FSharp.Core.FSharpRef<global::IxdaRio.ViewModel.PageViewViewModel> this0;

            public override global::System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                global::System.Windows.Controls.TextBlock textBlock = new global::System.Windows.Controls.TextBlock();
                global::System.Windows.Documents.Run run = new global::System.Windows.Documents.Run(
                    (this0.contents).Name);

                (this0.contents)
                    .AddDeclarationReferenceContextMenu(
                        global::Vallavan.License.PrismFeature.FindPageViewUsages,
                        @this.globalDeclRef,
                        run);
                textBlock.Inlines.Add(run);
                return textBlock;
            }
        }

        /// <summary>
        /// Header for an add-view change, built only when an anchor id is present, and laid out as
        /// "anchor: &lt;id&gt;". When anchorIdOpt is None, Invoke returns null instead of a row, so
        /// callers receive no header for that case.
        /// </summary>
        [System.Serializable]
        internal sealed class AddViewChangeHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.AddViewChangeViewModel @this;

            public Microsoft.FSharp.Core.FSharpRef<global::IxdaRio.ViewModel.AddViewChangeViewModel> this0;

            public override global::System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                var matchVal = @this.anchorIdOpt;
                global::System.Windows.Controls.TextBlock result;
                // The cast to object compares references, and an F# option's None is null, so this
                // test picks out exactly the Some case.
                if ((object)matchVal != null)
                {
                    global::Vallavan.Syntax.Identifier anchorId = matchVal.Value;
                    global::System.Windows.Controls.TextBlock row = new global::System.Windows.Controls.TextBlock();
                    global::System.Windows.Documents.Run anchorLabel = new global::System.Windows.Documents.Run("anchor");
                    global::IxdaRio.ViewModel.Internal.Container.gxc(@this, anchorLabel);
                    row.Inlines.Add(anchorLabel);
                    row.Inlines.Add(global::IxdaRio.ViewModel.UIHelper.ColonSeparator(@this.context.fgo.CodeStyle));
                    global::System.Windows.Documents.Run anchor = new global::System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(anchorId));

                    global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference anchorRef =
                        @this.context.fgi.Resolve(anchorId, @this.context.fgd.SymbolIndex);
                    if (anchorRef.IsResolvable)
                    {
                        global::IxdaRio.DeclarationReferenceExtensions.iaj(
                            anchorRef,
                            @this.context.fgd,
                            anchor,
                            this0.contents.GetLink(),
                            null,
                            Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                    }

                    global::System.Windows.Documents.Run anchorName = anchor;
                    row.Inlines.Add(anchorName);
                    result = row;
                }
                else
                {
                    result = null;
                }
                return result;
            }
        }

        /// <summary>
        /// Search predicate that matches a page view by its Name.
        /// </summary>
        [System.Serializable]
        internal sealed class ViewMatchesSearch : Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.PageViewViewModel, bool>
        {
            public global::IxdaRio.OutlineSearchExpressionEvaluator searchExpression;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ViewMatchesSearch(global::IxdaRio.OutlineSearchExpressionEvaluator searchExpression)
            {
                this.searchExpression = searchExpression;
            }

            public override bool Invoke(global::IxdaRio.ViewModel.PageViewViewModel view)
            {
                return searchExpression.Matches(view.Name);
            }
        }

        [System.Serializable]
        internal sealed partial class ModifyViewChangeLabelHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::IxdaRio.ViewModel.ModifyViewChangeViewModel @this;

            public Microsoft.FSharp.Core.FSharpRef<global::IxdaRio.ViewModel.ModifyViewChangeViewModel> this0;

            /// <summary>The change's header: "modify" and the name of the view it changes.</summary>
            public override global::System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                global::System.Windows.Controls.TextBlock row = new global::System.Windows.Controls.TextBlock();
                row.Inlines.Add(new global::System.Windows.Documents.Run("modify "));
                // The view id is shown as plain text; unlike the other headers, it is not resolved
                // or wired for navigation.
                row.Inlines.Add(new global::System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.viewId)));
                return row;
            }
        }
    }
}
