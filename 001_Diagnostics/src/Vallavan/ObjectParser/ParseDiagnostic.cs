/*
 * Represents one parse error as five values: the offset, the offending token, the list of expected
 * tokens, a summary and a message. It provides value equality, hashing and ordering over those
 * values. Equality and hashing use all five fields. Ordering is handed to `DiagnosticStatics` in
 * the `Diagnostics` namespace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
namespace Vallavan.ObjectParser{
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ParseDiagnostic :
IEquatable<ParseDiagnostic>, IStructuralEquatable, IComparable<ParseDiagnostic>, IComparable, IStructuralComparable{
    /// <summary>
    /// These fields are set only by the constructor in this code, so an instance does not change
    /// after it is built.
    /// </summary>
    internal int errorOffset;
    internal string errorToken;
    internal FSharpList<string> expectedTokens;
    internal string errorSummary;
    internal string errorMessage;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Offset => errorOffset;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Token => errorToken;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpList<string> Expected => expectedTokens;
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string Summary => errorSummary;
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string Message => errorMessage;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParseDiagnostic))]
    public ParseDiagnostic(int offset, string token, FSharpList<string> expected, string summary, string message){
        errorOffset = offset;
        errorToken = token;
        expectedTokens = expected;
        errorSummary = summary;
        errorMessage = message;
    }
    /// <summary>
    /// Renders the instance with F# structured formatting (`%+A`).
    /// </summary>
    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<ParseDiagnostic,string>,Unit,string,string,ParseDiagnostic>("%+A")).Invoke(this);
    /// <summary>
    /// A null sorts before any instance and two nulls compare equal; otherwise the result comes
    /// from `CompareDiagnostics`, called with null as its third argument.
    /// </summary>
    public int CompareTo(ParseDiagnostic obj) => this == null ? (obj == null ? 0 : -1) : obj == null ? 1 : Diagnostics.DiagnosticStatics.CompareDiagnostics(this, obj, null);
    /// <summary>
    /// An object that is not a `ParseDiagnostic` makes the cast throw `InvalidCastException`, while
    /// a null argument sorts this instance after it.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ParseDiagnostic)obj);
    /// <summary>
    /// Same null rules as the typed overload, but the caller's comparer is passed on to
    /// `CompareDiagnosticsWithComparer`.
    /// </summary>
    public int CompareTo(object obj, IComparer comp){
        ParseDiagnostic L = (ParseDiagnostic)obj;
        return this == null ? ((ParseDiagnostic)obj == null ? 0 : -1) : (ParseDiagnostic)obj == null ? 1 : Diagnostics.DiagnosticStatics.CompareDiagnosticsWithComparer(comp, this, L, null);
    }
    /// <summary>
    /// Each step adds a field's hash to `num&lt;&lt;6` plus `num&gt;&gt;2` and then the constant,
    /// so field order matters. The fields are folded from message down to offset, and a null string
    /// adds 0. Starting from 0, a message hash `h` gives `-1640531527 + h`.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp){
        if(this != null){
            var num=0;
            num=-1640531527+((errorMessage?.GetHashCode() ?? 0)+((num<<6)+(num>>2)));
            num=-1640531527+((errorSummary?.GetHashCode() ?? 0)+((num<<6)+(num>>2)));
            // Hashing the list with `comp` lets each expected string affect the result.
            num=-1640531527+((int)expectedTokens.GetHashCode(comp)+((num<<6)+(num>>2)));
            num=-1640531527+((errorToken?.GetHashCode() ?? 0)+((num<<6)+(num>>2)));
            num=-1640531527+((int)errorOffset+((num<<6)+(num>>2)));
            return num;
        }
        else return 0;
    }
    /// <summary>
    /// Uses F#'s generic equality comparer as the default.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Checks stop at the first mismatch, in the order offset, token, expected list, summary,
    /// message. `string.Equals` is ordinal and treats two nulls as equal.
    /// </summary>
    public bool Equals(ParseDiagnostic obj, IEqualityComparer comp){
        if(this != null){
            if(obj != null)
                if(errorOffset == obj.errorOffset)
                    if(string.Equals(errorToken,obj.errorToken))
                        return expectedTokens.Equals(obj.expectedTokens,comp)?string.Equals(errorSummary,obj.errorSummary)?string.Equals(errorMessage,obj.errorMessage):false:false;
                    else return false;
                else return false;
            else return false;
        }
        else return obj == null;
    }
    /// <summary>
    /// A non-`ParseDiagnostic` argument becomes null through `as`, so the result is false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as ParseDiagnostic, comp);
    /// <summary>
    /// Differs from the comparer overload only in comparing the expected list with F#'s built-in
    /// structural equality.
    /// </summary>
    public bool Equals(ParseDiagnostic obj){
        if(this != null){
            if(obj != null)
                if(errorOffset == obj.errorOffset)
                    if(string.Equals(errorToken,obj.errorToken))
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(expectedTokens, obj.expectedTokens)?string.Equals(errorSummary,obj.errorSummary)?string.Equals(errorMessage,obj.errorMessage):false:false;
                    else return false;
                else return false;
            else return false;
        }
        else return obj == null;
    }
    public override bool Equals(object obj) => this.Equals(obj as ParseDiagnostic);
}
}
