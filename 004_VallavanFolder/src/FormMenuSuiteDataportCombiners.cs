/*
 * Three records, one each for forms, menu suites and dataports, bundle curried F# functions. Each
 * function takes a context of type c first and yields a result of type r. The constructor stores
 * the functions in internal fields, and read-only public properties with an f prefix hand them
 * out. For each kind of item there is a function that takes only the context, for the no-item
 * case, and a sequence function that joins two Folded values of that item into one r. Apart from
 * those, every function except fDataItem ends with a FSharpList<Position> argument. From C#, a
 * function is applied one argument at a time, for example
 * fMenuNodes.Invoke(ctx).Invoke(nodes).Invoke(positions).
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan;
using Vallavan.Syntax;
namespace Vallavan.Folder
    {
    /// <summary>
    /// The class is sealed, and c and r are fixed for all five functions it holds, so every
    /// combiner shares one context type and one result type.
    /// </summary>
    [Serializable()]
    public sealed class FormCombiners<c, r> {
        /// <summary>
        /// Takes only the context, so the result for the no-control case cannot depend on any
        /// control data.
        /// </summary>
        internal FSharpFunc<c, r> formControlEmpty;
        /// <summary>
        /// Joins two Folded FormControl values into one r; together with formControlEmpty this can
        /// cover control lists of any length, zero included.
        /// </summary>
        internal FSharpFunc<c, FSharpFunc<Folded<FormControl,r>, FSharpFunc<Folded<FormControl,r>, r>>> formControlSequence;
        /// <summary>
        /// After the context, the curried steps are the FormControl itself, a six-part tuple whose
        /// parts are unnamed and read as Item1 to Item6, the Folded properties, and then the
        /// positions.
        /// </summary>
        internal FSharpFunc<c, FSharpFunc<FormControl, FSharpFunc<Tuple<int, string, string, string, string, string>, FSharpFunc<Folded<Property,r>, FSharpFunc<FSharpList<Position>, r>>>>> formControl;
        internal FSharpFunc<c, FSharpFunc<Folded<FormControl,r>, FSharpFunc<FSharpList<Position>, r>>> formControls;
        /// <summary>
        /// This is the one form function that takes Folded values of two different types,
        /// Properties and then FormControls, before the positions.
        /// </summary>
        internal FSharpFunc<c, FSharpFunc<Folded<Properties,r>, FSharpFunc<Folded<FormControls,r>, FSharpFunc<FSharpList<Position>, r>>>> requestForm;
        /// <summary>
        /// Each getter returns the instance stored in its field, so a later change to an internal
        /// field shows through the property.
        /// </summary>
        public FSharpFunc<c, r> fFormControlEmpty {get {return this.formControlEmpty;}}
        public FSharpFunc<c, FSharpFunc<Folded<FormControl,r>, FSharpFunc<Folded<FormControl,r>, r>>> fFormControlSequence {get {return this.formControlSequence;}}
        public FSharpFunc<c, FSharpFunc<FormControl, FSharpFunc<Tuple<int, string, string, string, string, string>, FSharpFunc<Folded<Property,r>, FSharpFunc<FSharpList<Position>, r>>>>> fFormControl {get {return this.formControl;}}
        public FSharpFunc<c, FSharpFunc<Folded<FormControl,r>, FSharpFunc<FSharpList<Position>, r>>> fFormControls {get {return this.formControls;}}
        public FSharpFunc<c, FSharpFunc<Folded<Properties,r>, FSharpFunc<Folded<FormControls,r>, FSharpFunc<FSharpList<Position>, r>>>> fRequestForm {get {return this.requestForm;}}
        /// <summary>
        /// DynamicDependency tells the .NET trimmer to keep every field and property of the generic
        /// type whenever this constructor is kept, so code that reaches them by reflection still
        /// finds them.
        /// </summary>
        [DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FormCombiners<,>))]
        public FormCombiners(FSharpFunc<c, r> fFormControlEmpty, FSharpFunc<c, FSharpFunc<Folded<FormControl,r>, FSharpFunc<Folded<FormControl,r>, r>>> fFormControlSequence, FSharpFunc<c, FSharpFunc<FormControl, FSharpFunc<Tuple<int, string, string, string, string, string>, FSharpFunc<Folded<Property,r>, FSharpFunc<FSharpList<Position>, r>>>>> fFormControl, FSharpFunc<c, FSharpFunc<Folded<FormControl,r>, FSharpFunc<FSharpList<Position>, r>>> fFormControls, FSharpFunc<c, FSharpFunc<Folded<Properties,r>, FSharpFunc<Folded<FormControls,r>, FSharpFunc<FSharpList<Position>, r>>>> fRequestForm)
            {
            // Arguments are stored as given, with no null checks, so a null only fails later, when
            // that function is invoked.
            this.formControlEmpty = fFormControlEmpty;
            this.formControlSequence = fFormControlSequence;
            this.formControl = fFormControl;
            this.formControls = fFormControls;
            this.requestForm = fRequestForm;
            }
        /// <summary>Print the object in a human-readable form</summary>
        public override string ToString() {
            // Builds an F# format from "%+A", turns it into a function of this record, and applies
            // that function to this instance to get the string.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FormCombiners<c,r>, string>>(new PrintfFormat<FSharpFunc<FormCombiners<c,r>, string>, Unit, string, string, FormCombiners<c,r>>("%+A")).Invoke(this);
        }
    }
    /// <summary>
    /// This is the menu-suite counterpart of FormCombiners, with four functions: empty and sequence
    /// for MenuNode, one for a single node and one for the node list.
    /// </summary>
    [Serializable()]
    public sealed class MenuSuiteCombiners<c, r> {
        internal FSharpFunc<c, r> menuNodeEmpty;
        internal FSharpFunc<c, FSharpFunc<Folded<MenuNode,r>, FSharpFunc<Folded<MenuNode,r>, r>>> menuNodeSequence;
        /// <summary>
        /// Takes a pair of strings, read from C# as Item1 and Item2, then the node's Folded
        /// properties and its positions.
        /// </summary>
        internal FSharpFunc<c, FSharpFunc<Tuple<string, string>, FSharpFunc<Folded<Property,r>, FSharpFunc<FSharpList<Position>, r>>>> menuNode;
        internal FSharpFunc<c, FSharpFunc<Folded<MenuNode,r>, FSharpFunc<FSharpList<Position>, r>>> menuNodes;
        public FSharpFunc<c, r> fMenuNodeEmpty {get {return this.menuNodeEmpty;}}
        public FSharpFunc<c, FSharpFunc<Folded<MenuNode,r>, FSharpFunc<Folded<MenuNode,r>, r>>> fMenuNodeSequence {get {return this.menuNodeSequence;}}
        public FSharpFunc<c, FSharpFunc<Tuple<string, string>, FSharpFunc<Folded<Property,r>, FSharpFunc<FSharpList<Position>, r>>>> fMenuNode {get {return this.menuNode;}}
        public FSharpFunc<c, FSharpFunc<Folded<MenuNode,r>, FSharpFunc<FSharpList<Position>, r>>> fMenuNodes {get {return this.menuNodes;}}
        /// <summary>
        /// The same trimming rule as in FormCombiners, applied to this type.
        /// </summary>
        [DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MenuSuiteCombiners<,>))]
        public MenuSuiteCombiners(FSharpFunc<c, r> fMenuNodeEmpty, FSharpFunc<c, FSharpFunc<Folded<MenuNode,r>, FSharpFunc<Folded<MenuNode,r>, r>>> fMenuNodeSequence, FSharpFunc<c, FSharpFunc<Tuple<string, string>, FSharpFunc<Folded<Property,r>, FSharpFunc<FSharpList<Position>, r>>>> fMenuNode, FSharpFunc<c, FSharpFunc<Folded<MenuNode,r>, FSharpFunc<FSharpList<Position>, r>>> fMenuNodes)
            {
            this.menuNodeEmpty = fMenuNodeEmpty;
            this.menuNodeSequence = fMenuNodeSequence;
            this.menuNode = fMenuNode;
            this.menuNodes = fMenuNodes;
            }
        /// <summary>Print the object in a human-readable form</summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MenuSuiteCombiners<c,r>, string>>(new PrintfFormat<FSharpFunc<MenuSuiteCombiners<c,r>, string>, Unit, string, string, MenuSuiteCombiners<c,r>>("%+A")).Invoke(this);
        }
    }
    /// <summary>
    /// The dataport record has two nested levels, data items and the fields they contain, with an
    /// empty function and a sequence function at each level.
    /// </summary>
    [Serializable()]
    public sealed class DataportCombiners<c, r> {
        /// <summary>
        /// The data-item list function comes first here, and the constructor takes its arguments in
        /// this same order, so callers must follow this order rather than that of the other two
        /// records.
        /// </summary>
        internal FSharpFunc<c, FSharpFunc<Folded<DataportDataItem,r>, FSharpFunc<FSharpList<Position>, r>>> dataItems;
        internal FSharpFunc<c, r> dataItemEmpty;
        internal FSharpFunc<c, FSharpFunc<Folded<DataportDataItem,r>, FSharpFunc<Folded<DataportDataItem,r>, r>>> dataItemSequence;
        /// <summary>
        /// This is the only item-level function without positions: it takes the context, Folded
        /// Properties and Folded DataportFields and returns r directly.
        /// </summary>
        internal FSharpFunc<c, FSharpFunc<Folded<Properties,r>, FSharpFunc<Folded<DataportFields,r>, r>>> dataItem;
        internal FSharpFunc<c, FSharpFunc<Folded<DataportField,r>, FSharpFunc<FSharpList<Position>, r>>> fields;
        internal FSharpFunc<c, r> fieldEmpty;
        internal FSharpFunc<c, FSharpFunc<Folded<DataportField,r>, FSharpFunc<Folded<DataportField,r>, r>>> fieldSequence;
        /// <summary>
        /// The two optional ints arrive as FSharpOption&lt;int&gt;; F# represents None as null, so
        /// C# code must check for null before reading Value.
        /// </summary>
        internal FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<FSharpOption<int>, FSharpFunc<Folded<Property,r>, FSharpFunc<Folded<Expression,r>, FSharpFunc<FSharpList<Position>, r>>>>>> field;
        public FSharpFunc<c, FSharpFunc<Folded<DataportDataItem,r>, FSharpFunc<FSharpList<Position>, r>>> fDataItems {get {return this.dataItems;}}
        public FSharpFunc<c, r> fDataItemEmpty {get {return this.dataItemEmpty;}}
        public FSharpFunc<c, FSharpFunc<Folded<DataportDataItem,r>, FSharpFunc<Folded<DataportDataItem,r>, r>>> fDataItemSequence {get {return this.dataItemSequence;}}
        public FSharpFunc<c, FSharpFunc<Folded<Properties,r>, FSharpFunc<Folded<DataportFields,r>, r>>> fDataItem {get {return this.dataItem;}}
        public FSharpFunc<c, FSharpFunc<Folded<DataportField,r>, FSharpFunc<FSharpList<Position>, r>>> fFields {get {return this.fields;}}
        public FSharpFunc<c, r> fFieldEmpty {get {return this.fieldEmpty;}}
        public FSharpFunc<c, FSharpFunc<Folded<DataportField,r>, FSharpFunc<Folded<DataportField,r>, r>>> fFieldSequence {get {return this.fieldSequence;}}
        /// <summary>
        /// Callers apply it one step at a time, as
        /// fField.Invoke(ctx).Invoke(a).Invoke(b).Invoke(props).Invoke(expr).Invoke(positions).
        /// </summary>
        public FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<FSharpOption<int>, FSharpFunc<Folded<Property,r>, FSharpFunc<Folded<Expression,r>, FSharpFunc<FSharpList<Position>, r>>>>>> fField {get {return this.field;}}
        [DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataportCombiners<,>))]
        public DataportCombiners(FSharpFunc<c, FSharpFunc<Folded<DataportDataItem,r>, FSharpFunc<FSharpList<Position>, r>>> fDataItems, FSharpFunc<c, r> fDataItemEmpty, FSharpFunc<c, FSharpFunc<Folded<DataportDataItem,r>, FSharpFunc<Folded<DataportDataItem,r>, r>>> fDataItemSequence, FSharpFunc<c, FSharpFunc<Folded<Properties,r>, FSharpFunc<Folded<DataportFields,r>, r>>> fDataItem, FSharpFunc<c, FSharpFunc<Folded<DataportField,r>, FSharpFunc<FSharpList<Position>, r>>> fFields, FSharpFunc<c, r> fFieldEmpty, FSharpFunc<c, FSharpFunc<Folded<DataportField,r>, FSharpFunc<Folded<DataportField,r>, r>>> fFieldSequence, FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<FSharpOption<int>, FSharpFunc<Folded<Property,r>, FSharpFunc<Folded<Expression,r>, FSharpFunc<FSharpList<Position>, r>>>>>> fField)
            {
            // Each argument goes to the field with the matching name; swapping two arguments of
            // the same type, such as fDataItemEmpty and fFieldEmpty, still compiles but mixes the
            // two levels.
            this.dataItems = fDataItems;
            this.dataItemEmpty = fDataItemEmpty;
            this.dataItemSequence = fDataItemSequence;
            this.dataItem = fDataItem;
            this.fields = fFields;
            this.fieldEmpty = fFieldEmpty;
            this.fieldSequence = fFieldSequence;
            this.field = fField;
            }
        /// <summary>Print the object in a human-readable form</summary>
        public override string ToString() {
            // Uses the same "%+A" formatting as the other two records.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataportCombiners<c,r>, string>>(new PrintfFormat<FSharpFunc<DataportCombiners<c,r>, string>, Unit, string, string, DataportCombiners<c,r>>("%+A")).Invoke(this);
        }
    }
    }
