/*
 * Kinds of syntax node recorded in the graph, stored as int with explicit numbers. A few names
 * share a number, so code that maps values back to names must allow for aliases.
 */
using System;

namespace Vallavan.Graph
{
    [global::System.Serializable]
    public enum SyntaxKind: int
    {
        Object = 0,
        Property = 1,
        Trigger = 2,
        Variable = 3,
        Parameter = 4,
        Statement = 5,
        Expression = 6,
        Procedure = 7,
        Type = 8,
        Permission = 9,
        ReturnVariable = 10,
        Annotation = 11,
        Field = 12,
        TableRelation = 13,
        ConditionConst = 14,
        ConditionField = 15,
        /// <summary>
        /// Same value as ConditionField, so the two compare equal and Enum.ToString on 15 may
        /// return either name.
        /// </summary>
        Condition = 15,
        ConditionFilter = 16,
        CalcFormula = 17,
        Identifier = 18,
        Key = 19,
        FieldGroup = 20,
        FieldModification = 21,
        FieldGroupModification = 22,
        ViewExpression = 23,
        PageControl = 24,
        PageControlArea = 25,
        PageLayout = 26,
        PageView = 27,
        /// <summary>
        /// Numbering skips 28, so (SyntaxKind)28 is not a defined member and Enum.IsDefined returns
        /// false for it.
        /// </summary>
        PageControlChange = 29,
        PageActionArea = 30,
        /// <summary>
        /// Alias of PageActionArea at 30, so a stored 30 cannot tell the two apart.
        /// </summary>
        PageAction = 30,
        PageActions = 31,
        PageViews = 32,
        PageActionChange = 33,
        PageViewChange = 34,
        OrderByExpression = 35,
        PageExtensionLayout = 36,
        PageExtensionActions = 37,
        PageExtensionViews = 38,
        ConditionDataItemField = 39,
        QueryElement = 40,
        QueryElements = 41,
        ReportElement = 42,
        ReportDataSet = 43,
        RequestPage = 44,
        ReportLayout = 45,
        ReportRendering = 46,
        ReportLabel = 47,
        ReportLabels = 48,
        AbstractReportDataSetChange = 49,
        ReportDataSetChange = 50,
        RequestPageExtension = 51,
        XmlPortNode = 52,
        XmlPortSchema = 53,
        Event = 54,
        EnumValue = 55,
        DotNetType = 56,
        DotNetAssembly = 57,
        Case = 58,
    }
}
