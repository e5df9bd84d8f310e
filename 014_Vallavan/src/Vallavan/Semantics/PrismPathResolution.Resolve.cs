using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    /// <summary>Why a Prism Path did not resolve to a declaration.</summary>
    [Serializable]
    public sealed class PrismPathResolutionError : IEquatable<PrismPathResolutionError>
    {
        public static class Tags
        {
            public const int ObjectNotFound = 0;
            public const int ObjectNotLoaded = 1;
            public const int DeclarationNotFound = 2;
            public const int EntryPointNotFound = 3;
        }

        PrismPathResolutionError(int tag) { Tag = tag; }

        public int Tag { get; }

        /// <summary>The first step names no object of the workspace.</summary>
        public static PrismPathResolutionError ObjectNotFound { get; } = new PrismPathResolutionError(Tags.ObjectNotFound);
        /// <summary>The object is known but its source could not be loaded.</summary>
        public static PrismPathResolutionError ObjectNotLoaded { get; } = new PrismPathResolutionError(Tags.ObjectNotLoaded);
        /// <summary>No declaration of the object matches the member steps.</summary>
        public static PrismPathResolutionError DeclarationNotFound { get; } = new PrismPathResolutionError(Tags.DeclarationNotFound);
        /// <summary>The member steps match several declarations only loosely, so none can be picked.</summary>
        public static PrismPathResolutionError EntryPointNotFound { get; } = new PrismPathResolutionError(Tags.EntryPointNotFound);

        public bool IsObjectNotFound => Tag == Tags.ObjectNotFound;
        public bool IsObjectNotLoaded => Tag == Tags.ObjectNotLoaded;
        public bool IsDeclarationNotFound => Tag == Tags.DeclarationNotFound;
        public bool IsEntryPointNotFound => Tag == Tags.EntryPointNotFound;

        public bool Equals(PrismPathResolutionError other) => other is not null && other.Tag == Tag;
        public override bool Equals(object obj) => Equals(obj as PrismPathResolutionError);
        public override int GetHashCode() => Tag;

        public override string ToString() => Tag switch
        {
            Tags.ObjectNotFound => "ObjectNotFound",
            Tags.ObjectNotLoaded => "ObjectNotLoaded",
            Tags.DeclarationNotFound => "DeclarationNotFound",
            _ => "EntryPointNotFound",
        };
    }

    public static partial class SemanticAnalysis
    {
        /// <summary>The path-step kind of an XmlPort element of the given element and source kind; None for a pair without one.</summary>
        public static FSharpOption<PrismPathStepKind> tryXmlPortStepKind(XmlPortElementKind elementKind, XmlPortSourceKind sourceKind) =>
            (elementKind, sourceKind) switch
            {
                (XmlPortElementKind.Element, XmlPortSourceKind.Table) => FSharpOption<PrismPathStepKind>.Some(PrismPathStepKind.TableElement),
                (XmlPortElementKind.Element, XmlPortSourceKind.Text) => FSharpOption<PrismPathStepKind>.Some(PrismPathStepKind.TextElement),
                (XmlPortElementKind.Element, XmlPortSourceKind.Field) => FSharpOption<PrismPathStepKind>.Some(PrismPathStepKind.FieldElement),
                (XmlPortElementKind.Attribute, XmlPortSourceKind.Text) => FSharpOption<PrismPathStepKind>.Some(PrismPathStepKind.TextAttribute),
                (XmlPortElementKind.Attribute, XmlPortSourceKind.Field) => FSharpOption<PrismPathStepKind>.Some(PrismPathStepKind.FieldAttribute),
                _ => null,
            };
    }

    public static partial class PrismPathResolution
    {
        /// <summary>A step can stand in a path only when it has a name.</summary>
        internal static bool Isskipsegment(Tuple<PrismPathStepKind, string> step) => hasName(step);

        /// <summary>A declaration around another one belongs to its context when it gives path steps.</summary>
        internal static bool Shouldbeincontext(SemanticAnalysis.DeclarationReference declRef) => declSteps(declRef) != null;

        /// <summary>
        /// The steps of the containers (outermost first) followed by the declaration's own steps, each
        /// paired with the declaration that gives it; None when any of them gives no usable step.
        /// </summary>
        internal static FSharpOption<FSharpList<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>>> tryDeclStepChain(
            FSharpList<SemanticAnalysis.DeclarationReference> containers, SemanticAnalysis.DeclarationReference declRef)
        {
            var outer = rj(FSharpList<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>>.Empty, containers);
            var own = declSteps(declRef);
            if (outer == null || own == null)
                return null;
            var ownPaired = ListModule.Map(
                FSharpFunc<Tuple<PrismPathStepKind, string>, Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>>.FromConverter(
                    step => new Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>(declRef, step)),
                own.Value);
            return FSharpOption<FSharpList<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>>>.Some(
                ListModule.Append(outer.Value, ownPaired));
        }

        /// <summary>The (kind, name) steps that lead from the object to the declaration; None when a step is missing.</summary>
        public static FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>> tryDeclPrismPathStepChain(
            FSharpList<SemanticAnalysis.DeclarationReference> containers, SemanticAnalysis.DeclarationReference declRef)
        {
            var chain = tryDeclStepChain(containers, declRef);
            if (chain == null)
                return null;
            return FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>>.Some(
                ListModule.Map(FSharpFunc<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>, Tuple<PrismPathStepKind, string>>.FromConverter(p => p.Item2), chain.Value));
        }

        internal static StepMatch stepMatch(WorkspaceSymbolIndex index,
            FSharpList<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>> emitted,
            FSharpList<Tuple<PrismPathStepKind, string>> target) => ru(index, target, emitted);

        /// <summary>The position key of the matched declaration, or its range start when it has no key.</summary>
        internal static FSharpChoice<ValueTuple<string, int>, FSharpOption<int>> rw(DeclarationInObject d)
        {
            var key = tryDeclarationPositionKey(d.Declaration);
            if (key.IsValueSome)
                return FSharpChoice<ValueTuple<string, int>, FSharpOption<int>>.NewChoice1Of2(key.Item);
            return FSharpChoice<ValueTuple<string, int>, FSharpOption<int>>.NewChoice2Of2(
                d.Range.IsEmpty ? null : FSharpOption<int>.Some(d.Range.Head.StartIndex));
        }

        /// <summary>
        /// Steps that match when kinds are equal and names differ only in case (the looser test of
        /// <see cref="ru"/>).
        /// </summary>
        [Serializable]
        internal sealed class RuMatchesUnqual : FSharpFunc<Tuple<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>, Tuple<PrismPathStepKind, string>>, bool>
        {
            internal readonly WorkspaceSymbolIndex index;
            internal RuMatchesUnqual(WorkspaceSymbolIndex index) { this.index = index; }

            public override bool Invoke(Tuple<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>, Tuple<PrismPathStepKind, string>> pair)
            {
                var emitted = pair.Item1.Item2;
                var target = pair.Item2;
                return emitted.Item1 == target.Item1
                    && (string.Equals(emitted.Item2, target.Item2, StringComparison.OrdinalIgnoreCase) || rs(index, pair.Item1.Item1, target.Item2));
            }
        }

        /// <summary>
        /// Finds the declaration a Prism Path names, with its source range. The first step names the
        /// object (looked up in the store), the other steps the declaration inside it. An object-only
        /// path gives Ok None.
        /// </summary>
        public static FSharpResult<FSharpOption<Tuple<SemanticAnalysis.DeclarationReference, FSharpList<Position>>>, PrismPathResolutionError> resolveWithRange(
            Vallavan.Syntax.PrismPath path, ObjectIndexStore store, WorkspaceSymbolIndex symbols)
        {
            var steps = path.Steps;
            var objRef = steps.IsEmpty ? null : objectReferenceFromStep(steps.Head);
            if (objRef == null || !store.Lookup(objRef.Value))
                return FSharpResult<FSharpOption<Tuple<SemanticAnalysis.DeclarationReference, FSharpList<Position>>>, PrismPathResolutionError>.NewError(PrismPathResolutionError.ObjectNotFound);
            if (steps.Tail.IsEmpty)
                return FSharpResult<FSharpOption<Tuple<SemanticAnalysis.DeclarationReference, FSharpList<Position>>>, PrismPathResolutionError>.NewOk(null);
            NavObject navObject;
            try
            {
                navObject = store.Load(objRef.Value);
            }
            catch (Exception)
            {
                return FSharpResult<FSharpOption<Tuple<SemanticAnalysis.DeclarationReference, FSharpList<Position>>>, PrismPathResolutionError>.NewError(PrismPathResolutionError.ObjectNotLoaded);
            }
            var target = rl(FSharpList<Tuple<PrismPathStepKind, string>>.Empty, steps.Tail);
            if (target == null)
                return FSharpResult<FSharpOption<Tuple<SemanticAnalysis.DeclarationReference, FSharpList<Position>>>, PrismPathResolutionError>.NewError(PrismPathResolutionError.DeclarationNotFound);
            var matches = new List<Tuple<StepMatch, DeclarationInObject>>();
            foreach (var d in enumerateDeclarationReferences(navObject, symbols))
            {
                if (!isResolvable(d.Declaration))
                    continue;
                var m = tryMatchDeclaration(symbols, target.Value, d);
                if (m != null)
                    matches.Add(m.Value);
            }
            // An exact match wins; loose matches count only when they name one declaration.
            var exact = matches.Find(isExactMatch);
            var chosen = exact ?? (matches.Count == 1 ? matches[0] : null);
            if (chosen == null)
                return FSharpResult<FSharpOption<Tuple<SemanticAnalysis.DeclarationReference, FSharpList<Position>>>, PrismPathResolutionError>.NewError(
                    matches.Count == 0 ? PrismPathResolutionError.DeclarationNotFound : PrismPathResolutionError.EntryPointNotFound);
            var found = chosen.Item2;
            return FSharpResult<FSharpOption<Tuple<SemanticAnalysis.DeclarationReference, FSharpList<Position>>>, PrismPathResolutionError>.NewOk(
                FSharpOption<Tuple<SemanticAnalysis.DeclarationReference, FSharpList<Position>>>.Some(
                    new Tuple<SemanticAnalysis.DeclarationReference, FSharpList<Position>>(found.Declaration, found.Range)));
        }

        /// <summary>As <see cref="resolveWithRange"/>, without the range.</summary>
        public static FSharpResult<FSharpOption<SemanticAnalysis.DeclarationReference>, PrismPathResolutionError> resolve(
            Vallavan.Syntax.PrismPath path, ObjectIndexStore store, WorkspaceSymbolIndex symbols)
        {
            var r = resolveWithRange(path, store, symbols);
            if (r.IsError)
                return FSharpResult<FSharpOption<SemanticAnalysis.DeclarationReference>, PrismPathResolutionError>.NewError(r.ErrorValue);
            return FSharpResult<FSharpOption<SemanticAnalysis.DeclarationReference>, PrismPathResolutionError>.NewOk(
                r.ResultValue == null ? null : FSharpOption<SemanticAnalysis.DeclarationReference>.Some(r.ResultValue.Value.Item1));
        }

        /// <summary>The declaration of a property (or other positioned name) met at a node.</summary>
        internal static DeclarationInObject rn(SemanticAnalysis.NodePath ctx, string name, FSharpList<Position> range) =>
            rm(ctx, SemanticAnalysis.DeclarationReference.NewPositionDeclarationReference(new Identifier(name, range.IsEmpty ? Position.Empty : range.Head)), range);

        /// <summary>The path of an object: its kind step and name; None for object types with no path kind.</summary>
        internal static FSharpOption<Vallavan.Syntax.PrismPath> tryObjectPrismPath(ObjectReference objRef, string name)
        {
            PrismPathStepKind kind;
            switch (objRef.Type)
            {
                case ObjectType.Table: kind = PrismPathStepKind.Table; break;
                case ObjectType.Page: kind = PrismPathStepKind.Page; break;
                case ObjectType.Report: kind = PrismPathStepKind.Report; break;
                case ObjectType.Codeunit: kind = PrismPathStepKind.Codeunit; break;
                case ObjectType.Query: kind = PrismPathStepKind.Query; break;
                case ObjectType.XmlPort: kind = PrismPathStepKind.XmlPort; break;
                default: return null;
            }
            return FSharpOption<Vallavan.Syntax.PrismPath>.Some(Vallavan.Syntax.PrismPath.Object(kind, name));
        }

        /// <summary>The path of a member link under its object; None when the object or the link gives no steps.</summary>
        internal static FSharpOption<Vallavan.Syntax.PrismPath> ry(ObjectReference objRef, string name, SemanticAnalysis.Link link)
        {
            var objectPath = tryObjectPrismPath(objRef, name);
            var memberSteps = tryMemberLinkSteps(link);
            if (objectPath == null || memberSteps == null)
                return null;
            return FSharpOption<Vallavan.Syntax.PrismPath>.Some(buildPath(objectPath.Value, memberSteps.Value));
        }
    }
}
