using IxdaRio.Mvvm.ViewModels.Tree;
using Vallavan.Workspace;
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.ViewModel
{
    using Vallavan.Syntax;

    public sealed partial class AppWorkspaceViewModel
        : TreeNodeViewModel, IDisposable
    {
        /// <summary>
        /// Gets the settings used for managing the dependency view.
        /// </summary>
        public DependencyViewSettingsViewModel DependencyViewSettings => dependencyViewSettings;

        /// <summary>
        /// Gets or sets the center panel display mode for the solution overview view section.
        /// </summary>
        public SolutionViewChoice SolutionViewChoice
        {
            get => solutionViewChoice;
            set
            {
                // SolutionViewChoice and SolutionViewChoiceIndex share one field. Each setter
                // notifies the other property, so both bindings stay in step.
                if (SetAndThen(ref solutionViewChoice, value, nameof(SolutionViewChoice)))
                {
                    OnPropertyChanged(nameof(SolutionViewChoiceIndex));
                }
            }
        }

        /// <summary>
        /// Gets the tab index corresponding to the current choice.
        /// </summary>
        public int SolutionViewChoiceIndex
        {
            // The index is the enum's numeric value. For example, tab index 2 maps to the
            // SolutionViewChoice whose value is 2.
            get => (int)solutionViewChoice;
            set
            {
                // The int is cast to the enum without a range check, so any tab index is stored as
                // is.
                if (SetAndThen(ref solutionViewChoice, (SolutionViewChoice)value, nameof(SolutionViewChoiceIndex)))
                {
                    OnPropertyChanged(nameof(SolutionViewChoice));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the side panel that holds the general workspace
        /// overview controls is displaying its content.
        /// </summary>
        public bool IsSolutionOverviewVisible
        {
            get => isSolutionOverviewVisible;
            set => Set(ref isSolutionOverviewVisible, value);
        }

        /// <summary>
        /// Gets a boolean value that indicates whether the "object view" content tab is currently
        /// shown in the workspace window.
        /// </summary>
        public bool IsObjectViewShown => prismViewChoice.
            Equals(PrismViewChoice.Object);

        /// <summary>
        /// Gets a boolean value that indicates whether the "extended object view" content tab is
        /// currently shown in the workspace window.
        /// </summary>
        public bool IsExtendedObjectViewShown => prismViewChoice.
            Equals(PrismViewChoice.ExtendedObject);

        /// <summary>
        /// Gets a boolean value that indicates whether the "object view" content tab or the
        /// "extended object view" content tab is currently shown in the workspace window.
        /// </summary>
        public bool IsObjectOrExtendedObjectViewShown => IsObjectViewShown || IsExtendedObjectViewShown;

        /// <summary>
        /// Gets a boolean value that indicates whether the "dependency view" content tab is
        /// currently shown in the workspace window.
        /// </summary>
        public bool IsDependencyViewShown => prismViewChoice.
            Equals(PrismViewChoice.Dependency);

        /// <summary>
        /// Gets a boolean value that indicates whether the "source view" content tab is
        /// currently shown in the workspace window.
        /// </summary>
        public bool IsSourceViewShown => prismViewChoice.
            Equals(PrismViewChoice.Source);

        public void ApplyIndexViewSettings()
        {
            // This is called by ApplyIndexViewSettingsCommand.
            indexViewSettings.ApplySettings(objectReferencesView);
        }
        public IndexViewSettingsViewModel IndexViewSettings => indexViewSettings;

        public int TestInteger => 2;
    }
}
