/*
 * Declares the operations a file system offers on resources: existence checks, allocation,
 * deletion, asynchronous listing, and opening streams to read or write.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.IO.Enumeration;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Basis;

namespace Vallavan.IO.FS
{
    /// <summary>
    /// Describes a generic interface for file systems.
    /// </summary>
    public interface IFileSystem
    {
        Uri Address { get; }
        bool Exists(FileSystemResource _);
        void Alloc(FileSystemResource _);
        void Delete(FileSystemResource _);
        FSharp.Control.IAsyncEnumerable<FileSystemResource> Scan(FileSystemResource _);
        Stream Read(FileSystemResource _);
        Stream Write(FileSystemResource _);
        /// <summary>
        /// Exposed as an F# option, so an implementation can return None instead of a number.
        /// </summary>
        FSharpOption<int> MaxDegreeOfParallelism { get; }
    }
}
