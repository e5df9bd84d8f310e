/*
 * Reads an enum's members by reflection and gives each a literal text, property type, element type
 * and super-edge kind, taken from its SemanticLiteralAttribute or defaulted. Index chains
 * EnumeratePacked, ToSequential and MapValueOptions to build parallel columns in which slot i
 * belongs to the member whose raw value is i, plus a set and a map keyed by literal text. Raw
 * values must be non-negative ints so they can serve as array indices.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Graph
{
    [RequireQualifiedAccess]
    public static partial class SemanticLiteralEnumeration
    {
        public static ImmutableArray<SemanticLiteralInfo<T>> EnumeratePacked<T>()
        {
            // Materialising the iterator here makes the enum check and the duplicate check run at
            // once, rather than on a later enumeration.
            return ImmutableArray.CreateRange(EnumerateLiterals<T>());
        }

        static IEnumerable<SemanticLiteralInfo<T>> EnumerateLiterals<T>()
        {
            var typ = typeof(T);

            // Because EnumerateLiterals is an iterator, this exception surfaces only when the
            // sequence is first enumerated.
            if (typ.IsEnum == false)
            {
                throw new Exception("Expected enum type");
            }

            // Holds raw values seen so far, so two members sharing a value (aliases) are rejected
            // below rather than competing for one slot.
            var set = new HashSet<int>();

            foreach (T enm in typ.GetEnumValues())
            {
                var enumName = typ.GetEnumName(enm!);

                var field = typ.GetField(enumName!)!;

                var member = typ.GetMember(enm!.ToString()!).First();

                string literal;
                PropertyType propertyType;
                PropertyType elementType;
                SuperEdge superEdges;

                // Only an attribute declared directly on the member counts.
                if (member.GetCustomAttributes(typeof(SemanticLiteralAttribute), false).FirstOrDefault() is SemanticLiteralAttribute att)
                {
                    literal = att.literal;
                    propertyType = att.propertyType;
                    elementType = att.elementType;
                    superEdges = att.superEdges;
                }
                else
                {
                    // Without the attribute, the literal is the member name, and the other fields
                    // take their defaults with SuperEdge.None.
                    literal = enumName!;
                    propertyType = default;
                    elementType = default;
                    superEdges = SuperEdge.None;
                }

                // The unboxing cast succeeds only when the enum's underlying type is int.
                var raw = (int)field.GetRawConstantValue()!;

                if (set.Add(raw) == false)
                {
                    throw new Exception($"Duplicate raw constant value detected for type {typ.Name} with value {raw}");
                }

                yield return new SemanticLiteralInfo<T>(enm, raw, literal, propertyType, elementType, superEdges);
            }
        }

        internal static ImmutableArray<FSharpValueOption<TResult>> MapValueOptions<T, TResult>(ImmutableArray<FSharpValueOption<SemanticLiteralInfo<T>>> all, FSharpFunc<SemanticLiteralInfo<T>, TResult> f)
        {
            // ValueNone slots map to ValueNone, so the output keeps the input's length and every
            // index still names the same raw value.
            return Block.map(FSharpFunc<FSharpValueOption<SemanticLiteralInfo<T>>, FSharpValueOption<TResult>>.FromConverter(x =>
            {
                if (x.IsSome)
                {
                    return FSharpValueOption<TResult>.NewValueSome(f.Invoke(x.Item));
                }

                return FSharpValueOption<TResult>.ValueNone;
            }), all);
        }

        /// <summary>
        /// Places each literal at the slot of its raw value, so slot i holds the member whose value
        /// is i; values no member has stay ValueNone.
        /// </summary>
        internal static ImmutableArray<FSharpValueOption<SemanticLiteralInfo<T>>> ToSequential<T>(ImmutableArray<SemanticLiteralInfo<T>> packed)
        {
            // Length is the largest raw value plus one; raw values 0, 2 and 5 give six slots, with
            // slots 1, 3 and 4 left ValueNone.
            var length = packed.IsEmpty ? 0 : packed.Max(info => info.rawValue) + 1;
            var slots = new FSharpValueOption<SemanticLiteralInfo<T>>[length];
            foreach (var info in packed)
            {
                slots[info.rawValue] = FSharpValueOption<SemanticLiteralInfo<T>>.NewValueSome(info);
            }
            return ImmutableArray.Create(slots);
        }

        public static IndexedSemanticMetadata<T> Index<T>()
        {
            var all = ToSequential<T>(EnumeratePacked<T>());

            var literals = MapValueOptions(all, FuncConvert.FromFunc<SemanticLiteralInfo<T>, string>(_ => _.literalText));
            // Empty slots are dropped, so the set and map hold only real members.
            var literalSet = SetModule.OfSeq(literals.Where(x => x.IsSome).Select(x => x.Item));

            var pairs = MapValueOptions(all, FuncConvert.FromFunc<SemanticLiteralInfo<T>, Tuple<string, T>>(x => Tuple.Create(x.literalText, x.typedValue)));
            // If two members share a literal text, Map.ofSeq keeps the pair that comes later,
            // which is the one with the higher raw value.
            var lookup = MapModule.OfSeq(pairs.Where(x => x.IsSome).Select(x => x.Item));

            // Every column comes from the same sequential array, so one raw value indexes all of
            // them consistently.
            return new(
                values: MapValueOptions(all, FuncConvert.FromFunc<SemanticLiteralInfo<T>, T>(_ => _.typedValue)),
                rawConstantValues: MapValueOptions(all, FuncConvert.FromFunc<SemanticLiteralInfo<T>, int>(_ => _.rawValue)),
                literals: literals,
                literalSet: literalSet,
                literalMap: lookup,
                propertyTypes: MapValueOptions(all, FuncConvert.FromFunc<SemanticLiteralInfo<T>, PropertyType>(_ => _.propertyType)),
                elementTypes: MapValueOptions(all, FuncConvert.FromFunc<SemanticLiteralInfo<T>, PropertyType>(_ => _.elementPropertyType)),
                superEdges: MapValueOptions(all, FuncConvert.FromFunc<SemanticLiteralInfo<T>, SuperEdge>(_ => _.superEdgeKind))
                );
        }
    }
}
