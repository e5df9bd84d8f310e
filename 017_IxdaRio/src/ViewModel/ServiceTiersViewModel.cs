/*
 * Lists the service tiers for a mirror's database server in a modal window and lets the user
 * choose one. SelectServiceTierCommand rebuilds the list on every execution: it asks
 * ParametersVm.GetCicdZipparm.sablonService for entries for the mirror's DbServer, wraps each in a
 * ServiceTierViewModel bound to the same MirrorViewModel, and shows SelectServiceTierWindow over
 * this view model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public class ServiceTiersViewModel : ViewModel
    {
        internal MirrorViewModel mirrorViewModel;

        internal IApp context;

        internal ObservableCollection<ServiceTierViewModel> serviceTiers;

        internal ICollectionView serviceTiersView;

        public ICommand SelectServiceTierCommand
        {
            get
            {
                // Uses the same validity check as MirrorViewModel.SelectServiceTierDialogCommand.
                bool CanExecute()
                    => mirrorViewModel.setNavVersion(mirrorViewModel.FinSqlPath, silently: true).Valid;

                void Execute()
                {
                    static void Reset(MirrorViewModel model)
                    {
                        // The second SetMirror reads model.mirror after the first call, so both
                        // server name and instance end up set.
                        model.SetMirror(model.mirror.WithNavServerName("localhost"));
                        model.SetMirror(model.mirror.WithNavServerInstance("NAVDEMO"));
                    }

                    var reset = silentReset(new Guid("daf5f58b-993b-411f-bad7-9ce520842905"), new Guid("4cdfb91e-5bcd-4e2f-9169-8cac94d13d3b"), new Guid("bb80ad91-3143-403f-a251-930163739220"), new Guid("ce035ece-4cef-45ce-89e4-573ecc5ef1a8"), new Guid("b4e4f6d1-5225-4ec9-9960-9300be622eef"));
                    // The local Reset and the value from silentReset are combined into the action
                    // handed to sablonService.
                    FSharpFunc<MirrorViewModel, Unit> action = AttributeFilters.ResetAction.Create(() => Reset(mirrorViewModel), reset);
                    var architectures = ParametersVm.GetCicdZipparm.sablonService(action, mirrorViewModel.mirror.DbServer);

                    // A null result gives an empty list, not an exception.
                    if (architectures == null)
                        serviceTiers = new ObservableCollection<ServiceTierViewModel>();

                    else
                    {
                        serviceTiers = new ObservableCollection<ServiceTierViewModel>(architectures.ToArray().Select(s => new ServiceTierViewModel(mirrorViewModel, s)));
                    }

                    // The view is fetched again because the collection instance was just replaced.
                    serviceTiersView = CollectionViewSource.GetDefaultView(serviceTiers);

                    var window = new SelectServiceTierWindow(context, this)
                    {
                        Owner = Application.Current.MainWindow,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };

                    // ShowDialog blocks, so the check that follows runs only after the window
                    // closes.
                    window.ShowDialog();

                    if (!silentReset(new Guid("74270d6f-3dd0-4bce-bfa0-6ce9e3e8f3fd")))
                        NavSecrets.Save();
                }

                return new FuncCommand(CanExecute, Execute);
            }
        }
    }
}
