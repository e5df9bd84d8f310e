/*
 * Code graph helpers: a double-click handler that returns a deferred async, which navigates to a
 * semantic link and then hides the solution view, and a selector that gives a link's local key.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.License;
using Vallavan.Semantics;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    using Microsoft.FSharp.Collections;
    using Vallavan.Syntax;

    static partial class CodeGraph
    {
        internal static FSharpFunc<object, FSharpAsync<Microsoft.FSharp.Core.Unit>> codeGraphService_onDblClick(GenericGraphNodeViewModel @this, SemanticAnalysis.Link link)
        {
            // Delay means navigation starts only when the returned async runs, not when the
            // handler is built.
            return FSharpFunc<object, FSharpAsync<Microsoft.FSharp.Core.Unit>>.FromConverter(_arg25 =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>>.FromConverter(unitVar =>
                {
                    // Navigation loads the target and reports errors through a dialog.
                    var options = new NavigatorOptions(link, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog);
                    var navigation = @this.context.Workspace.Navigator.GoToAsync(options);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(navigation, FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>>.FromConverter(_arg46 =>
                    {
                        // Runs only after the navigation async completes.
                        @this.context.Workspace.IsSolutionViewVisible = false;
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }));
                })));
        }

        internal static readonly FSharpFunc<SemanticAnalysis.Link, FSharpValueOption<int>> linkLocalKey =
            FSharpFunc<SemanticAnalysis.Link, FSharpValueOption<int>>.FromConverter(x => x.LocalKey);
    }
}
