/*
 * Decorates another file provider with Serilog logging. After impl completes a call, a Verbose
 * event records the arguments and, for some calls, the result. If impl throws, a Verbose event
 * records the exception and the same exception is rethrown. Logging happens only when
 * isLoggingEnabled is set and the logger has the gated level enabled; otherwise each call goes
 * straight to impl with no try block. Every event carries impl's Address, so entries from
 * different wrapped providers can be told apart. TryAlias goes through LoggingFileProviderHelpers
 * on both paths and receives this wrapper itself.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog.Events;
using FileSystemHelpers;

namespace Vallavan.FileSystem;

[Serializable]
public sealed partial class LoggingFileProvider : IFileProvider, IDisposable
{
    /// <summary>
    /// Destination of every event this wrapper writes.
    /// </summary>
    internal Serilog.ILogger logger;
    /// <summary>
    /// Provider whose calls are forwarded and logged, and whose Info is nested under this one.
    /// </summary>
    internal IFileProvider impl;
    internal bool canDisableLogging;
    /// <summary>
    /// Master switch checked before the logger's level. When false, every call skips the try block
    /// and logging entirely.
    /// </summary>
    internal bool isLoggingEnabled;

    void IDisposable.Dispose()
    {
        // impl is always disposed. Only the branch with logging enabled also writes a Verbose
        // event, after Dispose returns.
        if (this.isLoggingEnabled && this.logger.IsEnabled(LogEventLevel.Verbose))
        {
            try
            {
                this.impl.Dispose();
                this.logger.Verbose("Dispose [{address}] ().", this.impl.Address);
            }
            catch (System.Exception ex)
            {
            #nullable disable
                // If the thrown value arrived wrapped in RuntimeWrappedException, the wrapped
                // exception is logged and rethrown instead of the wrapper.
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                this.logger.Verbose(exception, "Dispose [{address}] () error.", (object) this.impl.Address);
                // ExceptionDispatchInfo rethrows the same exception with its original stack trace
                // kept. Throw never returns; the line after it exists because the language
                // requires the catch block to end in a throw or return.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            #nullable enable
            }
        }
        else
            this.impl.Dispose();
    }

    FileProviderInfo IFileProvider.Info {
        get {
            IFileProvider provider = this;
            var addr = provider.Address;
            var comp = provider.Comparison;
            // The root is fetched through this wrapper's TryGet. When logging is on, reading Info
            // therefore also logs a TryGet of the empty directory path.
            var root = provider.TryGet(FileName.NewDirectory(FilePath.NewFilePath(""))) is { Value: FileSystemInfo.Directory dir }
                ? FSharpOption<DirectoryInfo>.Some(dir.item)
                : null;
            return new FileProviderInfo(
                GetType(),
                "Logging",
                addr,
                comp,
                root,
                null,
                FSharpList<FileProviderInfo>.Cons(impl.Info, FSharpList<FileProviderInfo>.Empty));
        }
    }

    System.IObservable<FileProviderEvent> IFileProvider.Observe(FilePath path, PathRecursionDepth recursion)
    {
        if (this.isLoggingEnabled && this.logger.IsEnabled(LogEventLevel.Verbose))
        {
            try
            {
                // Only obtaining the stream is logged. Events later pushed through it are passed
                // on unlogged.
                System.IObservable<FileProviderEvent> result = this.impl.Observe(path, recursion);
                this.logger.Verbose("Observe [{address}] ({path}, {recursion}).", this.impl.Address, path.item, recursion);
                return result;
            }
            catch (System.Exception ex)
            {
            #nullable disable
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                this.logger.Verbose(exception, "Observe [{address}] ({path}, {recursion}) error.", (object) this.impl.Address, (object) path.item, (object) recursion);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            #nullable enable
            }
        }
        else
            return this.impl.Observe(path, recursion);
    }

    System.Collections.Generic.IEnumerable<FileName> IFileProvider.List(FilePath path, PathRecursionDepth recursion)
    {
        if (this.isLoggingEnabled && this.logger.IsEnabled(LogEventLevel.Verbose))
        {
            try
            {
                // Only exceptions thrown by impl.List itself are caught. Any exception raised
                // later, while the caller enumerates the returned sequence, passes outside this
                // try and is not logged.
                System.Collections.Generic.IEnumerable<FileName> result = this.impl.List(path, recursion);
                this.logger.Verbose("List [{address}] ({path}, {recursion}).", this.impl.Address, path.item, recursion);
                return result;
            }
            catch (System.Exception ex)
            {
            #nullable disable
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                this.logger.Verbose(exception, "List [{address}] ({path}, {recursion}) error.", (object) this.impl.Address, (object) path.item, (object) recursion);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            #nullable enable
            }
        }
        else
            return this.impl.List(path, recursion);
    }

    bool IFileProvider.Exists(FileName fileName)
    {
        if (this.isLoggingEnabled && this.logger.IsEnabled(LogEventLevel.Verbose))
        {
            try
            {
                bool result = this.impl.Exists(fileName);
                // The boolean result is logged with the name's Format text.
                this.logger.Verbose("Exists [{address}] ({fileName}) => {result}.", this.impl.Address, fileName.Format, result);
                return result;
            }
            catch (System.Exception ex)
            {
            #nullable disable
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                this.logger.Verbose(exception, "Exists [{address}] ({fileName}) error.", (object) this.impl.Address, (object) fileName.Format);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            #nullable enable
            }
        }
        else
            return this.impl.Exists(fileName);
    }

    FSharpOption<FileSystemInfo> IFileProvider.TryGet(FileName fileName)
    {
        if (this.isLoggingEnabled && this.logger.IsEnabled(LogEventLevel.Verbose))
        {
            try
            {
                FSharpOption<FileSystemInfo> result = this.impl.TryGet(fileName);
                // Only whether an entry was found is logged, not the info itself.
                this.logger.Verbose("TryGet [{address}] ({fileName}) => found={result}.", this.impl.Address, fileName.Format, FSharpOption<FileSystemInfo>.get_IsSome(result));
                return result;
            }
            catch (System.Exception ex)
            {
            #nullable disable
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                this.logger.Verbose(exception, "TryGet [{address}] ({fileName}) error.", (object) this.impl.Address, (object) fileName.Format);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            #nullable enable
            }
        }
        else
            return this.impl.TryGet(fileName);
    }

    System.IO.Stream IFileProvider.OpenRead(FileName fileName)
    {
        if (this.isLoggingEnabled && this.logger.IsEnabled(LogEventLevel.Verbose))
        {
            try
            {
                System.IO.Stream result = this.impl.OpenRead(fileName);
                // Position and Length are read only from a seekable stream; otherwise they are
                // logged as null.
                this.logger.Verbose("OpenRead [{address}] ({fileName}) => (Position={position}; Length={length}).", (object) this.impl.Address, (object) fileName.Format, result.CanSeek ? (object) result.Position : null, result.CanSeek ? (object) result.Length : null);
                return result;
            }
            catch (System.Exception ex)
            {
            #nullable disable
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                this.logger.Verbose(exception, "OpenRead [{address}] ({fileName}) error.", (object) this.impl.Address, (object) fileName.Format);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            #nullable enable
            }
        }
        else
            return this.impl.OpenRead(fileName);
    }

    System.IO.Stream IFileProvider.OpenWrite(FileName fileName)
    {
        // This gate checks Information level, while the events below are written with Verbose.
        if (this.isLoggingEnabled && this.logger.IsEnabled(LogEventLevel.Information))
        {
            try
            {
                System.IO.Stream result = this.impl.OpenWrite(fileName);
                // Only the position is logged, and only when the new stream can seek; otherwise
                // the value is null. For example, a seekable stream opened at its start logs
                // Position=0.
                this.logger.Verbose("OpenWrite [{address}] ({fileName}) => (Position={position}).", (object) this.impl.Address, (object) fileName.Format, result.CanSeek ? (object) result.Position : null);
                return result;
            }
            catch (System.Exception ex)
            {
            #nullable disable
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                this.logger.Verbose(exception, "OpenWrite [{address}] ({fileName}) error.", (object) this.impl.Address, (object) fileName.Format);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            #nullable enable
            }
        }
        else
            return this.impl.OpenWrite(fileName);
    }

    void IFileProvider.Create(FileName fileName)
    {
        // Gated on Information level, the same as OpenWrite.
        if (this.isLoggingEnabled && this.logger.IsEnabled(LogEventLevel.Information))
        {
            try
            {
                this.impl.Create(fileName);
                this.logger.Verbose("Create [{address}] ({fileName}.", (object) this.impl.Address, (object) fileName.Format);
            }
            catch (System.Exception ex)
            {
            #nullable disable
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                this.logger.Verbose(exception, "Create [{address}] ({fileName}) error.", (object) this.impl.Address, (object) fileName.Format);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            #nullable enable
            }
        }
        else
            this.impl.Create(fileName);
    }

    void IFileProvider.Move(FileName sourceFileName, FilePath targetFilePath)
    {
        if (this.isLoggingEnabled && this.logger.IsEnabled(LogEventLevel.Verbose))
        {
            try
            {
                this.impl.Move(sourceFileName, targetFilePath);
                // The source is logged by its Format text and the target by its raw path string.
                this.logger.Verbose("Move [{address}] ({sourceFileName}, {targetFilePath}).", (object) this.impl.Address, (object) sourceFileName.Format, (object) targetFilePath.item);
            }
            catch (System.Exception ex)
            {
            #nullable disable
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                this.logger.Verbose(exception, "Move [{address}] ({sourceFileName}, {targetFilePath}) error.", (object) this.impl.Address, (object) sourceFileName.Format, (object) targetFilePath.item);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            #nullable enable
            }
        }
        else
            this.impl.Move(sourceFileName, targetFilePath);
    }

    void IFileProvider.Delete(FileName fileName, PathRecursionDepth recursion)
    {
        if (this.isLoggingEnabled && this.logger.IsEnabled(LogEventLevel.Verbose))
        {
            try
            {
                this.impl.Delete(fileName, recursion);
                // The result placeholder is always filled with null, since Delete returns nothing.
                this.logger.Verbose("Delete [{address}] ({fileName}, {recursion}) => {result}.", (object) this.impl.Address, (object) fileName.Format, (object) recursion, (object) null);
            }
            catch (System.Exception ex)
            {
            #nullable disable
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                this.logger.Verbose(exception, "Delete [{address}] ({fileName}, {recursion}) error.", (object) this.impl.Address, (object) fileName.Format, (object) recursion);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            #nullable enable
            }
        }
        else
            this.impl.Delete(fileName, recursion);
    }

    Microsoft.FSharp.Core.FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName fileName)
    {
        #nullable disable
        // Unlike the other members, this gate checks only isLoggingEnabled. The Verbose level is
        // tested separately before each event, so the helper call runs inside the try even when
        // nothing will be logged.
        if (this.isLoggingEnabled)
        {
            try
            {
                // The helper receives this wrapper, not impl.
                Microsoft.FSharp.Core.FSharpOption<IFileProvider> alias = LoggingFileProviderHelpers.TryAlias(this, fileName, null);
                if (this.logger.IsEnabled(LogEventLevel.Verbose))
                {
                    if (alias != null)
                    {
                        Microsoft.FSharp.Core.FSharpOption<IFileProvider> fsharpOption = alias;
                        IFileProvider iprov = fsharpOption.Value;
                        // The alias is identified in the log by its own Address.
                        this.logger.Verbose("TryAlias [{address}] ({fileName}) => ({alias}).", (object) this.impl.Address, (object) fileName.Format, (object) iprov.Address);
                    }
                    else
                        this.logger.Verbose("TryAlias [{address}] ({fileName}) => None.", (object) this.impl.Address, (object) fileName.Format);
                }
                return alias;
            }
            catch (System.Exception ex)
            {
                System.Exception exception = ex is System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (System.Exception) wrapped.WrappedException : ex;
                // The error is logged only at Verbose, but it is rethrown whatever the level.
                if (this.logger.IsEnabled(LogEventLevel.Verbose))
                    this.logger.Verbose(exception, "TryAlias [{address}] ({fileName}) error.", (object) this.impl.Address, (object) fileName.Format);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
                throw new System.Exception("Unreachable code detected.");
            }
        }
        else
            return LoggingFileProviderHelpers.TryAlias(this, fileName, null);
        #nullable enable
    }
}
