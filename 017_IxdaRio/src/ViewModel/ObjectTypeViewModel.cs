/*
 * Pairs each ObjectType enum value with one shared view-model instance and adds display texts for
 * object types. The nineteen static fields are filled outside this class. The static constructor
 * forces Container's class constructor to run, so those fields are set before any static member
 * here is read. Lookup maps an enum value to its shared instance through the public properties,
 * and each property reads the matching field. GroupName on an instance delegates to the
 * ObjectTypeTexts extension, so views show one heading text per object type.
 */
using System;
using System.Linq;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel {
public sealed class ObjectTypeViewModel {
    /// <summary>
    /// The single enum value this instance stands for; it is fixed at construction and read through
    /// ObjectType and GroupName.
    /// </summary>
    internal readonly ObjectType objectType;

    internal static ObjectTypeViewModel table;
    internal static ObjectTypeViewModel tableExtension;
    internal static ObjectTypeViewModel page;
    internal static ObjectTypeViewModel pageExtension;
    internal static ObjectTypeViewModel report;
    internal static ObjectTypeViewModel reportExtension;
    internal static ObjectTypeViewModel codeunit;
    internal static ObjectTypeViewModel xmlPort;
    internal static ObjectTypeViewModel query;
    internal static ObjectTypeViewModel controlAddIn;
    /// <summary>
    /// The @ prefix lets the C# keyword enum serve as a field name; it is read by the Enum
    /// property.
    /// </summary>
    internal static ObjectTypeViewModel @enum;
    internal static ObjectTypeViewModel enumExtension;
    internal static ObjectTypeViewModel pageCustomization;
    internal static ObjectTypeViewModel profile;
    internal static ObjectTypeViewModel permissionSet;
    internal static ObjectTypeViewModel permissionSetExtension;
    internal static ObjectTypeViewModel entitlement;
    internal static ObjectTypeViewModel dotNet;
    internal static ObjectTypeViewModel intrface;
    /// <summary>
    /// Number of shared instances made so far (set by the startup registration in Container).
    /// </summary>
    internal static int lastTagBasedId;

    /// <summary>
    /// Because the constructor is internal, only code in this assembly can create instances; the
    /// shared ones in the static fields are the instances that Lookup and the properties hand out.
    /// </summary>
    internal ObjectTypeViewModel(ObjectType objectType)
    {
        this.objectType = objectType;
    }

    /// <summary>
    /// The shared instances are made by the registration in Container's static constructor; it
    /// runs before the first instance is looked up.
    /// </summary>
    static ObjectTypeViewModel()
    {
        // RunClassConstructor runs Container's static constructor if it has not already run, and
        // does nothing if it has.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Container).TypeHandle);
    }

    public ObjectType ObjectType => objectType;
    public string GroupName => objectType.GroupName();

    /// <summary>
    /// Each of the nineteen enum values returns the shared instance from its property, so two
    /// lookups of the same value return the same object. Any other value, such as an out-of-range
    /// cast integer, falls through to the default branch and throws.
    /// </summary>
    public static ObjectTypeViewModel Lookup(ObjectType objectType) {
        switch (objectType) {
            case ObjectType.Table:          return Table;
            case ObjectType.TableExtension: return TableExtension;
            case ObjectType.Page:           return Page;
            case ObjectType.PageExtension:  return PageExtension;
            case ObjectType.Report:         return Report;
            case ObjectType.ReportExtension:return ReportExtension;
            case ObjectType.Codeunit:       return Codeunit;
            case ObjectType.XmlPort:        return XmlPort;
            case ObjectType.Query:          return Query;
            case ObjectType.ControlAddIn:   return ControlAddIn;
            case ObjectType.Enum:           return Enum;
            case ObjectType.EnumExtension:  return EnumExtension;
            case ObjectType.PageCustomization: return PageCustomization;
            case ObjectType.Profile:        return Profile;
            case ObjectType.PermissionSet:  return PermissionSet;
            case ObjectType.PermissionSetExtension: return PermissionSetExtension;
            case ObjectType.Entitlement:    return Entitlement;
            case ObjectType.DotNet:         return DotNet;
            case ObjectType.Interface:      return Interface;
            default: throw new Exception("Unexpected discriminator");
        };
    }

    /// <summary>
    /// Reading any of these properties first triggers this type's static constructor, so the field
    /// is read only after Container's registration has run.
    /// </summary>
    public static ObjectTypeViewModel Table => table;
    public static ObjectTypeViewModel TableExtension => tableExtension;
    public static ObjectTypeViewModel Page => page;
    public static ObjectTypeViewModel PageExtension => pageExtension;
    public static ObjectTypeViewModel Report => report;
    public static ObjectTypeViewModel ReportExtension => reportExtension;
    public static ObjectTypeViewModel Codeunit => codeunit;
    public static ObjectTypeViewModel XmlPort => xmlPort;
    public static ObjectTypeViewModel Query => query;
    public static ObjectTypeViewModel ControlAddIn => controlAddIn;
    public static ObjectTypeViewModel Enum => @enum;
    public static ObjectTypeViewModel EnumExtension => enumExtension;
    public static ObjectTypeViewModel PageCustomization => pageCustomization;
    public static ObjectTypeViewModel Profile => profile;
    public static ObjectTypeViewModel PermissionSet => permissionSet;
    public static ObjectTypeViewModel PermissionSetExtension => permissionSetExtension;
    public static ObjectTypeViewModel Entitlement => entitlement;
    public static ObjectTypeViewModel DotNet => dotNet;
    public static ObjectTypeViewModel Interface => intrface;
}
}

namespace IxdaRio.ViewModel {
/// <summary>
/// Texts of an object type as the views show them.
/// </summary>
public static class ObjectTypeTexts {
    /// <summary>
    /// The type's name as written in source, e.g. "Table" or "XmlPort".
    /// </summary>
    public static string ToText(this ObjectType objectType) => objectType.ToString();

    /// <summary>
    /// The plural used as a group heading, e.g. "Tables", "Queries".
    /// </summary>
    public static string GroupName(this ObjectType objectType) =>
        objectType == ObjectType.Query ? "Queries" : objectType.ToString() + "s";
}
}
