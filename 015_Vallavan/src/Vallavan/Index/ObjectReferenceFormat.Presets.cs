namespace Vallavan.Syntax;

// The named formats the app's views write object references in (type, id, name, module).
public sealed partial class ObjectReferenceFormat
{
    /// <summary>Type, id and name: <c>Table 18 Customer</c>.</summary>
    public static ObjectReferenceFormat Composite { get; } = new(true, true, true, false);

    /// <summary>Type, id and name, as the object is usually shown.</summary>
    public static ObjectReferenceFormat Default => Composite;

    /// <summary>Type, id and name, the form an object carries in flow and dependency listings.</summary>
    public static ObjectReferenceFormat WithInherentAttrs => Composite;

    public static ObjectReferenceFormat basis => Composite;

    public static ObjectReferenceFormat __nca9f46739629fc5d4684c2de => Composite;

    /// <summary>Everything including the module: <c>Table 18 Customer [Base App by Publisher 1.0]</c>.</summary>
    public static ObjectReferenceFormat Long => Full;

    public static ObjectReferenceFormat Descriptor => Full;

    /// <summary>With the module and its version, for objects of several modules side by side.</summary>
    public static ObjectReferenceFormat ModuleVersion => Full;

    /// <summary>Type and name (the id when there is no name): <c>Table Customer</c>.</summary>
    public static ObjectReferenceFormat Short { get; } = new(true, false, true, false);

    public static ObjectReferenceFormat __nfa1a06362745c027a91e1e41 => Short;

    /// <summary>Type and id (the name when there is no id): <c>Table 18</c>.</summary>
    public static ObjectReferenceFormat Simple => WithObjectIdOrName;

    /// <summary>The name alone (the id when there is no name).</summary>
    public static ObjectReferenceFormat Weak => NoneNoType;

    public static ObjectReferenceFormat NameOnly => NoneNoType;

    public static ObjectReferenceFormat ObjectName => NoneNoType;
}
