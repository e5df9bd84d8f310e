/*
 * Builds an in-memory copy of a directory tree from an IFileProvider using chains of F# async
 * closures. ReadDirectoryAsync delays a BuildDirectoryFromPath step. That step creates an empty
 * MemoryDirectory, lists the path, and runs AddListedEntry for each name. A directory name
 * recurses back into ReadDirectoryAsync and is attached by AddSubdirectory; a file name is read
 * into a MemoryFile and added directly. Each closure keeps its captured values in public fields,
 * and each Bind-style class pairs a computation with the binder that consumes its result.
 * LoadRootDirectory and LoadAndWrapProvider add a final step after loading, and the file also
 * holds a name enumerator, two path builders and a disposal action.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace FileSystemHelpers
{
    internal static partial class DirectoryLoaders
    {
        /// <summary>
        /// Returns a cold async. Nothing is listed or read until it is started, and every start
        /// runs BuildDirectoryFromPath.Invoke again, so each run yields a new MemoryDirectory.
        /// AddListedEntry calls this for every subdirectory and LoadRootDirectory calls it for the
        /// top level, so the tree is built by this method recursing through AddListedEntry.
        /// </summary>
        internal static Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory> ReadDirectoryAsync(Vallavan.FileSystem.IFileProvider provider, Vallavan.FileSystem.FilePath path)
        {
            // The cast only gives the closure the FSharpFunc type that Delay expects. The provider
            // and path are held in the closure's fields until the async runs.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Vallavan.FileSystem.MemoryDirectory>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>>)new DirectoryLoaders.BuildDirectoryFromPath(provider, path));
        }

        /// <summary>
        /// Async body that completes at once with the captured provider. It is the last step of
        /// WrapDirectoryProvider, so it adds no waiting of its own.
        /// </summary>
        [Serializable]
        internal sealed class ReturnProviderClosure : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.IFileProvider>, Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The provider handed to the continuation when Invoke runs.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.FileSystem.IFileProvider value;

            [DebuggerNonUserCode]
            internal ReturnProviderClosure(Vallavan.FileSystem.IFileProvider @value)
            {
                this.value = @value;
            }

            /// <summary>
            /// Success passes the stored value straight to the continuation inside ctxt, without
            /// scheduling any further work.
            /// </summary>
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.IFileProvider> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.IFileProvider>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Binder that runs after a MemoryDirectory has been loaded and turns it into an
        /// IFileProvider backed by that directory.
        /// </summary>
        [Serializable]
        internal sealed class WrapDirectoryProvider : Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.IFileProvider>>
        {
            /// <summary>
            /// The source provider. Only its Comparison is read here, so names in the copy are
            /// matched by the same rule the source uses.
            /// </summary>
            public Vallavan.FileSystem.IFileProvider provider;

            [DebuggerNonUserCode]
            internal WrapDirectoryProvider(Vallavan.FileSystem.IFileProvider provider)
            {
                this.provider = provider;
            }

            /// <summary>
            /// Comparison is read when the binder runs, not when the closure is built, so the value
            /// used is whatever the source reports at that moment.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.IFileProvider> Invoke(Vallavan.FileSystem.MemoryDirectory dir)
            {
                Vallavan.FileSystem.MemoryFileProvider memoryFileProvider = new Vallavan.FileSystem.MemoryFileProvider(dir, this.provider.Comparison);
                // The upcast makes the value fit the FSharpAsync<IFileProvider> result type that
                // ReturnProviderClosure produces.
                Vallavan.FileSystem.IFileProvider IFileProvider = memoryFileProvider;

                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Vallavan.FileSystem.IFileProvider>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.IFileProvider>, Microsoft.FSharp.Control.AsyncReturn>)new DirectoryLoaders.ReturnProviderClosure(IFileProvider));
            }
        }

        /// <summary>
        /// Runs computation to get a MemoryDirectory, then passes it to binder, and the provider
        /// the binder returns goes to ctxt. If computation fails or is cancelled, the F# async Bind
        /// does not call binder, and the error reaches ctxt instead.
        /// </summary>
        [Serializable]
        internal sealed class BindProviderContinuation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.IFileProvider>, Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// The async that produces the loaded directory.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation;

            /// <summary>
            /// Usually a WrapDirectoryProvider, as set up by LoadAndWrapProvider.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.IFileProvider>> binder;

            [DebuggerNonUserCode]
            internal BindProviderContinuation(Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation, Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.IFileProvider>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.IFileProvider> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Vallavan.FileSystem.IFileProvider, Vallavan.FileSystem.MemoryDirectory>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Delayed async body. It loads a MemoryDirectory with MemoryDirectory.FromProviderAsync
        /// and then wraps it in a MemoryFileProvider.
        /// </summary>
        [Serializable]
        internal sealed class LoadAndWrapProvider : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.IFileProvider>>
        {
            /// <summary>
            /// The same provider is used both as the load source and for WrapDirectoryProvider's
            /// Comparison.
            /// </summary>
            public Vallavan.FileSystem.IFileProvider provider;

            [DebuggerNonUserCode]
            internal LoadAndWrapProvider(Vallavan.FileSystem.IFileProvider provider)
            {
                this.provider = provider;
            }

            /// <summary>
            /// Each call builds a new FromProviderAsync computation, so restarting the outer async
            /// loads the directory again instead of reusing an earlier result.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.IFileProvider> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation = Vallavan.FileSystem.MemoryDirectory.FromProviderAsync(this.provider);
                Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.IFileProvider>> binder = new DirectoryLoaders.WrapDirectoryProvider(this.provider);

                // BindProviderContinuation sets the order: the load finishes before the wrap step
                // sees the directory.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Vallavan.FileSystem.IFileProvider>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.IFileProvider>, Microsoft.FSharp.Control.AsyncReturn>)new DirectoryLoaders.BindProviderContinuation(computation, binder));
            }
        }

        /// <summary>
        /// Action that marks a MemoryFileProvider as disposed and clears its root. Calling it more
        /// than once does nothing after the first call.
        /// </summary>
        [Serializable]
        internal sealed class DisposeProviderAction : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// The provider whose disposed flag and root this action changes.
            /// </summary>
            public Vallavan.FileSystem.MemoryFileProvider Owner;

            [DebuggerNonUserCode]
            internal DisposeProviderAction(Vallavan.FileSystem.MemoryFileProvider owner)
            {
                this.Owner = owner;
            }

            /// <summary>
            /// The null returns are the F# unit value. The action returns nothing useful.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // A second call sees the flag and returns before touching root again.
                if (this.Owner.disposed)
                {
                    return null;
                }

                // The flag is set before Clear. If Clear throws, later calls still treat the
                // provider as disposed and do not retry.
                this.Owner.disposed = true;
                this.Owner.root.Clear();

                return null;
            }
        }

        [Serializable]
        internal sealed partial class EnumerateFileNamesEnumerator : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Vallavan.FileSystem.FileName>
        {
            /// <summary>
            /// The entry whose names are enumerated. Only a MemoryEntry.Directory yields any names;
            /// any other entry ends the sequence at once.
            /// </summary>
            public Vallavan.FileSystem.MemoryEntry @this;

            /// <summary>
            /// Controls descent. When it is finite and its item is 0, each entry's name is yielded
            /// without anything below it. Otherwise the entry is also enumerated with depth.Up.
            /// </summary>
            public Vallavan.FileSystem.PathRecursionDepth depth;

            /// <summary>
            /// The entry whose name was just yielded. It is kept so the next step can enumerate
            /// below it, and set to null once that is done.
            /// </summary>
            public Vallavan.FileSystem.MemoryEntry @file;

            /// <summary>
            /// Enumerator over the directory's Entries. It is open in states 1 to 4.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Vallavan.FileSystem.MemoryEntry> @enum;

            /// <summary>
            /// Enumerator over the names below the current entry. It is open only in states 3 and
            /// 4.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Vallavan.FileSystem.FileName> enum0;

            /// <summary>
            /// 0 means not started, 1 means between entries, 2 means an entry name was just
            /// yielded, 3 means a child enumerator was just opened, 4 means a child name was just
            /// yielded, and 5 means finished. GenerateNext, Close and CheckClose all depend on
            /// these numbers.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int State;

            /// <summary>
            /// The value returned by LastGenerated. It is reset to default when the sequence
            /// finishes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.FileSystem.FileName current;

            /// <summary>
            /// Returns 1 after putting the next name in current, or 0 when the sequence is over.
            /// This method never assigns next. For example, take a directory holding a and b with
            /// depth item 0. The first call opens Entries and yields a. The second call takes case
            /// 2, skips descent and yields b. The third call finds no more entries and returns 0.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Vallavan.FileSystem.FileName> next)
            {
                switch (this.State)
                {
                    case 1:
                        return this.EndEntries();

                    case 2:
                        // Descent happens only for an infinite depth or a nonzero item. The
                        // children come from the entry's own Enumerate, called with depth.Up.
                        if (this.depth.IsInfinite || this.depth.item != 0U)
                        {
                            this.enum0 = this.@file.Enumerate(this.depth.Up).GetEnumerator();
                            this.State = 3;
                            return this.NextChild();
                        }

                        // With no descent, the entry is done, so the reference is dropped before
                        // moving to the next entry.
                        this.@file = null;
                        return this.NextEntry();

                    case 3:
                        return this.EndChildren();

                    case 4:
                        return this.NextChild();

                    case 5:
                        return this.Finish();

                    default:
                        // The directory's entries are read through its _dir data. Every other
                        // entry kind skips straight to Finish and yields nothing.
                        if (this.@this is Vallavan.FileSystem.MemoryEntry.Directory directory)
                        {
                            Vallavan.FileSystem.MemoryDirectory directoryData = directory._dir;
                            this.@enum = ((IEnumerable<Vallavan.FileSystem.MemoryEntry>)directoryData.Entries).GetEnumerator();
                            this.State = 1;
                            return this.NextEntry();
                        }

                        return this.Finish();
                }
            }

            /// <summary>
            /// Moves the outer enumerator forward. If an entry exists, it yields that entry's name
            /// and sets state 2, so the next call can decide whether to descend. Otherwise it
            /// closes the outer loop.
            /// </summary>
            private int NextEntry()
            {
                if (this.@enum.MoveNext())
                {
                    this.@file = this.@enum.Current;
                    this.State = 2;
                    this.current = this.@file.FileName;
                    return 1;
                }

                return this.EndEntries();
            }

            /// <summary>
            /// Yields the next child name and sets state 4. When the children run out, it closes
            /// them and goes back to the outer entries.
            /// </summary>
            private int NextChild()
            {
                if (this.enum0.MoveNext())
                {
                    Vallavan.FileSystem.FileName child = this.enum0.Current;
                    this.State = 4;
                    this.current = child;
                    return 1;
                }

                return this.EndChildren();
            }

            /// <summary>
            /// State is set to 1 before the dispose, so if it throws, Close only disposes the outer
            /// enumerator and does not dispose the child enumerator again.
            /// </summary>
            private int EndChildren()
            {
                this.State = 1;
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.FileSystem.FileName>>(this.enum0);
                this.enum0 = null;
                this.@file = null;
                return this.NextEntry();
            }

            /// <summary>
            /// Disposes the outer enumerator and finishes. After this, no enumerator is left open.
            /// </summary>
            private int EndEntries()
            {
                this.State = 5;
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.FileSystem.MemoryEntry>>(this.@enum);
                this.@enum = null;
                return this.Finish();
            }

            /// <summary>
            /// The only place that returns 0. It leaves state 5, which Close and CheckClose treat
            /// as nothing left to release.
            /// </summary>
            private int Finish()
            {
                this.State = 5;
                this.current = default(Vallavan.FileSystem.FileName);
                return 0;
            }

            /// <summary>
            /// Disposes whatever the current state says is open, working from the inner enumerator
            /// outward. It loops until state 5 and rethrows only the last exception caught. For
            /// example, in state 4, if disposing enum0 throws, State is already 1. The next pass
            /// sets State to 5 and disposes the entry enumerator, and then the saved error is
            /// thrown.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (this.State != 5)
                {
                    try
                    {
                        switch (this.State)
                        {
                            case 3:
                            case 4:
                                this.State = 1;
                                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.FileSystem.FileName>>(this.enum0);
                                this.State = 5;
                                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.FileSystem.MemoryEntry>>(this.@enum);
                                break;

                            case 1:
                            case 2:
                                this.State = 5;
                                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.FileSystem.MemoryEntry>>(this.@enum);
                                break;
                        }

                        this.State = 5;
                        this.current = default(Vallavan.FileSystem.FileName);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions that wrap non-Exception objects are unwrapped so the thrown
                        // object is the one first raised.
                        object unwrapped = ex is RuntimeWrappedException wrapped ? wrapped.WrappedException : ex;
                        error = (Exception)unwrapped;
                    }
                }

                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True in states 1 to 4, while at least one enumerator may still be open. This tells
            /// the sequence base class that Close has work to do.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.State)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            return true;

                        default:
                            return false;
                    }
                }
            }

            public override Vallavan.FileSystem.FileName LastGenerated
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Each new enumeration starts at state 0 with the same entry and depth and no open
            /// enumerators, so several enumerations can run without sharing position.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<Vallavan.FileSystem.FileName> GetFreshEnumerator()
            {
                Vallavan.FileSystem.MemoryEntry @this = this.@this;
                Vallavan.FileSystem.PathRecursionDepth depth = this.depth;
                int num = 0;
                Vallavan.FileSystem.FileName last;

                last = default(Vallavan.FileSystem.FileName);
                return new DirectoryLoaders.EnumerateFileNamesEnumerator(@this, depth, null, null, null, num, last);
            }
        }

        /// <summary>
        /// Builds a file's path on demand. It is the parent directory's Path joined with the file
        /// name, or just the name when the file has no parent. Because the parent's Path is itself
        /// built from its own parent, a chain reaches up to the top directory. For example, a
        /// parent path of "docs" and a name of "a.txt" give "docs/a.txt" with a forward-slash
        /// separator.
        /// </summary>
        [Serializable]
        internal sealed class MemoryFilePathThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.FileSystem.MemoryFile @this;

            public override string Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                // An F# None option is null, so this test separates files that belong to a
                // directory from files that do not.
                FSharpOption<Vallavan.FileSystem.MemoryDirectory> parent = this.@this.parent;
                if (parent != null)
                {
                    FSharpOption<Vallavan.FileSystem.MemoryDirectory> fSharpOption = parent;

                    Vallavan.FileSystem.MemoryDirectory value = fSharpOption.Value;

                    return Path.Join(value.Path, this.@this.name);
                }

                return this.@this.name;
            }
        }

        /// <summary>
        /// Async body that completes at once with the MemoryFile built by CreateFileFromBytes.
        /// </summary>
        [Serializable]
        internal sealed class ReturnFileClosure : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryFile>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.FileSystem.MemoryFile value;

            [DebuggerNonUserCode]
            internal ReturnFileClosure(Vallavan.FileSystem.MemoryFile @value)
            {
                this.value = @value;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryFile> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryFile>.Success(ctxt, this.value);
            }
        }

        /// <summary>
        /// Binder that runs once the file bytes have arrived and wraps them in a MemoryFile.
        /// </summary>
        [Serializable]
        internal sealed class CreateFileFromBytes : Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile>>
        {
            /// <summary>
            /// The bare file name, already stripped of its directory part by ReadFileBytesAsync.
            /// </summary>
            public string fname;

            [DebuggerNonUserCode]
            internal CreateFileFromBytes(string fname)
            {
                this.fname = fname;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile> Invoke(byte[] data)
            {
                // The timestamp is the time the bytes were received, not any time stored for the
                // file on disk.
                Vallavan.FileSystem.MemoryFile memoryFile = new Vallavan.FileSystem.MemoryFile(this.fname, data, System.DateTimeOffset.Now);

                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Vallavan.FileSystem.MemoryFile>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryFile>, Microsoft.FSharp.Control.AsyncReturn>)new DirectoryLoaders.ReturnFileClosure(memoryFile));
            }
        }

        /// <summary>
        /// Waits for the bytes and then passes them to CreateFileFromBytes. A failed read skips the
        /// binder and reaches ctxt.
        /// </summary>
        [Serializable]
        internal sealed class BindFileBytes : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryFile>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<byte[]> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile>> binder;

            [DebuggerNonUserCode]
            internal BindFileBytes(Microsoft.FSharp.Control.FSharpAsync<byte[]> computation, Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryFile> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Vallavan.FileSystem.MemoryFile, byte[]>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Reads a file from the local disk through System.IO.File, not through an IFileProvider.
        /// The name is taken from the last path segment, so "dir/a.txt" becomes a file named
        /// "a.txt".
        /// </summary>
        [Serializable]
        internal sealed class ReadFileBytesAsync : Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile>>
        {
            public string path;

            [DebuggerNonUserCode]
            internal ReadFileBytesAsync(string path)
            {
                this.path = path;
            }

            /// <summary>
            /// The token comes from the surrounding async, so cancelling that async also cancels
            /// the disk read.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile> Invoke(System.Threading.CancellationToken cancellationToken)
            {
                string fname = System.IO.Path.GetFileName(this.path);
                // ReadAllBytesAsync starts when this binder runs, not when the closure is created.
                FSharpAsync<byte[]> computation = Microsoft.FSharp.Control.FSharpAsync.AwaitTask<byte[]>(File.ReadAllBytesAsync(this.path, cancellationToken));
                Microsoft.FSharp.Core.FSharpFunc<byte[], Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile>> binder = new DirectoryLoaders.CreateFileFromBytes(fname);

                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Vallavan.FileSystem.MemoryFile>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryFile>, Microsoft.FSharp.Control.AsyncReturn>)new DirectoryLoaders.BindFileBytes(computation, binder));
            }
        }

        /// <summary>
        /// Gets the async's cancellation token first and then passes it to ReadFileBytesAsync, so
        /// the read can be cancelled with the async.
        /// </summary>
        [Serializable]
        internal sealed class BindCancellationToken : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryFile>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<System.Threading.CancellationToken> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile>> binder;

            [DebuggerNonUserCode]
            internal BindCancellationToken(Microsoft.FSharp.Control.FSharpAsync<System.Threading.CancellationToken> computation, Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryFile> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Vallavan.FileSystem.MemoryFile, System.Threading.CancellationToken>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Delayed body for loading one disk file. It gets the token, reads the bytes, builds a
        /// MemoryFile and returns it.
        /// </summary>
        [Serializable]
        internal sealed class ReadFileWithToken : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile>>
        {
            public string path;

            [DebuggerNonUserCode]
            internal ReadFileWithToken(string path)
            {
                this.path = path;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // FSharpAsync.CancellationToken gives the token of whichever async run executes
                // this body, so each run uses its own token.
                FSharpAsync<System.Threading.CancellationToken> computation = Microsoft.FSharp.Control.FSharpAsync.CancellationToken;
                Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryFile>> binder = new DirectoryLoaders.ReadFileBytesAsync(this.path);

                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Vallavan.FileSystem.MemoryFile>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryFile>, Microsoft.FSharp.Control.AsyncReturn>)new DirectoryLoaders.BindCancellationToken(computation, binder));
            }
        }

        /// <summary>
        /// Builds a directory's path on demand in the same way as MemoryFilePathThunk. A directory
        /// with no parent gives its own name, and a child gives the parent's Path joined with its
        /// name. For example, "r" holding "s" gives "r/s" with a forward-slash separator.
        /// </summary>
        [Serializable]
        internal sealed class MemoryDirectoryPathThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.FileSystem.MemoryDirectory @this;

            public override string Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                FSharpOption<Vallavan.FileSystem.MemoryDirectory> parent = this.@this.parent;
                if (parent != null)
                {
                    FSharpOption<Vallavan.FileSystem.MemoryDirectory> fSharpOption = parent;

                    Vallavan.FileSystem.MemoryDirectory value = fSharpOption.Value;

                    return Path.Join(value.Path, this.@this.name);
                }

                return this.@this.name;
            }
        }

        /// <summary>
        /// Binder that attaches a fully loaded subdirectory to its parent and then finishes with
        /// unit.
        /// </summary>
        [Serializable]
        internal sealed class AddSubdirectory : Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public Vallavan.FileSystem.MemoryDirectory parent;

            [DebuggerNonUserCode]
            internal AddSubdirectory(Vallavan.FileSystem.MemoryDirectory parent)
            {
                this.parent = parent;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Vallavan.FileSystem.MemoryDirectory subdir)
            {
                // The subdirectory is added only after its whole subtree has loaded, because this
                // binder runs after ReadDirectoryAsync completes.
                this.parent.Add(subdir, false);
                // Zero is an async that completes immediately with unit. It lets the For loop in
                // BuildDirectoryFromPath move on to the next name.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Loads a subdirectory and then runs AddSubdirectory. If the load fails, nothing is added
        /// and the error ends the loop.
        /// </summary>
        [Serializable]
        internal sealed class BindUnitToDirectory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;

            [DebuggerNonUserCode]
            internal BindUnitToDirectory(Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation, Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Vallavan.FileSystem.MemoryDirectory>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Body of the For loop in BuildDirectoryFromPath. It runs once for each listed name and
        /// adds either a subdirectory or a file to the directory being built.
        /// </summary>
        [Serializable]
        internal sealed class AddListedEntry : Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.FileName, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public Vallavan.FileSystem.IFileProvider provider;

            /// <summary>
            /// The MemoryDirectory created by the same BuildDirectoryFromPath run. Every entry is
            /// added to this object, which is then returned.
            /// </summary>
            public Vallavan.FileSystem.MemoryDirectory parent;

            [DebuggerNonUserCode]
            internal AddListedEntry(Vallavan.FileSystem.IFileProvider provider, Vallavan.FileSystem.MemoryDirectory parent)
            {
                this.provider = provider;
                this.parent = parent;
            }

            /// <summary>
            /// The F# async For runs these bodies one after another, so entries are added in
            /// listing order. Each subdirectory is fully loaded before the next name is handled.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Vallavan.FileSystem.FileName fname)
            {
                if (fname.IsDirectory)
                {
                    // The recursion depth is set only by how deeply the provider's listings nest
                    // directories. Each level makes one more ReadDirectoryAsync call.
                    Vallavan.FileSystem.FilePath directoryPath = fname._directoryPath;
                    FSharpAsync<Vallavan.FileSystem.MemoryDirectory> fn = DirectoryLoaders.ReadDirectoryAsync(this.provider, directoryPath);
                    Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = new DirectoryLoaders.AddSubdirectory(this.parent);

                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>)new DirectoryLoaders.BindUnitToDirectory(fn, binder));
                }

                Vallavan.FileSystem.FilePath filePath = fname._filePath;
                // A file's bytes are read through the provider while this method runs, before the
                // async it returns is started.
                byte[] array = Vallavan.FileSystem.IFileProviderExtensions.ReadAllBytes(this.provider, filePath);
                // Only the last segment of the file path is kept as the name, because its place in
                // the tree comes from the parent it is added to.
                ReadOnlySpan<char> fileName = System.IO.Path.GetFileName((System.ReadOnlySpan<char>)filePath.item);
                Vallavan.FileSystem.MemoryFile memoryFile = new Vallavan.FileSystem.MemoryFile(fileName.ToString(), array, System.DateTimeOffset.Now);
                this.parent.Add(memoryFile, false);

                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Async body that completes with the directory the loop has filled.
        /// </summary>
        [Serializable]
        internal sealed class ReturnParentDirectory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory>, Microsoft.FSharp.Control.AsyncReturn>
        {
            public Vallavan.FileSystem.MemoryDirectory parent;

            [DebuggerNonUserCode]
            internal ReturnParentDirectory(Vallavan.FileSystem.MemoryDirectory parent)
            {
                this.parent = parent;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory>.Success(ctxt, this.parent);
            }
        }

        /// <summary>
        /// The delay makes the return happen only after the For loop completes, because
        /// SequenceDirectoryLoad runs it as the second part.
        /// </summary>
        [Serializable]
        internal sealed class DelayParentDirectory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>>
        {
            public Vallavan.FileSystem.MemoryDirectory parent;

            [DebuggerNonUserCode]
            internal DelayParentDirectory(Vallavan.FileSystem.MemoryDirectory parent)
            {
                this.parent = parent;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Vallavan.FileSystem.MemoryDirectory>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory>, Microsoft.FSharp.Control.AsyncReturn>)new DirectoryLoaders.ReturnParentDirectory(this.parent));
            }
        }

        /// <summary>
        /// Ignores the unit from the loop and continues with the stored directory-returning async.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation2;

            [DebuggerNonUserCode]
            internal ReturnComputation(Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation2)
            {
                this.computation2 = computation2;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                return this.computation2;
            }
        }

        /// <summary>
        /// Runs the entry loop first and then part2. This order is what makes the returned
        /// directory already contain every listed entry.
        /// </summary>
        [Serializable]
        internal sealed class SequenceDirectoryLoad : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Microsoft.FSharp.Core.Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>> part2;

            [DebuggerNonUserCode]
            internal SequenceDirectoryLoad(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
            }
        }

        /// <summary>
        /// Body of ReadDirectoryAsync. It makes one MemoryDirectory, fills it from the provider's
        /// listing of path, and returns it.
        /// </summary>
        [Serializable]
        internal sealed class BuildDirectoryFromPath : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>>
        {
            public Vallavan.FileSystem.IFileProvider provider;

            public Vallavan.FileSystem.FilePath path;

            [DebuggerNonUserCode]
            internal BuildDirectoryFromPath(Vallavan.FileSystem.IFileProvider provider, Vallavan.FileSystem.FilePath path)
            {
                this.provider = provider;
                this.path = path;
            }

            /// <summary>
            /// Each call creates a new result, so two runs of the same async never share a
            /// directory.
            /// </summary>
            public override Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                Vallavan.FileSystem.MemoryDirectory result;
                {
                    // The directory is named after the last segment of the path, so "data/logs"
                    // gives a directory named "logs".
                    ReadOnlySpan<char> fileName = System.IO.Path.GetFileName((System.ReadOnlySpan<char>)this.path.item);
                    // The provider's Comparison is passed on, so name matching inside the copy
                    // follows the source.
                    result = new Vallavan.FileSystem.MemoryDirectory(fileName.ToString(), System.DateTimeOffset.Now, this.provider.Comparison);
                }
                // The listing is requested with depth DownTo(0). The contents of subdirectories
                // come from AddListedEntry calling ReadDirectoryAsync for each directory name, not
                // from this listing.
                FSharpAsync<Microsoft.FSharp.Core.Unit> computation1 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.For<Vallavan.FileSystem.FileName>(this.provider.List(this.path, Vallavan.FileSystem.PathRecursionDepth.NewDownTo(0U)), new DirectoryLoaders.AddListedEntry(this.provider, result));
                FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation2 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Vallavan.FileSystem.MemoryDirectory>(new DirectoryLoaders.DelayParentDirectory(result));
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>> part2 = new DirectoryLoaders.ReturnComputation(computation2);

                // The loop runs to completion before the result is returned. If any entry fails,
                // the whole load fails and no partial directory is returned.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Vallavan.FileSystem.MemoryDirectory>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory>, Microsoft.FSharp.Control.AsyncReturn>)new DirectoryLoaders.SequenceDirectoryLoad(computation1, part2));
            }
        }

        /// <summary>
        /// Async body that completes with the directory passed through InvalidatePathStep.
        /// </summary>
        [Serializable]
        internal sealed class ReturnResultDirectory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory>, Microsoft.FSharp.Control.AsyncReturn>
        {
            public Vallavan.FileSystem.MemoryDirectory result;

            [DebuggerNonUserCode]
            internal ReturnResultDirectory(Vallavan.FileSystem.MemoryDirectory result)
            {
                this.result = result;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory>.Success(ctxt, this.result);
            }
        }

        /// <summary>
        /// Binder that runs after the whole tree has been loaded. It calls InvalidatePath on the
        /// top directory and then returns that directory.
        /// </summary>
        [Serializable]
        internal sealed class InvalidatePathStep : Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>>
        {
            /// <summary>
            /// The binder captures no state, so a single shared instance serves every
            /// LoadRootDirectory run.
            /// </summary>
            internal static readonly DirectoryLoaders.InvalidatePathStep Instance;

            static InvalidatePathStep()
            {
                DirectoryLoaders.InvalidatePathStep.Instance = new DirectoryLoaders.InvalidatePathStep();
            }

            [DebuggerNonUserCode]
            internal InvalidatePathStep()
            {
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory> Invoke(Vallavan.FileSystem.MemoryDirectory result)
            {
                // This runs only after ReadDirectoryAsync has finished, so every subdirectory has
                // already been attached when InvalidatePath is called.
                result.InvalidatePath();

                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Vallavan.FileSystem.MemoryDirectory>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory>, Microsoft.FSharp.Control.AsyncReturn>)new DirectoryLoaders.ReturnResultDirectory(result));
            }
        }

        /// <summary>
        /// Loads a directory and then passes it to a directory-to-directory binder, here
        /// InvalidatePathStep.
        /// </summary>
        [Serializable]
        internal sealed class BindDirectoryContinuation : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>> binder;

            [DebuggerNonUserCode]
            internal BindDirectoryContinuation(Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation, Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Vallavan.FileSystem.MemoryDirectory, Vallavan.FileSystem.MemoryDirectory>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Delayed body that loads the provider's tree through ReadDirectoryAsync and then runs
        /// InvalidatePathStep on the result.
        /// </summary>
        [Serializable]
        internal sealed class LoadRootDirectory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>>
        {
            public Vallavan.FileSystem.IFileProvider provider;

            [DebuggerNonUserCode]
            internal LoadRootDirectory(Vallavan.FileSystem.IFileProvider provider)
            {
                this.provider = provider;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // The top-level path is a FilePath built from an empty string and is passed
                // unchanged to ReadDirectoryAsync, which both names the directory from it and
                // lists it.
                FSharpAsync<Vallavan.FileSystem.MemoryDirectory> computation = DirectoryLoaders.ReadDirectoryAsync(this.provider, Vallavan.FileSystem.FilePath.NewFilePath(""));
                Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.MemoryDirectory, Microsoft.FSharp.Control.FSharpAsync<Vallavan.FileSystem.MemoryDirectory>> binder = DirectoryLoaders.InvalidatePathStep.Instance;

                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Vallavan.FileSystem.MemoryDirectory>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Vallavan.FileSystem.MemoryDirectory>, Microsoft.FSharp.Control.AsyncReturn>)new DirectoryLoaders.BindDirectoryContinuation(computation, binder));
            }
        }
    }
}
