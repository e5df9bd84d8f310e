/*
 * Represents a trace event as one of six cases: Write, WriteLine, Fail, FailDetail, Close and
 * Flush. Each case is identified by an integer tag from 0 to 5 held in the base class. The four
 * cases that carry strings are nested subclasses built through the static New* factories, while
 * Close and Flush are single shared instances of the base type itself. Every comparison, equality
 * and hash method looks at the tag first, and only then casts to the subclass that tag implies to
 * read its string fields. Ordering sorts by tag and then by ordinal string comparison, equality
 * uses string.Equals, and hashing folds the same strings with a multiply-by-31 step, so equal
 * events always hash alike.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IxdaRio {
    /// <summary>
    /// RequireQualifiedAccess and the SumType mapping present this type to F# code as a union whose
    /// cases must be named with the type prefix.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class TraceEvent : IEquatable<TraceEvent>, IStructuralEquatable, IComparable<TraceEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case discriminator from 0 to 5, fixed at construction; the Is* properties, Tag, and
        /// every comparison, equality and hash switch read it, and it has to match the subclass the
        /// instance really is, or the casts in those switches throw.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so code outside the assembly gets events only from the New* factories and the
        /// Close and Flush instances; each nested case class passes its own fixed tag here.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceEvent))]
        [DebuggerNonUserCode]
        internal TraceEvent(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Builds a case-0 event; a null text is stored as is, and later sorts below any non-null
        /// text and equals another null text.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static TraceEvent NewWrite(string _text)
        {
            return new Write(_text);
        }

        /// <summary>
        /// True exactly when the tag is 0, which for events made by the factories means the
        /// instance is a Write.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWrite
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 0;
            }
        }

        /// <summary>
        /// Case 1; like the other factories it allocates a new object on every call, so two calls
        /// with the same line give objects that are equal by Equals but are different references.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static TraceEvent NewWriteLine(string _line)
        {
            return new WriteLine(_line);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWriteLine
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 1;
            }
        }

        /// <summary>
        /// Case 2, carrying a single message string that drives its ordering, equality and hash.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static TraceEvent NewFail(string _message)
        {
            return new Fail(_message);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFail
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 2;
            }
        }

        /// <summary>
        /// Case 3; message is compared, hashed and checked for equality before detailMessage, so
        /// message decides the ordering and detailMessage only breaks ties.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static TraceEvent NewFailDetail(string _message, string _detailMessage)
        {
            return new FailDetail(_message, _detailMessage);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFailDetail
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 3;
            }
        }

        /// <summary>
        /// Close has no factory and no fields: every read returns the same _unique_Close object, so
        /// reference comparison and Equals agree for it.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TraceEvent Close
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return _unique_Close;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsClose
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 4;
            }
        }

        /// <summary>
        /// Same pattern as Close, with tag 5 and the shared _unique_Flush object.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TraceEvent Flush
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get
            {
                return _unique_Flush;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFlush
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag == 5;
            }
        }

        /// <summary>
        /// Raw case number from 0 to 5 in declaration order, which is also the primary sort key in
        /// CompareCases.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Referenced by the DebuggerDisplay attributes on this type and its case classes to render
        /// the debugger summary line through F# structured formatting.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TraceEvent, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses F# %A structured formatting, so the text shows the case name and its field values
        /// rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TraceEvent, string>, Unit, string, string, TraceEvent>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Null ordering: a non-null event sorts after null (returns 1), and null against null
        /// gives 0; two non-null events go on to CompareCases.
        /// </summary>
        public int CompareTo(TraceEvent obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return CompareCases(obj);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object that is not a TraceEvent; a null
        /// argument passes the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((TraceEvent)obj);
        }

        /// <summary>
        /// Gives the same ordering as CompareTo(TraceEvent), including the InvalidCastException for
        /// a non-TraceEvent argument, because both end in CompareCases.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (TraceEvent)obj;
            if (this != null)
            {
                if (other != null)
                {
                    return CompareCases(other);
                }
                return 1;
            }
            else if ((TraceEvent)obj != null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Orders first by tag, then by fields using ordinal comparison, so the result does not
        /// depend on culture; for example, Write "b" against WriteLine "a" gives 0 - 1 = -1
        /// whatever the text.
        /// </summary>
        private int CompareCases(TraceEvent other)
        {
            int thisTag = _tag;
            int otherTag = other._tag;
            if (thisTag != otherTag)
            {
                // Tags lie in 0–5, so the difference is between -5 and 5 and cannot overflow; only
                // its sign carries meaning.
                return thisTag - otherTag;
            }
            // Both tags are equal here, so casting this and other to the same case class matches
            // both objects.
            switch (Tag)
            {
                case 0:
                    // string.CompareOrdinal puts null before any non-null string and treats two
                    // nulls as equal.
                    return string.CompareOrdinal(((Write)this)._text, ((Write)other)._text);
                case 1:
                    return string.CompareOrdinal(((WriteLine)this)._line, ((WriteLine)other)._line);
                case 2:
                    return string.CompareOrdinal(((Fail)this)._message, ((Fail)other)._message);
                // Message decides first; for example, ("a", "z") sorts before ("b", "a") because
                // "a" < "b" ends the comparison.
                case 3:
                    {
                        var detail = (FailDetail)this;
                        var otherDetail = (FailDetail)other;
                        int result = string.CompareOrdinal(detail._message, otherDetail._message);
                        if (result != 0)
                        {
                            return result;
                        }
                        return string.CompareOrdinal(detail._detailMessage, otherDetail._detailMessage);
                    }
            }
            // Close and Flush carry no data, so two instances with the same tag compare equal.
            return 0;
        }

        /// <summary>
        /// A null receiver hashes to 0; otherwise the value comes from HashCases.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return HashCases();
            }
            return 0;
        }

        /// <summary>
        /// Seeds each hash with the case tag, so cases with equal strings still differ: Write "x"
        /// gives 0*31 + h = h, and WriteLine "x" gives 1*31 + h = 31 + h.
        /// </summary>
        private int HashCases()
        {
            switch (Tag)
            {
                case 0:
                    return CombineHash(0, ((Write)this)._text);
                case 1:
                    return CombineHash(1, ((WriteLine)this)._line);
                case 2:
                    return CombineHash(2, ((Fail)this)._message);
                // Folds both strings as (3*31 + h(message))*31 + h(detailMessage), so swapping the
                // two strings normally changes the hash.
                case 3:
                    {
                        var detail = (FailDetail)this;
                        return CombineHash(CombineHash(3, detail._message), detail._detailMessage);
                    }
            }
            // Close and Flush hash to their tags, 4 and 5.
            return _tag;
        }

        /// <summary>
        /// Multiply-by-31 step; unchecked lets the arithmetic wrap instead of throwing in a checked
        /// build, and null counts as 0, consistent with string.Equals treating two nulls as equal.
        /// String hashes can differ between processes, so these values are not fit to persist.
        /// </summary>
        private static int CombineHash(int seed, string value)
        {
            return unchecked(seed * 31 + (value == null ? 0 : value.GetHashCode()));
        }

        /// <summary>
        /// Sealed, so the case classes cannot replace it, which keeps hashing in step with the
        /// sealed Equals(object).
        /// </summary>
        public sealed override int GetHashCode()
        {
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// With a non-null receiver, any non-TraceEvent object, including null, gives false;
        /// otherwise the events are equal only with the same tag and equal fields.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj is TraceEvent other)
                {
                    int thisTag = _tag;
                    int otherTag = other._tag;
                    if (thisTag == otherTag)
                    {
                        switch (Tag)
                        {
                            case 0:
                                {
                                    var self = (Write)this;
                                    return string.Equals(self._text, ((Write)other)._text);
                                }
                            case 1:
                                {
                                    var self = (WriteLine)this;
                                    return string.Equals(self._line, ((WriteLine)other)._line);
                                }
                            case 2:
                                {
                                    var self = (Fail)this;
                                    return string.Equals(self._message, ((Fail)other)._message);
                                }
                            case 3:
                                {
                                    var self = (FailDetail)this;
                                    var otherDetail = (FailDetail)other;
                                    if (string.Equals(self._message, otherDetail._message))
                                    {
                                        return string.Equals(self._detailMessage, otherDetail._detailMessage);
                                    }
                                    return false;
                                }
                        }
                        // Same tag with no fields means both are Close or both are Flush, which
                        // are equal.
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Typed equality used by Equals(object): a null argument is unequal to any event, and
        /// same-tag events compare their strings with string.Equals, which is ordinal and treats
        /// two nulls as equal.
        /// </summary>
        public bool Equals(TraceEvent obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag)
                    {
                        switch (Tag)
                        {
                            case 0:
                                {
                                    var self = (Write)this;
                                    return string.Equals(self._text, ((Write)obj)._text);
                                }
                            case 1:
                                {
                                    var self = (WriteLine)this;
                                    return string.Equals(self._line, ((WriteLine)obj)._line);
                                }
                            case 2:
                                {
                                    var self = (Fail)this;
                                    return string.Equals(self._message, ((Fail)obj)._message);
                                }
                            case 3:
                                {
                                    var self = (FailDetail)this;
                                    var otherDetail = (FailDetail)obj;
                                    if (string.Equals(self._message, otherDetail._message))
                                    {
                                        return string.Equals(self._detailMessage, otherDetail._detailMessage);
                                    }
                                    return false;
                                }
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Sealed override; a null or non-TraceEvent argument yields false, otherwise the typed
        /// Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is TraceEvent other)
            {
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Case-0 payload; its internal constructor fixes the tag at 0, which the casts in
        /// CompareCases, HashCases and Equals depend on.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WriteDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        public class Write : TraceEvent
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string _text;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceEvent))]
            [DebuggerNonUserCode]
            internal Write(string _text)
                : base(0)
            {
                this._text = _text;
            }

            /// <summary>
            /// Read-only access to the stored text; the CompilationMapping marks it as field 0 of
            /// case 0 for F# reflection.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public string text
            {
                [DebuggerNonUserCode]
                get
                {
                    return _text;
                }
            }
        }

        /// <summary>
        /// Case-1 payload, with the tag fixed at 1 by its constructor.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WriteLineDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        public class WriteLine : TraceEvent
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string _line;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceEvent))]
            [DebuggerNonUserCode]
            internal WriteLine(string _line)
                : base(1)
            {
                this._line = _line;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string line
            {
                [DebuggerNonUserCode]
                get
                {
                    return _line;
                }
            }
        }

        /// <summary>
        /// Case-2 payload with one message string and tag 2.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(FailDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        public class Fail : TraceEvent
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string _message;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceEvent))]
            [DebuggerNonUserCode]
            internal Fail(string _message)
                : base(2)
            {
                this._message = _message;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public string message
            {
                [DebuggerNonUserCode]
                get
                {
                    return _message;
                }
            }
        }

        /// <summary>
        /// Case-3 payload with two strings; the constructor takes message, then detailMessage,
        /// matching NewFailDetail and the field indices 0 and 1.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(FailDetailDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        public class FailDetail : TraceEvent
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string _message;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string _detailMessage;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceEvent))]
            [DebuggerNonUserCode]
            internal FailDetail(string _message, string _detailMessage)
                : base(3)
            {
                this._message = _message;
                this._detailMessage = _detailMessage;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public string message
            {
                [DebuggerNonUserCode]
                get
                {
                    return _message;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            [DebuggerNonUserCode]
            public string detailMessage
            {
                [DebuggerNonUserCode]
                get
                {
                    return _detailMessage;
                }
            }
        }

        /// <summary>
        /// Debugger proxy named by Write's DebuggerTypeProxy; it shows the text field, which is
        /// hidden from the debugger on Write itself.
        /// </summary>
        [SpecialName]
        internal class WriteDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Write _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceEvent))]
            [DebuggerNonUserCode]
            public WriteDebugView(Write obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public string text
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._text;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for WriteLine, exposing its hidden line field.
        /// </summary>
        [SpecialName]
        internal class WriteLineDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WriteLine _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceEvent))]
            [DebuggerNonUserCode]
            public WriteLineDebugView(WriteLine obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string line
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._line;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Fail, exposing its hidden message field.
        /// </summary>
        [SpecialName]
        internal class FailDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Fail _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceEvent))]
            [DebuggerNonUserCode]
            public FailDebugView(Fail obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public string message
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._message;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for FailDetail, exposing both hidden strings in field order.
        /// </summary>
        [SpecialName]
        internal class FailDetailDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FailDetail _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceEvent))]
            [DebuggerNonUserCode]
            public FailDetailDebugView(FailDetail obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public string message
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._message;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            [DebuggerNonUserCode]
            public string detailMessage
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._detailMessage;
                }
            }
        }

        /// <summary>
        /// Shared Close object, built directly on the base type with tag 4; with no subclass behind
        /// it, every switch over the tag reaches its fallback path for it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TraceEvent _unique_Close = new TraceEvent(4);

        /// <summary>
        /// Shared Flush object with tag 5; because it is static readonly, every read of Flush
        /// returns this same object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TraceEvent _unique_Flush = new TraceEvent(5);
    }
}
