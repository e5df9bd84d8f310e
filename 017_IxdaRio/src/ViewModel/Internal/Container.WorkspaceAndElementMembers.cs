/*
 * Helper functions behind the workspace, diagnostics, declaration and usage view models: they
 * build small WPF elements and menu items, turn values into display text, map log level names,
 * filter list items and decide whether commands are enabled. Most take the owning view model as an
 * explicit first argument and read its fields, such as the filter evaluator, search expression,
 * object reference map and context. The filter-expression renderer is a recursive pair: gvg
 * creates the formatter, and gvf walks the expression tree, handing leaf expressions to gve.
 * Closure factories return action objects that capture the view model, so a command can call them
 * later.
 */
namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Container
    {
        /// <summary>
        /// Builds a bold green TextBlock that shows the character padded with a space on each side,
        /// so '-' becomes " - ".
        /// </summary>
        internal static global::System.Windows.Controls.TextBlock gto(char c)
        {
            var info = new global::System.Windows.Controls.TextBlock((global::System.Windows.Documents.Inline)(new global::System.Windows.Documents.Run(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<global::Microsoft.FSharp.Core.FSharpFunc<char, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<char, string>, global::Microsoft.FSharp.Core.Unit, string, string, char>(" %c ")).Invoke(c))));

            info.FontWeight = global::System.Windows.FontWeights.Bold;

            info.Foreground = (global::System.Windows.Media.Brush)(global::System.Windows.Media.Brushes.Green);

            return info;
        }

        /// <summary>
        /// Placeholder element for an empty selection: a " - " marker from gto with a tooltip
        /// explaining why nothing is shown.
        /// </summary>
        internal static global::System.Windows.UIElement gtp(global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            var uiElement = gto('-');

            ((global::System.Windows.FrameworkElement)uiElement).ToolTip = (object)"Selection is empty.";

            return (global::System.Windows.UIElement)uiElement;
        }

        /// <summary>
        /// Gives a relative expiry phrase; the day count x picks the wording, while the "in N days"
        /// text is rounded from timeToExpiration.TotalDays instead of x.
        /// </summary>
        internal static string gts(global::System.TimeSpan timeToExpiration, double x)
        {
            // x at or below 1, including zero and negative values, reads as "today".
            if (x <= 1d)
            {
                return "today";
            }
            else if (1d < x && x <= 2d)
            {
                return "tomorrow";
            }
            else
            {
                // Math.Round uses banker's rounding here, so 3.5 days shows "in 4 days" but 2.5
                // days would round to 2.
                return global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<global::Microsoft.FSharp.Core.FSharpFunc<double, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<double, string>, global::Microsoft.FSharp.Core.Unit, string, string, double>("in %.0f days")).Invoke(global::System.Math.Round(timeToExpiration.TotalDays, 0, global::System.MidpointRounding.ToEven));
            }
        }

        /// <summary>
        /// Maps a level name, taken as text through SafeOut, to a Serilog level; only exact,
        /// case-sensitive "Information", "Verbose" and "Debug" are recognised.
        /// </summary>
        internal static global::Serilog.Events.LogEventLevel gtt<c>(c levelName)
        {
            var str = global::Vallavan.Basis.StringTypeExtensions.SafeOut<object>(levelName);

            if (string.Equals(str, "Information"))
            {
                return global::Serilog.Events.LogEventLevel.Information;
            }
            else if (string.Equals(str, "Verbose"))
            {
                return global::Serilog.Events.LogEventLevel.Verbose;
            }
            else if (string.Equals(str, "Debug"))
            {
                return global::Serilog.Events.LogEventLevel.Debug;
            }
            else
            {
                // Any other name, for example "Warning" or "debug", falls back to Information.
                return global::Serilog.Events.LogEventLevel.Information/* default */;
            }
        }

        /// <summary>
        /// List filter predicate: casts the item to ObjectReferenceViewModel and asks the
        /// workspace's object reference filter to accept it by Id and Name.
        /// </summary>
        internal static bool gty(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this, object x)
        {
            bool wVar1;

            try
            {
                var y = (global::IxdaRio.ViewModel.ObjectReferenceViewModel)x;

                wVar1 = (@this.objectReferencesFilter).Accept(y.Id, y.Name);
            }
            catch (global::System.Exception ex)
            {
                var ex2 = (global::System.Exception)((ex is global::System.Runtime.CompilerServices.RuntimeWrappedException w) ? w.WrappedException : ex);

                // Any exception, including a failed cast, makes the item pass, so the list shows
                // it instead of failing.
                wVar1 = true;
            }

            return wVar1;
        }

        /// <summary>
        /// Sets HasSelectedCodeLines on the view model mapped to oref to whether the selection set
        /// has any entries; an empty set clears the flag.
        /// </summary>
        internal static void gtz(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this, global::Vallavan.Workspace.QualifiedObjectReference oref, global::System.Collections.Generic.HashSet<int> set, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            var objRef = (@this.objectReferenceMap).TryGetValue(oref, out var objRefVM) ? (global::Microsoft.FSharp.Core.FSharpOption<global::IxdaRio.ViewModel.ObjectReferenceViewModel>.Some(objRefVM)) : null;

            if ((object)objRef != null)
            {
            }
            else
            {
                // References with no view model in the map are ignored without error.
                return;
            }

            var viewModel = objRef;

            viewModel.Value.HasSelectedCodeLines = default != set.Count;
        }

        /// <summary>
        /// Resolves the current object reference to its single base object, returning None if there
        /// is no current reference, no context-free symbol, or not exactly one base.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.QualifiedObjectReference> gue(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            var currentObjRef = @this.context.CurrentObjectReference;

            if ((object)currentObjRef != null)
            {
            }
            else
            {
                return null;
            }

            var _opt = currentObjRef;

            var qualifiedRef = _opt.Value;

            var symbolIndex = @this.context.SymbolIndex;
            // The module GUID is wrapped as ValueSome so the lookup is qualified to the current
            // reference's module.
            var symbol = symbolIndex.TryContextFreeObjectSymbol(new global::Vallavan.Workspace.QualifiableObjectReference(global::Microsoft.FSharp.Core.FSharpValueOption<global::System.Guid>.NewValueSome(qualifiedRef.Module), qualifiedRef.Object));
            var baseSymbol = symbol.IsSome ? symbolIndex.TryExactlyOneBaseObject(symbol.Value) : global::Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
            return baseSymbol.IsSome ? global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.QualifiedObjectReference>.Some(symbolIndex.QualifiedObjectReference(baseSymbol.Value)) : null;
        }

        /// <summary>
        /// Returns an action object that captures the workspace view model; the argument type c is
        /// left open so it can match any command parameter type.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gug<c>(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.SelectBaseObjectAction<c>(@this);
        }

        /// <summary>
        /// Case-insensitive substring match of a module summary field against the current search
        /// expression; a null field never matches.
        /// </summary>
        internal static bool guj(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this, string str)
        {
            var that = @this;

            if (str != null)
            {
                return str.Contains(that.moduleSummarySearchExpression, global::System.StringComparison.OrdinalIgnoreCase);
            }

            return default;
        }

        /// <summary>
        /// Same check as guj, applied to a second summary field.
        /// </summary>
        internal static bool guk(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this, string str)
        {
            var that = @this;

            if (str != null)
            {
                return str.Contains(that.moduleSummarySearchExpression, global::System.StringComparison.OrdinalIgnoreCase);
            }

            return default;
        }

        /// <summary>
        /// Error handler for the repository update workflow: logs the exception with a fixed
        /// message, then yields an empty async result so the workflow completes with unit.
        /// </summary>
        internal static global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> gul(global::IxdaRio.ViewModel.AppWorkspaceViewModel @this, global::System.Exception ex)
        {
            var that = @this;

            global::Vallavan.Basis.ILoggerExtensions.__n53029882100f748671efe218(that.logger, ex, "Error updating repository information.", new object[] { });

            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Diagnostics list predicate: runs the window's filter function on the item as a
        /// CompilationUnitViewModel.
        /// </summary>
        internal static bool gum(global::IxdaRio.ViewModel.WorkspaceDiagnosticsWindowViewModel @this, object x)
        {
            var that = @this;

            bool wVar1;

            try
            {
                var y = (global::IxdaRio.ViewModel.CompilationUnitViewModel)x;

                wVar1 = (that.filter).Invoke(y);
            }
            catch (global::System.Exception ex)
            {
                var ex2 = (global::System.Exception)((ex is global::System.Runtime.CompilerServices.RuntimeWrappedException w) ? w.WrappedException : ex);

                // As in gty, an exception while casting or filtering lets the item through.
                wVar1 = true;
            }

            return wVar1;
        }

        /// <summary>
        /// Returns an action capturing the element view model; c is the command parameter type,
        /// unused by the signature.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> guo<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.CopySourceAction<c>(@this);
        }

        /// <summary>
        /// Like guo, but the returned function produces an async workflow instead of running at
        /// once.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> guq<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.GoToSourceLineAction<c>(@this);
        }

        /// <summary>
        /// Decides the command status for a feature on a declaration; the argument is unused, and
        /// features other than Find Usages and Find Flows are always enabled.
        /// </summary>
        internal static global::IxdaRio.CommandArgumentStatus gur<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this, global::Vallavan.License.PrismFeature feature, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declarationRef, c arg)
        {
            if (feature.IsFindUsages)
            {
                // Applicability tag 1 maps to "not applicable", tag 2 to "unsupported", and any
                // other tag to Enabled.
                var support = global::Vallavan.Semantics.DeclarationReferenceExtensions.GetApplicability(declarationRef);

                return (support.Tag == 1) ? (global::IxdaRio.CommandArgumentStatus.NewConditionFailure("not applicable")) : ((support.Tag == 2) ? global::IxdaRio.CommandArgumentStatus.NewConditionFailure("unsupported") : global::IxdaRio.CommandArgumentStatus.Enabled);
            }
            else if (feature.IsFindFlows)
            {
                // Find Flows needs a graph service from the context; without one the command is
                // disabled with "graph unavailable".
                var graphServiceOpt = @this.context.fgd.GraphService;

                if ((object)graphServiceOpt != null)
                {
                }
                else
                {
                    return global::IxdaRio.CommandArgumentStatus.NewConditionFailure("graph unavailable");
                }

                var _opt = graphServiceOpt;

                var graphService = _opt.Value;

                // A syntax translation error for the defining object is checked first, and a name
                // resolution error only after it; the status is enabled only when neither is
                // present.
                return (object)(global::IxdaRio.ViewModel.Internal.Container.graphSyntaxTranslationError(graphService, @this.context.fgd.SymbolIndex, @this.context.DefinedInObject)) != null ? (global::IxdaRio.CommandArgumentStatus.NewConditionFailure("graph syntax translation error")) : ((object)(global::IxdaRio.ViewModel.Internal.Container.graphNameResolutionTranslationError(graphService, @this.context.fgd.SymbolIndex, @this.context.DefinedInObject)) != null ? (global::IxdaRio.CommandArgumentStatus.NewConditionFailure("graph name resolution translation error")) : (global::IxdaRio.CommandArgumentStatus.Enabled));
            }
            else
            {
                return global::IxdaRio.CommandArgumentStatus.Enabled;
            }
        }

        /// <summary>
        /// Returns an action capturing the element view model for copying its translation key.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> gut<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.CopyTranslationKeyAction<c>(@this);
        }

        /// <summary>
        /// Writes a contextualized XLIFF translation unit into the pretty text builder inside a
        /// named scope; the scope object receives both the builder and the unit.
        /// </summary>
        internal static void gux(global::Vallavan.Basis.PrettyTextBuilder sb, global::Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit ctu)
        {
            sb.Scope("ContextualizedXliffTranslationUnit", new global::IxdaRio.ViewModel.Internal.Container.PrintContextualizedUnitScope(sb, ctu));
        }

        /// <summary>
        /// Returns an action capturing the element view model for opening translation diagnostics.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit> guy<c>(global::IxdaRio.ViewModel.ObjectElementViewModel @this)
        {
            return new global::IxdaRio.ViewModel.Internal.Container.OpenTranslationDiagnosticsAction<c>(@this);
        }

        /// <summary>
        /// Builds the "find flows to" menu item from the command's title and binds the command
        /// itself; findFlowsTo must be Some because .Value is read directly.
        /// </summary>
        internal static global::System.Windows.Controls.MenuItem gvb(global::Microsoft.FSharp.Core.FSharpOption<global::IxdaRio.FeatureCommand> findFlowsTo, global::Microsoft.FSharp.Core.Unit unitVar0)
        {
            var findFlowsToMenuItem = new global::System.Windows.Controls.MenuItem();
            ((global::System.Windows.Controls.HeaderedItemsControl)(findFlowsToMenuItem)).Header = (object)(findFlowsTo.Value.Title);

            // The icon is a centred Viewbox holding a 16-point glyph from the Segoe icon fonts;
            // the discarded expression only chains these assignments.
            _ = ((findFlowsToMenuItem.Icon = (object)(new global::System.Windows.Controls.Viewbox() { VerticalAlignment = global::System.Windows.VerticalAlignment.Center, HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center }))
            is global::System.Windows.Controls.Viewbox viewBox ? ((viewBox.Child = (global::System.Windows.UIElement)(new global::System.Windows.Controls.TextBlock() { FontFamily = new global::System.Windows.Media.FontFamily("Segoe Fluent Icons, Segoe MDL2 Assets"), FontSize = 0x10u, Text = "\uef90;" }))
            is global::System.Windows.Controls.TextBlock tb3 ? ((object)viewBox) : null)
            : null);

            findFlowsToMenuItem.Command = findFlowsTo.Value;

            return findFlowsToMenuItem;
        }

        /// <summary>
        /// Builds one of two orange copy menu items: hashed selects the translation ID command and
        /// its header, otherwise the key source command and its header.
        /// </summary>
        internal static global::System.Windows.Controls.MenuItem gvc(global::IxdaRio.ViewModel.DeclarationViewModel @this, bool hashed)
        {
            var cmd = hashed ? (global::System.Windows.Input.ICommand)(@this.CopyTranslationIdToClipboardCommand) : (global::System.Windows.Input.ICommand)(@this.CopyTranslationKeySourceToClipboardCommand);

            var copyKeyMenuItem = new global::System.Windows.Controls.MenuItem();

            ((global::System.Windows.Controls.HeaderedItemsControl)(copyKeyMenuItem)).Header = (object)(hashed ? ("Copy Translation Key to Clipboard") : ("Copy Translation Key Source to Clipboard"));

            copyKeyMenuItem.Command = cmd;

            ((global::System.Windows.Controls.Control)(copyKeyMenuItem)).Foreground = (global::System.Windows.Media.Brush)(global::System.Windows.Media.Brushes.DarkOrange);

            return copyKeyMenuItem;
        }

        /// <summary>
        /// Runs the Find Usages command with a null parameter only if it reports it can execute;
        /// both generic arguments are ignored, which lets it serve as an event handler.
        /// </summary>
        internal static void gvd<c, d>(global::IxdaRio.FeatureCommand findUsagesCmd, c _arg35, d _arg34)
        {
            if (findUsagesCmd.CanExecute(global::Microsoft.FSharp.Core.FSharpOption<object>.Some((object)null)))
            {
                findUsagesCmd.Execute(null);

                return;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Renders a filter expression tree into inlines: composite and parenthesized nodes recurse
        /// through gvf, while leaf expressions go to gve with the container.
        /// </summary>
        internal static void gvf(global::IxdaRio.ViewModel.DeclarationViewModel @this, global::System.Windows.Documents.InlineCollection container, global::IxdaRio.ViewModel.InlineCollectionCodeStyleFormatter fmt, global::Vallavan.Syntax.FilterExpression expr)
        {
            switch (expr.Tag)
            {
                // Tag 0 is an atomic filter; it is rendered directly through gve.
                case 0:
                    {
                        var o = (global::Vallavan.Syntax.FilterExpression.AtomicFilterExpression)(expr);

                        gve(@this, container, o.Expression);

                        return;
                    }

                // Parenthesized nodes wrap the recursively rendered inner expression in
                // bracket-styled "(" and ")".
                case 5:
                    {
                        var n = (global::Vallavan.Syntax.FilterExpression.ParenthesizedFilterExpression)(expr);

                        var item = n.Item;

                        global::IxdaRio.ViewModel.InlineCollectionExtensions.ifj(fmt.inlines, global::IxdaRio.ViewModel.StyleKey.Bracket, "(", fmt.style);

                        gvf(@this, container, fmt, item);

                        global::IxdaRio.ViewModel.InlineCollectionExtensions.ifj(fmt.inlines, global::IxdaRio.ViewModel.StyleKey.Bracket, ")", fmt.style);

                        return;
                    }

                // A range-from node renders its expression followed by a ".." operator, so the end
                // of the range is left open.
                case 2:
                    {
                        var m = (global::Vallavan.Syntax.FilterExpression.RangeFromFilterExpression)(expr);

                        var arg5 = m.Expression;

                        gve(@this, container, arg5);

                        global::IxdaRio.ViewModel.InlineCollectionExtensions.ifj(fmt.inlines, global::IxdaRio.ViewModel.StyleKey.SymbolOperator, "..", fmt.style);

                        return;
                    }

                // Simple binary nodes hand both operands to gve, with the operator styled between
                // single spaces, for example "a >= b".
                case 3:
                    {
                        var i = (global::Vallavan.Syntax.FilterExpression.SimpleBinaryFilterExpression)(expr);

                        var arg8 = i.Right;

                        var op = i.Operator;

                        var arg9 = i.Left;

                        gve(@this, container, arg9);

                        fmt.inlines.Add((global::System.Windows.Documents.Inline)(new global::System.Windows.Documents.Run(" ")));

                        global::IxdaRio.ViewModel.InlineCollectionExtensions.ifj(fmt.inlines, global::IxdaRio.ViewModel.StyleKey.SymbolOperator, op, fmt.style);

                        fmt.inlines.Add((global::System.Windows.Documents.Inline)(new global::System.Windows.Documents.Run(" ")));

                        gve(@this, container, arg8);

                        return;
                    }

                // Composite binary nodes recurse on both sides through gvf, so nested combinations
                // such as "(a) and b or c" keep their full structure.
                case 4:
                    {
                        var e = (global::Vallavan.Syntax.FilterExpression.CompositeBinaryFilterExpression)(expr);

                        var arg4 = e.Right;

                        var op1 = e.Operator;

                        var arg3 = e.Left;

                        gvf(@this, container, fmt, arg3);

                        fmt.inlines.Add((global::System.Windows.Documents.Inline)(new global::System.Windows.Documents.Run(" ")));

                        global::IxdaRio.ViewModel.InlineCollectionExtensions.ifj(fmt.inlines, global::IxdaRio.ViewModel.StyleKey.SymbolOperator, op1, fmt.style);

                        fmt.inlines.Add((global::System.Windows.Documents.Inline)(new global::System.Windows.Documents.Run(" ")));

                        gvf(@this, container, fmt, arg4);

                        return;
                    }

                // Every remaining tag is treated as a unary node: the operator, a space, then the
                // operand through gve.
                default:
                    {
                        var o1 = (global::Vallavan.Syntax.FilterExpression.UnaryFilterExpression)(expr);

                        var op2 = o1.Operator;

                        var p = o1.Expression;

                        global::IxdaRio.ViewModel.InlineCollectionExtensions.ifj(fmt.inlines, global::IxdaRio.ViewModel.StyleKey.SymbolOperator, op2, fmt.style);

                        fmt.inlines.Add((global::System.Windows.Documents.Inline)(new global::System.Windows.Documents.Run(" ")));

                        gve(@this, container, p);

                        return;
                    }
            }
        }

        /// <summary>
        /// Entry point for rendering: wraps the target inline collection and code style in a
        /// formatter, then starts the recursive walk in gvf.
        /// </summary>
        internal static void gvg(global::IxdaRio.ViewModel.DeclarationViewModel @this, global::IxdaRio.ViewModel.CodeStyle codeStyle, global::Vallavan.Syntax.FilterExpression expr, global::System.Windows.Documents.InlineCollection container)
        {
            var fmt = new global::IxdaRio.ViewModel.InlineCollectionCodeStyleFormatter(container, codeStyle);

            gvf(@this, container, fmt, expr);
        }

        /// <summary>
        /// Usage list predicate: ObjectUsageViewModel items are tested against the filter by Id and
        /// Name, and any other item, including null, is kept.
        /// </summary>
        internal static bool gvh(global::Vallavan.Syntax.ObjectFilterEvaluator filter, object cand)
        {
            var x = cand as global::IxdaRio.ViewModel.ObjectUsageViewModel;

            if (x != null)
            {
                var y = x;

                return (filter).Accept(y.Id, y.Name);
            }

            return true;
        }

        /// <summary>
        /// Picks a display name: with exactly one name it is returned as-is, otherwise the first
        /// name in the set's sorted order is title-cased, so {"alpha","beta"} gives "Alpha".
        /// </summary>
        internal static string gvj(global::System.Globalization.TextInfo invariantTextInfo, global::Microsoft.FSharp.Collections.FSharpSet<string> nameSet)
        {
            return (1 == nameSet.Count) ? (global::Microsoft.FSharp.Collections.SeqModule.Head<string>(nameSet)) : (invariantTextInfo.ToTitleCase(global::Microsoft.FSharp.Collections.SeqModule.Head<string>(nameSet)));
        }

        /// <summary>
        /// Formats a usage group caption as the declaration's syntax type, an arrow, then its
        /// display name resolved through the symbol index.
        /// </summary>
        internal static string gvo(global::IxdaRio.ViewModel.UsageGroupViewModel @this, global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef)
        {
            return global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, global::System.Tuple<string, string>>("%P() → %P()", new object[] { declRef.SyntaxType, declRef.DisplayName(@this.context.SymbolIndex) }, null));
        }

        /// <summary>
        /// Turns a relative path into a settings row when the workspace is a file on disk and not a
        /// package; otherwise it returns the plain path string.
        /// </summary>
        internal static object gvr(global::IxdaRio.ViewModel.WorkspaceDiscoveryViewModel2 @this, string relativePath, string kind)
        {
            var opt = @this.physicalPathOpt;

            if ((object)opt != null && !@this.IsPackage)
            {
                var fileName = opt.Value;

                // The folder is resolved against the directory that holds the workspace file;
                // GetValue expects that file to have a parent.
                var parentDir = global::Microsoft.FSharp.Core.OptionModule.GetValue<global::Vallavan.FileSystem.FilePath>(fileName.Path.TryParent);

                var folderPath = parentDir.Combine(new string[] { relativePath });

                // The view model gets the original relative path, the resolved folder's name, and
                // the kind.
                return new global::IxdaRio.ViewModel.PackageCachePathSettingViewModel(relativePath, folderPath.Name, kind);
            }

            return relativePath;
        }

    }
}
