using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Windows;

namespace IxdaRio.Mvvm.ViewModels.Windows
{
    public sealed partial class DownloadSymbolsProgressWindowViewModel : WindowViewModel
    {
        public DownloadSymbolsProgressWindowViewModel(
            IEscapeClosesWindow escapeClosesWindow,
            string windowTitle = "Download Progress")
            : base(escapeClosesWindow, windowTitle)
        { }

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(Progress))]
        private int progressMax;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(Progress))]
        private int progressValue;

        public string Progress => $"({ProgressValue} of {ProgressMax})";

        [ObservableProperty]
        private string fileName = "";

        /// <summary>
        /// Zero or a negative total means the count is not known yet, so the bar runs
        /// indeterminate.
        /// </summary>
        public bool IsIndeterminate => ProgressMax <= 0;

        public record DownloadProgress(int TotalCount, int Count, string FileName);

        public IProgress<DownloadProgress> ProgressHandler
        {
            get
            {
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'Progress<T>' is unsupported on: 'tvos', ...
                // Dispatcher.Invoke blocks until the UI thread has built the instance, so this
                // getter may be read from a worker thread.
                return Application.Current.Dispatcher.Invoke(() =>
                {
                    // The Progress class must be created on the UI thread, so that its sync context is the UI thread.

                    return new Progress<DownloadProgress>(progress =>
                    {
                        // We're okay with all of the property increments firing PropertyChanged, because it all happens in one shot and
                        // should be fine.

                        ProgressMax = progress.TotalCount;
                        ProgressValue = progress.Count;
                        FileName = progress.FileName;
                        // IsIndeterminate depends on ProgressMax but has no generated
                        // notification, so it is raised here after each report.
                        OnPropertyChanged(nameof(IsIndeterminate));
                    });
                });
#pragma warning restore CA1416 // Validate platform compatibility
            }
        }
    }
}
