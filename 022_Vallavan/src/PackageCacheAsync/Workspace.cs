using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Block = Vallavan.Basis.Block;

namespace PackageCacheAsync {

/// <summary>
/// Fills ModuleDefinitionParser.targets with three names for two targets: "Cloud" maps to Cloud,
/// and both "OnPremise" and "OnPrem" map to OnPremise. The runtime runs the static constructor
/// once, before the first access to any member of this class.
/// </summary>
internal static class ModuleTargetRegistry {
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly Dictionary<string, ModuleTarget> ModuleTargetsByName;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly Unit CloudRegistered;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly Unit OnPremiseRegistered;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly Unit OnPremRegistered;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static int Version;

static ModuleTargetRegistry()
{
// OrdinalIgnoreCase makes lookups in this dictionary ignore case, so "cloud" and "CLOUD" would
// find the same entry.
ModuleTargetsByName = new Dictionary<string, ModuleTarget>(StringComparer.OrdinalIgnoreCase);
ModuleDefinitionParser.targets["Cloud"] = ModuleTarget.Cloud;
CloudRegistered = null;
ModuleDefinitionParser.targets["OnPremise"] = ModuleTarget.OnPremise;
OnPremiseRegistered = null;
// This is an alias, so a definition that names either "OnPrem" or "OnPremise" resolves to the same
// target. The indexer overwrites an existing key instead of throwing.
ModuleDefinitionParser.targets["OnPrem"] = ModuleTarget.OnPremise;
OnPremRegistered = null;
}
}

}

namespace Vallavan.Workspace
{
[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class WorkspaceFileExtensions
{
[CompilationArgumentCounts(new int[] { 1, 0 })]
public static FileStamp GetFileStamp(WorkspaceFile a)
{
// Any value that is not a compilation unit is treated as a module. A null argument fails the type
// test, passes the cast as null, and then throws NullReferenceException when the code reads
// b.item.
WorkspaceFile.ModuleFile b;
if (a is WorkspaceFile.CompilationUnitFile compilationUnitFile)
{
// The stamp field is called stamp on a compilation unit and fileStamp on a module.
return compilationUnitFile.item.stamp;
}

b = (WorkspaceFile.ModuleFile) a;
return b.item.fileStamp;
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static WorkspaceFileType GetWorkspaceFileType(WorkspaceFile a)
{
// Only a compilation unit carries a unit type. Every other value, null included, is reported as
// Module.
if (a is WorkspaceFile.CompilationUnitFile compilationUnitFile)
{
return WorkspaceFileType.NewCompilationUnit(compilationUnitFile.item.unitType);
}

return WorkspaceFileType.Module;
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static FSharpOption<ModuleDefinition> TryGetModuleDefinition(WorkspaceFile a)
{
if (a is WorkspaceFile.ModuleFile obj)
{
// Tag 0 is the Ok case of FSharpResult and Tag 1 is Error. A failed module and a non-module both
// give None, which is null at runtime, so callers cannot tell these two cases apart from the
// result.
if (obj.item.moduleResult.Tag == 0)
{
return FSharpOption<ModuleDefinition>.Some(obj.item.moduleResult.ResultValue);
}

return null;
}

return null;
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static FSharpOption<CompilationUnitInfo> TryGetCompilationUnitInfo(WorkspaceFile a)
{
if (a is WorkspaceFile.CompilationUnitFile obj)
{
// The Ok/Error tags work the same way as in TryGetModuleDefinition: a failed unit and a module
// file both return None.
if (obj.item.unitResult.Tag == 0)
{
return FSharpOption<CompilationUnitInfo>.Some(obj.item.unitResult.ResultValue);
}

return null;
}

return null;
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static WorkspaceFile NormalizeWorkspaceFile(WorkspaceFile a)
{
// Only compilation units are rebuilt. A module file is returned as the same instance, unchanged.
if (a is WorkspaceFile.CompilationUnitFile obj)
{
return WorkspaceFile.NewCompilationUnitFile(NormalizeCompilationUnitFile(obj.item));
}

return a;
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static bool HasModuleError(WorkspaceFile a)
{
// A compilation unit never counts as a module error. Any other value is cast to ModuleFile, so a
// null argument throws NullReferenceException when the code reads obj.item.
if (a is WorkspaceFile.CompilationUnitFile)
{
return false;
}

WorkspaceFile.ModuleFile obj = (WorkspaceFile.ModuleFile) a;
return obj.item.moduleResult.Tag == 1;
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static bool HasCompilationUnitError(WorkspaceFile a)
{
// This is the opposite of HasModuleError: a module, or null, gives false rather than throwing.
if (a is WorkspaceFile.CompilationUnitFile obj)
{
return obj.item.unitResult.Tag == 1;
}

return false;
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static FSharpList<AlObject> GetAlObjects(WorkspaceFile a)
{
// Maps each info to its objectOption, then Choose with the identity function keeps only the Some
// values. For example, given three infos of which one was normalized (objectOption set to None),
// the result has two objects. A fully normalized unit yields an empty list.
return ListModule.Choose<FSharpOption<AlObject>, AlObject>(OptionIdentityFunc.Instance, ListModule.Map<AlObjectInfo, FSharpOption<AlObject>>(AlObjectOptionSelector.Instance, GetAlObjectInfos(a)));
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static FSharpList<AlObjectInfo> GetAlObjectInfos(WorkspaceFile a)
{
// Only a compilation unit that parsed holds objects; modules and failed units hold none.
if (a is WorkspaceFile.CompilationUnitFile obj && obj.item.unitResult.Tag == 0)
{
return obj.item.unitResult.ResultValue.objects;
}

return FSharpList<AlObjectInfo>.Empty;
}

/// <summary>
/// The stored form of an object info: its references, stamp and positions stay, the parsed
/// object itself is dropped so it is not kept in memory.
/// </summary>
public static AlObjectInfo NormalizeAlObjectInfo(AlObjectInfo x)
{
return new AlObjectInfo(x.idRef, x.nameRef, x.stamp, x.startPos, x.stopPos, null);
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static ModuleDefinition GetModuleDefinition(ModuleDefinitionFile a)
{
FSharpResult<ModuleDefinition, Exception> result = a.moduleResult;
if (result.Tag == 1)
{
// Rethrows the stored exception and keeps its original stack trace. On the error path, control
// never reaches the return below.
ExceptionDispatchInfo.Capture(result.ErrorValue).Throw();
}

return result.ResultValue;
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static CompilationUnitFile NormalizeCompilationUnitFile(CompilationUnitFile a)
{
FSharpResult<CompilationUnitInfo, Exception> unitResult;
if (a.unitResult.Tag == 0)
{
// The Ok case is rebuilt around normalized info. The Error case is rebuilt around the same
// exception object, so no failure is lost.
unitResult = FSharpResult<CompilationUnitInfo, Exception>.NewOk(NormalizeCompilationUnitInfo(a.unitResult.ResultValue));
}
else
{
unitResult = FSharpResult<CompilationUnitInfo, Exception>.NewError(a.unitResult.ErrorValue);
}

// Stamp, module guid and unit type are copied over as they are. Only the result changes.
return new CompilationUnitFile(a.stamp, a.moduleGuid, a.unitType, unitResult);
}

[CompilationArgumentCounts(new int[] { 1, 0 })]
public static CompilationUnitInfo NormalizeCompilationUnitInfo(CompilationUnitInfo a)
{
// Only the objects list goes through the mapper. The stamp, namespace, usings, module guid,
// directives and skipped data are passed through unchanged.
return new CompilationUnitInfo(a.stamp, ListModule.Map<AlObjectInfo, AlObjectInfo>(AlObjectInfoMapper.Instance, a.objects), a.namespaceName, a.usingList, a.moduleGuid, a.directives, a.skipped);
}

public static FSharpValueOption<CompilationUnitType> TryGetCompilationUnitType(FilePath path, PathComparison comparison)
{
// An empty path matches no type.
if (path.IsEmpty)
{
return FSharpValueOption<CompilationUnitType>.ValueNone;
}

// Checks run in this order: the ".al" extension, the exact last name "SymbolReference.json", then
// the symbol-object extension. The first match wins, and comparison decides whether case matters.
if (path.HasExtension(".al", comparison))
{
return FSharpValueOption<CompilationUnitType>.NewValueSome(CompilationUnitType.AL);
}

if (path.HasLastName("SymbolReference.json", comparison))
{
return FSharpValueOption<CompilationUnitType>.NewValueSome(CompilationUnitType.SymbolReference);
}

if (path.HasExtension(".prism-symbol", comparison))
{
return FSharpValueOption<CompilationUnitType>.NewValueSome(CompilationUnitType.SymbolReferenceObject);
}

return FSharpValueOption<CompilationUnitType>.ValueNone;
}

public static FSharpValueOption<WorkspaceFileType> TryGetWorkspaceFileType(FilePath path, PathComparison comparison)
{
if (path.IsEmpty)
{
return FSharpValueOption<WorkspaceFileType>.ValueNone;
}

FSharpValueOption<CompilationUnitType> obj = TryGetCompilationUnitType(path, comparison);
// For FSharpValueOption, Tag 1 means ValueSome. The compilation-unit types are checked first, so
// app.json is considered only when no unit type matched. For example, "src/Table.al" gives
// CompilationUnit AL, and "src/app.json" gives Module.
if (obj.Tag == 1)
{
return FSharpValueOption<WorkspaceFileType>.NewValueSome(WorkspaceFileType.NewCompilationUnit(obj.Item));
}

if (path.HasLastName("app.json", comparison))
{
return FSharpValueOption<WorkspaceFileType>.NewValueSome(WorkspaceFileType.Module);
}

return FSharpValueOption<WorkspaceFileType>.ValueNone;
}

[CompilationArgumentCounts(new int[] { 1, 1 })]
public static AlObjectInfo ToAlObjectInfo(AlObject @this, FileStamp fileStamp)
{
// The start position is the first entry and the stop position is the last entry. With no
// positions, both are the all-zero position. With one position, start and stop are that same
// position.
ImmutableArray<Position> positions = @this.Positions();
FSharpOption<Position> option = Block.tryHead<Position>(positions);
Position defaultValue = new Position(0, 0, 0, 0);
Position startPos = option != null ? option.Value : defaultValue;
option = Block.tryLast<Position>(positions);
Position stopPos = option != null ? option.Value : startPos;
// The parsed object is kept as Some here. NormalizeAlObjectInfo later replaces it with None.
return new AlObjectInfo(@this.IdReference, @this.NameReference, fileStamp, startPos, stopPos, FSharpOption<AlObject>.Some(@this));
}

[Serializable]
internal sealed class OptionIdentityFunc : FSharpFunc<FSharpOption<AlObject>, FSharpOption<AlObject>>
{
[DebuggerNonUserCode]
internal OptionIdentityFunc()
{
}

public override FSharpOption<AlObject> Invoke(FSharpOption<AlObject> x)
{
return x;
}

internal static readonly OptionIdentityFunc Instance = new OptionIdentityFunc();
}

[Serializable]
internal sealed class AlObjectOptionSelector : FSharpFunc<AlObjectInfo, FSharpOption<AlObject>>
{
[DebuggerNonUserCode]
internal AlObjectOptionSelector()
{
}

public override FSharpOption<AlObject> Invoke(AlObjectInfo x)
{
return x.objectOption;
}

internal static readonly AlObjectOptionSelector Instance = new AlObjectOptionSelector();
}

[Serializable]
internal sealed class AlObjectInfoMapper : FSharpFunc<AlObjectInfo, AlObjectInfo>
{
[DebuggerNonUserCode]
internal AlObjectInfoMapper()
{
}

public override AlObjectInfo Invoke(AlObjectInfo x)
{
return NormalizeAlObjectInfo(x);
}

internal static readonly AlObjectInfoMapper Instance = new AlObjectInfoMapper();
}
}

}

namespace PackageCacheAsync {

internal static class ObjectFilters
{
[Serializable]
internal sealed class OffsetFilter : FSharpFunc<AlObjectInfo, bool>
{
public int offset;

[DebuggerNonUserCode]
internal OffsetFilter(int offset)
{
this.offset = offset;
}

public override bool Invoke(AlObjectInfo o)
{
if (o.startPos.StartIndex <= offset)
{
return o.stopPos.StopIndex >= offset;
}

return false;
}
}

[Serializable]
internal sealed class ObjectReferenceFilter : FSharpFunc<AlObjectInfo, bool>
{
public ObjectType objType;

public string name;

[DebuggerNonUserCode]
internal ObjectReferenceFilter(ObjectType objType, string name)
{
this.objType = objType;
this.name = name;
}

public override bool Invoke(AlObjectInfo o)
{
if (o.nameRef.Type == objType)
{
FSharpValueOption<string> reference = ReferenceExtensions.SomeIfNotEmpty(o.nameRef.Reference);
FSharpValueOption<string> expected = FSharpValueOption<string>.NewValueSome(name);
// The generic equality comparer on string options uses ordinal string equality, so the match is
// case-sensitive.
return reference.Equals(expected, LanguagePrimitives.GenericEqualityComparer);
}

return false;
}
}
}

internal static class WorkspaceSourceRefComparers
{
/// <summary>
/// Each case seeds num with its tag index and then folds in every field as num = C + (h + (num
/// &lt;&lt; 6) + (num &gt;&gt; 2)). Two-field cases fold the second field first. Arithmetic is
/// unchecked, so it wraps on overflow. The default branch handles tag 0, Directory.
/// </summary>
internal static int GetWorkspaceSourceRefHashCode(IEqualityComparer comp, WorkspaceSourceRef @this, Unit unitVar)
{
int num = 0;
switch (@this.Tag)
{
default:
{
num = 0;
WorkspaceSourceRef.Directory obj = (WorkspaceSourceRef.Directory) @this;
return -1640531527 + (obj.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
}

case 1:
{
num = 1;
WorkspaceSourceRef.Service obj2 = (WorkspaceSourceRef.Service) @this;
num = -1640531527 + (obj2._serviceInfo.GetHashCode(comp) + ((num << 6) + (num >> 2)));
return -1640531527 + (obj2.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
}

case 2:
{
num = 2;
WorkspaceSourceRef.WorkspaceFile obj3 = (WorkspaceSourceRef.WorkspaceFile) @this;
num = -1640531527 + (obj3.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
return -1640531527 + (obj3.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
}

case 3:
{
num = 3;
WorkspaceSourceRef.SinglePackage obj4 = (WorkspaceSourceRef.SinglePackage) @this;
// Worked example for tag 3: (3 << 6) + (3 >> 2) = 192 + 0, so the hash is C + itemHash + 192.
return -1640531527 + (obj4.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
}

case 4:
{
num = 4;
WorkspaceSourceRef.SingleCompilationUnit obj5 = (WorkspaceSourceRef.SingleCompilationUnit) @this;
num = -1640531527 + (obj5._compilationUnitPath.GetHashCode(comp) + ((num << 6) + (num >> 2)));
return -1640531527 + (obj5._modulePath.GetHashCode(comp) + ((num << 6) + (num >> 2)));
}

case 5:
{
num = 5;
WorkspaceSourceRef.FileProvider obj6 = (WorkspaceSourceRef.FileProvider) @this;
// The provider and the optional path go through the F# generic hash, which also covers a null
// option or provider.
num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FilePath>>(comp, obj6.item2) + ((num << 6) + (num >> 2)));
return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IFileProvider>(comp, obj6.item1) + ((num << 6) + (num >> 2)));
}
}
}

internal static bool AreWorkspaceSourceRefsEqualWithComparer(WorkspaceSourceRef @this, WorkspaceSourceRef obj, IEqualityComparer comp, Unit unitVar)
{
// Precondition: obj must already have the same tag as this. If it does not, a cast throws
// InvalidCastException. Two-field cases compare the second-listed field only after the
// first-listed field is equal.
switch (@this.Tag)
{
default:
{
WorkspaceSourceRef.Directory obj2 = (WorkspaceSourceRef.Directory) @this;
WorkspaceSourceRef.Directory obj3 = (WorkspaceSourceRef.Directory) obj;
return obj2.item.Equals(obj3.item, comp);
}

case 1:
{
WorkspaceSourceRef.Service obj4 = (WorkspaceSourceRef.Service) @this;
WorkspaceSourceRef.Service obj5 = (WorkspaceSourceRef.Service) obj;
if (obj4.item1.Equals(obj5.item1, comp))
{
return obj4._serviceInfo.Equals(obj5._serviceInfo, comp);
}

return false;
}

case 2:
{
WorkspaceSourceRef.WorkspaceFile obj8 = (WorkspaceSourceRef.WorkspaceFile) @this;
WorkspaceSourceRef.WorkspaceFile obj9 = (WorkspaceSourceRef.WorkspaceFile) obj;
if (obj8.item1.Equals(obj9.item1, comp))
{
return obj8.item2.Equals(obj9.item2, comp);
}

return false;
}

case 3:
{
WorkspaceSourceRef.SinglePackage obj12 = (WorkspaceSourceRef.SinglePackage) @this;
WorkspaceSourceRef.SinglePackage obj13 = (WorkspaceSourceRef.SinglePackage) obj;
return obj12.item.Equals(obj13.item, comp);
}

case 4:
{
WorkspaceSourceRef.SingleCompilationUnit obj14 = (WorkspaceSourceRef.SingleCompilationUnit) @this;
WorkspaceSourceRef.SingleCompilationUnit obj15 = (WorkspaceSourceRef.SingleCompilationUnit) obj;
if (obj14._modulePath.Equals(obj15._modulePath, comp))
{
return obj14._compilationUnitPath.Equals(obj15._compilationUnitPath, comp);
}

return false;
}

case 5:
{
WorkspaceSourceRef.FileProvider obj16 = (WorkspaceSourceRef.FileProvider) @this;
WorkspaceSourceRef.FileProvider obj17 = (WorkspaceSourceRef.FileProvider) obj;
if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IFileProvider>(comp, obj16.item1, obj17.item1))
{
return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<FilePath>>(comp, obj16.item2, obj17.item2);
}

return false;
}
}
}

/// <summary>
/// Maps a path to a source ref only when the file was found. Only ".code-workspace" (relaxed
/// strictness) and ".app" succeed. A found ".al" file still returns an error carrying CompilationUnitFile. When
/// the file was not found, each known extension returns an error naming its source type, so the
/// caller can report what was expected. Any other extension gives an error with no type.
/// </summary>
internal static FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>> TryParseWorkspaceSourceRef(FilePath path, bool fileFound, Unit unitVar)
{
if (fileFound)
{
if (path.HasExtension(".code-workspace", PathComparison.CaseInsensitive))
{
return FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>>.NewOk(WorkspaceSourceRef.NewWorkspaceFile(path, Strictness.Relaxed));
}

if (path.HasExtension(".app", PathComparison.CaseInsensitive))
{
return FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>>.NewOk(WorkspaceSourceRef.NewSinglePackage(path));
}

// A found ".al" file is still rejected, with the same error the not-found branch gives.
if (path.HasExtension(".al", PathComparison.CaseInsensitive))
{
return FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>>.NewError(FSharpOption<WorkspaceSourceType>.Some(WorkspaceSourceType.CompilationUnitFile));
}

return FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>>.NewError(null);
}

// When the file was not found, the same extensions are checked in the same order, but every match
// is an error that names the expected source type.
if (path.HasExtension(".code-workspace", PathComparison.CaseInsensitive))
{
return FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>>.NewError(FSharpOption<WorkspaceSourceType>.Some(WorkspaceSourceType.CodeWorkspaceFile));
}

if (path.HasExtension(".app", PathComparison.CaseInsensitive))
{
return FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>>.NewError(FSharpOption<WorkspaceSourceType>.Some(WorkspaceSourceType.PackageFile));
}

if (path.HasExtension(".al", PathComparison.CaseInsensitive))
{
return FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>>.NewError(FSharpOption<WorkspaceSourceType>.Some(WorkspaceSourceType.CompilationUnitFile));
}

return FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>>.NewError(null);
}

internal static bool AreWorkspaceSourceRefsEqual(WorkspaceSourceRef @this, WorkspaceSourceRef obj, Unit unitVar)
{
// Works like AreWorkspaceSourceRefsEqualWithComparer, with the same same-tag precondition. The
// difference is that fields use their own Equals instead of a supplied comparer, and the provider
// case uses F# structural equality.
switch (@this.Tag)
{
default:
{
return ((WorkspaceSourceRef.Directory) @this).item.Equals(((WorkspaceSourceRef.Directory) obj).item);
}

case 1:
{
WorkspaceSourceRef.Service obj2 = (WorkspaceSourceRef.Service) @this;
if (obj2.item1.Equals(((WorkspaceSourceRef.Service) obj).item1))
{
return obj2._serviceInfo.Equals(((WorkspaceSourceRef.Service) obj)._serviceInfo);
}

return false;
}

case 2:
{
WorkspaceSourceRef.WorkspaceFile obj3 = (WorkspaceSourceRef.WorkspaceFile) @this;
WorkspaceSourceRef.WorkspaceFile obj4 = (WorkspaceSourceRef.WorkspaceFile) obj;
if (obj3.item1.Equals(obj4.item1))
{
return obj3.item2.Equals(obj4.item2);
}

return false;
}

case 3:
{
return ((WorkspaceSourceRef.SinglePackage) @this).item.Equals(((WorkspaceSourceRef.SinglePackage) obj).item);
}

case 4:
{
WorkspaceSourceRef.SingleCompilationUnit obj5 = (WorkspaceSourceRef.SingleCompilationUnit) @this;
if (obj5._modulePath.Equals(((WorkspaceSourceRef.SingleCompilationUnit) obj)._modulePath))
{
return obj5._compilationUnitPath.Equals(((WorkspaceSourceRef.SingleCompilationUnit) obj)._compilationUnitPath);
}

return false;
}

case 5:
{
WorkspaceSourceRef.FileProvider obj6 = (WorkspaceSourceRef.FileProvider) @this;
WorkspaceSourceRef.FileProvider obj7 = (WorkspaceSourceRef.FileProvider) obj;
if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IFileProvider>(obj6.item1, obj7.item1))
{
return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<FilePath>>(obj6.item2, obj7.item2);
}

return false;
}
}
}
}

}
