/*
 * Gives two serialization record structs value semantics so they can be hashed and compared field
 * by field. SerALExtension feeds its ten fields through CombineHash and compares the same fields
 * for equality. Each type has overloads that take an IEqualityComparer and overloads that use the
 * F# defaults. ODataResult wraps the JsonElement stored under a JSON "value" property, which
 * System.Text.Json binds through its constructor.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace IxdaRio.BcService;

public static partial class BcServiceClient
{
    public static partial class Serialization
    {
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public partial struct SerALExtension : IEquatable<SerALExtension>, IStructuralEquatable
        {
            /// <summary>
            /// Mixes one field hash into the running total, with shifts spreading the accumulator's
            /// bits before a fixed constant is added. For example, starting from 0 with a hash of 5
            /// gives -1640531522.
            /// </summary>
            private static int CombineHash(int accumulator, int hash)
            {
                return -1640531527 + (hash + ((accumulator << 6) + (accumulator >> 2)));
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // Fields are folded in the reverse of the order Equals checks them. CombineHash
                // depends on order, so reordering these lines changes every hash. The field set
                // must still match the one Equals uses, so that equal values hash alike. Null
                // strings count as 0.
                int hash = 0;
                hash = CombineHash(hash, Path == null ? 0 : Path.GetHashCode());
                hash = CombineHash(hash, IsEnabled ? 1 : 0);
                hash = CombineHash(hash, Revision);
                hash = CombineHash(hash, Build);
                hash = CombineHash(hash, Minor);
                hash = CombineHash(hash, Major);
                hash = CombineHash(hash, Version2 == null ? 0 : Version2.GetHashCode());
                hash = CombineHash(hash, Name == null ? 0 : Name.GetHashCode());
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, PublisherId));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, AppId));
                return hash;
            }

            public override int GetHashCode()
            {
                // Uses the F# generic comparer, so the plain hash matches the structural hash
                // under default settings.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(SerALExtension obj, IEqualityComparer comp)
            {
                // Guids go through the supplied comparer, while strings and numbers are compared
                // directly. Because of the && chain, checking stops at the first field that
                // differs. A null string equals only another null.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, AppId, obj.AppId)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, PublisherId, obj.PublisherId)
                    && string.Equals(Name, obj.Name)
                    && string.Equals(Version2, obj.Version2)
                    && Major == obj.Major
                    && Minor == obj.Minor
                    && Build == obj.Build
                    && Revision == obj.Revision
                    && IsEnabled == obj.IsEnabled
                    && string.Equals(Path, obj.Path);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Any object that is not a SerALExtension, null included, gives false.
                return obj is SerALExtension other && Equals(other, comp);
            }

            public bool Equals(SerALExtension obj)
            {
                // Performs the same field checks as the comparer overload, but the Guids use F#
                // generic equality with no comparer passed in.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Guid>(AppId, obj.AppId)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Guid>(PublisherId, obj.PublisherId)
                    && string.Equals(Name, obj.Name)
                    && string.Equals(Version2, obj.Version2)
                    && Major == obj.Major
                    && Minor == obj.Minor
                    && Build == obj.Build
                    && Revision == obj.Revision
                    && IsEnabled == obj.IsEnabled
                    && string.Equals(Path, obj.Path);
            }

            public override bool Equals(object obj)
            {
                return obj is SerALExtension other && Equals(other);
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public struct ODataResult : IEquatable<ODataResult>, IStructuralEquatable
        {
            /// <summary>
            /// Holds the storage behind Value and is hidden from the debugger, so only the property
            /// is shown.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal JsonElement Payload;

            [JsonPropertyName("value")]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public readonly JsonElement Value
            {
                [DebuggerNonUserCode]
                get => this.Payload;
            }

            /// <summary>
            /// System.Text.Json matches the parameter name value to the property's JSON name
            /// "value" when it builds the struct during deserialization.
            /// </summary>
            [JsonConstructor]
            public ODataResult(JsonElement value)
            {
                this.Payload = value;
            }

            public override string ToString()
            {
                // Formats the value with the F# "%+A" structured printer.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ODataResult, string>>(
                    new PrintfFormat<FSharpFunc<ODataResult, string>, Unit, string, string, ODataResult>(
                        "%+A")).Invoke(this);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // Adds the same constant that CombineHash uses to the payload's generic hash; with
                // a single field, no further mixing is done.
                return -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<JsonElement>(comp, Payload);
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(ODataResult obj, IEqualityComparer comp)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<JsonElement>(comp, Payload, obj.Payload);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is ODataResult other && Equals(other, comp);
            }

            public bool Equals(ODataResult obj)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<JsonElement>(Payload, obj.Payload);
            }

            public override bool Equals(object obj)
            {
                return obj is ODataResult other && Equals(other);
            }
        }
    }
}
