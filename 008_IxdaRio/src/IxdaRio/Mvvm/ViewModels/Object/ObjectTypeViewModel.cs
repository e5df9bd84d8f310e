/*
 * Provides one shared view model for each ObjectType value. The instances are built once, when the
 * type is first used, from every enum member and kept in a frozen dictionary. Lookup and the named
 * static properties return those cached instances, so a given object type always yields the same
 * object. Name and GroupName both come straight from the enum text.
 */
using System.Collections.Frozen;
using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Object;

public class ObjectTypeViewModel : ViewModel
{
    public required ObjectType ObjectType
    {
        get;
        init;
    }

    public string Name
        => ObjectType.ToString();

    public string GroupName
        => ObjectType.ToString();

    private static readonly FrozenDictionary<ObjectType, ObjectTypeViewModel> objectTypeMap
        = Enum.GetValues<ObjectType>().Select(objectType => new ObjectTypeViewModel()
        {
            ObjectType = objectType
        }).ToFrozenDictionary(x => x.ObjectType, x => x);

    /// <summary>
    /// Indexing throws KeyNotFoundException for a value that is not a defined member, such as an
    /// out-of-range integer cast to ObjectType.
    /// </summary>
    public static ObjectTypeViewModel Lookup(ObjectType objectType)
        => objectTypeMap[objectType];

    public static ObjectTypeViewModel Table => objectTypeMap[ObjectType.Table];

    public static ObjectTypeViewModel Codeunit => objectTypeMap[ObjectType.Codeunit];

    public static ObjectTypeViewModel Page => objectTypeMap[ObjectType.Page];

    public static ObjectTypeViewModel Report => objectTypeMap[ObjectType.Report];

    public static ObjectTypeViewModel Query => objectTypeMap[ObjectType.Query];

    public static ObjectTypeViewModel XmlPort => objectTypeMap[ObjectType.XmlPort];

    public static ObjectTypeViewModel Form => objectTypeMap[ObjectType.Form];

    public static ObjectTypeViewModel Dataport => objectTypeMap[ObjectType.Dataport];

    public static ObjectTypeViewModel MenuSuite => objectTypeMap[ObjectType.MenuSuite];
}
