/*
 * Keeps the program's user-scoped preferences on top of the .NET application settings store, and
 * defines an exception for XAML resources that fail to load. Each setting property uses its own
 * member name as the storage key and reads through GetOrDefault, which supplies a fallback
 * whenever nothing usable is stored. Setters only change values in memory. Save stamps
 * LastUpdated, persists everything, updates the optional ApplicationData mirror, and then raises
 * SettingsChanged. All code reaches the settings through the one shared instance.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace IxdaRio
{
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public partial class PrismSettings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Backing F# event for SettingsChanged. Save triggers it after each completed save,
        /// passing null as F#'s unit value.
        /// </summary>
        internal global::Microsoft.FSharp.Control.FSharpEvent<global::Microsoft.FSharp.Core.Unit> settingsChanged = new global::Microsoft.FSharp.Control.FSharpEvent<global::Microsoft.FSharp.Core.Unit>();
        
        /// <summary>
        /// Fallback for CodeLineNumberColor when the stored text is missing or ColorCode.ParseExact
        /// rejects it.
        /// </summary>
        public static string DefaultLineNumberColor => "#C0C0C0";
        
        /// <summary>
        /// Returns the calling member's name. Inside a property accessor that is the property name,
        /// which also serves as the settings key. Renaming a property therefore changes its key and
        /// orphans any value stored under the old name.
        /// </summary>
        internal string Name([CallerMemberName] string memberName = "") => memberName;
        
        /// <summary>
        /// Looks up the raw indexer value under the caller's name. Unlike GetOrDefault, it applies
        /// no fallback, and it throws when the key is not a declared setting.
        /// </summary>
        internal object Get([CallerMemberName] string memberName = "") => this[memberName];

        /// <summary>
        /// The stored value of the setting <paramref name="key"/>, or <paramref name="defaultValue"/>
        /// when nothing was stored under it, the key is no declared setting, or the stored value
        /// cannot be read as a <typeparamref name="T"/>.
        /// </summary>
        public T GetOrDefault<T>(T defaultValue, string key)
        {
            // Declared before the try so the indexer result is still usable after the not-found
            // catch.
            object value;
            try
            {
                // Reading the indexer first makes sure the property value is loaded, so the
                // PropertyValues lookup below finds an entry for any declared key.
                value = this[key];
            }
            catch (global::System.Configuration.SettingsPropertyNotFoundException)
            {
                return defaultValue;
            }
            var stored = PropertyValues[key];
            // UsingDefaultValue means the store held nothing for this key. The caller's fallback
            // wins then, because these properties declare no DefaultSettingValue attributes.
            if (value == null || (stored != null && stored.UsingDefaultValue))
            {
                return defaultValue;
            }
            // A stored value of the requested type is returned as is, without conversion.
            if (value is T typed)
            {
                return typed;
            }
            try
            {
                // Converts with invariant culture. A stored string "42" read as int yields 42. A
                // stored "abc" throws FormatException, and a stored int -1 read as uint throws
                // OverflowException; both return the fallback. Other exception types propagate.
                return (T)Convert.ChangeType(value, typeof(T), global::System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return defaultValue;
            }
        }
        
        /// <summary>
        /// Exposes the F# event as a normal .NET event so C# code can subscribe with += and -=.
        /// </summary>
        public event global::Microsoft.FSharp.Control.FSharpHandler<global::Microsoft.FSharp.Core.Unit> SettingsChanged
        {
            add => settingsChanged.Publish.AddHandler(value);
            remove => settingsChanged.Publish.RemoveHandler(value);
        }
        
        internal bool defaultsEnsured = false;
        
        /// <summary>
        /// Order matters. LastUpdated is set before base.Save so the new stamp is written. The
        /// mirror runs only after the base save has finished. Handlers run last, so they see the
        /// saved state.
        /// </summary>
        public override void Save()
        {
            // Always update the LastUpdated date when we save the settings file
            this.LastUpdated = DateTime.Now;
            base.Save();
            
            // Write a copy of the settings to ApplicationData if the mirror is turned on
            var mirror = this.applicationDataMirror;
            // F# represents None as null, so a null option here means no mirror was configured.
            if (mirror != null)
            {
                mirror.Value.HandleConfigUpdated();
            }
            
            settingsChanged.Trigger(null);
        }
        
        // Set during startup if settings need to be mirrored to ApplicationData
        // in another location
        internal global::Microsoft.FSharp.Core.FSharpOption<LocalApplicationDataMirror> applicationDataMirror = global::Microsoft.FSharp.Core.FSharpOption<LocalApplicationDataMirror>.None;
        
        /// <summary>
        /// Replaces any earlier mirror. It affects only later Save calls and does not copy anything
        /// itself.
        /// </summary>
        public void SetApplicationDataMirror(LocalApplicationDataMirror mirror)
        {
            applicationDataMirror = global::Microsoft.FSharp.Core.FSharpOption<LocalApplicationDataMirror>.Some(mirror);
        }
        
        /// <summary>
        /// Created once when the type initializes. Instance always returns this same object.
        /// </summary>
        internal static PrismSettings settings = new PrismSettings();
        
        public static PrismSettings Instance => settings;
        
        /// <summary>
        /// Pattern for every stored setting below: the getter passes its inline fallback and Name()
        /// to GetOrDefault, and the setter writes the indexer. Nothing is persisted until Save.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        public string CodeCmdPath { get => GetOrDefault<string>("", Name()); set => this[Name()] = value; }
        
        /// <summary>
        /// Stored as text. When nothing usable is stored, the fallback is the serialized name of
        /// WorkspaceToPackageAndPropagated.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        public string PackageResolutionDepthString { get => GetOrDefault<string>(serializePackageResolutionDepth(PackageResolutionDepth.WorkspaceToPackageAndPropagated), Name()); set => this[Name()] = value; }
        
        /// <summary>
        /// Typed view over PackageResolutionDepthString with no storage of its own. An unrecognized
        /// string such as "Deep" parses to ValueNone and reads as WorkspaceToPackageAndPropagated.
        /// </summary>
        public PackageResolutionDepth PackageResolutionDepth { get => Microsoft.FSharp.Core.ValueOption.DefaultValue(PackageResolutionDepth.WorkspaceToPackageAndPropagated, tryParsePackageResolutionDepth(PackageResolutionDepthString)); set => PackageResolutionDepthString = serializePackageResolutionDepth(value); }
        
        [global::System.Configuration.UserScopedSetting()]
        public string PackageCachePath { get => GetOrDefault<string>(PackageConstants.DefaultPackageCacheDirectory, Name()); set => this[Name()] = value; }
        
        public string DefaultPackageCachePath => PackageConstants.DefaultPackageCacheDirectory;
        
        /// <summary>
        /// Reads by literal key, because Name() here would yield "HasDefaultPackageCachePath". The
        /// comparison ignores case, so a stored path that differs only in letter case still counts
        /// as the default.
        /// </summary>
        public bool HasDefaultPackageCachePath => PackageConstants.DefaultPackageCacheDirectory.Equals(GetOrDefault<string>(PackageConstants.DefaultPackageCacheDirectory, "PackageCachePath"), StringComparison.OrdinalIgnoreCase);
        
        [global::System.Configuration.UserScopedSetting()]
        public bool RememberCodeLineSelections { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool ShowCodeLineNumbers { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public string CodeLineNumberColor
        {
            get
            {
                // Passing null as the fallback leaves ParseExact to decide what happens when
                // nothing is stored. A null result selects DefaultLineNumberColor.
                var color = ColorCode.ParseExact(GetOrDefault<string>(null, Name()));
                if (color != null)
                {
                    return color.Value;
                }
                return DefaultLineNumberColor;
            }
            
            set => this[Name()] = value;
        }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool ShowCompilationUnitInToolTips { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public string DefaultTranslationLanguage { get => GetOrDefault<string>("", Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool IsToolbarButtonLabelVisible { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool SoftwareRenderingMode { get => GetOrDefault<bool>(false, Name()); set => this[Name()] = value; }

        /// <summary>Whether WPF renders in software only (the SoftwareRenderingMode setting).</summary>
        public bool UseSoftwareRendering => SoftwareRenderingMode;
        
        [global::System.Configuration.UserScopedSetting()]
        public bool EnableUiVirtualizationInUsagesWindows { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public double StartUpAnimationFactor { get => GetOrDefault<double>(1.0, Name()); set => this[Name()] = value; }
        
        /// <summary>
        /// StartUpAnimationFactor values at or above this threshold read as the animation being
        /// off.
        /// </summary>
        public double InstantStoryboardFactor => 1000;
        
        public double NormalStoryboardFactor => 1;
        
        /// <summary>
        /// True when the stored factor is below 1000. For example, a stored 2.0 reads as true.
        /// Setting true stores 1, and setting false stores 1000.
        /// </summary>
        public bool ShowStartUpAnimation { get => StartUpAnimationFactor < InstantStoryboardFactor; set => StartUpAnimationFactor = value ? NormalStoryboardFactor : InstantStoryboardFactor; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool ConfirmClosingObjectStore { get => GetOrDefault<bool>(false, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool EscapeToCloseWindow { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public double DeclarationCursorFlashCount { get => GetOrDefault<double>(2.5, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public double DeclarationCursorScaleFactor { get => GetOrDefault<double>(1.0, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool FindUsagesResultGroupsExpanded { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool FindUsagesFilterPanelExpanded { get => GetOrDefault<bool>(false, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool FindUsagesShowFilterButtonEffect { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public double FindUsagesWindowWidth { get => GetOrDefault<double>(700.0, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public double FindUsagesWindowHeight { get => GetOrDefault<double>(700.0, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool FindUsagesShowFilterRatioBar { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool DefaultAssignAndReadTransferFields { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool DefaultAssignAndReadClearRecord { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool DefaultAssignAndReadKeyDefinitions { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool DefaultAssignAndReadProperties { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool DefaultAssignAndReadMessageParameters { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool DefaultAssignOnlyClearRecord { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool DefaultAssignOnlyTransferFields { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool FindUsagesUseCandidateObjectSelection { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        /// <summary>
        /// The int fallback also applies when a stored value overflows int, because of the
        /// conversion handling in GetOrDefault.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        public int MaximumFlowResultSetCount { get => GetOrDefault<int>(2000000, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool HasAutoRefreshCriteria { get => GetOrDefault<bool>(true, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public int MaxFlowsAutoRefreshResultCount { get => GetOrDefault<int>(50000, Name()); set => this[Name()] = value; }
        
        /// <summary>Keys of the hints the user dismissed, separated by '|'.</summary>
        [global::System.Configuration.UserScopedSetting()]
        public string DismissedHints { get => GetOrDefault<string>("", Name()); set => this[Name()] = value; }

        /// <summary>
        /// Splits on '|' and drops empty entries, so "a||b" contains "b". Matching is exact and
        /// case-sensitive. A key that itself contains '|' can never be found.
        /// </summary>
        public bool IsHintDismissed(string key) =>
            System.Array.IndexOf(DismissedHints.Split('|', StringSplitOptions.RemoveEmptyEntries), key) >= 0;

        /// <summary>Remembers the hint as dismissed and saves the settings.</summary>
        public void DismissHint(string key)
        {
            // Null or empty keys and keys already recorded return without saving, so no
            // SettingsChanged event is raised.
            if (string.IsNullOrEmpty(key) || IsHintDismissed(key))
            {
                return;
            }
            // Avoids a leading separator. From "" dismissing "x" gives "x", and dismissing "y"
            // then gives "x|y". Unlike plain setters, this saves immediately.
            DismissedHints = DismissedHints.Length == 0 ? key : DismissedHints + "|" + key;
            Save();
        }

        [global::System.Configuration.UserScopedSetting()]
        public int MaxFlowsAutoRefreshDurationInSeconds { get => GetOrDefault<int>(5, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public uint GraphServerMinHeapSize
        {
            get => GetOrDefault<uint>(100u, Name());
            
            set
            {
                // Compares against the current maximum, which is the stored value or 3000. Equal
                // values are allowed. To raise both limits past the current maximum, set the
                // maximum first or this throws.
                if (value > this.GraphServerMaxHeapSize)
                {
                    throw new global::System.Exception("Value out of range");
                }
                this[Name()] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSetting()]
        public uint GraphServerMaxHeapSize
        {
            get => GetOrDefault<uint>(3000u, Name());
            
            set
            {
                // Reads the current minimum by literal key, falling back to 100. To lower both
                // limits below the current minimum, set the minimum first or this throws.
                if (value < GetOrDefault<uint>(100u, "GraphServerMinHeapSize"))
                {
                    throw new global::System.Exception("Value out of range");
                }
                this[Name()] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSetting()]
        public int UsageCount { get => GetOrDefault<int>(0, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool HasShownDocumentationTip { get => GetOrDefault<bool>(false, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public bool HasCheckedForMsi { get => GetOrDefault<bool>(false, Name()); set => this[Name()] = value; }
        
        [global::System.Configuration.UserScopedSetting()]
        public global::System.DateTime LastUpdated { get => GetOrDefault<DateTime>(DateTime.MinValue, Name()); set => this[Name()] = value; }
        
        /// <summary>
        /// Exact, case-sensitive match against the names produced by
        /// serializePackageResolutionDepth. Null, empty or any other text falls to the default
        /// branch and yields ValueNone.
        /// </summary>
        internal global::Microsoft.FSharp.Core.FSharpValueOption<PackageResolutionDepth> tryParsePackageResolutionDepth(string str)
        {
            switch(str)
            {
                case "Workspace":
                    return FSharpValueOption<PackageResolutionDepth>.NewValueSome(PackageResolutionDepth.Workspace);
                case "WorkspaceToPackage":
                    return FSharpValueOption<PackageResolutionDepth>.NewValueSome(PackageResolutionDepth.WorkspaceToPackage);
                case "WorkspaceToPackageAndPropagated":
                    return FSharpValueOption<PackageResolutionDepth>.NewValueSome(PackageResolutionDepth.WorkspaceToPackageAndPropagated);
                case "Transitive":
                    return FSharpValueOption<PackageResolutionDepth>.NewValueSome(PackageResolutionDepth.Transitive);
                default:
                    return FSharpValueOption<PackageResolutionDepth>.ValueNone;
            }
        }
        
        /// <summary>
        /// Inverse of tryParsePackageResolutionDepth for the four known tags. Any other tag is
        /// written as "Workspace".
        /// </summary>
        internal string serializePackageResolutionDepth(PackageResolutionDepth x)
        {
            switch(x.Tag)
            {
                case PackageResolutionDepth.Tags.WorkspaceToPackage:
                    return "WorkspaceToPackage";
                case PackageResolutionDepth.Tags.WorkspaceToPackageAndPropagated:
                    return "WorkspaceToPackageAndPropagated";
                case PackageResolutionDepth.Tags.Transitive:
                    return "Transitive";
                case PackageResolutionDepth.Tags.Workspace:
                default:
                    return "Workspace";
            }
        }
    }
    
    /// <summary>
    /// Carries both the resource Uri and the local path that failed. The message is "Could not load
    /// " followed by the path, and the underlying error is kept as the inner exception.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public class XamlLoaderException : System.Exception
    {
        public XamlLoaderException(Uri resource, string localPath, Exception innerException)
            : base("Could not load " + localPath, innerException)
        {
            this.resource = resource;
            this.localPath = localPath;
        }

        internal Uri resource;
        
        public Uri Resource => resource;
        
        internal string localPath;
        
        public string LocalPath => localPath;
    }
}
