/*
 * Supplies the reduction actions for an FSharp.Text.Parsing parser: each class is an FSharpFunc
 * that takes the IParseState of the rule being reduced, reads its right-hand-side symbol values by
 * 1-based GetInput position, and returns one boxed syntax value. Values feed into one another as
 * the parser reduces, so the object one action returns is what a later action unboxes from a
 * GetInput slot. Lists of expressions, conditions and table relations are built by actions that
 * prepend one item to a list from an earlier reduction, with empty-list actions as the base case.
 * The classes hold no fields, so each keeps one static Instance, and a value of the wrong type at
 * a read position fails its cast when the rule is reduced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Numerics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Vallavan.ALParser.Common;
using System.Diagnostics;
using Microsoft.FSharp.Reflection;
using FSharp.Text.Parsing;

namespace Vallavan.Syntax
{
public static partial class Parser
{
  /// <summary>
  /// Builds an OrderByExpression from the sort direction at position 1 and the identifier list at
  /// position 3. Position 2 is never read, so that symbol adds nothing to the result.
  /// </summary>
  [global::System.Serializable]
  internal sealed class OrderByRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal OrderByRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      SortDirection sortDirection = (SortDirection) (object) parseState.GetInput(1);
      Microsoft.FSharp.Collections.FSharpList<Identifier> fieldNames = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Identifier>>((object) parseState.GetInput(3));
      // Field order in the result follows the list exactly as the identifier-list actions built
      // it, and no reordering happens here.
      return (object) new OrderByExpression(sortDirection, fieldNames);
    }

    /// <summary>
    /// The class has no state, so one shared instance serves every reduction of this rule.
    /// </summary>
    internal static readonly OrderByRule Instance = new OrderByRule();
  }

  /// <summary>
  /// Builds a ViewExpression from three adjacent inputs: fields at position 1, an optional
  /// direction at position 2 and conditions at position 3.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ViewExpressionRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ViewExpressionRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Microsoft.FSharp.Collections.FSharpList<Identifier> fieldNames = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Identifier>>((object) parseState.GetInput(1));
      // This slot holds an F# option. SomeDirectionRule produces Some, and a null value here is
      // how F# represents None when no direction was given.
      FSharpOption<SortDirection> direction = (FSharpOption<SortDirection>) (object) parseState.GetInput(2);
      Microsoft.FSharp.Collections.FSharpList<Condition> conditions = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Condition>>((object) parseState.GetInput(3));
      return (object) new ViewExpression(fieldNames, direction, conditions);
    }

    internal static readonly ViewExpressionRule Instance = new ViewExpressionRule();
  }

  /// <summary>
  /// Base case for identifier lists: it returns the shared empty F# list, so a rule that matches no
  /// identifiers still yields a list and never null.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EmptyIdentifierListRule2 : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal EmptyIdentifierListRule2()
    {
    }

    public override object Invoke(IParseState parseState) => (object) FSharpList<Identifier>.Empty;

    internal static readonly EmptyIdentifierListRule2 Instance = new EmptyIdentifierListRule2();
  }

  /// <summary>
  /// Unwraps an identifier list that sits at position 3 behind a leading token.
  /// </summary>
  [global::System.Serializable]
  internal sealed class IdentifierListSkipStringRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal IdentifierListSkipStringRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      // The position-1 value must be a string for this cast to succeed. Only the list at position
      // 3 becomes the result.
      string str = (string) (object) parseState.GetInput(1);
      return (object) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Identifier>>((object) parseState.GetInput(3));
    }

    internal static readonly IdentifierListSkipStringRule Instance = new IdentifierListSkipStringRule();
  }

  /// <summary>
  /// Returns a null reference as the symbol's value. A consumer that unboxes this slot as an F#
  /// option reads it as None.
  /// </summary>
  [global::System.Serializable]
  internal sealed class NullResultRule2 : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal NullResultRule2()
    {
    }

    public override object Invoke(IParseState parseState) => (object) null;

    internal static readonly NullResultRule2 Instance = new NullResultRule2();
  }

  /// <summary>
  /// Wraps the direction at position 3 in Some. The position-1 value is cast to string, and
  /// position 2 is not read.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SomeDirectionRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal SomeDirectionRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      string str = (string) (object) parseState.GetInput(1);
      SortDirection sortDirection = (SortDirection) (object) parseState.GetInput(3);
      return (object) FSharpOption<SortDirection>.Some(sortDirection);
    }

    internal static readonly SomeDirectionRule Instance = new SomeDirectionRule();
  }

  /// <summary>
  /// Maps its rule to the Ascending constant. The position-1 value only has to be a string for the
  /// cast to pass.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AscendingRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal AscendingRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      string str = (string) (object) parseState.GetInput(1);
      return (object) SortDirection.Ascending;
    }

    internal static readonly AscendingRule Instance = new AscendingRule();
  }

  /// <summary>
  /// Mirrors AscendingRule but yields Descending, so the two actions together cover both
  /// SortDirection values that the ordering actions consume.
  /// </summary>
  [global::System.Serializable]
  internal sealed class DescendingRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal DescendingRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      string str = (string) (object) parseState.GetInput(1);
      return (object) SortDirection.Descending;
    }

    internal static readonly DescendingRule Instance = new DescendingRule();
  }

  /// <summary>
  /// Renders an integer range as text with " : " between its ends. For example, 1 at position 1 and
  /// 10 at position 3 give "1 : 10".
  /// </summary>
  [global::System.Serializable]
  internal sealed class IntRangeTextRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal IntRangeTextRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      int Start = (int) (object) parseState.GetInput(1);
      int End = (int) (object) parseState.GetInput(3);
      // Uses plain Int32.ToString, so a negative start such as -3 with an end of 4 gives "-3 : 4".
      return (object) (Start.ToString() + " : " + End.ToString());
    }

    internal static readonly IntRangeTextRule Instance = new IntRangeTextRule();
  }

  /// <summary>
  /// Renders an open-ended range that has only a start. For example, 5 gives "5 : ", with the
  /// trailing separator kept.
  /// </summary>
  [global::System.Serializable]
  internal sealed class IntPrefixTextRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal IntPrefixTextRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      int Start = (int) (object) parseState.GetInput(1);
      return (object) (Start.ToString() + " : ");
    }

    internal static readonly IntPrefixTextRule Instance = new IntPrefixTextRule();
  }

  /// <summary>
  /// Renders a lone integer with no separator. For example, 12 becomes "12", unlike the prefix and
  /// suffix forms.
  /// </summary>
  [global::System.Serializable]
  internal sealed class IntToStringRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal IntToStringRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      int End = (int) (object) parseState.GetInput(1);
      return (object) End.ToString();
    }

    internal static readonly IntToStringRule Instance = new IntToStringRule();
  }

  /// <summary>
  /// Renders a range that has only an end. The value is read from position 2, not 1, so with 7 the
  /// result is " : 7".
  /// </summary>
  [global::System.Serializable]
  internal sealed class IntSuffixTextRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal IntSuffixTextRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      int End = (int) (object) parseState.GetInput(2);
      return (object) (" : " + End.ToString());
    }

    internal static readonly IntSuffixTextRule Instance = new IntSuffixTextRule();
  }

  /// <summary>
  /// Returns the bare separator for a range with neither end. This matches the " : " spacing that
  /// the other three range actions emit.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SeparatorTextRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal SeparatorTextRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) " : ";

    internal static readonly SeparatorTextRule Instance = new SeparatorTextRule();
  }

  /// <summary>
  /// Passes the expression at position 1 through unchanged. The unbox requires that slot to already
  /// hold an Expression.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ExpressionPassRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ExpressionPassRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>((object) parseState.GetInput(1));

    internal static readonly ExpressionPassRule Instance = new ExpressionPassRule();
  }

  /// <summary>
  /// Lifts the identifier at position 1 into an Expression through its identifier case. This is the
  /// same wrapping ConstIdentifierConditionRule performs inside a CONST.
  /// </summary>
  [global::System.Serializable]
  internal sealed class IdentifierExpressionRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal IdentifierExpressionRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Identifier identName = (Identifier) (object) parseState.GetInput(1);
      return (object) Expression.NewIdentifier(identName);
    }

    internal static readonly IdentifierExpressionRule Instance = new IdentifierExpressionRule();
  }

  /// <summary>
  /// Behaves exactly like ExpressionPassRule, returning the position-1 Expression as is.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ExpressionSelectRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ExpressionSelectRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>((object) parseState.GetInput(1));

    internal static readonly ExpressionSelectRule Instance = new ExpressionSelectRule();
  }

  /// <summary>
  /// Base case for expression lists, giving the empty list that ExpressionListConsRule can extend.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EmptyExpressionListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal EmptyExpressionListRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) FSharpList<Expression>.Empty;

    internal static readonly EmptyExpressionListRule Instance = new EmptyExpressionListRule();
  }

  /// <summary>
  /// Builds a one-element list from the expression at position 1. For example, x becomes [x].
  /// </summary>
  [global::System.Serializable]
  internal sealed class SingleExpressionListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal SingleExpressionListRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Expression H1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>((object) parseState.GetInput(1));
      return (object) FSharpList<Expression>.Cons(H1, FSharpList<Expression>.Empty);
    }

    internal static readonly SingleExpressionListRule Instance = new SingleExpressionListRule();
  }

  /// <summary>
  /// Prepends the head at position 1 to the tail list at position 3, so a right-nested input keeps
  /// source order. For example, "a, b, c" becomes Cons(a, Cons(b, Cons(c, Empty))).
  /// </summary>
  [global::System.Serializable]
  internal sealed class ExpressionListConsRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ExpressionListConsRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Expression H1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>((object) parseState.GetInput(1));
      Microsoft.FSharp.Collections.FSharpList<Expression> T1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Expression>>((object) parseState.GetInput(3));
      return (object) FSharpList<Expression>.Cons(H1, T1);
    }

    internal static readonly ExpressionListConsRule Instance = new ExpressionListConsRule();
  }

  /// <summary>
  /// Yields the PermissionEmpty case as the value for a rule that matches no permission entries.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EmptyPermissionRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal EmptyPermissionRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) Permission.PermissionEmpty;

    internal static readonly EmptyPermissionRule Instance = new EmptyPermissionRule();
  }

  /// <summary>
  /// Returns the Permission at position 1 unchanged, as long as that slot holds a Permission.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PermissionPassRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal PermissionPassRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Permission>((object) parseState.GetInput(1));

    internal static readonly PermissionPassRule Instance = new PermissionPassRule();
  }

  /// <summary>
  /// Joins the permissions at positions 1 and 3 into one PermissionSequence. Chains therefore nest
  /// pairwise rather than forming a flat list.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PermissionSequenceRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal PermissionSequenceRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Permission a = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Permission>((object) parseState.GetInput(1));
      Permission b = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Permission>((object) parseState.GetInput(3));
      // The position array is always empty here, so sequences built by this action carry no source
      // locations of their own.
      return (object) Permission.NewPermissionSequence(new ValueTuple<Permission, Permission, ImmutableArray<Position>>(a, b, ImmutableArray<Position>.Empty));
    }

    internal static readonly PermissionSequenceRule Instance = new PermissionSequenceRule();
  }

  /// <summary>
  /// Creates a permission from the containing name at position 1 and the identifier at position 4,
  /// and passes no reference. Positions 2 and 3 are not read.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PermissionWithoutReferenceRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal PermissionWithoutReferenceRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Identifier containingName = (Identifier) (object) parseState.GetInput(1);
      Identifier identifier = (Identifier) (object) parseState.GetInput(4);
      // Passing null for the option is F#'s None, and only the identifier's Name string is
      // forwarded rather than the Identifier itself.
      return (object) CommonTypes.CreatePermission(containingName, (FSharpOption<Reference>) null, identifier.Name);
    }

    internal static readonly PermissionWithoutReferenceRule Instance = new PermissionWithoutReferenceRule();
  }

  /// <summary>
  /// Same as PermissionWithoutReferenceRule, except the Reference at position 2 is passed as Some,
  /// so position 2 changes meaning between the two actions.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PermissionWithReferenceRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal PermissionWithReferenceRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Identifier containingName = (Identifier) (object) parseState.GetInput(1);
      Reference relationPart = (Reference) (object) parseState.GetInput(2);
      Identifier identifier = (Identifier) (object) parseState.GetInput(4);
      return (object) CommonTypes.CreatePermission(containingName, FSharpOption<Reference>.Some(relationPart), identifier.Name);
    }

    internal static readonly PermissionWithReferenceRule Instance = new PermissionWithReferenceRule();
  }

  /// <summary>
  /// Base case for table-relation lists: the relation at position 1 becomes a one-element list.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SingleTableRelationListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal SingleTableRelationListRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      TableRelation H1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<TableRelation>((object) parseState.GetInput(1));
      return (object) FSharpList<TableRelation>.Cons(H1, FSharpList<TableRelation>.Empty);
    }

    internal static readonly SingleTableRelationListRule Instance = new SingleTableRelationListRule();
  }

  /// <summary>
  /// Prepends the relation at position 1 to the list at position 2. Unlike the expression and
  /// condition cons actions, the tail is read directly from the next position.
  /// </summary>
  [global::System.Serializable]
  internal sealed class TableRelationListConsRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal TableRelationListConsRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      TableRelation H1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<TableRelation>((object) parseState.GetInput(1));
      // Because the tail is at position 2, relations are expected to follow one another with
      // nothing in between that carries a value.
      Microsoft.FSharp.Collections.FSharpList<TableRelation> T1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<TableRelation>>((object) parseState.GetInput(2));
      return (object) FSharpList<TableRelation>.Cons(H1, T1);
    }

    internal static readonly TableRelationListConsRule Instance = new TableRelationListConsRule();
  }

  /// <summary>
  /// Builds a TableRelation from limit conditions at position 1, a name path at position 2 and
  /// sub-conditions at position 3.
  /// </summary>
  [global::System.Serializable]
  internal sealed class TableRelationRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal TableRelationRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Microsoft.FSharp.Collections.FSharpList<Condition> limitConditions = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Condition>>((object) parseState.GetInput(1));
      Microsoft.FSharp.Collections.FSharpList<Identifier> names = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Identifier>>((object) parseState.GetInput(2));
      Microsoft.FSharp.Collections.FSharpList<Condition> subConditions = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Condition>>((object) parseState.GetInput(3));
      // Copies the F# list into a List and then an ImmutableArray in the same order. For example,
      // [A; B] becomes the qualified name A, B, and an empty list gives an empty QualifiedName.
      return (object) new TableRelation(limitConditions, new QualifiedName(ImmutableArray.CreateRange<Identifier>((IEnumerable<Identifier>) new global::System.Collections.Generic.List<Identifier>((IEnumerable<Identifier>) names))), subConditions);
    }

    internal static readonly TableRelationRule Instance = new TableRelationRule();
  }

  /// <summary>
  /// Returns the condition list at position 3 behind a leading string token at position 1. Position
  /// 2 is not read.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConditionListSkipStringRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ConditionListSkipStringRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      string str = (string) (object) parseState.GetInput(1);
      return (object) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Condition>>((object) parseState.GetInput(3));
    }

    internal static readonly ConditionListSkipStringRule Instance = new ConditionListSkipStringRule();
  }

  /// <summary>
  /// Base case giving an empty condition list, so an absent condition section yields an empty list
  /// rather than null.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EmptyConditionListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal EmptyConditionListRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) FSharpList<Condition>.Empty;

    internal static readonly EmptyConditionListRule Instance = new EmptyConditionListRule();
  }

  /// <summary>
  /// Passes the condition list at position 1 through unchanged.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConditionListPassRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ConditionListPassRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Condition>>((object) parseState.GetInput(1));

    internal static readonly ConditionListPassRule Instance = new ConditionListPassRule();
  }

  /// <summary>
  /// Returns the same empty list as EmptyConditionListRule, for another rule that matches no
  /// conditions.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConditionListEmptyRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ConditionListEmptyRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) FSharpList<Condition>.Empty;

    internal static readonly ConditionListEmptyRule Instance = new ConditionListEmptyRule();
  }

  /// <summary>
  /// Another position-1 pass-through of a condition list, identical in behaviour to
  /// ConditionListPassRule.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConditionListSelectRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ConditionListSelectRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Condition>>((object) parseState.GetInput(1));

    internal static readonly ConditionListSelectRule Instance = new ConditionListSelectRule();
  }

  /// <summary>
  /// Like ConditionListSkipStringRule, but the list sits directly after the string token, at
  /// position 2 rather than 3.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConditionListAfterStringRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ConditionListAfterStringRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      string str = (string) (object) parseState.GetInput(1);
      return (object) LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Condition>>((object) parseState.GetInput(2));
    }

    internal static readonly ConditionListAfterStringRule Instance = new ConditionListAfterStringRule();
  }

  /// <summary>
  /// A further empty-condition-list action with the same result as the other empty cases.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConditionListNoneRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ConditionListNoneRule()
    {
    }

    public override object Invoke(IParseState parseState) => (object) FSharpList<Condition>.Empty;

    internal static readonly ConditionListNoneRule Instance = new ConditionListNoneRule();
  }

  /// <summary>
  /// Wraps the single condition at position 1 in a one-element list.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SingleConditionListRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal SingleConditionListRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Condition H1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Condition>((object) parseState.GetInput(1));
      return (object) FSharpList<Condition>.Cons(H1, FSharpList<Condition>.Empty);
    }

    internal static readonly SingleConditionListRule Instance = new SingleConditionListRule();
  }

  /// <summary>
  /// Prepends the condition at position 1 to the tail at position 3. For example, "c1, c2" becomes
  /// Cons(c1, Cons(c2, Empty)), in source order.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConditionListConsRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ConditionListConsRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Condition H1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Condition>((object) parseState.GetInput(1));
      Microsoft.FSharp.Collections.FSharpList<Condition> T1 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Condition>>((object) parseState.GetInput(3));
      return (object) FSharpList<Condition>.Cons(H1, T1);
    }

    internal static readonly ConditionListConsRule Instance = new ConditionListConsRule();
  }

  /// <summary>
  /// Pairs the field name at position 1 with the condition expression at position 3 to form one
  /// Condition.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConditionRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ConditionRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      Identifier name = (Identifier) (object) parseState.GetInput(1);
      ConditionExpression condition = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<ConditionExpression>((object) parseState.GetInput(3));
      return (object) new Condition(name, condition);
    }

    internal static readonly ConditionRule Instance = new ConditionRule();
  }

  /// <summary>
  /// Produces a CONST condition that holds ExpressionEmpty, for a constant rule written with no
  /// value after its keyword.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EmptyConstConditionRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal EmptyConstConditionRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      string str = (string) (object) parseState.GetInput(1);
      return (object) ConditionExpression.NewCONST(Expression.ExpressionEmpty);
    }

    internal static readonly EmptyConstConditionRule Instance = new EmptyConstConditionRule();
  }

  /// <summary>
  /// Produces a CONST condition from the expression at position 3. Position 1 must be a string, and
  /// position 2 is not read.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConstExpressionConditionRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ConstExpressionConditionRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      string str = (string) (object) parseState.GetInput(1);
      Expression constantValue = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>((object) parseState.GetInput(3));
      return (object) ConditionExpression.NewCONST(constantValue);
    }

    internal static readonly ConstExpressionConditionRule Instance = new ConstExpressionConditionRule();
  }

  /// <summary>
  /// Produces a CONST condition whose value is the field identifier at position 3, wrapped as an
  /// identifier Expression.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConstIdentifierConditionRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ConstIdentifierConditionRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      string value = (string) (object) parseState.GetInput(1);
      Identifier fieldName = (Identifier) (object) parseState.GetInput(3);
      return (object) ConditionExpression.NewCONST(Expression.NewIdentifier(fieldName));
    }

    internal static readonly ConstIdentifierConditionRule Instance = new ConstIdentifierConditionRule();
  }

  /// <summary>
  /// Produces a FILTER condition from the FilterExpression at position 3.
  /// </summary>
  [global::System.Serializable]
  internal sealed class FilterConditionRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal FilterConditionRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      string str = (string) (object) parseState.GetInput(1);
      FilterExpression filterRecord = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FilterExpression>((object) parseState.GetInput(3));
      return (object) ConditionExpression.NewFILTER(filterRecord);
    }

    internal static readonly FilterConditionRule Instance = new FilterConditionRule();
  }

  /// <summary>
  /// Produces a FIELD condition on the identifier at position 3 and passes null, which is None, for
  /// the extra field-filter data.
  /// </summary>
  [global::System.Serializable]
  internal sealed class FieldConditionRule : FSharpFunc<IParseState, object>
  {
    [DebuggerNonUserCode]
    internal FieldConditionRule()
    {
    }

    public override object Invoke(IParseState parseState)
    {
      string value = (string) (object) parseState.GetInput(1);
      Identifier identifier = (Identifier) (object) parseState.GetInput(3);
      return (object) ConditionExpression.NewFIELD(identifier, (FSharpOption<FieldFilterExpressionExtra>) null);
    }

    internal static readonly FieldConditionRule Instance = new FieldConditionRule();
  }

  internal sealed partial class FieldConditionAllowEmpty : FSharpFunc<IParseState, object>
  {
    /// <summary>
    /// The constructor sets no state, so every instance of this action behaves the same.
    /// </summary>
    [DebuggerNonUserCode]
    internal FieldConditionAllowEmpty()
    {
    }
  }
}
}
