/*
 * Tallies graph node labels from flow search results and describes the filter modes a user can
 * choose among. NodeLabelCounter keeps one count per label plus three totals: CRUD, user action
 * and event publisher. FlowFilterModeViewModel holds a reference to a counter and reads those
 * totals when asked, so many mode view models can share one counter and follow its updates. Reset
 * clears the counts in place, and the shared references stay valid.
 */
namespace IxdaRio.ViewModel
{
    using System;
    using Microsoft.FSharp.Core;
    using Vallavan.Graph;

    [Serializable]
    public sealed class NodeLabelCounter
    {
        /// <summary>
        /// One slot per NodeLabel value up to the largest one; labels index the array directly.
        /// </summary>
        internal int[] counters = new int[(int)System.Linq.Enumerable.Max(Enum.GetValues<NodeLabel>()) + 1];
        /// <summary>
        /// Event publishers are counted only through IncrementEventPublisher, separately from the
        /// per-label slots.
        /// </summary>
        internal int eventPublisherCount;
        internal int crudCount;
        internal int userActionCount;

        /// Whether any item with the given label was counted
        public bool Contains(NodeLabel label)
        {
            return this[label] > 0;
        }

        public int this[NodeLabel label]
        {
            get { return counters[(int)label]; }
        }

        /// <summary>
        /// A label always raises its own slot and at most one total. If it has a RIMD operation it
        /// counts as CRUD, even if it would also be a user action, because the checks are else-if.
        /// For example, two CRUD labels and one user-action label give CrudCount 2 and
        /// UserActionCount 1. A label matching neither check changes only its slot.
        /// </summary>
        public void Increment(NodeLabel label)
        {
            counters[(int)label] = counters[(int)label] + 1;
            if (NodeLabelClassification.HasRimdOperation(label))
            {
                crudCount = crudCount + 1;
            }
            else if (NodeLabelClassification.IsGraphNodeKindUserAction(label))
            {
                userActionCount = userActionCount + 1;
            }
        }

        public void IncrementEventPublisher()
        {
            eventPublisherCount = eventPublisherCount + 1;
        }

        public int EventPublisherCount { get { return eventPublisherCount; } }
        public int CrudCount { get { return crudCount; } }
        public int UserActionCount { get { return userActionCount; } }

        /// <summary>
        /// The array is zeroed in place rather than replaced, so readers holding this counter see
        /// the cleared values.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < counters.Length; i++)
            {
                counters[i] = 0;
            }
            eventPublisherCount = 0;
            crudCount = 0;
            userActionCount = 0;
        }
    }

    [Serializable]
    public sealed class FlowFilterModeViewModel : ViewModel
    {
        internal FlowFilterMode mode;
        /// <summary>
        /// The counter is held by reference and not copied; HasData reads its fields directly.
        /// </summary>
        internal NodeLabelCounter counter;

        public FlowFilterModeViewModel(FlowFilterMode mode, NodeLabelCounter counter)
        {
            this.mode = mode;
            this.counter = counter;
        }

        public FlowFilterMode Value => mode;

        /// <summary>
        /// General, and any tag not listed, always reports data; the other modes depend on their
        /// own total being above zero.
        /// </summary>
        public bool HasData
        {
            get
            {
                switch (mode.Tag)
                {
                    case FlowFilterMode.Tags.UserAction:
                        return counter.userActionCount > 0;
                    case FlowFilterMode.Tags.EventPublisher:
                        return counter.eventPublisherCount > 0;
                    case FlowFilterMode.Tags.CRUD:
                        return counter.crudCount > 0;
                    default:
                        return true;
                }
            }
        }

        public string Title
        {
            get
            {
                switch (mode.Tag)
                {
                    case FlowFilterMode.Tags.UserAction:
                        return "User Action";
                    case FlowFilterMode.Tags.EventPublisher:
                        return "Event Publisher";
                    case FlowFilterMode.Tags.CRUD:
                        return "CRUD";
                    default:
                        return "General";
                }
            }
        }

        /// <summary>
        /// In-flow searches allow General and UserAction; out-flow searches allow General,
        /// EventPublisher and CRUD; shortest-path searches allow only General. Any other search
        /// kind throws.
        /// </summary>
        public bool IsApplicable(FlowsSearchKind searchKind)
        {
            switch (searchKind)
            {
                case FlowsSearchKind.InFlows:
                    return mode.Equals(FlowFilterMode.General) || mode.Equals(FlowFilterMode.UserAction);
                case FlowsSearchKind.OutFlows:
                    return mode.Equals(FlowFilterMode.General) || mode.Equals(FlowFilterMode.EventPublisher) || mode.Equals(FlowFilterMode.CRUD);
                case FlowsSearchKind.ShortestPath:
                    return mode.Equals(FlowFilterMode.General);
                default:
                    throw new MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\Prism\\Vm.FlowSearchResults.fs", 128, 14);
            }
        }
    }
}
