/*
 * Holds the callback functions that a fold over parsed objects applies for each object kind, and
 * bundles them with twelve other combiner groups into one record. ObjectCombiners takes eighteen
 * curried F# functions, a body function and an object function for each of nine object kinds, and
 * stores them in fields in a fixed order. AllCombiners keeps one instance of each of its thirteen
 * combiner groups, from statements and expressions through to ObjectCombiners, and exposes each
 * through a getter. Both types render themselves as text through F#'s "%+A" format specifier.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;

namespace Vallavan.Folder
{
    public static partial class Combiners
    {
        public sealed partial class ObjectCombiners<c, r>
        {
            /// <summary>
            /// Every parameter is a curried function: it takes the context value c first and yields
            /// r only after each later argument is applied in turn through Invoke. Body functions
            /// receive an object's parts already folded, each as Folded&lt;part, r&gt;. Object
            /// functions receive an int, a string, one Folded over the tuple of all parts, and a
            /// position list. For example,
            /// fCodeunitBody.Invoke(ctx).Invoke(objProps).Invoke(props).Invoke(code) returns r
            /// after three arguments beyond c, while fTableBody needs six: object properties,
            /// properties, fields, keys, optional field groups and the code tuple.
            /// </summary>
            public ObjectCombiners(FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.ObjectProperties, r>, FSharpFunc<Combiners.Folded<Cal.Properties, r>, FSharpFunc<Combiners.Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>> fCodeunitBody, FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Combiners.Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fCodeunit, FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.ObjectProperties, r>, FSharpFunc<Combiners.Folded<Cal.Properties, r>, FSharpFunc<Combiners.Folded<Cal.FormControls, r>, FSharpFunc<Combiners.Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>> fFormBody, FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Combiners.Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.FormControls, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fForm, FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.ObjectProperties, r>, FSharpFunc<Combiners.Folded<Cal.Properties, r>, FSharpFunc<Combiners.Folded<Cal.PageControls, r>, FSharpFunc<Combiners.Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>> fPageBody, FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Combiners.Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.PageControls, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fPage, FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.ObjectProperties, r>, FSharpFunc<Combiners.Folded<Cal.Properties, r>, FSharpFunc<FSharpOption<Combiners.Folded<Cal.DataItems, r>>, FSharpFunc<FSharpOption<Combiners.Folded<Cal.DataSet, r>>, FSharpFunc<FSharpOption<Combiners.Folded<Tuple<Cal.Properties, Cal.FormControls, FSharpList<Cal.Position>>, r>>, FSharpFunc<FSharpOption<Combiners.Folded<Tuple<Cal.Properties, Cal.PageControls, FSharpList<Cal.Position>>, r>>, FSharpFunc<FSharpOption<Combiners.Folded<Cal.Labels, r>>, FSharpFunc<Combiners.Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, FSharpFunc<FSharpOption<Combiners.Folded<Cal.RdlData, r>>, FSharpFunc<FSharpOption<Combiners.Folded<Cal.WordLayout, r>>, r>>>>>>>>>>> fReportBody, FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Combiners.Folded<Tuple<Cal.ObjectProperties, Cal.Properties, FSharpOption<Cal.DataItems>, FSharpOption<Cal.DataSet>, FSharpOption<Tuple<Cal.Properties, Cal.FormControls, FSharpList<Cal.Position>>>, FSharpOption<Tuple<Cal.Properties, Cal.PageControls, FSharpList<Cal.Position>>>, FSharpOption<Cal.Labels>, Tuple<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, FSharpOption<Cal.RdlData>, FSharpOption<Cal.WordLayout>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fReport, FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.ObjectProperties, r>, FSharpFunc<Combiners.Folded<Cal.Properties, r>, FSharpFunc<Combiners.Folded<Cal.Fields, r>, FSharpFunc<Combiners.Folded<Cal.Keys, r>, FSharpFunc<FSharpOption<Combiners.Folded<Cal.FieldGroups, r>>, FSharpFunc<Combiners.Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>>>> fTableBody, FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Combiners.Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.Fields, Cal.Keys, FSharpOption<Cal.FieldGroups>, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fTable, FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.ObjectProperties, r>, FSharpFunc<Combiners.Folded<Cal.Properties, r>, FSharpFunc<Combiners.Folded<Cal.MenuNodes, r>, r>>>> fMenuSuiteBody, FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Combiners.Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.MenuNodes>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fMenuSuite, FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.ObjectProperties, r>, FSharpFunc<Combiners.Folded<Cal.Properties, r>, FSharpFunc<Combiners.Folded<Cal.Elements, r>, FSharpFunc<Combiners.Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>> fQueryBody, FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Combiners.Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.Elements, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fQuery, FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.ObjectProperties, r>, FSharpFunc<Combiners.Folded<Cal.Properties, r>, FSharpFunc<Combiners.Folded<Cal.XmlPortElements, r>, FSharpFunc<Combiners.Folded<Cal.XmlPortEvents, r>, FSharpFunc<FSharpOption<Combiners.Folded<Tuple<Cal.Properties, Cal.PageControls, FSharpList<Cal.Position>>, r>>, FSharpFunc<Combiners.Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>>>> fXmlPortBody, FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Combiners.Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.XmlPortElements, Cal.XmlPortEvents, FSharpOption<Tuple<Cal.Properties, Cal.PageControls, FSharpList<Cal.Position>>>, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fXmlPort, FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.ObjectProperties, r>, FSharpFunc<Combiners.Folded<Cal.Properties, r>, FSharpFunc<Combiners.Folded<Cal.DataportDataItems, r>, FSharpFunc<Combiners.Folded<Tuple<Cal.Properties, Cal.FormControls, FSharpList<Cal.Position>>, r>, FSharpFunc<Combiners.Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>>> fDataportBody, FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Combiners.Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.DataportDataItems, Tuple<Cal.Properties, Cal.FormControls, FSharpList<Cal.Position>>, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fDataport)
            {
                // Fields are filled in parameter order, a body function then its object function
                // for each kind, with no null check; each reference is stored exactly as passed.
                this.aqi = fCodeunitBody;
                // An object function folds all parts as a single tuple: for a codeunit that is
                // Folded<Tuple<ObjectProperties, Properties, code tuple>, r>, where the code tuple
                // is an optional VariableDeclarations, a ProcedureDeclaration, an EventDeclaration
                // and a position list.
                this.aqj = fCodeunit;
                // Form and page functions share a shape, object properties, properties, a controls
                // collection and the code tuple, and differ only in FormControls versus
                // PageControls.
                this.aqk = fFormBody;
                this.aql = fForm;
                this.aqm = fPageBody;
                this.aqn = fPage;
                // The report pair has the widest signature: object properties, properties and the
                // code tuple are required, while data items, dataset, the form-control tuple, the
                // page-control tuple, labels, RdlData and WordLayout each arrive wrapped in
                // FSharpOption, so a report body function must handle None for any of those seven.
                this.aqo = fReportBody;
                // In fReport the code tuple is nested with the optional RdlData and WordLayout in
                // an inner Tuple, because the outer tuple already holds seven items before it.
                this.aqp = fReport;
                // Among the table's parts only FieldGroups is optional; fields and keys are always
                // passed.
                this.aqq = fTableBody;
                this.aqr = fTable;
                // The menu suite pair is the only one whose functions take no code tuple; its body
                // function stops after MenuNodes.
                this.aqs = fMenuSuiteBody;
                this.aqt = fMenuSuite;
                // Query functions follow the four-part shape, with Elements in the controls slot.
                this.aqu = fQueryBody;
                this.aqv = fQuery;
                // XmlPort functions take both XmlPortElements and XmlPortEvents, plus an optional
                // page-control tuple.
                this.aqw = fXmlPortBody;
                this.aqx = fXmlPort;
                // Unlike the report case, the dataport's form-control tuple is required, not
                // wrapped in FSharpOption.
                this.aqy = fDataportBody;
                this.aqz = fDataport;
            }

            public override string ToString()
            {
                // Builds an F# format object from "%+A" and invokes the resulting function on this
                // instance to produce the text.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Combiners.ObjectCombiners<c, r>, string>>(new PrintfFormat<FSharpFunc<Combiners.ObjectCombiners<c, r>, string>, Unit, string, string, Combiners.ObjectCombiners<c, r>>("%+A")).Invoke(this);
            }
        }
        /// <summary>
        /// Marked as an F# record type, so F# code treats it with record semantics; its field order
        /// comes from the CompilationMapping indices 0 through 12.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class AllCombiners<c, r>
        {
            /// <summary>
            /// Backing fields are hidden from the debugger, so watch windows list each group once,
            /// through its public property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal StmtCombiners<c, r> stmtCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.ExpCombiners<c, r> expCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.CodeCombiners<c, r> codeCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.PropertyCombiners<c, r> propertyCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.FormCombiners<c, r> formCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.PageCombiners<c, r> pageCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.ReportCombiners<c, r> reportCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.TableCombiners<c, r> tableCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.MenuSuiteCombiners<c, r> menuSuiteCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.QueryCombiners<c, r> queryCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.XmlPortCombiners<c, r> xmlPortCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.DataportCombiners<c, r> dataportCombiners;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combiners.ObjectCombiners<c, r> objectCombiners;
            /// <summary>
            /// F# reflection orders record fields by the index in each CompilationMapping
            /// attribute; the indices match the constructor's parameter order, so the two must
            /// change together.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public StmtCombiners<c, r> StmtCombiners
            {
                get
                {
                    return stmtCombiners;
                }
            }

            /// <summary>
            /// Getters only return the stored reference; the record offers no setters, so a changed
            /// group needs a new AllCombiners.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public Combiners.ExpCombiners<c, r> ExpCombiners
            {
                get
                {
                    return expCombiners;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public Combiners.CodeCombiners<c, r> CodeCombiners
            {
                get
                {
                    return codeCombiners;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public Combiners.PropertyCombiners<c, r> PropertyCombiners
            {
                get
                {
                    return propertyCombiners;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public Combiners.FormCombiners<c, r> FormCombiners
            {
                get
                {
                    return formCombiners;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public Combiners.PageCombiners<c, r> PageCombiners
            {
                get
                {
                    return pageCombiners;
                }
            }

            /// <summary>
            /// Report, table and the other object-kind groups sit between the shared layers
            /// (statements, expressions, code, properties) and ObjectCombiners.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public Combiners.ReportCombiners<c, r> ReportCombiners
            {
                get
                {
                    return reportCombiners;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public Combiners.TableCombiners<c, r> TableCombiners
            {
                get
                {
                    return tableCombiners;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public Combiners.MenuSuiteCombiners<c, r> MenuSuiteCombiners
            {
                get
                {
                    return menuSuiteCombiners;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public Combiners.QueryCombiners<c, r> QueryCombiners
            {
                get
                {
                    return queryCombiners;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public Combiners.XmlPortCombiners<c, r> XmlPortCombiners
            {
                get
                {
                    return xmlPortCombiners;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public Combiners.DataportCombiners<c, r> DataportCombiners
            {
                get
                {
                    return dataportCombiners;
                }
            }

            /// <summary>
            /// ObjectCombiners comes last, at index 12, holding the per-kind body and object
            /// functions built by the constructor above.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public Combiners.ObjectCombiners<c, r> ObjectCombiners
            {
                get
                {
                    return objectCombiners;
                }
            }

            /// <summary>
            /// Takes the thirteen groups in the same order as the record indices and stores each
            /// unchanged; no argument is validated.
            /// </summary>
            public AllCombiners(StmtCombiners<c, r> stmtCombiners, Combiners.ExpCombiners<c, r> expCombiners, Combiners.CodeCombiners<c, r> codeCombiners, Combiners.PropertyCombiners<c, r> propertyCombiners, Combiners.FormCombiners<c, r> formCombiners, Combiners.PageCombiners<c, r> pageCombiners, Combiners.ReportCombiners<c, r> reportCombiners, Combiners.TableCombiners<c, r> tableCombiners, Combiners.MenuSuiteCombiners<c, r> menuSuiteCombiners, Combiners.QueryCombiners<c, r> queryCombiners, Combiners.XmlPortCombiners<c, r> xmlPortCombiners, Combiners.DataportCombiners<c, r> dataportCombiners, Combiners.ObjectCombiners<c, r> objectCombiners)
            {
                this.stmtCombiners = stmtCombiners;
                this.expCombiners = expCombiners;
                this.codeCombiners = codeCombiners;
                this.propertyCombiners = propertyCombiners;
                this.formCombiners = formCombiners;
                this.pageCombiners = pageCombiners;
                this.reportCombiners = reportCombiners;
                this.tableCombiners = tableCombiners;
                this.menuSuiteCombiners = menuSuiteCombiners;
                this.queryCombiners = queryCombiners;
                this.xmlPortCombiners = xmlPortCombiners;
                this.dataportCombiners = dataportCombiners;
                // All thirteen assignments finish before the constructor returns, and nothing here
                // exposes this earlier.
                this.objectCombiners = objectCombiners;
            }

            public override string ToString()
            {
                // Formats this instance with the same "%+A" specifier as ObjectCombiners.ToString,
                // applied here to the record.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Combiners.AllCombiners<c, r>, string>>(new PrintfFormat<FSharpFunc<Combiners.AllCombiners<c, r>, string>, Unit, string, string, Combiners.AllCombiners<c, r>>("%+A")).Invoke(this);
            }
        }
    }
}
