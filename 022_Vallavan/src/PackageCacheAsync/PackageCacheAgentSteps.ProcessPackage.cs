/*
 * Works out a package's signature, then opens the package for the archive step. ProcessPackageBody
 * is an F# function object that an async workflow invokes: it takes the signature from a Package
 * initial state when that state has one, and otherwise hashes the package file. It then hands the
 * agent, accessor, inbox and signature to PackageStreamOpener, under an async Using on a fresh
 * read stream.
 */
using System;
using System.IO;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
    internal static partial class PackageCacheAgentSteps
    {
        /// <summary>
        /// Opens the package file and hands its stream to the archive step. The signature is the
        /// one the package was added with; without one it is the SHA-256 hash of the file.
        /// </summary>
        internal sealed class ProcessPackageBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public PackageCacheModuleAgent @this;
            public IFileAccessor packageAccessor;
            public FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox;

            internal ProcessPackageBody(PackageCacheModuleAgent @this, IFileAccessor packageAccessor, FSharpMailboxProcessor<PackageCacheModuleAgentMessage> inbox)
            {
                this.@this = @this;
                this.packageAccessor = packageAccessor;
                this.inbox = inbox;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                PackageSignature signature;
                // A signature given with the package is used as is, with no hashing.
                if (this.@this.options is InitialPackageCacheModuleState.Package package && package.Item.Signature != null)
                {
                    signature = package.Item.Signature.Value;
                }
                else
                {
                    using Stream hashed = packageAccessor.OpenRead();
                    // SHA-256 gives 32 bytes, which ToHexString writes as 64 uppercase hex
                    // characters.
                    signature = PackageSignature.NewHash(Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(hashed)));
                }
                var opener = new PackageStreamOpener { @this = this.@this, packageAccessor = packageAccessor, inbox = inbox, signature = signature };
                // Using disposes the second stream once the opener's workflow completes or fails.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, Unit>(packageAccessor.OpenRead(), opener);
            }
        }
    }
}
