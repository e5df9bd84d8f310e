/*
 * Presents a package cache agent to a WPF view. It exposes the cache path as display text, the
 * package list, the total size and the selected package. It also builds two wipe commands whose
 * can-execute and execute logic come from Diagnostic functions that are given this view model.
 * Each change goes through SetAndThen, and a real change raises notifications for the properties
 * derived from it so bindings re-read them.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public partial class PackageCacheAgentViewModel : ViewModel
    {
        // fields
        internal IApp context;
        internal IPackageCacheAgent agent;
        internal FSharpRef<PackageCacheAgentViewModel> @this;
        internal ObservableCollection<PackageCacheModuleAgentViewModel> packages;
        internal PackageCacheModuleAgentViewModel selectedPackage;
        internal DataLengthViewModel totalSize;

        // properties
        public Boolean HasDefaultPackageCachePath {
            // True when the PackageCachePath value returned by PrismSettings equals the default
            // directory, compared ignoring case under the invariant culture, so a setting that
            // differs only in letter case still counts as the default.
            get {
                PrismSettings prismSettings = PrismSettings.Instance;
                return
                    PackageConstants.DefaultPackageCacheDirectory.Equals(
                    prismSettings.GetOrDefault(PackageConstants.DefaultPackageCacheDirectory, "PackageCachePath")
                , StringComparison.InvariantCultureIgnoreCase);
            }
        }
        public String VisualPackageCachePath {
            get {
                // Shows the word Default instead of the full path when the setting matches the
                // default directory; otherwise it shows the configured path itself.
                if (this.HasDefaultPackageCachePath)
                    return "Default";
                else 
                    return PrismSettings.Instance.GetOrDefault(PackageConstants.DefaultPackageCacheDirectory, "PackageCachePath");
            }
        }
        public ObservableCollection<PackageCacheModuleAgentViewModel> Packages {
            get =>
                this.packages;
        }
        public DataLengthViewModel TotalSize {
            get =>
                this.totalSize;
            set {
                // TotalSizeInBytes is derived from totalSize, so it is announced only when
                // SetAndThen reports an actual change.
                if (this.SetAndThen(ref this.totalSize, value, "TotalSize")) {
                    // update fields
                    this.OnPropertyChanged("TotalSizeInBytes");
                }
            }
        }
        public Int64 TotalSizeInBytes {
            get =>
                this.totalSize.LengthInBytes;
        }

        // command properties
        public PackageCacheModuleAgentViewModel SelectedPackage {
            get =>
                this.selectedPackage;
            set {
                // Each command getter builds a new FuncCommand on every read, so notifying both
                // command properties makes bindings fetch fresh commands and re-query their
                // can-execute state for the new selection.
                if (this.SetAndThen(ref this.selectedPackage, value, "SelectedPackage")) {
                    // update commands
                    this.OnPropertiesChanged("SelectedPackage", "HasSelectedPackage", "WipeSelectedPackageCommand", "WipeAllPackagesCommand");
                }
            }
        }
        public Boolean HasSelectedPackage {
            get =>
                this.selectedPackage is null == false;
        }
        public ICommand WipeSelectedPackageCommand {
            get {
                // The can-execute function is taken once for each command instance. The execute
                // path below asks Diagnostic for the wipe function only when the command actually
                // runs.
                FSharpFunc<Object, Boolean> canExecute = Diagnostic.CanWipeSelectedPackage<Object>(this);
                FSharpFunc<Object, Unit> execute = FSharpFunc<Object, Unit>.FromConverter(input =>
                        Diagnostic.WipeSelectedPackage<object>(this).Invoke(input));
                return new FuncCommand(
                    canExecute,
                    execute
                );
            }
        }
        public ICommand WipeAllPackagesCommand {
            get {
                FSharpFunc<Object, Boolean> canExecute = Diagnostic.CanWipeAllPackages<Object>(this);
                FSharpFunc<Object, Unit> execute = FSharpFunc<Object, Unit>.FromConverter(input =>
                        Diagnostic.WipeAllPackages<object>(this).Invoke(input));
                return new FuncCommand(
                    canExecute,
                    execute
                );
            }
        }
    }
}
