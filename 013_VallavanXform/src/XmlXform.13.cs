using System;
using System.Collections.Immutable;
using System.Linq;
using Markup;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Xform;

public static partial class XmlXform
{
    /// <summary>A positioned element whose only child is its position markup.</summary>
    internal static ls mi(FSharpFunc<Position, ls> PositionMarkup, string name, ImmutableArray<Position> p) =>
        ls.NewElement(name, PositionMarkup.Invoke(p.FirstOrDefault()));

    /// <summary>A type written as a "Type" element naming its kind (the union case), e.g. &lt;Type Name="TypeCode"/&gt;.</summary>
    internal static ls mw<TContext>(FSharpFunc<Position, ls> PositionMarkup, TContext ctx, TypeDefinition td) =>
        ls.NewElement("Type", ls.NewAttribute("Name", td == null ? "" : td.GetType() == typeof(TypeDefinition) ? $"Tag{td.Tag}" : td.GetType().Name));

    /// <summary>Position element: StopIndex, StartIndex, Column and Line attributes.</summary>
    internal sealed class u : FSharpFunc<Position, ls>
    {
        internal static readonly u nl = new u();

        public override ls Invoke(Position p) =>
            Element4("Position",
                ls.NewAttribute("StopIndex", p.StopIndex.ToString()),
                ls.NewAttribute("StartIndex", p.StartIndex.ToString()),
                ls.NewAttribute("Column", p.Column.ToString()),
                ls.NewAttribute("Line", p.Line.ToString()));
    }
}
