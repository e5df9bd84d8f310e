/*
 * These extension methods write object references as tags on a System.Diagnostics Activity under a
 * caller-chosen base name. The module identifier, when known, goes under the base name plus
 * ".module", so baseName "target" yields tags "target.module" and "target". Every overload returns
 * at once on a null activity, so callers can pass one that may be absent.
 */
using System.Diagnostics;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

public static class ActivityQualifiedObjectReferenceExtension
{
    public static void SetReferenceTags(this Activity @this, string baseName, QualifiedObjectReference value)
    {
        if (@this is null)
            return;

        @this.SetTag($"{baseName}.module", value.moduleGuid);
        // This delegates to the plain overload, so the reference part is tagged by its Format
        // string under baseName.
        ActivityObjectReferenceExtension.SetReferenceTags(@this, baseName, value.objectReference);
    }

    public static void SetReferenceTags(this Activity @this, string baseName, ModuleItem<ObjectReference> value)
    {
        if (@this is null)
            return;

        @this.SetTag($"{baseName}.module", value.moduleIdentifier);
        @this.SetTag(baseName, value.itemValue);
    }

    public static void SetReferenceTags(this Activity @this, string baseName, QualifiableObjectReference value)
    {
        if (@this is null)
            return;

        var moduleId = value.optionalModule;
        // With no module, no module tag is written, and a module tag set earlier on this activity
        // is left as it was.
        if (moduleId.IsSome)
            @this.SetTag($"{baseName}.module", moduleId.Value);

        // The reference object itself becomes the tag value here, not its Format string as in the
        // qualified overload.
        @this.SetTag(baseName, value.objectReference);
    }
}

public static class ActivityObjectReferenceExtension
{
    /// <summary>Tags the activity with the reference as users read it ("Table 18").</summary>
    public static void SetReferenceTags(this Activity @this, string baseName, ObjectReference value)
    {
        if (@this is null)
            return;

        @this.SetTag(baseName, value.Format);
    }
}
