using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    public partial class MirrorViewModel
    {
        /// <summary>
        /// Replaces the edited copy and tells the owner that there are unsaved changes.
        /// </summary>
        internal void SetMirror(Mirror value)
        {
            mirror = value;
            master.MirrorViewModelUpdated();
        }

        /// <summary>
        /// Reads the client version from the path into navVersion; Valid tells whether a version was
        /// found. Unless silent, a path without a version is logged.
        /// </summary>
        internal (bool Valid, FSharpOption<NavVersion> Version) setNavVersion(string finSqlPath, bool silently)
        {
            navVersion = NavVersion.OfFinSqlPath(finSqlPath);
            if (navVersion == null && !silently)
                Log.Warning("No NAV development client version found at {FinSqlPath}", finSqlPath);
            return (navVersion != null, navVersion);
        }

        public NavAdapterKind NavAdapter
        {
            get => NavAdapterKind.OfName(mirror.NavAdapter);
            set
            {
                SetMirror(mirror.WithNavAdapter(value.Name));
                OnPropertyChanged("NavAdapter");
                OnPropertyChanged("TestCommand");
            }
        }

        /// <summary>
        /// Clears the service tier the mirror was attached to.
        /// </summary>
        internal void ResetNavServer()
        {
            SetMirror(mirror.WithNavServerName("").WithNavServerInstance("").WithNavServerManagementPort(0));
            OnPropertyChanged("NavServerName");
            OnPropertyChanged("NavServerInstance");
            OnPropertyChanged("NavServerManagementPort");
        }

        public string Name
        {
            get => mirror.Name;
            set
            {
                if (string.Equals(mirror.Name, value))
                    return;
                SetMirror(mirror.WithName(value));
                OnPropertyChanged("Name");
                OnPropertyChanged("HeaderLabel");
            }
        }

        public string DbUserId
        {
            get => mirror.DbUserId;
            set
            {
                SetMirror(mirror.WithDbUserId(value));
                OnPropertyChanged("DbUserId");
            }
        }

        public string DbPassword
        {
            get => mirror.DbPassword;
            set
            {
                SetMirror(mirror.WithDbPassword(value));
                OnPropertyChanged("DbPassword");
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set => Set(ref isSelected, value, nameof(IsSelected));
        }

        public TextBlock StatusText => statusText;
        public System.Windows.Media.Brush OpenStatusColor => openStatusColor;
        public string OpenStatusTooltip => openStatusTooltip;

        /// <summary>
        /// Rebuilds the status text, colour and tooltip from the manager's status of the mirror.
        /// </summary>
        internal Unit MirrorStatusUpdated
        {
            get
            {
                SetStatusUI();
                SetOpenStatusColor();
                SetOpenStatusTooltip();
                OnPropertyChanged("StatusText");
                OnPropertyChanged("OpenStatusColor");
                OnPropertyChanged("OpenStatusTooltip");
                return null;
            }
        }

        internal void OpenWindow(object viewModel) => MirrorWindows.Open(viewModel, mirrorManagerwindow);

        internal static void NavigateTo(string url) =>
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
    }

    public partial class MirrorsViewModel
    {
        internal void OpenWindow(object viewModel) => MirrorWindows.Open(viewModel, window);

        /// <summary>
        /// Writes a mirror config file (*.mirrorconfig.json, the files LoadMirrorCommand picks) into
        /// exportPath for each mirror whose development client is one of the files. The file is named
        /// by the client's folders below the common root (filter), cut to exportLength characters;
        /// the database password is not written.
        /// </summary>
        internal void Export(Microsoft.FSharp.Collections.FSharpList<string> files, int exportLength, System.Collections.Generic.List<string> filter, string exportPath)
        {
            foreach (var model in mirrors.Where(m => !m.deleted && files.Contains(m.mirror.FinSqlPath)))
            {
                var m = model.mirror;
                var folders = (Path.GetDirectoryName(m.FinSqlPath) ?? "").Split(Path.DirectorySeparatorChar).Skip(filter.Count);
                var name = string.Join("_", folders.Append(m.Name));
                if (exportLength > 0 && name.Length > exportLength)
                    name = name.Substring(name.Length - exportLength);
                foreach (var bad in Path.GetInvalidFileNameChars())
                    name = name.Replace(bad, '_');
                var config = new
                {
                    m.Guid, m.Name, m.FinSqlPath, m.DbServer, m.DbName, m.DbUserId, m.NavServerName, m.NavServerInstance,
                    m.NavServerManagementPort, m.NavAdapter, m.SynchronizationEnabled,
                    ObjectRanges = m.ObjectRanges.Select(r => new[] { r.From, r.To }).ToArray(),
                    VersionExclusions = m.VersionExclusions.ToArray()
                };
                File.WriteAllText(Path.Combine(exportPath, name + ".mirrorconfig.json"),
                    System.Text.Json.JsonSerializer.Serialize(config, new System.Text.Json.JsonSerializerOptions { WriteIndented = true }));
            }
        }
    }

    internal static class MirrorWindows
    {
        /// <summary>
        /// Shows the view model in a window of its own: the mirror manager in its window, any other
        /// view model as content that WPF shows through the data template of its type.
        /// </summary>
        internal static void Open(object viewModel, Window? owner)
        {
            Window window = viewModel is MirrorManagerWindowViewModel
                ? new Views.Windows.MirrorManagerWindow()
                : new Window { Content = viewModel, SizeToContent = SizeToContent.WidthAndHeight };
            window.DataContext = viewModel;
            window.Owner = owner ?? Application.Current?.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Show();
        }

        /// <summary>
        /// The service tier window for a mirror: it lists the service tiers the stored mirrors use,
        /// and the tier selected when the window closes becomes the mirror's service tier.
        /// </summary>
        internal static Views.Windows.SelectServiceTierWindow SelectServiceTier(IApp context, MirrorViewModel viewModel)
        {
            var tiers = context.MirrorManager.Mirrors.Seq
                .Where(m => !string.IsNullOrEmpty(m.NavServerName))
                .Select(m => new NavServiceTier(m.NavServerName, m.NavServerInstance, m.NavServerManagementPort))
                .GroupBy(t => t.ToString()).Select(g => g.First())
                .ToList();
            var window = new Views.Windows.SelectServiceTierWindow { Title = "Select service tier" };
            window.ServiceTiersGrid.ItemsSource = tiers;
            window.Closed += (_, _) =>
            {
                if (window.ServiceTiersGrid.SelectedItem is NavServiceTier tier)
                {
                    viewModel.SetMirror(viewModel.mirror.WithNavServerName(tier.ServerName).WithNavServerInstance(tier.ServerInstance)
                        .WithNavServerManagementPort(tier.ManagementServicesPort));
                    viewModel.OnPropertyChanged("NavServerName");
                    viewModel.OnPropertyChanged("NavServerInstance");
                    viewModel.OnPropertyChanged("NavServerManagementPort");
                }
            };
            return window;
        }

        /// <summary>
        /// Adds a clickable text with a tooltip to the block.
        /// </summary>
        internal static void AddLink(this TextBlock block, string text, string toolTip, Action onClick)
        {
            var link = new Hyperlink(new Run(text)) { ToolTip = toolTip };
            link.Click += (_, _) => onClick();
            block.Inlines.Add(link);
        }

        /// <summary>
        /// The time as local time in the current culture.
        /// </summary>
        internal static string InStatic(this DateTime time) =>
            time.ToLocalTime().ToString("g", CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Guards of the mirror manager's commands. The mirror manager belongs to the C/AL-era
    /// synchronization, which this build only enables in test builds.
    /// </summary>
    internal static class Support
    {
        internal static bool IsTest() => VallavanSiteSymbols.IsTest;

        internal static Func<object?, bool> CanNewMirror(IApp context)
        {
            var can = IsTest();
            return _ => can;
        }

        internal static Func<object?, bool> CanSave(bool hasUnsavedChanges) => _ => hasUnsavedChanges;

        internal static Func<object?, bool> CanRevert(bool hasUnsavedChanges) => _ => hasUnsavedChanges;

        internal static bool CanExport() => IsTest();

        internal static Func<object?, bool> CanSynchronizeMirrors(ObservableCollection<MirrorViewModel> mirrors) =>
            _ => mirrors.Any(m => !m.deleted && m.mirror.SynchronizationEnabled);

        /// <summary>
        /// The object text file a mirror's synchronization writes.
        /// </summary>
        internal static string MirrorObjectFile(Mirror mirror) =>
            Path.Combine(Vallavan.Basis.PrismEnv.LocalDataPath, "Mirrors", mirror.Guid.ToString("N") + ".txt");

        /// <summary>
        /// Exports the objects of every enabled, stored mirror through its adapter into the
        /// mirror's object file, on a background thread, and records each outcome as the mirror's
        /// status. True when all succeeded.
        /// </summary>
        internal static Task<bool> TrySynchronizeMirrors(IApp context, MirrorsViewModel viewModel)
        {
            var targets = viewModel.mirrors.Where(m => !m.deleted && m.mirror.SynchronizationEnabled && m.mirror.Guid != Guid.Empty).ToList();
            var manager = context.MirrorManager;
            viewModel.SynchronizationStatus = $"Synchronizing {targets.Count} mirror(s)";
            var ui = TaskScheduler.FromCurrentSynchronizationContext();
            return Task.Run(() =>
            {
                var all = true;
                var synchronizer = context.MirrorSynchronizerScheduler;
                var token = synchronizer.Token;
                foreach (var target in targets)
                {
                    if (token.IsCancellationRequested)
                        break;
                    var mirror = target.mirror;
                    MirrorStatus status;
                    synchronizer.Begin(mirror);
                    try
                    {
                        var file = MirrorObjectFile(mirror);
                        Directory.CreateDirectory(Path.GetDirectoryName(file)!);
                        File.Delete(file);
                        var adapter = NavAdapterFactory.Create(mirror);
                        try
                        {
                            adapter.ExportObjects(file);
                        }
                        finally
                        {
                            (adapter as IDisposable)?.Dispose();
                        }
                        status = MirrorStatus.NewOk(DateTime.UtcNow);
                    }
                    catch (Exception e)
                    {
                        all = false;
                        Log.Error(e, "Synchronizing mirror {Mirror} failed", target.HeaderLabel);
                        status = MirrorStatus.NewError(DateTime.UtcNow, MirrorError.OfException(e));
                    }
                    finally
                    {
                        synchronizer.End(mirror);
                    }
                    manager.SetStatus(mirror, status);
                }
                return all;
            }).ContinueWith(t =>
            {
                viewModel.SynchronizationStatus = t.Result ? "Synchronized" : "Synchronization failed";
                foreach (var target in targets)
                    _ = target.MirrorStatusUpdated;
                return t.Result;
            }, ui);
        }
    }
}
