namespace IxdaRio.ViewModel.Behaviors
{
    internal static class TrialLicenseRequest
    {
        /// <summary>
        /// Validates that all required items have been filled out
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<T, bool> IsRequestComplete<T>(global::IxdaRio.ViewModel.TrialLicenseRequestViewModel @this)
        {
            return new RequestCompleteCheck<T>(@this);
        }

        /// <summary>
        /// Sends the trial license request
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit> SendRequest<T>(global::IxdaRio.ViewModel.TrialLicenseRequestViewModel @this)
        {
            return new SendRequestAction<T>(@this);
        }

        internal sealed class RequestCompleteCheck<T> : global::Microsoft.FSharp.Core.FSharpFunc<T, bool>
        {
            public global::IxdaRio.ViewModel.TrialLicenseRequestViewModel @this;

            internal RequestCompleteCheck(global::IxdaRio.ViewModel.TrialLicenseRequestViewModel @this)
            {
                this.@this = @this;
            }

            public override bool Invoke(T parameter)
            {
                if (!string.IsNullOrWhiteSpace(this.@this.name) && !string.IsNullOrWhiteSpace(this.@this.email))
                {
                    return !string.IsNullOrWhiteSpace(this.@this.company);
                }
                return false;
            }
        }

        internal sealed class SendRequestAction<T> : global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.ViewModel.TrialLicenseRequestViewModel @this;

            internal SendRequestAction(global::IxdaRio.ViewModel.TrialLicenseRequestViewModel @this)
            {
                this.@this = @this;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(T parameter)
            {
                this.@this.SendRequest();
                return null;
            }
        }

        /// <summary>
        /// Navigates to the privacy policy page
        /// </summary>
        internal sealed class PrivacyPolicyNavigation : global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>
        {
            public global::IxdaRio.ViewModel.TrialLicenseRequestViewModel @this;

            internal PrivacyPolicyNavigation(global::IxdaRio.ViewModel.TrialLicenseRequestViewModel @this)
            {
                this.@this = @this;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                this.@this.context.DialogService.BrowseTo(global::IxdaRio.VallavanSite.Current.PrivacyPolicy);
                return null;
            }
        }
    }
}
