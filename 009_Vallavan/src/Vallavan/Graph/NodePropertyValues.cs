/*
 * Holds the fixed strings used as node property values and maps syntax values onto them. Each
 * nested class groups the internal constants for one property. Where a class has a
 * ToSemanticString, it switches on the syntax value's union tag or enum integer and returns one of
 * those constants. Most of these methods return a default constant for any tag they do not list;
 * ProcedureAccessModifier throws for tag 3, and ForDirection throws for any value other than 1 and
 * 2.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

[CompilationMapping(SourceConstructFlags.Module)]
public static class NodePropertyValues
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Positioning
    {
        /// <summary>
        /// These four constants are the only results ToSemanticString below can return;
        /// DebuggerBrowsable Never hides them from debugger variable views.
        /// </summary>
        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string After = "after";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Before = "before";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string First = "first";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Last = "last";

        public static string ToSemanticString(Vallavan.Syntax.Positioning psng)
        {
            // Tags 3, 2 and 1 map to last, first and before. Tag 0, like any other unlisted tag,
            // reaches the fall-through and returns "after".
            switch (psng.Tag)
            {
                case 3:
                    return Last;
                case 2:
                    return First;
                case 1:
                    return Before;
            }
            return After;
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FieldGroupModification
    {
        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string AddLast = "addLast";
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class SortDirection
    {
        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Ascending = "ascending";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Descending = "descending";

        public static string ToSemanticString(Vallavan.Syntax.SortDirection sd)
        {
            // Only the descending case is tested, so every other SortDirection value yields
            // "ascending", including any value added to the syntax type later.
            if (sd.IsDescending)
            {
                return Descending;
            }
            return Ascending;
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class CalcMethod
    {
        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Average = "average";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Count = "count";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Exist = "exist";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Lookup = "lookup";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Max = "max";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Min = "min";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Sum = "sum";

        public static string ToSemanticString(Vallavan.Syntax.CalcMethod cm)
        {
            // Tag 3 has no case, so it returns "average" along with any unlisted tag. The listed
            // tags map 0 to exist, 1 to count, 2 to sum, 4 to min, 5 to max and 6 to lookup.
            switch (cm.Tag)
            {
                case 6:
                    return Lookup;
                case 5:
                    return Max;
                case 4:
                    return Min;
                case 2:
                    return Sum;
                case 1:
                    return Count;
                case 0:
                    return Exist;
            }
            return Average;
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ProcedureAccessModifier
    {
        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Internal = "internal";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Local = "local";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Protected = "protected";

        public static string ToSemanticString(Vallavan.Syntax.ProcedureScope ps)
        {
            // Tag 0 gives local and tag 2 gives protected. Tag 3 throws, and tag 1 or any other
            // unlisted tag returns internal from the fall-through.
            switch (ps.Tag)
            {
                case 0:
                    return Local;
                case 2:
                    return Protected;
                case 3:
                    throw new Exception("Procedure scope global not represented in graph, do not use");
            }
            return Internal;
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class VariableAccessModifier
    {
        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Protected = "protected";
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ForDirection
    {
        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string To = "to";

        [Literal]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string DownTo = "downTo";

        public static string ToSemanticString(Vallavan.Syntax.ForDirection direction)
        {
            // Casts the enum to its integer: 1 gives "to" and 2 gives "downTo". Any other value, 0
            // included, throws a MatchFailureException instead of returning a default.
            switch ((int)direction)
            {
                case 1:
                    return To;
                case 2:
                    return DownTo;
            }
            throw new Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Graph\\Ontology.fs",
                730,
                18);
        }
    }
}
