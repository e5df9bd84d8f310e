/*
 * Picks the object symbol that a reference from a referrer object points to, out of a set of
 * candidate symbols. CandidateResolutionSequence lazily drops candidates whose obsolete state,
 * scope or namespace rule out the reference. ResolveCandidate then narrows what is left to at most
 * one winner: first a unique same-namespace match, then, for a referrer with obsolete tag 1,
 * non-pending or moved candidates, and otherwise an exactly-one result. CandidateFilterSequence is
 * a separate lazy filter that checks only the explicit namespace and records a telemetry event per
 * candidate. The nested FSharpFunc classes are predicates passed to F# list and seq functions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace GraphTraversal
{
    internal static class ReferenceResolver
    {
        /// <summary>
        /// Builds the namespaces a candidate may live in. An explicit namespace on the reference is
        /// the only scope. Without one, a referrer with no namespace gets an empty list. Otherwise
        /// the list is the referrer's namespace followed by its usings, e.g. namespace A.B with
        /// usings [C; D] gives [A.B; C; D]. The unit argument is not read.
        /// </summary>
        internal static FSharpList<QualifiedName> BuildCandidateScopes(FSharpList<QualifiedName> referrerUsings, FSharpOption<QualifiedName> referrerNamespace, ObjectReference referredObject, Unit unit)
        {
            FSharpValueOption<QualifiedName> explicitNamespace = ReferenceExtensions.ExplicitNamespace(referredObject.Reference);
            if (explicitNamespace.IsSome)
            {
                return FSharpList<QualifiedName>.Cons(explicitNamespace.Item, FSharpList<QualifiedName>.Empty);
            }
            // A None FSharpOption is null at runtime, so this is the "referrer has no namespace"
            // case.
            if (referrerNamespace == null)
            {
                return FSharpList<QualifiedName>.Empty;
            }
            return FSharpList<QualifiedName>.Cons(referrerNamespace.Value, referrerUsings);
        }

        /// <summary>
        /// Treats a symbol with no recorded obsolete state as not removed; only union tag 4 counts.
        /// </summary>
        internal static bool IsObsoleteRemoved(IObjectSymbolizerContext input, int osym)
        {
            FSharpOption<ObsoleteState> obsoleteState = input.TryObsoleteState(osym);
            if (obsoleteState == null)
            {
                return false;
            }
            return obsoleteState.Value.Tag == 4;
        }

        /// <summary>
        /// Same lookup as IsObsoleteRemoved, but tests for union tag 1; a symbol with no state is
        /// not pending.
        /// </summary>
        internal static bool IsObsoletePending(IObjectSymbolizerContext input, int osym)
        {
            FSharpOption<ObsoleteState> obsoleteState = input.TryObsoleteState(osym);
            if (obsoleteState == null)
            {
                return false;
            }
            return obsoleteState.Value.Tag == 1;
        }

        /// <summary>
        /// Returns the candidate when its namespace is acceptable for the reference, else
        /// ValueNone. If the referrer has no namespace, a reference without an explicit namespace
        /// accepts any candidate. An explicit namespace must then equal the candidate's namespace
        /// exactly.
        /// </summary>
        internal static FSharpValueOption<int> ResolveInNamespace(FSharpList<QualifiedName> referrerUsings, FSharpOption<QualifiedName> referrerNamespace, ObjectReference referredObject, IObjectSymbolizerContext input, int candidateObject, Unit unit)
        {
            FSharpOption<QualifiedName> candidateNamespace;
            if (referrerNamespace == null)
            {
                FSharpValueOption<QualifiedName> explicitNamespace = ReferenceExtensions.ExplicitNamespace(referredObject.Reference);
                if (explicitNamespace.IsNone)
                {
                    return FSharpValueOption<int>.NewValueSome(candidateObject);
                }
                candidateNamespace = input.Namespace(candidateObject);
                if (candidateNamespace == null)
                {
                    return FSharpValueOption<int>.ValueNone;
                }
                if (explicitNamespace.Item.Equals(candidateNamespace.Value))
                {
                    return FSharpValueOption<int>.NewValueSome(candidateObject);
                }
                return FSharpValueOption<int>.ValueNone;
            }
            // Once the referrer has a namespace, a candidate without one can never match through
            // this path.
            candidateNamespace = input.Namespace(candidateObject);
            if (candidateNamespace == null)
            {
                return FSharpValueOption<int>.ValueNone;
            }
            // If the reference names a namespace explicitly, scopes holds only that namespace, so
            // the referrer's usings play no part.
            FSharpList<QualifiedName> scopes = BuildCandidateScopes(referrerUsings, referrerNamespace, referredObject, null);
            if (ListModule.Exists<QualifiedName>(new NamespaceMatcher(candidateNamespace.Value), scopes))
            {
                return FSharpValueOption<int>.NewValueSome(candidateObject);
            }
            return FSharpValueOption<int>.ValueNone;
        }

        /// <summary>
        /// Reads referrerNamespace.Value unconditionally, so callers must pass Some. Returns
        /// ValueNone rather than choosing when the candidates stay ambiguous.
        /// </summary>
        internal static FSharpValueOption<int> ResolveCandidate(ObsoleteState referrerObsoleteState, FSharpOption<QualifiedName> referrerNamespace, ObjectReference referredObject, IObjectSymbolizerContext input, FSharpFunc<int, bool> isMoved, IEnumerable<int> resultCandidates, Unit unit)
        {
            QualifiedName referrerNamespaceName = referrerNamespace.Value;
            // Caching matters because candidates is filtered several times below. A lazy source
            // such as CandidateResolutionSequence would otherwise re-run its checks and
            // diagnostics on every pass.
            IEnumerable<int> candidates = SeqModule.Cache<int>(resultCandidates);

            FSharpValueOption<int> sameNamespaceResult = FSharpValueOption<int>.ValueNone;
            if (ReferenceExtensions.ExplicitNamespace(referredObject.Reference).IsNone)
            {
                // Only the tag-1 ambiguity outcome, which carries an Item, is taken as a winner.
                // This step is skipped when the reference names its namespace explicitly.
                Ambiguity<int> sameNamespace = Seq.ambiguity<int>(SeqModule.Filter<int>(new SameNamespaceFilter(input, referrerNamespaceName), candidates));
                if (sameNamespace.Tag == 1)
                {
                    sameNamespaceResult = FSharpValueOption<int>.NewValueSome(sameNamespace.Item);
                }
            }
            if (sameNamespaceResult.IsSome)
            {
                return sameNamespaceResult;
            }

            // Applies only when the referrer itself has obsolete tag 1, the same tag
            // IsObsoletePending tests on candidates.
            if (referrerObsoleteState.Tag == 1)
            {
                Ambiguity<int> nonPending = Seq.ambiguity<int>(SeqModule.Filter<int>(new NonPendingObsoleteFilter(input), candidates));
                if (nonPending.Tag == 1)
                {
                    return FSharpValueOption<int>.NewValueSome(nonPending.Item);
                }
                // A tag-2 outcome from the non-pending filter ends the search with no result. Any
                // other non-1 tag falls through to the moved-candidate filter.
                if (nonPending.Tag == 2)
                {
                    return FSharpValueOption<int>.ValueNone;
                }
                Ambiguity<int> moved = Seq.ambiguity<int>(SeqModule.Filter<int>(isMoved, candidates));
                if (moved.Tag == 1)
                {
                    return FSharpValueOption<int>.NewValueSome(moved.Item);
                }
                return FSharpValueOption<int>.ValueNone;
            }

            // For other referrers the cached candidates must hold exactly one element; zero or
            // several both give ValueNone.
            FSharpOption<int> single = SeqModule.TryExactlyOne<int>(candidates);
            if (single == null)
            {
                return FSharpValueOption<int>.ValueNone;
            }
            return FSharpValueOption<int>.NewValueSome(single.Value);
        }

        /// <summary>
        /// Writes one using per call, indented by four spaces and joined with '.' separators. It
        /// returns null, which stands for F# unit. Instance is a shared stateless singleton.
        /// </summary>
        internal sealed class UsingPrinter : FSharpFunc<QualifiedName, Unit>
        {
            internal static readonly UsingPrinter Instance = new UsingPrinter();

            internal UsingPrinter()
            {
            }

            public override Unit Invoke(QualifiedName usng)
            {
                Console.WriteLine("    " + usng.ToAlString(FSharpOption<char>.Some('.')));
                return null;
            }
        }

        /// <summary>
        /// Predicate form of IsObsoletePending, bound to a context so it can be passed to seq
        /// functions.
        /// </summary>
        internal sealed class PendingObsoleteFilter : FSharpFunc<int, bool>
        {
            public IObjectSymbolizerContext input;

            internal PendingObsoleteFilter(IObjectSymbolizerContext input)
            {
                this.input = input;
            }

            public override bool Invoke(int osym)
            {
                return IsObsoletePending(input, osym);
            }
        }

        /// <summary>
        /// Equality predicate that ResolveInNamespace uses with ListModule.Exists to test whether
        /// any scope equals the candidate's namespace.
        /// </summary>
        internal sealed class NamespaceMatcher : FSharpFunc<QualifiedName, bool>
        {
            public QualifiedName candidateObjectNamespace;

            internal NamespaceMatcher(QualifiedName candidateObjectNamespace)
            {
                this.candidateObjectNamespace = candidateObjectNamespace;
            }

            public override bool Invoke(QualifiedName x)
            {
                return x.Equals(candidateObjectNamespace);
            }
        }

        /// <summary>
        /// Lazy filter over candidates. Every enumeration calls Resolve again on each candidate.
        /// The fields only hold the referrer's context and are read, never changed, after
        /// construction.
        /// </summary>
        internal sealed class CandidateResolutionSequence : IEnumerable<int>
        {
            public IObjectSymbolizerContext input;
            public Guid referrerModuleId;
            public FSharpOption<QualifiedName> referrerNamespace;
            public FSharpList<QualifiedName> referrerUsings;
            public ObsoleteState referrerObsoleteState;
            public ObjectType referrerObjectType;
            public ObjectReference referredObject;
            public bool referrerIsUpgradeOrInstallCodeunit;
            public IEnumerable<int> candidates;

            public CandidateResolutionSequence(IObjectSymbolizerContext input, Guid referrerModuleId, FSharpOption<QualifiedName> referrerNamespace, FSharpList<QualifiedName> referrerUsings, ObsoleteState referrerObsoleteState, ObjectType referrerObjectType, ObjectReference referredObject, bool referrerIsUpgradeOrInstallCodeunit, IEnumerable<int> candidates)
            {
                this.input = input;
                this.referrerModuleId = referrerModuleId;
                this.referrerNamespace = referrerNamespace;
                this.referrerUsings = referrerUsings;
                this.referrerObsoleteState = referrerObsoleteState;
                this.referrerObjectType = referrerObjectType;
                this.referredObject = referredObject;
                this.referrerIsUpgradeOrInstallCodeunit = referrerIsUpgradeOrInstallCodeunit;
                this.candidates = candidates;
            }

            /// <summary>
            /// Checks run in order and the first failing one rejects the candidate. Removed
            /// candidates (tag 4) are dropped unless the referrer is itself tag 4, an upgrade or
            /// install codeunit, or a permission set or permission set extension.
            /// </summary>
            private FSharpValueOption<int> Resolve(int candidate)
            {
                if (IsObsoleteRemoved(input, candidate)
                    && referrerObsoleteState.Tag != 4
                    && !referrerIsUpgradeOrInstallCodeunit
                    && referrerObjectType != ObjectType.PermissionSet
                    && referrerObjectType != ObjectType.PermissionSetExtension)
                {
                    return FSharpValueOption<int>.ValueNone;
                }
                // A pending candidate is dropped when the reference has no explicit namespace and
                // the referrer is not itself tag 1. For example, "Customer" skips a pending
                // candidate, while "Ns.Customer" lets it continue to the scope check.
                if (ReferenceExtensions.ExplicitNamespace(referredObject.Reference).IsNone
                    && IsObsoletePending(input, candidate)
                    && referrerObsoleteState.Tag != 1)
                {
                    return FSharpValueOption<int>.ValueNone;
                }
                // Candidates outside the scope known for the referrer's module are rejected before
                // any namespace test.
                if (!input.IsObjectInKnownScope(referrerModuleId, candidate))
                {
                    return FSharpValueOption<int>.ValueNone;
                }
                Reference reference = referredObject.Reference;
                // A reference with tag 0 passes without namespace checks. Any other tag is treated
                // as a NameReference below.
                if (reference.Tag == 0)
                {
                    return FSharpValueOption<int>.NewValueSome(candidate);
                }
                // A one-identifier name may bind to a candidate that has no namespace at all,
                // without consulting usings.
                if (((Reference.NameReference)reference).Item.Identifiers.Length <= 1 && input.Namespace(candidate) == null)
                {
                    return FSharpValueOption<int>.NewValueSome(candidate);
                }
                return ResolveInNamespace(referrerUsings, referrerNamespace, referredObject, input, candidate, null);
            }

            /// <summary>
            /// When ObjectSymbolizer.DIAGNOSTICS_ENABLED is set, prints each candidate's outcome to
            /// the console, whether it was kept or not. Only accepted candidates are yielded, in
            /// the source order.
            /// </summary>
            public IEnumerator<int> GetEnumerator()
            {
                foreach (int candidate in candidates)
                {
                    FSharpValueOption<int> candidateResult = Resolve(candidate);
                    if (ObjectSymbolizer.DIAGNOSTICS_ENABLED)
                    {
                        if (candidateResult.IsSome)
                        {
                            QualifiedObjectReference qoref = input.ObjectReference(candidateResult.Item);
                            Console.WriteLine("candidateResult = ValueSome: " + qoref.FormatQuoted);
                        }
                        else
                        {
                            Console.WriteLine("candidateResult = ValueNone");
                        }
                    }
                    if (candidateResult.IsSome)
                    {
                        yield return candidateResult.Item;
                    }
                }
            }

            /// <summary>
            /// Non-generic enumeration delegates to the typed enumerator, so both run the same
            /// checks.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        /// <summary>
        /// True only for a candidate that is not pending obsolete and whose namespace equals the
        /// referrer's. A candidate without a namespace never passes.
        /// </summary>
        internal sealed class SameNamespaceFilter : FSharpFunc<int, bool>
        {
            public IObjectSymbolizerContext input;
            public QualifiedName referrerNamespace;

            internal SameNamespaceFilter(IObjectSymbolizerContext input, QualifiedName referrerNamespace)
            {
                this.input = input;
                this.referrerNamespace = referrerNamespace;
            }

            public override bool Invoke(int candidate)
            {
                FSharpOption<QualifiedName> candidateNamespace = input.Namespace(candidate);
                if (!IsObsoletePending(input, candidate) && candidateNamespace != null)
                {
                    return candidateNamespace.Value.Equals(referrerNamespace);
                }
                return false;
            }
        }

        /// <summary>
        /// Negation of IsObsoletePending; candidates with no obsolete state pass.
        /// </summary>
        internal sealed class NonPendingObsoleteFilter : FSharpFunc<int, bool>
        {
            public IObjectSymbolizerContext input;

            internal NonPendingObsoleteFilter(IObjectSymbolizerContext input)
            {
                this.input = input;
            }

            public override bool Invoke(int osym)
            {
                return !IsObsoletePending(input, osym);
            }
        }

        /// <summary>
        /// Yields five name/value pairs describing one candidate, for the telemetry event. The
        /// values are computed on enumeration, not at construction. The namespace value is the raw
        /// FSharpOption and may be null.
        /// </summary>
        internal sealed class CandidateTelemetrySequence : IEnumerable<Tuple<string, object>>
        {
            public IObjectSymbolizerContext input;
            public int candidateObject;
            public QualifiedObjectReference qoref;

            public CandidateTelemetrySequence(IObjectSymbolizerContext input, int candidateObject, QualifiedObjectReference qoref)
            {
                this.input = input;
                this.candidateObject = candidateObject;
                this.qoref = qoref;
            }

            public IEnumerator<Tuple<string, object>> GetEnumerator()
            {
                yield return new Tuple<string, object>("candidate.symbol", candidateObject);
                yield return new Tuple<string, object>("candidate.namespace", input.Namespace(candidateObject));
                yield return new Tuple<string, object>("candidate.module_id", input.ModuleId(candidateObject));
                yield return new Tuple<string, object>("candidate.object_type", qoref.Object.Type);
                yield return new Tuple<string, object>("candidate.object_name", ReferenceExtensions.ObjectName(qoref.Object.Reference));
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        /// <summary>
        /// Lazy filter that, unlike CandidateResolutionSequence, ignores obsolete state and scope
        /// and tests only namespaces. It records a telemetry event for each candidate it sees.
        /// </summary>
        internal sealed class CandidateFilterSequence : IEnumerable<int>
        {
            public IObjectSymbolizerContext input;
            public ObjectReference referredObject;
            public Activity activity;
            public IEnumerable<int> candidates;

            public CandidateFilterSequence(IObjectSymbolizerContext input, ObjectReference referredObject, Activity activity, IEnumerable<int> candidates)
            {
                this.input = input;
                this.referredObject = referredObject;
                this.activity = activity;
                this.candidates = candidates;
            }

            /// <summary>
            /// Accepts tag-0 references, and one-identifier names when the candidate has no
            /// namespace. A reference without an explicit namespace is also accepted. An explicit
            /// namespace must equal the candidate's, and a candidate lacking one is rejected.
            /// </summary>
            private bool Matches(int candidate)
            {
                Reference reference = referredObject.Reference;
                if (reference.Tag == 0)
                {
                    return true;
                }
                if (((Reference.NameReference)reference).Item.Identifiers.Length <= 1 && input.Namespace(candidate) == null)
                {
                    return true;
                }
                FSharpValueOption<QualifiedName> explicitNamespace = ReferenceExtensions.ExplicitNamespace(referredObject.Reference);
                if (explicitNamespace.IsNone)
                {
                    return true;
                }
                FSharpOption<QualifiedName> candidateNamespace = input.Namespace(candidate);
                if (candidateNamespace == null)
                {
                    return false;
                }
                return explicitNamespace.Item.Equals(candidateNamespace.Value);
            }

            public IEnumerator<int> GetEnumerator()
            {
                foreach (int candidate in candidates)
                {
                    // The event is added before Matches runs, so rejected candidates are recorded
                    // too. Nothing is recorded when activity is null.
                    if (activity != null)
                    {
                        QualifiedObjectReference qoref = input.ObjectReference(candidate);
                        OpenTelemetryExtensions.AddEvent<object>(activity, "Candidate", new CandidateTelemetrySequence(input, candidate, qoref));
                    }
                    if (Matches(candidate))
                    {
                        yield return candidate;
                    }
                }
            }

            /// <summary>
            /// Non-generic enumeration shares the typed enumerator, including its telemetry side
            /// effects.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
