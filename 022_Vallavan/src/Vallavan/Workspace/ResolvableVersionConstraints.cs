/*
 * Wraps an immutable set of traceable version constraints and turns it into one VersionConstraint,
 * or a VersionConstraintsConflict that says why it cannot. Resolve splits the set with helper
 * predicates into hard constraints and suggestions, then picks a result from the number of
 * distinct suggestions, using TopMinimumVersion as a lower bound. IsAmbiguous, IsUnambiguous and
 * IsSatisfiedBy all rerun Resolve on every call, so nothing is cached. Add, Union, Difference and
 * ExceptIntrinsic build a new wrapper around a new set and leave the stored set as it is. Equality
 * and hashing look only at the wrapped set.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
#nullable disable
#pragma warning disable CA1050
#pragma warning disable DU0001
namespace Vallavan.Workspace
{
    /// <summary>
    /// Single-case union: Tag is always 0 and the wrapped set is the only state, so two instances
    /// differ only through their sets.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    public sealed class ResolvableVersionConstraints : global::System.IEquatable<global::Vallavan.Workspace.ResolvableVersionConstraints>, global::System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// The set decides its own element comparer. Unconstrained uses the Strict comparer. When
        /// the set is an ImmutableHashSet, Add, Union and Except keep that comparer, so the
        /// comparer picked at creation decides what counts as a duplicate for the life of every
        /// derived instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> item;
        /// <summary>
        /// Builds a wrapper with no check on the argument; a null set makes later calls such as
        /// IsUnconstrained, Resolve or Contains throw NullReferenceException.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Vallavan.Workspace.ResolvableVersionConstraints NewConstraints(global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> item) => new global::Vallavan.Workspace.ResolvableVersionConstraints(item);
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | (global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties))), typeof(global::Vallavan.Workspace.ResolvableVersionConstraints))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ResolvableVersionConstraints(global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> item)
            {
                // The reference is stored as given; since the set is immutable, sharing it between
                // instances is how Add and Union can return cheap wrappers.
                this.item = item;
            }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        public global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int Tag {
          get {
            // Constant because the union has a single case.
            return 0;
          }
        }
        /// <summary>
        /// Debugger text uses the %+0.8A format, so large sets are shown in shortened form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal object __DebugDisplay() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.ResolvableVersionConstraints, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.ResolvableVersionConstraints, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        /// <summary>
        /// Formats the whole value with %+A, which prints the case together with the contents of
        /// the set.
        /// </summary>
        public override string ToString() {
          ResolvableVersionConstraints _unionEqualityThis = this;
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.ResolvableVersionConstraints, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.ResolvableVersionConstraints, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Workspace.ResolvableVersionConstraints>("%+A")).Invoke(_unionEqualityThis);
        }
        /// <summary>
        /// Hash combines only the set's hash. Because gres is 0 before the mix step, the shift
        /// terms add nothing, and the result is -1640531527 plus the set's hash; for a set hash of
        /// 5 that gives -1640531522, wrapping on overflow in unchecked arithmetic.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
          if (((global::System.Object)(this) != null)) {
            int gres = default(int);
            ResolvableVersionConstraints _unionEqualityThis = this;
            {
              gres = 0;
              gres = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint>>(comp, _unionEqualityThis.item) + (((gres << 6)) + ((gres >> 2))));
              return gres;
            }
          }
          else {
            return 0;
          }
        }
        /// <summary>
        /// Uses F# generic equality's comparer so that this hash matches what Equals(object)
        /// compares.
        /// </summary>
        public sealed override int GetHashCode() => this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Two nulls count as equal and a single null as unequal; otherwise the sets are compared
        /// through comp.
        /// </summary>
        public bool Equals(ResolvableVersionConstraints obj, global::System.Collections.IEqualityComparer comp) {
          if (((global::System.Object)(this) != null)) {
            if (((global::System.Object)(obj) != null)) {
              ResolvableVersionConstraints _unionEqualityThis = this;
              return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint>>(comp, _unionEqualityThis.item, obj.item);
            }
            else {
              return false;
            }
          }
          else {
            return ((global::System.Object)(obj) == null);
          }
        }
        /// <summary>
        /// Any object that is not a ResolvableVersionConstraints, null included, is unequal.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
          if (obj is ResolvableVersionConstraints _tmp0) {
            return this.Equals(_tmp0, comp);
          }
          else {
            return false;
          }
        }
        /// <summary>
        /// Builds a new empty set on every read, keyed by the Strict comparer. Resolve on it gives
        /// Error Unconstrained: there are no suggestions and TopMinimumVersion is None.
        /// </summary>
        public static global::Vallavan.Workspace.ResolvableVersionConstraints Unconstrained {
          get {
            global::System.Collections.Immutable.ImmutableHashSet<global::Vallavan.Workspace.TraceableVersionConstraint> hashSet = global::System.Collections.Immutable.ImmutableHashSet<global::Vallavan.Workspace.TraceableVersionConstraint>.Empty.WithComparer(global::Vallavan.Workspace.TraceableVersionConstraintEqualityComparer.Strict);
            return global::Vallavan.Workspace.ResolvableVersionConstraints.NewConstraints(hashSet);
          }
        }
        /// <summary>
        /// Each SetActiveVerbosity call comes before the scope it belongs to, so the conflict part
        /// is written under "Resolution" and the listing under "Constraints". Swapping the order
        /// would put a section under the other label.
        /// </summary>
        public void Write(global::Vallavan.Basis.ILogWriter writer) {
          writer.SetActiveVerbosity("Resolution");
          writer.WithScope(new global::PackageCacheAsync.VersionConstraintHelpers.WriteVersionConflictAction(this, writer));
          writer.SetActiveVerbosity("Constraints");
          writer.WithScope(new global::PackageCacheAsync.VersionConstraintHelpers.WriteConstraintsSection(this, writer));
        }
        /// <summary>
        /// Looks only at the element count. A non-empty set can still fail to resolve, so this is
        /// not the opposite of IsUnambiguous.
        /// </summary>
        public bool IsUnconstrained {
          get {
            int num = this.item.Count;
            return num == 0;
          }
        }
        /// <summary>
        /// Exact opposite of IsUnconstrained: true for any non-empty set.
        /// </summary>
        public bool IsConstrained {
          get {
            if (0 != this.item.Count) {
              return true;
            }
            else {
              return false;
            }
          }
        }
        /// <summary>
        /// True for every Error from Resolve, and that includes Error Unconstrained. An empty set
        /// is therefore both IsUnconstrained and IsAmbiguous.
        /// </summary>
        public bool IsAmbiguous {
          get {
            ResolvableVersionConstraints _pat = this;
            global::Microsoft.FSharp.Core.FSharpResult<VersionConstraint, VersionConstraintsConflict> _pat_local1 = _pat.Resolve;
            if (_pat_local1.Tag == 1) {
              return true;
            }
            else {
              return false;
            }
          }
        }
        /// <summary>
        /// Opposite of IsAmbiguous, because Resolve's Tag is 0 for Ok and 1 for Error.
        /// </summary>
        public bool IsUnambiguous {
          get {
            ResolvableVersionConstraints _pat = this;
            global::Microsoft.FSharp.Core.FSharpResult<VersionConstraint, VersionConstraintsConflict> _pat_local1 = _pat.Resolve;
            if (_pat_local1.Tag == 0) {
              return true;
            }
            else {
              return false;
            }
          }
        }
        /// <summary>
        /// True if any element passes SourceModuleFilter; false on an empty set.
        /// </summary>
        public bool HasPropagatorConstraintSource {
          get {
            global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> hashSet = this.item;
            return global::Microsoft.FSharp.Collections.SeqModule.Exists<global::Vallavan.Workspace.TraceableVersionConstraint>(global::PackageCacheAsync.VersionConstraintHelpers.SourceModuleFilter.Instance, hashSet);
          }
        }
        /// <summary>
        /// True if any element matches moduleSource under MatchesModuleSource; false on an empty
        /// set.
        /// </summary>
        public bool HasModuleSource(global::Vallavan.Workspace.ModuleSource moduleSource) {
          global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> hashSet = this.item;
          return global::Microsoft.FSharp.Collections.SeqModule.Exists<global::Vallavan.Workspace.TraceableVersionConstraint>(new global::PackageCacheAsync.VersionConstraintHelpers.MatchesModuleSource(moduleSource), hashSet);
        }
        /// <summary>
        /// Any resolution failure, including an empty set, gives false without looking at the
        /// version. Otherwise the test is handed to the resolved constraint together with
        /// closeMatch.
        /// </summary>
        public bool IsSatisfiedBy(global::System.Version version, bool closeMatch) {
          ResolvableVersionConstraints _pat = this;
          global::Microsoft.FSharp.Core.FSharpResult<VersionConstraint, VersionConstraintsConflict> _pat_local1 = _pat.Resolve;
          if (_pat_local1.Tag == 1) {
            return false;
          }
          else {
            // Resolve runs a second time here to read the Ok value; it returns the same result
            // because the set is immutable.
            global::Microsoft.FSharp.Core.FSharpResult<VersionConstraint, VersionConstraintsConflict> _pat_local2 = _pat.Resolve;
            VersionConstraint unambiguous = _pat_local2.ResultValue;
            return unambiguous.IsSatisfiedBy(version, closeMatch);
          }
        }
        /// <summary>
        /// Membership uses the set's own comparer, so under the Strict comparer an entry can be
        /// absent even if an entry with an equal constraint but a different trace is present.
        /// </summary>
        public bool Contains(global::Vallavan.Workspace.TraceableVersionConstraint version) {
          return this.item.Contains(version);
        }
        /// <summary>
        /// A missing option (null) returns this same instance. Otherwise a new wrapper is always
        /// returned, even when the set already holds an equal element under its comparer and the
        /// underlying set does not change.
        /// </summary>
        public global::Vallavan.Workspace.ResolvableVersionConstraints Add([global::Microsoft.FSharp.Core.OptionalArgument] global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.TraceableVersionConstraint> version) {
          FSharpOption<TraceableVersionConstraint> _pat_local1;
          if (version == null) {
            return this;
          }
          else {
            _pat_local1 = version;
          }
          {
            ResolvableVersionConstraints _pat = this;
            global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> hashSet = _pat.item;
            global::Vallavan.Workspace.TraceableVersionConstraint other = _pat_local1.Value;
            return global::Vallavan.Workspace.ResolvableVersionConstraints.NewConstraints(hashSet.Add(other));
          }
        }
        /// <summary>
        /// The result keeps this set's comparer. Elements of constraints that it judges equal to
        /// existing ones are dropped, and a null argument throws when its set is read.
        /// </summary>
        public global::Vallavan.Workspace.ResolvableVersionConstraints Union(global::Vallavan.Workspace.ResolvableVersionConstraints constraints) {
          ResolvableVersionConstraints _pat = this;
          global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> hashSet = _pat.item;
          global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> otherConstraints = constraints.item;
          return global::Vallavan.Workspace.ResolvableVersionConstraints.NewConstraints(hashSet.Union(otherConstraints));
        }
        /// <summary>
        /// Removes from this set every element of constraints that is equal under this set's
        /// comparer; elements only in constraints are ignored.
        /// </summary>
        public global::Vallavan.Workspace.ResolvableVersionConstraints Difference(global::Vallavan.Workspace.ResolvableVersionConstraints constraints) {
          ResolvableVersionConstraints _pat = this;
          global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> hashSet = _pat.item;
          global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> constraints2 = constraints.item;
          return global::Vallavan.Workspace.ResolvableVersionConstraints.NewConstraints(hashSet.Except(constraints2));
        }
        /// <summary>
        /// Gives the constraint that sorts first under CompareByMinimumVersionDescending after
        /// NonInexactConstraintsEnumerable filtering, or None when the set is empty or no element
        /// passes the filter. SortWith is stable, so ties keep the set's enumeration order. Resolve
        /// relies on this value as the lower bound.
        /// </summary>
        public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Workspace.TraceableVersionConstraint> TopMinimumVersion {
          get {
            ResolvableVersionConstraints _pat = this;
            global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> hashSet = _pat.item;
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Workspace.TraceableVersionConstraint> source = hashSet;
            global::System.Collections.Generic.IEnumerable<TraceableVersionConstraint> nonInexact = new global::PackageCacheAsync.VersionConstraintHelpers.NonInexactConstraintsEnumerable(source, null, 0, null);
            return global::Microsoft.FSharp.Collections.SeqModule.TryHead<global::Vallavan.Workspace.TraceableVersionConstraint>(global::Microsoft.FSharp.Collections.SeqModule.SortWith<global::Vallavan.Workspace.TraceableVersionConstraint>(global::PackageCacheAsync.VersionConstraintHelpers.CompareByMinimumVersionDescending.Instance, nonInexact));
          }
        }
        /// <summary>
        /// Drops every element for which IsIntrinsicConstraint holds. The filtered sequence is
        /// built from the same set that Except removes from, so the comparer always finds the
        /// matches.
        /// </summary>
        public global::Vallavan.Workspace.ResolvableVersionConstraints ExceptIntrinsic {
          get {
            ResolvableVersionConstraints _pat = this;
            global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> hashSet = _pat.item;
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Workspace.TraceableVersionConstraint> except = global::Microsoft.FSharp.Collections.SeqModule.Filter<global::Vallavan.Workspace.TraceableVersionConstraint>(global::PackageCacheAsync.VersionConstraintHelpers.IsIntrinsicConstraint.Instance, hashSet);
            return global::Vallavan.Workspace.ResolvableVersionConstraints.NewConstraints(hashSet.Except(except));
          }
        }
        /// <summary>
        /// Recomputed on each read. Two filtered views are taken from the same set: hard
        /// constraints, kept under the Strict comparer and used only to fill the multiple-versions
        /// error, and suggestions, deduplicated by the JustVersionConstraints comparer. The count
        /// of suggestions picks the branch.
        /// </summary>
        public global::Microsoft.FSharp.Core.FSharpResult<VersionConstraint, VersionConstraintsConflict> Resolve {
          get {
            ResolvableVersionConstraints _pat = this;
            global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint> hashSet = _pat.item;
            global::Vallavan.Workspace.TraceableVersionConstraint[] hardConstraints;
            TraceableVersionConstraint[] array;
            global::System.Collections.Immutable.ImmutableHashSet<global::Vallavan.Workspace.TraceableVersionConstraint> immutableHashSet;
            // Holds the elements for which IsNotAtLeastConstraint holds; only the default branch
            // below reports them.
            hardConstraints = global::Microsoft.FSharp.Collections.SeqModule.ToArray<global::Vallavan.Workspace.TraceableVersionConstraint>(global::Microsoft.FSharp.Collections.SeqModule.Filter<global::Vallavan.Workspace.TraceableVersionConstraint>(global::PackageCacheAsync.VersionConstraintHelpers.IsNotAtLeastConstraint.Instance, hashSet));
            array = hardConstraints;
            TraceableVersionConstraint[] itemz = array;
            immutableHashSet = global::System.Collections.Immutable.ImmutableHashSet.Create<global::Vallavan.Workspace.TraceableVersionConstraint>(global::Vallavan.Workspace.TraceableVersionConstraintEqualityComparer.Strict, itemz);
            // Filters with IsNotAtLeastConstraintAlternate. Entries equal under
            // JustVersionConstraints collapse into one, so two such entries that differ only in
            // how that comparer ignores them still count as one suggestion.
            array = global::Microsoft.FSharp.Collections.SeqModule.ToArray<global::Vallavan.Workspace.TraceableVersionConstraint>(global::Microsoft.FSharp.Collections.SeqModule.Filter<global::Vallavan.Workspace.TraceableVersionConstraint>(global::PackageCacheAsync.VersionConstraintHelpers.IsNotAtLeastConstraintAlternate.Instance, hashSet));
            itemz = array;
            global::System.Collections.Immutable.ImmutableHashSet<global::Vallavan.Workspace.TraceableVersionConstraint> suggestions = global::System.Collections.Immutable.ImmutableHashSet.Create<global::Vallavan.Workspace.TraceableVersionConstraint>(global::Vallavan.Workspace.TraceableVersionConstraintEqualityComparer.JustVersionConstraints, itemz);
            switch (suggestions.Count) {
              // With no suggestions, the highest minimum-version constraint is returned unchanged
              // as Ok. If there is none either, the result is Error Unconstrained.
              case 0:
                FSharpOption<TraceableVersionConstraint> _pat_local1 = _pat.TopMinimumVersion;
                if (_pat_local1 == null) {
                  return global::Microsoft.FSharp.Core.FSharpResult<VersionConstraint, VersionConstraintsConflict>.NewError(global::Vallavan.Workspace.VersionConstraintsConflict.Unconstrained);
                }
                else {
                  TraceableVersionConstraint value = _pat_local1.Value;
                  return global::Microsoft.FSharp.Core.FSharpResult<VersionConstraint, VersionConstraintsConflict>.NewOk(value.Constraint);
                }

                // One suggestion wins unless it lies strictly below the top minimum. For example,
                // a suggestion of 1.2 against a minimum of 2.0 gives
                // ExactVersionBelowTopMinimumVersion, while 2.0 against 2.0 is not below and
                // resolves.
                case 1:
                  TraceableVersionConstraint suggestion = global::Microsoft.FSharp.Collections.SeqModule.Head<global::Vallavan.Workspace.TraceableVersionConstraint>(suggestions);
                  FSharpOption<TraceableVersionConstraint> _pat_local3 = _pat.TopMinimumVersion;
                  if (_pat_local3 != null) {
                    TraceableVersionConstraint value_local1 = _pat_local3.Value;
                    TraceableVersionConstraint value_local2 = _pat_local3.Value;
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericLessThanIntrinsic<global::System.Version>(suggestion.Constraint.Version, value_local1.Constraint.Version)) {
                      return global::Microsoft.FSharp.Core.FSharpResult<VersionConstraint, VersionConstraintsConflict>.NewError(global::Vallavan.Workspace.VersionConstraintsConflict.NewExactVersionBelowTopMinimumVersion(suggestion, value_local2));
                    }
                  }

                  // The Ok value is rebuilt as Exact of the suggestion's version, so any other
                  // kind the suggestion's constraint had is not carried over.
                  return global::Microsoft.FSharp.Core.FSharpResult<VersionConstraint, VersionConstraintsConflict>.NewOk(VersionConstraint.NewExact(suggestion.Constraint.Version));
                // Two or more distinct suggestions fail. The error carries the hard-constraint
                // set, not the suggestions, so it can list more entries than the count that
                // triggered it.
                default:
                  return global::Microsoft.FSharp.Core.FSharpResult<VersionConstraint, VersionConstraintsConflict>.NewError(global::Vallavan.Workspace.VersionConstraintsConflict.NewMultipleExactVersions(immutableHashSet));
                }
          }
        }
        /// <summary>
        /// Null handling matches the comparer overload, but the sets are compared with F#
        /// equivalence-relation equality and not through a supplied comparer.
        /// </summary>
        public bool Equals(ResolvableVersionConstraints obj) {
          if (((global::System.Object)(this) != null)) {
            if (((global::System.Object)(obj) != null)) {
              ResolvableVersionConstraints _unionEqualityThis = this;
              return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Immutable.IImmutableSet<global::Vallavan.Workspace.TraceableVersionConstraint>>(_unionEqualityThis.item, obj.item);
            }
            else {
              return false;
            }
          }
          else {
            return ((global::System.Object)(obj) == null);
          }
        }
        /// <summary>
        /// Non-matching types and null give false; a match defers to the typed Equals so both paths
        /// agree.
        /// </summary>
        public sealed override bool Equals(object obj) {
          if (obj is ResolvableVersionConstraints _tmp0) {
            return this.Equals(_tmp0);
          }
          else {
            return false;
          }
        }
      }
}
#pragma warning restore DU0001
#nullable restore
