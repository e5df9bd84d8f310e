/*
 * Models file-change events as a tagged union: an abstract base stores an integer tag, and five
 * nested subclasses each carry one payload, a FilePath for Created, Changed, Renamed and Deleted,
 * or an Exception for Error. The static New* factories build each case, and the Is* properties
 * test the tag. Path, ToString and the typed Equals switch on the tag and then cast to the
 * matching subclass. The comparer-taking Equals overloads and both GetHashCode methods hand off to
 * FileSystemHelpers.FileProviderEventComparer.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

using Basis;

namespace Vallavan.FileSystem
{
    /// <summary>Defines different path change events</summary>
    [Serializable]
    public abstract class FileProviderEvent : IEquatable<FileProviderEvent>, IStructuralEquatable
    {
        /// <summary>
        /// Holds 0 to 4, fixed by each subclass constructor; every switch below trusts that the tag
        /// matches the runtime subclass, so a mismatch would make its cast throw.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Being internal, this constructor lets only this assembly define cases.
        /// </summary>
        internal FileProviderEvent(int tag)
        {
            _tag = tag;
        }

        public static FileProviderEvent NewCreated(FilePath item) => new Created(item);

        public static FileProviderEvent NewChanged(FilePath item) => new Changed(item);

        public static FileProviderEvent NewRenamed(FilePath item) => new Renamed(item);

        public static FileProviderEvent NewDeleted(FilePath item) => new Deleted(item);

        public static FileProviderEvent NewError(Exception item) => new Error(item);

        public bool IsCreated => Tag == 0;

        public bool IsChanged => Tag == 1;

        public bool IsRenamed => Tag == 2;

        public bool IsDeleted => Tag == 3;

        public bool IsError => Tag == 4;

        public int Tag => _tag;

        /// <summary>
        /// The default branch covers tag 0, so Created is reached by falling through rather than by
        /// an explicit case.
        /// </summary>
        public FSharpOption<FilePath> Path
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                        return FSharpOption<FilePath>.Some(((Changed)this).item);
                    case 2:
                        return FSharpOption<FilePath>.Some(((Renamed)this).item);
                    case 3:
                        return FSharpOption<FilePath>.Some(((Deleted)this).item);
                    case 4:
                        // Null is how FSharpOption encodes None, so F# callers see None for an
                        // Error event.
                        return null;
                    default:
                        return FSharpOption<FilePath>.Some(((Created)this).item);
                }
            }
        }

        public override string ToString()
        {
            switch (Tag)
            {
                case 1:
                    return $"Changed ({((Changed)this).item})";
                case 2:
                    return $"Renamed ({((Renamed)this).item})";
                case 3:
                    return $"Deleted ({((Deleted)this).item})";
                case 4:
                    return $"Error ({((Error)this).item})";
                default:
                    return $"Created ({((Created)this).item})";
            }
        }

        /// <summary>
        /// Passes null as the helper's last argument; hashing here must stay consistent with the
        /// comparer-based Equals, since both go through the same helper.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return FileSystemHelpers.FileProviderEventComparer.HashFileProviderEvent(comp, this, null);
        }

        /// <summary>
        /// Sealed so no case can change hashing; it reuses the comparer overload with F#'s generic
        /// equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(FileProviderEvent obj, IEqualityComparer comp)
        {
            // A null argument yields false without calling the helper.
            if (obj != null)
            {
                return FileSystemHelpers.FileProviderEventComparer.EqualFileProviderEvents(this, obj, comp, null);
            }
            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is FileProviderEvent other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// The tag check runs first, so the casts of obj in each branch are known to succeed;
        /// events of different kinds are never equal even when their paths match.
        /// </summary>
        public bool Equals(FileProviderEvent obj)
        {
            if (obj == null || _tag != obj._tag)
            {
                return false;
            }

            switch (Tag)
            {
                case 1:
                    // Two Changed events are equal when the Item values of their paths are equal;
                    // the FilePath objects themselves are not compared.
                    return string.Equals(((Changed)this).item.Item, ((Changed)obj).item.Item);
                case 2:
                    return string.Equals(((Renamed)this).item.Item, ((Renamed)obj).item.Item);
                case 3:
                    return string.Equals(((Deleted)this).item.Item, ((Deleted)obj).item.Item);
                case 4:
                    // Error events compare their exceptions with F# generic equality instead of a
                    // string comparison.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(((Error)this).item, ((Error)obj).item);
                default:
                    return string.Equals(((Created)this).item.Item, ((Created)obj).item.Item);
            }
        }

        /// <summary>
        /// Sealed so every case shares the tag-then-payload comparison above.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is FileProviderEvent other)
            {
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Tag 0; the switches handle this case in their default branches.
        /// </summary>
        [Serializable]
        public class Created : FileProviderEvent
        {
            internal readonly FilePath item;

            internal Created(FilePath item) : base(0)
            {
                this.item = item;
            }

            public FilePath Item => item;
        }

        [Serializable]
        public class Changed : FileProviderEvent
        {
            internal readonly FilePath item;

            internal Changed(FilePath item) : base(1)
            {
                this.item = item;
            }

            public FilePath Item => item;
        }

        [Serializable]
        public class Renamed : FileProviderEvent
        {
            internal readonly FilePath item;

            internal Renamed(FilePath item) : base(2)
            {
                this.item = item;
            }

            public FilePath Item => item;
        }

        [Serializable]
        public class Deleted : FileProviderEvent
        {
            internal readonly FilePath item;

            internal Deleted(FilePath item) : base(3)
            {
                this.item = item;
            }

            public FilePath Item => item;
        }

        /// <summary>
        /// Tag 4, the only case without a path, which is why Path returns None for it.
        /// </summary>
        [Serializable]
        public class Error : FileProviderEvent
        {
            internal readonly Exception item;

            internal Error(Exception item) : base(4)
            {
                this.item = item;
            }

            public Exception Item => item;
        }
    }
}
