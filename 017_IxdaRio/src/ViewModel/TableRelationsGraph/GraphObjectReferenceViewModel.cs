using System;

using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel.TableRelationsGraph
{
    /// <summary>
    /// A derivative of ObjectReferenceViewModel that provides a wrapper around an existing ObjectReference exposed to the UI.
    /// </summary>
    [Serializable]
    public class GraphObjectReferenceViewModel : ObjectReferenceViewModel
    {
        /// <summary>
        /// The parent and reference are passed to the base and also kept here for direct access.
        /// </summary>
        internal ExploreTableRelationsViewModel parent;
        internal QualifiableObjectReference oref;
        /// <summary>
        /// Starts false; the constructor does not set it.
        /// </summary>
        internal bool isSelected;

        public GraphObjectReferenceViewModel(ExploreTableRelationsViewModel parent, QualifiableObjectReference oref)
            : base(parent, oref)
        {
            this.parent = parent;
            this.oref = oref;
        }
    }
}
