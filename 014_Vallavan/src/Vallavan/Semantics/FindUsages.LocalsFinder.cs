/*
 * Builds a folder that walks syntax and gathers an immutable array of positions. The identifier,
 * table extension and object reference handlers pass on the result of their inner accumulator. The
 * property and table handlers return functions that yield null.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Core;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Base;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    public static partial class FindUsages
    {
        public static Folder<ImmutableArray<Position>, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit>
            LocalsFinder(IObjectCache objectCache, string path)
        {
            var events = new Folder<ImmutableArray<Position>, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit, Unit>();
            // The identifier handler forwards the positions already gathered by its inner
            // accumulator, unchanged.
            events.OnIdentifier = (ctx, id, name, rbacc, p) =>
                rbacc.Result;
            events.OnTableExtension = (ctx, id, name, tbacc, p) =>
                tbacc.Result;
            // The property and table handlers return curried functions that take the remaining
            // accumulators and yield null.
            events.OnProperty = (ctx, pacc, dscacc, rpeacc, reacc) =>
                (lsacc, cacc) =>
                null;

            events.OnTable = (ctx, pacc, facc, kacc, gacc) =>
                cacc =>
            null;
            // The handler is curried, so the result is read only after the extra argument p is
            // supplied.
            events.OnObjectReference = (ctx, id, name, oref, rebacc) =>
                p =>
                    rebacc.Result;
            return events;
        }
    }
}
