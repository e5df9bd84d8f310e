/*
 * Backs the editing UI for one mirror configuration. Each property reads from the Mirror record in
 * the mirror field and writes by passing a With… result to SetMirror, then raises property-change
 * notifications so bindings and dependent commands refresh. Edits stay in memory until Save, which
 * adds, updates or deletes the record in context.MirrorManager depending on its Guid, its
 * Importing flag and the deleted field. A master collection (IMirrorMaster) is told about
 * deletions and removals so it can track unsaved changes and refresh its list. The status helpers
 * query the manager and synchronizer each time they run and leave their results in fields for the
 * view.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using static Vallavan.Basis.Text;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public partial class MirrorViewModel : ViewModel
    {
        /// <summary>
        /// Manager window that ReInitializeCommand closes after restarting the context; it is also
        /// handed to each view model opened from this one.
        /// </summary>
        internal Window? mirrorManagerwindow;

        internal IMirrorMaster<MirrorViewModel> master;
        internal IApp context;
        internal Mirror mirror;

        /// <summary>
        /// Marks the mirror for deletion. Nothing leaves the manager until Save runs, and
        /// DeleteCommand is disabled once this is set.
        /// </summary>
        internal bool deleted;

        /// <summary>
        /// Returns false as soon as a required field is blank. An adapter named "TestAdapter" skips
        /// the database checks. For example, DbServer "SQL1", DbName "" and adapter "X" give false
        /// at the DbName check.
        /// </summary>
        internal bool IsTestPossible
        {
            get
            {
                static bool e(string s)
                    => string.IsNullOrWhiteSpace(s);

                if (e(NavAdapter.Name))
                    return false;

                if (string.Equals(NavAdapter.Name, "TestAdapter"))
                    return true;

                if (e(DbServer))
                    return false;

                if (e(DbName))
                    return false;

                // A password without a user id is rejected, but both blank is allowed.
                if (!e(DbPassword) && e(DbUserId))
                    return false;
                
                if (e(FinSqlPath))   
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Save has three outcomes: delete when flagged, add when the mirror is new or importing,
        /// and update otherwise.
        /// </summary>
        public void Save()
        {
            if (deleted)
            {
                // A flagged mirror with an empty Guid was never added, so the manager is not
                // called and it is not removed from the master list here.
                if (mirror.Guid != Guid.Empty)
                {
                    context.MirrorManager.Delete(mirror);
                    master.RemoveMirrorViewModel(this); 
                }

                return;
            }

            if (mirror.Guid == Guid.Empty || mirror.Importing)
            {
                // Rebuilds the record from its current fields with false as the second constructor
                // argument, then keeps the Mirror returned by Add in place of the old one.
                mirror = context.MirrorManager.Add(new Mirror(mirror.Guid, false, mirror.Name, mirror.FinSqlPath, mirror.DbServer, mirror.DbName, mirror.DbUserId, mirror.DbPassword, mirror.NavServerName, mirror.NavServerInstance, mirror.NavServerManagementPort, mirror.NavAdapter, mirror.SynchronizationEnabled, mirror.ObjectRanges, mirror.VersionExclusions));
                _ = MirrorStatusUpdated;
            }
            else
                context.MirrorManager.Update(mirror);
        }

        /// <summary>
        /// Falls back from Name to the server and database. For example, Name "", DbServer "SQL1"
        /// and DbName "" give "SQL1.?".
        /// </summary>
        public string HeaderLabel
        {
            get
            {
                if (Name != "")
                    return Name;
                
                if (DbServer != "" && DbName != "")
                    return DbServer + "." + DbName;

                if (DbServer != "")
                    return DbServer + ".?";
                
                if (DbName != "")
                    return "?." + DbName;

                return "<New Mirror>";
            }
        }

        internal bool isSelected;

        public string FinSqlPath
        {
            get => mirror.FinSqlPath;

            set
            {
                // The path is stored before the version is read. If no adapter supports the
                // detected version, the exception is thrown after the new path is already set.
                SetMirror(mirror.WithFinSqlPath(value));

                setNavVersion(value, silently: true);

                if (navVersion != null)
                {
                    var defaultNavAdapter = navVersion.Value.DefaultNavAdapter;

                    if (defaultNavAdapter != null)
                        NavAdapter = defaultNavAdapter.Value;
                    else
                        throw new Exception($"This version of NAV ({navVersion.Value.productVersion}) is not supported by any NAV adapters");

                    // A version without service tier support has its NAV server settings cleared
                    // through ResetNavServer.
                    if (!navVersion.Value.SupportsServiceTier)
                        ResetNavServer();
                }

                // The command properties build a new command on each read, so raising their names
                // makes bindings fetch one with a freshly evaluated CanExecute.
                OnPropertyChanged("FinSqlPath");
                OnPropertyChanged("ServiceTierEnabled");
                OnPropertyChanged("SelectServiceTierDialogCommand");
            }
        }

        public string DbServer
        {
            get => mirror.DbServer;

            set
            {
                // Setting the same value returns early, so an unchanged server does not clear the
                // NAV server settings.
                if (string.Equals(mirror.DbServer, value))
                    return;
                
                // A new database server resets the NAV server through ResetNavServer, and the
                // header label is re-raised because it is built from DbServer.
                SetMirror(mirror.WithDbServer(value));

                ResetNavServer();

                OnPropertyChanged("DbServer");
                OnPropertyChanged("HeaderLabel");
                OnPropertyChanged("SelectServiceTierDialogCommand");
            }
        }

        public string DbName
        {
            get => mirror.DbName;

            set
            {
                if (string.Equals(mirror.DbName, value))
                    return;

                SetMirror(mirror.WithDbName(value));

                ResetNavServer();

                OnPropertyChanged("DbName");
                OnPropertyChanged("HeaderLabel");
                OnPropertyChanged("SelectServiceTierDialogCommand");
            }
        }

        /// <summary>
        /// These fields are written by SetOpenStatusColor and SetOpenStatusTooltip and read by the
        /// view.
        /// </summary>
        internal Brush openStatusColor;
        internal string openStatusTooltip;

        internal TextBlock statusText;

        /// <summary>
        /// Builds a new TextBlock and replaces statusText with it. If no synchronization is running
        /// and Status returns null, the block is left empty.
        /// </summary>
        internal void SetStatusUI()
        {
            var status = context.MirrorManager.Status(mirror);
            var block = new TextBlock();
            Run? run = null;

            // A running synchronization takes precedence over whatever status the manager has
            // stored.
            if (context.MirrorSynchronizerStatus.IsSynchronizingMirror(mirror))
            {
                run = new Run("Synchronization in progress");
                run.Foreground = Brushes.Blue;
                run.FontWeight = FontWeights.Bold;

                block.Inlines.Add(run);
            }
            else if (status != null)
            {
                switch (status.Value)
                {
                    case MirrorStatus.Uninitialized:
                        run = new Run("Not synchronized, yet. Press 'sync now' button,");
                        run.Foreground = Brushes.Blue;
                        run.FontWeight = FontWeights.Bold;

                        block.Inlines.Add(run);

                        block.Inlines.Add(new LineBreak());

                        run = new Run("or wait until next scheduled synchronization");
                        run.Foreground = Brushes.Blue;
                        run.FontWeight = FontWeights.Bold;

                        block.Inlines.Add(run);
                        break;
                    
                    case MirrorStatus.Ok ok:
                        run = new Run("Ok");
                        run.Foreground = Brushes.Green;
                        run.FontWeight = FontWeights.Bold;

                        var run2 = new Run(", last synchronized " + ok.Item.InStatic());

                        block.Inlines.Add(run);
                        block.Inlines.Add(run2);
                        break;

                    case MirrorStatus.Error error:
                        var message = error.Item2;

                        run = new Run("Error");
                        run.Foreground = Brushes.Red;
                        run.FontWeight = FontWeights.Bold;

                        // One detail string is shared by the "View details" and "Copy to
                        // clipboard" links, so both show the same text.
                        var s = $"Message:{Environment.NewLine}{message.Message}{Environment.NewLine}{Environment.NewLine}Details:{Environment.NewLine}{message.Details}{Environment.NewLine}{Environment.NewLine}Strack trace:{Environment.NewLine}{message.StackTrace}";

                        run2 = new Run(" when last synchronized (" + error.Item1.InStatic() + ")");

                        block.Inlines.Add(run);
                        block.Inlines.Add(run2);

                        block.Inlines.Add(new LineBreak());

                        block.AddLink("View details", "Click to see error details", () => OpenWindow(new ColorMessageViewModel(s)));

                        block.Inlines.Add(new Run(" | "));

                        block.AddLink("Copy to clipboard", "Copy error details to clipboard", () => Clipboard.SetText(s));
                        
                        block.Inlines.Add(new Run(" | "));
                        
                        block.AddLink("Troubleshoot", "Browse Veltrano's trouble shooting page", () => NavigateTo("https://veltrano.example/user-manual/troubleshooting/#troubleshooting-synchronization-errors"));

                        break;
                }
            }

            statusText = block;
        }

        /// <summary>
        /// Gray covers both the null status and any unmatched case.
        /// </summary>
        internal void SetOpenStatusColor()
        {
            var status = context.MirrorManager.Status(mirror);

            if (status == null)
            {
                openStatusColor = Brushes.Gray;
                return;
            }

            switch (status.Value)
            {
                case MirrorStatus.Uninitialized:
                    openStatusColor = Brushes.Gray;
                    break;

                case MirrorStatus.Ok:
                    openStatusColor = Brushes.Green;
                    break;

                case MirrorStatus.Error:
                    openStatusColor = Brushes.Red;
                    // The Error case also sets the tooltip here, so calling this method alone
                    // still gives failed mirrors a tooltip.
                    openStatusTooltip = "Last synchronization failed - see Mirror Manager for details";
                    break;

                default:
                    openStatusColor = Brushes.Gray;
                    break;
            }
        }

        internal void SetOpenStatusTooltip()
        {
            var status = context.MirrorManager.Status(mirror);

            if (status == null)
            {
                openStatusTooltip = "";
                return;
            }

            switch (status.Value)
            {
                case MirrorStatus.Uninitialized:
                    openStatusTooltip = "Not synchronized, yet";
                    break;

                case MirrorStatus.Ok:
                    openStatusTooltip = "Last synchronization was successful";
                    break;

                case MirrorStatus.Error:
                    openStatusTooltip = "Last synchronization failed - see Mirror Manager for details";
                    break;

                default:
                    openStatusTooltip = "";
                    break;
            }
        }

        internal Window? selectServiceTierWindow;

        /// <summary>
        /// Stays null (an F# None) until setNavVersion sets it, which is why readers compare it
        /// with null.
        /// </summary>
        internal FSharpOption<NavVersion> navVersion;

        /// <summary>
        /// Only stores its arguments. Version detection waits until FinSqlPath or
        /// ServiceTierEnabled is read or set.
        /// </summary>
        internal MirrorViewModel(IApp context, IMirrorMaster<MirrorViewModel> master, Mirror mirror, Window mirrorManagerWindow)
        {
            this.context = context;
            this.master = master;
            this.mirror = mirror;
            this.mirrorManagerwindow = mirrorManagerWindow;
        }

        /// <summary>
        /// Reading this property calls setNavVersion non-silently whenever a path is present, so a
        /// binding refresh can re-detect the version.
        /// </summary>
        public bool ServiceTierEnabled
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(mirror.FinSqlPath))
                    setNavVersion(mirror.FinSqlPath, silently: false);

                if (navVersion != null)
                    return navVersion.Value.SupportsServiceTier;
                
                return false;
            }
        }
        
        public string ObjectRanges
        {
            get => Vallavan.Basis.Text.__nd5d4243e5309a4e96974c209(mirror.ObjectRanges, "|");

            set
            {
                // Input text goes through ObjectFilter.Parse, and only the ranges produced by
                // AsMirrorObjectRanges are stored.
                var filter = global::Vallavan.Syntax.ObjectFilter.Parse(value);

                var ranges = filter.AsMirrorObjectRanges;

                SetMirror(mirror.WithObjectRanges(ranges));

                OnPropertyChanged("ObjectRanges");
            }
        }

        public string VersionExclusions
        {
            get => Vallavan.Basis.Text.__nd5d4243e5309a4e96974c209(mirror.VersionExclusions, "|");

            set
            {
                // Input text goes through TextFilter.Parse, and AsStrings becomes the new
                // exclusion list.
                var filter = global::Vallavan.Basis.TextFilterModule.TextFilter.Parse(value);

                var strings = filter.AsStrings;

                SetMirror(mirror.WithVersionExclusions(strings));

                OnPropertyChanged("VersionExclusions");
            }
        }

        public ICommand SelectServiceTierDialogCommand
        {
            get
            {
                // Enabled only while setNavVersion reports the current FinSqlPath as valid.
                bool CanExecute()
                    => setNavVersion(FinSqlPath, silently: true).Valid;

                void Execute()
                {
                    // If selectServiceTierWindow was never set, the dialog is owned by the
                    // application's main window.
                    var window = MirrorWindows.SelectServiceTier(context, this);

                    var owner = selectServiceTierWindow;

                    // Was a owner window specified?
                    if (owner == null)
                        // Use the main window as the owner
                        owner = Application.Current.MainWindow;

                    // Was the owner window found?
                    if (owner != null)
                    {
                        // Set owner window
                        window.Owner = owner;

                        // Center the new window on the owner window
                        window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    }

                    // Show the window              
                    window.Show();
                }

                return FuncCommand.New(_ => CanExecute(), _ => Execute());
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                // Only flags the mirror and notifies the master, which marks unsaved changes and
                // refreshes the list. Removal happens on Save.
                void Execute()
                {
                    deleted = true;
                    master.MirrorViewModelUpdated();
                    master.RefreshMirrorViewModelList();
                }

                bool CanExecute()
                    => !deleted;

                return FuncCommand.New(_ => CanExecute(), _ => Execute());
            }
        }

        public ICommand ReInitializeCommand
        {
            get
            {
                bool CanExecute()
                    => true;

                void Execute()
                {
                    // Setting deleted first makes Save take its delete branch before the
                    // application restarts and the manager window closes.
                    deleted = true;
                    Save();
                    Application.Current.MainWindow?.Close();
                    context.Restart();
                    mirrorManagerwindow?.Close();
                }

                return FuncCommand.New(_ => CanExecute(), _ => Execute());
            }
        }

        public ICommand TestCommand
        {
            get
            {
                // Enabled exactly when IsTestPossible holds, so the test window never opens with
                // missing connection fields.
                bool CanExecute()
                    => IsTestPossible;

                void Execute()
                {
                    var window = new TestResultViewModel(context, this);

                    OpenWindow(window);
                }

                return FuncCommand.New(_ => CanExecute(), _ => Execute());
            }
        }

        public ICommand OpenCommand
        {
            get
            {
                void Execute()
                    => OpenWindow(new MirrorViewModel(context, master, mirror, mirrorManagerwindow));

                bool CanExecute()
                    => false;

                return FuncCommand.New(_ => CanExecute(), _ => Execute());
            }
        }            

        public ICommand OpenMirrorCommand
        {
            get
            {
                // Opens a second view model over the same mirror record and master. It is enabled
                // only when Support.IsTest() returns true.
                void Execute()
                    => OpenWindow(new MirrorViewModel(context, master, mirror, mirrorManagerwindow));

                return FuncCommand.New(_ => Support.IsTest(), _ => Execute());
            }
        }

        public ICommand LookupFinSqlCommand
        {
            get
            {
                void Execute()
                {
                    // The development client is looked up as its program file.
                    var window = new Microsoft.Win32.OpenFileDialog { Filter = "Development client|finsql.exe", CheckFileExists = true };

                    if (window.ShowDialog() == true)
                        FinSqlPath = window.FileName;
                }

                return FuncCommand.New(_ => Support.IsTest(), _ => Execute());
            }
        }
    }
}
