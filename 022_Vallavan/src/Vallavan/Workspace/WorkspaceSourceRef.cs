/*
 * Models where a workspace comes from as a tagged union with six cases: directory, service,
 * workspace file, single package, single compilation unit and file provider. Each case is a nested
 * subclass built through a New* factory, and it passes a fixed tag number to the base constructor.
 * The Is* properties, Tag and equality read that tag, while Type, WorkspaceFileName, ShortName and
 * Descriptor test the runtime subclass in a fixed order. Hashing and field-level equality are
 * handed to PackageCacheAsync.WorkspaceSourceRefComparers. FromFilePath checks the file system
 * first: an existing directory becomes a Directory case, and any other path goes to a separate
 * parser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

#nullable enable

/// <summary>Represents a source of a workspace, which can be converted to an abstract type.</summary>
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class WorkspaceSourceRef : IEquatable<WorkspaceSourceRef>, IStructuralEquatable
{
	/// <summary>
	/// Case number from 0 to 5, set once by the nested case's constructor. Equality compares it
	/// first, so two instances with different tags are unequal before any field comparison runs.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly int _tag;

	/// <summary>
	/// Only the nested case classes call this, each with its own fixed number. That number must
	/// match the UnionCase index on its factory, for example Service passes 1 and NewService is
	/// mapped to case 1.
	/// </summary>
	internal WorkspaceSourceRef(int _tag) => this._tag = _tag;

	/// <summary>Represents directory contained a set of files.<br />
	///<br />
	///The directory should also include <c>.workspace-config.yml</c> so that the system can treat the files as an <br />
	///Vallavan.Workspace (Territory).</summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
	public static WorkspaceSourceRef NewDirectory(FilePath item)
	{
		// Wraps the path as given, without checking that it exists or holds a config file. Only
		// FromFilePath probes the disk.
		return new WorkspaceSourceRef.Directory(item);
	}
	/// <summary>Represents directory contained a set of files.<br />
	///<br />
	///The directory should also include <c>.workspace-config.yml</c> so that the system can treat the files as an <br />
	///Vallavan.Workspace (Territory).</summary>
	public bool IsDirectory
	{
		get
		{
			// Reads the tag rather than testing the type. The result is the same because only the
			// Directory constructor passes 0.
			return this._tag == 0;
		}
	}

	/// <summary>
	/// Pairs a path with service info. WorkspaceFileName later treats the path as a directory, not
	/// as a file.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
	public static WorkspaceSourceRef NewService(FilePath item1, global::IxdaRio.BcService.BcServiceInfo.ServiceInfo _serviceInfo)
	{
		return new WorkspaceSourceRef.Service(item1, _serviceInfo);
	}
	/// <summary>
	/// Tag 1 belongs only to the Service subclass, so this matches an `is Service` test.
	/// </summary>
	public bool IsService
	{
		get
		{
			return this._tag == 1;
		}
	}

	/// <summary>
	/// Builds the only case that TryParseWorkspaceDefinition actually parses. The Strictness value
	/// is stored but not read by any naming or parsing member in this type.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
	public static WorkspaceSourceRef NewWorkspaceFile(FilePath item1, Strictness item2)
	{
		return new WorkspaceSourceRef.WorkspaceFile(item1, item2);
	}
	public bool IsWorkspaceFile
	{
		get
		{
			return this._tag == 2;
		}
	}

	/// <summary>
	/// The path is treated as a file by WorkspaceFileName and is reported as PackageFile by Type.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
	public static WorkspaceSourceRef NewSinglePackage(FilePath item)
	{
		return new WorkspaceSourceRef.SinglePackage(item);
	}
	public bool IsSinglePackage
	{
		get
		{
			return this._tag == 3;
		}
	}

	/// <summary>
	/// The module path drives WorkspaceFileName (through its Parent) and ShortName. The compilation
	/// unit path appears only in Descriptor and in the field accessors.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
	public static WorkspaceSourceRef NewSingleCompilationUnit(FilePath _modulePath, FilePath _compilationUnitPath)
	{
		return new WorkspaceSourceRef.SingleCompilationUnit(_modulePath, _compilationUnitPath);
	}
	public bool IsSingleCompilationUnit
	{
		get
		{
			return this._tag == 4;
		}
	}

	/// <summary>
	/// The path is optional. When it is None, WorkspaceFileName, WorkspacePath, WorkspaceUri and
	/// ShortName are all None, and Descriptor falls back to the provider's Address.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 5)]
	public static WorkspaceSourceRef NewFileProvider(IFileProvider item1, FSharpOption<FilePath> item2)
	{
		return new WorkspaceSourceRef.FileProvider(item1, item2);
	}
	public bool IsFileProvider
	{
		get
		{
			return this._tag == 5;
		}
	}

	/// <summary>
	/// Gives callers the raw case number for switching, and hides it from the debugger view.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Tag => this._tag;
	/// <summary>
	/// Feeds the DebuggerDisplay attributes on the base and on every case. It renders the whole
	/// value with F# structured "%A" formatting instead of calling ToString.
	/// </summary>
	[SpecialName]
	internal Object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceSourceRef, String>, Unit, String, String, string>("%+0.8A")).Invoke(this);

	/// <summary>
	/// The same short label as Descriptor.
	/// </summary>
	public override string ToString() => Descriptor;
	/// <summary>
	/// Hands all field hashing to the shared comparer, passing the caller's IEqualityComparer
	/// along. Any change here must stay in step with Equals(WorkspaceSourceRef, IEqualityComparer).
	/// </summary>
	public int GetHashCode(IEqualityComparer comp) => this switch
	{
		null => 0,
		_ => PackageCacheAsync.WorkspaceSourceRefComparers.GetWorkspaceSourceRefHashCode(comp, this, null)
	};
	/// <summary>
	/// Uses F#'s generic structural comparer, so dictionary and set keys hash by content and agree
	/// with Equals(object). It is sealed so no case class can break that pairing.
	/// </summary>
	public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	/// <summary>
	/// A null on only one side gives false. A tag mismatch also gives false before the comparer is
	/// called, so Directory(p) and SinglePackage(p) are unequal even with the same path p.
	/// </summary>
	public bool Equals(WorkspaceSourceRef obj, IEqualityComparer comp) => this switch
	{
		null => obj == null,
		_ => obj switch
		{
			null => false,
			_ => this._tag == obj._tag ? PackageCacheAsync.WorkspaceSourceRefComparers.AreWorkspaceSourceRefsEqualWithComparer(this, obj, comp, null) : false
		}
	};
	/// <summary>
	/// Any object that is not a WorkspaceSourceRef, null included, compares unequal without
	/// reaching the comparer.
	/// </summary>
	public bool Equals(object obj, IEqualityComparer comp)
	{
		if (obj is WorkspaceSourceRef workspaceSourceRef)
		{
			return this.Equals(workspaceSourceRef, comp);
		}
		else
		{
			return false;
		}
	}

	/// <summary>Returns <c>WorkspaceSourceType</c> from the underlying type.</summary>
	public WorkspaceSourceType Type
	{
		// The checks run in order and Directory is the fall-through result, so any instance that
		// matches none of the five type tests reports Directory. Enum names differ from case
		// names: WorkspaceFile maps to CodeWorkspaceFile, SinglePackage to PackageFile and
		// SingleCompilationUnit to CompilationUnitFile.
		get
		{
			if (this is WorkspaceSourceRef.Service)
			{
				return WorkspaceSourceType.Service;
			}
			if (this is WorkspaceSourceRef.WorkspaceFile)
			{
				return WorkspaceSourceType.CodeWorkspaceFile;
			}
			if (this is WorkspaceSourceRef.SinglePackage)
			{
				return WorkspaceSourceType.PackageFile;
			}
			if (this is WorkspaceSourceRef.SingleCompilationUnit)
			{
				return WorkspaceSourceType.CompilationUnitFile;
			}
			if (this is WorkspaceSourceRef.FileProvider)
			{
				return WorkspaceSourceType.FileProvider;
			}
			return WorkspaceSourceType.Directory;
		}
	}
	/// <summary>Returns the Vallavan.Workspace source as <c>Uri</c> if available.</summary>
	public FSharpOption<Uri> WorkspaceUri => this.WorkspaceFileName is { } fileName ? FSharpOption<Uri>.Some(new UriBuilder(Uri.UriSchemeFile, string.Empty) { Path = fileName.Value.Path.Name }.Uri) : null;
	/// <summary>Returns the Vallavan.Workspace source as <c>FilePath</c> if available.<br />
	///<br />
	///If the source is a file, the result will be the file itself. Otherwise, the result will be the directory path.</summary>
	public FSharpOption<FilePath> WorkspacePath => this.WorkspaceFileName is { } fileName ? FSharpOption<FilePath>.Some(fileName.Value.Path) : null;

	/// <summary>Returns the Vallavan.Workspace source as <c>FileName</c> if available.<br />
	///<br />
	///If the source is a file, the result will be the file itself. Otherwise, the result will be the directory path.</summary>
	public FSharpOption<FileName> WorkspaceFileName
	{
		// Directory and Service wrap their path as a directory kind, while WorkspaceFile and
		// SinglePackage wrap theirs as a file kind. WorkspacePath and WorkspaceUri above are both
		// derived from this value, so a None here makes both of them None. WorkspaceUri builds a
		// file-scheme Uri with an empty host from Path.Name.
		get
		{
			if (this is WorkspaceSourceRef.Directory directory)
			{
				var path = directory.item;
				return FSharpOption<FileName>.Some(FileName.NewDirectory(path));
			}
			if (this is WorkspaceSourceRef.Service service)
			{
				var path = service.item1;
				return FSharpOption<FileName>.Some(FileName.NewDirectory(path));
			}
			if (this is WorkspaceSourceRef.WorkspaceFile workspaceFile)
			{
				var path = workspaceFile.item1;
				return FSharpOption<FileName>.Some(FileName.NewFile(path));
			}
			if (this is WorkspaceSourceRef.SinglePackage singlePackage)
			{
				var path = singlePackage.item;
				return FSharpOption<FileName>.Some(FileName.NewFile(path));
			}
			if (this is WorkspaceSourceRef.SingleCompilationUnit singleCompilationUnit)
			{
				var path = singleCompilationUnit._modulePath;
				// Uses the module path's Parent rather than the module path, so the workspace is
				// the folder holding the module. For a module path a/b/m, the result is a
				// directory for a/b.
				return FSharpOption<FileName>.Some(FileName.NewDirectory(path.Parent));
			}
			// Reaching this point means the five type tests above failed, leaving only
			// FileProvider. Any further subclass would throw InvalidCastException here, so a new
			// case needs its own test above this line.
			var fileProvider = (WorkspaceSourceRef.FileProvider)this;
			var optionalPath = fileProvider.item2;
			// A file provider without a path has no file name, and the whole property returns
			// None.
			if (optionalPath is null)
			{
				return null;
			}
			var providerPath = optionalPath.Value;
			return FSharpOption<FileName>.Some(FileName.NewDirectory(providerPath));
		}
	}

	/// <summary>Returns the last part of <c>WorkspaceFileName</c>.</summary>
	public FSharpOption<string> ShortName
	{
		// Takes LastName of the same path each case stores. For SingleCompilationUnit it uses the
		// module path itself, not its Parent, so ShortName is m while WorkspaceFileName points at
		// a/b.
		get
		{
			if (this is WorkspaceSourceRef.Directory directory)
			{
				var path = directory.item;
				return FSharpOption<string>.Some(path.LastName.ToString());
			}
			if (this is WorkspaceSourceRef.Service service)
			{
				var path = service.item1;
				return FSharpOption<string>.Some(path.LastName.ToString());
			}
			if (this is WorkspaceSourceRef.WorkspaceFile workspaceFile)
			{
				var path = workspaceFile.item1;
				return FSharpOption<string>.Some(path.LastName.ToString());
			}
			if (this is WorkspaceSourceRef.SinglePackage singlePackage)
			{
				var path = singlePackage.item;
				return FSharpOption<string>.Some(path.LastName.ToString());
			}
			if (this is WorkspaceSourceRef.SingleCompilationUnit singleCompilationUnit)
			{
				var path = singleCompilationUnit._modulePath;
				return FSharpOption<string>.Some(path.LastName.ToString());
			}
			// Same fall-through as WorkspaceFileName: only FileProvider can reach this cast, and
			// any other subclass would throw.
			var fileProvider = (WorkspaceSourceRef.FileProvider)this;
			var optionalPath = fileProvider.item2;
			if (optionalPath is null)
			{
				return null;
			}
			var providerPath = optionalPath.Value;
			return FSharpOption<string>.Some(providerPath.LastName.ToString());
		}
	}

	/// <summary>The short name when there is one, else the descriptor.</summary>
	public string Name => ShortName is { } shortName ? shortName.Value : Descriptor;

	/// <summary>Returns a short string that describes the current source type for debugging.</summary>
	public string Descriptor
	{
		// Builds a label of the form Prefix[path.Name]. The prefixes do not match the Type names,
		// for example Directory gives "WorkspaceDirectory". ToString returns this string, and Name
		// falls back to it when ShortName is None, which only a FileProvider without a path
		// produces.
		get
		{
			if (this is WorkspaceSourceRef.Directory directory)
			{
				var path = directory.item;
				return "WorkspaceDirectory[" + path.Name + "]";
			}
			if (this is WorkspaceSourceRef.Service service)
			{
				var path = service.item1;
				return "WorkspaceService[" + path.Name + "]";
			}
			if (this is WorkspaceSourceRef.WorkspaceFile workspaceFile)
			{
				var path = workspaceFile.item1;
				return "WorkspaceFile[" + path.Name + "]";
			}
			if (this is WorkspaceSourceRef.SinglePackage singlePackage)
			{
				var path = singlePackage.item;
				return "PackageFile[" + path.Name + "]";
			}
			if (this is WorkspaceSourceRef.SingleCompilationUnit singleCompilationUnit)
			{
				var compilationUnitPath = singleCompilationUnit._compilationUnitPath;
				var modulePath = singleCompilationUnit._modulePath;
				// This is the only label that carries two paths: module first, then compilation
				// unit, separated by "; ".
				return $"CompilationUnit[{modulePath.Name}; {compilationUnitPath.Name}]";
			}
			// Same last-case cast as in the other properties, so a new case must be handled above
			// it.
			var fileProvider = (WorkspaceSourceRef.FileProvider)this;
			var provider = fileProvider.item1;
			var optionalPath = fileProvider.item2;
			if (optionalPath is null)
			{
				// With no path there is nothing on disk to name, so the provider's Address
				// identifies it instead.
				return $"FileProvider[{provider.Address}]";
			}
			var providerPath = optionalPath.Value;
			// Interpolates the FilePath value itself, so FilePath's ToString supplies the text
			// rather than the .Name used in the other cases.
			return $"FileProvider[{providerPath}]";
		}
	}

	/// <summary>Returns <c>WorkspaceDefinition</c> if the source is a valid Vallavan.Workspace source.</summary>
	public FSharpOption<WorkspaceDefinition> TryParseWorkspaceDefinition()
	{
		// Every case other than WorkspaceFile gives None without touching the disk. The stored
		// Strictness is not passed on to the parser.
		if (this is not WorkspaceSourceRef.WorkspaceFile file)
		{
			return null;
		}
		var path = file.item1;
		// Returns the parser's option unchanged.
		return WorkspaceDefinitionParser.ParseWorkspaceDefinition(path);
	}

	/// <summary>Returns <c>WorkspaceSourceRef</c> from <c>FilePath</c>, and also infers the type if available.</summary>
	public static FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>> FromFilePath(FilePath path)
	{
		// Both probes use path.Name and both run before branching. The answer reflects the disk at
		// the moment of the call, so the same path can give different results later.
		var isDirectory = global::System.IO.Directory.Exists(path.Name);
		var isFile = global::System.IO.File.Exists(path.Name);
		if (isDirectory)
		{
			// An existing directory becomes a Directory case without looking inside it. The
			// .workspace-config.yml mentioned in the case docs is not checked here.
			return FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>>.NewOk(NewDirectory(path));
		}
		else
		{
			// Every other path goes to the shared parser with the isFile flag, including paths
			// that do not exist (isFile is false). An Error result may carry the workspace source
			// type that was inferred.
			return PackageCacheAsync.WorkspaceSourceRefComparers.TryParseWorkspaceSourceRef(path, isFile, null);
		}
	}
	/// <summary>Returns <c>WorkspaceSourceRef</c> from <c>Uri</c>.<br />
	///<br />
	///Remote Uri will return error.</summary>
	public static FSharpResult<WorkspaceSourceRef, FSharpOption<WorkspaceSourceType>> FromUri(Uri uri)
	{
		// Converts the Uri with FilePath.New and then follows exactly the same disk probing as
		// FromFilePath.
		return WorkspaceSourceRef.FromFilePath(FilePath.New(uri));
	}
	/// <summary>
	/// Same null and tag rules as the comparer overload, but field comparison uses the comparer
	/// helper that takes no IEqualityComparer.
	/// </summary>
	public bool Equals(WorkspaceSourceRef obj) => this switch
	{
		null => obj == null,
		_ => obj switch
		{
			null => false,
			_ => this._tag == obj._tag ? PackageCacheAsync.WorkspaceSourceRefComparers.AreWorkspaceSourceRefsEqual(this, obj, null) : false
		}
	};
	/// <summary>
	/// Sealed together with GetHashCode, so every case shares one equality path.
	/// Non-WorkspaceSourceRef arguments return false.
	/// </summary>
	public sealed override bool Equals(object obj)
	{
		if (obj is WorkspaceSourceRef workspaceSourceRef)
		{
			return this.Equals(workspaceSourceRef);
		}
		else
		{
			return false;
		}
	}

	#nullable disable
	/// <summary>Represents directory contained a set of files.<br />
	///<br />
	///The directory should also include <c>.workspace-config.yml</c> so that the system can treat the files as an <br />
	///Vallavan.Workspace (Territory).</summary>
	[Serializable]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(WorkspaceSourceRef.DirectoryDebugProxy))]
	[SpecialName]
	public class Directory : WorkspaceSourceRef
	{
		/// <summary>
		/// The directory path. WorkspaceFileName wraps it as a directory, while ShortName and
		/// Descriptor read its last name and Name.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FilePath item;
		/// <summary>
		/// Keeps the base type's public and non-public fields and properties from being removed by
		/// trimming, so reflection-based printing in __DebugDisplay can still see them.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		internal Directory(FilePath item) : base(0)
		{
			// Passed base(0) above, which is what IsDirectory and Tag report.
			this.item = item;
		}
		/// <summary>
		/// The mapping (Field, 0, 0) marks this as field 0 of case 0, the same index that
		/// DirectoryDebugProxy.Item carries.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
		public FilePath Item => this.item;
	}

	/// <summary>
	/// Service case, tag 1. Its path counts as a workspace directory.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(WorkspaceSourceRef.ServiceDebugProxy))]
	[SpecialName]
	public class Service : WorkspaceSourceRef
	{
		/// <summary>
		/// Path used for the directory name, the short name and the "WorkspaceService[...]" label.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FilePath item1;
		/// <summary>
		/// Within this type, only the serviceInfo accessor and ServiceDebugProxy read it. Naming,
		/// Type and WorkspaceFileName ignore it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly global::IxdaRio.BcService.BcServiceInfo.ServiceInfo _serviceInfo;
		/// <summary>
		/// Same trimming guard as on Directory. The constructor passes tag 1.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		internal Service(FilePath item1, global::IxdaRio.BcService.BcServiceInfo.ServiceInfo _serviceInfo) : base(1)
		{
			this.item1 = item1;
			this._serviceInfo = _serviceInfo;
		}
		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		public FilePath Item1 => this.item1;
		/// <summary>
		/// Exposed under the lower-case name serviceInfo, which is field 1 of case 1.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Field, 1, 1)]
		public global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo => this._serviceInfo;
	}

	/// <summary>
	/// WorkspaceFile case, tag 2. This is the only case TryParseWorkspaceDefinition parses.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(WorkspaceSourceRef.WorkspaceFileDebugProxy))]
	[SpecialName]
	public class WorkspaceFile : WorkspaceSourceRef
	{
		/// <summary>
		/// The workspace file path. WorkspaceFileName wraps it as a file kind and the parser
		/// receives it directly.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FilePath item1;
		/// <summary>
		/// Strictness is stored and exposed through Item2, but no member of this type reads it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly Strictness item2;
		/// <summary>
		/// Same trimming guard. The constructor passes tag 2.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		internal WorkspaceFile(FilePath item1, Strictness item2) : base(2)
		{
			this.item1 = item1;
			this.item2 = item2;
		}
		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		public FilePath Item1 => this.item1;
		[CompilationMapping(SourceConstructFlags.Field, 2, 1)]
		public Strictness Item2 => this.item2;
	}

	/// <summary>
	/// SinglePackage case, tag 3. It names a single package file that acts as the source.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(WorkspaceSourceRef.SinglePackageDebugProxy))]
	[SpecialName]
	public class SinglePackage : WorkspaceSourceRef
	{
		/// <summary>
		/// Package file path. It is wrapped as a file kind and shown in "PackageFile[...]".
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FilePath item;
		/// <summary>
		/// Same trimming guard. The constructor passes tag 3.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		internal SinglePackage(FilePath item) : base(3)
		{
			this.item = item;
		}
		[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
		public FilePath Item => this.item;
	}

	/// <summary>
	/// SingleCompilationUnit case, tag 4. It carries two paths that play different roles.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(WorkspaceSourceRef.SingleCompilationUnitDebugProxy))]
	[SpecialName]
	public class SingleCompilationUnit : WorkspaceSourceRef
	{
		/// <summary>
		/// Module path. Its Parent gives the workspace directory and its last name gives ShortName.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FilePath _modulePath;
		/// <summary>
		/// Compilation unit path, read only by Descriptor and the accessors.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FilePath _compilationUnitPath;
		/// <summary>
		/// Same trimming guard. The constructor passes tag 4.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		internal SingleCompilationUnit(FilePath _modulePath, FilePath _compilationUnitPath) : base(4)
		{
			this._modulePath = _modulePath;
			this._compilationUnitPath = _compilationUnitPath;
		}
		[CompilationMapping(SourceConstructFlags.Field, 4, 0)]
		public FilePath modulePath => this._modulePath;
		[CompilationMapping(SourceConstructFlags.Field, 4, 1)]
		public FilePath compilationUnitPath => this._compilationUnitPath;
	}

	/// <summary>
	/// FileProvider case, tag 5. The source is served through an IFileProvider and may have no
	/// path.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(WorkspaceSourceRef.FileProviderDebugProxy))]
	[SpecialName]
	public class FileProvider : WorkspaceSourceRef
	{
		/// <summary>
		/// The provider. Within this type, only its Address is read, and only when item2 is None.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly IFileProvider item1;
		/// <summary>
		/// An F# option where null means None. Every naming member checks it before using Value.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FSharpOption<FilePath> item2;
		/// <summary>
		/// Same trimming guard. The constructor passes tag 5.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		internal FileProvider(IFileProvider item1, FSharpOption<FilePath> item2) : base(5)
		{
			this.item1 = item1;
			this.item2 = item2;
		}
		[CompilationMapping(SourceConstructFlags.Field, 5, 0)]
		public IFileProvider Item1 => this.item1;
		[CompilationMapping(SourceConstructFlags.Field, 5, 1)]
		public FSharpOption<FilePath> Item2 => this.item2;
	}

	/// <summary>
	/// The debugger shows this proxy in place of a Directory instance. It lists the case field with
	/// the same mapping index as Directory.Item.
	/// </summary>
	[SpecialName]
	internal class DirectoryDebugProxy
	{
		/// <summary>
		/// Hidden so the debugger shows only the field accessors, not the wrapped instance.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal WorkspaceSourceRef.Directory _obj;
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		public DirectoryDebugProxy(WorkspaceSourceRef.Directory obj)
		{
			this._obj = obj;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
		public FilePath Item => this._obj.item;
	}

	/// <summary>
	/// Debugger view of a Service. It lists the path and the service info in field order 0 and 1.
	/// </summary>
	[SpecialName]
	internal class ServiceDebugProxy
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal WorkspaceSourceRef.Service _obj;
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		public ServiceDebugProxy(WorkspaceSourceRef.Service obj)
		{
			this._obj = obj;
		}

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		public FilePath Item1 => this._obj.item1;
		[CompilationMapping(SourceConstructFlags.Field, 1, 1)]
		public global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo => this._obj._serviceInfo;
	}

	/// <summary>
	/// Debugger view of a WorkspaceFile. It shows the path and the Strictness.
	/// </summary>
	[SpecialName]
	internal class WorkspaceFileDebugProxy
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal WorkspaceSourceRef.WorkspaceFile _obj;
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		public WorkspaceFileDebugProxy(WorkspaceSourceRef.WorkspaceFile obj)
		{
			this._obj = obj;
		}

		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		public FilePath Item1 => this._obj.item1;
		[CompilationMapping(SourceConstructFlags.Field, 2, 1)]
		public Strictness Item2 => this._obj.item2;
	}

	/// <summary>
	/// Debugger view of a SinglePackage. It shows its single path.
	/// </summary>
	[SpecialName]
	internal class SinglePackageDebugProxy
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal WorkspaceSourceRef.SinglePackage _obj;
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		public SinglePackageDebugProxy(WorkspaceSourceRef.SinglePackage obj)
		{
			this._obj = obj;
		}

		[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
		public FilePath Item => this._obj.item;
	}

	/// <summary>
	/// Debugger view of a SingleCompilationUnit. It shows the module path and then the compilation
	/// unit path.
	/// </summary>
	[SpecialName]
	internal class SingleCompilationUnitDebugProxy
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal WorkspaceSourceRef.SingleCompilationUnit _obj;
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		public SingleCompilationUnitDebugProxy(WorkspaceSourceRef.SingleCompilationUnit obj)
		{
			this._obj = obj;
		}

		[CompilationMapping(SourceConstructFlags.Field, 4, 0)]
		public FilePath modulePath => this._obj._modulePath;
		[CompilationMapping(SourceConstructFlags.Field, 4, 1)]
		public FilePath compilationUnitPath => this._obj._compilationUnitPath;
	}

	/// <summary>
	/// Debugger view of a FileProvider. It shows the provider and its optional path.
	/// </summary>
	[SpecialName]
	internal class FileProviderDebugProxy
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal WorkspaceSourceRef.FileProvider _obj;
		[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceRef))]

		public FileProviderDebugProxy(WorkspaceSourceRef.FileProvider obj)
		{
			this._obj = obj;
		}

		[CompilationMapping(SourceConstructFlags.Field, 5, 0)]
		public IFileProvider Item1 => this._obj.item1;
		/// <summary>
		/// The debugger shows None as null here, because the option is stored as a plain reference.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Field, 5, 1)]
		public FSharpOption<FilePath> Item2 => this._obj.item2;
	}

}

#nullable restore
