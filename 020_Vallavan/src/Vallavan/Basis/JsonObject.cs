/*
 * Models JSON property names and properties together with their source positions, and parses
 * properties from a Utf8JsonReader. JsonPositionedName pairs a name string with a JsonPosition,
 * and JsonPositionedProperty pairs such a name with a JsonPositionedElement value. ParseMultiple
 * loops over Parse, which reads one name and hands the reader to
 * JsonPositionedElement.ParseFromFirstToken for the value, then advances with JsonUtil.ReadRequire
 * while the token is a property name. Equality, ordering and hashing go by name first and then by
 * position or value, using the F# generic comparers when none is passed.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    [Serializable]
    public readonly struct JsonPositionedName : IEquatable<JsonPositionedName>, IStructuralEquatable, IComparable<JsonPositionedName>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// This may be null, as in a default struct value; ToString prints it as null and hashing
        /// counts it as 0.
        /// </summary>
        internal readonly string nameText;
        internal readonly JsonPosition positionInfo;

        public JsonPositionedName(string name, JsonPosition position)
        {
            nameText = name;
            positionInfo = position;
        }

        public string Name => nameText;

        public JsonPosition Position => positionInfo;

        public override string ToString()
        {
            string name = nameText == null ? "null" : "\"" + nameText + "\"";
            return "{ Name = " + name + "; Position = " + positionInfo.ToString() + " }";
        }

        public int CompareTo(JsonPositionedName obj)
        {
            // Names are compared by ordinal order first, and a null name sorts before any non-null
            // one. Only equal names fall through to the position.
            int c = string.CompareOrdinal(nameText, obj.nameText);
            if (c < 0) return c;
            if (c > 0) return c;
            IComparer cenum = LanguagePrimitives.GenericComparer;
            return positionInfo.CompareTo((object)obj.positionInfo, cenum);
        }

        public int CompareTo(object obj) => CompareTo((JsonPositionedName)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            JsonPositionedName other = (JsonPositionedName)obj;
            int c = string.CompareOrdinal(nameText, other.nameText);
            if (c < 0) return c;
            if (c > 0) return c;
            return positionInfo.CompareTo((object)other.positionInfo, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int res = 0;
            // The position is folded in first and the name second. With res starting at 0, the
            // first step is just the constant plus the position hash. The name uses the string's
            // own hash, while the position uses comp.
            res = -1640531527 + (positionInfo.GetHashCode(comp) + ((res << 6) + (res >> 2)));
            int nameHash = nameText == null ? 0 : nameText.GetHashCode();
            res = -1640531527 + (nameHash + ((res << 6) + (res >> 2)));
            return res;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(JsonPositionedName obj, IEqualityComparer comp)
        {
            // Names match by ordinal string equality, so two null names are equal.
            return string.Equals(nameText, obj.nameText) && positionInfo.Equals(obj.positionInfo, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is JsonPositionedName p)
            {
                return Equals(p, comp);
            }
            return false;
        }

        /// <summary>
        /// Widens the stored position by one character on each side: start 10 and length 4 give
        /// start 9 and length 6.
        /// </summary>
        public JsonPosition Extent => new JsonPosition(positionInfo.startIndex - 1, positionInfo.length + 2);

        public bool Equals(JsonPositionedName obj)
        {
            return string.Equals(nameText, obj.nameText) && positionInfo.Equals(obj.positionInfo);
        }

        public override bool Equals(object obj)
        {
            if (obj is JsonPositionedName p)
            {
                return Equals(p);
            }
            return false;
        }
    }

    [Serializable]
    public sealed class JsonPositionedProperty : IEquatable<JsonPositionedProperty>, IStructuralEquatable, IComparable<JsonPositionedProperty>, IComparable, IStructuralComparable
    {
        internal readonly JsonPositionedName propertyName;
        internal readonly JsonPositionedElement propertyValue;

        public JsonPositionedProperty(JsonPositionedName positionedName, JsonPositionedElement positionedValue)
        {
            propertyName = positionedName;
            propertyValue = positionedValue;
        }

        public JsonPositionedName PositionedName => propertyName;

        public JsonPositionedElement PositionedValue => propertyValue;

        public override string ToString()
        {
            return "{ PositionedName = " + propertyName.ToString() + "; PositionedValue = " + propertyValue + " }";
        }

        public int CompareTo(JsonPositionedProperty obj)
        {
            if (obj == null) return 1;
            IComparer comp = LanguagePrimitives.GenericComparer;
            int c = propertyName.CompareTo((object)obj.propertyName, comp);
            if (c < 0) return c;
            if (c > 0) return c;
            return propertyValue.CompareTo((object)obj.propertyValue, comp);
        }

        public int CompareTo(object obj) => CompareTo((JsonPositionedProperty)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            JsonPositionedProperty other = (JsonPositionedProperty)obj;
            if (other == null) return 1;
            int c = propertyName.CompareTo((object)other.propertyName, comp);
            if (c < 0) return c;
            if (c > 0) return c;
            return propertyValue.CompareTo((object)other.propertyValue, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int res = 0;
            // Uses the same combining step as JsonPositionedName, but here the value is folded in
            // first and the name second.
            res = -1640531527 + (propertyValue.GetHashCode(comp) + ((res << 6) + (res >> 2)));
            res = -1640531527 + (propertyName.GetHashCode(comp) + ((res << 6) + (res >> 2)));
            return res;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(JsonPositionedProperty obj, IEqualityComparer comp)
        {
            if (obj == null) return false;
            return propertyName.Equals(obj.propertyName, comp) && propertyValue.Equals(obj.propertyValue, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is JsonPositionedProperty other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public string Name => propertyName.nameText;

        public JsonPositionedElement Value => propertyValue;

        /// <summary>
        /// The name always contributes its Extent, while the value's TryExtent may have none;
        /// JsonPosition.Combine decides the result.
        /// </summary>
        public FSharpValueOption<JsonPosition> TryExtent =>
            JsonPosition.Combine(FSharpValueOption<JsonPosition>.NewValueSome(propertyName.Extent), propertyValue.TryExtent);

        /// <summary>
        /// The reader is passed by ref because Utf8JsonReader is a ref struct, and its advances
        /// must carry back to the caller.
        /// </summary>
        public static ImmutableArray<JsonPositionedProperty> ParseMultiple(ref Utf8JsonReader reader)
        {
            // For an empty object, the reader stays on EndObject and the empty array is returned
            // without advancing.
            if (reader.TokenType == JsonTokenType.EndObject) return ImmutableArray<JsonPositionedProperty>.Empty;
            JsonUtil.AssertTokenType(ref reader, JsonTokenType.PropertyName);
            // The capacity of 10 is only a starting size; the builder grows for objects with more
            // properties.
            var builder = ImmutableArray.CreateBuilder<JsonPositionedProperty>(10);
            while (reader.TokenType == JsonTokenType.PropertyName)
            {
                var p = Parse(ref reader);
                builder.Add(p);
                // Advances one token after Parse so the loop test sees the next property name. Any
                // other token, such as EndObject, ends the loop and stays current for the caller.
                JsonUtil.ReadRequire(ref reader);
            }
            return builder.ToImmutable();
        }

        public static JsonPositionedProperty Parse(ref Utf8JsonReader reader)
        {
            JsonUtil.AssertTokenType(ref reader, JsonTokenType.PropertyName);
            // Name text and position are taken while the reader is still on the PropertyName
            // token. ReadRequire then moves it to the token that ParseFromFirstToken receives.
            var positionedName = new JsonPositionedName(reader.GetString(), JsonPosition.Current(ref reader));
            JsonUtil.ReadRequire(ref reader);
            return new JsonPositionedProperty(positionedName, JsonPositionedElement.ParseFromFirstToken(ref reader));
        }

        public bool Equals(JsonPositionedProperty obj)
        {
            if (obj == null) return false;
            return propertyName.Equals(obj.propertyName) && propertyValue.Equals(obj.propertyValue);
        }

        public override bool Equals(object obj)
        {
            if (obj is JsonPositionedProperty other)
            {
                return Equals(other);
            }
            return false;
        }
    }
}
