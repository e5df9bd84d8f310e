/*
 * Turns semantic links and declaration references into lists of prism path steps, which are pairs
 * of a step kind and a name, and compares such lists. tryMemberLinkSteps and tryLinkPrismPath map
 * a single link either to steps or, through tryObjectPrismPath and ry, to a whole path. rj and rl
 * build step lists recursively with a reversed accumulator and return None as soon as one element
 * cannot be converted. ru checks emitted steps against a target list: first exactly through rt,
 * where rs lets data items match by object reference, then through RuMatchesUnqual. rm and ro wrap
 * declaration references taken from a NodePath into DeclarationInObject values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;

namespace Vallavan.Semantics;
#nullable disable
public static partial class PrismPathResolution
{
    /// <summary>
    /// Steps for Link types that single-step when owner is unknown. Returns None for other links.
    /// </summary>
    public static FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>> tryMemberLinkSteps(SemanticAnalysis.Link link)
    {
        // Each member case passes the link's name item through __n9d3aebed79002da700a06ee0 and
        // returns a one-element list. Field, key, variable and parameter links read item;
        // procedure, trigger and property links read item1.
        switch (link.Tag)
        {
            case SemanticAnalysis.Link.Tags.FieldLink:
                {
                    var _fieldLink = (SemanticAnalysis.Link.FieldLink)link;
                    var i = _fieldLink.item;
                    return FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>>.Some(
                        FSharpList<Tuple<PrismPathStepKind, string>>.Cons(
                            new Tuple<PrismPathStepKind, string>(PrismPathStepKind.Field, SyntaxExtensions.__n9d3aebed79002da700a06ee0(i)),
                            FSharpList<Tuple<PrismPathStepKind, string>>.Empty));
                }
            case SemanticAnalysis.Link.Tags.KeyLink:
                {
                    var _keyLink = (SemanticAnalysis.Link.KeyLink)link;
                    var i = _keyLink.item;
                    return FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>>.Some(
                        FSharpList<Tuple<PrismPathStepKind, string>>.Cons(
                            new Tuple<PrismPathStepKind, string>(PrismPathStepKind.Key, SyntaxExtensions.__n9d3aebed79002da700a06ee0(i)),
                            FSharpList<Tuple<PrismPathStepKind, string>>.Empty));
                }
            case SemanticAnalysis.Link.Tags.ProcedureLink:
                {
                    var _procedureLink = (SemanticAnalysis.Link.ProcedureLink)link;
                    var i = _procedureLink.item1;
                    return FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>>.Some(
                        FSharpList<Tuple<PrismPathStepKind, string>>.Cons(
                            new Tuple<PrismPathStepKind, string>(PrismPathStepKind.Procedure, SyntaxExtensions.__n9d3aebed79002da700a06ee0(i)),
                            FSharpList<Tuple<PrismPathStepKind, string>>.Empty));
                }
            case SemanticAnalysis.Link.Tags.TriggerLink:
                {
                    var _triggerLink = (SemanticAnalysis.Link.TriggerLink)link;
                    var i = _triggerLink.item1;
                    return FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>>.Some(
                        FSharpList<Tuple<PrismPathStepKind, string>>.Cons(
                            new Tuple<PrismPathStepKind, string>(PrismPathStepKind.Trigger, SyntaxExtensions.__n9d3aebed79002da700a06ee0(i)),
                            FSharpList<Tuple<PrismPathStepKind, string>>.Empty));
                }
            case SemanticAnalysis.Link.Tags.VariableLink:
                {
                    var _variableLink = (SemanticAnalysis.Link.VariableLink)link;
                    var i = _variableLink.item;
                    return FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>>.Some(
                        FSharpList<Tuple<PrismPathStepKind, string>>.Cons(
                            new Tuple<PrismPathStepKind, string>(PrismPathStepKind.Variable, SyntaxExtensions.__n9d3aebed79002da700a06ee0(i)),
                            FSharpList<Tuple<PrismPathStepKind, string>>.Empty));
                }
            case SemanticAnalysis.Link.Tags.ParameterLink:
                {
                    var _parameterLink = (SemanticAnalysis.Link.ParameterLink)link;
                    var i = _parameterLink.item;
                    return FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>>.Some(
                        FSharpList<Tuple<PrismPathStepKind, string>>.Cons(
                            new Tuple<PrismPathStepKind, string>(PrismPathStepKind.Parameter, SyntaxExtensions.__n9d3aebed79002da700a06ee0(i)),
                            FSharpList<Tuple<PrismPathStepKind, string>>.Empty));
                }
            case SemanticAnalysis.Link.Tags.PropertyLink:
                {
                    var _propertyLink = (SemanticAnalysis.Link.PropertyLink)link;
                    var i = _propertyLink.item1;
                    return FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>>.Some(
                        FSharpList<Tuple<PrismPathStepKind, string>>.Cons(
                            new Tuple<PrismPathStepKind, string>(PrismPathStepKind.Property, SyntaxExtensions.__n9d3aebed79002da700a06ee0(i)),
                            FSharpList<Tuple<PrismPathStepKind, string>>.Empty));
                }
            // The event case gives two steps in a fixed order: a Variable step from item1 first,
            // then an Event step from item2.
            case SemanticAnalysis.Link.Tags.EventLink:
                {
                    var _eventLink = (SemanticAnalysis.Link.EventLink)link;
                    var i = _eventLink.item1;
                    var i_ = _eventLink.item2;
                    return FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>>.Some(
                        FSharpList<Tuple<PrismPathStepKind, string>>.Cons(
                            new Tuple<PrismPathStepKind, string>(PrismPathStepKind.Variable, SyntaxExtensions.__n9d3aebed79002da700a06ee0(i)),
                            FSharpList<Tuple<PrismPathStepKind, string>>.Cons(
                                new Tuple<PrismPathStepKind, string>(PrismPathStepKind.Event, SyntaxExtensions.__n9d3aebed79002da700a06ee0(i_)),
                                FSharpList<Tuple<PrismPathStepKind, string>>.Empty)));
                }
            // Any other tag gives null, which is how F# None appears in C#. That includes the two
            // external link tags, which tryLinkPrismPath handles itself.
            default:
                return null;
        }
    }

    /// <summary>
    /// Builds a full prism path for a link. Only the two external link kinds carry their own owner
    /// object, so only they work without ownerFallback.
    /// </summary>
    public static FSharpOption<Vallavan.Syntax.PrismPath> tryLinkPrismPath(
            SemanticAnalysis.Link link,
            FSharpFunc<ObjectReference, string> resolveObjectName,
            FSharpOption<Tuple<ObjectReference, string>> ownerFallback)
    {
        switch (link.Tag)
        {
            // The object's display name comes from the caller's resolveObjectName. The path is
            // then built for the object itself, so no member steps are added.
            case SemanticAnalysis.Link.Tags.ExternalObjectLink:
                {
                    var _externalObjectLink = (SemanticAnalysis.Link.ExternalObjectLink)link;
                    var objRef = _externalObjectLink.item1.Object;
                    return tryObjectPrismPath(objRef, resolveObjectName.Invoke(objRef));
                }
            // The external reference is split into its object (eux.Object) and its inner link
            // (euy). Both are handed to ry together with the resolved name.
            case SemanticAnalysis.Link.Tags.ExternalReferenceLink:
                {
                    var _externalReferenceLink = (SemanticAnalysis.Link.ExternalReferenceLink)link;
                    var extObj = _externalReferenceLink.item.eux.Object;
                    var name = resolveObjectName.Invoke(extObj);
                    var innerLink = _externalReferenceLink.item.euy;
                    return ry(extObj, name, innerLink);
                }
            // Every other link needs an owner supplied from outside. If ownerFallback is None, the
            // result is None.
            default:
                if (ownerFallback == null)
                {
                    return null;
                }
                else
                {
                    // The fallback's (object, name) pair takes the place of the external object
                    // and its name, and the original link is passed to ry unchanged.
                    var i_ = ownerFallback;
                    return ry(i_.Value.Item1, i_.Value.Item2, link);
                }
        }
    }

    /// <summary>
    /// Converts declaration references to (reference, step) pairs through declSteps. It returns
    /// None if any reference has no steps or has a step that fails Isskipsegment. Each reference's
    /// steps are reversed and prepended to acc, and acc is reversed once at the end. For example,
    /// with rest [A;B], A giving [a1;a2] and B giving [b1], acc becomes [(A,a2);(A,a1)] and then
    /// [(B,b1);(A,a2);(A,a1)]. The final result is [(A,a1);(A,a2);(B,b1)].
    /// </summary>
    internal static FSharpOption<FSharpList<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>>> rj(
            FSharpList<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>> acc,
            FSharpList<SemanticAnalysis.DeclarationReference> rest)
    {
        // TailOrNull is null only for the empty F# list, so this ends the recursion. An empty rest
        // gives Some of the empty list.
        if (rest.TailOrNull is null)
        {
            return FSharpOption<FSharpList<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>>>.Some(
                ListModule.Reverse(acc));
        }
        else
        {
            var tailOfList = rest;
            var t = tailOfList.TailOrNull;
            var d = tailOfList.HeadOrDefault;
            var mSteps = declSteps(d);
            if (mSteps is null)
            {
                return null;
            }
            else
            {
                var i = mSteps;
                var steps = i.Value;
                var isSkipSegment = ListModule.ForAll(
                    FSharpFunc<Tuple<PrismPathStepKind, string>, bool>.FromConverter(Isskipsegment),
                    steps);
                // One step that fails Isskipsegment rejects the whole list, not just this
                // reference. A reference whose steps are Some of an empty list passes ForAll and
                // adds nothing.
                if (!isSkipSegment)
                {
                    return null;
                }
                else
                {
                    return rj(
                        Microsoft.FSharp.Core.Operators.op_Append(
                            ListModule.Reverse(ListModule.Map(
                                FSharpFunc<Tuple<PrismPathStepKind, string>, Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>>.FromConverter(
                                    step => new Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>(d, step)),
                                steps)),
                            acc),
                        t);
                }
            }
        }
    }

    /// <summary>
    /// Turns PrismPathStep values into (Kind, name) pairs with the same accumulate-and-reverse
    /// scheme, so the input order is kept. Empty input gives Some of the empty list.
    /// </summary>
    internal static FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>> rl(
            FSharpList<Tuple<PrismPathStepKind, string>> acc,
            FSharpList<PrismPathStep> rest)
    {
        if (rest.TailOrNull is null)
        {
            return FSharpOption<FSharpList<Tuple<PrismPathStepKind, string>>>.Some(ListModule.Reverse(acc));
        }
        else
        {
            var tailOfList = rest;
            var t = tailOfList.TailOrNull;
            var d = tailOfList.HeadOrDefault;

            PrismPathStepValue rPrismPathStepValue;

            {
                var i = d;
                rPrismPathStepValue = i.Value;
            }

            // A step whose Value is any other PrismPathStepValue case makes the whole conversion
            // return None, even if later steps are names.
            if (!(rPrismPathStepValue is PrismPathStepValue.Name))
            {
                return null;
            }
            else
            {
                var _r = (PrismPathStepValue.Name)rPrismPathStepValue;
                var n = _r.Value;
                var p = d;
                return rl(
                    FSharpList<Tuple<PrismPathStepKind, string>>.Cons(new Tuple<PrismPathStepKind, string>(p.Kind, n), acc),
                    t);
            }
        }
    }

    /// <summary>
    /// Context references come from the parent path (ctx.TryUp), filtered by Shouldbeincontext. At
    /// a path with no parent, TryUp is None and the context is empty. range is passed through
    /// unchanged.
    /// </summary>
    internal static DeclarationInObject rm(SemanticAnalysis.NodePath ctx, SemanticAnalysis.DeclarationReference declRef, FSharpList<Position> range)
    {
        var m = ctx.TryUp;

        return new DeclarationInObject(declRef, m is null ? FSharpList<SemanticAnalysis.DeclarationReference>.Empty : ListModule.Filter(FSharpFunc<SemanticAnalysis.DeclarationReference, bool>.FromConverter(Shouldbeincontext), m.Value.DeclarationReferences()), range);
    }

    /// <summary>
    /// Only position declaration references count. The last one becomes the declaration, and the
    /// ones before it, in their original order, become its context. For example, [P1;X;P2;P3],
    /// where X is not a position reference, filters to [P1;P2;P3] and reverses to [P3;P2;P1]. That
    /// gives the declaration P3 with the context [P1;P2]. The result holds at most one item.
    /// </summary>
    internal static IEnumerable<DeclarationInObject> ro(SemanticAnalysis.NodePath ctx, FSharpList<Position> range)
    {
        var m = ListModule.Filter(FSharpFunc<SemanticAnalysis.DeclarationReference, bool>.FromConverter(declRef => declRef.IsPositionDeclarationReference), ctx.DeclarationReferences());

        var m_ = ListModule.Reverse(m);

        // If ctx has no position reference, the result is an empty sequence rather than None.
        if (m_.TailOrNull is null)
        {
            return SeqModule.Empty<DeclarationInObject>();
        }
        else
        {
            var ul = m_;
            var l = ul.TailOrNull;
            var dr = ul.HeadOrDefault;

            return SeqModule.Singleton(new DeclarationInObject(dr, ListModule.Reverse(l), range));
        }
    }

    /// <summary>
    /// Checks whether the innermost step of ctx is the symbol described by kind, level, nameOpt and
    /// props. Only tags 36 (ReportColumnStep) and 35 (ReportDataItemStep) can match.
    /// </summary>
    internal static bool rq(WorkspaceSymbolIndex index, SemanticAnalysis.NodePath ctx, int header0, FSharpOption<int> level, string kind, FSharpOption<Identifier> nameOpt, Property props)
    {
        switch (ctx.Tag)
        {
            case 36:
                {
                    var _reportColumnStep = (SemanticAnalysis.NodePath.ReportColumnStep)ctx;
                    var column = _reportColumnStep.item;
                    // A column matches when kind is "Column" and the node name equals the name
                    // passed through __n9d3aebed79002da700a06ee0. When nameOpt is None, the
                    // comparison is Some against None, so it is false.
                    return string.Equals(kind, "Column")
                        && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(
                            FSharpOption<string>.Some(column.Node.Name),
                            nameOpt is null ? null : FSharpOption<string>.Some(SyntaxExtensions.__n9d3aebed79002da700a06ee0(nameOpt.Value)));
                }
            case 35:
                {
                    var _reportDataItemStep = (SemanticAnalysis.NodePath.ReportDataItemStep)ctx;
                    var dataItem = _reportDataItemStep.item;
                    var dataItem_ = dataItem.Node;
                    var name = nameOpt is null ? null : FSharpOption<string>.Some(SyntaxExtensions.__n9d3aebed79002da700a06ee0(nameOpt.Value));
                    // If props has a "DataItemTable" entry, the name to compare is the one
                    // dataItemNameOrTableName gives for the index, the name and that table.
                    // Otherwise the formatted name is used as it is.
                    var dataItemTable = Vallavan.Syntax.Extensions.SyntaxExtensions.__ned784e8c055d1434de47a3ad(props, "DataItemTable");
                    var dataItemTable_ = dataItemTable is null
                        ? name
                        : NodePathContextBuilder.dataItemNameOrTableName(index, name, dataItemTable.Value);
                    // A data item also needs kind "DataItem" and level None; any level value
                    // rejects it.
                    return string.Equals(kind, "DataItem") && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<int>>(null, level)
                        && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(FSharpOption<string>.Some(dataItem_.Identifier.Name), dataItemTable_);
                }
            default:
                return
                    false;
        }
    }

    /// <summary>
    /// Returns aap only when the tag of aaq is 1. Otherwise it returns None.
    /// </summary>
    internal static FSharpOption<string> rr(SemanticAnalysis.QualifiedStepName stepName)
    {
        var m = stepName.aaq;

        if (m.Tag == 1)
        {
            return FSharpOption<string>.Some(stepName.aap);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Lets a data item declaration match a step value that is the Format text of its object
    /// reference. This holds only if the declaration's name equals the name that
    /// NodePathContextBuilder derives for that object reference when no explicit name is given.
    /// </summary>
    internal static bool rs(WorkspaceSymbolIndex index, SemanticAnalysis.DeclarationReference dr, string value)
    {
        // An ExternalReference is compared through its inner reference, item2, so external and
        // local data items follow the same rules.
        var dr_ =
            dr is SemanticAnalysis.DeclarationReference.ExternalReference
                ? ((SemanticAnalysis.DeclarationReference.ExternalReference)dr).item2
                : dr;

        switch (dr_.Tag)
        {
            case SemanticAnalysis.DeclarationReference.Tags.ReportDataItemDeclarationReference:
                {
                    var _dr1 = (SemanticAnalysis.DeclarationReference.ReportDataItemDeclarationReference)dr_;
                    var name = _dr1.item1;
                    var objRef = _dr1.item2;
                    // A name or object reference that is None (null) makes this false before
                    // Format is read.
                    return
                        name is not null
                        && objRef is not null
                        && string.Equals(value, objRef.Value.Format)
                        && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(
                            NodePathContextBuilder.dataItemNameOrTableName(index, null, objRef.Value),
                            FSharpOption<string>.Some(name.Value));
                }
            case SemanticAnalysis.DeclarationReference.Tags.DataportDataItemDeclarationReference:
                {
                    var _dr1 = (SemanticAnalysis.DeclarationReference.DataportDataItemDeclarationReference)dr_;
                    var name = _dr1.item1;
                    var objRef = _dr1.item2;
                    return
                        name is not null
                        && objRef is not null
                        && string.Equals(value, objRef.Value.Format)
                        && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(
                            NodePathContextBuilder.dataItemNameOrTableName(index, null, objRef.Value),
                            FSharpOption<string>.Some(name.Value));
                }
            // Query data items derive the expected name with queryDataItemName instead of
            // dataItemNameOrTableName. Otherwise the check is the same as for report and dataport
            // items.
            case SemanticAnalysis.DeclarationReference.Tags.QueryDataItemDeclarationReference:
                {
                    var _dr1 = (SemanticAnalysis.DeclarationReference.QueryDataItemDeclarationReference)dr_;
                    var name = _dr1.item1;
                    var objRef = _dr1.item2;
                    return
                        name is not null
                        && objRef is not null
                        && string.Equals(value, objRef.Value.Format)
                        && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(
                            NodePathContextBuilder.queryDataItemName(index, null, objRef.Value),
                            FSharpOption<string>.Some(name.Value));
                }
            // Any other kind of declaration can match only by equal names, in rt.
            default:
                return
                    false;
        }
    }

    /// <summary>
    /// Compares one emitted (reference, (kind, name)) pair with one target (kind, name). The kinds
    /// must be equal. Then equal names match, and differing names fall back to rs with the target's
    /// name as the value.
    /// </summary>
    internal static bool rt<TKind>(
            WorkspaceSymbolIndex index,
            Tuple<Tuple<SemanticAnalysis.DeclarationReference, Tuple<TKind, string>>, Tuple<TKind, string>> tupledArg)
    {
        var dr = tupledArg.Item1;
        var si = tupledArg.Item2;
        var iO = dr.Item2.Item2;
        var o = dr.Item2.Item1;
        var dr_ = dr.Item1;
        var iO_ = si.Item2;
        var o_ = si.Item1;

        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(o, o_))
        {
            if (string.Equals(iO, iO_))
            {
                return true;
            }
            else
            {
                return rs(index, dr_, iO_);
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Grades emitted steps against a target as Exact, Unqualified or NoMatch. For example, a
    /// target [(Variable,"Cust");(Field,"Name")] against two emitted steps with the same kinds and
    /// names is Exact. Against three emitted steps it is NoMatch without any step being compared.
    /// </summary>
    internal static StepMatch ru(
            WorkspaceSymbolIndex index,
            FSharpList<Tuple<PrismPathStepKind, string>> target,
            FSharpList<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>> emitted)
    {
        // The length check is needed because ListModule.Zip throws when its lists differ in
        // length.
        if (emitted.Length != target.Length)
        {
            return StepMatch.NoMatch;
        }
        else
        {
            var zip = ListModule.Zip(emitted, target);

            // The Exact test runs first, so a list that would pass both tests is graded Exact.
            // RuMatchesUnqual is tried only when some pair fails rt.
            return ListModule.ForAll(
                    FSharpFunc<Tuple<Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, string>>, Tuple<PrismPathStepKind, string>>, bool>.FromConverter(
                        pair => rt(index, pair)),
                    zip)
                ? StepMatch.Exact
                : ListModule.ForAll(new RuMatchesUnqual(index), zip)
                ? StepMatch.Unqualified
                : StepMatch.NoMatch;
        }
    }

    /// <summary>
    /// Generic over TValue because only the declaration reference and the step kind are read. The
    /// step's value is never looked at.
    /// </summary>
    internal static bool rv<TValue>(Tuple<SemanticAnalysis.DeclarationReference, Tuple<PrismPathStepKind, TValue>> tupledArg)
    {
        var dr = tupledArg.Item1;
        var kind = tupledArg.Item2.Item1;
        var dr_ =
            dr is SemanticAnalysis.DeclarationReference.ExternalReference
                ? ((SemanticAnalysis.DeclarationReference.ExternalReference)dr).item2
                : dr;

        // True only for a variable declaration, after any ExternalReference is unwrapped, that
        // is emitted as a Variable step.
        return dr_.Tag == SemanticAnalysis.DeclarationReference.Tags.VariableDeclarationReference && kind == PrismPathStepKind.Variable;
    }
#nullable restore
}
