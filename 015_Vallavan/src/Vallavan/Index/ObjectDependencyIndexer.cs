/*
 * Collects the dependencies of one parsed object by folding its syntax tree once, using a combiner
 * set in which most slots keep their defaults and selected slots are replaced by closures that
 * append to a list supplied by the caller. BuildResults is the entry point. It takes the default
 * context-and-Unit combiners, rebuilds each combiner group with the replacements in their fixed
 * constructor positions, and runs the fold with the dependency context builder. Because the
 * accumulator is Unit, the callbacks read only the Source of each folded child, and the results
 * list they close over is the only state they share. Expression rules inspect binary operators for
 * scope references, integer object ids in calls and is/as interface names. Declaration rules turn
 * variable, parameter, return, field, property, page, report, query, XML port and object-header
 * syntax into typed dependency entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Vallavan.Syntax;
using Vallavan.Folder;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

using Core = Microsoft.FSharp.Core;
/// <summary>
/// Index for object dependencies - what other objects does each object depend upon?
/// </summary>
[Core.RequireQualifiedAccess]
public static class ObjectDependencyIndexer
{
    /// <summary>
    /// Context builder passed to the fold in BuildResults. It decides which identifier list each
    /// callback receives as ctx, and CollectIdentifierDependencies uses that list as the tail of a
    /// qualified name.
    /// </summary>
    public static Folder.ContextBuilder.SyntaxFolder<FSharpList<Identifier>> contextBuilder => GraphTraversal.FolderContexts.DependencyContext;

    /// <summary>
    /// Identity-context builder exposed inside the assembly. BuildResults does not use it and folds
    /// with contextBuilder instead.
    /// </summary>
    internal static Folder.ContextBuilder.SyntaxFolder<FSharpList<Identifier>> SecondaryContextBuilder => GraphTraversal.FolderContexts.IdentityContext;

    /// <summary>
    /// Context step for expressions. A Scope operator passes the incoming identifier list through
    /// unchanged. A Dot whose right operand is a plain identifier pushes that identifier onto the
    /// front. Every other expression resets the list to empty, including a Dot with a
    /// non-identifier right side. Example: with ids = [a], the expression `x.b` yields [b, a],
    /// while `x.f()` yields [], because its right side is a call. The curried FSharpFunc shape lets
    /// F# fold code apply it to one argument at a time.
    /// </summary>
    internal static readonly FSharpFunc<Expression, FSharpFunc<FSharpList<Identifier>, FSharpList<Identifier>>> fExp = FuncConvert.FromFunc((Expression exp, FSharpList<Identifier> ids) =>
    {
        // Only binary operators can keep or extend the context; every other expression kind falls
        // straight to the empty result at the end.
        if (exp.IsBinaryOp)
        {
            // The BinaryOp case carries a three-part tuple: Item2 is the operator and Item3 the
            // right operand. The left operand, Item1, plays no part in the context.
            var t = ((Expression.BinaryOp)exp).Item;
            var op = t.Item2;
            var r = t.Item3;
            // Scope keeps the list unchanged, so a `::` between two parts does not disturb the
            // context built so far.
            if (op == BinaryOperator.Scope)
            {
                return ids;
            }
            else if (op == BinaryOperator.Dot && r.IsIdentifier)
            {
                // Cons prepends, so the most recently seen member identifier comes first in the
                // list.
                return FSharpList<Identifier>.Cons(((Expression.Identifier)r).Item, ids);
            }
        }
        // Reached by non-binary expressions and by binary operators other than Scope and Dot with
        // an identifier. The empty list discards any context built up to this point.
        return FSharpList<Identifier>.Empty;
    });

    /// <summary>The context step for expressions in the dependency fold (fExp).</summary>
    internal static class BinaryOpIdentifierExtractor
    {
        /// <summary>
        /// Returns the fExp field itself, under a name that describes its role in the dependency
        /// fold.
        /// </summary>
        internal static FSharpFunc<Expression, FSharpFunc<FSharpList<Identifier>, FSharpList<Identifier>>> Instance => fExp;
    }

    /// <summary>
    /// Handles the two sides of a `::` expression: matchValue is the left identifier and e2acc the
    /// folded right operand. If the left identifier does not resolve to a built-in data type, its
    /// name is recorded as a potential enum reference and nothing more happens. Otherwise, when the
    /// right side is a plain identifier, that identifier is prepended to ctx to form a qualified
    /// name, and the data type decides whether the name denotes an object. unitVar is not read, and
    /// the only caller passes null.
    /// </summary>
    internal static void CollectIdentifierDependencies(List<ObjectDependencyResult> results, FSharpList<Identifier> ctx, Folded<Expression, Unit> e2acc, Expression matchValue, Unit unitVar)
    {
        var id = ((Expression.Identifier)matchValue).Item;
        // The lookup returns an F# option. None is represented as null, which is why the check
        // below compares with null instead of using IsNone.
        var optDt = BuiltInFunctionIndex.Instance.TryFindDataType(id);
        if (optDt == null)
        {
            // Only the bare name is kept, as a PotentialEnumReference result rather than a
            // Dependency, so no object type or dependency type is attached to it.
            results.Add(ObjectDependencyResult.NewPotentialEnumReference(id.Name));
            return;
        }

        var dt = optDt.Value;
        var source = e2acc.Source;
        // Any right operand other than a single identifier produces no entry, even when the left
        // side resolved to a data type.
        if (source.IsIdentifier)
        {
            var n = ((Expression.Identifier)source).Item;
            // Example: for `A::B` with ctx = [c], the list becomes [B, c], and CreateRange keeps
            // that order, so the qualified name's parts are B followed by c.
            var objectNameListWithDataItem = FSharpList<Identifier>.Cons(n, ctx);
            var objectNameRef = new QualifiedName(ImmutableArray.CreateRange<Identifier>(objectNameListWithDataItem));
            // The data type maps the qualified name to an object reference. A name it does not map
            // is dropped without any result.
            var optObjectRef = dt.TryGetObjectNameReference(objectNameRef);
            if (optObjectRef.IsNone)
                return;

            var objectRef = optObjectRef.Item;
            // The entry carries neither a field name nor a property name (both ValueNone). It is
            // typed CodeObjectName because the object was referred to by name, not by number.
            results.Add(ObjectDependencyResult.NewDependency(
                new ObjectDependency(ObjectGraphNode.NewSyntactic(objectRef), FSharpValueOption<string>.ValueNone, ObjectDependencyType.CodeObjectName),
                FSharpValueOption<string>.ValueNone
            ));
        }
    }

    /// <summary>
    /// Handles `X.Call(args)` where X has already resolved to the built-in data type sfns. Only the
    /// first argument is inspected, and only when it is an integer literal, so a call with no
    /// arguments, or with a variable or expression first, adds nothing. The called member's own
    /// name is not checked: any such call on that data type whose first argument is a positive
    /// literal is treated as an object id reference. nameRef is the object being indexed, and
    /// unitVar is not read.
    /// </summary>
    internal static void CollectCallDependencies(List<ObjectDependencyResult> results, ObjectReference nameRef, DataType sfns, Expression matchValue, Unit unitVar)
    {
        // Item2 of the call tuple holds the argument list. Expressions yields its argument
        // expressions, and TryHead returns the first one, or null when there are none.
        var eo = ((Expression.Call)matchValue).Item.Item2;
        var firstArgument = SeqModule.TryHead(Syntax.Extensions.SyntaxExtensions.Expressions(eo));
        if (firstArgument == null || !firstArgument.Value.IsInteger)
            return;

        // Item1 of the integer literal's tuple is its numeric value.
        var n = ((Expression.Integer)firstArgument.Value).Item.Item1;
        // Zero and negative literals name no object id. Of these, only zero on the PAGE data type
        // is recorded. The type name is compared case-insensitively, so `page`, `Page` and `PAGE`
        // all match; a negative value, or zero on any other type, returns with nothing added.
        if (n <= 0)
        {
            if (n == 0 && string.Equals("PAGE", sfns.Name, StringComparison.OrdinalIgnoreCase))
            {
                // PAGE.RUN(0) names no object id, so the calling object is recorded as using it instead.
                results.Add(ObjectDependencyResult.NewObjectsUsingPageRun0(nameRef));
            }
            // Reached for every non-positive id, whether or not the PAGE special case added an
            // entry.
            return;
        }

        // Example: `X.Run(50100)`, where X resolved to sfns, asks sfns for the object with id
        // 50100. If the data type has no such mapping, IsSome is false and nothing is recorded.
        var someObj = sfns.TryGetObjectIdReference(n);
        if (someObj.IsSome)
        {
            var objectRef = someObj.Item;
            // Typed CodeObjectId, in contrast to the CodeObjectName type used for references made
            // by name through `::`.
            results.Add(ObjectDependencyResult.NewDependency(
                new ObjectDependency(ObjectGraphNode.NewSyntactic(objectRef), FSharpValueOption<string>.ValueNone, ObjectDependencyType.CodeObjectId),
                FSharpValueOption<string>.ValueNone
            ));
        }
    }

    /// <summary>
    /// Replacement for the binary-operator combiner. It records dependencies for `::`, `.` calls
    /// and `is`/`as` operators, and ignores every other operator. Only the direct Source of each
    /// operand is examined here; nested expressions reach this action through their own binary
    /// operators during the fold.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Folded<Expression, Unit>, FSharpFunc<BinaryOperator, FSharpFunc<Folded<Expression, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> binopAction(List<ObjectDependencyResult> results, ObjectReference nameRef) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Folded<Expression, Unit> e1acc, BinaryOperator op, Folded<Expression, Unit> e2acc, ImmutableArray<Position> p) =>
        {
            // The operator alone selects the rule. Each branch returns immediately, so a single
            // binary expression contributes to at most one of these cases.
            switch (op)
            {
                case BinaryOperator.Scope:
                    // A left side of `::` that is not a plain identifier cannot be looked up as a
                    // data type, so it is skipped. The left Source is passed as matchValue and the
                    // whole folded right operand as e2acc.
                    if (e1acc.Source.IsIdentifier)
                    {
                        CollectIdentifierDependencies(results, ctx, e2acc, e1acc.Source, null);
                    }
                    return;

                // A Dot counts only when its left side is an identifier that TryFindDataType
                // resolves and its right side is a call. Plain member access without a call, or an
                // identifier the index does not resolve, adds nothing.
                case BinaryOperator.Dot:
                    if (e1acc.Source.IsIdentifier)
                    {
                        var n = ((Expression.Identifier)e1acc.Source).Item;
                        // Same F# option convention as in CollectIdentifierDependencies: a null
                        // result means the identifier is not a known data type.
                        var optDt = BuiltInFunctionIndex.Instance.TryFindDataType(n);
                        if (optDt != null && e2acc.Source.IsCall)
                        {
                            // nameRef is forwarded so that a PAGE call with a zero id can be
                            // attributed to the object being indexed.
                            CollectCallDependencies(results, nameRef, optDt.Value, e2acc.Source, null);
                        }
                    }
                    return;

                // Is and As share one rule.
                case BinaryOperator.Is:
                case BinaryOperator.As:
                    // The identifiers of the right operand are taken in the order
                    // EnumerateIdentifiers produces them and joined into a qualified name. The
                    // left operand is not examined.
                    var dIds = Syntax.Extensions.SyntaxExtensions.EnumerateIdentifiers(e2acc.Source);
                    var nr = new QualifiedName(ImmutableArray.CreateRange<Identifier>(dIds));
                    // The target type is fixed as Interface and the reference is by name, so the
                    // entry names the interface exactly as written after is/as.
                    var objectNameRef = new ObjectReference(ObjectType.Interface, Reference.NewNameReference(nr));
                    results.Add(ObjectDependencyResult.NewDependency(
                        new ObjectDependency(ObjectGraphNode.NewSyntactic(objectNameRef), FSharpValueOption<string>.ValueNone, ObjectDependencyType.CodeObjectName),
                        FSharpValueOption<string>.ValueNone
                    ));
                    return;

                // Every other operator, including arithmetic, comparison and logical ones,
                // contributes no dependency.
                default:
                    return;
            }
        });

    /// <summary>
    /// Slot for a single variable declaration. The Source of the declared type is passed to a
    /// SyntaxExtensions helper that returns an optional object reference, and a Variable dependency
    /// is added when the helper returns one. Annotations, the variable name, its scope and its
    /// position are not read. The curried shape has six parameters, so it is built as a
    /// five-argument FromFunc that returns a one-argument FromAction.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Folded<FSharpList<Annotation>, Unit>, FSharpFunc<Identifier, FSharpFunc<Folded<TypeDefinition, Unit>, FSharpFunc<VariableScope, FSharpFunc<ImmutableArray<Position>, Unit>>>>>> fVariableDeclaration(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, Folded<FSharpList<Annotation>, Unit> annos, Identifier id, Folded<TypeDefinition, Unit> tdacc, VariableScope globl) =>
            FuncConvert.FromAction((ImmutableArray<Position> p) =>
            {
                var td = tdacc.Source;
                // The helper returns an F# option. Its Value is used directly as the dependency
                // target.
                var optObjectRef = Syntax.Extensions.SyntaxExtensions.__n5de0c8f12993e81d63a15dbc(td);
                // A null result means the helper found no object reference for this type, and the
                // declaration adds nothing.
                if (optObjectRef == null)
                    return;

                var objectRef = optObjectRef.Value;

                // No field or property name applies to a variable, so both optional strings are
                // ValueNone.
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(objectRef), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Variable), FSharpValueOption<string>.ValueNone));
            }));

    /// <summary>
    /// Same lookup as fVariableDeclaration, applied to a parameter's type and typed Parameter. Its
    /// five parameters fit one FromAction, so no split is needed. The parameter's evaluation mode
    /// pe and its name are not consulted, so every parameter whose type yields a reference is
    /// recorded the same way.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<ParameterEvaluation, FSharpFunc<Identifier, FSharpFunc<Folded<TypeDefinition, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fParameterDeclaration(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, Unit> tdacc, ImmutableArray<Position> p) =>
        {
            var td = tdacc.Source;
            // Same SyntaxExtensions helper as for variable and field types, so a type is
            // recognised as an object reference by identical rules in all three places.
            var optObjectRef = Syntax.Extensions.SyntaxExtensions.__n5de0c8f12993e81d63a15dbc(td);
            if (optObjectRef == null)
                return;

            var objectRef = optObjectRef.Value;

            // One entry per parameter. A procedure with two parameters of the same object type
            // therefore adds two identical entries, since nothing here deduplicates.
            results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(objectRef), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Parameter), FSharpValueOption<string>.ValueNone));
        });

    /// <summary>
    /// Records a procedure's return type as a dependency whose type depends on the procedure's
    /// scope. rtoacc.Source is an F# option. rtValue then goes through two SyntaxExtensions helpers
    /// in turn, the outer one being the same helper used for variable and field types, and a null
    /// at either step ends the callback without an entry. The seven-parameter curried shape is
    /// split into five leading arguments, then two.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Folded<FSharpList<Annotation>, Unit>, FSharpFunc<ProcedureScope, FSharpFunc<Identifier, FSharpFunc<Folded<ParameterDeclaration, Unit>, FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>>>> fProcedureHeader(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, Folded<FSharpList<Annotation>, Unit> annos, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, Unit> pdacc) =>
            FuncConvert.FromAction((Folded<FSharpOption<ReturnType>, Unit> rtoacc, ImmutableArray<Position> p) =>
            {
                var rt = rtoacc.Source;
                // F# None is represented as null, so this is the case of a procedure declared
                // without a return type.
                if (rt == null)
                {
                    return;
                }

                var rtValue = rt.Value;
                // The inner helper's result is fed straight into the object-reference helper. Only
                // a non-null result from the outer call continues.
                var astType = Syntax.Extensions.SyntaxExtensions.__n5de0c8f12993e81d63a15dbc(Syntax.Extensions.SyntaxExtensions.__nf8233ba114ac1ba418c43d3d(rtValue));
                if (astType == null)
                {
                    return;
                }

                var astObjectRef = astType.Value;
                // Internal and Local each map to a matching dependency type. Every other
                // scope tag falls through to GlobalReturnType, so a newly added scope is counted
                // as global.
                var ot = ps switch
                {
                    ProcedureScope.Internal => ObjectDependencyType.InternalReturnType,
                    ProcedureScope.Local => ObjectDependencyType.LocalReturnType,
                    _ => ObjectDependencyType.GlobalReturnType,
                };
                // Example: a procedure scoped Local whose return type yields a reference adds a
                // LocalReturnType entry. The same procedure with any scope other than Internal or
                // Local would add GlobalReturnType instead.
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(astObjectRef), FSharpValueOption<string>.ValueNone, ot), FSharpValueOption<string>.ValueNone));
            }));

    /// <summary>
    /// Reads the annotations of the whole procedure node rather than the folded header. For each
    /// annotation named EventSubscriber, compared case-insensitively, it tries to read the
    /// annotation as a subscription. Annotations with other names, and subscriber annotations that
    /// TryGetEventSubscriber cannot read, are skipped without error. A procedure carrying several
    /// readable subscriber annotations produces one entry per annotation, in annotation order. The
    /// header and body accumulators are not read.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<ProcedureDeclaration, FSharpFunc<Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, Unit>, FSharpFunc<FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fProcedureDeclaration(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, Unit> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>> pbacc, ImmutableArray<Position> p) =>
        {
            // Annotations is an F# list, walked by Head and Tail until it is empty. An empty list
            // means the procedure adds nothing.
            var annos = Syntax.Extensions.SyntaxExtensions.Annotations(node);
            while (!annos.IsEmpty)
            {
                var head = annos.Head;
                var n = head.Identifier;
                if (string.Equals(n.Name, "EventSubscriber", StringComparison.OrdinalIgnoreCase))
                {
                    // The subscription is an F# option. Null means the annotation's arguments
                    // could not be read as a subscriber.
                    var optSub = Syntax.Extensions.SyntaxExtensions.TryGetEventSubscriber(head);
                    if (optSub != null)
                    {
                        var sub = optSub.Value;
                        var optField = sub.Field;
                        // A subscription that names a field carries that field name into table and
                        // page entries. The default branch below always passes ValueNone instead.
                        var voFieldName = optField == null
                            ? FSharpValueOption<string>.ValueNone
                            : FSharpValueOption<string>.NewValueSome(optField.Value.Name);

                        // The kind of the publishing object decides how the event identifier is
                        // interpreted and which family of dependency types applies.
                        switch (sub.ObjectReference.Type)
                        {
                            case ObjectType.Table:
                                // The event identifier is parsed as a database trigger event. The
                                // parse result is an option, and the utility maps it to a
                                // dependency type whether it is present or not, so an unrecognised
                                // event name still produces an entry.
                                var ev = DatabaseTriggerEventExtensions.TryParseDatabaseEvent(sub.Identifier.Name);
                                results.Add(ObjectDependencyResult.NewDependency(
                                    new ObjectDependency(
                                        ObjectGraphNode.NewSyntactic(sub.ObjectReference),
                                        voFieldName,
                                        ObjectDependencyUtils.DatabaseTriggerEventOptionToObjectDependencyType(ev)
                                    ),
                                    FSharpValueOption<string>.ValueNone
                                ));
                                break;

                            case ObjectType.Page:
                                // Same pattern as the table case, but the event name is parsed as
                                // a page trigger event and mapped with the page-specific utility.
                                var pageEv = PageTriggerEventExtensions.TryParsePageEvent(sub.Identifier.Name);
                                results.Add(ObjectDependencyResult.NewDependency(
                                    new ObjectDependency(
                                        ObjectGraphNode.NewSyntactic(sub.ObjectReference),
                                        voFieldName,
                                        ObjectDependencyUtils.PageTriggerEventOptionToObjectDependencyType(pageEv)
                                    ),
                                    FSharpValueOption<string>.ValueNone
                                ));
                                break;

                            // Any other publisher kind, codeunits included, gets the generic
                            // AnyEventSubscription type. Its event name is not parsed, and the
                            // field name is dropped.
                            default:
                                results.Add(ObjectDependencyResult.NewDependency(
                                    new ObjectDependency(ObjectGraphNode.NewSyntactic(sub.ObjectReference), FSharpValueOption<string>.ValueNone, ObjectDependencyType.AnyEventSubscription),
                                    FSharpValueOption<string>.ValueNone
                                ));
                                break;
                        }
                    }
                }
                // Advances to the next annotation. This runs for every annotation, matching or
                // not, so one unreadable subscriber does not stop the rest from being examined.
                annos = annos.Tail;
            }
        });

    /// <summary>
    /// For a permission entry, records the codeunit that TryGetCodeunitObjectRef extracts from pi,
    /// as a PermissionProperty dependency. Entries for which the helper returns null add nothing.
    /// The helper is called once for the test and again for the value, both on the same pi.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Property, FSharpFunc<PermissionInfo, FSharpFunc<ImmutableArray<Position>, Unit>>>> fPermission(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Property node, PermissionInfo pi, ImmutableArray<Position> p) =>
        {
            if (Syntax.Extensions.SyntaxExtensions.TryGetCodeunitObjectRef(pi) != null)
            {
                results.Add(ObjectDependencyResult.NewDependency(
                    new ObjectDependency(ObjectGraphNode.NewSyntactic(Syntax.Extensions.SyntaxExtensions.TryGetCodeunitObjectRef(pi).Value), FSharpValueOption<string>.ValueNone, ObjectDependencyType.PermissionProperty),
                    FSharpValueOption<string>.ValueNone
                ));
            }
        });

    /// <summary>
    /// Each `A = B` pair in the implementations list yields two entries, both typed
    /// InterfaceImplementationProperty: Left is taken as an interface name and Right as a codeunit
    /// name. Example: two pairs add four entries, interface then codeunit for the first pair, then
    /// the same for the second. The property identifier id is not checked, and an empty list adds
    /// nothing.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<QualifiedNameEqualsQualifiedName>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fImplements(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Property node, Identifier id, FSharpList<QualifiedNameEqualsQualifiedName> implementations, ImmutableArray<Position> p) =>
        {
            var impls = implementations;
            while (!impls.IsEmpty)
            {
                var head = impls.Head;
                // The object type is fixed by position in the pair, not by looking anything up.
                // Left is always treated as an interface reference.
                var objectOfInterface = new ObjectReference(ObjectType.Interface, Reference.NewNameReference(head.Left));
                results.Add(ObjectDependencyResult.NewDependency(
                    new ObjectDependency(ObjectGraphNode.NewSyntactic(objectOfInterface), FSharpValueOption<string>.ValueNone, ObjectDependencyType.InterfaceImplementationProperty),
                    FSharpValueOption<string>.ValueNone
                ));

                // Right is always treated as a codeunit reference, again by name.
                var objectOfImplementation = new ObjectReference(ObjectType.Codeunit, Reference.NewNameReference(head.Right));
                results.Add(ObjectDependencyResult.NewDependency(
                    new ObjectDependency(ObjectGraphNode.NewSyntactic(objectOfImplementation), FSharpValueOption<string>.ValueNone, ObjectDependencyType.InterfaceImplementationProperty),
                    FSharpValueOption<string>.ValueNone
                ));
                impls = impls.Tail;
            }
        });

    /// <summary>
    /// Every object-reference property yields an ObjectReferenceProperty entry whose second value
    /// carries the property name. A property named SourceTable, in any casing, also adds a
    /// SourceTableProperty entry for the same reference, so one SourceTable property produces two
    /// results.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fObjectRefProperty(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Property node, Identifier id, ObjectReference oref, ImmutableArray<Position> p) =>
        {
            results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(oref), FSharpValueOption<string>.ValueNone, ObjectDependencyType.ObjectReferenceProperty), FSharpValueOption<string>.NewValueSome(id.Name)));
            // Case-insensitive, so `sourcetable` and `SOURCETABLE` also trigger the extra entry.
            if (string.Equals(id.Name, "SourceTable", StringComparison.OrdinalIgnoreCase))
            {
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(oref), FSharpValueOption<string>.ValueNone, ObjectDependencyType.SourceTableProperty), FSharpValueOption<string>.NewValueSome(id.Name)));
            }
        });

    /// <summary>
    /// Adds one ObjectReferenceProperty entry per listed reference, in list order. Unlike the
    /// single-reference case, the property name is not attached. When the property is named
    /// Customizations, each reference also gets a PageCustomizationProperty entry directly after
    /// its first one, so a list of three references gives six results in interleaved order.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fObjectRefListProperty(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Property node, Identifier id, FSharpList<ObjectReference> orefs, ImmutableArray<Position> p) =>
        {
            var refs = orefs;
            while (!refs.IsEmpty)
            {
                var head = refs.Head;
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(head), FSharpValueOption<string>.ValueNone, ObjectDependencyType.ObjectReferenceProperty), FSharpValueOption<string>.ValueNone));
                var isCustomizations = string.Equals("Customizations", id.Name, StringComparison.OrdinalIgnoreCase);
                if (isCustomizations)
                {
                    results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(head), FSharpValueOption<string>.ValueNone, ObjectDependencyType.PageCustomizationProperty), FSharpValueOption<string>.ValueNone));
                }
                refs = refs.Tail;
            }
        });

    /// <summary>
    /// Emits a TableRelation result, not a Dependency, for each relation in the folded list,
    /// passing only each relation's RelatedTableField. Other members of a relation are not read. An
    /// empty relation list adds nothing.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<TableRelation>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fTableRelationListProperty(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, Unit> trsacc, ImmutableArray<Position> p) =>
        {
            var relations = trsacc.Source;
            while (!relations.IsEmpty)
            {
                var tr = relations.Head;
                results.Add(ObjectDependencyResult.NewTableRelation(tr.RelatedTableField));
                relations = relations.Tail;
            }
        });

    /// <summary>
    /// The formula's TableName is wrapped as a Table reference by name and recorded as a
    /// CalcFormulaProperty dependency. No other part of the formula is read, so one formula always
    /// yields exactly one entry.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<CalcFormula, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fCalcFormulaProperty(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Property node, Identifier k, Folded<CalcFormula, Unit> cfacc, ImmutableArray<Position> p) =>
        {
            results.Add(ObjectDependencyResult.NewDependency(
                new ObjectDependency(
                    ObjectGraphNode.NewSyntactic(new ObjectReference(ObjectType.Table, Reference.NewNameReference(cfacc.Source.TableName))),
                    FSharpValueOption<string>.ValueNone,
                    ObjectDependencyType.CalcFormulaProperty
                ),
                FSharpValueOption<string>.ValueNone
            ));
        });

    /// <summary>
    /// A page part control contributes the object it references as a PagePart dependency. The
    /// control identifier and folded properties are not read. This slot's curried shape has four
    /// parameters and no position argument.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, Unit>, Unit>>>> fPagePart(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Identifier id, ObjectReference partRef, Folded<Property, Unit> pacc) =>
        {
            results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(partRef), FSharpValueOption<string>.ValueNone, ObjectDependencyType.PagePart), FSharpValueOption<string>.ValueNone));
        });

    /// <summary>
    /// A user control contributes the object reference cid as a ControlAddIn dependency. The
    /// control's own identifier uid and its properties are not used.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, Unit>, Unit>>>> fUsercontrol(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Identifier uid, ObjectReference cid, Folded<Property, Unit> pacc) =>
        {
            results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(cid), FSharpValueOption<string>.ValueNone, ObjectDependencyType.ControlAddIn), FSharpValueOption<string>.ValueNone));
        });

    /// <summary>
    /// A report data item contributes the object reference tref from its header as a ReportDataItem
    /// dependency. The identifier, nested elements and properties are not read. The six-parameter
    /// shape is split into five arguments and then the position.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<ReportDataItemElement, Unit>, FSharpFunc<Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>>> fReportDataItem(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, Identifier dii, ObjectReference tref, Folded<ReportDataItemElement, Unit> rdieacc, Folded<Property, Unit> pacc) =>
            FuncConvert.FromAction((ImmutableArray<Position> p) =>
            {
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(tref), FSharpValueOption<string>.ValueNone, ObjectDependencyType.ReportDataItem), FSharpValueOption<string>.ValueNone));
            }));

    /// <summary>
    /// Table field: the Source of the field's type goes through the same object-reference helper as
    /// variables, and a Field dependency is added when it returns a reference. The header tuple fh
    /// is not read, so the field's number and name do not appear in the entry.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Tuple<int, Identifier, TypeDefinition>, FSharpFunc<Folded<TypeDefinition, Unit>, FSharpFunc<Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fField(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Tuple<int, Identifier, TypeDefinition> fh, Folded<TypeDefinition, Unit> tdacc, Folded<Property, Unit> pacc, ImmutableArray<Position> p) =>
        {
            var td = tdacc.Source;
            var optObjectRef = Syntax.Extensions.SyntaxExtensions.__n5de0c8f12993e81d63a15dbc(td);
            if (optObjectRef == null)
                return;

            var objectRef = optObjectRef.Value;

            results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(objectRef), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Field), FSharpValueOption<string>.ValueNone));
        });

    /// <summary>
    /// A query data item contributes its object reference tref as a QueryDataItem dependency. The
    /// identifier, nested elements and properties are not read.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<QueryElement, Unit>, FSharpFunc<Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>>> fQueryDataItem(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, Identifier id, ObjectReference tref, Folded<QueryElement, Unit> qeacc, Folded<Property, Unit> pacc) =>
            FuncConvert.FromAction((ImmutableArray<Position> p) =>
            {
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(tref), FSharpValueOption<string>.ValueNone, ObjectDependencyType.QueryDataItem), FSharpValueOption<string>.ValueNone));
            }));

    /// <summary>
    /// An XML port element bound to an object contributes that reference as an XmlPortTableElement
    /// dependency. This slot has no position argument, and the child nodes and properties are not
    /// read.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<XmlPortNode, Unit>, FSharpFunc<Folded<Property, Unit>, Unit>>>>> fXmlPortElement(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, Unit> nacc, Folded<Property, Unit> pacc) =>
        {
            results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(table), FSharpValueOption<string>.ValueNone, ObjectDependencyType.XmlPortTableElement), FSharpValueOption<string>.ValueNone));
        });

    /// <summary>
    /// Object-header slot that receives an id, a name and a list of interface references. Each
    /// listed interface becomes an Implementation dependency, in list order, and an empty list adds
    /// nothing. The id, name and folded body are not read.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>>> fCb(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> cbacc) =>
            FuncConvert.FromAction((ImmutableArray<Position> p) =>
            {
                var interfaces_ = interfaces;
                while (!interfaces_.IsEmpty)
                {
                    var objectRef = interfaces_.Head;
                    results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(objectRef), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Implementation), FSharpValueOption<string>.ValueNone));
                    interfaces_ = interfaces_.Tail;
                }
            }));

    /// <summary>
    /// Receives a name and a list of object references and records each one as an Extension
    /// dependency, in list order. An empty list adds nothing, and the folded body is not read.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<string, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<Folded<Tuple<Property, ProcedureDeclaration>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fIb(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, string name, FSharpList<ObjectReference> extensions, Folded<Tuple<Property, ProcedureDeclaration>, Unit> ibacc, ImmutableArray<Position> p) =>
        {
            var exts = extensions;
            while (!exts.IsEmpty)
            {
                var head = exts.Head;
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(head), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Extension), FSharpValueOption<string>.ValueNone));
                exts = exts.Tail;
            }
        });

    /// <summary>
    /// Records the single referenced object pid as an Extension dependency. The id, the name and
    /// the folded layout, actions, views and analysis views are not read. The six-parameter shape
    /// is split into five arguments and then the position.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>>> fPe(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, int id, string name, ObjectReference pid, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc) =>
            FuncConvert.FromAction((ImmutableArray<Position> p) =>
            {
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(pid), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Extension), FSharpValueOption<string>.ValueNone));
            }));

    /// <summary>
    /// Records the referenced object pid as a Customization dependency rather than an Extension
    /// one. This slot carries no id, so the callback is a single five-argument FromAction.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fPb(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, string name, ObjectReference pid, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, Unit> pcbacc, ImmutableArray<Position> p) =>
        {
            results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(pid), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Customization), FSharpValueOption<string>.ValueNone));
        });

    /// <summary>
    /// Records bid as an Extension dependency. The large folded body tuple is present only to match
    /// the slot's curried signature and is not read.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>>> fBcb(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> bacc) =>
            FuncConvert.FromAction((ImmutableArray<Position> p) =>
            {
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(bid), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Extension), FSharpValueOption<string>.ValueNone));
            }));

    /// <summary>
    /// Although the body type includes fields, keys and field groups, only the header reference bid
    /// is recorded here, as an Extension dependency. Field-level dependencies come from fField
    /// instead.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>>> fTableBody(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> tbacc) =>
            FuncConvert.FromAction((ImmutableArray<Position> p) =>
            {
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(bid), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Extension), FSharpValueOption<string>.ValueNone));
            }));

    /// <summary>
    /// Same rule as fCb, applied to a body of enum values: each interface in the list becomes an
    /// Implementation dependency, in list order.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<Folded<Tuple<Property, EnumValue>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>>> fEnumBody(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, Unit> ebacc) =>
            FuncConvert.FromAction((ImmutableArray<Position> p) =>
            {
                var interfaces_ = interfaces;
                while (!interfaces_.IsEmpty)
                {
                    var objectRef = interfaces_.Head;
                    results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(objectRef), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Implementation), FSharpValueOption<string>.ValueNone));
                    interfaces_ = interfaces_.Tail;
                }
            }));

    /// <summary>
    /// Records the referenced object bid as an Extension dependency. The enum values in the folded
    /// body are not read.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, EnumValue>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>>> fEb(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, EnumValue>, Unit> ebacc) =>
            FuncConvert.FromAction((ImmutableArray<Position> p) =>
            {
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(bid), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Extension), FSharpValueOption<string>.ValueNone));
            }));

    /// <summary>
    /// A five-parameter slot without an id: records bid as an Extension dependency, and the folded
    /// properties are not read.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>> fPs(List<ObjectDependencyResult> results) =>
        FuncConvert.FromAction((FSharpList<Identifier> ctx, string name, ObjectReference bid, Folded<Property, Unit> bacc, ImmutableArray<Position> p) =>
        {
            results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(bid), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Extension), FSharpValueOption<string>.ValueNone));
        });

    /// <summary>
    /// Records bid as an Extension dependency. The id, the name and the folded properties are not
    /// read.
    /// </summary>
    private static FSharpFunc<FSharpList<Identifier>, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>>> fRcb(List<ObjectDependencyResult> results) =>
        FuncConvert.FromFunc((FSharpList<Identifier> ctx, int id, string name, ObjectReference bid, Folded<Property, Unit> bacc) =>
            FuncConvert.FromAction((ImmutableArray<Position> p) =>
            {
                results.Add(ObjectDependencyResult.NewDependency(new ObjectDependency(ObjectGraphNode.NewSyntactic(bid), FSharpValueOption<string>.ValueNone, ObjectDependencyType.Extension), FSharpValueOption<string>.ValueNone));
            }));

    /// <summary>
    /// Entry point: appends the dependencies found in source to results. The caller owns that list,
    /// and it is neither cleared nor deduplicated, so repeated references within one object and
    /// repeated calls with the same list accumulate. Each replacement closure captures the same
    /// list. nameRef is captured only by the binary-operator callback, so a PAGE call with id zero
    /// can be attributed to this object. The fold returns Unit, so results is the only output.
    /// </summary>
    internal static void BuildResults(AlObject source, List<ObjectDependencyResult> results)
    {
        var nameRef = source.NameReference;
        // Default combiners for an identifier-list context and a Unit accumulator, built with the
        // empty list. Every slot not replaced below keeps its default.
        var combiners = SuperCombiner.ContextUnitCombiners(FSharpList<Identifier>.Empty);
        var stmtCombiners = combiners.StmtCombiners;
        var expCombiners = combiners.ExpCombiners;
        // Constructor arguments are positional, so each replacement must sit exactly where the
        // default it replaces sat. Several slots share a curried type, so swapping two of them
        // would still compile while changing which syntax triggers which rule. In this group only
        // the binary-operator slot is replaced.
        var combiners_exp = new ExpCombiners<FSharpList<Identifier>, Unit>(
            expCombiners.fExpressionEmpty,
            expCombiners.fIdentifierSequence,
            expCombiners.fExpressionSequence,
            expCombiners.fIdentifier,
            expCombiners.fQualifiedName,
            expCombiners.fBigInt,
            expCombiners.fBracketedExp,
            expCombiners.fCall,
            expCombiners.fDate,
            expCombiners.fDateTime,
            expCombiners.fFalse,
            expCombiners.fInt,
            expCombiners.fUnaryOp,
            binopAction(results, nameRef),
            expCombiners.fConditional,
            expCombiners.fArrayRef,
            expCombiners.fIn,
            expCombiners.fReal,
            expCombiners.fString,
            expCombiners.fTime,
            expCombiners.fTrue
        );
        // Code combiners: the variable declaration, parameter declaration, procedure header and
        // procedure declaration slots are replaced, and every other slot keeps its default.
        var codeCombiners = combiners.CodeCombiners;
        var combiners_c = new CodeCombiners<FSharpList<Identifier>, Unit>(
            codeCombiners.fVariableDeclarationEmpty,
            codeCombiners.fVariableDeclarationSequence,
            fVariableDeclaration(results),
            codeCombiners.fVariableDeclarations,
            codeCombiners.fVariableDeclarationsList,
            codeCombiners.fParameterDeclarationEmpty,
            codeCombiners.fParameterDeclarationSequence,
            fParameterDeclaration(results),
            codeCombiners.fProcedureBody,
            codeCombiners.fReturnType,
            fProcedureHeader(results),
            codeCombiners.fProcedureDeclarationEmpty,
            codeCombiners.fProcedureDeclarationSequence,
            fProcedureDeclaration(results),
            codeCombiners.fEventHeader,
            codeCombiners.fEventDeclarationEmpty,
            codeCombiners.fEventDeclarationSequence,
            codeCombiners.fEventDeclaration,
            codeCombiners.fCode,
            codeCombiners.fTypeDotNet,
            codeCombiners.fTypeOption,
            codeCombiners.fOptionValue,
            codeCombiners.fOptionValues,
            codeCombiners.fTypeArray,
            codeCombiners.fTypeDictionary,
            codeCombiners.fTypeList,
            codeCombiners.fTypeDefault,
            codeCombiners.fAnnotation,
            codeCombiners.fAnnotations
        );
        // Property combiners: six slots are replaced. fPermission takes the third position, next
        // to the empty and sequence defaults for permissions, while fPermissionProperty further
        // down stays the default.
        var propCombiners = combiners.PropertyCombiners;
        var combiners_p = new PropertyCombiners<FSharpList<Identifier>, Unit>(
            propCombiners.fPermissionEmpty,
            propCombiners.fPermissionSequence,
            fPermission(results),
            propCombiners.fPropertyEmpty,
            propCombiners.fPropertySequence,
            propCombiners.fPropertyNull,
            propCombiners.fStringProperty,
            propCombiners.fEnumLiteralProperty,
            propCombiners.fEnumLiteralsProperty,
            propCombiners.fLabelProperty,
            propCombiners.fOptionStringProperty,
            propCombiners.fMultiLanguageProperty,
            fImplements(results),
            propCombiners.fIntProperty,
            propCombiners.fBooleanProperty,
            fObjectRefProperty(results),
            fObjectRefListProperty(results),
            propCombiners.fPermissionProperty,
            propCombiners.fExpressionProperty,
            propCombiners.fLiteralOrEnumLiteralProperty,
            fTableRelationListProperty(results),
            propCombiners.fViewProperty,
            propCombiners.fOrderByProperty,
            propCombiners.fLinkProperty,
            fCalcFormulaProperty(results),
            propCombiners.fFieldListProperty,
            propCombiners.fPageFieldReferenceProperty,
            propCombiners.fTrigger,
            propCombiners.fProperties,
            propCombiners.fTableRelationList,
            propCombiners.fTableRelation,
            propCombiners.fConditionList,
            propCombiners.fCondition,
            propCombiners.fConditionExpressionConst,
            propCombiners.fConditionExpressionFilter,
            propCombiners.fAtomicFilterExpression,
            propCombiners.fUnaryFilterExpression,
            propCombiners.fRangeFromFilterExpression,
            propCombiners.fSimpleBinaryFilterExpression,
            propCombiners.fCompositeBinaryFilterExpression,
            propCombiners.fConditionExpressionField,
            propCombiners.fConditionExpressionDataItemField,
            propCombiners.fCalcFormula,
            propCombiners.fOrderByExpressionList,
            propCombiners.fOrderByExpression,
            propCombiners.fViewExpression
        );
        // Page combiners: only the page part and user control slots are replaced. Fields, actions,
        // views and extension changes keep their defaults and contribute nothing here.
        var pageCombiners = combiners.PageCombiners;
        var combiners_pg = new PageCombiners<FSharpList<Identifier>, Unit>(
            pageCombiners.fPageControlEmpty,
            pageCombiners.fPageControlSequence,
            pageCombiners.fPageControl,
            pageCombiners.fPageControls,
            pageCombiners.fLabelControl,
            pageCombiners.fFieldControl,
            pageCombiners.fChartPartControl,
            pageCombiners.fSystemPartControl,
            fPagePart(results),
            fUsercontrol(results),
            pageCombiners.fPageGroupControl,
            pageCombiners.fPageControlAreaEmpty,
            pageCombiners.fPageControlAreaSequence,
            pageCombiners.fPageControlArea,
            pageCombiners.fPageActionEmpty,
            pageCombiners.fPageActionSequence,
            pageCombiners.fRealPageAction,
            pageCombiners.fActionSeparator,
            pageCombiners.fPageActionGroup,
            pageCombiners.fActionRef,
            pageCombiners.fCustomAction,
            pageCombiners.fSystemAction,
            pageCombiners.fFileUploadAction,
            pageCombiners.fPageAction,
            pageCombiners.fPageActionAreaEmpty,
            pageCombiners.fPageActionAreaSequence,
            pageCombiners.fPageActionArea,
            pageCombiners.fPageView,
            pageCombiners.fPageViewList,
            pageCombiners.fAnalysisView,
            pageCombiners.fAnalysisViewList,
            pageCombiners.fPageActions,
            pageCombiners.fPageLayout,
            pageCombiners.fPageViews,
            pageCombiners.fAnalysisViews,
            pageCombiners.fRequestPage,
            pageCombiners.fRequestPageExtension,
            pageCombiners.fControlChange,
            pageCombiners.fControlAddChange,
            pageCombiners.fControlModifyChange,
            pageCombiners.fControlMoveChange,
            pageCombiners.fControlChangeEmpty,
            pageCombiners.fControlChangeSequence,
            pageCombiners.fPageExtensionLayout,
            pageCombiners.fActionChange,
            pageCombiners.fActionAddChange,
            pageCombiners.fActionModifyChange,
            pageCombiners.fActionMoveChange,
            pageCombiners.fActionChangeEmpty,
            pageCombiners.fActionChangeSequence,
            pageCombiners.fPageExtensionActions,
            pageCombiners.fViewChange,
            pageCombiners.fViewAddChange,
            pageCombiners.fViewModifyChange,
            pageCombiners.fViewMoveChange,
            pageCombiners.fViewChangeEmpty,
            pageCombiners.fViewChangeSequence,
            pageCombiners.fPageExtensionViews,
            pageCombiners.fAnalysisViewAddChange,
            pageCombiners.fAnalysisViewModifyChange,
            pageCombiners.fAnalysisViewMoveChange,
            pageCombiners.fAnalysisViewChangeList,
            pageCombiners.fPageExtensionAnalysisViews
        );
        // Report combiners: only the data item slot is replaced, so columns, layouts, labels and
        // data set changes add no entries.
        var reportCombiners = combiners.ReportCombiners;
        var combiners_rp = new ReportCombiners<FSharpList<Identifier>, Unit>(
            reportCombiners.fDataSet,
            reportCombiners.fReportDataItemsEmpty,
            reportCombiners.fReportDataItemsSequence,
            fReportDataItem(results),
            reportCombiners.fReportColumnsEmpty,
            reportCombiners.fReportColumnsSequence,
            reportCombiners.fReportColumn,
            reportCombiners.fReportDataItemElementEmpty,
            reportCombiners.fReportDataItemElementSequence,
            reportCombiners.fReportDataItemElement,
            reportCombiners.fRendering,
            reportCombiners.fReportLayoutEmpty,
            reportCombiners.fReportLayoutSequence,
            reportCombiners.fReportLayout,
            reportCombiners.fLabels,
            reportCombiners.fReportLabelEmpty,
            reportCombiners.fReportLabelSequence,
            reportCombiners.fReportLabel,
            reportCombiners.fMultilanguageReportLabel,
            reportCombiners.fDataSetAddColumnsChange,
            reportCombiners.fDataSetAddDataItemsChange,
            reportCombiners.fDataSetModifyChange,
            reportCombiners.fDataSetChangeEmpty,
            reportCombiners.fDataSetChangeSequence,
            reportCombiners.fDataSetChange
        );
        // Table combiners: only the field slot is replaced. Keys, field groups, system fields and
        // field modifications keep their defaults.
        var tableCombiners = combiners.TableCombiners;
        var combiners_t = new TableCombiners<FSharpList<Identifier>, Unit>(
            tableCombiners.fKeyEmpty,
            tableCombiners.fKeySequence,
            tableCombiners.fKey,
            tableCombiners.fKeys,
            tableCombiners.fFieldSequence,
            fField(results),
            tableCombiners.fSystemField,
            tableCombiners.fSystemFields,
            tableCombiners.fFieldModification,
            tableCombiners.fFields,
            tableCombiners.fFieldGroupEmpty,
            tableCombiners.fFieldGroupSequence,
            tableCombiners.fFieldGroup,
            tableCombiners.fFieldGroupModification,
            tableCombiners.fFieldGroups
        );
        // Query combiners: only the data item slot is replaced. Columns and filters add no
        // entries.
        var queryCombiners = combiners.QueryCombiners;
        var combiners_q = new QueryCombiners<FSharpList<Identifier>, Unit>(
            queryCombiners.fElements,
            queryCombiners.fElementEmpty,
            queryCombiners.fElementSequence,
            queryCombiners.fElement,
            fQueryDataItem(results),
            queryCombiners.fQueryColumn,
            queryCombiners.fQueryFilter
        );
        // XML port combiners: only the table element slot is replaced. Text and field elements and
        // attributes keep their defaults.
        var xmlPortCombiners = combiners.XmlPortCombiners;
        var combiners_x = new XmlPortCombiners<FSharpList<Identifier>, Unit>(
            xmlPortCombiners.fSchema,
            xmlPortCombiners.fNodeEmpty,
            xmlPortCombiners.fNodeSequence,
            xmlPortCombiners.fNode,
            fXmlPortElement(results),
            xmlPortCombiners.fTextElement,
            xmlPortCombiners.fFieldElement,
            xmlPortCombiners.fTextAttribute,
            xmlPortCombiners.fFieldAttribute
        );

        // The enum and .NET combiner groups are passed through unchanged.
        var combiners_e = combiners.EnumCombiners;
        var combiners_d = combiners.DotNetCombiners;
        var objectCombiners = combiners.ObjectCombiners;
        // Object combiners: ten header-level callbacks replace their slots. fEnumBody and fEb fill
        // two adjacent positions after the default fEnumBody slot, and fPs and fRcb alternate with
        // defaults, so this order must be kept exactly.
        var combiners_o = new ObjectCombiners<FSharpList<Identifier>, Unit>(
            objectCombiners.fCodeunitBody,
            fCb(results),
            objectCombiners.fInterfaceBody,
            fIb(results),
            objectCombiners.fPageBody,
            objectCombiners.fPage,
            objectCombiners.fPageExtensionBody,
            fPe(results),
            objectCombiners.fPageCustomizationBody,
            fPb(results),
            objectCombiners.fReportBody,
            objectCombiners.fReport,
            objectCombiners.fReportExtensionBody,
            fBcb(results),
            objectCombiners.fTableBody,
            objectCombiners.fTable,
            fTableBody(results),
            objectCombiners.fQueryBody,
            objectCombiners.fQuery,
            objectCombiners.fXmlPortBody,
            objectCombiners.fXmlPort,
            objectCombiners.fControlAddInBody,
            objectCombiners.fControlAddIn,
            objectCombiners.fEnumBody,
            fEnumBody(results),
            fEb(results),
            objectCombiners.fProfile,
            fPs(results),
            objectCombiners.fPermissionSet,
            fRcb(results),
            objectCombiners.fEntitlement,
            objectCombiners.fDotNetBody,
            objectCombiners.fDotNet
        );
        // Statement combiners are passed through unchanged. The argument order here follows the
        // Combiners constructor, so each group must stay in its own position.
        var xCombiners = new Combiners<FSharpList<Identifier>, Unit>(stmtCombiners, combiners_exp, combiners_c, combiners_p, combiners_pg, combiners_rp, combiners_t, combiners_q, combiners_x, combiners_e, combiners_d, combiners_o);

        // Runs the fold from an empty context, with contextBuilder supplying ctx and full
        // recursion so that callbacks also fire for nested syntax. Every entry is appended to
        // results during this call, in the order in which the folder invokes the callbacks.
        Vallavan.Folder.Folder.Fold<FSharpList<Identifier>, Unit>(source, FSharpList<Identifier>.Empty, contextBuilder, RecursionControl.FullyRecursive<FSharpList<Identifier>>(), null, xCombiners);
    }
}
