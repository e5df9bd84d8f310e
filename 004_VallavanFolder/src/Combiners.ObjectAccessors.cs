/*
 * Holds a set of fold callbacks, one pair for each object kind, each a curried F# function exposed
 * through a read-only property over a private field. Each pair has a body combiner and an object
 * combiner. The body combiner takes a context value of type c and the body's parts, each wrapped
 * as Folded<T, r>, and returns an r. The object combiner takes the same context, the object's
 * header values and a Folded over a tuple of the same part types, and returns an r. The
 * Declarations and RequestPage aliases name the tuples that several signatures share.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;
using Declarations = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using RequestPage = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using RequestPageExtension = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Folder
{    
    public static partial class Combiners
    {        
        public sealed partial class ObjectCombiners<c,r>
        {
            /// <summary>
            /// Codeunit body: the context, then the folded properties, then the folded declarations
            /// tuple, and the result r.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Declarations, r>, r>>> fCodeunitBody => _fCodeunitBody;
            
            /// <summary>
            /// Codeunit object: context, int, string, a list of ObjectReference, the folded
            /// Property/Declarations tuple, then positions. It is the only combiner taking a list
            /// of references, not one.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<Folded<Tuple<Property, Declarations>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fCodeunit => _fCodeunit;
    
            /// <summary>
            /// Interface body folds properties and procedure declarations only; unlike most bodies
            /// it has no Declarations tuple.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<ProcedureDeclaration, r>, r>>> fInterfaceBody => _fInterfaceBody;
    
            /// <summary>
            /// Interface object takes no int before its string, so its header is just context,
            /// string, folded body and positions.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, ProcedureDeclaration>, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fInterface => _fInterface;
    
            /// <summary>
            /// Page body: layout, actions and views arrive as FSharpOption of a Folded part, so
            /// each may be None when absent and the combiner must handle that.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageLayout, r>>, FSharpFunc<FSharpOption<Folded<PageActions, r>>, FSharpFunc<FSharpOption<Folded<PageViews, r>>, FSharpFunc<Folded<Declarations, r>, r>>>>>> fPageBody => _fPageBody;
    
            /// <summary>
            /// Page object: the folded tuple carries plain FSharpOption values in the same order
            /// the page body combiner receives its folded parts.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Declarations>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fPage => _fPage;
            
            /// <summary>
            /// Page extension body: like the page body but with the extension variants of layout,
            /// actions and views.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionViews, r>>, FSharpFunc<Folded<Declarations, r>, r>>>>>> fPageExtensionBody => _fPageExtensionBody;
            
            /// <summary>
            /// Page extension object adds a single ObjectReference after the int and string, before
            /// the folded body tuple.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Declarations>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fPageExtension => _fPageExtension;
            
            /// <summary>
            /// Page customization body has no Declarations argument; it ends after the optional
            /// views part.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionViews, r>>, r>>>>> fPageCustomizationBody => _fPageCustomizationBody;
            
            /// <summary>
            /// Page customization object: no int, one ObjectReference, and a four-element folded
            /// tuple without Declarations.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fPageCustomization => _fPageCustomization;
            
            /// <summary>
            /// Report body: dataset, request page, rendering and labels are each optional; the
            /// request page uses the RequestPage alias tuple.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<DataSet, r>>, FSharpFunc<FSharpOption<Folded<RequestPage, r>>, FSharpFunc<FSharpOption<Folded<Rendering, r>>, FSharpFunc<FSharpOption<Folded<Labels, r>>, FSharpFunc<Folded<Declarations, r>, r>>>>>>> fReportBody => _fReportBody;
            
            /// <summary>
            /// Report object: six-element folded tuple whose optional elements mirror the report
            /// body parameters one for one.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<RequestPage>, FSharpOption<Rendering>, FSharpOption<Labels>, Declarations>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fReport => _fReport;
            
            /// <summary>
            /// Report extension body swaps DataSet for DataSetChanges and RequestPage for
            /// RequestPageExtension; rendering and labels keep the report types.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<DataSetChanges, r>>, FSharpFunc<FSharpOption<Folded<RequestPageExtension, r>>, FSharpFunc<FSharpOption<Folded<Rendering, r>>, FSharpFunc<FSharpOption<Folded<Labels, r>>, FSharpFunc<Folded<Declarations, r>, r>>>>>>> fReportExtensionBody => _fReportExtensionBody;
            
            /// <summary>
            /// Report extension object: int, string and one ObjectReference, then the folded
            /// six-element tuple and positions.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<RequestPageExtension>, FSharpOption<Rendering>, FSharpOption<Labels>, Declarations>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fReportExtension => _fReportExtension;
    
            /// <summary>
            /// Table body: fields and keys are required parts, field groups are optional, then
            /// declarations.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 14)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Fields, r>, FSharpFunc<Folded<Keys, r>, FSharpFunc<FSharpOption<Folded<FieldGroups, r>>, FSharpFunc<Folded<Declarations, r>, r>>>>>> fTableBody => _fTableBody;
            
            /// <summary>
            /// Table object: folded tuple of Property, Fields, Keys, optional FieldGroups and
            /// Declarations.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 15)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Declarations>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fTable => _fTable;
            
            /// <summary>
            /// Table extension object has no body combiner of its own; its folded tuple has the
            /// same element types as the table's.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 16)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Declarations>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fTableExtension => _fTableExtension;
            
            /// <summary>
            /// Query body folds properties, query elements and declarations, all required.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 17)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<QueryElements, r>, FSharpFunc<Folded<Declarations, r>, r>>>> fQueryBody => _fQueryBody;
            
            /// <summary>
            /// Query object: context, int, string, the folded three-element tuple, then positions.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 18)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, QueryElements, Declarations>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fQuery => _fQuery;
    
            /// <summary>
            /// XmlPort body: the schema and request page are optional; the request page reuses the
            /// report's RequestPage alias.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 19)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<XmlPortSchema, r>>, FSharpFunc<FSharpOption<Folded<RequestPage, r>>, FSharpFunc<Folded<Declarations, r>, r>>>>> fXmlPortBody => _fXmlPortBody;
    
            /// <summary>
            /// XmlPort object: folded tuple of Property, optional schema, optional RequestPage and
            /// Declarations.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 20)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<RequestPage>, Declarations>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fXmlPort => _fXmlPort;
    
            /// <summary>
            /// Control add-in body folds properties, procedure declarations and event declarations
            /// as separate parts, not through the Declarations tuple.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 21)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<ProcedureDeclaration, r>, FSharpFunc<Folded<EventDeclaration, r>, r>>>> fControlAddInBody => _fControlAddInBody;
            
            /// <summary>
            /// Control add-in object, like the interface one, has no int: context, string, folded
            /// three-element tuple, then positions.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 22)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fControlAddIn => _fControlAddIn;
        }
    }
}
