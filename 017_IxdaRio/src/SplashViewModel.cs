/*
 * Splash screen view model that exposes formatted build and hard-expiration timestamps and a
 * command that asks the application to open a fixed web address.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Quotations;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using IxdaRio.ViewModel;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace IxdaRio
{
    [Serializable]
    public class SplashViewModel : IxdaRio.ViewModel.ViewModel
    {
        internal string title;
        internal IApp application;

        /// <summary>
        /// A new command is made on each read; application is only read when it runs, so it must be
        /// set by then.
        /// </summary>
        public ICommand HomePageLinkCommand => FuncCommand.New(FuncConvert.FromAction<object>(o => application.OpenUrl("https://homepage.example")));

        public string BuildTimestamp => BuildMetadata.BuildDateTime.ToString("yyyy-MM-dd HH:mm:ss");

        public string BuildExpirationTimestamp => BuildMetadata.HardBuildExpirationDateTime.ToString("yyyy-MM-dd");
    }
}
