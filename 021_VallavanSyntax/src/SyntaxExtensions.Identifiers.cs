/*
 * Reads the identifier or type that names a page syntax node, switching over each node case.
 * Control and action lookups return the case's Name and throw ArgumentException for any case they
 * don't list. Control and action change lookups take Item2 of an add or move and Item1 of a
 * modify. The view change lookup returns an option instead: it wraps a modify's anchor in Some,
 * passes an add's or move's optional anchor through, and gives null, which is F# None, for any
 * other case rather than throwing.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Extensions;

/// <summary>
/// The names that page controls, actions and page-extension changes are known by.
/// </summary>
public static partial class SyntaxExtensions
{
    /// <summary>
    /// The type is taken from the object's name reference, so it is whatever that reference holds.
    /// </summary>
    public static ObjectType GetObjectType(AlObject alObject) => alObject.NameReference.Type;

    /// <summary>
    /// A null control also falls to the discard arm and throws ArgumentException. A new control
    /// case needs its own arm here, or looking it up throws.
    /// </summary>
    public static Identifier GetControlIdentifier(ConcretePageControl control) => control switch
    {
        ConcretePageControl.LabelControl c => c.Name,
        ConcretePageControl.FieldControl c => c.Name,
        ConcretePageControl.ChartPartControl c => c.Name,
        ConcretePageControl.SystemPartControl c => c.Name,
        ConcretePageControl.PagePart c => c.Name,
        ConcretePageControl.UserControl c => c.Name,
        ConcretePageControl.PageGroupControl c => c.Name,
        _ => throw new System.ArgumentException("Unknown page control", nameof(control)),
    };

    /// <summary>
    /// As with controls, a null action or a case missing from this list throws ArgumentException
    /// instead of returning an identifier.
    /// </summary>
    public static Identifier GetActionIdentifier(ConcretePageAction action) => action switch
    {
        ConcretePageAction.RealPageAction a => a.Name,
        ConcretePageAction.ActionSeparator a => a.Name,
        ConcretePageAction.PageActionGroup a => a.Name,
        ConcretePageAction.ActionRef a => a.Name,
        ConcretePageAction.CustomAction a => a.Name,
        ConcretePageAction.SystemAction a => a.Name,
        ConcretePageAction.FileUploadAction a => a.Name,
        _ => throw new System.ArgumentException("Unknown page action", nameof(action)),
    };

    /// <summary>The control a change adds after/before, modifies or moves to.</summary>
    public static Identifier GetControlChangeIdentifier(ConcreteControlChange change) => change switch
    {
        ConcreteControlChange.Add c => c.Item.Item2,
        ConcreteControlChange.Modify c => c.Item.Item1,
        ConcreteControlChange.Move c => c.Item.Item2,
        _ => throw new System.ArgumentException("Unknown control change", nameof(change)),
    };

    /// <summary>The action a change adds after/before, modifies or moves to.</summary>
    public static Identifier GetActionChangeIdentifier(ConcreteActionChange change) => change switch
    {
        ConcreteActionChange.Add c => c.Item.Item2,
        ConcreteActionChange.Modify c => c.Item.Item1,
        ConcreteActionChange.Move c => c.Item.Item2,
        _ => throw new System.ArgumentException("Unknown action change", nameof(change)),
    };

    /// <summary>The view a change is anchored at; None for an add or move without an anchor.</summary>
    public static FSharpOption<Identifier> TryGetViewChangeIdentifier(ConcreteViewChange change) => change switch
    {
        ConcreteViewChange.Add c => c.anchor,
        ConcreteViewChange.Modify c => FSharpOption<Identifier>.Some(c.anchor),
        ConcreteViewChange.Move c => c.anchor,
        _ => null,
    };
}
