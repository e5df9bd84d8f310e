/*
 * Holds the editable list of mirror view models for the manager window and acts as their
 * IMirrorMaster, so child edits and deletions come back here as a change counter and an
 * unsaved-changes flag. Each command property builds a fresh command whose enablement comes from
 * Support helpers, some of which are given the current hasUnsavedChanges or mirrors.
 * UpdateChangeStatus re-raises those command properties so bindings fetch commands built from the
 * new state. Saving walks the children and lets each one add, update or delete itself in
 * context.MirrorManager. Reverting and exporting treat mirrors whose Guid is in a fixed list
 * differently from the rest.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.Workspace;
using Serilog;
using Microsoft.Win32;
using static Vallavan.Basis.Text;

namespace IxdaRio.ViewModel
{
    [Serializable]
    [AllowNullLiteral]
    public partial class MirrorsViewModel : ViewModel, IMirrorMaster<MirrorViewModel>
    {
        public MirrorsViewModel(IApp context)
        {
            this.context = context;

            mirrors = new ObservableCollection<MirrorViewModel>();
            // The default view is taken once. Later code calls Refresh on it rather than replacing
            // the collection.
            mirrorsView = CollectionViewSource.GetDefaultView(mirrors);
            changes = 0;
        }

        internal Window? window;
        internal IApp context;

        internal ObservableCollection<MirrorViewModel> mirrors;
        internal ICollectionView mirrorsView;

        public ObservableCollection<MirrorViewModel> Mirrors => mirrors;
        public ICollectionView MirrorsView => mirrorsView;

        /// <summary>
        /// Counts MirrorViewModelUpdated calls and is reset to 0 whenever the unsaved flag turns
        /// false.
        /// </summary>
        internal int changes;

        internal bool hasUnsavedChanges;

        public bool EscapeClosesWindow => PrismSettings.Instance.GetOrDefault(true, "EscapeClosesWindow");

        public bool HasUnsavedChanges
        {
            get => hasUnsavedChanges;

            // Notifications go out only on an actual change of the flag.
            set
            {
                if (value != hasUnsavedChanges)
                {
                    hasUnsavedChanges = value;
                    UpdateChangeStatus();
                }
            }
        }

        internal void UpdateChangeStatus()
        {
            // Clearing the flag also clears the change count. The command names are raised so that
            // commands depending on hasUnsavedChanges are rebuilt.
            if (!hasUnsavedChanges) changes = 0;

            OnPropertyChanged("HasUnsavedChanges");
            OnPropertyChanged("SaveCommand");
            OnPropertyChanged("ExportCommand");
            OnPropertyChanged("RevertCommand");
            OnPropertyChanged("SyncNowCommand");
        }

        internal string syncStatus;

        public string SynchronizationStatus
        {
            get => syncStatus;

            set
            {
                if (!string.Equals(value, syncStatus))
                {
                    syncStatus = value;
                    OnPropertyChanged("SynchronizationStatus");
                }
            }
        }

        internal MirrorViewModel Wrap(Mirror mirror)
            => new MirrorViewModel(context, this, mirror, window);

        public ICommand NewCommand
        {
            get
            {
                void Execute()
                {
                    var mirror = context.NewMirror();

                    // The new view model gets this instance as its master and the current window
                    // as its manager window.
                    mirrors.Add(new MirrorViewModel(context, this, mirror, window));

                    mirrorsView.Refresh();

                    ((IMirrorMaster<MirrorViewModel>)this).MirrorViewModelUpdated();
                }

                // Support.CanNewMirror(context) is passed directly as the CanExecute predicate.
                return FuncCommand.New(Support.CanNewMirror(context), _ => Execute());
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                void Execute()
                {
                    // A copy of the list is walked because a deleted mirror's Save removes it.
                    foreach (var mirrorViewModel in mirrors.ToList())
                        mirrorViewModel.Save();

                    // Saving each child also clears the flag, which disables Save and Revert again
                    // through UpdateChangeStatus.
                    HasUnsavedChanges = false;
                }

                // The flag's value at the moment of the read is passed in, which is why
                // UpdateChangeStatus re-raises SaveCommand.
                return FuncCommand.New(Support.CanSave(hasUnsavedChanges), _ => Execute());
            }
        }

        public ICommand RevertCommand
        {
            get
            {
                void Execute()
                {
                    // Mirrors whose Guid is in this fixed list are kept. Every other mirror is
                    // removed.
                    var whitelist = FSharpList<Guid>.Cons(new Guid("daf5f58b-993b-411f-bad7-9ce520842905"), FSharpList<Guid>.Cons(new Guid("4cdfb91e-5bcd-4e2f-9169-8cac94d13d3b"), FSharpList<Guid>.Cons(new Guid("bb80ad91-3143-403f-a251-930163739220"), FSharpList<Guid>.Cons(new Guid("ce035ece-4cef-45ce-89e4-573ecc5ef1a8"), FSharpList<Guid>.Cons(new Guid("b4e4f6d1-5225-4ec9-9960-9300be622eef"), FSharpList<Guid>.Empty)))));

                    foreach (var mirror in mirrors.ToList())
                    {
                        var guid = mirror.mirror.Guid; 

                        if (!whitelist.Contains(guid))
                        {
                            mirrors.Remove(mirror);

                            // Mirrors that were never added have an empty Guid, so they are only
                            // dropped from the list and the manager is not asked to revert them.
                            if (guid != Guid.Empty)
                                context.MirrorManager.Revert(mirror.mirror);
                        }
                    }

                    mirrorsView.Refresh();

                    HasUnsavedChanges = false;
                    // After the list is updated, the main window closes, the context restarts, and
                    // this manager window closes last.
                    Application.Current.MainWindow?.Close();
                    context.Restart();
                    window?.Close();
                }

                return FuncCommand.New(Support.CanRevert(hasUnsavedChanges), _ => Execute());
            }
        }

        public ICommand SyncNowCommand
        {
            get
            {
                void Execute()
                    => _ = Support.TrySynchronizeMirrors(context, this);

                return FuncCommand.New(Support.CanSynchronizeMirrors(mirrors), _ => Execute());
            }
        }

        public ICommand LoadMirrorCommand
        {
            get
            {
                void Execute()
                {
                    var ofd = new OpenFileDialog();

                    ofd.Multiselect = true;
                    ofd.CheckFileExists = true;
                    ofd.InitialDirectory = Path.GetDirectoryName(MirrorAppExtensions.MirrorsFile);
                    ofd.Filter = "Mirror config files|*.mirrorconfig.json";

                    if (ofd.ShowDialog() == true)
                    {
                        _ = MessageBox.Show($"Adding mirror config file/s not implemented. Do you want me to add file/s {string.Join(" and ", ofd.FileNames)} to the collection of mirrors?", "Sorry",MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }

                return FuncCommand.New(_ => Support.IsTest(), _ => Execute());
            }
        }

        public ICommand ExportCommand
        {
            get
            {
                void Execute()
                {
                    var whitelist = FSharpList<Guid>.Cons(new Guid("daf5f58b-993b-411f-bad7-9ce520842905"), FSharpList<Guid>.Cons(new Guid("4cdfb91e-5bcd-4e2f-9169-8cac94d13d3b"), FSharpList<Guid>.Cons(new Guid("bb80ad91-3143-403f-a251-930163739220"), FSharpList<Guid>.Cons(new Guid("ce035ece-4cef-45ce-89e4-573ecc5ef1a8"), FSharpList<Guid>.Cons(new Guid("b4e4f6d1-5225-4ec9-9960-9300be622eef"), FSharpList<Guid>.Empty)))));
                    var whitelisted = mirrors.Where(m => whitelist.Contains(m.mirror.Guid)).ToList();

                    if (whitelisted.Count < mirrors.Count)
                    {
                        _ = MessageBox.Show("This is only a backup function (and has been tested with NAV 2017 and NAV 2018 - No guaranties it works with NAV 2020 or NAV 2021 and higher).\n\nIf you like to to move the mirror configurations between computers, you should upgrade to the latest version of Prism."
                            , "This is a demo version"
                            , MessageBoxButton.OK
                            , MessageBoxImage.Information
                            );
                    }

                        var saving = new ObservableCollection<MirrorViewModel>(whitelisted);
                        // For example, a mirrors file in C:\a\b\c splits into four parts and the
                        // last is dropped, leaving three. Sub then receives 6 as exportLength.
                        var filter = Path.GetDirectoryName(MirrorAppExtensions.MirrorsFile).Split(Path.DirectorySeparatorChar).ToList();

                        filter = filter.GetRange(index: 0, count: filter.Count - 1);

                        // Recurses through every subdirectory of exportPath and calls Export on
                        // each with the existing FinSqlPath files of the kept mirrors.
                        void Sub(int exportLength, string exportPath)
                        {
                            var files = ListModule.OfSeq(saving.Select(m => m.mirror.FinSqlPath).Where(p => System.IO.File.Exists(p)));

                            Export(files, exportLength, filter, exportPath);

                            foreach (var directory in Directory.EnumerateDirectories(exportPath))
                                Sub(exportLength, directory);
                        }
                        
                        // The walk starts from each top-level directory under the configured
                        // CONFIGURATION_DIRECTORY.
                        foreach (var directory in Directory.EnumerateDirectories(context.NavdevConfig.CONFIGURATION_DIRECTORY))
                            Sub(filter.Count * 2, directory);
                }

                return FuncCommand.New(_ => Support.CanExport(), _ => Execute());
            }
        }

        public ICommand ImportCommand
        {
            get
            {
                void Execute()
                {
                }

                return FuncCommand.New(_ => Support.IsTest(), _ => Execute());
            }
        }

        public ICommand SynchronizeMirrorsCommand
        {
            get
            {
                void Execute()
                {
                }

                return FuncCommand.New(_ => Support.IsTest(), _ => Execute());
            }
        }

        public ICommand MirrorManagerCommand
        {
            get
            {
                void Execute()
                {
                    var manager = context.MirrorSynchronizerScheduler;

                    // The scheduler is stopped before the manager window opens.
                    manager.Stop();

                    try
                    {
                        _ = Task.Delay(10);
                    }
                    catch (Exception e)
                    {
                        Log.Error(e.StackTrace);
                    }

                    OpenWindow(new MirrorManagerWindowViewModel(context, this));
                }

                return FuncCommand.New(_ => Support.IsTest(), _ => Execute());
            }
        }

        /// <summary>
        /// Removes the child without refreshing the view. Callers that need the list redrawn call
        /// RefreshMirrorViewModelList.
        /// </summary>
        void IMirrorMaster<MirrorViewModel>.RemoveMirrorViewModel(MirrorViewModel viewModel)
            => _ = mirrors.Remove(viewModel);

        /// <summary>
        /// Called by children on each edit or deletion. It bumps the counter and sets the flag,
        /// which re-raises the command properties.
        /// </summary>
        void IMirrorMaster<MirrorViewModel>.MirrorViewModelUpdated()
        {
            changes += 1;
            HasUnsavedChanges = true;
        }

        void IMirrorMaster<MirrorViewModel>.RefreshMirrorViewModelList()
            => mirrorsView.Refresh();

        /// <summary>
        /// Returns whether the caller may proceed: Yes saves first, No discards, and Cancel stops.
        /// Without unsaved changes it proceeds immediately.
        /// </summary>
        bool IMirrorMaster<MirrorViewModel>.CheckUnsavedChanges()
        {
            if (HasUnsavedChanges)
            {
                var result = MessageBox.Show("There are unsaved changes to one or more mirrors.\n\nDo you want to save these first?"
                    , "Unsaved changes exist!"
                    , MessageBoxButton.YesNoCancel
                    , MessageBoxImage.Warning);

                switch (result)
                {
                    case MessageBoxResult.Cancel:
                        return false;

                    case MessageBoxResult.Yes:
                        SaveCommand.Execute(null);
                        return true;

                    case MessageBoxResult.No:
                        return true;

                    default:
                        // Any result other than Yes, No or Cancel throws.
                        throw new Exception("Unexpected discriminator");
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the first child with a matching Guid. An empty Guid matches the first unsaved
        /// new mirror, because all new mirrors share it.
        /// </summary>
        FSharpOption<MirrorViewModel> IMirrorMaster<MirrorViewModel>.TryFindUnsavedMirror(Guid mirrorId)
            => SeqModule.TryFind(FuncConvert.FromFunc<MirrorViewModel, bool>(value => value.mirror.Guid == mirrorId), mirrors);
    }
}
