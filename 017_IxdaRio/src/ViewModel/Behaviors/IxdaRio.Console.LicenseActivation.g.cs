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
                this.@this.TryActivate();
                return null;
            }
        }
    }
}
