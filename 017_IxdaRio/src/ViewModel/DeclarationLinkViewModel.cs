/*
 * Wraps a semantic link in a view model whose command opens the linked declaration. Each read of
 * NavigateCommand builds a fresh NavigateFunc, which reads the link and context back from this
 * view model when invoked.
 */
namespace IxdaRio.ViewModel
{
    using System;
    using Vallavan.Semantics;
    using System.Windows.Input;
    using Vallavan.Workspace;

    [Serializable()]
    public sealed partial class DeclarationLinkViewModel : ObjectElementViewModel
    {
        internal SemanticAnalysis.Link link;
        internal IxdaRio.ViewModel.ProjectionContextViewModel context;

        public DeclarationLinkViewModel(IxdaRio.ViewModel.ProjectionContextViewModel context, SemanticAnalysis.Link link)
        {
            this.context = context;
            this.link = link;
            ((ObjectElementViewModel)this).context = context;
        }

        /// <summary>
        /// The link of the declaration in the shown object.
        /// </summary>
        public SemanticAnalysis.Link GetLink() => link;
        
        public ICommand NavigateCommand
        {
            get
            {
                return FuncCommand.New(new NavigateFunc(this));
            }
        }
    }

    /// <summary>
    /// Navigates to the declaration the link points at.
    /// </summary>
    [Serializable()]
    internal sealed class NavigateFunc : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>
    {
        internal readonly DeclarationLinkViewModel link;

        internal NavigateFunc(DeclarationLinkViewModel link) => this.link = link;

        public override Microsoft.FSharp.Core.Unit Invoke(object _)
        {
            // The command argument is ignored. The target is loaded, and a navigation failure is
            // reported in a dialog.
            link.context.AppWorkspace.Navigator.GoTo(new IxdaRio.NavigatorOptions(link.link, null, IxdaRio.ReloadPolicy.Load, IxdaRio.NavigationErrorPolicy.Dialog));
            // At run time, null is how F# represents unit.
            return null;
        }
    }
}
