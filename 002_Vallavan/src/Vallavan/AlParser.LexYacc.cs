/*
 * Exposes twenty-five cases of the nonTerminalId union, tags 152 through 176, each as a static
 * read-only property that returns a stored instance, paired with an instance IsX property that
 * checks this.Tag against the same number. A caller picks a case by reading a static property such
 * as NONTERM_Property, and later classifies any nonTerminalId by testing the matching IsX flag or
 * by reading Tag. The number in each getter's CompilationMapping attribute must equal the number
 * in its paired Is test, because that equality is what makes the two halves agree. None of these
 * properties holds state of its own; together they rely only on the _unique_ fields and on the Tag
 * of the instance being tested.
 */
namespace Vallavan {
  namespace Syntax
{
  public static partial class Parser
  {
    public sealed partial class nonTerminalId : global::System.IEquatable<global::Vallavan.Syntax.Parser.nonTerminalId>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Syntax.Parser.nonTerminalId>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// DebuggerBrowsable Never hides this property from the debugger's locals and watch windows,
      /// and DebuggerNonUserCode lets the debugger step over its body when only user code is being
      /// debugged; every property in this class carries the same pair.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ReturnTypeOpt
      {
        // CompilationMapping with UnionCase and 152 records in metadata that this getter stands
        // for the union case with tag 152, which F# reflection uses to find the case; the number
        // must match the constant tested in IsNONTERM_ReturnTypeOpt.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 152)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_ReturnTypeOpt; }
      }
      /// <summary>
      /// True exactly when Tag equals 152, the tag named on the NONTERM_ReturnTypeOpt getter; an
      /// instance with Tag 153 gives false here and true in IsNONTERM_TypeDefinition instead.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReturnTypeOpt
      {
        // A plain integer comparison, so the check costs the same for every case and does not
        // depend on object identity; calling it through a null nonTerminalId reference throws
        // NullReferenceException, as with any instance member.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 152); }
      }
      /// <summary>
      /// Reads the stored _unique_NONTERM_TypeDefinition value instead of building a new object, so
      /// repeated reads return the same reference as long as that field keeps its value.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_TypeDefinition
      {
        // Tag 153 follows 152 with no gap; the tags tested in this class run from 152 to 176, one
        // per case, in the order the properties appear.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 153)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_TypeDefinition; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_TypeDefinition
      {
        // A case that is added or renumbered must change this constant and the CompilationMapping
        // number on its getter together; if only one changes, IsNONTERM_TypeDefinition no longer
        // matches the case the attribute describes.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 153); }
      }
      /// <summary>
      /// Same pattern as the cases above: a static getter backed by its _unique_ field, then an IsX
      /// check on the same tag.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_TemporaryOrNothing
      {
        // Declares this getter as union case 154, the value IsNONTERM_TemporaryOrNothing compares
        // Tag against.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 154)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_TemporaryOrNothing; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_TemporaryOrNothing
      {
        // For an instance with Tag 154 the test reads 154 == 154 and returns true; for Tag 155,
        // the NONTERM_StringCommaList tag, it returns false.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 154); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_StringCommaList
      {
        // Tag 155 for NONTERM_StringCommaList; keep it distinct from 165, the tag of
        // NONTERM_IntCommaList, since the two list names differ by only one word.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 155)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_StringCommaList; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_StringCommaList
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 155); }
      }
      /// <summary>
      /// NONTERM_PropertyCommaSepList takes tag 156, well away from the other property-named cases
      /// at 172 to 176, so tag order does not group cases by name.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PropertyCommaSepList
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 156)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_PropertyCommaSepList; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PropertyCommaSepList
      {
        // Checks Tag against 156 only; an instance of NONTERM_Properties, with tag 172, fails
        // here.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 156); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_OptionalOptionTypeValueIdentifier
      {
        // Tag 157 belongs to the single-item form; its CommaList counterpart directly below takes
        // the next number, 158.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 157)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_OptionalOptionTypeValueIdentifier; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_OptionalOptionTypeValueIdentifier
      {
        // True only for Tag 157, so it cannot be confused with
        // IsNONTERM_OptionalOptionTypeValueIdentifierCommaList, which tests 158.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 157); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_OptionalOptionTypeValueIdentifierCommaList
      {
        // Tag 158 for the CommaList form, one above its item case at 157; this order is reversed
        // for the AnyIdentifier and QualifiedName pairs further down.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 158)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_OptionalOptionTypeValueIdentifierCommaList; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_OptionalOptionTypeValueIdentifierCommaList
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 158); }
      }
      /// <summary>
      /// Reads its _unique_ field exactly like the type-value case at 157, but carries tag 159, and
      /// its CommaList counterpart follows at 160.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_OptionalOptionPropertyValueIdentifier
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 159)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_OptionalOptionPropertyValueIdentifier; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_OptionalOptionPropertyValueIdentifier
      {
        // Compares Tag with 159; an instance with Tag 157, from the type-value case, returns false
        // here even though the names differ only in the middle word.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 159); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_OptionalOptionPropertyValueIdentifierCommaList
      {
        // Union case 160 closes the four OptionalOption cases, which use tags 157 to 160 in item,
        // list, item, list order.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 160)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_OptionalOptionPropertyValueIdentifierCommaList; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_OptionalOptionPropertyValueIdentifierCommaList
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 160); }
      }
      /// <summary>
      /// Here the CommaList form comes first, at tag 161, and the single AnyIdentifierEqualsString
      /// case follows at 162, the opposite of the OptionalOption pairs above.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_AnyIdentifierEqualsStringCommaList
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 161)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_AnyIdentifierEqualsStringCommaList; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_AnyIdentifierEqualsStringCommaList
      {
        // True for Tag 161 only; IsNONTERM_AnyIdentifierEqualsString, checking 162, is the
        // separate test for the single-item case.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 161); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_AnyIdentifierEqualsString
      {
        // Declares union case 162; the getter and IsNONTERM_AnyIdentifierEqualsString share this
        // number.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 162)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_AnyIdentifierEqualsString; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_AnyIdentifierEqualsString
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 162); }
      }
      /// <summary>
      /// The QualifiedName pairs follow the same list-before-item order:
      /// NONTERM_QualifiedNameEqualsQualifiedNameCommaList is 163 and the single-item case is 164.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_QualifiedNameEqualsQualifiedNameCommaList
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 163)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_QualifiedNameEqualsQualifiedNameCommaList; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_QualifiedNameEqualsQualifiedNameCommaList
      {
        // An instance with Tag 164 fails this test and passes
        // IsNONTERM_QualifiedNameEqualsQualifiedName instead; the two checks differ only in their
        // constant.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 163); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_QualifiedNameEqualsQualifiedName
      {
        // Union case 164, the single-item QualifiedNameEqualsQualifiedName case, one above its
        // CommaList at 163.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 164)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_QualifiedNameEqualsQualifiedName; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_QualifiedNameEqualsQualifiedName
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 164); }
      }
      /// <summary>
      /// Tag 165 for NONTERM_IntCommaList, which has no single-item case among the properties here.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_IntCommaList
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 165)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_IntCommaList; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_IntCommaList
      {
        // Returns true only for Tag 165; an instance with Tag 155, from NONTERM_StringCommaList,
        // returns false.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 165); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_FiltersPropertyValue
      {
        // NONTERM_FiltersPropertyValue is union case 166, placed between the int list at 165 and
        // NONTERM_QualifiedName at 167.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 166)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_FiltersPropertyValue; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_FiltersPropertyValue
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 166); }
      }
      /// <summary>
      /// NONTERM_QualifiedName takes tag 167, which sets it apart from the two QualifiedNameEquals
      /// cases at 163 and 164 that share its prefix.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_QualifiedName
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 167)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_QualifiedName; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_QualifiedName
      {
        // Tests Tag against 167 alone, so an instance of either QualifiedNameEquals case returns
        // false here.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 167); }
      }
      /// <summary>
      /// The three Reference cases take consecutive tags: 168 for the single reference, 169 for the
      /// comma list and 170 for the list-or-empty form.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Reference
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 168)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_Reference; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Reference
      {
        // True only for Tag 168; the list forms at 169 and 170 have their own checks and never
        // pass this one.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 168); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ReferenceCommaList
      {
        // Union case 169; the getter returns the _unique_NONTERM_ReferenceCommaList field.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 169)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_ReferenceCommaList; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReferenceCommaList
      {
        // Each IsX flag checks a single tag, so the 169 check here does not also accept 170, even
        // though the OrEmpty case shares this name as a prefix.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 169); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_ReferenceCommaListOrEmpty
      {
        // Tag 170 marks the OrEmpty variant, the last of the three Reference cases.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 170)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_ReferenceCommaListOrEmpty; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_ReferenceCommaListOrEmpty
      {
        // Compares with 170; a caller that wants any Reference form must test all three flags or
        // check that Tag lies between 168 and 170.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 170); }
      }
      /// <summary>
      /// NONTERM_TypeDefinitions is tag 171, far from NONTERM_TypeDefinition at 153, so the plural
      /// and singular names must not be swapped when editing tags.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_TypeDefinitions
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 171)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_TypeDefinitions; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_TypeDefinitions
      {
        // True for Tag 171 only; the singular case, with Tag 153, fails here.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 171); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Properties
      {
        // Union case 172 for NONTERM_Properties starts the run of property-named cases that
        // continues without gaps up to 176.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 172)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_Properties; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Properties
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 172); }
      }
      /// <summary>
      /// NONTERM_PropertySeq sits at 173, between NONTERM_Properties at 172 and NONTERM_Property at
      /// 174.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_PropertySeq
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 173)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_PropertySeq; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_PropertySeq
      {
        // Tests against 173; an instance of NONTERM_NonTypePropertySeq, at 176, returns false here
        // despite the shared suffix.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 173); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_Property
      {
        // Tag 174 for the single NONTERM_Property case, which comes after its sequence form at
        // 173.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 174)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_Property; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_Property
      {
        // Returns true only for Tag 174, so NONTERM_Properties at 172 and NONTERM_NonTypeProperty
        // at 175 each need their own check.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 174); }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_NonTypeProperty
      {
        // NONTERM_NonTypeProperty is union case 175; the getter reads
        // _unique_NONTERM_NonTypeProperty like every other case getter here.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 175)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_NonTypeProperty; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_NonTypeProperty
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 175); }
      }
      /// <summary>
      /// Tag 176 for NONTERM_NonTypePropertySeq is the largest tag tested in this class and follows
      /// its single-item case at 175.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::Vallavan.Syntax.Parser.nonTerminalId NONTERM_NonTypePropertySeq
      {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 176)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return global::Vallavan.Syntax.Parser.nonTerminalId._unique_NONTERM_NonTypePropertySeq; }
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNONTERM_NonTypePropertySeq
      {
        // Compares Tag with 176, the last constant in the sequence; a new case placed after it
        // would need 177 in both its CompilationMapping attribute and its Is test.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return (this.Tag == 176); }
      }
    }
  }
}

}
