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
        
        /// <summary>
        /// A new command object is built on every read, so bindings get a fresh instance each time.
        /// </summary>
        public ICommand NavigateCommand
        {
            get
            {
                return FuncCommand.New(new NavigateFunc(this));
            }
        }
    }
}
