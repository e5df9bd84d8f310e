using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Windows.Threading;

namespace IxdaRio.ViewModel
{
    public sealed partial class AppWorkspaceViewModel
        : TreeNodeViewModel, IDisposable
    {
        #region Main Area View Controls

        /// <summary>
        /// Checks whether the <see cref="ViewChoice"/> is set to a view without object
        /// content, and if so changes it to its predecessor.
        /// </summary>
        /// <returns>A <see cref="Boolean"/> value that determines whether
        /// <see cref="ViewChoice"/> was changed.
        /// </returns>
        public bool EnsureObjectContentView()
        {
            // Tags 0 and 3 revert to the previous choice and return true. Every other tag leaves
            // the view unchanged.
            switch (prismViewChoice)
            {
                case { Tag: 0 }:
                case { Tag: 3 }:
                {
                    SetViewChoice(previousPrismViewChoice);

                    return true;
                }

                case { Tag: 1 }:
                case { Tag: 2 }:
                case { Tag: 4 }:
                default: return false;
            }
        }

        /// <summary>
        /// Sets the <see cref="ViewChoice"/> field, and performs associated
        /// side events.
        /// </summary>
        public void SetViewChoice(PrismViewChoice value)
        {
            // Setting the same value does nothing, so previousPrismViewChoice changes only on a
            // real switch.
            if (!value.Equals(prismViewChoice))
            {
                // The outgoing choice must be saved before it is overwritten, because
                // EnsureObjectContentView returns to it.
                previousPrismViewChoice = prismViewChoice;
                prismViewChoice = value;

                OnPropertiesChanged(
                    nameof(ViewChoice), "IsObjectViewShown", nameof(IsExtendedObjectViewShown),
                        nameof(IsObjectOrExtendedObjectViewShown), nameof(IsSourceViewShown),
                        nameof(IsDependencyViewShown), nameof(SelectViewCommand));

                // This assumes CurrentObject is set whenever the context has a current object
                // reference.
                if (context.CurrentObjectReference is not null)
                {
                    CurrentObject.OnPropertyChanged(nameof(ObjectViewModel.IsDeclarationGroupShortcutsVisible));

                    // Entering the dependency view resets the current object's groupings and
                    // sortings.
                    if (prismViewChoice.Equals(PrismViewChoice.Dependency))
                    {
                        CurrentObject.ResetDependencyGroupingsAndSortings();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the center panel display mode for the content section.
        /// </summary>
        public PrismViewChoice ViewChoice
        {
            get => prismViewChoice;
            set => SetViewChoice(value);
        }
        #endregion
    }
}
