/*
 * Represents one file-system notification as a value from a six-case union. Callers can build,
 * test and compare these values without knowing which subclass they hold. Each case comes from a
 * static factory, or for the case with no args from one shared static instance, and that path
 * fixes an integer tag in the base constructor. Tag and the Is properties read only that tag.
 * Equality checks the tag first and then compares the wrapped event args with F# generic equality,
 * while hashing is handed to a helper in FileSystemHelpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

/// <summary>
/// This is a closed set of six cases, and the internal constructor keeps any other subclass out of
/// this assembly. _tag is 0 for Created, 1 for Changed, 2 for Renamed, 3 for Deleted, 4 for
/// Error and 5 for Dispose.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.SumType)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class FileSystemEvent : IEquatable<FileSystemEvent>, IStructuralEquatable
{
    /// <summary>
    /// This is the single source of truth for which case an instance is. It is set once in the
    /// constructor, and every Is test, Tag read and Equals branch goes by it rather than by runtime
    /// type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// DynamicDependency tells the trimmer to keep the fields, properties and nested types of
    /// FileSystemEvent whenever this constructor is kept. Reflection-based %A printing can then
    /// still find the case classes and their items in a trimmed build.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
    [DebuggerNonUserCode]
    internal FileSystemEvent(int _tag)
    {
        // Nothing validates the value here. Correctness depends on each nested case passing its
        // own fixed number from 0 to 5, so that tag and subclass always agree.
        this._tag = _tag;
    }

    /// <summary>
    /// Each call allocates a new Created, storing the args exactly as given with no null check. Two
    /// calls with the same args therefore give two distinct objects that match only through Equals.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static FileSystemEvent NewCreated(FileSystemEventArgs item) => new Created(item);

    /// <summary>
    /// This is a plain integer comparison, not a type test, and it is true exactly when a cast to
    /// Created will succeed.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCreated => _tag == 0;

    /// <summary>
    /// Case 1 follows the same pattern as NewCreated, with a fresh instance on every call.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static FileSystemEvent NewChanged(FileSystemEventArgs item) => new Changed(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsChanged => _tag == 1;

    /// <summary>
    /// The parameter is FileSystemEventArgs, so a RenamedEventArgs can be passed; the old name is
    /// then reachable only by downcasting Item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static FileSystemEvent NewRenamed(FileSystemEventArgs item) => new Renamed(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRenamed => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static FileSystemEvent NewDeleted(FileSystemEventArgs item) => new Deleted(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDeleted => _tag == 3;

    /// <summary>
    /// Only this case wraps ErrorEventArgs rather than FileSystemEventArgs, which is why Equals
    /// handles tag 4 with its own casts.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    [DebuggerNonUserCode]
    public static FileSystemEvent NewError(ErrorEventArgs item) => new Error(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsError => _tag == 4;

    /// <summary>
    /// Sent once when the watcher behind the events goes away; it carries no args.
    /// </summary>
    public static FileSystemEvent Dispose { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get => _unique_Dispose; }

    /// <summary>
    /// This instance is created once in the static initializer, so every read of Dispose returns
    /// the same reference. Equals does not rely on that, because tag 5 compares true for any two
    /// _Dispose instances.
    /// </summary>
    internal static readonly FileSystemEvent _unique_Dispose = new _Dispose();

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDispose => _tag == 5;

    [Serializable]
    [SpecialName]
    internal sealed class _Dispose : FileSystemEvent
    {
        /// <summary>
        /// This is tag 5 with no payload. Being internal and sealed, it is reachable from outside
        /// the assembly only through the Dispose property.
        /// </summary>
        internal _Dispose() : base(5) { }
    }

    /// <summary>
    /// Tag exposes the raw tag for switch statements, and its numbers match the UnionCase indices
    /// in the CompilationMapping attributes on the factories.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag => _tag;

    /// <summary>
    /// This backs every DebuggerDisplay attribute in this type. It differs from ToString only in
    /// the width and precision flags given to the %A format.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FileSystemEvent, string>>(
        new PrintfFormat<FSharpFunc<FileSystemEvent, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// ToString runs the F# structured %A formatter over this value, and the + flag includes
    /// non-public members. A new format object is built on every call.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FileSystemEvent, string>>(
            new PrintfFormat<FSharpFunc<FileSystemEvent, string>, Unit, string, string, FileSystemEvent>("%+A")).Invoke(this);

    /// <summary>
    /// This is case 0. Its field and constructor are internal, so outside code gets one only
    /// through NewCreated, and DebuggerTypeProxy swaps in CreatedDebugView because the field itself
    /// is hidden from the debugger.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(CreatedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Created : FileSystemEvent
    {
        /// <summary>
        /// The field is readonly, so the args cannot be swapped after construction; Item and Equals
        /// both see the object handed to NewCreated.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FileSystemEventArgs item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
        [DebuggerNonUserCode]
        internal Created(FileSystemEventArgs item)
            : base(0)
        {
            // base(0) has already set the tag when this runs, so both tag and payload are fixed
            // before the object is returned.
            this.item = item;
        }

        /// <summary>
        /// Field(0, 0) marks this as field 0 of union case 0, the mapping that F# reflection and %A
        /// use to find the payload.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FileSystemEventArgs Item => item;
    }

    /// <summary>
    /// This is case 1, shaped like Created and differing only in its tag, its CompilationMapping
    /// index and its debug view.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ChangedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Changed : FileSystemEvent
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FileSystemEventArgs item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
        [DebuggerNonUserCode]
        internal Changed(FileSystemEventArgs item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FileSystemEventArgs Item => item;
    }

    /// <summary>
    /// This is case 2, with the same shape and rules as Created and tag 2.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(RenamedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Renamed : FileSystemEvent
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FileSystemEventArgs item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
        [DebuggerNonUserCode]
        internal Renamed(FileSystemEventArgs item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public FileSystemEventArgs Item => item;
    }

    /// <summary>
    /// This is case 3, with the same shape and rules as Created and tag 3.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(DeletedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Deleted : FileSystemEvent
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FileSystemEventArgs item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
        [DebuggerNonUserCode]
        internal Deleted(FileSystemEventArgs item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public FileSystemEventArgs Item => item;
    }

    /// <summary>
    /// This is case 4, the only case whose payload type is ErrorEventArgs.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ErrorDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Error : FileSystemEvent
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ErrorEventArgs item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
        [DebuggerNonUserCode]
        internal Error(ErrorEventArgs item)
            : base(4)
        {
            this.item = item;
        }

        /// <summary>
        /// Field(4, 0) is field 0 of union case 4.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public ErrorEventArgs Item => item;
    }

    /// <summary>
    /// The hash rules live in FileSystemHelpers.FileSystemEventHashing, which gets the caller's
    /// comparer and a null third argument. Any change to how Equals compares cases needs a matching
    /// change there, or equal values may hash differently.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        object obj = this;
        if (obj != null)
        {
            FileSystemEvent filesystemEvent = (FileSystemEvent)obj;
            return FileSystemHelpers.FileSystemEventHashing.GetHashWithComparer(comp, filesystemEvent, null);
        }
        // Zero is the hash used when the receiver tests as null.
        return 0;
    }

    /// <summary>
    /// Sealing fixes the parameterless hash to F# generic equality semantics, so no case can change
    /// hashing apart from Equals.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// This is the comparer-aware equality used by structural comparisons. A null receiver equals
    /// only a null argument, a null argument is never equal, and differing tags are unequal before
    /// any cast is tried.
    /// </summary>
    public bool Equals(FileSystemEvent obj, IEqualityComparer comp)
    {
        object obj1 = this;
        if (obj1 != null)
        {
            if (obj != null)
            {
                // Matching tags imply matching subclasses, which is what keeps the casts below
                // from throwing. For example, Created (0) against Deleted (3) returns false here
                // without touching either args object.
                if (_tag == obj._tag)
                {
                    switch (Tag)
                    {
                        case 0:
                            {
                                FileSystemEvent.Created filesystemEvent1 = (FileSystemEvent.Created)obj1;
                                FileSystemEvent.Created filesystemEvent2 = (FileSystemEvent.Created)obj;
                                // The payloads are compared with the supplied comparer, so whether
                                // two distinct args objects count as equal depends on that
                                // comparer and on the args type.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FileSystemEventArgs>(comp, filesystemEvent1.item, filesystemEvent2.item);
                            }
                        case 1:
                            {
                                FileSystemEvent.Changed filesystemEvent1 = (FileSystemEvent.Changed)obj1;
                                FileSystemEvent.Changed filesystemEvent2 = (FileSystemEvent.Changed)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FileSystemEventArgs>(comp, filesystemEvent1.item, filesystemEvent2.item);
                            }
                        case 2:
                            {
                                FileSystemEvent.Renamed filesystemEvent1 = (FileSystemEvent.Renamed)obj1;
                                FileSystemEvent.Renamed filesystemEvent2 = (FileSystemEvent.Renamed)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FileSystemEventArgs>(comp, filesystemEvent1.item, filesystemEvent2.item);
                            }
                        case 3:
                            {
                                FileSystemEvent.Deleted filesystemEvent1 = (FileSystemEvent.Deleted)obj1;
                                FileSystemEvent.Deleted filesystemEvent2 = (FileSystemEvent.Deleted)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FileSystemEventArgs>(comp, filesystemEvent1.item, filesystemEvent2.item);
                            }
                        case 5:
                            // Dispose carries no payload, so any two tag-5 values are equal.
                            return true;
                        // Tag 4 is the only remaining value here.
                        default:
                            {
                                FileSystemEvent.Error filesystemEvent1 = (FileSystemEvent.Error)obj1;
                                FileSystemEvent.Error filesystemEvent2 = (FileSystemEvent.Error)obj;
                                // The error args go through the same comparer-based equality as
                                // the file args in cases 0 to 3.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ErrorEventArgs>(comp, filesystemEvent1.item, filesystemEvent2.item);
                            }
                    }

                }
                else
                {
                    // Different cases are never equal, whatever their args hold.
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // This branch runs only for a null receiver: two nulls are equal, and null against a
            // value is not.
            return obj == null;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp)
{
    // A null argument or a non-FileSystemEvent fails the pattern and yields false, so comparing
    // with an unrelated type never throws.
    return obj is FileSystemEvent x && this.Equals(x, comp);
}

    /// <summary>
    /// This follows the same decision tree as the comparer overload, but payloads use F#
    /// equivalence-relation equality instead of a supplied comparer. It is the overload reached
    /// through IEquatable and Equals(object).
    /// </summary>
    public bool Equals(FileSystemEvent obj)
    {
        object obj1 = this;
        if (obj1 != null)
        {
            if (obj != null)
            {
                // As above, matching tags are what make the casts in each case safe.
                if (_tag == obj._tag)
                {
                    switch (Tag)
                    {
                        case 0:
                            {
                                FileSystemEvent.Created filesystemEvent1 = (FileSystemEvent.Created)obj1;
                                FileSystemEvent.Created filesystemEvent2 = (FileSystemEvent.Created)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FileSystemEventArgs>(filesystemEvent1.item, filesystemEvent2.item);
                            }
                        case 1:
                            {
                                FileSystemEvent.Changed filesystemEvent1 = (FileSystemEvent.Changed)obj1;
                                FileSystemEvent.Changed filesystemEvent2 = (FileSystemEvent.Changed)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FileSystemEventArgs>(filesystemEvent1.item, filesystemEvent2.item);
                            }
                        case 2:
                            {
                                FileSystemEvent.Renamed filesystemEvent1 = (FileSystemEvent.Renamed)obj1;
                                FileSystemEvent.Renamed filesystemEvent2 = (FileSystemEvent.Renamed)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FileSystemEventArgs>(filesystemEvent1.item, filesystemEvent2.item);
                            }
                        case 3:
                            {
                                FileSystemEvent.Deleted filesystemEvent1 = (FileSystemEvent.Deleted)obj1;
                                FileSystemEvent.Deleted filesystemEvent2 = (FileSystemEvent.Deleted)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FileSystemEventArgs>(filesystemEvent1.item, filesystemEvent2.item);
                            }
                        case 5:
                            // Two Dispose values are equal here too, with no payload to check.
                            return true;
                        // Tag 4 is the only remaining value here.
                        default:
                            {
                                FileSystemEvent.Error filesystemEvent1 = (FileSystemEvent.Error)obj1;
                                FileSystemEvent.Error filesystemEvent2 = (FileSystemEvent.Error)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ErrorEventArgs>(filesystemEvent1.item, filesystemEvent2.item);
                            }
                    }

                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    /// <summary>
    /// Sealed so every case shares one definition; an argument of another type, or null, gives
    /// false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is FileSystemEvent x && this.Equals(x);

    /// <summary>
    /// This is the debugger proxy for Created. The debugger builds it around the inspected instance
    /// and shows its Item in place of the hidden field.
    /// </summary>
    [SpecialName]
    internal class CreatedDebugView
    {
        /// <summary>
        /// The field is hidden, so the debugger lists only Item and not the wrapped case object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FileSystemEvent.Created _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
        [DebuggerNonUserCode]
        public CreatedDebugView(FileSystemEvent.Created obj)
        {
            this._obj = obj;
        }

        /// <summary>
        /// This reads the internal field directly, so the debugger shows the same args object that
        /// Equals compares.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FileSystemEventArgs Item => _obj.item;
    }

    /// <summary>
    /// This debugger proxy for Changed works the same way as CreatedDebugView.
    /// </summary>
    [SpecialName]
    internal class ChangedDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FileSystemEvent.Changed _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
        [DebuggerNonUserCode]
        public ChangedDebugView(FileSystemEvent.Changed obj)
        {
            this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FileSystemEventArgs Item => _obj.item;
    }

    /// <summary>
    /// This debugger proxy for Renamed works the same way as CreatedDebugView.
    /// </summary>
    [SpecialName]
    internal class RenamedDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FileSystemEvent.Renamed _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
        [DebuggerNonUserCode]
        public RenamedDebugView(FileSystemEvent.Renamed obj)
        {
            this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public FileSystemEventArgs Item => _obj.item;
    }

    /// <summary>
    /// This debugger proxy for Deleted works the same way as CreatedDebugView.
    /// </summary>
    [SpecialName]
    internal class DeletedDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FileSystemEvent.Deleted _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
        [DebuggerNonUserCode]
        public DeletedDebugView(FileSystemEvent.Deleted obj)
        {
            this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public FileSystemEventArgs Item => _obj.item;
    }

    /// <summary>
    /// This debugger proxy for Error follows the same pattern but exposes ErrorEventArgs.
    /// </summary>
    [SpecialName]
    internal class ErrorDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FileSystemEvent.Error _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileSystemEvent))]
        [DebuggerNonUserCode]
        public ErrorDebugView(FileSystemEvent.Error obj)
        {
            this._obj = obj;
        }

        /// <summary>
        /// Field(4, 0) matches the mapping on Error.Item, so the proxy presents the payload under
        /// the same field identity.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public ErrorEventArgs Item => _obj.item;
    }
}
