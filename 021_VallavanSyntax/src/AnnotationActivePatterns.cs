/*
 * Recognises three kinds of Vallavan annotation and turns their argument expressions into typed
 * records. Each TryAs method parses the annotation's identifier name with AnnotationKinds.TryParse
 * and returns None (null) unless it names the wanted kind. It then flattens the argument tree with
 * truncateArgs and reads each position with tryBool, tryString or tryEventCategory. A record is
 * built only when every required position matches, and an optional trailing argument becomes an
 * option. The two records defined here carry structural equality, hashing and ordering over their
 * fields; the external-event record hands its field ordering to ExternalBusinessEventComparer.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Vallavan.Syntax.StartupCode;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>
/// Immutable record of an external business event annotation: three strings, the category value
/// name and an optional version string. Equality compares the strings ordinally field by field, and
/// ordering follows the same field order.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ExternalBusinessEventAnnotation :
    IEquatable<ExternalBusinessEventAnnotation>, IStructuralEquatable,
    IComparable<ExternalBusinessEventAnnotation>, IComparable, IStructuralComparable
{
    internal string nameValue;

    internal string displayNameValue;

    internal string descriptionValue;

    internal string categoryValue;

    /// <summary>
    /// None when the annotation had no fifth argument, or when that argument was not a string
    /// literal.
    /// </summary>
    internal FSharpOption<string> versionValue;

    /// <summary>
    /// DynamicDependency keeps this type's fields and properties from being trimmed, so
    /// reflection-based formatting such as the %+A in ToString can still reach them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                       DynamicallyAccessedMemberTypes.NonPublicFields |
                       DynamicallyAccessedMemberTypes.PublicProperties |
                       DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExternalBusinessEventAnnotation))]
    public ExternalBusinessEventAnnotation(
        string name, string displayName, string description, string category, FSharpOption<string> version)
    {
        nameValue = name;
        displayNameValue = displayName;
        descriptionValue = description;
        categoryValue = category;
        versionValue = version;
    }

    /// <summary>
    /// The CompilationMapping index gives each property's position in the record, 0 to 4, in the
    /// same order as the constructor parameters.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name => nameValue;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string DisplayName => displayNameValue;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Description => descriptionValue;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string Category => categoryValue;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpOption<string> Version => versionValue;

    /// <summary>
    /// %+A formats the record structurally and lists each field with its name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExternalBusinessEventAnnotation, string>>(
            new PrintfFormat<FSharpFunc<ExternalBusinessEventAnnotation, string>, Unit, string, string, ExternalBusinessEventAnnotation>("%+A"))
            .Invoke(this);

    /// <summary>
    /// A null argument gives 1, so null sorts before this instance; otherwise the fields are
    /// compared with F#'s generic comparer.
    /// </summary>
    public int CompareTo(ExternalBusinessEventAnnotation obj) =>
        obj is null ? 1 : ExternalBusinessEventComparer.CompareFields(this, obj);

    /// <summary>
    /// A non-null argument of another type makes the cast throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ExternalBusinessEventAnnotation)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ExternalBusinessEventAnnotation)obj;
        return other is null ? 1 : ExternalBusinessEventComparer.CompareFieldsWithComparer(comp, this, other);
    }

    /// <summary>
    /// Fields are folded in reverse declaration order, version first and name last, so reordering
    /// these steps changes every hash; a null string adds 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = 0;
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, versionValue));
        hash = Combine(hash, categoryValue?.GetHashCode() ?? 0);
        hash = Combine(hash, descriptionValue?.GetHashCode() ?? 0);
        hash = Combine(hash, displayNameValue?.GetHashCode() ?? 0);
        hash = Combine(hash, nameValue?.GetHashCode() ?? 0);
        return hash;
    }

    /// <summary>
    /// Delegates to the comparer overload with F#'s generic equality comparer, so plain hashing
    /// matches the structural one.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The strings are compared ordinally and case-sensitively without using comp; only the version
    /// option goes through comp.
    /// </summary>
    public bool Equals(ExternalBusinessEventAnnotation obj, IEqualityComparer comp) =>
        obj is not null
        && string.Equals(nameValue, obj.nameValue)
        && string.Equals(displayNameValue, obj.displayNameValue)
        && string.Equals(descriptionValue, obj.descriptionValue)
        && string.Equals(categoryValue, obj.categoryValue)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, versionValue, obj.versionValue);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is ExternalBusinessEventAnnotation other && Equals(other, comp);

    /// <summary>
    /// Same string checks as the comparer overload, but the version uses F# equivalence-relation
    /// equality, under which two None values are equal.
    /// </summary>
    public bool Equals(ExternalBusinessEventAnnotation obj) =>
        obj is not null
        && string.Equals(nameValue, obj.nameValue)
        && string.Equals(displayNameValue, obj.displayNameValue)
        && string.Equals(descriptionValue, obj.descriptionValue)
        && string.Equals(categoryValue, obj.categoryValue)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(versionValue, obj.versionValue);

    public override bool Equals(object obj) =>
        obj is ExternalBusinessEventAnnotation other && Equals(other);

    /// <summary>
    /// Mixes value into the running hash. Starting from hash 0 with value 5 gives -1640531527 + 5 =
    /// -1640531522; overflow wraps because C# arithmetic is unchecked by default.
    /// </summary>
    private static int Combine(int hash, int value) =>
        -1640531527 + (value + ((hash << 6) + (hash >> 2)));
}

/// <summary>
/// Immutable record of an integration event annotation: two required flags and an optional third
/// flag. Ordering compares IncludeSender, then GlobalVarAccess, then Isolated, with false before
/// true.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class IntegrationEventAnnotation :
    IEquatable<IntegrationEventAnnotation>, IStructuralEquatable,
    IComparable<IntegrationEventAnnotation>, IComparable, IStructuralComparable
{
    internal bool includeSenderValue;

    internal bool globalVarAccessValue;

    /// <summary>
    /// None when the annotation had only two arguments, or when the third argument was neither true
    /// nor false.
    /// </summary>
    internal FSharpOption<bool> isolatedValue;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                       DynamicallyAccessedMemberTypes.NonPublicFields |
                       DynamicallyAccessedMemberTypes.PublicProperties |
                       DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IntegrationEventAnnotation))]
    public IntegrationEventAnnotation(bool includeSender, bool globalVarAccess, FSharpOption<bool> isolated)
    {
        includeSenderValue = includeSender;
        globalVarAccessValue = globalVarAccess;
        isolatedValue = isolated;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool IncludeSender => includeSenderValue;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool GlobalVarAccess => globalVarAccessValue;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<bool> Isolated => isolatedValue;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IntegrationEventAnnotation, string>>(
            new PrintfFormat<FSharpFunc<IntegrationEventAnnotation, string>, Unit, string, string, IntegrationEventAnnotation>("%+A"))
            .Invoke(this);

    /// <summary>
    /// A null argument gives 1; otherwise CompareFields runs with F#'s generic comparer.
    /// </summary>
    public int CompareTo(IntegrationEventAnnotation obj) =>
        obj is null ? 1 : CompareFields(LanguagePrimitives.GenericComparer, this, obj);

    public int CompareTo(object obj) => CompareTo((IntegrationEventAnnotation)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (IntegrationEventAnnotation)obj;
        return other is null ? 1 : CompareFields(comp, this, other);
    }

    /// <summary>
    /// Folds isolated, then globalVarAccess, then includeSender, with each bool counted as 1 or 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = 0;
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, isolatedValue));
        hash = Combine(hash, globalVarAccessValue ? 1 : 0);
        hash = Combine(hash, includeSenderValue ? 1 : 0);
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The flags compare by value; only the Isolated option goes through comp.
    /// </summary>
    public bool Equals(IntegrationEventAnnotation obj, IEqualityComparer comp) =>
        obj is not null
        && includeSenderValue == obj.includeSenderValue
        && globalVarAccessValue == obj.globalVarAccessValue
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, isolatedValue, obj.isolatedValue);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is IntegrationEventAnnotation other && Equals(other, comp);

    public bool Equals(IntegrationEventAnnotation obj) =>
        obj is not null
        && includeSenderValue == obj.includeSenderValue
        && globalVarAccessValue == obj.globalVarAccessValue
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(isolatedValue, obj.isolatedValue);

    public override bool Equals(object obj) =>
        obj is IntegrationEventAnnotation other && Equals(other);

    /// <summary>
    /// The flags are compared as differences of 0 and 1, so a true left flag against a false right
    /// flag gives 1 - 0 = 1 and stops there. Only when both flags tie does comp decide, on the
    /// Isolated options.
    /// </summary>
    private static int CompareFields(IComparer comp, IntegrationEventAnnotation left, IntegrationEventAnnotation right)
    {
        var result = (left.includeSenderValue ? 1 : 0) - (right.includeSenderValue ? 1 : 0);
        if (result != 0)
            return result;

        result = (left.globalVarAccessValue ? 1 : 0) - (right.globalVarAccessValue ? 1 : 0);
        if (result != 0)
            return result;

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            comp, left.isolatedValue, right.isolatedValue);
    }

    private static int Combine(int hash, int value) =>
        -1640531527 + (value + ((hash << 6) + (hash >> 2)));
}

public static partial class AnnotationActivePatterns
{
    /// <summary>
    /// Matches a BusinessEvent annotation that has one required true/false argument and an optional
    /// second one. For example, (true, false) gives BusinessEventAnnotation(true, Some false), a
    /// non-boolean second argument gives (true, None), and a non-boolean first argument gives None.
    /// Arguments past the second are dropped by truncateArgs.
    /// </summary>
    [SpecialName]
    public static FSharpOption<BusinessEventAnnotation> TryAsBusinessEvent(Annotation annotation)
    {
        var argExpr = annotation.Args;
        var kind = AnnotationKinds.TryParse(annotation.Identifier.Name);

        if (!(kind.IsSome && kind.Value == AnnotationKind.BusinessEvent))
            return null;

        FSharpList<Expression> args = AnnotationActivePatterns.truncateArgs(argExpr, 2);
        var boolOpt0 = AnnotationActivePatterns.tryBool(args[0]);
        var boolOpt1 = args.Length == 2 ? AnnotationActivePatterns.tryBool(args[1]) : null;

        return boolOpt0 is { Value: var bool1 }
            ? FSharpOption<BusinessEventAnnotation>.Some(new BusinessEventAnnotation(bool1, boolOpt1))
            : null;
    }

    /// <summary>
    /// Needs three string literals and an EventCategory::Value expression in the first four places,
    /// with an optional string fifth. Only the value part of the category is stored, so the enum
    /// name is dropped. If any required place fails to match, the whole result is None.
    /// </summary>
    [SpecialName]
    public static FSharpOption<ExternalBusinessEventAnnotation> TryAsExternalBusinessEvent(Annotation annotation)
    {
        var argExpr = annotation.Args;
        var kind = AnnotationKinds.TryParse(annotation.Identifier.Name);

        if (!(kind.IsSome && kind.Value == AnnotationKind.ExternalBusinessEvent))
            return null;

        FSharpList<Expression> args = AnnotationActivePatterns.truncateArgs(argExpr, 5);
        var strOpt1 = AnnotationActivePatterns.tryString(args[0]);
        var strOpt2 = AnnotationActivePatterns.tryString(args[1]);
        var strOpt3 = AnnotationActivePatterns.tryString(args[2]);
        var categoryOpt = AnnotationActivePatterns.tryEventCategory(args[3]);
        var strOpt4 = args.Length == 5 ? AnnotationActivePatterns.tryString(args[4]) : null;

        return strOpt1 is not null && strOpt2 is not null && strOpt3 is not null && categoryOpt is not null
            ? FSharpOption<ExternalBusinessEventAnnotation>.Some(
                new ExternalBusinessEventAnnotation(
                    strOpt1.Value, strOpt2.Value, strOpt3.Value, categoryOpt.Value.Item2, strOpt4))
            : null;
    }

    /// <summary>
    /// Needs two true/false arguments; a third boolean argument becomes Isolated, and anything else
    /// leaves Isolated as None.
    /// </summary>
    [SpecialName]
    public static FSharpOption<IntegrationEventAnnotation> TryAsIntegrationEvent(Annotation annotation)
    {
        var argExpr = annotation.Args;
        var kind = AnnotationKinds.TryParse(annotation.Identifier.Name);

        if (!(kind.IsSome && kind.Value == AnnotationKind.IntegrationEvent))
            return null;

        FSharpList<Expression> args = AnnotationActivePatterns.truncateArgs(argExpr, 3);
        var boolOpt0 = AnnotationActivePatterns.tryBool(args[0]);
        var boolOpt1 = AnnotationActivePatterns.tryBool(args[1]);
        var boolOpt2 = args.Length == 3 ? AnnotationActivePatterns.tryBool(args[2]) : null;

        return boolOpt0 is { Value: var bool1 } && boolOpt1 is { Value: var bool2 }
            ? FSharpOption<IntegrationEventAnnotation>.Some(new IntegrationEventAnnotation(bool1, bool2, boolOpt2))
            : null;
    }

    // The arguments of an annotation come as one expression; a list of them is a tree of
    // ExpressionSequence nodes. This gives them in source order, at most n of them.
    internal static FSharpList<Expression> truncateArgs(Expression argExpr, int n)
    {
        var args = new System.Collections.Generic.List<Expression>();
        // Visits the left child before the right, so a tree Seq(Seq(a, b), c) yields a, b, c.
        // Empty expressions add nothing.
        void collect(Expression e)
        {
            if (e is Expression.ExpressionSequence seq)
            {
                collect(seq.Item.Item1);
                collect(seq.Item.Item2);
            }
            else if (!e.IsExpressionEmpty)
            {
                args.Add(e);
            }
        }
        collect(argExpr);
        // Truncate keeps the whole list when it has fewer than n items; for example, n = 5 with
        // three arguments gives all three.
        return ListModule.Truncate(n, ListModule.OfSeq(args));
    }

    /// <summary>
    /// The first component of the String node's payload is taken as the text; any other expression
    /// kind gives None.
    /// </summary>
    internal static FSharpOption<string> tryString(Expression arg) =>
        arg is Expression.String s ? FSharpOption<string>.Some(s.Item.Item1) : null;

    // An event category is written EventCategory::Value; this gives the enum name and the value.
    internal static FSharpOption<Tuple<string, string>> tryEventCategory(Expression arg) =>
        arg is Expression.BinaryOp { Item: (Expression.Identifier enumName, BinaryOperator.Scope, Expression.Identifier value, _) }
            && string.Equals(enumName.Item.Name, "EventCategory", StringComparison.OrdinalIgnoreCase)
            ? FSharpOption<Tuple<string, string>>.Some(Tuple.Create(enumName.Item.Name, value.Item.Name))
            : null;

    // Interpret as `true` or `false` from Vallavan expression
    internal static FSharpOption<bool> tryBool(Expression arg) =>
        arg.Tag switch
        {
            Expression.Tags.False => FSharpOption<bool>.Some(false),
            Expression.Tags.True => FSharpOption<bool>.Some(true),
            _ => null,
        };
}
