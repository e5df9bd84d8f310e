/*
 * Builds F# function values (FSharpFunc) for an index level view model, each holding the
 * IndexLevelViewModel it acts on. The enable predicates and move actions ignore their argument and
 * read or change that view model. The sorting action casts its argument and stores it as the
 * selected sorting. AlwaysEnabled hands out one shared instance, while every other factory builds
 * a new object. SortDirections is a restartable sequence that yields Ascending and then
 * Descending, driven by the state counter pc.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using IxdaRio.ViewModel;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel.Internal
{
  static partial class ObjectIndexViewSettings
  { internal static FSharpFunc<T, bool> AlwaysEnabled<T>()
    { return AlwaysEnabledPredicate<T>.Instance; }

    /// <summary>
    /// The action's argument is converted with castAs to IndexSortViewModel before it becomes
    /// SelectedSorting, because T itself is unconstrained.
    /// </summary>
    internal static FSharpFunc<T, Microsoft.FSharp.Core.Unit> SelectSorting<T>(IndexLevelViewModel @this)
    { return new SelectSortingAction<T>(@this); }

    internal static FSharpFunc<T, bool> CanMoveUp<T>(IndexLevelViewModel @this)
    { return new CanMoveUpPredicate<T>(@this); }

    internal static FSharpFunc<T, Microsoft.FSharp.Core.Unit> MoveUp<T>(IndexLevelViewModel @this)
    { return new MoveUpAction<T>(@this); }

    internal static FSharpFunc<T, bool> CanMoveDown<T>(IndexLevelViewModel @this)
    { return new CanMoveDownPredicate<T>(@this); }

    internal static FSharpFunc<T, Microsoft.FSharp.Core.Unit> MoveDown<T>(IndexLevelViewModel @this)
    { return new MoveDownAction<T>(@this); }

    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SortDirections : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<SortDirection>
    { [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SortDirection current;

      public SortDirections(int pc, SortDirection current) : base()
      { this.pc = pc;
        this.current = current; }
      
      /// <summary>
      /// The state machine runs like this: pc 0 yields Ascending and moves to 1, pc 1 yields
      /// Descending and moves to 2, pc 2 moves to 3 and ends, and pc 3 stays ended. A return of 1
      /// means current holds a new element; a return of 0 means the end, with current reset to
      /// default.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<SortDirection> next)
      { switch (pc)
        { case 1:
            this.pc = 2;
            this.current = SortDirection.Descending;
            return 1;

          case 2:
            this.pc = 3;
            break;

          case 3:
            break;

          default:
            this.pc = 1;
            this.current = SortDirection.Ascending;
            return 1; }
        this.current = default;
        return 0; }

      /// <summary>
      /// Jumping to state 3 makes every later GenerateNext call return 0.
      /// </summary>
      public override void Close()
      { this.pc = 3; }
      
      public override bool CheckClose
      { get
        { switch (this.pc)
          { case 0:
            case 3:
              return false;

            case 1:
              return false;

            case 2:
              return false;

            default:
              return false; } } }

      [DebuggerNonUserCode]
      public override SortDirection LastGenerated
      { get { return this.current; } }

      [DebuggerNonUserCode]
      public override IEnumerator<SortDirection> GetFreshEnumerator()
      { int state = 0;
        SortDirection direction = default;
        return new SortDirections(state, direction); }
    }

    [Serializable]
    internal sealed class AlwaysEnabledPredicate<T> : FSharpFunc<T, bool>
    { [DebuggerNonUserCode]
      internal AlwaysEnabledPredicate()
      { }
      public override bool Invoke(T value)
      { return true; }

      /// <summary>
      /// One instance is shared because Invoke reads no state and returns true for any input.
      /// </summary>
      internal static readonly AlwaysEnabledPredicate<T> Instance = new AlwaysEnabledPredicate<T>(); }

    [Serializable]
    internal sealed partial class SelectSortingAction<T> : FSharpFunc<T, Microsoft.FSharp.Core.Unit>
    { public IndexLevelViewModel @this;
      public override Microsoft.FSharp.Core.Unit Invoke(T sorting)
      { Microsoft.FSharp.Core.Unit result;
        @this.SelectedSorting = Vallavan.Basis.TypeCasting.castAs<IndexSortViewModel>(sorting);
        // The unit result is returned as null, which is how the F# unit value is represented on
        // .NET.
        result = null;
        return result; }     internal SelectSortingAction(IndexLevelViewModel @this)
    {
        this.@this = @this;
    }
}

    [Serializable]
    internal sealed partial class CanMoveUpPredicate<T> : FSharpFunc<T, bool>
    { public IndexLevelViewModel @this;
      public override bool Invoke(T value)
      { if (!@this.IsObjectLevel)
        { return @this.settings.Levels.IndexOf(@this) == 1; }
        return false; }     internal CanMoveUpPredicate(IndexLevelViewModel @this)
    {
        this.@this = @this;
    }
}

    [Serializable]
    internal sealed partial class MoveUpAction<T> : FSharpFunc<T, Microsoft.FSharp.Core.Unit>
    { public IndexLevelViewModel @this;
      public override Microsoft.FSharp.Core.Unit Invoke(T value)
      { Microsoft.FSharp.Core.Unit result;
        // Moving up and moving down both call Swap; the CanMoveUp and CanMoveDown predicates
        // decide when each one is offered.
        @this.Swap();
        result = null;
        return result; }     internal MoveUpAction(IndexLevelViewModel @this)
    {
        this.@this = @this;
    }
}

    [Serializable]
    internal sealed partial class CanMoveDownPredicate<T> : FSharpFunc<T, bool>
    { public IndexLevelViewModel @this;
      public override bool Invoke(T value)
      { if (!@this.IsObjectLevel)
        { return @this.settings.Levels.IndexOf(@this) == 0; }
        return false; }     internal CanMoveDownPredicate(IndexLevelViewModel @this)
    {
        this.@this = @this;
    }
}

    [Serializable]
    internal sealed partial class MoveDownAction<T> : FSharpFunc<T, Microsoft.FSharp.Core.Unit>
    { public IndexLevelViewModel @this;
      public override Microsoft.FSharp.Core.Unit Invoke(T value)
      { Microsoft.FSharp.Core.Unit result;
        @this.Swap();
        result = null;
        return result; }     internal MoveDownAction(IndexLevelViewModel @this)
    {
        this.@this = @this;
    }
}
  }
}
