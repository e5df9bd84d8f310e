namespace IxdaRio.ViewModel.Behaviors
{
    internal static class LicenseActivation
    {
        /// <summary>
        /// Starts the activation of the license
        /// </summary>
        internal sealed class TryActivateAction : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.Mvvm.ViewModels.Windows.ActivationViewModel @this;

            internal TryActivateAction(global::IxdaRio.Mvvm.ViewModels.Windows.ActivationViewModel @this)
            {
                this.@this = @this;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                // The window's own activate command: it activates only a key whose preview was accepted.
                this.@this.OkCommand.Execute(null);
                return null;
            }
        }
    }
}
