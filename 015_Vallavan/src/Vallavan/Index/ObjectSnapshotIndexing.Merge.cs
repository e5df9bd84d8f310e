using System;
using System.Collections.Generic;
using System.Linq;
using Vallavan.Syntax;

namespace Vallavan.Index;

public static partial class ObjectSnapshotIndexing
{
    /// <summary>
    /// Applies the control and action changes of each extension snapshot, in the order given, to
    /// the page snapshot: an Add places its nodes and a Move its named nodes by the change's
    /// positioning (First and Last into the anchor, Before and After next to it, in the order
    /// listed), through the containers' AddControl/RemoveControl and Insert/Remove; each change,
    /// Modify included, is recorded in AppliedChanges of the node it applies to. A change whose
    /// anchor or node the page does not hold is left out.
    /// </summary>
    public static void ApplyExtensionChanges<c>(ObjectSnapshotIndexNode<c> page, IEnumerable<ObjectSnapshotIndexNode<c>> extensions)
    {
        var controls = new Merge<PageControlIndexNode<c>>(page.PageControlAreas.Select(PageControlIndexNode<c>.NewArea),
            x => x.Items, x => x.Identifier.Name, (x, p) => x.AddControl(p), (x, n) => x.Remove(n));
        var actions = new Merge<PageActionIndexNode<c>>(page.PageActionAreas.Select(PageActionIndexNode<c>.NewArea),
            x => x.Actions, x => x.Identifier.Name, (x, p) => x.Insert(p), (x, n) => x.Remove(n));
        foreach (var extension in extensions)
        {
            foreach (var change in extension.ControlChanges)
            {
                var applied = change switch
                {
                    PageControlChangeIndexNode<c>.Add add => controls.Place(add.Item.Positioning, add.Item.Identifier.Name, add.Item.Controls),
                    PageControlChangeIndexNode<c>.Move move when controls.Find(move.Item.Identifier.Name).Any() => controls.Place(move.Item.Positioning, move.Item.Identifier.Name, controls.Detach(move.Item.Identifiers)),
                    _ => controls.Find(change.Identifier.Name).ToList(),
                };
                foreach (var node in applied) node.AppliedChanges.Add(change);
            }
            foreach (var change in extension.ActionChanges)
            {
                var applied = change switch
                {
                    PageActionChangeIndexNode<c>.Add add => actions.Place(add.Item.Positioning, add.Item.Identifier.Name, add.Item.Actions),
                    PageActionChangeIndexNode<c>.Move move when actions.Find(move.Item.Identifier.Name).Any() => actions.Place(move.Item.Positioning, move.Item.Identifier.Name, actions.Detach(move.Item.Identifiers)),
                    _ => actions.Find(change.Identifier.Name).ToList(),
                };
                foreach (var node in applied) node.AppliedChanges.Add(change);
            }
        }
    }

    /// <summary>A tree of page controls or actions, by name, with its containers' positioning members.</summary>
    sealed class Merge<T>
    {
        readonly List<T> roots;
        readonly Func<T, IEnumerable<T>> children;
        readonly Func<T, string> name;
        readonly Func<T, ConcretePositioning<T>, bool> add;
        readonly Action<T, T> remove;

        internal Merge(IEnumerable<T> roots, Func<T, IEnumerable<T>> children, Func<T, string> name, Func<T, ConcretePositioning<T>, bool> add, Action<T, T> remove)
        {
            this.roots = roots.ToList();
            this.children = children;
            this.name = name;
            this.add = add;
            this.remove = remove;
        }

        IEnumerable<T> All(IEnumerable<T> nodes) => nodes.SelectMany(x => All(children(x)).Prepend(x));

        internal IEnumerable<T> Find(string id) =>
            All(roots).Where(x => string.Equals(name(x), id, StringComparison.OrdinalIgnoreCase)).Take(1);

        IEnumerable<T> ParentOf(T node) => All(roots).Where(x => children(x).Contains(node)).Take(1);

        /// <summary>The named nodes, each taken out of its container.</summary>
        internal List<T> Detach(IEnumerable<Identifier> ids)
        {
            var nodes = ids.SelectMany(id => Find(id.Name)).ToList();
            foreach (var node in nodes)
                foreach (var parent in ParentOf(node).ToList())
                    remove(parent, node);
            return nodes;
        }

        /// <summary>Places the nodes by the positioning and anchor; gives the nodes placed.</summary>
        internal List<T> Place(Positioning positioning, string anchorName, IEnumerable<T> nodes)
        {
            var placed = new List<T>();
            foreach (var anchor in Find(anchorName).ToList())
            {
                var container = positioning.IsFirst || positioning.IsLast ? anchor : ParentOf(anchor).FirstOrDefault();
                if (container == null) break;
                var previous = anchor;
                foreach (var node in nodes)
                {
                    var at = positioning.IsLast ? ConcretePositioning<T>.NewLast(node)
                        : positioning.IsBefore ? ConcretePositioning<T>.NewBefore(anchor, node)
                        : placed.Count == 0 && positioning.IsFirst ? ConcretePositioning<T>.NewFirst(node)
                        : ConcretePositioning<T>.NewAfter(previous, node);
                    if (add(container, at)) placed.Add(node);
                    previous = node;
                }
            }
            return placed;
        }
    }
}
