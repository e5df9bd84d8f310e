/*
 * These helpers convert between qualifiable references, which may carry a module Guid, and
 * qualified references, which always carry one. They also rebuild references by passing each inner
 * Reference through ConvertAll. ModuleIds compares optional module ids.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

public static class QualifiableObjectReferenceExtensions
{
    /// <summary>
    /// ConvertAll `Reference` member.
    /// </summary>
    public static ObjectReference CloneObjectReference(this ObjectReference reference)
    {
        // The Type is carried over unchanged, and only Reference goes through ConvertAll.
        return new ObjectReference(reference.Type, reference.Reference.ConvertAll());
    }

    /// <summary>
    /// ConvertAll `ObjectReference` member.
    /// </summary>
    public static QualifiedObjectReference CloneQualifiedObjectReference(this QualifiedObjectReference reference)
    {
        // The module Guid is kept, and the inner reference is rebuilt through
        // CloneObjectReference.
        return new QualifiedObjectReference(reference.moduleGuid, reference.objectReference.CloneObjectReference());
    }

    public static bool IsUnqualified(this QualifiableObjectReference reference)
    {
        // This returns true when no module id is present.
        return reference.optionalModule.IsNone;
    }

    public static FSharpOption<QualifiedObjectReference> TryGetQualified(this QualifiableObjectReference reference)
    {
        var moduleId = reference.optionalModule;
        // With no module, the result is None. Otherwise the module value is paired with the same
        // objectReference instance, which is not cloned.
        if (moduleId.IsNone)
            return FSharpOption<QualifiedObjectReference>.None;

        return FSharpOption<QualifiedObjectReference>.Some(
            new QualifiedObjectReference(moduleId.Value, reference.objectReference));
    }

    public static QualifiedObjectReference ToQualifiedReference(this QualifiableObjectReference reference)
    {
        // This reads optionalModule.Value without a check, so the module must be present.
        // TryGetQualified is the checked form.
        return new QualifiedObjectReference(reference.optionalModule.Value, reference.objectReference);
    }

    public static QualifiableObjectReference WithoutModuleId(this QualifiableObjectReference reference)
    {
        return new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, reference.objectReference);
    }

    /// <summary>
    /// ConvertAll `ObjectReference` member.
    /// </summary>
    public static QualifiableObjectReference CloneQualifiableObjectReference(this QualifiableObjectReference reference)
    {
        return new QualifiableObjectReference(reference.optionalModule, reference.objectReference.CloneObjectReference());
    }
}

public static class ModuleIds
{
    public static bool voptionEq(FSharpValueOption<Guid> id1, FSharpValueOption<Guid> id2)
    {
        // The ids are equal when both are present with equal Guids or both are absent. For
        // example, Some(g) against ValueNone gives false.
        return id1.IsSome && id2.IsSome
            ? id1.Value.Equals(id2.Value)
            : id1.IsNone && id2.IsNone;
    }
}
