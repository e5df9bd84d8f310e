#nullable enable
using System;
using System.Collections;
using Vallavan.Syntax.StartupCode;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace Vallavan.Syntax;

/// <summary>Defines an output (return value) parameter instance.</summary>
/// <include file='../docs/library.xml' path='docs/members[@name="returnvalue"]/returnvalue/*'/>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ALReturnValue : IEquatable<ALReturnValue>, IStructuralEquatable, IComparable<ALReturnValue>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The seed is added at every mixing step so each field's contribution also depends on its
    /// position.
    /// </summary>
    private const int HashSeed = -1640531527;

    internal FSharpOption<string> nameOption;
    internal string typeName;
    internal string descriptionText;

    /// <param name="name">Returns the human-readable name of the parameter.</param>
    /// <param name="type">Returns the fully elaborated AL type name (e.g.: code[30]).</param>
    /// <param name="description">Returns a textual description of the parameter as found in the AL docs.</param>
    public ALReturnValue(FSharpOption<string> name, string type, string description)
    {
        nameOption = name;
        typeName = type;
        descriptionText = description;
    }

    /// <summary>Returns the human-readable name of the parameter.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<string> Name => nameOption;

    /// <summary>Returns the fully elaborated AL type name (e.g.: code[30]).</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Type => typeName;

    /// <summary>Returns a textual description of the parameter as found in the AL docs.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Description => descriptionText;

    /// <summary>
    /// %+A prints the whole value through F# structural formatting, including nested options, so
    /// output grows with the content.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ALReturnValue, string>>(
            new PrintfFormat<FSharpFunc<ALReturnValue, string>, Unit, string, string, ALReturnValue>("%+A")).Invoke(this);

    private int CompareWith(ALReturnValue? other, IComparer comparer)
    {
        // A null other sorts before this instance, so non-null values always compare greater than
        // null.
        if (other == null)
        {
            return 1;
        }

        // Name is compared first through the F# generic comparer, which orders None before any
        // Some; type and description follow as tie-breakers using ordinal, culture-independent
        // order.
        int result = HashCompare.GenericComparisonWithComparerIntrinsic(comparer, nameOption, other.nameOption);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(typeName, other.typeName);
        if (result != 0)
        {
            return result;
        }

        return string.CompareOrdinal(descriptionText, other.descriptionText);
    }

    /// <summary>
    /// Uses the F# generic comparer so the option in Name orders structurally.
    /// </summary>
    public int CompareTo(ALReturnValue? other) => CompareWith(other, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-null argument of another type throws InvalidCastException from the cast rather than
    /// returning a result.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((ALReturnValue?)obj);

    public int CompareTo(object? other, IComparer comparer) => CompareWith((ALReturnValue?)other, comparer);

    /// <summary>
    /// Must stay consistent with Equals: every field compared there is mixed in here, so two equal
    /// values always share a hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comparer)
    {
        int hash = 0;
        // Hash mixing runs in reverse field order (description, type, name), each step adding the
        // seed and a shifted copy of the running hash; a null string counts as 0, so a null and an
        // empty description hash differently only through string.GetHashCode.
        hash = HashSeed + ((descriptionText?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = HashSeed + ((typeName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        // The option goes through the F# generic hash so that None and Some values hash
        // consistently with the structural equality used in Equals.
        hash = HashSeed + (HashCompare.GenericHashWithComparerIntrinsic(comparer, nameOption) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ALReturnValue? other, IEqualityComparer comparer) =>
        other != null
        && HashCompare.GenericEqualityWithComparerIntrinsic(comparer, nameOption, other.nameOption)
        && string.Equals(typeName, other.typeName)
        && string.Equals(descriptionText, other.descriptionText);

    public bool Equals(object? other, IEqualityComparer comparer) =>
        other is ALReturnValue value && Equals(value, comparer);

    /// <summary>
    /// Plain equality uses F# ER semantics for the option; strings use ordinal, case-sensitive
    /// comparison.
    /// </summary>
    public bool Equals(ALReturnValue? other) =>
        other != null
        && HashCompare.GenericEqualityERIntrinsic(nameOption, other.nameOption)
        && string.Equals(typeName, other.typeName)
        && string.Equals(descriptionText, other.descriptionText);

    public override bool Equals(object? obj) => obj is ALReturnValue value && Equals(value);
}

/// <summary>Immutable AL method or procedure declaration.</summary>
/// <include file='../docs/library.xml' path='docs/members[@name="method"]/method/*'/>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ALMethod : IEquatable<ALMethod>, IStructuralEquatable, IComparable<ALMethod>, IComparable, IStructuralComparable
{
    internal string methodName;
    internal string signatureText;
    internal string uriText;
    internal string descriptionText;
    internal string syntaxText;
    internal FSharpList<ALParameter> parameterList;
    internal FSharpOption<ALReturnValue> returnValueOption;

    /// <param name="name">Returns the method name without parenthesis.</param>
    /// <param name="signature">Returns the compiler-friendly method name with parenthesis and separated parameters.</param>
    /// <param name="uri">Return the AL docs online location for this method.</param>
    /// <param name="description">Returns a textual description as found in the AL docs.</param>
    /// <param name="syntax">Returns the human-readable documented signature.</param>
    /// <param name="parameters">Returns the list of input or variable parameters.</param>
    /// <param name="returnValue">Returns the output return value for this method.</param>
    public ALMethod(string name, string signature, string uri, string description, string syntax,
        FSharpList<ALParameter> parameters, FSharpOption<ALReturnValue> returnValue)
    {
        methodName = name;
        signatureText = signature;
        uriText = uri;
        descriptionText = description;
        syntaxText = syntax;
        parameterList = parameters;
        returnValueOption = returnValue;
    }

    /// <summary>Returns the method name without parenthesis.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name => methodName;

    /// <summary>Returns the compiler-friendly method name with parenthesis and separated parameters.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Signature => signatureText;

    /// <summary>Return the AL docs online location for this method.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Uri => uriText;

    /// <summary>Returns a textual description as found in the AL docs.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string Description => descriptionText;

    /// <summary>Returns the human-readable documented signature.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string Syntax => syntaxText;

    /// <summary>Returns the list of input or variable parameters.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpList<ALParameter> Parameters => parameterList;

    /// <summary>Returns the output return value for this method.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpOption<ALReturnValue> ReturnValue => returnValueOption;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ALMethod, string>>(
            new PrintfFormat<FSharpFunc<ALMethod, string>, Unit, string, string, ALMethod>("%+A")).Invoke(this);

    /// <summary>
    /// Name then signature give the primary order; ties are resolved by CompareMethods over the
    /// remaining fields, so two methods compare as zero only when all fields agree.
    /// </summary>
    public int CompareTo(ALMethod? other)
    {
        if (other == null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(methodName, other.methodName);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(signatureText, other.signatureText);
        if (result != 0)
        {
            return result;
        }

        // The last argument is null here and in the comparer overload; the helper receives no
        // extra state from this call.
        return AlStructuralComparers.CompareMethods(this, other, null);
    }

    public int CompareTo(object? obj) => CompareTo((ALMethod?)obj);

    public int CompareTo(object? other, IComparer comparer)
    {
        // The cast throws InvalidCastException for a non-null object that is not an ALMethod; only
        // null is treated as smaller.
        var method = (ALMethod?)other;
        if (method == null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(methodName, method.methodName);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(signatureText, method.signatureText);
        if (result != 0)
        {
            return result;
        }

        return AlStructuralComparers.CompareMethodsWithComparer(comparer, this, method, null);
    }

    /// <summary>
    /// Hashing is delegated so it covers the same fields, including the parameter list and return
    /// value, that Equals compares.
    /// </summary>
    public int GetHashCode(IEqualityComparer comparer) =>
        AlStructuralComparers.GetMethodHashCode(comparer, this, null);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The parameter list uses the supplied comparer, so a custom comparer also governs how each
    /// ALParameter is compared.
    /// </summary>
    public bool Equals(ALMethod? other, IEqualityComparer comparer) =>
        other != null
        && string.Equals(methodName, other.methodName)
        && string.Equals(signatureText, other.signatureText)
        && string.Equals(uriText, other.uriText)
        && string.Equals(descriptionText, other.descriptionText)
        && string.Equals(syntaxText, other.syntaxText)
        && parameterList.Equals(other.parameterList, comparer)
        && HashCompare.GenericEqualityWithComparerIntrinsic(comparer, returnValueOption, other.returnValueOption);

    public bool Equals(object? other, IEqualityComparer comparer) =>
        other is ALMethod method && Equals(method, comparer);

    /// <summary>
    /// Lists and options use F# ER equality, which compares element by element; two empty lists are
    /// equal.
    /// </summary>
    public bool Equals(ALMethod? other) =>
        other != null
        && string.Equals(methodName, other.methodName)
        && string.Equals(signatureText, other.signatureText)
        && string.Equals(uriText, other.uriText)
        && string.Equals(descriptionText, other.descriptionText)
        && string.Equals(syntaxText, other.syntaxText)
        && HashCompare.GenericEqualityERIntrinsic(parameterList, other.parameterList)
        && HashCompare.GenericEqualityERIntrinsic(returnValueOption, other.returnValueOption);

    public override bool Equals(object? obj) => obj is ALMethod method && Equals(method);
}

/// <summary>Immutable AL user defined type.</summary>
/// <include file='../docs/library.xml' path='docs/members[@name="datatype"]/datatype/*'/>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ALDataType : IEquatable<ALDataType>, IStructuralEquatable, IComparable<ALDataType>, IComparable, IStructuralComparable
{
    internal string dataTypeName;
    internal string dataTypeUri;
    internal string dataTypeDescription;
    internal FSharpList<ALMember> memberList;
    internal FSharpList<ALMethod> staticMethodList;
    internal FSharpList<ALMethod> instanceMethodList;

    /// <param name="name">Returns the human-readable documented name of the data type.</param>
    /// <param name="uri">Returns the AL docs online location for this type.</param>
    /// <param name="description">Returns a textual description as found in the AL docs.</param>
    /// <param name="members">Returns a declared list of data type existing properties if <c>this</c> is a record <c>V19.0</c>.</param>
    /// <param name="staticMethods">Returns a list of static methods.</param>
    /// <param name="instanceMethods">Returns a list of instance (non-static) methods.</param>
    public ALDataType(string name, string uri, string description,
        FSharpList<ALMember> members, FSharpList<ALMethod> staticMethods, FSharpList<ALMethod> instanceMethods)
    {
        dataTypeName = name;
        dataTypeUri = uri;
        dataTypeDescription = description;
        memberList = members;
        staticMethodList = staticMethods;
        instanceMethodList = instanceMethods;
    }

    /// <summary>Returns the human-readable documented name of the data type.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name => dataTypeName;

    /// <summary>Returns the AL docs online location for this type.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Uri => dataTypeUri;

    /// <summary>Returns a textual description as found in the AL docs.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Description => dataTypeDescription;

    /// <summary>Returns a declared list of data type existing properties if <c>this</c> is a record <c>V19.0</c>.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpList<ALMember> Members => memberList;

    /// <summary>Returns a list of static methods.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpList<ALMethod> StaticMethods => staticMethodList;

    /// <summary>Returns a list of instance (non-static) methods.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpList<ALMethod> InstanceMethods => instanceMethodList;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ALDataType, string>>(
            new PrintfFormat<FSharpFunc<ALDataType, string>, Unit, string, string, ALDataType>("%+A")).Invoke(this);

    /// <summary>
    /// Order is name, then Uri, then the members and method lists via CompareDataTypes; a null
    /// other sorts first.
    /// </summary>
    public int CompareTo(ALDataType? other)
    {
        if (other == null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(dataTypeName, other.dataTypeName);
        if (result != 0)
        {
            return result;
        }

        int uriResult = string.CompareOrdinal(dataTypeUri, other.dataTypeUri);
        // Only a negative Uri result returns here; a zero or positive result is handed to
        // CompareDataTypes, which decides from it and the remaining fields, so this is not a plain
        // lexicographic cut-off.
        if (uriResult < 0)
        {
            return uriResult;
        }

        return AlStructuralComparers.CompareDataTypes(this, other, uriResult, null);
    }

    public int CompareTo(object? obj) => CompareTo((ALDataType?)obj);

    public int CompareTo(object? other, IComparer comparer)
    {
        var dataType = (ALDataType?)other;
        if (dataType == null)
        {
            return 1;
        }

        // Unlike CompareTo(ALDataType), this overload checks only the name before delegating and
        // passes no Uri result, so the Uri ordering is left entirely to
        // CompareDataTypesWithComparer.
        int result = string.CompareOrdinal(dataTypeName, dataType.dataTypeName);
        if (result != 0)
        {
            return result;
        }

        return AlStructuralComparers.CompareDataTypesWithComparer(comparer, this, dataType, null);
    }

    public int GetHashCode(IEqualityComparer comparer) =>
        AlStructuralComparers.GetDataTypeHashCode(comparer, this, null);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// All three lists must match element by element in the same order; the same methods in a
    /// different order make the types unequal.
    /// </summary>
    public bool Equals(ALDataType? other, IEqualityComparer comparer) =>
        other != null
        && string.Equals(dataTypeName, other.dataTypeName)
        && string.Equals(dataTypeUri, other.dataTypeUri)
        && string.Equals(dataTypeDescription, other.dataTypeDescription)
        && memberList.Equals(other.memberList, comparer)
        && staticMethodList.Equals(other.staticMethodList, comparer)
        && instanceMethodList.Equals(other.instanceMethodList, comparer);

    public bool Equals(object? other, IEqualityComparer comparer) =>
        other is ALDataType dataType && Equals(dataType, comparer);

    /// <summary>
    /// ER equality over the lists gives the same element-wise, order-sensitive result as the
    /// comparer overload when the default comparer is used.
    /// </summary>
    public bool Equals(ALDataType? other) =>
        other != null
        && string.Equals(dataTypeName, other.dataTypeName)
        && string.Equals(dataTypeUri, other.dataTypeUri)
        && string.Equals(dataTypeDescription, other.dataTypeDescription)
        && HashCompare.GenericEqualityERIntrinsic(memberList, other.memberList)
        && HashCompare.GenericEqualityERIntrinsic(staticMethodList, other.staticMethodList)
        && HashCompare.GenericEqualityERIntrinsic(instanceMethodList, other.instanceMethodList);

    public override bool Equals(object? obj) => obj is ALDataType dataType && Equals(dataType);
}
