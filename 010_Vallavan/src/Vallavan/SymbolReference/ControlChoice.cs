using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using SymbolParsing;

namespace Vallavan.SymbolReference;

/// <summary>
/// Defines discriminated union for page controls and page control areas.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ControlChoice {
    /// <summary>
    /// Creates a new <see cref="ControlChoice"/> of the <see cref="Control"/> case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ControlChoice NewControl(PageControl item) => new Control(item);

    /// <summary>
    /// Determines whether this instance is of the <see cref="Control"/> case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsControl => this is Control;

    /// <summary>
    /// Creates a new <see cref="ControlChoice"/> of the <see cref="Area"/> case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ControlChoice NewArea(PageControlArea item) => new Area(item);

    /// <summary>
    /// Determines whether this instance is of the <see cref="Area"/> case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsArea => this is Area;

    /// <summary>
    /// Gets the tag of this instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => this is Area ? 1 : 0;

    /// <summary>
    /// The constructor is internal, so the only subclasses are Control and Area, and Tag and
    /// ControlOrArea can assume one of those two cases.
    /// </summary>
    internal ControlChoice() {}

    /// <summary>
    /// The debugger shows this string; the 0.8 precision in the format limits how much of a nested
    /// value it prints.
    /// </summary>
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ControlChoice, string>>(
            new PrintfFormat<FSharpFunc<ControlChoice, string>, Unit, string, string, ControlChoice>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ControlChoice, string>>(
            new PrintfFormat<FSharpFunc<ControlChoice, string>, Unit, string, string, ControlChoice>("%+A")).Invoke(this);

    /// <summary>
    /// Determines whether this instance is either a <see cref="Control"/> or an <see cref="Area"/> and returns an equivalent <see cref="PartitionChoice{Control, Area}"/>.
    /// </summary>
    /// <returns>
    /// A <see cref="PartitionChoice{Control, Area}.Match"/> if this instance is of the <see cref="Control"/> case, or a <see cref="PartitionChoice{Control, Area}.Mismatch"/> if this instance is of the <see cref="Area"/> case.
    /// </returns>
    public PartitionChoice<PageControl, PageControlArea> ControlOrArea => this switch {
        Area a => PartitionChoice<PageControl, PageControlArea>.NewMismatch(a.Item),
        _ => PartitionChoice<PageControl, PageControlArea>.NewMatch(((Control)this).Item)
    };

    /// <summary>
    /// Determines whether this sequence contains either <see cref="Control"/> or <see cref="Area"/>, merges homogeneous controls into a single choice, and propagates empty choice cases.
    /// </summary>
    /// <returns>
    /// An <see cref="FSharpValueOption{ControlChoice}.NewValueSome"/> of one <see cref="ControlChoice"/> of either the <see cref="Control"/> case or the <see cref="Area"/> case.
    /// Or <see cref="FSharpValueOption{ControlChoice}.ValueNone"/> if this sequence is empty.
    /// </returns>
    /// <exception cref="System.Exception">This sequence contains an invalid mixture of both pages controls and areas: separate areas and one or more controls, or vice versa.</exception>
    public static FSharpValueOption<ControlChoice> Merge(IEnumerable<ControlChoice> controls) {
        // Splits the input in one pass: control cases go into Matches and area cases go into
        // Mismatches.
        var partition = Seq.partition<ControlChoice, PageControl, PageControlArea>(ControlChoiceAdapters.ControlOrAreaSelector.Instance, controls);
        var matches = partition.Matches;
        var mismatches = partition.Mismatches;

        // An empty F# list has a null tail, so this test checks for emptiness without walking the
        // list.
        bool isEmptyP = matches.TailOrNull is null;
        bool isEmptyA = mismatches.TailOrNull is null;

        // If both seqs are empty, or one seq is empty and the other non-empty, act accordingly.
        if (isEmptyP && isEmptyA) return FSharpValueOption<ControlChoice>.ValueNone;
        // Only controls were found, so all of them are merged into a single Control case.
        if (isEmptyP is false && isEmptyA) return FSharpValueOption<ControlChoice>.NewValueSome(NewControl(matches.Merge()));
        // Only areas were found, so all of them are merged into a single Area case.
        if (isEmptyP && isEmptyA is false) return FSharpValueOption<ControlChoice>.NewValueSome(NewArea(mismatches.Merge()));

        // If both seqs are non-empty, there's an invalid mixture.
        throw new System.Exception("Control choice sequence contains both page control areas and page controls.");
    }

    /// <summary>
    /// Represents a page control element.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(ControlDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Control : ControlChoice {
        /// <summary>
        /// Gets the page control.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public PageControl Item { get; }

        /// <summary>
        /// The item is stored as given and is not checked for null.
        /// </summary>
        internal Control(PageControl item) {
            Item = item;
        }
    }

    /// <summary>
    /// Represents a page control area element.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(AreaDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Area : ControlChoice {
        /// <summary>
        /// Gets the page control area.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public PageControlArea Item { get; }

        internal Area(PageControlArea item) {
            Item = item;
        }
    }

    /// <summary>
    /// This is the debugger view for the Control case. It shows only the item and hides the
    /// reference to the wrapped instance.
    /// </summary>
    internal class ControlDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Control _obj;

        public ControlDebugView(Control obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public PageControl Item => _obj.Item;
    }

    /// <summary>
    /// This is the debugger view for the Area case. It shows only the item and hides the reference
    /// to the wrapped instance.
    /// </summary>
    internal class AreaDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Area _obj;

        public AreaDebugView(Area obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public PageControlArea Item => _obj.Item;
    }
}
