/*
 * Exposes a module definition record to WPF bindings, mostly as read-through properties that turn
 * F# options into null and F# lists into arrays. The dependency and visibility arrays are held in
 * fields and rendered on demand as stacked text blocks. Setting Agent copies its source type into
 * SourceType, which raises change notifications for the package-derived flags. SelectModuleCommand
 * cycles the busy cursor, then asks the workspace view model to select this module by Id.
 */
using Vallavan.Workspace;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using IxdaRio;
using IxdaRio.ViewModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel
{
    [Serializable]
    [AllowNullLiteral]
    public partial class ModuleDefinitionViewModel : ViewModel
    {
        internal ModuleDefinition moduleDefinition;
        internal IAppWorkspace context;
        internal IdRange[] idRanges;
        internal ModuleDependencyViewModel[] dependencies;
        internal ModuleVisibilityViewModel[] internalsVisibleTo;
        internal ResourceExposurePolicyViewModel resourceExposurePolicy;
        internal ModuleSourceType sourceType;
        internal WorkspaceModuleAgentViewModel agent;

        public string GroupName => this.Name;

        public ModuleSourceType SourceType
        {
            get { return this.sourceType; }
            // IsFromPackage and IsPackageAndSymbolSource are computed from sourceType and have no
            // setters, so they are notified here, only when SetAndThen reports a change.
            set { if (SetAndThen(ref this.sourceType, value)) { OnPropertiesChanged(nameof(this.IsFromPackage), nameof(this.IsPackageAndSymbolSource)); } }
        }

        public WorkspaceModuleAgentViewModel Agent
        {
            get { return this.agent; }
            // Assigning through the SourceType property rather than the field makes the derived
            // flag notifications fire as well.
            set { if (SetAndThen(ref this.agent, value)) { this.SourceType = this.agent.SourceType; } }
        }

        public bool IsFromPackage => this.sourceType == ModuleSourceType.Package;

        public Guid Id => moduleDefinition.Id;
        public string Name => moduleDefinition.Name;
        public string Publisher => moduleDefinition.Publisher;
        public string Version => moduleDefinition.Version;
        public string Brief => moduleDefinition.Brief;
        public string Description => OptionModule.ToObj(moduleDefinition.Description);
        public string Logo => OptionModule.ToObj(moduleDefinition.Logo);
        public string Platform => OptionModule.ToObj(moduleDefinition.Platform);
        public string Runtime => OptionModule.ToObj(moduleDefinition.Runtime);
        public string RuntimeDescriptor
        {
            get
            {
                FSharpResult<string, string> runtime = moduleDefinition.TryGetRuntime();
                if (runtime.IsOk) return runtime.ResultValue;
                // An Ok result gives the runtime. On error, the error text is returned only when a
                // runtime string is actually present. For example, if Runtime is None, ToObj
                // yields null, IsNullOrWhiteSpace is true and the result is null, so a missing
                // runtime shows blank rather than an error.
                return String.IsNullOrWhiteSpace(this.Runtime) ? null : runtime.ErrorValue;
            }
        }
        public bool ShowMyCode => moduleDefinition.AllowDownload();
        public bool? ShowMyCodeNullable => OptionModule.ToNullable(moduleDefinition.ShowMyCode);
        public bool IsShowMyCodeVisible => moduleDefinition.IsDownloadAllowedSpecified();
        /// <summary>
        /// This property and the next two depend only on whether ShowMyCode is set. An F# None
        /// option is null, which gives the undefined-setting tooltip, gray text and a default hint.
        /// </summary>
        public string ShowMyCodeToolTip => moduleDefinition.ShowMyCode != null
                                                        ? "Allow show my code?"
                                                        : "Allow show my code? Current setting is undefined.";
        public SolidColorBrush ShowMyCodeForeground => moduleDefinition.ShowMyCode != null ? Brushes.Black : Brushes.Gray;
        public string ShowMyCodeDefaultText => moduleDefinition.ShowMyCode != null ? null : "(default=false)";

        public ResourceExposurePolicyViewModel ResourceExposurePolicy => resourceExposurePolicy;

        public bool IsSymbolSource => !moduleDefinition.IsProtected();
        /// <summary>
        /// This is true only for an unprotected module whose source is a package.
        /// </summary>
        public bool IsPackageAndSymbolSource => this.IsSymbolSource && this.sourceType == ModuleSourceType.Package;

        public string CompatibilityId => OptionModule.ToObj(moduleDefinition.CompatibilityId);
        public IdRange[] IdRanges => idRanges;
        public ModuleDependencyViewModel[] Dependencies => dependencies;
        public ModuleVisibilityViewModel[] InternalsVisibleTo => internalsVisibleTo;
        public string Application => OptionModule.ToObj(moduleDefinition.Application);
        public bool PropagateDependencies => moduleDefinition.IsPropagateDependenciesTrue();
        public string PropagateDependenciesDefaultText => this.moduleDefinition.PropagateDependencies != null ? null : "(default)";
        public UIElement DependenciesUI
        {
            get
            {
                // A new panel with fresh TextBlocks is built on every read. An empty array yields
                // null, so the bound slot shows nothing.
                if (this.dependencies.Length > 0)
                {
                    StackPanel panel = new StackPanel() { Orientation = Orientation.Vertical };
                    foreach(var dependency in this.dependencies)
                    {
                        TextBlock block = new TextBlock() 
                        {
                            Text = dependency.Name.Trim(), 
                            TextTrimming = TextTrimming.CharacterEllipsis
                        };
                        block.ToolTip = dependency.ToolTipLabel;
                        panel.Children.Add(block);
                    }
                    return panel;
                }
                else return null;
            }
        }

        public UIElement InternalsVisibleToUI
        {
            get
            {
                // This follows the same pattern as DependenciesUI: controls are rebuilt on each
                // read, and there is no panel when the array is empty.
                if (this.internalsVisibleTo.Length > 0)
                {
                    StackPanel panel = new StackPanel() { Orientation = Orientation.Vertical };
                    foreach (var InternalsVisible in this.internalsVisibleTo)
                    {
                        TextBlock block = new TextBlock()
                        {
                            Text = InternalsVisible.Name.Trim(),
                            TextTrimming = TextTrimming.CharacterEllipsis
                        };
                        block.ToolTip = InternalsVisible.ToolTipLabel;
                        panel.Children.Add(block);
                    }
                    return panel;
                }
                else return null;
            }
        }

        public string PrettyDescriptor => moduleDefinition.PrettyDescriptor();
        #region Preprocessor
        public FSharpSet<PreprocessorSymbol> PreprocessorSymbols => this.moduleDefinition.PreprocessorSymbols;
        public FSharpSet<String> KeyVaultURLs => this.moduleDefinition.KeyVaultUrls;
        public FSharpSet<String> SuppressWarnings => this.moduleDefinition.SuppressWarnings;
        #endregion Preprocessor
        public string ApplicationInsightsKey => OptionModule.ToObj(this.moduleDefinition.ApplicationInsightsKey);
        /// <summary>
        /// A new array is copied from the F# list on every read.
        /// </summary>
        public string[] Features => ListModule.ToArray(moduleDefinition.Features);

        /// <summary>
        /// A new command instance is created each time the property is read.
        /// </summary>
        public ICommand SelectModuleCommand => FuncCommand.New(FuncConvert.FromAction<object>((object param) =>
            {
                // The cursor is cycled first. Selection only happens when context is the concrete
                // AppWorkspace; otherwise the cast yields null and only the cursor cycles.
                BusyCursor.Instance.Cycle(context.Application.BusyCursor.dispatcher, null);
                (context as IxdaRio.AppWorkspace)?.ViewModel.SelectModule(this.Id);
            }));
    }
}
