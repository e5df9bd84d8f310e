/*
 * Turns a path split into segment strings into a lazy sequence of segment view models. Every
 * segment but the last becomes a DirectoryPathSegmentViewModel, and the last becomes a directory
 * or file segment depending on an optional FileKind. SegmentSequence keeps the segments, the kind
 * and an index enumerator, and moves through them as a state machine keyed by pc: GenerateNext
 * advances one step per call, Close releases the enumerators, and GetFreshEnumerator starts a new,
 * independent pass. An empty segment array yields nothing.
 */
using System;
using Microsoft.FSharp.Core;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using Vallavan.Basis;
using IxdaRio.ViewModel;
using static IxdaRio.ViewModel.FileKind;
using System.Reactive;
using IxdaRio;
using static Microsoft.FSharp.Core.Operators;
using Microsoft.FSharp.Core.CompilerServices;

namespace IxdaRio.ViewModel.Internal;

static class FileSystemPath
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [SpecialName]
    internal sealed class SegmentSequence : GeneratedSequenceBase<FileSystemPathSegmentViewModel>
    {
        /// <summary>
        /// Path segments in order; each element becomes exactly one yielded view model, and only
        /// the last one is affected by kind.
        /// </summary>
        public ImmutableArray<string> segments;
        /// <summary>
        /// Optional kind of the final segment: ValueSome Directory makes it a directory segment,
        /// while ValueSome File or ValueNone make it a file segment.
        /// </summary>
        public Microsoft.FSharp.Core.FSharpValueOption<FileKind> kind;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<int> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<FileSystemPathSegmentViewModel> enum0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FileSystemPathSegmentViewModel current;
        public SegmentSequence(ImmutableArray<string> segments, Microsoft.FSharp.Core.FSharpValueOption<FileKind> kind, IEnumerator<int> @enum, IEnumerator<FileSystemPathSegmentViewModel> enum0, int pc, FileSystemPathSegmentViewModel current)
        {
            this.segments = segments;
            this.kind = kind;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.pc = pc;
            this.current = current;
        }
        /// <summary>
        /// Returns 1 after storing the next segment in current and 0 once the sequence is
        /// exhausted. For example, segments ["a","b","c"] yield directory a, directory b, then file
        /// c, unless kind is ValueSome Directory, in which case c is a directory too.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<FileSystemPathSegmentViewModel> next)
        {
            switch (pc)
            {
                case 1:
                    return Finish();
                case 2:
                case 3:
                case 4:
                    break;
                case 5:
                    DisposeInner();
                    break;
                case 6:
                    if (enum0.MoveNext())
                    {
                        FileSystemPathSegmentViewModel inner = enum0.Current;
                        pc = 6;
                        this.current = inner;
                        return 1;
                    }
                    DisposeInner();
                    break;
                case 7:
                    this.current = null;
                    return 0;
                default:
                    // Walks indices 0 up to Length - 1 in steps of 1; for an empty array the range
                    // is empty, so the first MoveNext fails and Finish ends the sequence.
                    @enum = Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(0, 1, segments.Length - 1).GetEnumerator();
                    pc = 1;
                    break;
            }
            if (!@enum.MoveNext())
            {
                return Finish();
            }
            int index = @enum.Current;
            string text = segments[index];
            // Any index before the last is always a directory, whatever kind says.
            if (index < segments.Length - 1)
            {
                pc = 2;
                this.current = new DirectoryPathSegmentViewModel(text, null);
                return 1;
            }
            // Tag 1 means the value option holds a kind; with Tag 0 (no kind) control skips to the
            // file segment below.
            if (kind.Tag == 1)
            {
                switch (kind.Item)
                {
                    // A directory path ends in a directory segment, a file path in a file segment.
                    case FileKind.Directory:
                        pc = 4;
                        this.current = new DirectoryPathSegmentViewModel(text, null);
                        return 1;
                    case FileKind.File:
                        break;
                    default:
                        throw new MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\Prism\\Vm.FileSystemPath.fs", 50, 26);
                }
            }
            // Reached for ValueSome File or no kind at all, so a path of unknown kind ends in a
            // file segment.
            pc = 3;
            this.current = new FilePathSegmentViewModel(text);
            return 1;
        }
        /// <summary>
        /// Releases the inner enumerator and falls back to state 1, after which GenerateNext
        /// resumes advancing the index enumerator.
        /// </summary>
        private void DisposeInner()
        {
            pc = 1;
            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<FileSystemPathSegmentViewModel>>(enum0);
            enum0 = null;
        }
        /// <summary>
        /// Disposes the index enumerator and marks the machine finished so later calls to
        /// GenerateNext return 0 straight away.
        /// </summary>
        private int Finish()
        {
            pc = 7;
            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(@enum);
            @enum = null;
            pc = 7;
            this.current = null;
            return 0;
        }
        /// <summary>
        /// Keeps stepping until pc reaches 7, disposing whatever enumerators the current state
        /// holds. A failure while disposing is stored rather than thrown at once, so the state is
        /// still closed, and the last one caught is rethrown afterwards.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (pc != 7)
            {
                try
                {
                    switch (pc)
                    {
                        case 0:
                        case 7:
                            break;
                        case 5:
                        case 6:
                            pc = 1;
                            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<FileSystemPathSegmentViewModel>>(enum0);
                            pc = 7;
                            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(@enum);
                            break;
                        default:
                            pc = 7;
                            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(@enum);
                            break;
                    }
                    pc = 7;
                    this.current = null;
                }
                catch (Exception caught)
                {
                    object error;
                    // Non-Exception throwables arrive wrapped; their inner object is unwrapped so
                    // the stored error is what was actually thrown.
                    if (caught is RuntimeWrappedException wrapped)
                    {
                        error = wrapped.WrappedException;
                    }
                    else
                    {
                        error = caught;
                    }
                    ex = (Exception)error;
                }
            }
            if (ex != null)
            {
                throw ex;
            }
        }
        /// <summary>
        /// False only when the machine has not started or has already finished; in every other
        /// state Close still has enumerators to release.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (pc)
                {
                    case 0:
                    case 7:
                        return false;
                    case 1:
                        return true;
                    case 2:
                        break;
                    case 3:
                        return true;
                    case 4:
                        return true;
                    case 5:
                        return true;
                    case 6:
                        return true;
                    default:
                        return true;
                }
                return true;
            }
        }
        [DebuggerNonUserCode]
        public override FileSystemPathSegmentViewModel LastGenerated
        {
            get
            {
                return this.current;
            }
        }
        /// <summary>
        /// Each call gets its own machine in state 0 sharing only segments and kind, so separate
        /// enumerations do not disturb each other's position.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<FileSystemPathSegmentViewModel> GetFreshEnumerator()
        {
            return new SegmentSequence(segments, kind, null, null, 0, null);
        }
    }
}
