/*
 * Represents one parsed symbol entry as a closed union with three cases, built the way F# sum
 * types are. An Object case holds an ObjectType and a deferred AlObject, an InternalsVisibleTo
 * case holds a deferred Unit, and a Metadata case holds a SymbolMetadata. Callers create values
 * through the static New factories, because the base and case constructors are internal, and they
 * branch on Tag or the Is properties. Tag, hashing and both Equals overloads test for Metadata and
 * InternalsVisibleTo by type and treat every other instance as Object, so all of them must change
 * together if a case is added.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference.Parser {
    /// <summary>
    /// The abstract base with an internal constructor limits subclasses to this assembly. The
    /// CompilationMapping attributes on the type, the cases and the factories mark it so that F#
    /// reflection can read it as a union.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class SymbolAst : IEquatable<SymbolAst>, IStructuralEquatable {
        /// <summary>
        /// The DynamicDependency attribute keeps the fields, nested types and properties of
        /// SymbolAst from being trimmed away, because they are only reached through reflection and
        /// debugger display.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicNestedTypes |
                           DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolAst))]
        [DebuggerNonUserCode]
        internal SymbolAst() { }

        /// <summary>
        /// Object case. The AlObject is wrapped in a Lazy, so it is produced only when Item2.Value
        /// is read. Equality and hashing receive the Lazy object itself and never its Value.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ObjectDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Object : SymbolAst {
            /// <summary>
            /// Compared with == in Equals and mixed into the hash through its int conversion.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ObjectType item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Lazy<AlObject> item2;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                               DynamicallyAccessedMemberTypes.PublicProperties |
                               DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolAst))]
            [DebuggerNonUserCode]
            internal Object(ObjectType item1, Lazy<AlObject> item2) {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ObjectType Item1 {
                [DebuggerNonUserCode] get => item1;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [DebuggerNonUserCode]
            public Lazy<AlObject> Item2 {
                [DebuggerNonUserCode] get => item2;
            }
        }

        /// <summary>
        /// InternalsVisibleTo case. Its only payload is a Lazy&lt;Unit&gt;, so two values of this
        /// case are equal exactly when the F# generic equality of their two Lazy objects says so.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(InternalsVisibleToDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class InternalsVisibleTo : SymbolAst {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Lazy<Unit> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                               DynamicallyAccessedMemberTypes.PublicProperties |
                               DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolAst))]
            [DebuggerNonUserCode]
            internal InternalsVisibleTo(Lazy<Unit> item) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Lazy<Unit> Item {
                [DebuggerNonUserCode] get => item;
            }
        }

        /// <summary>
        /// Metadata case. Equality and hashing are handed entirely to SymbolMetadata's own Equals
        /// and GetHashCode overloads.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(MetadataDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Metadata : SymbolAst {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly SymbolMetadata item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                               DynamicallyAccessedMemberTypes.PublicProperties |
                               DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolAst))]
            [DebuggerNonUserCode]
            internal Metadata(SymbolMetadata item) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public SymbolMetadata Item {
                [DebuggerNonUserCode] get => item;
            }
        }

        /// <summary>
        /// Debugger proxy for an Object value. It reads the case's internal fields through the
        /// wrapped reference, because the raw fields are hidden from the debugger.
        /// </summary>
        [SpecialName]
        internal class ObjectDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Object _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                               DynamicallyAccessedMemberTypes.PublicProperties |
                               DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolAst))]
            [DebuggerNonUserCode]
            public ObjectDebugView(Object obj) { _obj = obj; }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ObjectType Item1 {
                [DebuggerNonUserCode] get => _obj.item1;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [DebuggerNonUserCode]
            public Lazy<AlObject> Item2 {
                [DebuggerNonUserCode] get => _obj.item2;
            }
        }

        [SpecialName]
        internal class InternalsVisibleToDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal InternalsVisibleTo _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                               DynamicallyAccessedMemberTypes.PublicProperties |
                               DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolAst))]
            [DebuggerNonUserCode]
            public InternalsVisibleToDebugView(InternalsVisibleTo obj) { _obj = obj; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Lazy<Unit> Item {
                [DebuggerNonUserCode] get => _obj.item;
            }
        }

        [SpecialName]
        internal class MetadataDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Metadata _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                               DynamicallyAccessedMemberTypes.PublicProperties |
                               DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolAst))]
            [DebuggerNonUserCode]
            public MetadataDebugView(Metadata obj) { _obj = obj; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public SymbolMetadata Item {
                [DebuggerNonUserCode] get => _obj.item;
            }
        }

        /// <summary>
        /// The UnionCase index 0 here matches the value Tag returns for an Object instance. The
        /// same holds for indexes 1 and 2 on the other two factories.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static SymbolAst NewObject(ObjectType item1, Lazy<AlObject> item2) =>
            new SymbolAst.Object(item1, item2);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsObject {
            [DebuggerNonUserCode] get => this is SymbolAst.Object;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static SymbolAst NewInternalsVisibleTo(Lazy<Unit> item) =>
            new SymbolAst.InternalsVisibleTo(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsInternalsVisibleTo {
            [DebuggerNonUserCode] get => this is SymbolAst.InternalsVisibleTo;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static SymbolAst NewMetadata(SymbolMetadata item) => new SymbolAst.Metadata(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMetadata {
            [DebuggerNonUserCode] get => this is SymbolAst.Metadata;
        }

        /// <summary>
        /// Works out the case index by type tests: Metadata gives 2, InternalsVisibleTo gives 1,
        /// and any other instance gives 0. Both Equals overloads compare Tag before casting, so Tag
        /// must stay consistent with the case indexes.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag {
            [DebuggerNonUserCode]
            get => this is SymbolAst.Metadata ? 2 : this is SymbolAst.InternalsVisibleTo ? 1 : 0;
        }

        /// <summary>
        /// Backs every DebuggerDisplay attribute in this type. It renders the value with F#
        /// structured %A printing, using the flags given in the format string.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<SymbolAst, string>, Unit, string, string, string>("%+0.8A")
        ).Invoke(this);

        /// <summary>
        /// Uses the same structured %A printing as the debugger display, but without its width and
        /// precision flags, so the output can be longer.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<SymbolAst, string>, Unit, string, string, SymbolAst>("%+A")
        ).Invoke(this);

        /// <summary>
        /// Each mixing step computes C + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)), where
        /// C is the fixed constant and the starting hash is the case tag. For InternalsVisibleTo
        /// the seed 1 gives 64 + 0 = 64, so the result is C + h(item) + 64. For Metadata the seed 2
        /// adds 128. In the default unchecked context, any overflow wraps around.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int hash;
            if (this is SymbolAst.InternalsVisibleTo inv) {
                hash = 1;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, inv.item)
                                      + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            if (this is SymbolAst.Metadata md) {
                hash = 2;
                hash = -1640531527 + (md.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            // Any instance that is neither of the two cases above is cast to Object. This cast
            // would throw for an additional subclass that has no branch of its own.
            var o = (SymbolAst.Object)this;
            // A seed of 0 makes the shift terms 0, so the first step is simply C + h(item2). The
            // value of item1 is mixed in second, which means swapping the two steps would change
            // every Object hash.
            hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, o.item2)
                                  + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((int)o.item1 + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Sends the parameterless hash through the comparer overload, passing F#'s generic
        /// equality comparer.
        /// </summary>
        public sealed override int GetHashCode() =>
            GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Comparing Tag first rejects values of different cases. It also guarantees that the casts
        /// of obj below match this instance's case. A null obj returns false.
        /// </summary>
        public bool Equals(SymbolAst obj, IEqualityComparer comp) {
            if (obj is null || Tag != obj.Tag) return false;
            // The Lazy wrappers, not their values, go to the F# generic equality along with the
            // comparer.
            if (this is SymbolAst.InternalsVisibleTo me3)
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                    me3.item, ((SymbolAst.InternalsVisibleTo)obj).item);
            if (this is SymbolAst.Metadata me4)
                return me4.item.Equals(((SymbolAst.Metadata)obj).item, comp);
            var me2 = (SymbolAst.Object)this;
            var n2 = (SymbolAst.Object)obj;
            return me2.item1 == n2.item1
                   && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, me2.item2, n2.item2);
        }

        /// <summary>
        /// Returns false for null and for any object that is not a SymbolAst.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is SymbolAst other && Equals(other, comp);

        /// <summary>
        /// Has the same structure as the comparer overload. Here the Lazy fields use F#'s ER
        /// equality intrinsic, and Metadata uses SymbolMetadata's parameterless Equals.
        /// </summary>
        public bool Equals(SymbolAst obj) {
            if (obj is null || Tag != obj.Tag) return false;
            if (this is SymbolAst.InternalsVisibleTo me3)
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(
                    me3.item, ((SymbolAst.InternalsVisibleTo)obj).item);
            if (this is SymbolAst.Metadata me4)
                return me4.item.Equals(((SymbolAst.Metadata)obj).item);
            var me2 = (SymbolAst.Object)this;
            var n2 = (SymbolAst.Object)obj;
            return me2.item1 == n2.item1
                   && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(me2.item2, n2.item2);
        }

        public sealed override bool Equals(object obj) => obj is SymbolAst other && Equals(other);
    }
}
