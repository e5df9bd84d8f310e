/*
 * Models a closed set of fatal workspace errors as one class with an integer tag selecting the
 * case: 0 duplicate module id, 1 dependency version conflict, 2 empty workspace, 3 unusable
 * workspace. The two cases that carry data are nested subclasses, and the base class downcasts to
 * them only after checking the tag. The two data-free cases are shared static instances, so
 * callers obtain them through the static properties and the rest through the New factories.
 * Equality and hashing check the tag first and then the case fields, either with a supplied
 * comparer or with each field's own Equals. EquivalentTo gives a looser match, and PrettyPrint
 * turns a case into a message for users.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class CriticalModuleError : IEquatable<CriticalModuleError>, IStructuralEquatable
    {
        /// <summary>
        /// Set once in the constructor; every switch and downcast in this class relies on it
        /// matching the runtime subclass, with 0 meaning DuplicateModuleId and 1 meaning
        /// DependencyVersionConflict.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Single shared instances for the field-less cases, built with tags 2 and 3; because they
        /// carry no data, both Equals overloads treat any two values with these tags as equal.
        /// </summary>
        internal static readonly CriticalModuleError _unique_EmptyWorkspace = new CriticalModuleError(2);
        internal static readonly CriticalModuleError _unique_UnusableWorkspace = new CriticalModuleError(3);

        /// <summary>
        /// Internal, so outside code can only get values through the factories and static
        /// properties, which pair each tag with its matching subclass.
        /// </summary>
        internal CriticalModuleError(int tag)
        {
            _tag = tag;
        }

        // workspace
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static CriticalModuleError NewDuplicateModuleId(Guid _originModuleId, FSharpList<WorkspaceDiscovery> _files)
        {
            return new DuplicateModuleId(_originModuleId, _files);
        }

        public bool IsDuplicateModuleId => Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static CriticalModuleError NewDependencyVersionConflict(ModuleRef _dependencyModuleId, VersionConstraintsConflict _conflict)
        {
            return new DependencyVersionConflict(_dependencyModuleId, _conflict);
        }

        public bool IsDependencyVersionConflict => Tag == 1;

        public static CriticalModuleError EmptyWorkspace { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_EmptyWorkspace; }

        public bool IsEmptyWorkspace => Tag == 2;

        public static CriticalModuleError UnusableWorkspace { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => _unique_UnusableWorkspace; }

        public bool IsUnusableWorkspace => Tag == 3;

        public int Tag => _tag;

        public override string ToString()
        {
            // Uses the F# "%+A" structured formatter, which prints the case and its fields (read through
            // the CompilationMapping attributes) rather than the PrettyPrint text meant for users.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<CriticalModuleError, string>, Unit, string, string, CriticalModuleError>("%+A"))
                .Invoke(this);
        }

        /// <summary>
        /// Folds one field hash into the running hash: adds the value hash to the running hash
        /// shifted left by six plus shifted right by two, then adds a fixed constant. With hash 1,
        /// the shifts give 64 + 0, so the result is the constant plus valueHash plus 64.
        /// </summary>
        private static int CombineHash(int hash, int valueHash)
        {
            return -1640531527 + (valueHash + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Seeds the running hash with the tag for the two cases with fields and folds in the
        /// second field before the first. The field-less cases return the bare tag, so
        /// EmptyWorkspace hashes to 2 and UnusableWorkspace to 3.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            switch (Tag)
            {
                case 0:
                {
                    var duplicate = (DuplicateModuleId)this;
                    int hash = 0;
                    hash = CombineHash(hash, duplicate._files.GetHashCode(comp));
                    hash = CombineHash(hash, comp.GetHashCode(duplicate._originModuleId));
                    return hash;
                }
                case 1:
                {
                    var dependencyConflict = (DependencyVersionConflict)this;
                    int hash = 1;
                    hash = CombineHash(hash, dependencyConflict._conflict.GetHashCode(comp));
                    hash = CombineHash(hash, dependencyConflict._dependencyModuleId.GetHashCode(comp));
                    return hash;
                }
                default:
                    return _tag;
            }
        }

        /// <summary>
        /// Delegates to the comparer overload with the F# generic equality comparer, so nested
        /// lists and unions are hashed by their contents.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(CriticalModuleError obj, IEqualityComparer comp)
        {
            // A null argument or a different tag ends the check early, which guarantees both sides
            // are the same subclass before the downcasts below.
            if (obj == null || _tag != obj._tag)
            {
                return false;
            }

            switch (Tag)
            {
                case 0:
                {
                    var left = (DuplicateModuleId)this;
                    var right = (DuplicateModuleId)obj;
                    // The module id is a Guid compared by value; the file list is compared through
                    // the supplied comparer, which is passed on to its elements.
                    return left._originModuleId == right._originModuleId
                        && left._files.Equals(right._files, comp);
                }
                case 1:
                {
                    var left = (DependencyVersionConflict)this;
                    var right = (DependencyVersionConflict)obj;
                    return left._dependencyModuleId.Equals(right._dependencyModuleId, comp)
                        && left._conflict.Equals(right._conflict, comp);
                }
                // Only tags 2 and 3 reach here, and they have no fields, so matching tags already
                // mean equal.
                default:
                    return true;
            }
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Anything that is not a CriticalModuleError, including null, compares unequal.
            var other = obj as CriticalModuleError;
            if (other != null)
            {
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Looser than Equals: for duplicate module ids only the origin id is compared, so two
        /// errors listing different files still match. Dependency conflicts compare both fields
        /// with the generic equality comparer, and any tag outside 0 to 3 never matches.
        /// </summary>
        public bool EquivalentTo(CriticalModuleError that)
        {
            switch (Tag)
            {
                case 0:
                {
                    if (that.Tag != 0)
                    {
                        return false;
                    }
                    var self = (DuplicateModuleId)this;
                    var other = (DuplicateModuleId)that;
                    return self._originModuleId == other._originModuleId;
                }
                case 1:
                {
                    if (that.Tag != 1)
                    {
                        return false;
                    }
                    var self = (DependencyVersionConflict)this;
                    var other = (DependencyVersionConflict)that;
                    return self._dependencyModuleId.Equals(other._dependencyModuleId, LanguagePrimitives.GenericEqualityComparer)
                        && self._conflict.Equals(other._conflict, LanguagePrimitives.GenericEqualityComparer);
                }
                case 2:
                    return that.Tag == 2;
                case 3:
                    return that.Tag == 3;
                default:
                    return false;
            }
        }

        public string PrettyPrint()
        {
            switch (Tag)
            {
                case 0:
                {
                    var duplicate = (DuplicateModuleId)this;
                    return $"Duplicate module {duplicate._originModuleId}";
                }
                case 1:
                {
                    var dependencyConflict = (DependencyVersionConflict)this;
                    var conflict = dependencyConflict._conflict;
                    string conflictMessage;
                    // Only two conflict kinds get their own text; any other
                    // VersionConstraintsConflict case falls through to the unconstrained message.
                    if (conflict is VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion belowMinimum)
                    {
                        conflictMessage = $"Cannot add constraint for version {belowMinimum._exact} as it is below top minimum version {belowMinimum._min}";
                    }
                    else if (conflict is VersionConstraintsConflict.MultipleExactVersions)
                    {
                        conflictMessage = "Multiple exact versions";
                    }
                    else
                    {
                        conflictMessage = "Unconstrained (expected at least one version constraint)";
                    }
                    return $"Dependency version conflict for dependency on {dependencyConflict._dependencyModuleId}: {conflictMessage}";
                }
                case 2:
                    return "Workspace is empty - nothing to do";
                // Reached by tag 3 and by any other tag not handled above.
                default:
                    return "Workspace is unusable";
            }
        }

        /// <summary>
        /// Same steps as the comparer overload, but each field uses its own Equals and no comparer
        /// is passed down into the file list or the conflict.
        /// </summary>
        public bool Equals(CriticalModuleError obj)
        {
            if (obj == null || _tag != obj._tag)
            {
                return false;
            }

            switch (Tag)
            {
                case 0:
                {
                    var left = (DuplicateModuleId)this;
                    var right = (DuplicateModuleId)obj;
                    return left._originModuleId == right._originModuleId
                        && left._files.Equals(right._files);
                }
                case 1:
                {
                    var left = (DependencyVersionConflict)this;
                    var right = (DependencyVersionConflict)obj;
                    return left._dependencyModuleId.Equals(right._dependencyModuleId)
                        && left._conflict.Equals(right._conflict);
                }
                default:
                    return true;
            }
        }

        /// <summary>
        /// Sealed, so the nested case classes cannot change how equality works; non-matching types
        /// return false before the typed overload is called.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var other = obj as CriticalModuleError;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Tag 0 case: holds the module id that PrettyPrint reports as duplicated and the list of
        /// discovered workspace entries; both fields are read-only after construction.
        /// </summary>
        [Serializable]
        public class DuplicateModuleId : CriticalModuleError
        {
            internal readonly Guid _originModuleId;
            internal readonly FSharpList<WorkspaceDiscovery> _files;

            internal DuplicateModuleId(Guid _originModuleId, FSharpList<WorkspaceDiscovery> _files) : base(0)
            {
                this._originModuleId = _originModuleId;
                this._files = _files;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public Guid originModuleId => _originModuleId;

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            public FSharpList<WorkspaceDiscovery> files => _files;
        }

        /// <summary>
        /// Tag 1 case: holds the dependency whose version constraints failed and the kind of
        /// conflict, and PrettyPrint includes both in its message.
        /// </summary>
        [Serializable]
        public class DependencyVersionConflict : CriticalModuleError
        {
            internal readonly ModuleRef _dependencyModuleId;
            internal readonly VersionConstraintsConflict _conflict;

            internal DependencyVersionConflict(ModuleRef _dependencyModuleId, VersionConstraintsConflict _conflict) : base(1)
            {
                this._dependencyModuleId = _dependencyModuleId;
                this._conflict = _conflict;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ModuleRef dependencyModuleId => _dependencyModuleId;

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public VersionConstraintsConflict conflict => _conflict;
        }
    }
}
