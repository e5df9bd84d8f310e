using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Services.WorkspaceQuery
{
    public static partial class CalleesQuery
    {
        /// <summary>The offsets a declaration's positions cover: first start to last stop. No positions cover nothing.</summary>
        internal static Tuple<int, int> rangeOf(FSharpList<Position> positions)
        {
            if (positions is null || positions.IsEmpty)
                return new Tuple<int, int>(0, -1);
            int start = int.MaxValue, stop = int.MinValue;
            foreach (Position p in positions)
            {
                start = Math.Min(start, p.StartIndex);
                stop = Math.Max(stop, Math.Max(p.StopIndex, p.StartIndex));
            }
            return new Tuple<int, int>(start, stop);
        }

        internal static bool isWithinRange(int start, int stop, Position pos) =>
            pos.StartIndex >= start && pos.StartIndex <= stop;

        /// <summary>No range means the whole object.</summary>
        internal static bool isWithinOptionalRange(FSharpOption<Tuple<int, int>> rangeOpt, Position pos) =>
            rangeOpt is null || isWithinRange(rangeOpt.Value.Item1, rangeOpt.Value.Item2, pos);

        /// <summary>The root node path of an object's fold, named by the object's symbol when the index knows it.</summary>
        internal static NodePath topOf(Vallavan.Index.WorkspaceSymbolIndex index, ObjectReference oref)
        {
            var symbol = index == null ? FSharpValueOption<int>.ValueNone : index.TryContextFreeObjectSymbol(oref).TryExactlyOne;
            var moduleId = symbol.IsValueSome ? index.QualifiedObjectReference(symbol.Item).Module : Guid.Empty;
            return NodePath.NewTop(new ObjectMetadataStep(moduleId, symbol.IsValueSome ? symbol.Item : 0));
        }

        /// <summary>The object with the module the index holds it in (no module when the index does not know it).</summary>
        internal static Vallavan.Workspace.QualifiedObjectReference qualifiedOf(Vallavan.Index.WorkspaceSymbolIndex index, ObjectReference oref)
        {
            var symbol = index == null ? FSharpValueOption<int>.ValueNone : index.TryContextFreeObjectSymbol(oref).TryExactlyOne;
            return new Vallavan.Workspace.QualifiedObjectReference(symbol.IsValueSome ? index.QualifiedObjectReference(symbol.Item).Module : Guid.Empty, oref);
        }

        internal static FSharpOption<CalleeSite> makeCalleeSite(DeclarationReference calleeDecl, Position pos, bool includeLineText,
                                                                FSharpOption<string> sourceOpt, FSharpOption<int[]> lineStartsOpt, ObjectReference sourceOref)
        {
            Tuple<int, string> line = lineInfo(includeLineText, sourceOpt, lineStartsOpt, pos);
            return FSharpOption<CalleeSite>.Some(new CalleeSite(calleeDecl, pos, line.Item1, line.Item2, sourceOref));
        }
    }
}
