/*
 * Shows one discovered module, from the workspace or from a package, as a row in the workspace
 * settings tree. Each property switches on the Tag of the discovery value, 0 for a workspace
 * module and 1 for a package module, and reads the tuple item that holds the wanted field, so item
 * numbers differ between the two cases. The package cache path setting resolution is first brought
 * into one list form, and the type, tooltip and colour properties read only its head. Status,
 * colours and IsOkAndUsed combine the discovery result with the workspace's used check.
 * PackageCachePathSettingViewModel is a separate row type with a reveal-in-explorer command.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
namespace IxdaRio.ViewModel
{
    using Vallavan.Workspace;
    using System;
    using Vallavan.FileSystem;
    using Microsoft.FSharp.Core;
    using System.Windows.Input;
    using Microsoft.FSharp.Collections;
    using System.Windows.Media;

    [Serializable()]
    public sealed partial class WorkspaceDiscoveryViewModel2 : TreeNodeViewModel
    {
        /// <summary>
        /// The discovered module as a union value. Its Tag decides how every property below reads
        /// it.
        /// </summary>
        internal WorkspaceDiscovery discovery;
        /// <summary>
        /// The app workspace whose Discovery answers the used checks in IsUsed, StatusColor and
        /// PathColor.
        /// </summary>
        internal IxdaRio.IAppWorkspace context;
        /// <summary>
        /// Used both for the displayed name and as the key for the workspace's used check.
        /// </summary>
        internal FilePath path;
        internal FSharpOption<Vallavan.FileSystem.FileName> physicalPathOpt;
        internal ModuleDefinitionViewModel moduleDef;
        
        public string Path
        {
            get
            {
                return this.path.Name;
            }
        }
        
        public IxdaRio.ViewModel.DataLengthViewModel Length
        {
            get
            {
                var matchValue = this.discovery;
                // Item2 holds the data length in both cases. Any other tag gives no length,
                // returned as null.
                switch(matchValue.Tag)
                {
                    case (0)
                    :
                        var workspaceModule = ((WorkspaceDiscovery.WorkspaceModule)matchValue);
                        return new IxdaRio.ViewModel.DataLengthViewModel(workspaceModule.Item2);
                    case (1)
                    :
                        var packageModule = ((WorkspaceDiscovery.PackageModule)matchValue);
                        return new IxdaRio.ViewModel.DataLengthViewModel(packageModule.Item2);
                    default:
                        return null;
                }
            }
        }
        
        public DateTimeOffset? Timestamp
        {
            get
            {
                // Item3 holds the timestamp in both cases. Any other tag gives an empty Nullable.
                var matchValue = this.discovery;
                switch(matchValue.Tag)
                {
                    case (0)
                    :
                        var workspaceModule = ((WorkspaceDiscovery.WorkspaceModule)matchValue);
                        return new global::System.Nullable<global::System.DateTimeOffset>(workspaceModule.Item3);
                    case (1)
                    :
                        var packageModule = ((WorkspaceDiscovery.PackageModule)matchValue);
                        return new global::System.Nullable<global::System.DateTimeOffset>(packageModule.Item3);
                    default:
                        return new global::System.Nullable<global::System.DateTimeOffset>();
                }
            }
        }
        
        public string ShortPackageSignature
        {
            get
            {
                var matchValue = this.discovery;
                if(matchValue.Tag == (1))
                {
                    var packageModule = ((WorkspaceDiscovery.PackageModule)matchValue);
                    // Item5 is optional on a package. When it is present, its inner text is
                    // lowercased, for example "AbC" becomes "abc"; otherwise the result is null.
                    // Workspace modules never have a signature.
                    var matchValue2 = packageModule.Item5;
                    return ((matchValue2) != null)? matchValue2.Value.Item.ToLower(): null;
                }
                else
                {
                    return null;
                }
            }
        }
        
        public bool IsPackage
        {
            get
            {
                var matchValue = this.discovery;
                // True only for tag 1, the package case.
                if(matchValue.Tag == (1))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        
        internal FSharpList<PackagePathSettingResolution> PackageCachePathSettingResolution
        {
            get
            {
                // A workspace module carries a list of resolutions in Item4. A package carries a
                // single one in Item6, which is wrapped into a one-element list so the properties
                // below treat both cases alike. Any other tag gives an empty list.
                var matchValue = this.discovery;
                switch(matchValue.Tag)
                {
                    case (0)
                    :
                        return ((WorkspaceDiscovery.WorkspaceModule)matchValue).Item4;
                    case (1)
                    :
                        var packageModule = ((WorkspaceDiscovery.PackageModule)matchValue);
                        return FSharpList<PackagePathSettingResolution>.Cons(packageModule.Item6, FSharpList<PackagePathSettingResolution>.Empty);
                    default:
                        return FSharpList<PackagePathSettingResolution>.Empty;
                }
            }
        }
        
        public string PackageSettingResolutionType
        {
            get
            {
                var matchValue = this.PackageCachePathSettingResolution;
                // An empty F# list has a null tail, so this test returns null when there is no
                // resolution. Otherwise only the head entry is described, and any later entries
                // are ignored.
                if(matchValue.TailOrNull == null)
                {
                    return null;
                }
                else
                {
                    var value = matchValue.HeadOrDefault;
                    // Tags 1 to 4 map to fixed names. Tag 0, the PrismSpecial case, is named from
                    // the depth value held in its Item2.
                    switch(value.Tag)
                    {
                        case (1)
                        :
                            return ".vscode/setting.json";
                        case (2)
                        :
                            return ".code-workspace";
                        case (3)
                        :
                            return "%APPDATA%/Code/User/settings.json";
                        case (4)
                        :
                            return "Default";
                        case (0)
                        :
                            var prismSpecial = ((PackagePathSettingResolution.PrismSpecial)value);
                            var depth = prismSpecial.Item2;
                            // Depth tag 1 gives the starred name with no number. Otherwise the
                            // depth's value picks the text: 0 gives "Special" and 3 gives
                            // "Special[3]".
                            if(depth.Tag == (1))
                            {
                                return "Special*";
                            }
                            else
                            {
                                if((depth.Item == 0))
                                {
                                    return "Special";
                                }
                                else
                                {
                                    // %P() is filled from the argument array, here the unsigned
                                    // depth value.
                                    return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, uint>("Special[%P()]", new object[] {depth.Item}, null));
                                }
                            }
                        default:
                            return null;
                    }
                }
            }
        }
        
        public string PackageSettingResolutionTypeToolTip
        {
            get
            {
                var matchValue = this.PackageCachePathSettingResolution;
                if(matchValue.TailOrNull == null)
                {
                    return null;
                }
                else
                {
                    var value = matchValue.HeadOrDefault;
                    // Uses the same tag and depth cases as PackageSettingResolutionType, so the
                    // two stay in step. For example, depth 2 ends the text with "to a depth of
                    // 2.".
                    switch(value.Tag)
                    {
                        case (1)
                        :
                            return "Module-specific VSCode setting.";
                        case (2)
                        :
                            return "VSCode workspace file-specific setting.";
                        case (3)
                        :
                            return "VSCode global user setting.";
                        case (4)
                        :
                            return "Default setting";
                        case (0)
                        :
                            var prismSpecial = ((PackagePathSettingResolution.PrismSpecial)value);
                            var depth = prismSpecial.Item2;
                            if(depth.Tag == (1))
                            {
                                return "Special Prism setting for directory workspaces. Uses recursive (top-down) package search.";
                            }
                            else
                            {
                                if((depth.Item == 0))
                                {
                                    return "Special Prism setting for directory workspaces.";
                                }
                                else
                                {
                                    return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, uint>("Special Prism setting for directory workspaces. Uses recursive (top-down) package search to a depth of %P().", new object[] {depth.Item}, null));
                                }
                            }
                        default:
                            return null;
                    }
                }
            }
        }
        
        public SolidColorBrush PackageSettingResolutionTypeColor
        {
            get
            {
                var matchValue = this.PackageCachePathSettingResolution;
                if(matchValue.TailOrNull == null)
                {
                    return null;
                }
                else
                {
                    // Tags 1 to 3 share orange and tag 4 is gray. The default branch catches tag 0
                    // (PrismSpecial) and any other tag, shown in purple.
                    switch(matchValue.HeadOrDefault.Tag)
                    {
                        case (1)
                        :
                            return System.Windows.Media.Brushes.Orange;
                        case (2)
                        :
                            return System.Windows.Media.Brushes.Orange;
                        case (3)
                        :
                            return System.Windows.Media.Brushes.Orange;
                        case (4)
                        :
                            return System.Windows.Media.Brushes.Gray;
                        default:
                            return System.Windows.Media.Brushes.Purple;
                    }
                }
            }
        }
        
        public ModuleDefinitionViewModel ModuleDefinition
        {
            get
            {
                return this.moduleDef;
            }
        }
        
        public bool IsUsed
        {
            get
            {
                // Asked of the workspace on each read rather than stored, so the value reflects
                // the workspace's current answer.
                return this.context.Workspace.Discovery.IsDiscoveryUsed(this.path);
            }
        }
        
        public bool IsOk
        {
            get
            {
                var matchValue = this.discovery;
                switch(matchValue.Tag)
                {
                    case (1)
                    :
                        var packageModule = ((WorkspaceDiscovery.PackageModule)matchValue);
                        var matchValue2 = packageModule.Item7;
                        // Item7 for packages and Item5 for workspace modules hold the discovery
                        // result; a failed result counts as an error.
                        return matchValue2.IsOk;
                    case (0)
                    :
                        var workspaceModule = ((WorkspaceDiscovery.WorkspaceModule)matchValue);
                        var matchValue3 = workspaceModule.Item5;
                        return matchValue3.IsOk;
                    default:
                        // Any tag other than 0 and 1 counts as not ok.
                        return false;
                }
            }
        }
        
        public bool HasRuntimePackageSignature
        {
            get
            {
                var matchValue = this.discovery;
                if(matchValue.Tag == (1))
                {
                    var packageModule = ((WorkspaceDiscovery.PackageModule)matchValue);
                    var matchValue2 = packageModule.Item7;
                    // Only a failed package result (tag 1) whose error is
                    // RuntimePackageFormatNotSupportedException gives true. Successful packages
                    // and all workspace modules give false.
                    if(matchValue2.Tag == (1))
                    {
                        var error = matchValue2.ErrorValue;
                        return error is RuntimePackageFormatNotSupportedException;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        
        public bool HasError
        {
            get
            {
                // The negation of IsOk, so an unknown tag counts as an error.
                return (!(this.IsOk));
            }
        }
        
        public bool IsOkAndUsed
        {
            get
            {
                // IsOk is checked first, so the workspace is asked about use only for successful
                // discoveries.
                if(this.IsOk)
                {
                    return this.IsUsed;
                }
                else
                {
                    return false;
                }
            }
        }
        
        public string Status
        {
            get
            {
                // The text depends on IsOk only; whether the entry is used does not change it.
                if(this.IsOk)
                {
                    return "Ok";
                }
                else
                {
                    return "Error";
                }
            }
        }
        
        public SolidColorBrush StatusColor
        {
            get
            {
                // Gives three states: green when ok and used, gray when ok but unused, and crimson
                // on error. The used check is the same workspace query that IsUsed makes.
                if(this.IsOk)
                {
                    if(this.context.Workspace.Discovery.IsDiscoveryUsed(this.path))
                    {
                        return System.Windows.Media.Brushes.Green;
                    }
                    else
                    {
                        return System.Windows.Media.Brushes.Gray;
                    }
                }
                else
                {
                    return System.Windows.Media.Brushes.Crimson;
                }
            }
        }

        public SolidColorBrush PathColor
        {
            get
            {
                // Only an ok but unused entry is grayed. Errors keep a black path, unlike in
                // StatusColor.
                if(this.IsOk)
                {
                    if(this.context.Workspace.Discovery.IsDiscoveryUsed(this.path))
                    {
                        return System.Windows.Media.Brushes.Black;
                    }
                    else
                    {
                        return System.Windows.Media.Brushes.Gray;
                    }
                }
                else
                {
                    return System.Windows.Media.Brushes.Black;
                }
            }
        }

        public string StatusMessage
        {
            get
            {
                var matchValue = this.discovery;
                // In each result, tag 1 is the error case, and its message is returned trimmed of
                // surrounding whitespace. Successful results give null. Packages hold the result
                // in Item7 and workspace modules in Item5.
                switch(matchValue.Tag)
                {
                    case (1)
                    :
                        var packageModule = ((WorkspaceDiscovery.PackageModule)matchValue);
                        var matchValue2 = packageModule.Item7;
                        if(matchValue2.Tag == (1))
                        {
                            var error = matchValue2.ErrorValue;
                            return error.Message.Trim();
                        }
                        else
                        {
                            return null;
                        }
                    case (0)
                    :
                        var workspaceModule = ((WorkspaceDiscovery.WorkspaceModule)matchValue);
                        var matchValue3 = workspaceModule.Item5;
                        if(matchValue3.Tag == (1))
                        {
                            var error2 = matchValue3.ErrorValue;
                            return error2.Message.Trim();
                        }
                        else
                        {
                            return null;
                        }
                    default:
                        return null;
                }
            }
        }
        
        public string Kind
        {
            get
            {
                // The numeric prefixes make a plain text sort place workspace modules before
                // packages.
                switch(this.discovery.Tag)
                {
                    case (0)
                    :
                        return "1. Workspace";
                    case (1)
                    :
                        return "2. Package";
                    // Tags other than 0 and 1 throw instead of returning a value.
                    default:
                        throw new Exception("Unexpected discrmininator");
                }
            }
        }
        
        public bool IsResolved
        {
            get
            {
                // A discovery counts as resolved whenever TryGetModule gives a non-null module.
                return (this.discovery.TryGetModule != null);
            }
        }
        
        public ICommand OpenPathCommand
        {
            get
            {
                // A new command is built on each read, and both canOpenPath and openPath receive
                // this view model.
                return new FuncCommand(canOpenPath<object>(this), openPath<object>(this));
            }
        }
    }

    [Serializable()]
    public sealed partial class PackageCachePathSettingViewModel : ViewModel
    {
        internal string relativePath;
        internal string physicalPath;
        internal string kind;
        
        public ICommand RevealInExplorerCommand
        {
            get
            {
                // A new command is built on each read. Only revealInExplorer receives this view
                // model, so the can-execute check takes no data from this row.
                return new FuncCommand(canRevealInExplorer<object>(), revealInExplorer<object>(this));
            }
        }
    }
}
