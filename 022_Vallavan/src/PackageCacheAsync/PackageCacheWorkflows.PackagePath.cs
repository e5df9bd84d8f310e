namespace PackageCacheAsync;

using System;
using Vallavan.Workspace;
using Vallavan.FileSystem;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

internal static partial class PackageCacheWorkflows
{
	/// <summary>
	/// Picks the cache folder of a package being added, then runs the add. A known module
	/// definition names the folder publisher-name-version (with a free suffix); without one the
	/// package file's name, less its extension, names it.
	/// </summary>
	internal sealed class ResolvePackagePathStep : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		public PackageCacheAgent @this;
		public FSharpRef<PackageCacheAgent> self;
		public FSharpOption<PackageSignature> signatureOpt;
		public FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> replyChannel;
		public IFileAccessor packageAccessor;
		public FSharpOption<ModuleDefinition> moduleDefinitionOpt;

		internal ResolvePackagePathStep(PackageCacheAgent @this, FSharpRef<PackageCacheAgent> self, FSharpOption<PackageSignature> signatureOpt, FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> replyChannel, IFileAccessor packageAccessor, FSharpOption<ModuleDefinition> moduleDefinitionOpt)
		{
			this.@this = @this;
			this.self = self;
			this.signatureOpt = signatureOpt;
			this.replyChannel = replyChannel;
			this.packageAccessor = packageAccessor;
			this.moduleDefinitionOpt = moduleDefinitionOpt;
		}

		public override FSharpAsync<Unit> Invoke(Unit unitVar)
		{
			FilePath pathToPackageDirectory = moduleDefinitionOpt != null
				? Packages.GenerateShortUniqueModuleFilePath(moduleDefinitionOpt.Value, @this.Options.FileProvider)
				: FilePath.New(System.IO.Path.GetFileNameWithoutExtension(packageAccessor.Path.Name));
			var workflow = new AddPackageWorkflow
			{
				@this = @this,
				self = self,
				replyChannel = replyChannel,
				packageAccessor = packageAccessor,
				moduleDefinitionOpt = moduleDefinitionOpt,
				signature = signatureOpt,
				pathToPackageDirectory = pathToPackageDirectory,
			};
			return workflow.Invoke(null);
		}
	}
}
