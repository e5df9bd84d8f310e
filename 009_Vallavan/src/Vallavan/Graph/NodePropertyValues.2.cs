/*
 * Turns syntax union values into the strings stored as node property values in the graph. Each
 * nested class groups the string constants for one property. Most of them also have a
 * ToSemanticString that switches on the union's tag. Tags that are not listed fall through to a
 * default string, and the procedure scope mapping rejects one tag outright.
 */
using System;

namespace Vallavan.Graph
{
    public static class NodePropertyValues
    {
        public static class Positioning
        {
            internal const string After = "after";

            internal const string Before = "before";

            internal const string First = "first";

            internal const string Last = "last";

            /// <summary>
            /// Every tag other than Before, First and Last, After included, gives "after".
            /// </summary>
            public static string ToSemanticString(Vallavan.Syntax.Positioning psng) =>
                psng.Tag switch
                {
                    Vallavan.Syntax.Positioning.Tags.Before => Before,
                    Vallavan.Syntax.Positioning.Tags.First => First,
                    Vallavan.Syntax.Positioning.Tags.Last => Last,
                    _ => After
                };
        }


        public static class FieldGroupModification
        {
            internal const string AddLast = "addLast";
        }


        public static class SortDirection
        {
            internal const string Ascending = "ascending";

            internal const string Descending = "descending";

            /// <summary>
            /// Only Desc gives "descending", and every other tag gives "ascending".
            /// </summary>
            public static string ToSemanticString(Vallavan.Syntax.SortDirection sd) =>
                sd.Tag == Vallavan.Syntax.SortDirection.Tags.Desc
                    ? Descending
                    : Ascending;
        }


        public static class CalcMethod
        {
            internal const string Average = "average";

            internal const string Count = "count";

            internal const string Exist = "exist";

            internal const string Lookup = "lookup";

            internal const string Max = "max";

            internal const string Min = "min";

            internal const string Sum = "sum";

            /// <summary>
            /// Tags not listed, Average among them, fall through to "average".
            /// </summary>
            public static string ToSemanticString(Vallavan.Syntax.CalcMethod cm) =>
                cm.Tag switch
                {
                    Vallavan.Syntax.CalcMethod.Tags.Exist => Exist,
                    Vallavan.Syntax.CalcMethod.Tags.Count => Count,
                    Vallavan.Syntax.CalcMethod.Tags.Sum => Sum,
                    Vallavan.Syntax.CalcMethod.Tags.Min => Min,
                    Vallavan.Syntax.CalcMethod.Tags.Max => Max,
                    Vallavan.Syntax.CalcMethod.Tags.Lookup => Lookup,
                    _ => Average
                };
        }


        public static class ProcedureAccessModifier
        {
            internal const string Internal = "internal";

            internal const string Local = "local";

            internal const string Protected = "protected";

            /// <summary>
            /// A Global scope throws instead of returning, so callers must filter it out first. Any
            /// tag other than Local, Protected and Global gives "internal".
            /// </summary>
            public static string ToSemanticString(Vallavan.Syntax.ProcedureScope ps) =>
                ps.Tag switch
                {
                    Vallavan.Syntax.ProcedureScope.Tags.Local => Local,
                    Vallavan.Syntax.ProcedureScope.Tags.Protected => Protected,
                    Vallavan.Syntax.ProcedureScope.Tags.Global => throw new Exception("Procedure scope global not represented in graph, do not use"),
                    _ => Internal
                };
        }


        /// <summary>
        /// Only the protected modifier has a string here, and this class has no mapping function.
        /// </summary>
        public static class VariableAccessModifier
        {
            internal const string Protected = "protected";
        }


        public static class ForDirection
        {
            internal const string To = "to";
            internal const string DownTo = "downTo";

            /// <summary>
            /// Only DownTo gives "downTo", and any other direction gives "to".
            /// </summary>
            public static string ToSemanticString(Vallavan.Syntax.ForDirection direction) =>
                direction.Tag == Vallavan.Syntax.ForDirection.Tags.DownTo
                    ? DownTo
                    : To;
        }
    }
}
