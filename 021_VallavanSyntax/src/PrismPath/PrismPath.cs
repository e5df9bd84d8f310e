/*
 * Models a path as an F# list of steps, where each step pairs a kind with a value that is either a
 * name or an integer index. Names compare and hash without regard to case, so they agree with each
 * other. A path whose head step has a kind that maps to an object type is anchored to that object,
 * and a path with no such head is local. Localize removes that anchor, and Short rebuilds the path
 * through PrismPathStepRules.AddStep. The text and Uri forms all come from ToUriString, and the
 * only difference between them is the boolean flag.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

using Vallavan.Syntax.StartupCode;

namespace Vallavan.Syntax.AlPrismPath;

[Serializable]
[DebuggerDisplay("{DebuggerDisplay}")]
public abstract class PrismPathStepValue : IEquatable<PrismPathStepValue>
{
    /// <summary>
    /// The constructor is internal, so no type outside the assembly can derive from this class. The
    /// members below treat every value that is not an Index as a Name and cast it directly.
    /// </summary>
    internal PrismPathStepValue() { }

    public static PrismPathStepValue NewName(string name) => new Name(name);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsName => this is Name;

    public static PrismPathStepValue NewIndex(int index) => new Index(index);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsIndex => this is Index;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => this is Index ? 1 : 0;

    public override string ToString() => DebuggerDisplay;

    public override int GetHashCode()
    {
        if (this is Index index)
        {
            return HashCode.Combine(index.index);
        }

        var name = (Name)this;
        // The hash ignores case so that it matches Equals: "Foo" and "FOO" give the same hash.
        return StringComparer.OrdinalIgnoreCase.GetHashCode(name.name);
    }

    public string DebuggerDisplay
    {
        get
        {
            if (this is Index index)
            {
                // An index prints as "@" followed by its invariant digits, so 3 gives "@3" and -1
                // gives "@-1". A name prints wrapped in double quotes.
                return "@" + index.index.ToString(CultureInfo.InvariantCulture);
            }

            var name = (Name)this;
            return string.Concat("\"", name.name, "\"");
        }
    }

    public override bool Equals(object obj) => obj is PrismPathStepValue other && ((IEquatable<PrismPathStepValue>)this).Equals(other);

    bool IEquatable<PrismPathStepValue>.Equals(PrismPathStepValue other)
    {
        // An Index never equals a Name. Two names are equal when they match ordinally without
        // regard to case.
        if (this is Index index)
        {
            return other is Index otherIndex && index.index == otherIndex.index;
        }

        var name = (Name)this;
        return other is Name otherName && string.Equals(name.name, otherName.name, StringComparison.OrdinalIgnoreCase);
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(NameDebugProxy))]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class Name : PrismPathStepValue
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string name;

        internal Name(string name)
        {
            this.name = name;
        }

        public string Text
        {
            [DebuggerNonUserCode]
            get => name;
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(IndexDebugProxy))]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class Index : PrismPathStepValue
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int index;

        internal Index(int index)
        {
            this.index = index;
        }

        public int Position
        {
            [DebuggerNonUserCode]
            get => index;
        }
    }

    /// <summary>
    /// These proxies show the internal field under a readable member in the debugger, because the
    /// field itself is hidden.
    /// </summary>
    internal class NameDebugProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PrismPathStepValue.Name _obj;

        public NameDebugProxy(PrismPathStepValue.Name obj)
        {
            _obj = obj;
        }

        public string Name
        {
            [DebuggerNonUserCode]
            get => _obj.name;
        }
    }

    internal class IndexDebugProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PrismPathStepValue.Index _obj;

        public IndexDebugProxy(PrismPathStepValue.Index obj)
        {
            _obj = obj;
        }

        public int Index
        {
            [DebuggerNonUserCode]
            get => _obj.index;
        }
    }
}

[Serializable]
[DebuggerDisplay("{DebuggerDisplay}")]
public partial struct PrismPathStep : IEquatable<PrismPathStep>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal PrismPathStepKind kind;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal PrismPathStepValue stepValue;

    public readonly PrismPathStepKind Kind
    {
        [DebuggerNonUserCode]
        get => kind;
    }

    public PrismPathStep(PrismPathStepKind kind, PrismPathStepValue value)
    {
        this.kind = kind;
        stepValue = value;
    }

    public readonly PrismPathStepValue Value
    {
        [DebuggerNonUserCode]
        get => stepValue;
    }

    public override string ToString() => DebuggerDisplay;

    /// <summary>
    /// Returns ValueNone when the kind has no object type.
    /// </summary>
    public FSharpValueOption<ObjectType> TryObjectType => PrismPathStepKindTypeExtensions.TryGetObjectType(kind);

    public FSharpOption<ObjectReference> TryObjectReference
    {
        get
        {
            // Only a step whose kind has an object type and whose value is a Name gives a
            // reference. An Index value, or a kind without an object type, returns null, which is
            // F# None.
            var objectType = PrismPathStepKindTypeExtensions.TryGetObjectType(kind);
            if (objectType.IsSome)
            {
                var ty = objectType.Value;
                if (stepValue is PrismPathStepValue.Name nameValue)
                {
                    var name = nameValue.name;
                    // The stored name is parsed as a qualified name and then wrapped as a name
                    // reference of that object type.
                    var qname = PrismPathNameParser.ParseQualifiedName(name.AsSpan());

                    var r = Reference.NewNameReference(qname);
                    return FSharpOption<ObjectReference>.Some(ObjectReferenceExtensions.AsObjectReference(ty, r));
                }
            }

            return null;
        }
    }

    /// <summary>
    /// The values are compared with the static object.Equals. Two null values count as equal, and
    /// otherwise the step value's own Equals applies, so names match without regard to case.
    /// </summary>
    public bool Equals(PrismPathStep other) => kind == other.kind && Equals(stepValue, other.stepValue);

    public override bool Equals(object other) => other is PrismPathStep other2 && this.Equals(other2);

    public override int GetHashCode() => HashCode.Combine(kind, stepValue);

    public string DebuggerDisplay => $"{kind} {stepValue.DebuggerDisplay}";
}

[Serializable]
[DebuggerDisplay("{DebuggerDisplay}")]
public partial struct PrismPath : IEquatable<PrismPath>, IStructuralEquatable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpList<PrismPathStep> steps;

    public readonly FSharpList<PrismPathStep> Steps
    {
        [DebuggerNonUserCode]
        get => steps;
    }

    public PrismPath(FSharpList<PrismPathStep> steps) => this.steps = steps;

    public override string ToString() => DebuggerDisplay;

    public int GetHashCode(IEqualityComparer comp)
    {
        int hashCode = 0;
        // hashCode starts at 0, so both shift terms add nothing. The result is the constant plus
        // the list's hash, and the sum wraps on overflow.
        hashCode = -1640531527 + (steps.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
        return hashCode;
    }

    /// <summary>
    /// The F# generic equality comparer is passed in, so each step hashes through its own
    /// GetHashCode.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(PrismPath obj, IEqualityComparer comp)
    {
        return steps.Equals(obj.steps, comp);
    }

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is PrismPath obj2 && Equals(obj2, comp);

    public bool IsEmpty => steps.IsEmpty;

    public int Length => steps.Length;

    /// <summary>
    /// Returns None for an empty path.
    /// </summary>
    public FSharpOption<PrismPathStep> TryHead => ListModule.TryHead(steps);

    public FSharpValueOption<ObjectType> TryObjectType
    {
        get
        {
            var list = steps;
            if (!list.IsEmpty)
            {
                var head = list.Head;
                // Only the head step decides the object type; later steps are never inspected.
                return PrismPathStepKindTypeExtensions.TryGetObjectType(head.kind);
            }

            return FSharpValueOption<ObjectType>.ValueNone;
        }
    }

    public FSharpOption<ObjectReference> TryObjectReference
    {
        get
        {
            var list = steps;
            if (!list.IsEmpty)
            {
                var head = list.Head;
                return head.TryObjectReference;
            }

            return null;
        }
    }

    public bool IsLocal
    {
        get
        {
            var objectType = TryObjectType;
            // This is true both for an empty path and for a path whose head kind has no object
            // type.
            return objectType.IsNone;
        }
    }

    public PrismPath Localize
    {
        get
        {
            var list = steps;
            if (!list.IsEmpty)
            {
                var head = list.Head;
                var objectType = PrismPathStepKindTypeExtensions.TryGetObjectType(head.kind);
                if (objectType.IsSome)
                {
                    // Exactly one head step is dropped. When there is nothing to strip, the same
                    // path comes back unchanged.
                    return new PrismPath(list.Tail);
                }
            }

            return this;
        }
    }

    public PrismPath Short
    {
        get
        {
            // The head step must have an object type, because the value is read without a check.
            // An empty or local path cannot be shortened.
            ObjectType objectType = TryObjectType.Value;
            var queue = new List<PrismPathStep>(10);
            foreach (var step in steps)
            {
                // AddStep receives the object type and the growing list, and it decides how each
                // step is placed in it. The capacity of 10 is only an initial size.
                PrismPathStepRules.AddStep(objectType, queue, step);
            }

            return new PrismPath(SeqModule.ToList(queue));
        }
    }

    /// <summary>
    /// Passes true, the same flag that DebuggerDisplay and CanonicalUri use. Uri passes false.
    /// </summary>
    public string CanonicalUriString => this.ToUriString(true);

    public string DebuggerDisplay => this.ToUriString(true);

    /// <summary>Readable form: the steps in debugger form, joined by " › ".</summary>
    public string PrettyPrinted() => string.Join(" › ", System.Linq.Enumerable.Select(steps, s => s.DebuggerDisplay));

    /// <summary>
    /// new Uri throws when the produced string is not a valid absolute URI.
    /// </summary>
    public Uri Uri => new Uri(this.ToUriString(false));

    public Uri CanonicalUri => new Uri(this.ToUriString(true));

    public Uri CanonicalShortUri
    {
        get
        {
            // The path is shortened first, so this property has the same precondition as Short.
            var shortPath = Short;
            return new Uri(shortPath.ToUriString(true));
        }
    }

    /// <summary>
    /// Each call returns a new value that wraps the empty list. Its IsLocal is true, and its
    /// TryHead is None.
    /// </summary>
    public static PrismPath Empty => new PrismPath(FSharpList<PrismPathStep>.Empty);

    /// <summary>
    /// F# equality on the list compares the steps one by one with their Equals. It agrees with the
    /// comparer-based Equals and GetHashCode above.
    /// </summary>
    public bool Equals(PrismPath obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(steps, obj.steps);

    public override bool Equals(object obj) => obj is PrismPath other && this.Equals(other);
}
