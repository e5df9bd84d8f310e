/*
 * Models a path through named objects as a list of steps, each pairing a PrismPathStepKind with
 * either a name or an integer index. PrismPathStepValue is a closed two-case union whose equality
 * and hashing compare names case-insensitively under ordinal rules. PrismPathStep pairs a kind
 * with such a value and uses the same comparison. PrismPath keeps its steps in an immutable F#
 * list, so each Add returns a new path and leaves the receiver unchanged, and it renders the path
 * as "prism:" text or a Uri. The two exception types each carry a message and compare by it.
 */
namespace Vallavan.Syntax;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.Serialization;
using System.Numerics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.NativeInterop;
using Microsoft.FSharp.Quotations;
using Microsoft.FSharp.Reflection;

/// <summary>
/// Closed union of the two things a step can hold, a Name or an Index. The base constructor is
/// internal, so the nested Name and Index classes are the only cases. Equality and hashing are
/// written by hand so that names match case-insensitively.
/// </summary>
[CompilationMapping(SourceConstructFlags.SumType)]
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[DebuggerDisplay("{DebuggerDisplay}")]
[CustomEquality]
[NoComparison]
[RequireQualifiedAccess]
public abstract class PrismPathStepValue : global::System.IEquatable<PrismPathStepValue> {
    /// <summary>
    /// Internal, so no type outside the library can add a third case. Tag, GetHashCode and
    /// DebuggerDisplay therefore treat anything that is not an Index as a Name.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.PrismPathStepValue))]
    [DebuggerNonUserCode]
    internal PrismPathStepValue() {
    }

    /// <summary>
    /// Case 0 of the union. The name is stored as given; no null check or trimming is done here.
    /// </summary>
    [CompilationMapping(
            SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static PrismPathStepValue NewName(string name) {
        return new PrismPathStepValue.Name(name);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsName {
        [DebuggerNonUserCode]
        get {
            return this is PrismPathStepValue.Name;
        }
    }

    /// <summary>
    /// Case 1 of the union. Any int is accepted, including negatives.
    /// </summary>
    [CompilationMapping(
            SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static PrismPathStepValue NewIndex(int index) {
        return new PrismPathStepValue.Index(index);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsIndex {
        [DebuggerNonUserCode]
        get {
            return this is PrismPathStepValue.Index;
        }
    }

    /// <summary>
    /// Derived by type test rather than stored. It yields 1 for Index and 0 otherwise, matching the
    /// case numbers on NewName and NewIndex.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag {
        [DebuggerNonUserCode]
        get {
            return (this is PrismPathStepValue.Index) ? 1 : 0;
        }
    }

    /// <summary>
    /// Uses the F# "%+A" structured formatter, so the output shows the case name and its field
    /// rather than the DebuggerDisplay form.
    /// </summary>
    public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Syntax.PrismPathStepValue, string>>(new PrintfFormat<FSharpFunc<global::Vallavan.Syntax.PrismPathStepValue, string>, Unit, string, string, global::Vallavan.Syntax.PrismPathStepValue>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Anything that is not a PrismPathStepValue, including null, is unequal. Otherwise it defers
    /// to the typed Equals below so that both paths share one rule.
    /// </summary>
    public override bool Equals(object other) {
        {
            var target1 = other as global::Vallavan.Syntax.PrismPathStepValue;
            if (target1 != null) {
                var obj = target1;
                return ((global::System.IEquatable<global::Vallavan.Syntax.PrismPathStepValue>)this).Equals(obj);
            }
            else {
                return false;
            }
        }
    }

    /// <summary>
    /// Names are hashed with StringComparer.OrdinalIgnoreCase to stay consistent with the
    /// case-insensitive Equals. For example, "Table" and "TABLE" are equal and so must hash alike.
    /// HashCode.Combine is seeded per process, so index hashes differ between runs and must not be
    /// persisted.
    /// </summary>
    public override int GetHashCode() {
        if (this is PrismPathStepValue.Index) {
            var n = (PrismPathStepValue.Index)this;
            return global::System.HashCode.Combine<int>(n.index);
        }
        else {
            var x = (PrismPathStepValue.Name)this;
            var name = x.name;
            return global::System.StringComparer.OrdinalIgnoreCase.GetHashCode(name);
        }
    }

    /// <summary>
    /// An Index is shown with a leading "@" through F# printf formatting. A Name is wrapped in
    /// double quotes with no escaping, so a name such as a"b shows as "a"b".
    /// </summary>
    public string DebuggerDisplay {
        get {
            if (this is PrismPathStepValue.Index) {
                var n = (PrismPathStepValue.Index)this;
                var index = n.index;
                return global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("@%i%P()", new object[] {
                                                                                                                                                            index
                                                                  }, null));
            }
            else {
                var x = (PrismPathStepValue.Name)this;
                var name = x.name;
                return "\"" + name + "\"";
            }
        }
    }

    /// <summary>
    /// Only values of the same case can match. A Name against a Name is compared as spans with
    /// OrdinalIgnoreCase, so "Col" equals "COL". An Index against an Index compares the ints. A
    /// mixed pair, or a null y, falls through to false.
    /// </summary>
    bool global::System.IEquatable<PrismPathStepValue>.Equals(PrismPathStepValue y) {
        {
            var target1 = this as PrismPathStepValue.Name;
            if (target1 != null) {
                var name = target1.name;
                var x_2 = y as PrismPathStepValue.Name;
                if (x_2 != null) {
                    var name_1 = x_2.name;
                    return name.AsSpan().Equals(name_1.AsSpan(), StringComparison.OrdinalIgnoreCase);
                }
            }
            else {
                {
                    var target3 = this as PrismPathStepValue.Index;
                    if (target3 != null) {
                        var n_1 = target3.index;
                        var x_4 = y as PrismPathStepValue.Index;
                        if (x_4 != null) {
                            var n_2 = x_4.index;
                            return n_1 == n_2;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Name case. The string is held in an internal readonly field and exposed read-only through
    /// Value.
    /// </summary>
    [global::System.Serializable]
    [DebuggerDisplay("{DebuggerDisplay}")]
    [DebuggerTypeProxy(typeof(PrismPathStepValue.NameDebugView))]
    [SpecialName]
    public class Name : PrismPathStepValue {
        /// <summary>
        /// Read directly by the equality, hashing and formatting code across this file, and also
        /// through Value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string name;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.PrismPathStepValue))]
        [DebuggerNonUserCode]
        internal Name(string name) : base() {
            this.name = name;
        }

        [CompilationMapping(
        SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Value {
            [DebuggerNonUserCode]
            get {
                return this.name;
            }
        }
    }
    /// <summary>
    /// Index case, holding an int that is exposed through Value.
    /// </summary>
    [global::System.Serializable]
    [DebuggerDisplay("{DebuggerDisplay}")]
    [DebuggerTypeProxy(typeof(PrismPathStepValue.IndexDebugView))]
    [SpecialName]
    public class Index : PrismPathStepValue {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int index;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.PrismPathStepValue))]
        [DebuggerNonUserCode]
        internal Index(int index) : base() {
            this.index = index;
        }

        [CompilationMapping(
        SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public int Value {
            [DebuggerNonUserCode]
            get {
                return this.index;
            }
        }
    }
    /// <summary>
    /// Debugger proxy for Name, referenced by DebuggerTypeProxy. It shows the wrapped name as a
    /// single Name property in the debugger.
    /// </summary>
    [SpecialName]
    internal class NameDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PrismPathStepValue.Name _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.PrismPathStepValue))]
        [DebuggerNonUserCode]
        public NameDebugView(PrismPathStepValue.Name obj) : base() {
            this._obj = obj;
        }

        [CompilationMapping(
        SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Name {
            [DebuggerNonUserCode]
            get {
                return this._obj.name;
            }
        }
    }
    /// <summary>
    /// Debugger proxy for Index. It shows the wrapped number as a single Index property.
    /// </summary>
    [SpecialName]
    internal class IndexDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PrismPathStepValue.Index _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.PrismPathStepValue))]
        [DebuggerNonUserCode]
        public IndexDebugView(PrismPathStepValue.Index obj) : base() {
            this._obj = obj;
        }

        [CompilationMapping(
        SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public int Index {
            [DebuggerNonUserCode]
            get {
                return this._obj.index;
            }
        }
    }
}
/// <summary>
/// Mutable struct pairing a step kind with its value. Kind and Value have setters, so changing a
/// copy held in a list or a local does not change the original. Value is expected to be non-null,
/// because ToString, Equals and GetHashCode dereference it; default(PrismPathStep) leaves it null.
/// </summary>
[CompilationMapping(
        SourceConstructFlags.ObjectType)]
[Serializable]
[DebuggerDisplay("{DebuggerDisplay}")]
public struct PrismPathStep : global::System.IEquatable<PrismPathStep> {
    internal PrismPathStepKind _kind;

    internal PrismPathStepValue _value;

    /// <summary>
    /// Neither argument is validated. Any kind may be paired with either a Name or an Index.
    /// </summary>
    public PrismPathStep(PrismPathStepKind kind, PrismPathStepValue value) {
        this._kind = kind;
        this._value = value;
    }

    public PrismPathStepKind Kind {
        get {
            return this._kind;
        }

        set {
            this._kind = value;
        }
    }

    public PrismPathStepValue Value {
        get {
            return this._value;
        }

        set {
            this._value = value;
        }
    }

    /// <summary>
    /// True when the kind is an object kind, as decided by
    /// PrismPathStepKindExtension.isObjectStepKind. PrismPath.Root uses the same test to pick its
    /// step.
    /// </summary>
    public bool IsRoot {
        get {
            var _arg1 = this._kind;
            return PrismPathStepKindExtension.isObjectStepKind(_arg1);
        }
    }

    public bool IsPositioning {
        get {
            return false;
        }
    }

    /// <summary>
    /// Uses the same object-kind test as IsRoot. PrismPath.Object enforces this rule for the first
    /// step, but Add does not consult it.
    /// </summary>
    public bool CanBeFirst {
        get {
            var _arg1 = this._kind;
            return PrismPathStepKindExtension.isObjectStepKind(_arg1);
        }
    }

    public bool CanBeLast {
        get {
            return false;
        }
    }

    /// <summary>
    /// Delegates to PrismPathStepKindExtension.isDeclarationKind on the stored kind.
    /// </summary>
    public bool IsDeclaration {
        get {
            var _arg1 = this._kind;
            return PrismPathStepKindExtension.isDeclarationKind(_arg1);
        }
    }

    /// <summary>
    /// Renders as the kind's URI form, a slash, then the raw value. For example, an Index of 3
    /// becomes "&lt;prefix&gt;/3", formatted with the invariant culture so that digits never depend
    /// on the current locale. Names are inserted unescaped.
    /// </summary>
    public override string ToString() {
        var prefix = PrismPathStepKindExtension.asUriString(this._kind);
        var value = this._value;
        string startValue;
        if (value.IsIndex) {
            var i = ((PrismPathStepValue.Index)value).index;
            startValue = i.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
        }
        else {
            var s = ((PrismPathStepValue.Name)value).name;
            startValue = s;
        }

        return prefix + "/" + startValue;
    }

    /// <summary>
    /// Kinds must match exactly. Values then follow the same rules as PrismPathStepValue: indexes
    /// by int, names by ordinal case-insensitive span comparison, and a Name against an Index is
    /// false.
    /// </summary>
    public override bool Equals(object other) {
        if (!(other is PrismPathStep)) {
            return false;
        }

        var obj = (PrismPathStep)other;
        if (this._kind != obj._kind) {
            return false;
        }

        if (this._value.IsIndex) {
            var intval = ((PrismPathStepValue.Index)this._value).index;
            var y = obj._value as PrismPathStepValue.Index;
            if (y != null && intval == y.index) {
                return true;
            }

            return false;
        }
        else {
            var s2 = (PrismPathStepValue.Name)this._value;
            var y_1 = obj._value as PrismPathStepValue.Name;
            if (y_1 == null) {
                return false;
            }

            var name = y_1.name;
            var name_1 = s2.name;
            return name_1.AsSpan().Equals(name.AsSpan(), StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Combines the kind's hash with the value's case-insensitive hash, then passes the result
    /// through a single-argument Combine. Equal steps therefore hash alike, though not stably
    /// across processes.
    /// </summary>
    public override int GetHashCode() {
        var fc = this._kind.GetHashCode();
        return global::System.HashCode.Combine<int>(global::System.HashCode.Combine<int, int>(fc, this._value.GetHashCode()));
    }

    /// <summary>
    /// Uses the kind's type name rather than its URI string, followed by the value's
    /// DebuggerDisplay. A name therefore appears quoted, for example &lt;typename&gt;/"Orders".
    /// </summary>
    public string DebuggerDisplay {
        get {
            var partialArgValue = this._value.DebuggerDisplay;
            return PrismPathStepKindExtension.typeNameOf(this._kind) + "/" + partialArgValue;
        }
    }

    /// <summary>
    /// Same rule as Equals(object), without the boxing or type test. It returns false as soon as
    /// the kinds differ.
    /// </summary>
    bool global::System.IEquatable<PrismPathStep>.Equals(PrismPathStep y) {
        if (this._kind == y._kind) {
            var startValue = this._value;
            var endValue = y._value;
            if (startValue.IsIndex) {
                var intval = ((PrismPathStepValue.Index)this._value).index;
                var y_1 = endValue as PrismPathStepValue.Index;
                if (y_1 != null && intval == y_1.index) {
                    return true;
                }

                return false;
            }
            else {
                var s2 = (PrismPathStepValue.Name)startValue;
                var y_2 = endValue as PrismPathStepValue.Name;
                if (y_2 == null) {
                    return false;
                }

                var name = y_2.name;
                var name_1 = s2.name;
                return name_1.AsSpan().Equals(name.AsSpan(), StringComparison.OrdinalIgnoreCase);
            }
        }

        return false;
    }
}
[CompilationMapping(
        SourceConstructFlags.ObjectType)]
[Serializable]
[DebuggerDisplay("{DebuggerDisplay}")]
public partial struct PrismPath : global::System.IEquatable<PrismPath> {
    /// <summary>
    /// Steps in order from the first (root) step to the last. Because F# lists are immutable, a
    /// path can share this list with the path it was built from.
    /// </summary>
    internal FSharpList<PrismPathStep> _steps;

    internal PrismPath(FSharpList<PrismPathStep> steps) {
        this._steps = steps;
    }

    /// <summary>
    /// The only built-in way to get a zero-step path, since New rejects an empty list. First and
    /// Last throw on such a path, and Root cannot find a step in it.
    /// </summary>
    public static PrismPath Empty {
        get {
            return new PrismPath(FSharpList<PrismPathStep>.Empty);
        }
    }

    /// <summary>
    /// An F# list's TailOrNull is null only for the empty list, so this rejects zero steps. The
    /// steps themselves are not checked against CanBeFirst or any kind rule.
    /// </summary>
    public static PrismPath New(FSharpList<PrismPathStep> steps) {
        if (steps.TailOrNull == null) {
            throw new ArgumentException("Steps must not be empty", "steps");
        }
        else {
            return new PrismPath(steps);
        }
    }

    /// <summary>
    /// Builds a one-step path whose step holds objectName as a Name. A kind that fails
    /// isObjectStepKind throws ArgumentException, with the kind formatted into the message.
    /// </summary>
    public static PrismPath Object(PrismPathStepKind objectType, string objectName) {
        if (!PrismPathStepKindExtension.isObjectStepKind(objectType)) {
            var arg00 = new PrintfFormat<string, Unit, string, string, PrismPathStepKind>("'%P()' is not an object type", new object[] {
                                                                                                                              objectType
                                }, null);
            throw new ArgumentException(PrintfModule.PrintFormatToStringThen<string>(arg00), "objectType");
        }

        return new PrismPath(FSharpList<PrismPathStep>.Cons(new PrismPathStep(objectType, PrismPathStepValue.NewName(objectName)), FSharpList<PrismPathStep>.Empty));
    }

    /// <summary>
    /// Setting this on a copy of the struct changes only that copy.
    /// </summary>
    public FSharpList<PrismPathStep> Steps {
        get {
            return this._steps;
        }

        set {
            this._steps = value;
        }
    }

    /// <summary>
    /// Counts the nodes of the F# list, so the cost grows with the path length.
    /// </summary>
    public int Length {
        get {
            return this._steps.Length;
        }
    }

    public bool IsEmpty {
        get {
            return this._steps.TailOrNull == null;
        }
    }

    /// <summary>
    /// Head of the list; throws when the path is empty.
    /// </summary>
    public PrismPathStep First {
        get {
            return this._steps.Head;
        }
    }

    /// <summary>
    /// Walks the whole list to its final element and throws when the path is empty.
    /// </summary>
    public PrismPathStep Last {
        get {
            return ListModule.Last<PrismPathStep>(this._steps);
        }
    }

    /// <summary>
    /// Returns the first step whose kind passes isObjectStepKind, not necessarily First. List.find
    /// throws KeyNotFoundException when no step qualifies, including on an empty path.
    /// </summary>
    public PrismPathStep Root {
        get {
            return ListModule.Find<PrismPathStep>(FSharpFunc<PrismPathStep, bool>.FromConverter((step) => PrismPathStepKindExtension.isObjectStepKind(step._kind)), this._steps);
        }
    }

    /// <summary>
    /// Returns None for paths with zero or one step. Otherwise it drops the last step by reversing,
    /// taking the tail and reversing back. For example, [a; b; c] gives Some [a; b]. A single-step
    /// list has an empty list as its tail, whose TailOrNull is null, which is why the nested check
    /// means "at least two steps".
    /// </summary>
    public FSharpOption<PrismPath> Parent {
        get {
            var self = this._steps;
            if (self.TailOrNull != null) {
                var nes = self;
                if (nes.TailOrNull.TailOrNull != null) {
                    var steps = self;
                    return FSharpOption<PrismPath>.Some(new PrismPath(ListModule.Reverse<PrismPathStep>(ListModule.Tail<PrismPathStep>(ListModule.Reverse<PrismPathStep>(steps)))));
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Flattens the path to its values alone and drops the kinds. Indexes use the invariant
    /// culture, so steps Name "db" and Index 2 give ["db"; "2"].
    /// </summary>
    public FSharpList<string> Segments {
        get {
            return ListModule.Collect<PrismPathStep, string>(FSharpFunc<PrismPathStep, FSharpList<string>>.FromConverter((step) => {
                                                                 var arg00 = step._value;
                                                                 return ListModule.Singleton<string>((arg00.IsIndex ) ? (((PrismPathStepValue.Index)arg00).index).ToString(global::System.Globalization.CultureInfo.InvariantCulture) : ((PrismPathStepValue.Name)arg00).name);
                                                             }), this._steps);
        }
    }

    /// <summary>
    /// Appends a Name step at the end. The F# list append copies the existing steps, so the
    /// receiver is unchanged and the cost grows with the length.
    /// </summary>
    public PrismPath Add(PrismPathStepKind kind, string value) {
        return new PrismPath(Operators.op_Append<PrismPathStep>(this._steps, FSharpList<PrismPathStep>.Cons(new PrismPathStep(kind, PrismPathStepValue.NewName(value)), FSharpList<PrismPathStep>.Empty)));
    }

    /// <summary>
    /// Same as the Name overload, but the appended step holds an Index.
    /// </summary>
    public PrismPath Add(PrismPathStepKind kind, int value) {
        return new PrismPath(Operators.op_Append<PrismPathStep>(this._steps, FSharpList<PrismPathStep>.Cons(new PrismPathStep(kind, PrismPathStepValue.NewIndex(value)), FSharpList<PrismPathStep>.Empty)));
    }

    /// <summary>
    /// Appends an already-built step. Its kind is not checked against the rest of the path.
    /// </summary>
    public PrismPath Add(PrismPathStep step) {
        return new PrismPath(Operators.op_Append<PrismPathStep>(this._steps, FSharpList<PrismPathStep>.Cons(step, FSharpList<PrismPathStep>.Empty)));
    }

    public string ToUriString(bool canonicalize) {
        return "prism:" + this.ToString();
    }

    /// <summary>
    /// Prefixes the path's ToString() text with the "prism:" scheme.
    /// </summary>
    public string UriString {
        get {
            return "prism:" + this.ToString();
        }
    }

    public string CanonicalUriString {
        get {
            return "prism:" + this.ToString();
        }
    }

    /// <summary>
    /// UriKind.Absolute makes the Uri constructor throw UriFormatException when the text does not
    /// parse as an absolute URI.
    /// </summary>
    public Uri ToUri() {
        return new Uri("prism:" + this.ToString(), UriKind.Absolute);
    }

    public string DebuggerDisplay {
        get {
            return this.PrettyPrint();
        }
    }

    /// <summary>
    /// Percent-encodes every character outside the URI unreserved set. For example, "a b/c" becomes
    /// "a%20b%2Fc".
    /// </summary>
    internal static string escape(string s) {
        return Uri.EscapeDataString(s);
    }

    /// <summary>
    /// Null or empty input becomes a pair of quotes, so an empty value stays visible. Input
    /// containing whitespace, a quote, a bracket, a brace, '#' or '@' is wrapped in quotes, with
    /// inner quotes doubled: a"b becomes "a""b". Anything else is returned as is.
    /// </summary>
    internal static string quotedWhenRequired(string s) {
        if (string.IsNullOrEmpty(s) == true) {
            return "\"\"";
        }
        else if (s.IndexOfAny([' ', '\t', '\n', '\r', '\"', '[', ']', '(', ')', '{', '}', '#', '@']) >= 0) {
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }
        else {
            return s;
        }
    }

    public override bool Equals(object other) {
        if (!(other is PrismPath)) {
            return false;
        }

        var obj = (PrismPath)other;
        // The lengths are compared first because List.forall2 throws ArgumentException on lists of
        // different lengths. The check turns that case into a plain false.
        if (ListModule.Length<PrismPathStep>(this._steps) != ListModule.Length<PrismPathStep>(obj._steps)) {
            return false;
        }

        return ListModule.ForAll2<PrismPathStep, PrismPathStep>(FuncConvert.FromFunc<PrismPathStep, PrismPathStep, bool>((x, y) => x.Equals(y)), this._steps, obj._steps);
    }

    /// <summary>
    /// Folds step hashes from first to last with HashCode.Combine, so the same steps in a different
    /// order usually hash differently. An empty path hashes to 0. Name steps hash
    /// case-insensitively, matching the step equality.
    /// </summary>
    public override int GetHashCode() {
        var acc = 0;
        var lst = this._steps;
        while (!lst.IsEmpty) {
            var x = lst.HeadOrDefault;
            acc = global::System.HashCode.Combine<int, int>(acc, x.GetHashCode());
            lst = lst.TailOrNull;
        }

        return acc;
    }

    /// <summary>
    /// Same element-wise comparison as Equals(object): equal lengths, then each pair of steps
    /// compared with the case-insensitive name rule.
    /// </summary>
    bool global::System.IEquatable<PrismPath>.Equals(PrismPath other) {
        if (ListModule.Length<PrismPathStep>(this._steps) != ListModule.Length<PrismPathStep>(other._steps)) {
            return false;
        }

        return ListModule.ForAll2<PrismPathStep, PrismPathStep>(FuncConvert.FromFunc<PrismPathStep, PrismPathStep, bool>((x, y) => x.Equals(y)), this._steps, other._steps);
    }
}
/// <summary>
/// Exception with a message and structural equality. The message is kept in its own field and
/// returned by the overridden Message, since the base Exception constructor is called without it.
/// </summary>
[CompilationMapping(
        SourceConstructFlags.Exception)]
[Serializable]
public class PrismPathException : global::System.Exception, global::System.Collections.IStructuralEquatable {
    /// <summary>
    /// The value returned by Message. It is null for the parameterless constructor and after
    /// deserialization.
    /// </summary>
    internal string message;

    public PrismPathException(string message) : base() {
        this.message = message;
    }

    public PrismPathException() : base() {
        this.message = null;
    }

    /// <summary>
    /// Deserialization constructor. The base restores its own state, but this field is set to null,
    /// so Message is null on a deserialized instance.
    /// </summary>
    protected PrismPathException(SerializationInfo info, StreamingContext context) : base(info, context) {
        this.message = null;
    }

    [CompilationMapping(
            SourceConstructFlags.Field, 0)]
    public override string Message {
        get {
            return this.message;
        }
    }

    /// <summary>
    /// The comparer argument is ignored. Because hashed is 0, the result is -1640531527 plus the
    /// message's string hash; a null message gives exactly -1640531527.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
            var hashed = 0;
            var hash1 = -1640531527;
            var value = ((PrismPathException)this).Message;
            return hash1 + (((value == null) ? 0 : value.GetHashCode()) + ((hashed << 6) + (hashed >> 2)));
        }

        return 0;
    }

    public override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equal only to another PrismPathException whose Message matches by ordinal string equality,
    /// with two null messages counting as equal. Any other exception type, or null, gives false.
    /// </summary>
    public bool Equals(global::System.Exception obj, global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
            if (obj != null) {
                if (obj is PrismPathException) {
                    return ((PrismPathException)this).Message == ((PrismPathException)obj).Message;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Objects that are not exceptions give false. Otherwise this defers to the Exception overload,
    /// which ignores comp.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        var target1 = obj as global::System.Exception;
        if (target1 != null) {
            return this.Equals(target1, comp);
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Same rule as the comparer overload, used by Equals(object).
    /// </summary>
    public bool Equals(global::System.Exception obj) {
        if (this != null) {
            if (obj != null) {
                if (obj is PrismPathException) {
                    return ((PrismPathException)this).Message == ((PrismPathException)obj).Message;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    public override bool Equals(object obj) {
        var target1 = obj as global::System.Exception;
        if (target1 != null) {
            return this.Equals(target1);
        }
        else {
            return false;
        }
    }
}
/// <summary>
/// Same shape as PrismPathException: the message is held in its own field, and equality and hashing
/// are based on that message. An instance only ever equals another PrismPathParseException, never a
/// PrismPathException with the same text.
/// </summary>
[CompilationMapping(
        SourceConstructFlags.Exception)]
[Serializable]
public class PrismPathParseException : global::System.Exception, global::System.Collections.IStructuralEquatable {
    internal string message;

    public PrismPathParseException(string message) : base() {
        this.message = message;
    }

    public PrismPathParseException() : base() {
        this.message = null;
    }

    protected PrismPathParseException(SerializationInfo info, StreamingContext context) : base(info, context) {
        // As with PrismPathException, a deserialized instance has a null Message.
        this.message = null;
    }

    [CompilationMapping(
            SourceConstructFlags.Field, 0)]
    public override string Message {
        get {
            return this.message;
        }
    }

    /// <summary>
    /// The comparer is unused. The result is -1640531527 plus the message hash, or that constant
    /// alone when the message is null.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
            var hashed = 0;
            var hash1 = -1640531527;
            var value = ((PrismPathParseException)this).Message;
            return hash1 + (((value == null) ? 0 : value.GetHashCode()) + ((hashed << 6) + (hashed >> 2)));
        }

        return 0;
    }

    public override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Requires both objects to be PrismPathParseException, then compares Message with ordinal
    /// string equality.
    /// </summary>
    public bool Equals(global::System.Exception obj, global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
            if (obj != null) {
                if (obj is PrismPathParseException) {
                    return ((PrismPathParseException)this).Message == ((PrismPathParseException)obj).Message;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        var target1 = obj as global::System.Exception;
        if (target1 != null) {
            return this.Equals(target1, comp);
        }
        else {
            return false;
        }
    }

    public bool Equals(global::System.Exception obj) {
        if (this != null) {
            if (obj != null) {
                if (obj is PrismPathParseException) {
                    return ((PrismPathParseException)this).Message == ((PrismPathParseException)obj).Message;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    public override bool Equals(object obj) {
        var target1 = obj as global::System.Exception;
        if (target1 != null) {
            return this.Equals(target1);
        }
        else {
            return false;
        }
    }
}
