/*
 * Defines two serializable data types whose CompilationMapping attributes give them the F# union
 * and record shape: a two-case option where each case carries one boolean, and an event-subscriber
 * record that can hold that option. The option derives equality, ordering and hashing from its
 * case tag plus its boolean, so it works as a structural value in sets, dictionaries and sorts.
 * The record keeps its constructor arguments in fields read through properties, and both types
 * render text through F#'s "%+A" printer.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax.Extensions;

namespace Vallavan.Index;

[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class TemporaryRecordSafeGuardEventSubscriberGeneratorOption : IEquatable<TemporaryRecordSafeGuardEventSubscriberGeneratorOption>, IStructuralEquatable, IComparable<TemporaryRecordSafeGuardEventSubscriberGeneratorOption>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The internal constructor limits subclasses to this assembly, where the two nested case
    /// classes are declared.
    /// </summary>
    internal TemporaryRecordSafeGuardEventSubscriberGeneratorOption()
    {
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static TemporaryRecordSafeGuardEventSubscriberGeneratorOption NewTemporary(bool _linkToDocs) => new Temporary(_linkToDocs);
    public bool IsTemporary => this is Temporary;
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static TemporaryRecordSafeGuardEventSubscriberGeneratorOption NewPersistent(bool _linkToDocs) => new Persistent(_linkToDocs);
    public bool IsPersistent => this is Persistent;
    /// <summary>
    /// Case number used by ordering, equality and hashing: 1 for Persistent and 0 for every other
    /// instance, which here means Temporary.
    /// </summary>
    public int Tag => this is Persistent ? 1 : 0;

    /// <summary>
    /// Reads the boolean from whichever case this is; anything that is not Temporary is cast to
    /// Persistent.
    /// </summary>
    private bool LinkToDocsValue => this is Temporary temporary ? temporary._linkToDocs : ((Persistent)this)._linkToDocs;

    public override string ToString()
    {
        var format = new PrintfFormat<FSharpFunc<TemporaryRecordSafeGuardEventSubscriberGeneratorOption, string>, Unit, string, string>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// Orders by case first, so Temporary sorts before Persistent, then by the flag with false
    /// before true. For example, Temporary(true) against Persistent(false) gives 0 - 1 = -1, and
    /// Persistent(true) against Persistent(false) gives 1 - 0 = 1. A null argument ranks below any
    /// instance.
    /// </summary>
    public int CompareTo(TemporaryRecordSafeGuardEventSubscriberGeneratorOption obj)
    {
        if (obj == null)
        {
            return 1;
        }
        int thisTag = Tag;
        int otherTag = obj.Tag;
        if (thisTag != otherTag)
        {
            return thisTag - otherTag;
        }
        return (LinkToDocsValue ? 1 : 0) - (obj.LinkToDocsValue ? 1 : 0);
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException for objects of another type, while null passes the
        // cast and returns 1.
        return CompareTo((TemporaryRecordSafeGuardEventSubscriberGeneratorOption)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((TemporaryRecordSafeGuardEventSubscriberGeneratorOption)obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = Tag;
        // Mixes the tag with shifts, then adds the flag and a fixed offset. For Persistent(true):
        // (1 << 6) + (1 >> 2) = 64, plus 1 gives 65, and adding the offset gives -1640531462.
        // Equal values always share a hash because only the tag and flag feed in.
        return -1640531527 + ((LinkToDocsValue ? 1 : 0) + ((hash << 6) + (hash >> 2)));
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(TemporaryRecordSafeGuardEventSubscriberGeneratorOption obj, IEqualityComparer comp)
    {
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is TemporaryRecordSafeGuardEventSubscriberGeneratorOption other && Equals(other, comp);
    }

    /// <summary>
    /// Two instances are equal exactly when they have the same case and the same flag. Null is
    /// never equal.
    /// </summary>
    public bool Equals(TemporaryRecordSafeGuardEventSubscriberGeneratorOption obj)
    {
        if (obj == null)
        {
            return false;
        }
        return Tag == obj.Tag && LinkToDocsValue == obj.LinkToDocsValue;
    }

    /// <summary>
    /// Sealed so both Equals overloads and GetHashCode keep the same rule in every subclass.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        return obj is TemporaryRecordSafeGuardEventSubscriberGeneratorOption other && Equals(other);
    }

    [Serializable]
    public class Temporary : TemporaryRecordSafeGuardEventSubscriberGeneratorOption
    {
        internal readonly bool _linkToDocs;

        internal Temporary(bool _linkToDocs)
        {
            this._linkToDocs = _linkToDocs;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public bool linkToDocs => _linkToDocs;
    }

    [Serializable]
    public class Persistent : TemporaryRecordSafeGuardEventSubscriberGeneratorOption
    {
        internal readonly bool _linkToDocs;

        internal Persistent(bool _linkToDocs)
        {
            this._linkToDocs = _linkToDocs;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public bool linkToDocs => _linkToDocs;
    }
}
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class EventSubscriber
{
    /// <summary>
    /// The backing fields are internal and not readonly, so code in this assembly can change them
    /// after construction. The public properties only read them.
    /// </summary>
    internal int objectId;
    internal string prefixText;
    internal string eventTitle;
    /// <summary>
    /// FSharpOption stands for an absent element name as None rather than as a null string.
    /// </summary>
    internal FSharpOption<string> elementLabel;
    internal FSharpList<ParameterDeclarationMeta> paramList;
    internal bool skipLicense;
    internal bool skipPermission;
    /// <summary>
    /// Optional boolean, so there are three states: None, Some true and Some false.
    /// </summary>
    internal FSharpOption<bool> senderFlag;
    /// <summary>
    /// When present, this holds one of the two option cases defined above.
    /// </summary>
    internal FSharpOption<TemporaryRecordSafeGuardEventSubscriberGeneratorOption> recordGuard;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Object => objectId;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string SubscriberPrefix => prefixText;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string EventName => eventTitle;
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<string> ElementName => elementLabel;
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpList<ParameterDeclarationMeta> Parameters => paramList;
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public bool SkipOnMissingLicense => skipLicense;
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public bool SkipOnMissingPermission => skipPermission;
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpOption<bool> IncludeSender => senderFlag;
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpOption<TemporaryRecordSafeGuardEventSubscriberGeneratorOption> TemporaryRecordSafeguard => recordGuard;
    /// <summary>
    /// Stores each argument as given, with no null or range checks. The property order matches the
    /// field indexes 0 to 8 in the attributes.
    /// </summary>
    public EventSubscriber(int @object, string subscriberPrefix, string eventName, FSharpOption<string> elementName, FSharpList<ParameterDeclarationMeta> parameters, bool skipOnMissingLicense, bool skipOnMissingPermission, FSharpOption<bool> includeSender, FSharpOption<TemporaryRecordSafeGuardEventSubscriberGeneratorOption> temporaryRecordSafeguard)
    {
        this.objectId = @object;
        this.prefixText = subscriberPrefix;
        this.eventTitle = eventName;
        this.elementLabel = elementName;
        this.paramList = parameters;
        this.skipLicense = skipOnMissingLicense;
        this.skipPermission = skipOnMissingPermission;
        this.senderFlag = includeSender;
        this.recordGuard = temporaryRecordSafeguard;
    }
    public override string ToString()
    {
        // "%+A" prints the record with its field names and values through F#'s structural
        // formatter.
        var format = new PrintfFormat<FSharpFunc<EventSubscriber, string>, Unit, string, string>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }
}
