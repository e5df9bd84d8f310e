/*
 * Serializes a package commit record to a Utf8JsonWriter as an F# async function: Invoke writes
 * the properties in a fixed order, closes the object, then flushes under the captured cancellation
 * token.
 */
using System;
using System.Text.Json;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace PackageCacheAsync;

internal static partial class PackageCommitOperations
{
    /// <summary>
    /// Writes the commit record as one JSON object, under the property names that
    /// ParseCommitDocument reads back, and flushes the writer.
    /// </summary>
    [Serializable] internal sealed class WriteCommitObject : FSharpFunc<Utf8JsonWriter, FSharpAsync<Unit>>
    {
        public PackageCommit @this;
        public CancellationToken cancellationToken;

        internal WriteCommitObject(PackageCommit @this, CancellationToken cancellationToken)
        {
            this.@this = @this;
            this.cancellationToken = cancellationToken;
        }

        public override FSharpAsync<Unit> Invoke(Utf8JsonWriter writer)
        {
            writer.WriteStartObject();
            // PrismVersion is left out entirely when the commit has no version, so a reader must
            // accept the property being absent.
            if (@this.PrismVersionValue is not null)
                writer.WriteString("PrismVersion", @this.PrismVersionValue.ToString());
            writer.WriteNumber("PackageFileLength", @this.FileLength);
            writer.WriteString("Timestamp", @this.CreatedStamp);
            writer.WriteString("PackageFileLastWrite", @this.FileLastWriteValue);
            // A missing signature is written as a JSON null rather than omitted, unlike
            // PrismVersion.
            writer.WriteString("PackageFileSignature", @this.FileSignatureValue?.Item);
            writer.WriteString("Destination", @this.DestinationPath);
            writer.WriteNumber("EntryCount", @this.EntryTotal);
            writer.WriteString("ModuleId", @this.ModuleGuid);
            writer.WriteString("ModuleVersion", @this.ModuleVersionText);
            writer.WriteEndObject();
            // The flush task starts as soon as Invoke runs. The returned async only awaits it, and
            // a cancelled token surfaces there.
            return FSharpAsync.AwaitTask(writer.FlushAsync(cancellationToken));
        }
    }
}
