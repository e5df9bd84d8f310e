/*
 * Defines two F#-style discriminated unions in C#, marked with FSharp.Core mapping attributes so
 * that F# reflection and %A printing treat them as unions. ConcreteActionChange holds one edit:
 * Add, Modify or Move. ActionChange composes edits into a tree that is empty, a pair of subtrees,
 * or a concrete edit paired with positions. In both types, Tag returns the case index given by the
 * UnionCase attribute on each factory. The base constructors are internal, so new instances come
 * only from the static factories or the empty singleton.
 */
#pragma warning disable CS1591

namespace Vallavan.Syntax;

using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

/// <summary>
/// RequireQualifiedAccess makes F# callers write the case with its type name, for example
/// ConcreteActionChange.Add.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[NoEquality, NoComparison]
[CompilationMapping(SourceConstructFlags.SumType)]
[RequireQualifiedAccess]
public abstract class ConcreteActionChange {
  /// <summary>
  /// With an internal constructor, only code in this assembly can subclass the union, so the three
  /// nested cases stay the only cases.
  /// </summary>
  internal ConcreteActionChange() {
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  public static ConcreteActionChange NewAdd((Positioning, Identifier, PageAction) item) => new Add(item);

  public bool IsAdd => this is Add;

  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  public static ConcreteActionChange NewModify((Identifier, Property) item) => new Modify(item);

  public bool IsModify => this is Modify;

  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  public static ConcreteActionChange NewMove((Positioning, Identifier, Microsoft.FSharp.Collections.FSharpList<Identifier>) item) => new Move(item);

  public bool IsMove => this is Move;

  /// <summary>
  /// Any instance that is neither Move nor Modify reports 0. With the constructors internal, that
  /// means Add.
  /// </summary>
  public int Tag {
    get {
      if (this is Move) {
        return 2;
      }
      if (this is Modify) {
        return 1;
      }
      return 0;
    }
  }

  /// <summary>
  /// Gives the debugger view the same F# structured printing as ToString, with its own format
  /// flags.
  /// </summary>
  internal object __DebugDisplay() =>
    ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConcreteActionChange, string>>(
      new PrintfFormat<FSharpFunc<ConcreteActionChange, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

  /// <summary>
  /// %A reads the case and its fields through the CompilationMapping attributes, so those
  /// attributes must stay in step with the factories.
  /// </summary>
  public override string ToString() =>
    ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConcreteActionChange, string>>(
      new PrintfFormat<FSharpFunc<ConcreteActionChange, string>, Unit, string, string, ConcreteActionChange>("%+A")).Invoke(this);

  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Add : ConcreteActionChange {
    /// <summary>
    /// The three values are stored as one tuple, which F# sees as field 0 of case 0.
    /// </summary>
    internal readonly (Positioning, Identifier, PageAction) item;

    internal Add((Positioning, Identifier, PageAction) item) {
      this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public (Positioning, Identifier, PageAction) Item => item;
  }

  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Modify : ConcreteActionChange {
    internal readonly (Identifier, Property) item;

    internal Modify((Identifier, Property) item) {
      this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    public (Identifier, Property) Item => item;
  }

  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Move : ConcreteActionChange {
    /// <summary>
    /// The list holds the identifiers being moved together with the single Identifier. Its meaning
    /// beyond that comes from its callers.
    /// </summary>
    internal readonly (Positioning, Identifier, Microsoft.FSharp.Collections.FSharpList<Identifier>) item;

    internal Move((Positioning, Identifier, Microsoft.FSharp.Collections.FSharpList<Identifier>) item) {
      this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    public (Positioning, Identifier, Microsoft.FSharp.Collections.FSharpList<Identifier>) Item => item;
  }
}

/// <summary>
/// A binary tree of changes. Sequences nest without flattening, so the order of the leaves is the
/// order of composition.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[NoEquality, NoComparison]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ActionChange {
  internal ActionChange() {
  }

  /// <summary>
  /// One shared instance serves the empty case. IsEmpty tests the type, so it does not rely on
  /// reference identity.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  public static ActionChange ActionChangeEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get; } = new _ActionChangeEmpty();

  public bool IsActionChangeEmpty => this is _ActionChangeEmpty;

  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  public static ActionChange NewActionChangeSequence((ActionChange, ActionChange) item) => new ActionChangeSequence(item);

  public bool IsActionChangeSequence => this is ActionChangeSequence;

  /// <summary>
  /// The F# case is named ActionChange, but its C# class is PositionedChange, because a nested
  /// class cannot share its enclosing type's name.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  public static ActionChange NewActionChange((ConcreteActionChange, System.Collections.Immutable.ImmutableArray<Position>) item) => new PositionedChange(item);

  public bool IsActionChange => this is PositionedChange;

  /// <summary>
  /// Returns 2 for a positioned change, 1 for a sequence and 0 otherwise, which can only be the
  /// empty case.
  /// </summary>
  public int Tag {
    get {
      if (this is PositionedChange) {
        return 2;
      }
      if (this is ActionChangeSequence) {
        return 1;
      }
      return 0;
    }
  }

  internal object __DebugDisplay() =>
    ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ActionChange, string>>(
      new PrintfFormat<FSharpFunc<ActionChange, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

  public override string ToString() =>
    ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ActionChange, string>>(
      new PrintfFormat<FSharpFunc<ActionChange, string>, Unit, string, string, ActionChange>("%+A")).Invoke(this);

  /// <summary>
  /// This is true only for the empty case itself. A sequence of two empty changes returns false.
  /// </summary>
  public bool IsEmpty => this is _ActionChangeEmpty;

  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _ActionChangeEmpty : ActionChange {
    internal _ActionChangeEmpty() {
    }
  }

  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class ActionChangeSequence : ActionChange {
    /// <summary>
    /// This holds the left and right halves. Either half may itself be empty or another sequence.
    /// </summary>
    internal readonly (ActionChange, ActionChange) item;

    internal ActionChangeSequence((ActionChange, ActionChange) item) {
      this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    public (ActionChange, ActionChange) Item => item;
  }

  // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
  // reads the fields of case ActionChange from the union type.
  [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
  internal (ConcreteActionChange, System.Collections.Immutable.ImmutableArray<Position>) ActionChangeItem => ((PositionedChange)this).Item;

  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class PositionedChange : ActionChange {
    /// <summary>
    /// This pairs the concrete edit with its positions as case 2, field 0, matching
    /// ActionChangeItem on the base type.
    /// </summary>
    internal readonly (ConcreteActionChange, System.Collections.Immutable.ImmutableArray<Position>) item;

    internal PositionedChange((ConcreteActionChange, System.Collections.Immutable.ImmutableArray<Position>) item) {
      this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    public (ConcreteActionChange, System.Collections.Immutable.ImmutableArray<Position>) Item => item;
  }
}
