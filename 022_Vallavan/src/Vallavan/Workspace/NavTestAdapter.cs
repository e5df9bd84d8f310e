/*
 * Serves the NAV adapter interface from any ObjectStore by running its asynchronous Scan to
 * completion on the calling thread. Each scanned descriptor is handed to a closure.
 * MetadataCollector fetches the object's text to build a metadata record, and FileExportWriter
 * appends that text to a file. The adapter keeps only its reference to the store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FSharp.Control;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.NavAdapter;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Workspace
{
    [Serializable]
    public partial class NavTestAdapter : INavAdapter, IDisposable
    {
        internal ObjectStore proxyStore;

        public NavTestAdapter(ObjectStore proxyStore)
        {
            this.proxyStore = proxyStore;
        }

        public HashSet<NavObjectMetadata> ObjectMetadata()
        {
            var result = new HashSet<NavObjectMetadata>();
            // Blocks until the whole scan has run. Each descriptor's metadata reaches result
            // through the reference the closure shares with this method.
            FSharpAsync.RunSynchronously(AsyncSeq.iter(new MirrorSupport.NavTestAdapterAsync.MetadataCollector { @this = this, result = result }, proxyStore.Scan()), null, null);
            return result;
        }

        /// <summary>
        /// Appends in scan order and never truncates, so an existing file keeps its earlier content
        /// ahead of the exported objects.
        /// </summary>
        public void ExportObjects(string filePath) =>
            FSharpAsync.RunSynchronously(AsyncSeq.iter(new MirrorSupport.NavTestAdapterAsync.FileExportWriter { @this = this, filePath = filePath }, proxyStore.Scan()), null, null);

        /// <summary>
        /// The store belongs to whoever built it; the adapter holds nothing else.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace MirrorSupport
{
    internal static class NavTestAdapterAsync
    {
        [Serializable]
        internal sealed class MetadataCollector : FSharpFunc<Vallavan.Syntax.ObjectDescriptor, Unit>
        {
            public NavTestAdapter @this;
            public HashSet<NavObjectMetadata> result;

            public override Unit Invoke(Vallavan.Syntax.ObjectDescriptor oDesc)
            {
                // Get returns a string, so BlobSize counts characters rather than encoded bytes.
                int length = this.@this.proxyStore.Get(oDesc.Reference).Length;
                NavObjectMetadata nom = new NavObjectMetadata();
                nom.BlobSize = length;
                nom.Name = oDesc.Name;
                nom.ObjectReference = new NavObjectReference(NavAdapterUtil.encodeTag(oDesc.Reference), oDesc.Reference.Id.Value);
                nom.Time = new DateTime(2013, 12, 24);
                // The row version is the text length, so it changes only when an object's size
                // changes.
                nom.RowVersion = length.ToString();
                nom.VersionList = "(version list)";
                result.Add(nom);
                return null;
            }
        }

        [Serializable]
        internal sealed class FileExportWriter : FSharpFunc<Vallavan.Syntax.ObjectDescriptor, Unit>
        {
            public NavTestAdapter @this;
            public string filePath;

            public override Unit Invoke(Vallavan.Syntax.ObjectDescriptor oDesc)
            {
                File.AppendAllText(filePath, this.@this.proxyStore.Get(oDesc.Reference), this.@this.proxyStore.Parser.Encoding);
                return null;
            }
        }
    }
}
