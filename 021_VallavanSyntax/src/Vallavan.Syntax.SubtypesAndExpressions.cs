/*
 * Defines value types for parsed syntax. Two tag-based structs name a small fixed set of cases:
 * codeunit subtypes and calc-method destination types. Two record classes hold the parts of a view
 * expression and a sort expression. Each struct stores only an int tag. Its static properties
 * build values with fixed tags, its Is* properties compare Tag, and CodeunitSubtype.TryOf turns a
 * case name into a value. The record classes keep the constructor arguments and expose them
 * through read-only properties. All four types format themselves through the F# "%A" printer.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax{
    /// <summary>Represents the available values for CodeunitSubtype in the document.</summary>
    /// <category>Parsing</category>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Size = 1, CharSet = CharSet.Auto)]
    [Struct]
    [NoEquality]
    [NoComparison]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct CodeunitSubtype {
        /// <summary>
        /// The only state of the value. A default(CodeunitSubtype) has tag 0, so it reads as Normal
        /// and IsNormal is true for it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>Returns the enumeration value 'Normal'.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static CodeunitSubtype Normal{
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get{
                // Each read builds a fresh struct carrying tag 0. The type declares no equality,
                // so compare cases through Tag or the Is* properties.
                return new CodeunitSubtype(0);}}

        /// <summary>Returns 'true' if this is a 'Normal' enumeration value.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public Boolean IsNormal{
            // Reads Tag, which returns _tag unchanged, so this is a plain integer comparison.
            [DebuggerNonUserCode]
            get => (Tag == 0);}

        /// <summary>Returns the enumeration value 'Test'.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static CodeunitSubtype Test{
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            get{
                return new CodeunitSubtype(1);}}

        /// <summary>Returns 'true' if this is a 'Test' enumeration value.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public Boolean IsTest{
            [DebuggerNonUserCode]
            get => (Tag == 1);}

        /// <summary>Returns the enumeration value 'TestRunner'.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static CodeunitSubtype TestRunner{
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            get{
                // Tag 2. TryOf compares whole strings, so "Test" never matches this case even
                // though it is a prefix of "TestRunner".
                return new CodeunitSubtype(2);}}

        /// <summary>Returns 'true' if this is a 'TestRunner' enumeration value.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public Boolean IsTestRunner{
            [DebuggerNonUserCode]
            get => (Tag == 2);}

        /// <summary>Returns the enumeration value 'Upgrade'.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static CodeunitSubtype Upgrade{
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            get{
                // Tags run 0 to 4 in declaration order: Normal, Test, TestRunner, Upgrade,
                // Install.
                return new CodeunitSubtype(3);}}

        /// <summary>Returns 'true' if this is a 'Upgrade' enumeration value.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public Boolean IsUpgrade{
            [DebuggerNonUserCode]
            get => (Tag == 3);}

        /// <summary>Returns the enumeration value 'Install'.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static CodeunitSubtype Install{
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            [DebuggerNonUserCode]
            get{
                return new CodeunitSubtype(4);}}

        /// <summary>Returns 'true' if this is a 'Install' enumeration value.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public Boolean IsInstall{
            [DebuggerNonUserCode]
            get => (Tag == 4);}
        /// <summary>
        /// Only code in the same assembly can call this constructor, and it accepts any int. A
        /// value built with a tag outside 0..4 makes every Is* property false.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeunitSubtype))]
        [DebuggerNonUserCode]
        internal CodeunitSubtype(int _tag){this._tag = _tag;}

        /// <summary>Returns the tag of this enumeration value.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public Int32 Tag{
            [DebuggerNonUserCode]
            get => _tag;}

        /// <summary>
        /// The DebuggerDisplay attribute on the type calls this method by name, and its nq
        /// specifier shows the result without surrounding quotes.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal Object __DebugDisplay(){
            // Formats the value with the F# structural printer, using the same "%A" family that
            // ToString uses.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CodeunitSubtype, String>, Unit, String, String, String>("%+0.8A")).Invoke(this);}

        /// <summary>Converts this value to a string.</summary>
        public override String ToString(){
            // The "%A" printer writes the case name, so a value with tag 1 prints as Test.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CodeunitSubtype, String>, Unit, String, String, CodeunitSubtype>("%+A")).Invoke(this);}

        /// <summary>Converts a value to a <c>CodeunitSubtype</c>, returning <c>ValueNone</c> for invalid values.</summary>
        public static FSharpValueOption<CodeunitSubtype> TryOf(String value){
            // Matches are ordinal and ignore case, so "testrunner" or "TESTRUNNER" returns
            // TestRunner. Whitespace is not trimmed, so " Test" matches nothing. The static
            // String.Equals returns false when value is null, so a null input falls through every
            // check.
            if(String.Equals("Normal", value, StringComparison.OrdinalIgnoreCase)){
                return FSharpValueOption<CodeunitSubtype>.NewValueSome(Normal);}
            if(String.Equals("Test", value, StringComparison.OrdinalIgnoreCase)){
                return FSharpValueOption<CodeunitSubtype>.NewValueSome(Test);}
            if(String.Equals("TestRunner", value, StringComparison.OrdinalIgnoreCase)){
                return FSharpValueOption<CodeunitSubtype>.NewValueSome(TestRunner);}
            if(String.Equals("Upgrade", value, StringComparison.OrdinalIgnoreCase)){
                return FSharpValueOption<CodeunitSubtype>.NewValueSome(Upgrade);}
            if(String.Equals("Install", value, StringComparison.OrdinalIgnoreCase)){
                return FSharpValueOption<CodeunitSubtype>.NewValueSome(Install);}
            // Reached for null, empty or unrecognised names, so callers get ValueNone rather than
            // an exception.
            return FSharpValueOption<CodeunitSubtype>.ValueNone;}}

    /// <summary>Represents a parsed fcf element representing how the object will be viewed - i.e. Key=Year Month; Where A=B;</summary>
    /// <category>Parsing</category>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ViewExpression{
        /// <summary>
        /// Backs Sorting: the identifiers of the key, kept in the order passed to the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Identifier> sortFields;
        /// <summary>
        /// Backs Order. Holds None when the constructor was given no sort direction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<SortDirection> orderDirection;
        /// <summary>
        /// Backs Filters: the parsed filter conditions, in constructor order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Condition> filterConditions;
        /// <category>Code</category>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<Identifier> Sorting{
            [DebuggerNonUserCode]
            get{
                return sortFields;}}
        /// <category>Code</category>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<SortDirection> Order{
            [DebuggerNonUserCode]
            get{
                return orderDirection;}}
        /// <category>Code</category>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<Condition> Filters{
            [DebuggerNonUserCode]
            get{
                return filterConditions;}}
        /// <summary>
        /// Copies the three references as given, with no null or content checks. An empty sorting
        /// list or filter list is accepted unchanged.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ViewExpression))]
        public ViewExpression(FSharpList<Identifier> sorting, FSharpOption<SortDirection> order, FSharpList<Condition> filters){
            this.sortFields = sorting;
            this.orderDirection = order;
            this.filterConditions = filters;}

        /// <summary>Converts this value to a string.</summary>
        public override String ToString(){
            // Prints the record through the F# "%A" formatter. That formatter writes each field
            // under its property name: Sorting, Order and Filters.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ViewExpression, String>, Unit, String, String, ViewExpression>("%+A")).Invoke(this);}}

    /// <summary>Represents a parsed fcf element representing sorting by single column - i.e. Descending=No;</summary>
    /// <category>Parsing</category>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class OrderByExpression{
        /// <summary>
        /// Backs Order. Unlike ViewExpression, the direction here is required rather than optional.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SortDirection sortDirection;
        /// <summary>
        /// Backs Fields: the identifiers the sort applies to, in constructor order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Identifier> orderFields;
        /// <category>Code</category>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SortDirection Order{
            [DebuggerNonUserCode]
            get{
                return sortDirection;}}
        /// <category>Code</category>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<Identifier> Fields{
            [DebuggerNonUserCode]
            get{
                return orderFields;}}
        /// <summary>
        /// Stores both arguments as given, with no validation. An empty field list is kept
        /// unchanged.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OrderByExpression))]
        public OrderByExpression(SortDirection order, FSharpList<Identifier> fields){
            this.sortDirection = order;
            this.orderFields = fields;}

        /// <summary>Converts this value to a string.</summary>
        public override String ToString(){
            // Prints the record through the F# "%A" formatter, showing the Order and Fields
            // values.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OrderByExpression, String>, Unit, String, String, OrderByExpression>("%+A")).Invoke(this);}}

    /// <category>Parsing</category>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Size = 1, CharSet = CharSet.Auto)]
    [Struct]
    [NoEquality]
    [NoComparison]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct CalcMethodDestinationType {
        /// <summary>
        /// The only state of the value. A default(CalcMethodDestinationType) has tag 0 and
        /// therefore reads as Table.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>Returns the enumeration value 'Table'.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static CalcMethodDestinationType Table{
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get{
                // Each read builds a fresh struct with tag 0. Compare cases through Tag or IsTable
                // and IsField, not by reference or equality.
                return new CalcMethodDestinationType(0);}}

        /// <summary>Returns 'true' if this is a 'Table' enumeration value.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public Boolean IsTable{
            [DebuggerNonUserCode]
            get => (Tag == 0);}

        /// <summary>Returns the enumeration value 'Field'.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static CalcMethodDestinationType Field{
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            get{
                // Tag 1. Only two cases exist, and unlike CodeunitSubtype this type offers no
                // TryOf to parse one from text.
                return new CalcMethodDestinationType(1);}}

        /// <summary>Returns 'true' if this is a 'Field' enumeration value.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public Boolean IsField{
            [DebuggerNonUserCode]
            get => (Tag == 1);}
        /// <summary>
        /// Accepts any int from within the assembly. A tag other than 0 or 1 makes both IsTable and
        /// IsField false.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CalcMethodDestinationType))]
        [DebuggerNonUserCode]
        internal CalcMethodDestinationType(int _tag){this._tag = _tag;}

        /// <summary>Returns the tag of this enumeration value.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public Int32 Tag{
            [DebuggerNonUserCode]
            get => _tag;}

        /// <summary>
        /// The DebuggerDisplay attribute on the type calls this method, so a debugger shows the
        /// case name instead of the raw tag.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal Object __DebugDisplay(){
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CalcMethodDestinationType, String>, Unit, String, String, String>("%+0.8A")).Invoke(this);}

        /// <summary>Converts this value to a string.</summary>
        public override String ToString(){
            // The "%A" printer writes the case name, for example Field for tag 1.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CalcMethodDestinationType, String>, Unit, String, String, CalcMethodDestinationType>("%+A")).Invoke(this);}}}
