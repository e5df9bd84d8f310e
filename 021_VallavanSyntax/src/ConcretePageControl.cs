/*
 * Represents one page-control node of a syntax tree as a closed set of seven case classes under an
 * abstract base, shaped as an F# union: the SumType, UnionCase and Field mapping attributes let
 * FSharp.Core reflection and printing treat it as one. Callers build nodes only through the static
 * New* factories, because every constructor is internal. Each factory returns the base type and
 * creates one nested case. That case passes its fixed tag to the base constructor, and the Is*
 * checks and Tag then read that tag back. Nodes hold their parts in readonly fields, so a node
 * never changes after it is built, and group controls nest further controls and actions.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>
/// A (mostly) concrete representation of the Page Control production
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ConcretePageControl
{
    /// <summary>
    /// Fixed at construction to a value from 0 to 6, one per case, and never changed afterward. Tag
    /// and every Is* property compare against it, so a node reports exactly one case; for example,
    /// a FieldControl stores 1, so IsFieldControl is true and the other six checks are false.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Internal, so outside code cannot add new cases; each nested case passes its own constant
    /// here, and that constant must equal the UnionCase index on the matching factory.
    /// </summary>
    internal ConcretePageControl(int _tag) => this._tag = _tag;

    /// <summary>
    /// Create a page label control
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ConcretePageControl NewLabelControl(Identifier name, Property properties) =>
        new LabelControl(name, properties);

    /// <summary>
    /// Check if this is a LabelControl
    /// </summary>
    public bool IsLabelControl => Tag == 0;

    /// <summary>
    /// Create a page field control
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ConcretePageControl NewFieldControl(Identifier name, Expression expression, Property properties,
        Position _expressionPosition) =>
        new FieldControl(name, expression, properties, _expressionPosition);

    /// <summary>
    /// Check if this is a FieldControl
    /// </summary>
    public bool IsFieldControl => Tag == 1;

    /// <summary>
    /// Create a page-chart part control
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ConcretePageControl NewChartPartControl(Identifier name, Identifier chartPartType,
        Property properties) =>
        new ChartPartControl(name, chartPartType, properties);

    /// <summary>
    /// Check if this is a ChartPartControl
    /// </summary>
    public bool IsChartPartControl => Tag == 2;

    /// <summary>
    /// Create a page System Part control
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ConcretePageControl NewSystemPartControl(Identifier name, Identifier systemPartType,
        Property properties) =>
        new SystemPartControl(name, systemPartType, properties);

    /// <summary>
    /// Check if this is a SystemPartControl
    /// </summary>
    public bool IsSystemPartControl => Tag == 3;

    /// <summary>
    /// Create a page part control
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static ConcretePageControl NewPagePart(Identifier name, ObjectReference part, Property properties) =>
        new PagePart(name, part, properties);

    /// <summary>
    /// Check if this is a PagePart
    /// </summary>
    public bool IsPagePart => Tag == 4;

    /// <summary>
    /// Create a page user control
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static ConcretePageControl NewUserControl(Identifier name, ObjectReference control, Property properties) =>
        new UserControl(name, control, properties);

    /// <summary>
    /// Check if this is a UserControl control
    /// </summary>
    public bool IsUserControl => Tag == 5;

    /// <summary>
    /// Create a page group control
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static ConcretePageControl NewPageGroupControl(PageGroupKind kind, Identifier name, Property properties,
        PageControl controls, PageAction actions) => new PageGroupControl(kind, name, properties, controls, actions);

    /// <summary>
    /// Check if this is a PageGroupControl
    /// </summary>
    public bool IsPageGroupControl => Tag == 6;

    /// <summary>
    /// The Tag used to differentiate the cases
    /// </summary>
    public int Tag => _tag;

    /// <summary>
    /// Case 0, a label that has only a name and its properties.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class LabelControl : ConcretePageControl
    {
        /// <summary>
        /// Passing 0 keeps Tag in step with the UnionCase 0 attribute on NewLabelControl and with
        /// IsLabelControl.
        /// </summary>
        internal LabelControl(Identifier name, Property properties) : base(0)
        {
            this.name = name;
            this.properties = properties;
        }

        /// <summary>
        /// Name of the label
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public Identifier Name => name;

        /// <summary>
        /// Page label control properties
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        public Property Properties => properties;

        /// <summary>
        /// Set once in the constructor; the Field indices 0 and 1 on the properties follow this
        /// name-then-properties order.
        /// </summary>
        internal readonly Identifier name;
        internal readonly Property properties;
    }

    /// <summary>
    /// Case 1, the only case that carries an expression together with the position it was given
    /// with.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class FieldControl : ConcretePageControl
    {
        /// <summary>
        /// The parameters come in the same order as NewFieldControl's and as the Field indices 0 to
        /// 3, and the constructor stores them unchanged.
        /// </summary>
        internal FieldControl(Identifier name, Expression expression, Property properties,
            Position _expressionPosition) : base(1)
        {
            this.name = name;
            this.expression = expression;
            this.properties = properties;
            this._expressionPosition = _expressionPosition;
        }

        /// <summary>
        /// Name of the field
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Identifier Name => name;

        /// <summary>
        /// Field 1 of case 1, the expression exactly as it was passed to the factory.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        public Expression Expression => expression;

        /// <summary>
        /// Page field control properties
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
        public Property Properties => properties;

        /// <summary>
        /// Returns the position passed in alongside the expression; the property's name starts with
        /// a lowercase letter, so callers refer to it as expressionPosition.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 3)]
        public Position expressionPosition => _expressionPosition;

        internal readonly Identifier name;
        internal readonly Expression expression;
        internal readonly Property properties;
        internal readonly Position _expressionPosition;
    }

    /// <summary>
    /// Case 2: besides its own name, it names the chart part type with a second Identifier.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ChartPartControl : ConcretePageControl
    {
        /// <summary>
        /// Tag 2 matches the UnionCase 2 attribute on NewChartPartControl and the
        /// IsChartPartControl check.
        /// </summary>
        internal ChartPartControl(Identifier name, Identifier chartPartType, Property properties) : base(2)
        {
            this.name = name;
            this.chartPartType = chartPartType;
            this.properties = properties;
        }

        /// <summary>
        /// Name of the Chart Part Control
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public Identifier Name => name;

        /// <summary>
        /// Chart Part Type of the Chart Part Control
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        public Identifier ChartPartType => chartPartType;

        /// <summary>
        /// Properties of the Chart Part Control
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        public Property Properties => properties;

        internal readonly Identifier name;
        internal readonly Identifier chartPartType;
        internal readonly Property properties;
    }

    /// <summary>
    /// Case 3 has the same shape as case 2, but its second Identifier names a system part type.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class SystemPartControl : ConcretePageControl
    {
        internal SystemPartControl(Identifier name, Identifier systemPartType, Property properties) : base(3)
        {
            this.name = name;
            this.systemPartType = systemPartType;
            this.properties = properties;
        }

        /// <summary>
        /// The attribute values are (case 3, field 0), so reflection sees the name first, then the
        /// system part type, then the properties.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public Identifier Name => name;
        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        public Identifier SystemPartType => systemPartType;
        [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
        public Property Properties => properties;

        internal readonly Identifier name;
        internal readonly Identifier systemPartType;
        internal readonly Property properties;
    }

    /// <summary>
    /// Case 4 points at another object through an ObjectReference rather than naming a type with an
    /// Identifier.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PagePart : ConcretePageControl
    {
        /// <summary>
        /// Tag 4 matches the UnionCase 4 attribute on NewPagePart and the IsPagePart check.
        /// </summary>
        internal PagePart(Identifier name, ObjectReference part, Property properties) : base(4)
        {
            this.name = name;
            this.part = part;
            this.properties = properties;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public Identifier Name => name;
        [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
        public ObjectReference Part => part;
        [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
        public Property Properties => properties;

        internal readonly Identifier name;
        internal readonly ObjectReference part;
        internal readonly Property properties;
    }

    /// <summary>
    /// Case 5 has the same shape as case 4, but the ObjectReference is held as Control.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class UserControl : ConcretePageControl
    {
        internal UserControl(Identifier name, ObjectReference control, Property properties) : base(5)
        {
            this.name = name;
            this.control = control;
            this.properties = properties;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public Identifier Name => name;
        [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
        public ObjectReference Control => control;
        [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
        public Property Properties => properties;

        internal readonly Identifier name;
        internal readonly ObjectReference control;
        internal readonly Property properties;
    }

    /// <summary>
    /// Case 6, the only recursive case, because it holds child controls and actions in addition to
    /// its own kind, name and properties.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PageGroupControl : ConcretePageControl
    {
        /// <summary>
        /// Unlike the other cases, kind comes before name here, and the Field indices 0 to 4 below
        /// follow this same order, so positional access must not assume the name is at index 0.
        /// </summary>
        internal PageGroupControl(PageGroupKind kind, Identifier name, Property properties, PageControl controls,
            PageAction actions) : base(6)
        {
            this.kind = kind;
            this.name = name;
            this.properties = properties;
            this.controls = controls;
            this.actions = actions;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public PageGroupKind Kind => kind;
        [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
        public Identifier Name => name;
        [CompilationMapping(SourceConstructFlags.Field, 6, 2)]
        public Property Properties => properties;
        [CompilationMapping(SourceConstructFlags.Field, 6, 3)]
        public PageControl Controls => controls;
        [CompilationMapping(SourceConstructFlags.Field, 6, 4)]
        public PageAction Actions => actions;

        /// <summary>
        /// All five fields are readonly and are set only by the constructor above, so the child
        /// controls and actions this group holds stay as they were given at construction.
        /// </summary>
        internal readonly PageGroupKind kind;
        internal readonly Identifier name;
        internal readonly Property properties;
        internal readonly PageControl controls;
        internal readonly PageAction actions;
    }

    /// <summary>
    /// The base class and every case name this method in their DebuggerDisplay attribute, where the
    /// nq specifier drops the surrounding quotes, so the debugger shows a structured rendering of
    /// the node.
    /// </summary>
    internal object __DebugDisplay()
    {
        // PrintFormatToString turns the format into a function from a node to a string, and Invoke
        // applies that function to this node; the %A conversion walks the case and its fields,
        // nested group children included.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConcretePageControl, string>>(
            new PrintfFormat<FSharpFunc<ConcretePageControl, string>, Unit, string, string, string>("%+0.8A")).Invoke(
            this);
    }

    /// <summary>
    /// Overridden so that concatenating, interpolating or logging a node gives the structured %A
    /// text instead of the type name.
    /// </summary>
    public override string ToString()
    {
        // Uses the plain %+A format, without the width and precision qualifiers of the debugger
        // format above; the rest of the chain (build the formatter, then invoke it on this node)
        // is the same as in __DebugDisplay.
        return ExtraTopLevelOperators
            .PrintFormatToString<FSharpFunc<ConcretePageControl, string>>(
                new PrintfFormat<FSharpFunc<ConcretePageControl, string>, Unit, string, string,
                    ConcretePageControl>("%+A")).Invoke(this);
    }
}
