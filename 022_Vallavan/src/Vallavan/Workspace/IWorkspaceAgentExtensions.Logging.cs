using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Workspace {

public static partial class IWorkspaceAgentExtensions
{
    /// <summary>
    /// Blocks until discovery and then the workspace agent have completed; a fault of either is raised here.
    /// </summary>
    public static void WaitForProcess(IProcessAgent<Unit> @this, IWorkspaceDiscoveryAgent discovery) {
        if (discovery != null)
            ((IProcessAgent<Unit>)discovery).Completion.GetAwaiter().GetResult();
        @this.Completion.GetAwaiter().GetResult(); }

    /// <summary>
    /// The object of the reference, looked up (and with Load, parsed) in its module; ObjectNotFoundException
    /// when the module holds no such object.
    /// </summary>
    public static FSharpAsync<ModuleItem<Vallavan.Syntax.AlObject>> GetObjectAsync(IWorkspaceAgent @this, QualifiedObjectReference objectRef, ObjectLookupAction lookupAction) {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Bind(
            global::FSharp.Control.AsyncSeq.tryFirst(GetObjectLookupStream(@this, objectRef, lookupAction)),
            FSharpFunc<FSharpOption<ModuleItem<Vallavan.Syntax.AlObject>>, FSharpAsync<ModuleItem<Vallavan.Syntax.AlObject>>>.FromConverter(found =>
                found != null
                    ? builder.Return(found.Value)
                    : throw new ObjectNotFoundException($"Object not found: {objectRef.FormatQuoted}",
                        new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(objectRef.moduleGuid), objectRef.objectReference), null))); }

    /// <summary>The object of the reference, as GetObjectAsync.</summary>
    public static FSharpAsync<ModuleItem<Vallavan.Syntax.AlObject>> LookupObject(this IWorkspaceAgent @this, QualifiedObjectReference objectRef, ObjectLookupAction lookupAction) =>
        GetObjectAsync(@this, objectRef, lookupAction);

    /// <summary>The object of the reference, parsed when the lookup action loads it; as GetObjectAsync.</summary>
    public static FSharpAsync<ModuleItem<Vallavan.Syntax.AlObject>> FindOrParseObjectAsync(this IWorkspaceAgent @this, QualifiedObjectReference objectRef, ObjectLookupAction lookupAction) =>
        GetObjectAsync(@this, objectRef, lookupAction);

    /// <summary>The versions of the object in its module, as GetObjectLookupStream.</summary>
    public static global::FSharp.Control.IAsyncEnumerable<ModuleItem<Vallavan.Syntax.AlObject>> GetModuleItemVersion(IWorkspaceAgent @this, QualifiedObjectReference objectRef, ObjectLookupAction lookupAction) =>
        GetObjectLookupStream(@this, objectRef, lookupAction);

    /// <summary>As GetModuleItemVersion; a reference without a module gives no versions.</summary>
    public static global::FSharp.Control.IAsyncEnumerable<ModuleItem<Vallavan.Syntax.AlObject>> GetModuleItemVersion(IWorkspaceAgent @this, QualifiableObjectReference objectRef, ObjectLookupAction lookupAction) =>
        objectRef.optionalModule.IsSome
            ? GetObjectLookupStream(@this, new QualifiedObjectReference(objectRef.optionalModule.Value, objectRef.objectReference), lookupAction)
            : global::FSharp.Control.AsyncSeq.empty<ModuleItem<Vallavan.Syntax.AlObject>>();

    public static global::FSharp.Control.IAsyncEnumerable<ModuleItem<Vallavan.Syntax.AlObject>> __nc39b7ecd47ee47db40034798(IWorkspaceAgent @this, QualifiedObjectReference objectRef, ObjectLookupAction lookupAction) =>
        GetObjectLookupStream(@this, objectRef, lookupAction);

    /// <summary>One line per module: id, resolution and file count.</summary>
    internal static void LogModules(IWorkspaceAgent @this, ILogWriter writer) {
        foreach (var module in @this.Modules) {
            var resolution = module.Module.Resolution;
            var description = resolution.IsSome
                ? $"{resolution.Value.module.Publisher} {resolution.Value.module.Name} {resolution.Value.version}"
                : "(unresolved)";
            writer.Line($"{module.Id} {description}: {module.Files.Length} files"); } }

    /// <summary>One line per compilation unit: path, then its objects or its parse error.</summary>
    internal static void LogCompilationUnits(IWorkspaceAgent @this, ILogWriter writer) {
        foreach (var unit in EnumerateCompilationUnitFiles(@this)) {
            if (unit.unitResult.IsError) {
                writer.Line($"{unit.stamp.path}: {unit.unitResult.ErrorValue.Message}");
                continue; }
            writer.Line($"{unit.stamp.path}: {unit.unitResult.ResultValue.objects.Length} objects"); } }
}

public static partial class WorkspaceFileExtensions
{
    /// <summary>The stamp (path, size, times) of the file.</summary>
    public static FileStamp GetDocument(this WorkspaceFile a) => GetFileStamp(a);

    /// <summary>
    /// An id reference matches the object's number; a name reference matches its name (case ignored), and an
    /// unqualified name also matches the object of that name in any namespace.
    /// </summary>
    public static bool MatchesObjectReference(AlObjectInfo info, ObjectReference oref) {
        if (oref.Reference.IsIdReference)
            return info.idRef != null && info.idRef.Value.Type == oref.Type && info.idRef.Value.Reference.Equals(oref.Reference);
        if (info.nameRef.Type != oref.Type || !info.nameRef.Reference.IsNameReference)
            return false;
        var wanted = ((Reference.NameReference)oref.Reference).Item;
        var have = ((Reference.NameReference)info.nameRef.Reference).Item;
        if (info.nameRef.Reference.CompareTo(oref.Reference) == 0)
            return true;
        return !wanted.HasQualifiers
            && string.Equals(have.UnqualifiedId.Name, wanted.UnqualifiedId.Name, StringComparison.OrdinalIgnoreCase); }
}
}
