using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
    internal static partial class CodeGraph
    {
        /// <summary>Can-execute of the navigate command: a node id must be given.</summary>
        internal sealed class NavigateCommand<T> : FSharpFunc<T, bool>
        {
            public CodeGraphServiceViewModel @this;

            internal NavigateCommand(CodeGraphServiceViewModel @this) => this.@this = @this;

            public override bool Invoke(T _arg) => this.@this.NodeId != null;
        }

        /// <summary>Opens the node of the current node id through the view model's navigate command.</summary>
        internal sealed class NavigateAction<T> : FSharpFunc<T, Unit>
        {
            public CodeGraphServiceViewModel @this;

            internal NavigateAction(CodeGraphServiceViewModel @this) => this.@this = @this;

            public override Unit Invoke(T _arg)
            {
                var command = this.@this.NavigateToNodeCommand;
                if (command.CanExecute(null))
                    command.Execute(null);
                return null;
            }
        }
    }
}
