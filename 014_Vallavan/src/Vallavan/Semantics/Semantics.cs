using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Index;
using Vallavan.Workspace;

namespace Vallavan.Semantics
{
    /// <summary>
    /// Represents the result of a type resolution operation.
    /// Either contains a successfully resolved type definition or an explanation
    /// of why resolution failed.
    /// </summary>
    [RequireQualifiedAccess]
    public abstract class TypeResolution
    {
        /// <summary>
        /// The internal constructor keeps other assemblies from adding cases, so Success and
        /// Failure stay the only two.
        /// </summary>
        internal TypeResolution()
        {
        }

        public static TypeResolution NewSuccess(TypeDefinition item)
        {
            return new Success(item);
        }

        public static TypeResolution NewFailure(string item)
        {
            return new Failure(item);
        }

        public bool IsSuccess => this is Success;

        public bool IsFailure => this is Failure;

        /// <summary>
        /// Failure maps to tag 1 and Success to tag 0, which matches the order of the case classes.
        /// </summary>
        public int Tag => this is Failure ? 1 : 0;

        /// <summary>
        /// Indicates successful type resolution, containing the resolved TypeDefinition.
        /// Used when a type reference is successfully linked to its canonical definition.
        /// </summary>
        public class Success : TypeResolution
        {
            internal readonly TypeDefinition item;

            internal Success(TypeDefinition item)
            {
                this.item = item;
            }

            public TypeDefinition Item => item;
        }

        /// <summary>
        /// Indicates failed type resolution, containing a human-readable explanation.
        /// The message should be suitable for displaying to users in IDE interfaces.
        /// </summary>
        public class Failure : TypeResolution
        {
            internal readonly string item;

            internal Failure(string item)
            {
                this.item = item;
            }

            public string Item => item;
        }
    }

    /// <summary>
    /// Uniquely identifies a code element within the workspace for navigation purposes.
    /// Supports navigating to declarations, definitions, and references across modules.
    /// </summary>
    public readonly struct NavigationKey
    {
        internal readonly (string Label, int LocalKey, Guid ModuleId, string ObjectName, ObjectType ObjectType) item;

        /// <summary>
        /// The tuple holds the whole identity of the key; outside code gets keys only through
        /// Create, never by building the tuple.
        /// </summary>
        private NavigationKey((string Label, int LocalKey, Guid ModuleId, string ObjectName, ObjectType ObjectType) item)
        {
            this.item = item;
        }

        /// <summary>Creates a new navigation key (internal use only - use Create instead)</summary>
        internal static NavigationKey NewNavigationKey(
            (string Label, int LocalKey, Guid ModuleId, string ObjectName, ObjectType ObjectType) item)
        {
            return new NavigationKey(item);
        }

        /// <summary>The GUID of the module containing the referenced object</summary>
        public Guid ModuleId => item.ModuleId;

        /// <summary>
        /// Optional label to disambiguate multiple references to the same symbol.
        /// Used for variables with the same object symbol, to create unique identifiers
        /// for a variable declaration and an identifier expression.
        /// </summary>
        public string Label => item.Label;

        /// <summary>The qualified object reference including type information (e.g., "File:example.txt")</summary>
        public QualifiedObjectReference ObjectReference
        {
            get
            {
                var key = item;
                // Surrounding double quotes are trimmed before the name is wrapped, so a quoted
                // "my file" and a bare my file rebuild the same reference; the zero position marks
                // a synthetic identifier with no source location.
                var identifier = new Identifier(key.ObjectName.Trim('"'), new Position(0, 0, 0, 0));
                var reference = Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(identifier)));
                var objectReference = ObjectReferenceExtensions.New(key.ObjectType, reference);
                return new QualifiedObjectReference(key.ModuleId, objectReference);
            }
        }

        /// <summary>Local key to distinguish objects with the same object reference in a module</summary>
        public int LocalKey => item.LocalKey;

        /// <summary>
        /// Attempts to create a NavigationKey from module and object information.
        /// Returns ValueNone if the object reference is invalid.
        /// </summary>
        public static FSharpValueOption<NavigationKey> Create(Guid moduleId, Vallavan.Syntax.ObjectReference oref, int localKey, string label)
        {
            var name = ReferenceExtensions.Name(oref.Reference);
            // A reference with no name cannot be keyed, so ValueNone is returned instead of
            // throwing.
            if (name.IsNone)
            {
                return FSharpValueOption<NavigationKey>.ValueNone;
            }
            var qualifiedName = name.Item;
            // Only the last identifier of a qualified name is kept, so A.B.C is stored as C; the
            // module id and object type have to supply the rest of the identity.
            var last = qualifiedName.Identifiers[qualifiedName.Identifiers.Length - 1];
            return FSharpValueOption<NavigationKey>.NewValueSome(
                NewNavigationKey((label, localKey, moduleId, last.Name, oref.Type)));
        }

        /// <summary>
        /// Creates a NavigationKey from a workspace symbol index and symbol ID.
        /// Faults if the symbol ID is invalid or the object reference can't be determined.
        /// </summary>
        public static NavigationKey Create(
            WorkspaceSymbolIndex symbols, int objectSymbol,
            int localKey, [OptionalArgument] FSharpOption<string> label)
        {
            Guid moduleId = symbols.ModuleId(objectSymbol);
            var oref = symbols.Object(objectSymbol).QualifiedNameReference.Object;
            // A missing label turns into the empty string, which keeps Label non-null for ToString
            // and callers.
            string lab = label != null ? label.Value : "";
            // Value throws when the reference has no name, so this overload faults instead of
            // returning an optional result.
            return Create(moduleId, oref, localKey, lab).Value;
        }

        /// <summary>
        /// Provides a human-readable string representation of the qualified object reference.
        /// Format: NavigationKey{moduleId; syntax "name"; #localKey; "label"}
        /// </summary>
        public override string ToString()
        {
            var key = item;
            QualifiedObjectReference objectRef = ObjectReference;
            var objectSyntax = objectRef.Object;
            // Braces are doubled so they print literally; the name appears as stored, without the
            // quote trimming done in ObjectReference.
            return $"NavigationKey{{{key.ModuleId}; {Vallavan.Syntax.ObjectReferenceExtensions.FormatObjectType(objectSyntax)} \"{key.ObjectName}\"; #{key.LocalKey}; \"{key.Label}\"}}";
        }
    }

    /// <summary>
    /// Custom equality comparer for NavigationKeys that considers keys equal when
    /// they reference the same object in the same module with just different labels.
    /// Useful for navigation operations that should treat the same object reference
    /// as equivalent regardless of declaration/usage context.
    /// </summary>
    public sealed class NavigationKeyEqualityComparer : EqualityComparer<NavigationKey>
    {
        /// <summary>
        /// The constructor is private so the one shared Instance is the only comparer.
        /// </summary>
        private NavigationKeyEqualityComparer()
        {
        }

        /// <summary>Singleton instance of the equality comparer</summary>
        public static IEqualityComparer<NavigationKey> Instance { get; } = new NavigationKeyEqualityComparer();

        public override bool Equals(NavigationKey key1, NavigationKey key2)
        {
            var second = key2.item;
            var first = key1.item;
            // Label is left out on purpose, so a declaration key and a use key for the same object
            // compare equal; names match ignoring case, so "Foo" and "foo" are one key.
            return first.ModuleId.Equals(second.ModuleId)
                && first.ObjectType == second.ObjectType
                && first.LocalKey == second.LocalKey
                && StringComparer.OrdinalIgnoreCase.Equals(first.ObjectName, second.ObjectName);
        }

        public override int GetHashCode(NavigationKey key)
        {
            var item = key.item;
            // Hashes the name with the same case-insensitive comparer used in Equals, so keys that
            // compare equal always land in the same hash bucket.
            return HashCode.Combine(item.ModuleId, item.ObjectType, item.LocalKey, StringComparer.OrdinalIgnoreCase.GetHashCode(item.ObjectName));
        }
    }
}
