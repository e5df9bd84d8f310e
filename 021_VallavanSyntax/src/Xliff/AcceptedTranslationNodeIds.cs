/*
 * Describes which translation node ids are accepted, as one of three cases: any id (All), exactly
 * one TranslationNodeId (Single), or the objects defined in a module identified by a Guid
 * (ObjectsDefinedInModule). Each case is a nested subclass of the abstract base. Callers build
 * values through All, NewSingle or NewObjectsDefinedInModule, tell cases apart with the Is*
 * properties or Tag, and test a candidate id with Accepts. Equality and hashing are structural:
 * two values match when they are the same case and hold equal payloads. Accepts gives an answer
 * for All and Single and throws for the module case.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Xliff {
    [Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class AcceptedTranslationNodeIds : global::System.IEquatable<AcceptedTranslationNodeIds>, global::System.Collections.IStructuralEquatable {
        /// <summary>
        /// One shared All instance, created when the type is initialised. The All property returns
        /// it, so callers do not allocate a new All each time. Equality does not depend on this
        /// sharing, because Equals treats any two All values as equal by tag alone.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AcceptedTranslationNodeIds _unique_All = (AcceptedTranslationNodeIds)new AcceptedTranslationNodeIds._All();

        /// <summary>
        /// The constructor is internal, so code outside the assembly cannot add subclasses, and the
        /// set of cases stays closed at three. The DynamicDependency attribute asks trimming tools
        /// to keep this type's fields, properties and nested types, so the case classes and debug
        /// views survive trimming.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
                     global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                     global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
                     global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
                     global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
                     global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                     global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                     typeof(AcceptedTranslationNodeIds))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AcceptedTranslationNodeIds() { }

        /// <summary>
        /// Tag 0. Returns the shared instance rather than a new one.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static AcceptedTranslationNodeIds All {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return _unique_All;
            }
        }

        /// <summary>
        /// A type test against the internal _All class, so it is true for the shared instance and
        /// for any other _All object built inside the assembly.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsAll {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this is AcceptedTranslationNodeIds._All;
            }
        }

        /// <summary>
        /// Tag 1. A new Single object is created on every call, so two calls with the same id give
        /// equal values but not the same reference.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static AcceptedTranslationNodeIds NewSingle(TranslationNodeId item) {
            return new AcceptedTranslationNodeIds.Single(item);
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsSingle {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this is AcceptedTranslationNodeIds.Single;
            }
        }

        /// <summary>
        /// Tag 2. Wraps the Guid without checking it, so Guid.Empty is stored like any other value.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static AcceptedTranslationNodeIds NewObjectsDefinedInModule(global::System.Guid item) {
            return new AcceptedTranslationNodeIds.ObjectsDefinedInModule(item);
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsObjectsDefinedInModule {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this is AcceptedTranslationNodeIds.ObjectsDefinedInModule;
            }
        }

        /// <summary>
        /// Case number 0, 1 or 2, matching the UnionCase indexes on the factory members above.
        /// Equals relies on this numbering to reject values of different cases before it compares
        /// payloads.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int Tag {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                // ObjectsDefinedInModule is tested first, then Single. Any other instance falls
                // through to 0, which makes every _All object report tag 0.
                if (this is AcceptedTranslationNodeIds.ObjectsDefinedInModule) {
                    return 2;
                }

                else if (this is AcceptedTranslationNodeIds.Single) {
                    return 1;
                }

                else {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Text shown by the debugger through the DebuggerDisplay attributes on the base and case
        /// classes. It uses F# structured "%A" printing with the format flags given here, so the
        /// case name and payload appear without a custom formatter.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<AcceptedTranslationNodeIds, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<AcceptedTranslationNodeIds, string>, Microsoft.FSharp.Core.Unit, string, string>)(object)(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<AcceptedTranslationNodeIds, string>, Unit, string, string, string>("%+0.8A"))).Invoke(this);
        }

        /// <summary>
        /// Uses the same F# "%A" structured printing as the debugger display, but with a simpler
        /// format string, so the output names the case and its payload.
        /// </summary>
        public override string ToString() {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<AcceptedTranslationNodeIds, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<AcceptedTranslationNodeIds, string>, Microsoft.FSharp.Core.Unit, string, string>)(object)(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<AcceptedTranslationNodeIds, string>, Unit, string, string, AcceptedTranslationNodeIds>("%+A"))).Invoke(this);
        }

        /// <summary>
        /// Mixes the case tag into the payload hash, so Single and ObjectsDefinedInModule values
        /// never share a tag term even if their payload hashes collide. Example for Single: tag is
        /// 1, (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 + 0 = 64, so the hash is the fixed constant plus
        /// the item hash plus 64. For ObjectsDefinedInModule, tag 2 gives 128 + 0 = 128.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            if (this != null) {
                int tag = 0;
                AcceptedTranslationNodeIds acceptedTranslationNodeIds = this;
                int hash;
                if (!(acceptedTranslationNodeIds is AcceptedTranslationNodeIds.Single single)) {
                    if (!(acceptedTranslationNodeIds is AcceptedTranslationNodeIds.ObjectsDefinedInModule objectsDefinedInModule)) {
                        // Reached only for the All case, which has no payload. The nested checks
                        // here can only take the last branch, so the hash of All is always 0.
                        AcceptedTranslationNodeIds acceptedTranslationNodeIds2 = this;
                        if (acceptedTranslationNodeIds2 is AcceptedTranslationNodeIds.ObjectsDefinedInModule) {
                            hash = 2;
                        } else if (acceptedTranslationNodeIds2 is AcceptedTranslationNodeIds.Single) {
                            hash = 1;
                        } else {
                            hash = 0;
                        }
                    } else {
                        tag = 2;
                        // The Guid payload is hashed through the comparer passed in. This keeps
                        // the hash consistent with Equals(obj, comp) when both are used with the
                        // same comparer.
                        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, objectsDefinedInModule.item) + ((tag << 6) + (tag >> 2)));
                    }
                } else {
                    tag = 1;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, single.item) + ((tag << 6) + (tag >> 2)));
                }
                return hash;
            }

            return 0;
        }

        /// <summary>
        /// Uses the F# generic equality comparer. This keeps the result in line with
        /// Equals(AcceptedTranslationNodeIds), so these values work as dictionary keys and in hash
        /// sets.
        /// </summary>
        public sealed override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Comparer-aware structural equality for IStructuralEquatable. First it works out each
        /// side's tag the same way Tag does, and values of different cases are unequal right away.
        /// For the same case it compares the payloads with the given comparer, and All values are
        /// equal with no further check.
        /// </summary>
        public bool Equals(AcceptedTranslationNodeIds obj, global::System.Collections.IEqualityComparer comp) {
            if (this != null) {
                if (obj != null) {
                    int thisTag = this is AcceptedTranslationNodeIds.ObjectsDefinedInModule ? 2 : (this is AcceptedTranslationNodeIds.Single ? 1 : 0);
                    int objTag = obj is AcceptedTranslationNodeIds.ObjectsDefinedInModule ? 2 : (obj is AcceptedTranslationNodeIds.Single ? 1 : 0);
                    if (thisTag == objTag) {
                        AcceptedTranslationNodeIds acceptedTranslationNodeIds = this;
                        if (!(acceptedTranslationNodeIds is AcceptedTranslationNodeIds.Single single)) {
                            if (!(acceptedTranslationNodeIds is AcceptedTranslationNodeIds.ObjectsDefinedInModule objectsDefinedInModule)) {
                                return true;
                            } else {
                                // The cast cannot fail: the tags were equal, so obj is also
                                // ObjectsDefinedInModule.
                                AcceptedTranslationNodeIds.ObjectsDefinedInModule objectsDefinedInModule2 = (AcceptedTranslationNodeIds.ObjectsDefinedInModule)(object)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, objectsDefinedInModule.item, objectsDefinedInModule2.item);
                            }
                        } else {
                            // The cast is guarded by the tag check above, so obj must also be a
                            // Single here.
                            AcceptedTranslationNodeIds.Single single2 = (AcceptedTranslationNodeIds.Single)(object)obj;
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, single.item, single2.item);
                        }
                    }

                    // Different tags, for example Single against All, are never equal, whatever
                    // the payloads hold.
                    return false;
                }

                return false;
            }

            return obj == null;
        }
        /// <summary>
        /// The non-generic entry point for IStructuralEquatable. Any object that is not an
        /// AcceptedTranslationNodeIds, including null, gives false before the typed overload runs.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
            if (obj is AcceptedTranslationNodeIds acceptedTranslationNodeIds) {
                return Equals(acceptedTranslationNodeIds, comp);
            }

            return false;
        }

        /// <summary>
        /// Tells whether candidate falls in the accepted set. Single compares its stored id with
        /// candidate through TranslationNodeId.Equals. ObjectsDefinedInModule throws an Exception
        /// with the message "Unsupported" instead of returning. Every other case, meaning All,
        /// accepts any candidate. Callers that may hold the module case need to catch this
        /// exception or check IsObjectsDefinedInModule first.
        /// </summary>
        public bool Accepts(TranslationNodeId candidate) {
            AcceptedTranslationNodeIds acceptedTranslationNodeIds = this;
            // The Single test comes first. The module case must be handled before the final
            // return, otherwise it would be treated like All and accept everything.
            if (acceptedTranslationNodeIds is AcceptedTranslationNodeIds.Single) {
                AcceptedTranslationNodeIds.Single single = (AcceptedTranslationNodeIds.Single)(object)this;
                TranslationNodeId expectedId = single.item;
                return expectedId.Equals(candidate);
            }

            if (acceptedTranslationNodeIds is AcceptedTranslationNodeIds.ObjectsDefinedInModule) {
                throw new System.Exception("Unsupported");
            }

            // Only All reaches this line, since the Single and ObjectsDefinedInModule cases have
            // already returned or thrown.
            return true;
        }

        /// <summary>
        /// The same tag-then-payload logic as the comparer overload, but the payloads are compared
        /// with F# generic equality instead of a supplied comparer. IEquatable and the
        /// Equals(object) override both use this method.
        /// </summary>
        public bool Equals(AcceptedTranslationNodeIds obj) {
            if (this != null) {
                if (obj != null) {
                    int thisTag = this is AcceptedTranslationNodeIds.ObjectsDefinedInModule ? 2 : (this is AcceptedTranslationNodeIds.Single ? 1 : 0);
                    int objTag = obj is AcceptedTranslationNodeIds.ObjectsDefinedInModule ? 2 : (obj is AcceptedTranslationNodeIds.Single ? 1 : 0);
                    if (thisTag == objTag) {
                        AcceptedTranslationNodeIds acceptedTranslationNodeIds = this;
                        if (!(acceptedTranslationNodeIds is AcceptedTranslationNodeIds.Single single)) {
                            if (!(acceptedTranslationNodeIds is AcceptedTranslationNodeIds.ObjectsDefinedInModule objectsDefinedInModule)) {
                                return true;
                            } else {
                                AcceptedTranslationNodeIds.ObjectsDefinedInModule objectsDefinedInModule2 = (AcceptedTranslationNodeIds.ObjectsDefinedInModule)(object)obj;
                                // Two module values are equal exactly when their Guids are equal.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(objectsDefinedInModule.item, objectsDefinedInModule2.item);
                            }
                        } else {
                            AcceptedTranslationNodeIds.Single single2 = (AcceptedTranslationNodeIds.Single)(object)obj;
                            // Single values are equal when their TranslationNodeId payloads are
                            // equal under F# generic equality, which calls the payload type's own
                            // equality.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(single.item, single2.item);
                        }
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Sealed together with GetHashCode(), so the case classes cannot replace equality and
        /// break the hash rules. A non-AcceptedTranslationNodeIds argument gives false.
        /// </summary>
        public sealed override bool Equals(object obj) {
            if (obj is AcceptedTranslationNodeIds acceptedTranslationNodeIds) {
                return Equals(acceptedTranslationNodeIds);
            }

            return false;
        }

        /// <summary>
        /// The payload-less case. It is internal, so outside code reaches it only through the All
        /// property and IsAll.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(AcceptedTranslationNodeIds.AllDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class _All : AcceptedTranslationNodeIds {
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                         typeof(AcceptedTranslationNodeIds))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal _All() { }
        }

        /// <summary>
        /// The case that accepts one specific node id. Instances come from NewSingle, because the
        /// constructor is internal.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(AcceptedTranslationNodeIds.SingleDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Runtime.CompilerServices.SpecialName]
        public class Single : AcceptedTranslationNodeIds {
            /// <summary>
            /// Read-only payload, set once in the constructor. Equals, GetHashCode and Accepts read
            /// this field directly rather than the Item property.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly TranslationNodeId item;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                         typeof(AcceptedTranslationNodeIds))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Single(TranslationNodeId item) {
                this.item = item;
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public TranslationNodeId Item {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get {
                    return item;
                }
            }
        }

        /// <summary>
        /// The case that names a module by Guid. Accepts does not support it and throws, but
        /// equality, hashing and printing handle it.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(AcceptedTranslationNodeIds.ObjectsDefinedInModuleDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Runtime.CompilerServices.SpecialName]
        public class ObjectsDefinedInModule : AcceptedTranslationNodeIds {
            /// <summary>
            /// Read-only Guid payload, set once in the constructor and exposed through Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::System.Guid item;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                         typeof(AcceptedTranslationNodeIds))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectsDefinedInModule(global::System.Guid item) {
                this.item = item;
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public global::System.Guid Item {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for the All case. It holds the instance but exposes no members, so the
        /// debugger shows no fields for All.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class AllDebugView {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal _All _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                         typeof(AcceptedTranslationNodeIds))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public AllDebugView(_All obj) {
                _obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy for Single. The DebuggerBrowsable Never setting on the wrapped instance
        /// leaves Item as the only value the debugger lists.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class SingleDebugView {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Single _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                         typeof(AcceptedTranslationNodeIds))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public SingleDebugView(Single obj) {
                _obj = obj;
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public TranslationNodeId Item {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for ObjectsDefinedInModule. It exposes only the Guid through Item and
        /// hides the wrapped instance.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class ObjectsDefinedInModuleDebugView {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal ObjectsDefinedInModule _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                         global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                         typeof(AcceptedTranslationNodeIds))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public ObjectsDefinedInModuleDebugView(ObjectsDefinedInModule obj) {
                _obj = obj;
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public global::System.Guid Item {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get {
                    return _obj.item;
                }
            }
        }
    }
}
