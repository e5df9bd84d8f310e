/*
 * Links XLIFF translation node ids to workspace objects and describes how far a translation id
 * matched a node path. MatchesNodeKind tests the kind of the id that cvd yields for a path.
 * TryFindObject turns a TranslationNodeId into an object type plus a hash, then scans the
 * workspace symbol index with ObjectDescriptorMatcher, which hashes each descriptor's name and
 * compares it with the id's hash. TranslationIdMatchResult is a three-case result (Unmatched,
 * MatchedUntilProperty, FullyMatched) built through static factories and told apart with its Is*
 * properties or Tag. The only shared state is the immutable Unmatched instance.
 */
namespace Vallavan.Semantics.Xliff;

using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;
using Vallavan.Workspace;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class XliffId
{
    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static bool MatchesNodeKind(NodePath @this, TranslationNodeKind kind)
    {
        // The path matches when its last step has a translation id of the given kind.
        var a = cvd(@this);
        // The && short-circuits, so Item is read only when cvd returned a value; a path with no id
        // never matches any kind.
        return a.IsSome && a.Item.Kind == kind;
    }

    /// <summary>
    /// Finds the workspace object a translation node id points to by a linear scan of
    /// index.ObjectDescriptors. The first descriptor in sequence order that matches wins, so later
    /// duplicates are ignored. Returns None, which is represented as null, when nothing matches.
    /// </summary>
    public static FSharpOption<QualifiedObjectReference> TryFindObject(TranslationNodeId objectNode, WorkspaceSymbolIndex index)
    {
        // The node kind decides which object type is searched, so descriptors of other types are
        // skipped even when their name hash is equal.
        var objectType = TranslationNodeKindTypeExtensions.GetObjectType(objectNode.Kind);
        var objectHash = objectNode.Hash;
        // TryFind stops at the first descriptor the predicate accepts and yields None otherwise,
        // which the null check below relies on.
        var found = SeqModule.TryFind<Vallavan.Index.ObjectDescriptor>(new ObjectDescriptorMatcher(objectType, objectHash), index.ObjectDescriptors);
        if (found == null)
            return null;
        var descriptor = found.Value;
        // Only the module id and the name reference are carried into the result; the rest of the
        // descriptor is dropped.
        return FSharpOption<QualifiedObjectReference>.Some(new(descriptor.ModuleId, descriptor.NameReference));
    }

    /// <summary>
    /// Outcome of matching a translation id against a node path. Unmatched carries no data,
    /// MatchedUntilProperty carries a NodePath plus a TranslationNodeId labelled unmatched, and
    /// FullyMatched carries a NodePath. The base constructor is internal, so code outside this
    /// assembly cannot add cases, and callers can handle all three through Tag or the Is*
    /// properties.
    /// </summary>
    [RequireQualifiedAccess]
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class TranslationIdMatchResult
    {
        /// <summary>
        /// The one shared instance of the field-less case. Every Unmatched value is this object, so
        /// reference comparison and IsUnmatched agree.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly TranslationIdMatchResult _unique_Unmatched = new _Unmatched();

        /// <summary>
        /// DynamicDependency keeps the nested case types, their fields and their properties from
        /// being trimmed. Structured printing and the debugger reach these members by reflection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationIdMatchResult))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal TranslationIdMatchResult()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static TranslationIdMatchResult Unmatched
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Hands out the cached instance, so reading Unmatched never allocates.
                return _unique_Unmatched;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsUnmatched
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is _Unmatched;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        public static TranslationIdMatchResult NewMatchedUntilProperty(NodePath item1, TranslationNodeId _unmatched)
        {
            // The arguments are stored as given, with no checks on them.
            return new MatchedUntilProperty(item1, _unmatched);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsMatchedUntilProperty
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is MatchedUntilProperty;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [System.Diagnostics.DebuggerNonUserCode]
        public static TranslationIdMatchResult NewFullyMatched(NodePath item)
        {
            // Each call allocates a new case object, so two FullyMatched values built from the
            // same path are distinct references.
            return new FullyMatched(item);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsFullyMatched
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is FullyMatched;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Tag numbers follow the case order: 0 for Unmatched, 1 for MatchedUntilProperty
                // and 2 for FullyMatched. Any instance that is neither data case reports 0.
                return this is FullyMatched ? 2 : this is MatchedUntilProperty ? 1 : 0;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Debugger display text produced with printf's structured %A formatting and the flags
            // shown. The debugger evaluates it; program code does not call it.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<TranslationIdMatchResult, string>, Unit, string, string, string>(
                    "%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Uses %+A structured formatting, so the text names the case and shows its fields.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<TranslationIdMatchResult, string>, Unit, string, string, TranslationIdMatchResult>(
                    "%+A")).Invoke(this);
        }

        /// <summary>
        /// Has no fields. Only the singleton above is created from it.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxy(typeof(UnmatchedDebugView))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Unmatched : TranslationIdMatchResult
        {
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationIdMatchResult))]
            [System.Diagnostics.DebuggerNonUserCode]
            internal _Unmatched()
            {
            }
        }

        /// <summary>
        /// Case holding a NodePath together with the TranslationNodeId stored under the label
        /// unmatched.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxy(typeof(MatchedUntilPropertyDebugView))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class MatchedUntilProperty : TranslationIdMatchResult
        {
            /// <summary>
            /// Backing field for Item1, set once in the constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly NodePath item1;

            /// <summary>
            /// Backing field for the unmatched property, set once in the constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly TranslationNodeId _unmatched;

            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationIdMatchResult))]
            [System.Diagnostics.DebuggerNonUserCode]
            internal MatchedUntilProperty(NodePath item1, TranslationNodeId _unmatched)
            {
                this.item1 = item1;
                this._unmatched = _unmatched;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public NodePath Item1
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [System.Diagnostics.DebuggerNonUserCode]
            public TranslationNodeId unmatched
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _unmatched;
                }
            }
        }

        /// <summary>
        /// Case holding only a NodePath.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxy(typeof(FullyMatchedDebugView))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class FullyMatched : TranslationIdMatchResult
        {
            /// <summary>
            /// Backing field for Item, set once in the constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly NodePath item;

            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationIdMatchResult))]
            [System.Diagnostics.DebuggerNonUserCode]
            internal FullyMatched(NodePath item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public NodePath Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for _Unmatched. The case has no fields, so the proxy only keeps a
        /// reference to it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class UnmatchedDebugView
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal _Unmatched _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationIdMatchResult))]
            [System.Diagnostics.DebuggerNonUserCode]
            public UnmatchedDebugView(_Unmatched obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Shows the two fields of MatchedUntilProperty in the debugger under the same property
        /// names the case uses.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class MatchedUntilPropertyDebugView
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal MatchedUntilProperty _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationIdMatchResult))]
            [System.Diagnostics.DebuggerNonUserCode]
            public MatchedUntilPropertyDebugView(MatchedUntilProperty obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public NodePath Item1
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // Reads the case's field directly instead of going through its property.
                    return _obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [System.Diagnostics.DebuggerNonUserCode]
            public TranslationNodeId unmatched
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _obj._unmatched;
                }
            }
        }

        /// <summary>
        /// Shows the single NodePath of FullyMatched in the debugger.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class FullyMatchedDebugView
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FullyMatched _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationIdMatchResult))]
            [System.Diagnostics.DebuggerNonUserCode]
            public FullyMatchedDebugView(FullyMatched obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public NodePath Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
    }

    /// <summary>
    /// Predicate that TryFindObject passes to SeqModule.TryFind. It captures the object type and
    /// hash being sought and is called once per descriptor until one call returns true.
    /// </summary>
    [Serializable]
    internal sealed class ObjectDescriptorMatcher : FSharpFunc<Vallavan.Index.ObjectDescriptor, bool>
    {
        /// <summary>
        /// Captured values the predicate compares each descriptor against.
        /// </summary>
        public ObjectType objectType;
        /// <summary>
        /// Can be null. string.Equals then returns true only when the computed name hash is also
        /// null.
        /// </summary>
        public string? objectHash;

        [System.Diagnostics.DebuggerNonUserCode]
        internal ObjectDescriptorMatcher(ObjectType objectType, string? objectHash)
        {
            this.objectType = objectType;
            this.objectHash = objectHash;
        }

        public override bool Invoke(Vallavan.Index.ObjectDescriptor od)
        {
            // Type is checked first, so a name is hashed only for descriptors of the wanted type.
            if (od.Type == this.objectType)
            {
                var name = od.Name;
                // Names are compared through their hashes, not their text. The descriptor's name
                // value is hashed and compared with objectHash using ordinal, case-sensitive
                // string equality. For example, a descriptor of the right type whose name hashes
                // to the same string as the id's Hash is accepted, and the scan stops there.
                return string.Equals(TranslationNodeHash.Of(name.Value), this.objectHash);
            }

            // Descriptors of any other type are rejected without hashing their names.
            return false;
        }
    }
}
