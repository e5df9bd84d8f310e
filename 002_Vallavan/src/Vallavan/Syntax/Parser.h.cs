/*
 * Supplies the semantic actions that an FSharp.Text.Parsing parser runs when it reduces a grammar
 * rule, each wrapped as a stateless FSharpFunc from IParseState to a boxed result. An action reads
 * the values of the rule's right-hand-side symbols through parseState.GetInput(n), counting from
 * 1. It casts or unboxes those values and returns the new value for the rule's left-hand side,
 * which the parser later passes to an enclosing rule as one of that rule's inputs. Lists are built
 * right-recursively: an empty or single-item action starts a list, and a prepend action conses the
 * item at position 1 onto the list already built at position 3, so items keep their source order.
 * The other actions wrap identifiers in options, pair qualified names, build references, and
 * assemble Property values with token positions gathered through ParserHelper.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
#nullable enable
    using System;
    using System.Collections.Immutable;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using FSharp.Text.Parsing;
#pragma warning disable 1182

    public static partial class Parser
    {
        /// <summary>
        /// Conses an optional identifier onto a list of optional identifiers already reduced, for a
        /// rule of the shape item, separator, list.
        /// </summary>
        [Serializable]
        internal sealed class PrependOptionalIdentifier : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PrependOptionalIdentifier() { }
            /// <summary>
            /// For an item None and an inner list [Some a], the result is [None; Some a]. The
            /// symbol at position 2 is never read.
            /// </summary>
            public override object? Invoke(IParseState parseState)
            {
                // F# represents None as null, so this cast yields null for an absent identifier.
                // The null-forgiving operator below only silences the nullable warning and lets
                // null enter the list as None.
                FSharpOption<Identifier>? optionalIdentifier = (FSharpOption<Identifier>?)parseState.GetInput(1);
                // Position 3 holds the list that the inner reduction already returned, so reducing
                // "x, y, z" gives [z], then [y; z], then [x; y; z].
                FSharpList<FSharpOption<Identifier>> __ = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<FSharpOption<Identifier>>>(parseState.GetInput(3));
                return (object?)FSharpList<FSharpOption<Identifier>>.Cons(optionalIdentifier!, __);
            }

            /// <summary>
            /// The class has no fields, so this one instance can serve every reduction of its rule.
            /// </summary>
            internal static readonly PrependOptionalIdentifier SharedPrependOptionalIdentifier = new PrependOptionalIdentifier();
        }

        /// <summary>
        /// Returns null as the rule's value; null is the runtime form of F# None and of unit, so an
        /// optional-identifier slot reads it as None.
        /// </summary>
        [Serializable]
        internal sealed class NullResult2 : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NullResult2() { }
            public override object? Invoke(IParseState parseState)
            {
                return (object?)null;
            }

            internal static readonly NullResult2 SharedNullResult = new NullResult2();
        }

        /// <summary>
        /// Wraps a present identifier in Some so it has the same FSharpOption type as the null
        /// produced for an absent one.
        /// </summary>
        [Serializable]
        internal sealed class WrapIdentifierAsOption : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WrapIdentifierAsOption() { }
            public override object? Invoke(IParseState parseState)
            {
                // A value of another type at position 1 makes this cast throw
                // InvalidCastException; a null value passes and becomes Some(null).
                Identifier identifier = (Identifier)parseState.GetInput(1);
                return (object?)FSharpOption<Identifier>.Some(identifier);
            }

            internal static readonly WrapIdentifierAsOption SharedWrapIdentifierAsOption = new WrapIdentifierAsOption();
        }

        /// <summary>
        /// Starts a list of optional identifiers with one element and the empty list as its tail.
        /// </summary>
        [Serializable]
        internal sealed class SingleOptionalIdentifierList2 : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SingleOptionalIdentifierList2() { }
            public override object? Invoke(IParseState parseState)
            {
                // A None item (null) still gives a one-element list holding None, not an empty
                // list.
                FSharpOption<Identifier>? optionalIdentifier = (FSharpOption<Identifier>?)parseState.GetInput(1);
                return (object?)FSharpList<FSharpOption<Identifier>>.Cons(optionalIdentifier!, FSharpList<FSharpOption<Identifier>>.Empty);
            }

            internal static readonly SingleOptionalIdentifierList2 SharedSingleOptionalIdentifierList = new SingleOptionalIdentifierList2();
        }

        /// <summary>
        /// Does the same work as PrependOptionalIdentifier: the value at position 1 is consed onto
        /// the list at position 3, and position 2 is skipped.
        /// </summary>
        [Serializable]
        internal sealed class PrependOptionalIdentifierList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PrependOptionalIdentifierList() { }
            public override object? Invoke(IParseState parseState)
            {
                FSharpOption<Identifier>? optionalIdentifier = (FSharpOption<Identifier>?)parseState.GetInput(1);
                FSharpList<FSharpOption<Identifier>> __ = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<FSharpOption<Identifier>>>(parseState.GetInput(3));
                return (object?)FSharpList<FSharpOption<Identifier>>.Cons(optionalIdentifier!, __);
            }

            internal static readonly PrependOptionalIdentifierList SharedPrependOptionalIdentifierList = new PrependOptionalIdentifierList();
        }

        /// <summary>
        /// Yields an empty FSharpList rather than null when a rule has no identifier-equals-string
        /// items, so later list code needs no null check.
        /// </summary>
        [Serializable]
        internal sealed class EmptyIdentifierEqualsList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyIdentifierEqualsList() { }
            public override object? Invoke(IParseState parseState)
            {
                return (object?)FSharpList<IdentifierEqualsString>.Empty;
            }

            internal static readonly EmptyIdentifierEqualsList SharedEmptyIdentifierEqualsList = new EmptyIdentifierEqualsList();
        }

        /// <summary>
        /// Starts a list of IdentifierEqualsString values with the single item at position 1.
        /// </summary>
        [Serializable]
        internal sealed class SingleIdentifierEqualsList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SingleIdentifierEqualsList() { }
            public override object? Invoke(IParseState parseState)
            {
                IdentifierEqualsString identifierEqualsString = (IdentifierEqualsString)parseState.GetInput(1);
                return (object?)FSharpList<IdentifierEqualsString>.Cons(identifierEqualsString, FSharpList<IdentifierEqualsString>.Empty);
            }

            internal static readonly SingleIdentifierEqualsList SharedSingleIdentifierEqualsList = new SingleIdentifierEqualsList();
        }

        /// <summary>
        /// Prepends the item at position 1 to the list at position 3; an item a and a list [b; c]
        /// give [a; b; c].
        /// </summary>
        [Serializable]
        internal sealed class PrependIdentifierEqualsList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PrependIdentifierEqualsList() { }
            public override object? Invoke(IParseState parseState)
            {
                IdentifierEqualsString identifierEqualsString = (IdentifierEqualsString)parseState.GetInput(1);
                FSharpList<IdentifierEqualsString> __ = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<IdentifierEqualsString>>(parseState.GetInput(3));
                return (object?)FSharpList<IdentifierEqualsString>.Cons(identifierEqualsString, __);
            }

            internal static readonly PrependIdentifierEqualsList SharedPrependIdentifierEqualsList = new PrependIdentifierEqualsList();
        }

        /// <summary>
        /// Builds an IdentifierEqualsString from a name at position 1 and a string at position 3,
        /// with the name wrapped in Some to fill the optional identifier slot.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierEqualsWithName : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierEqualsWithName() { }
            public override object?
              Invoke(IParseState parseState)
            {
                Identifier identifier = (Identifier)
                  parseState.GetInput(1);
                // The cast accepts null, so a null string value is stored unchanged.
                string? __ = (string?)parseState.GetInput(3);
                // Positions are requested for the T_EQ symbol at index 2 and the T_STRING symbol
                // at index 3; the name at index 1 gets no entry in this array.
                return (object?)new IdentifierEqualsString(FSharpOption<Identifier>.Some
                  (identifier), __, ParserHelper.TokenPositions.Of(2, @"T_EQ", 3, @"T_STRING", parseState));
            }

            internal static readonly IdentifierEqualsWithName SharedIdentifierEqualsWithName = new IdentifierEqualsWithName();
        }

        /// <summary>
        /// Handles the form that has only a string: the identifier slot gets null, which is None,
        /// and only the T_STRING position at index 1 is recorded.
        /// </summary>
        [Serializable]
        internal sealed class BareStringIdentifierEquals : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BareStringIdentifierEquals() { }
            public override object? Invoke(IParseState parseState)
            {
                string? s = (string?)parseState.GetInput(1);
                return (object?)new IdentifierEqualsString(null, s, ParserHelper.TokenPositions.Of(1, @"T_STRING", parseState));
            }

            internal static readonly BareStringIdentifierEquals SharedBareStringIdentifierEquals = new BareStringIdentifierEquals();
        }

        /// <summary>
        /// Yields the empty list of QualifiedNameEqualsQualifiedName pairs for a rule with no
        /// items.
        /// </summary>
        [Serializable]
        internal sealed class EmptyQualifiedNameEqualsList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyQualifiedNameEqualsList() { }
            public override object? Invoke(IParseState parseState)
            {
                return (object?)FSharpList<QualifiedNameEqualsQualifiedName>.Empty;
            }

            internal static readonly EmptyQualifiedNameEqualsList SharedEmptyQualifiedNameEqualsList = new EmptyQualifiedNameEqualsList();
        }

        /// <summary>
        /// Starts a list of qualified-name pairs with the item at position 1.
        /// </summary>
        [Serializable]
        internal sealed class SingleQualifiedNameEqualsList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SingleQualifiedNameEqualsList() { }
            public override object? Invoke(IParseState parseState)
            {
                QualifiedNameEqualsQualifiedName qualifiedNameEqualsQualifiedName = (QualifiedNameEqualsQualifiedName)parseState.GetInput(1);
                return (object?)FSharpList<QualifiedNameEqualsQualifiedName>.Cons(qualifiedNameEqualsQualifiedName, FSharpList<QualifiedNameEqualsQualifiedName>.Empty);
            }

            internal static readonly SingleQualifiedNameEqualsList SharedSingleQualifiedNameEqualsList = new SingleQualifiedNameEqualsList();
        }

        /// <summary>
        /// Prepends the pair at position 1 to the list at position 3, keeping source order.
        /// </summary>
        [Serializable]
        internal sealed class PrependQualifiedNameEqualsList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PrependQualifiedNameEqualsList() { }
            public override object? Invoke(IParseState parseState)
            {
                QualifiedNameEqualsQualifiedName qualifiedNameEqualsQualifiedName = (QualifiedNameEqualsQualifiedName)parseState.GetInput(1);
                FSharpList<QualifiedNameEqualsQualifiedName> __ = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<QualifiedNameEqualsQualifiedName>>(parseState.GetInput(3));
                return (object?)FSharpList<QualifiedNameEqualsQualifiedName>.Cons(qualifiedNameEqualsQualifiedName, __);
            }

            internal static readonly PrependQualifiedNameEqualsList SharedPrependQualifiedNameEqualsList = new PrependQualifiedNameEqualsList();
        }

        /// <summary>
        /// Pairs two qualified names. Positions 1 and 3 each hold an identifier list, and position
        /// 2 holds the T_EQ token, whose position is recorded.
        /// </summary>
        [Serializable]
        internal sealed class QualifiedNameEqualsPair : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal QualifiedNameEqualsPair() { }
            public override object?
              Invoke(IParseState parseState)
            {
                FSharpList<Identifier> __ = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Identifier>>(parseState.GetInput(1));
                FSharpList<Identifier> __2 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Identifier>>(parseState.GetInput(3));
                // ImmutableArray.CreateRange enumerates each F# list from head to tail, so [a; b]
                // becomes the array a, b in the same order; an empty list gives a QualifiedName
                // with no parts.
                return (object?)new QualifiedNameEqualsQualifiedName(new QualifiedName(ImmutableArray.CreateRange< Identifier>(__)), new QualifiedName(ImmutableArray.CreateRange< Identifier>(__2)),ParserHelper.TokenPositions.Of(2, @"T_EQ", parseState));
            }

            internal static readonly QualifiedNameEqualsPair SharedQualifiedNameEqualsPair = new QualifiedNameEqualsPair();
        }

        /// <summary>
        /// Yields the empty integer list for a rule with no numbers.
        /// </summary>
        [Serializable]
        internal sealed class EmptyIntList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyIntList() { }
            public override object? Invoke(IParseState parseState)
            {
                return (object?)FSharpList<int>.Empty;
            }

            internal static readonly EmptyIntList SharedEmptyIntList = new EmptyIntList();
        }

        /// <summary>
        /// Starts an integer list with the value at position 1.
        /// </summary>
        [Serializable]
        internal sealed class SingleIntList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SingleIntList() { }
            public override object? Invoke(IParseState parseState)
            {
                // Unboxing with (int) throws NullReferenceException on a null value and
                // InvalidCastException on a boxed value of any other type.
                int num = (int)parseState.GetInput(1);
                return (object?)FSharpList<int>.Cons(num, FSharpList<int>.Empty);
            }

            internal static readonly SingleIntList SharedSingleIntList = new SingleIntList();
        }

        /// <summary>
        /// Prepends an integer to the list at position 3; 1 and [2; 3] give [1; 2; 3].
        /// </summary>
        [Serializable]
        internal sealed class PrependIntList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PrependIntList() { }
            public override object? Invoke(IParseState parseState)
            {
                int num = (int)parseState.GetInput(1);
                FSharpList<int> __ = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<int>>(parseState.GetInput(3));
                return (object?)FSharpList<int>.Cons(num, __);
            }

            internal static readonly PrependIntList SharedPrependIntList = new PrependIntList();
        }

        /// <summary>
        /// Returns the Condition list at position 3 unchanged as the rule's value.
        /// </summary>
        [Serializable]
        internal sealed class StringConditionList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringConditionList() { }
            public override object? Invoke(IParseState parseState)
            {
                // The cast still runs, so a value at position 1 that is not a string throws
                // InvalidCastException before the list is returned.
                string text = (string?)parseState.GetInput(1);
                return (object?)LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Condition>>(parseState.GetInput(3));
            }

            internal static readonly StringConditionList SharedStringConditionList = new StringConditionList();
        }

        /// <summary>
        /// Starts the identifier list that NameReferenceFromIdentifiers and QualifiedNameEqualsPair
        /// later turn into a QualifiedName.
        /// </summary>
        [Serializable]
        internal sealed class SingleIdentifierList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SingleIdentifierList() { }
            public override object? Invoke(IParseState parseState)
            {
                Identifier identifier = (Identifier)parseState.GetInput(1);
                return (object?)FSharpList<Identifier>.Cons(identifier, FSharpList<Identifier>.Empty);
            }

            internal static readonly SingleIdentifierList SharedSingleIdentifierList = new SingleIdentifierList();
        }

        /// <summary>
        /// Prepends an identifier to the list at position 3, so a and [b] give [a; b].
        /// </summary>
        [Serializable]
        internal sealed class PrependIdentifierList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PrependIdentifierList() { }
            public override object? Invoke(IParseState parseState)
            {
                Identifier identifier = (Identifier)parseState.GetInput(1);
                FSharpList<Identifier> __ = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Identifier>>(parseState.GetInput(3));
                return (object?)FSharpList<Identifier>.Cons(identifier, __);
            }

            internal static readonly PrependIdentifierList SharedPrependIdentifierList = new PrependIdentifierList();
        }

        /// <summary>
        /// Builds a Reference from an integer at position 1 through Reference.NewIdReference.
        /// </summary>
        [Serializable]
        internal sealed class IdReferenceFromInt : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdReferenceFromInt() { }
            public override object? Invoke(IParseState parseState)
            {
                // A null or non-int value makes this unboxing throw before any Reference is built.
                int newEntityNumber = (int)parseState.GetInput(1);
                return Reference.NewIdReference(newEntityNumber);
            }

            internal static readonly IdReferenceFromInt SharedIdReferenceFromInt = new IdReferenceFromInt();
        }

        /// <summary>
        /// Builds a Reference through Reference.NewNameReference from the identifier list at
        /// position 1, converted to a QualifiedName in head-to-tail order.
        /// </summary>
        [Serializable]
        internal sealed class NameReferenceFromIdentifiers : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NameReferenceFromIdentifiers() { }
            public override object? Invoke(IParseState parseState)
            {
                return Reference.NewNameReference(new QualifiedName(ImmutableArray.CreateRange(LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Identifier>>(parseState.GetInput(1)))));
            }

            internal static readonly NameReferenceFromIdentifiers SharedNameReferenceFromIdentifiers = new NameReferenceFromIdentifiers();
        }

        /// <summary>
        /// Starts a list of references with the item at position 1.
        /// </summary>
        [Serializable]
        internal sealed class SingleReferenceList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SingleReferenceList() { }
            public override object? Invoke(IParseState parseState)
            {
                // The cast accepts null, so a null Reference gives a one-element list holding
                // null.
                Reference reference = (Reference?)parseState.GetInput(1);
                return (object?)FSharpList<Reference?>.Cons(reference, FSharpList<Reference?>.Empty);
            }

            internal static readonly SingleReferenceList SharedSingleReferenceList = new SingleReferenceList();
        }

        /// <summary>
        /// Prepends a reference to the list at position 3, keeping source order.
        /// </summary>
        [Serializable]
        internal sealed class PrependReferenceList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PrependReferenceList() { }
            public override object? Invoke(IParseState parseState)
            {
                Reference reference = (Reference?)parseState.GetInput(1);
                FSharpList<Reference?> __ = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Reference?>>(parseState.GetInput(3));
                return (object?)FSharpList<Reference?>.Cons(reference, __);
            }

            internal static readonly PrependReferenceList SharedPrependReferenceList = new PrependReferenceList();
        }

        /// <summary>
        /// Yields the empty reference list for a rule with no references.
        /// </summary>
        [Serializable]
        internal sealed class EmptyReferenceList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyReferenceList() { }
            public override object? Invoke(IParseState parseState)
            {
                return (object?)FSharpList<Reference?>.Empty;
            }

            internal static readonly EmptyReferenceList SharedEmptyReferenceList = new EmptyReferenceList();
        }

        /// <summary>
        /// Does the same work as SingleReferenceList: a one-element list of the reference at
        /// position 1.
        /// </summary>
        [Serializable]
        internal sealed class SingleReferenceItemList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SingleReferenceItemList() { }
            public override object? Invoke(IParseState parseState)
            {
                Reference reference = (Reference?)parseState.GetInput(1);
                return (object?)FSharpList<Reference?>.Cons(reference, FSharpList<Reference?>.Empty);
            }

            internal static readonly SingleReferenceItemList SharedSingleReferenceItemList = new SingleReferenceItemList();
        }

        /// <summary>
        /// Does the same work as PrependReferenceList: the reference at position 1 is consed onto
        /// the list at position 3.
        /// </summary>
        [Serializable]
        internal sealed class PrependReferenceItemList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PrependReferenceItemList() { }
            public override object? Invoke(IParseState parseState)
            {
                Reference reference = (Reference?)parseState.GetInput(1);
                FSharpList<Reference?> __ = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Reference?>>(parseState.GetInput(3));
                return (object?)FSharpList<Reference?>.Cons(reference, __);
            }

            internal static readonly PrependReferenceItemList SharedPrependReferenceItemList = new PrependReferenceItemList();
        }

        /// <summary>
        /// Yields the empty list of type definitions for a rule with none.
        /// </summary>
        [Serializable]
        internal sealed class EmptyTypeDefinitionList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyTypeDefinitionList() { }
            public override object? Invoke(IParseState parseState)
            {
                return (object?)FSharpList<TypeDefinition?>.Empty;
            }

            internal static readonly EmptyTypeDefinitionList SharedEmptyTypeDefinitionList = new EmptyTypeDefinitionList();
        }

        /// <summary>
        /// Starts a list of type definitions with the item at position 1.
        /// </summary>
        [Serializable]
        internal sealed class SingleTypeDefinitionList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SingleTypeDefinitionList() { }
            public override object? Invoke(IParseState parseState)
            {
                // For a reference type, UnboxGeneric acts as a checked cast, so a value of the
                // wrong type throws InvalidCastException.
                TypeDefinition typeDefinition = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<TypeDefinition>(parseState.GetInput(1));
                FSharpList<TypeDefinition> __ = FSharpList<TypeDefinition>.Empty;
                return (object?)FSharpList<TypeDefinition>.Cons(typeDefinition, __);
            }

            internal static readonly SingleTypeDefinitionList SharedSingleTypeDefinitionList = new SingleTypeDefinitionList();
        }

        /// <summary>
        /// Prepends the type definition at position 1 to the list already reduced at position 3.
        /// </summary>
        [Serializable]
        internal sealed class PrependTypeDefinitionList : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PrependTypeDefinitionList() { }
            public override object? Invoke(IParseState parseState)
            {
                TypeDefinition typeDefinition = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<TypeDefinition>(parseState.GetInput(1));
                FSharpList<TypeDefinition> __ = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<TypeDefinition?>>(parseState.GetInput(3));
                return (object?)FSharpList<TypeDefinition?>.Cons(typeDefinition, __);
            }

            internal static readonly PrependTypeDefinitionList SharedPrependTypeDefinitionList = new PrependTypeDefinitionList();
        }

        /// <summary>
        /// Returns the Property at position 2 unchanged and drops the values of the symbols around
        /// it.
        /// </summary>
        [Serializable]
        internal sealed class PropertyPassThrough : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyPassThrough() { }
            public override object? Invoke(IParseState parseState)
            {
                return (object?)LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(2));
            }

            internal static readonly PropertyPassThrough SharedPropertyPassThrough = new PropertyPassThrough();
        }

        /// <summary>
        /// Returns Property.PropertyEmpty, the value that PropertySequenceTail also uses as the
        /// left side of a sequence.
        /// </summary>
        [Serializable]
        internal sealed class EmptyPropertyValue : FSharpFunc<IParseState, object?>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyPropertyValue() { }
            public override object? Invoke(IParseState parseState)
            {
                return (object?)Property.PropertyEmpty;
            }

            internal static readonly EmptyPropertyValue SharedEmptyPropertyValue = new EmptyPropertyValue();
        }

    
  /// <summary>
  /// Passes the Property at position 1 through unchanged; the nullable type argument changes only
  /// the annotation.
  /// </summary>
  [Serializable]
  internal sealed class PropertyFromFirstInput : FSharpFunc<IParseState, object?>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal PropertyFromFirstInput() {}
    public override object? Invoke(IParseState parseState)
    {
      return (object?) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property?>(parseState.GetInput(1));
    }

    internal static readonly PropertyFromFirstInput SharedPropertyFromFirstInput = new PropertyFromFirstInput();
  }

  /// <summary>
  /// Joins two properties around a semicolon into one PropertySequence node. Reductions that nest
  /// build a tree of such pairs.
  /// </summary>
  [Serializable]
  internal sealed class PropertySequencePair : FSharpFunc<IParseState, object?>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal PropertySequencePair() {}
    public override object? Invoke(IParseState parseState)
    {
      Property left = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(1));
      Property right = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(3));
      // For "a; b" the result is a sequence of a and b, with the position of the T_SEMICOLON
      // symbol at index 2.
      return (object?) Property.NewPropertySequence((left, right, ParserHelper.TokenPositions.Of(2, @"T_SEMICOLON", parseState)));
    }

    internal static readonly PropertySequencePair SharedPropertySequencePair = new PropertySequencePair();
  }

  /// <summary>
  /// Handles a property preceded by a semicolon. The semicolon is at position 1 and the property at
  /// position 2.
  /// </summary>
  [Serializable]
  internal sealed class PropertySequenceTail : FSharpFunc<IParseState, object?>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal PropertySequenceTail() {}
    public override object? Invoke(IParseState parseState)
    {
      Property p = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(2));
      // Using PropertyEmpty as the left side gives "; p" the same two-sided sequence shape that
      // PropertySequencePair builds, with the semicolon position taken from index 1.
      return (object?) Property.NewPropertySequence((Property.PropertyEmpty, p, ParserHelper.TokenPositions.Of(1, @"T_SEMICOLON", parseState)));
    }

    internal static readonly PropertySequenceTail SharedPropertySequenceTail = new PropertySequenceTail();
  }

  /// <summary>
  /// Passes the Property at position 1 through unchanged.
  /// </summary>
  [Serializable]
  internal sealed class PropertyFromInput : FSharpFunc<IParseState, object?>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal PropertyFromInput() {}
    public override object? Invoke(IParseState parseState)
    {
      return (object?) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(1));
    }

    internal static readonly PropertyFromInput SharedPropertyFromInput = new PropertyFromInput();
  }

  /// <summary>
  /// Builds an enum-literal property from a type token at position 1 and an identifier value at
  /// position 3; the symbol at position 2 is read only for its position.
  /// </summary>
  [Serializable]
  internal sealed class EnumLiteralPropertyNamed : FSharpFunc<IParseState, object?>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal EnumLiteralPropertyNamed() {}
    public override object? Invoke(IParseState parseState)
    {
      string type = (string?) parseState.GetInput(1);
      Identifier name = (Identifier) parseState.GetInput(3);
      // Trim('"') strips every leading and trailing double quote, so the quoted text "Kind"
      // becomes Kind. A null value at position 1 makes Trim throw NullReferenceException. The
      // key's position comes from the T_TYPE symbol at index 1.
      Identifier key = new Identifier(type.Trim('"'), ParserHelper.TokenPosition.Of(1, @"T_TYPE", parseState));
      // Collects one position for each of the three symbols, under the labels PropertyName,
      // T_EQUAL and PropertyValue.
      ImmutableArray<Position> positions = ParserHelper.TokenPositions.Of(1, @"PropertyName", 2, @"T_EQUAL", 3, @"PropertyValue", parseState);
      // The value keeps only the identifier's Name, also stripped of quotes, so the quoted text
      // "A" becomes A. The identifier's own position is dropped in favour of the three-entry array
      // above.
      return (object?) Property.NewEnumLiteralProperty((key, name.Name.Trim('"'), positions));
    }

    internal static readonly EnumLiteralPropertyNamed SharedEnumLiteralPropertyNamed = new EnumLiteralPropertyNamed();
  }

  /// <summary>
  /// Passes the Property at position 1 through unchanged.
  /// </summary>
  [Serializable]
  internal sealed class PropertyValueOnly : FSharpFunc<IParseState, object?>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal PropertyValueOnly() {}
    public override object? Invoke(IParseState parseState)
    {
      return (object?) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(1));
    }

    internal static readonly PropertyValueOnly SharedPropertyValueOnly = new PropertyValueOnly();
  }

  /// <summary>
  /// Builds an enum-literal property with the same steps as EnumLiteralPropertyNamed, except that
  /// the key's position is looked up under the T_FILEUPLOADACTION token name.
  /// </summary>
  [Serializable]
  internal sealed class FileUploadEnumLiteralProperty : FSharpFunc<IParseState, object?>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal FileUploadEnumLiteralProperty() {}
    public override object? Invoke(IParseState parseState)
    {
      // As in the T_TYPE form, a null value at position 1 makes the Trim call below throw
      // NullReferenceException.
      string type = (string?) parseState.GetInput(1);
      Identifier name = (Identifier) parseState.GetInput(3);
      Identifier key = new Identifier(type.Trim('"'), ParserHelper.TokenPosition.Of(1, @"T_FILEUPLOADACTION", parseState));
      ImmutableArray<Position> positions = ParserHelper.TokenPositions.Of(1, @"PropertyName", 2, @"T_EQUAL", 3, @"PropertyValue", parseState);
      // The result is the same union case as in the T_TYPE form, so later code cannot tell the two
      // apart by case alone.
      return (object?) Property.NewEnumLiteralProperty((key, name.Name.Trim('"'), positions));
    }

    internal static readonly FileUploadEnumLiteralProperty SharedFileUploadEnumLiteralProperty = new FileUploadEnumLiteralProperty();
  }

    }
}
