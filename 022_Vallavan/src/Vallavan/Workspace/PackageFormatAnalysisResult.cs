/*
 * Represents the outcome of inspecting a package's format as a closed set of four cases. Zip and
 * NavxNea each carry signature bytes, Unknown carries sample bytes, and Error carries an
 * exception. Each case is a nested subclass whose internal constructor passes a fixed integer tag
 * (0 to 3) to the base, so instances come from the static New* factories. The Is* properties,
 * equality and hashing all branch on that tag, then compare or hash the single payload with F#
 * core structural helpers. ToString and the debugger display format through F# printf.
 */
using System;
using System.Collections.Immutable;

namespace Vallavan.Workspace;

#nullable enable

/// <summary>
/// Contains the result of the package format analysis.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class PackageFormatAnalysisResult : IEquatable<PackageFormatAnalysisResult>, System.Collections.IStructuralEquatable
{
    /// <summary>
    /// Case discriminator fixed at construction: 0 Zip, 1 NavxNea, 2 Unknown, 3 Error. The switches
    /// below send every value other than 0, 1 and 2 to the Error branch. A new case therefore needs
    /// its own tag and new branches in GetHashCode and both typed Equals methods, or it would be
    /// cast to Error and fail.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// DynamicDependency keeps this type's fields, properties and nested case types when the
    /// assembly is trimmed, so reflection-based consumers such as the %A formatting below can still
    /// find them.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageFormatAnalysisResult))]
    internal PackageFormatAnalysisResult(int _tag)
    {
        this._tag = _tag;
    }

    public sealed override bool Equals(object? obj)
    {
        // Any object that is not a PackageFormatAnalysisResult, including null, yields false;
        // otherwise this defers to the typed Equals overload.
        return obj is PackageFormatAnalysisResult output&& Equals(output);
    }
    public sealed override int GetHashCode()
    {
        // Hashes with F#'s generic equality comparer, so the result matches GetHashCode(comp) when
        // a caller passes that same comparer.
        return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Starts from the tag, mixes it by shifting, and adds the payload hash computed with the
    /// caller's comparer, so the same payload under different cases gives different hashes.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            switch (Tag)
            {
                case 0:
                    {
                        Zip zip = (Zip)this;
                        num = 0;
                        // For tag 0 the mixing term (0 << 6) + (0 >> 2) is 0, so the hash is just
                        // the payload hash plus the constant -1640531527.
                        num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, zip._signatureData) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 1:
                    {
                        NavxNea navxNea = (NavxNea)this;
                        num = 1;
                        // With num = 1 the mixing term is 64 + 0 = 64, so a Zip and a NavxNea with
                        // equal signature bytes hash exactly 64 apart.
                        num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, navxNea._signatureData) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                case 2:
                    {
                        Unknown unknown = (Unknown)this;
                        num = 2;
                        // Tag 2 adds 128 (2 << 6 = 128, 2 >> 2 = 0), and mixes in sampleData
                        // rather than signature bytes.
                        num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, unknown._sampleData) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                default:
                    {
                        Error error = (Error)this;
                        num = 3;
                        // Tag 3 adds 192 (3 << 6 = 192, 3 >> 2 = 0); the exception is hashed
                        // through the same comparer as the byte payloads.
                        num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, error.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
            }
        }

        return 0;
    }

    /// <summary>
    /// Structural equality through a caller-supplied comparer, reached via IStructuralEquatable:
    /// two results are equal only when their tags match and their single payloads compare equal
    /// under comp.
    /// </summary>
    public bool Equals(PackageFormatAnalysisResult? obj, System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = _tag;
                int num2 = obj._tag;
                // A tag mismatch returns false before any cast. Equal tags mean obj is the same
                // case class as this, which is what makes the downcasts of obj below valid.
                if (num == num2)
                {
                    switch (Tag)
                    {
                        case 0:
                            {
                                Zip zip = (Zip)this;
                                Zip zip2 = (Zip)(object)obj;
                                // Byte payloads are compared as ImmutableArray<byte> values
                                // through comp, not by reference to the result objects.
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ImmutableArray<byte>>(comp, zip._signatureData, zip2._signatureData);
                            }
                        case 1:
                            {
                                NavxNea navxNea = (NavxNea)this;
                                NavxNea navxNea2 = (NavxNea)(object)obj;
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ImmutableArray<byte>>(comp, navxNea._signatureData, navxNea2._signatureData);
                            }
                        case 2:
                            {
                                Unknown unknown = (Unknown)this;
                                Unknown unknown2 = (Unknown)(object)obj;
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ImmutableArray<byte>>(comp, unknown._sampleData, unknown2._sampleData);
                            }
                        default:
                            {
                                Error error = (Error)this;
                                Error error2 = (Error)(object)obj;
                                // Two Error results match only if comp judges their exception
                                // objects equal.
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, error.item, error2.item);
                            }
                    }
                }

                return false;
            }

            return false;
        }

        return (obj == null) ? true : false;
    }
    /// <summary>
    /// Non-union objects and null give false rather than throwing.
    /// </summary>
    public bool Equals(object? obj, System.Collections.IEqualityComparer comp)
    {
        if (obj is PackageFormatAnalysisResult output)
        {
            return Equals(output, comp);
        }

        return false;
    }
    /// <summary>
    /// IEquatable implementation that the Equals(object) override calls. It performs the same
    /// tag-then-payload check as the comparer overload, but uses F# generic equality instead of a
    /// caller comparer.
    /// </summary>
    public bool Equals(PackageFormatAnalysisResult? obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = _tag;
                int num2 = obj._tag;
                if (num == num2)
                {
                    switch (Tag)
                    {
                        case 0:
                            {
                                Zip zip = (Zip)this;
                                Zip zip2 = (Zip)(object)obj;
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(zip._signatureData, zip2._signatureData);
                            }
                        case 1:
                            {
                                NavxNea navxNea = (NavxNea)this;
                                NavxNea navxNea2 = (NavxNea)(object)obj;
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(navxNea._signatureData, navxNea2._signatureData);
                            }
                        case 2:
                            {
                                Unknown unknown = (Unknown)this;
                                Unknown unknown2 = (Unknown)(object)obj;
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(unknown._sampleData, unknown2._sampleData);
                            }
                        default:
                            {
                                Error error = (Error)this;
                                Error error2 = (Error)(object)obj;
                                // The exceptions are compared with the same F# generic equality as
                                // the byte payloads in the other branches.
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(error.item, error2.item);
                            }
                    }
                }

                return false;
            }

            return false;
        }

        return (obj == null) ? true : false;
    }

    /// <summary>
    /// Factory for tag 0. ImmutableArray is a struct and there is no check here, so a default
    /// (uninitialized) array is stored as given.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static PackageFormatAnalysisResult NewZip(ImmutableArray<byte> _signatureData)
    {
        return new Zip(_signatureData);
    }

    /// <summary>
    /// Each Is* property compares Tag only, which keeps it consistent with the tag switches in
    /// equality and hashing.
    /// </summary>
    public bool IsZip => Tag == 0;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static PackageFormatAnalysisResult NewNavxNea(ImmutableArray<byte> _signatureData)
    {
        return new NavxNea(_signatureData);
    }

    public bool IsNavxNea => Tag == 1;
    /// <summary>
    /// Factory for tag 2; the bytes are kept as sampleData, not signatureData.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static PackageFormatAnalysisResult NewUnknown(ImmutableArray<byte> _sampleData)
    {
        return new Unknown(_sampleData);
    }

    public bool IsUnknown => Tag == 2;
    /// <summary>
    /// Factory for tag 3; the exception is stored without a null check.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static PackageFormatAnalysisResult NewError(System.Exception item)
    {
        return new Error(item);
    }

    public bool IsError => Tag == 3;

    /// <summary>
    /// Public read of the discriminator; the values 0 to 3 follow the order of the New* factories.
    /// </summary>
    public int Tag => _tag;

    /// <summary>
    /// Supplies the text for the DebuggerDisplay attributes on this type and on each case. It uses
    /// the F# %+0.8A format, so the debugger shows the case name with its payload.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<PackageFormatAnalysisResult, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PackageFormatAnalysisResult, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Formats with F# %+A, which prints the case name followed by its payload, such as the bytes
    /// for Zip or the exception for Error.
    /// </summary>
    public override string ToString()
    {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<PackageFormatAnalysisResult, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PackageFormatAnalysisResult, string>, Microsoft.FSharp.Core.Unit, string, string, PackageFormatAnalysisResult>("%+A")).Invoke(this);
    }


    /// <summary>
    /// Case with tag 0 holding signature bytes. The DebuggerTypeProxy makes the debugger show
    /// ZipDebugView's members in place of this object's own.
    /// </summary>
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(ZipDebugView))]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Zip : PackageFormatAnalysisResult
    {
        /// <summary>
        /// Read directly by the base class's equality and hashing and by ZipDebugView, so renaming
        /// it needs those places updated too.
        /// </summary>
        internal readonly ImmutableArray<byte> _signatureData;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageFormatAnalysisResult))]
        internal Zip(ImmutableArray<byte> _signatureData) : base(0)
        {
            this._signatureData = _signatureData;
        }

        /// <summary>
        /// Public accessor for the payload. The CompilationMapping marks it as field 0 of case 0
        /// for F# reflection and formatting.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        public ImmutableArray<byte> signatureData => _signatureData;
    }

    /// <summary>
    /// Case with tag 1. Its payload has the same type and field name as Zip, and only the tag tells
    /// the two apart in equality and hashing.
    /// </summary>
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(NavxNeaDebugView))]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class NavxNea : PackageFormatAnalysisResult
    {
        internal readonly ImmutableArray<byte> _signatureData;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageFormatAnalysisResult))]
        internal NavxNea(ImmutableArray<byte> _signatureData) : base(1)
        {
            this._signatureData = _signatureData;
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public ImmutableArray<byte> signatureData => _signatureData;
    }

    /// <summary>
    /// Case with tag 2, carrying sample bytes in place of signature bytes.
    /// </summary>
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(UnknownDebugView))]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Unknown : PackageFormatAnalysisResult
    {
        internal readonly ImmutableArray<byte> _sampleData;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageFormatAnalysisResult))]
        internal Unknown(ImmutableArray<byte> _sampleData) : base(2)
        {
            this._sampleData = _sampleData;
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        public ImmutableArray<byte> sampleData => _sampleData;
    }

    /// <summary>
    /// Case with tag 3 that carries an Exception as its payload, so a failure can be stored,
    /// compared and hashed like any other result.
    /// </summary>
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(ErrorDebugView))]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Error : PackageFormatAnalysisResult
    {
        /// <summary>
        /// Stored as given; equality and hashing pass it to the F# helpers like the byte payloads.
        /// </summary>
        internal readonly System.Exception item;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageFormatAnalysisResult))]
        internal Error(System.Exception item) : base(3)
        {
            this.item = item;
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        public System.Exception Item => item;
    }

    /// <summary>
    /// Debugger proxy for Zip: it exposes only signatureData and hides the wrapped instance from
    /// the variable view.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class ZipDebugView
    {
        /// <summary>
        /// Hidden with DebuggerBrowsable Never, so the debugger lists only the proxy's payload
        /// property.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Zip _obj;

        public ZipDebugView(Zip obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// Reads the internal field directly, so it shows the same bytes as Zip.signatureData.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        public ImmutableArray<byte> signatureData => _obj._signatureData;
    }

    /// <summary>
    /// Proxy for NavxNea, built the same way as ZipDebugView.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class NavxNeaDebugView
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal NavxNea _obj;

        public NavxNeaDebugView(NavxNea obj)
        {
            _obj = obj;
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public ImmutableArray<byte> signatureData => _obj._signatureData;
    }

    /// <summary>
    /// Proxy for Unknown that exposes sampleData.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class UnknownDebugView
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Unknown _obj;

        public UnknownDebugView(Unknown obj)
        {
            _obj = obj;
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        public ImmutableArray<byte> sampleData => _obj._sampleData;
    }

    /// <summary>
    /// Proxy for Error; the debugger shows the exception under the name Item.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class ErrorDebugView
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Error _obj;

        public ErrorDebugView(Error obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// Shows the wrapped exception through the internal item field, the same value as
        /// Error.Item.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        public System.Exception Item => _obj.item;
    }
}
