/*
 * Turns JSON symbol objects into parameter, return-type and method syntax nodes, using function
 * objects that are handed to the parser's array and lazy helpers. Each parser walks an object's
 * properties once and keeps the latest value for each recognised name in local options. Any other
 * name goes to the parser's unhandledProperty reporter. After the walk, the collected options are
 * combined: an explicit TypeDefinition wins over the Type/ArrayDimensions/Subtype/OptionMembers
 * form, which is rebuilt through Nav2018TypeDefinition. MethodChoiceParser feeds ParameterParser
 * and AnnotationParser to ParseArray, builds its identifier and return type through
 * IdentifierFactory and ReturnTypeFactory, then picks a result case by method kind.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.Operators;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.Operators.Checked;
using static Vallavan.Syntax.Extensions.SyntaxExtensions;
using Vallavan;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.SymbolReference;
using A = Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser;
namespace SymbolParsing {
  internal static partial class ParserClosures {
internal sealed partial class ParameterDeclarationThunk : FSharpFunc<Unit, ParameterDeclaration> {
  /// <summary>
  /// Reads the parameter object in element. A property that appears more than once keeps its last
  /// value, because each match simply overwrites the local option.
  /// </summary>
  public override ParameterDeclaration Invoke(Unit unitVar0) {
    var name = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
    var isVar = FSharpValueOption<bool>.ValueNone;
    var typedefinition = FSharpValueOption<Vallavan.Syntax.TypeDefinition>.ValueNone;
    var navType = FSharpValueOption<Vallavan.SymbolReference.Parser.TypeToken>.ValueNone;
    var arrayDims = FSharpValueOption<string>.ValueNone;
    var subtype = FSharpValueOption<Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype>.ValueNone;
    var optionMembers = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
    var properties = element.EnumerateObject();
    var enumerator = properties.GetEnumerator();
    try {
      JsonPositionedProperty property;
      string propertyName;
      bool isName,isIsVar,isTypeDefinition,isType,isArrayDimensions,isSubtype;
      while (enumerator.MoveNext()) {
        property = enumerator.Current;
        propertyName = property.Name;
        // Names are matched ordinally, so case matters: a property spelled "name" falls through to
        // the unhandled-property report.
        isName = string.Equals("Name", propertyName, System.StringComparison.Ordinal);
        if (isName) {name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());;}
        else {
        isIsVar = string.Equals("IsVar", propertyName, System.StringComparison.Ordinal);
        if (isIsVar) {isVar = FSharpValueOption<bool>.NewValueSome(property.Value.GetBoolean());;}
        else {
        isTypeDefinition = string.Equals("TypeDefinition", propertyName, System.StringComparison.Ordinal);
        // ParseTypeDefinition's result is stored as is, so if it yields no value the Type-based
        // fallback below is still used.
        if (isTypeDefinition) {typedefinition = @this.ParseTypeDefinition(property.Value);;}
        else {
        isType = string.Equals("Type", propertyName, System.StringComparison.Ordinal);
        // An unrecognised type string leaves navType empty through TryParse rather than failing
        // here; any failure comes later, when the type is resolved.
        if (isType) {navType = Vallavan.SymbolReference.Parser.TypeTokenParser.TryParse(property.Value.GetString());;}
        else {
        isArrayDimensions = string.Equals("ArrayDimensions", propertyName, System.StringComparison.Ordinal);
        if (isArrayDimensions) {arrayDims = FSharpValueOption<string>.NewValueSome(property.Value.GetString());;}
        else {
        isSubtype = string.Equals("Subtype", propertyName, System.StringComparison.Ordinal);
        if (isSubtype) {subtype = FSharpValueOption<Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype>.NewValueSome(@this.ParseSubtypeDefinition(property.Value));;}
        else {
        var isOptionMembers = string.Equals("OptionMembers", propertyName, System.StringComparison.Ordinal);
        if (isOptionMembers) {optionMembers = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());;}
        else {@this.unhandledProperty("Parameter", property);}
        }}}}}}
      }
    } finally {}
    // Only an IsVar property that is present and true gives by-reference passing; a missing or
    // false IsVar both give ByValue. The by-reference marker carries no source positions.
    var evaluation = 
      isVar.Tag == 1 && isVar.Value 
        ? ParameterEvaluation.NewByReference(ImmutableArray<Position>.Empty) 
        : ParameterEvaluation.ByValue
      ;
    // Resolution order is TypeDefinition first, then Type combined with whatever ArrayDimensions,
    // Subtype and OptionMembers were read; with neither, the printf fail helper throws with a
    // message that formats the parser. For example {"Name":"x","Type":"Integer"} takes the middle
    // path with empty array, subtype and option values.
    var typeDef = 
      typedefinition.Tag == 1 
        ? typedefinition.Value 
        : navType.Tag == 1 
           ? @this.Nav2018TypeDefinition(navType.Value, arrayDims, subtype, optionMembers) 
           : PrintfModule.PrintFormatToStringThenFail<Vallavan.Syntax.TypeDefinition, Vallavan.Syntax.TypeDefinition>(
                new PrintfFormat<Vallavan.Syntax.TypeDefinition, Unit, string, Vallavan.Syntax.TypeDefinition, A>(
                    "Could not parse type: %A%P()",
                    new object[] {@this},
                    new System.Type[] {typeof(A)}))
              ;
    // The identifier comes from newId even when Name was absent, in which case it receives an
    // empty option. The extent positions are taken from the whole parameter element.
    return ParameterDeclaration.NewParameterDeclaration(
            (
                evaluation, 
                @this.newId(name),
                typeDef,
                Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
  }
}
[Serializable]
internal sealed partial class ParameterParser : FSharpFunc<JsonPositionedElement, ParameterDeclaration> {
  /// <summary>
  /// Parser whose ParseParameter does the work; this class only adapts it to the F# function shape
  /// that ParseArray takes.
  /// </summary>
  public A @this;
  public override ParameterDeclaration Invoke(JsonPositionedElement element) { return @this.ParseParameter(element); }
}
[Serializable]
internal sealed partial class AnnotationParser : FSharpFunc<JsonPositionedElement, Annotation> {
  /// <summary>
  /// Same adapter as ParameterParser, for attribute elements forwarded to ParseAnnotation.
  /// </summary>
  public A @this;
  public override Annotation Invoke(JsonPositionedElement element) { return @this.ParseAnnotation(element); }
}
[Serializable]
internal sealed partial class IdentifierFactory : FSharpFunc<Unit, Identifier> {
  public A @this;
  /// <summary>
  /// A shared reference cell rather than a value, so the factory reads whatever Name the method
  /// parser stored by the time the lazy value is forced.
  /// </summary>
  public FSharpRef<FSharpValueOption<JsonPositionedValue<string>>> name;
  public override Identifier Invoke(Unit unitVar) { return @this.newId(name.contents); }
}
[Serializable]
internal sealed partial class ReturnTypeFactory : FSharpFunc<Unit, FSharpOption<ReturnType>> {
  public A @this;
  /// <summary>
  /// These five cells are the ones MethodChoiceParser fills during its property walk; the factory
  /// only reads them.
  /// </summary>
  public FSharpRef<FSharpValueOption<Vallavan.Syntax.TypeDefinition>> returnTypedef;
  public FSharpRef<FSharpValueOption<Vallavan.SymbolReference.Parser.TypeToken>> nav2018ReturnType;
  public FSharpRef<FSharpValueOption<string>> nav2018ArrayDimensions;
  public FSharpRef<FSharpValueOption<Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype>> nav2018Subtype;
  public FSharpRef<FSharpValueOption<JsonPositionedValue<string>>> nav2018OptionMembers;
  public override FSharpOption<ReturnType> Invoke(Unit unitVar) {
    // An explicit ReturnTypeDefinition wins. Otherwise a parsed ReturnType token is expanded with
    // the collected array, subtype and option data. With neither, there is no return type.
    var td =
      returnTypedef.contents.Tag == 1 
        ? returnTypedef.contents 
        : nav2018ReturnType.contents.Tag == 1 
           ? FSharpValueOption<Vallavan.Syntax.TypeDefinition>.NewValueSome(
                @this.Nav2018TypeDefinition(
                    nav2018ReturnType.contents.Value, 
                    nav2018ArrayDimensions.contents, 
                    nav2018Subtype.contents, 
                    nav2018OptionMembers.contents)) 
           : FSharpValueOption<Vallavan.Syntax.TypeDefinition>.ValueNone
        ;
    // A found type becomes an unnamed return with no positions; ValueNone stays none.
    var step1 =
      td.Tag == 1 
        ? FSharpValueOption<ReturnType>.NewValueSome(ReturnType.NewUnNamedReturn((td.Value, ImmutableArray<Position>.Empty))) 
        : FSharpValueOption<ReturnType>.ValueNone;
    // Converts the value option to the reference option that the ProcedureDeclaration and Trigger
    // constructors take, where null stands for None. Example: ReturnType "Text" with no
    // ReturnTypeDefinition yields Some(UnNamedReturn(...)), while a method with neither property
    // yields null.
    var step2 =
      step1.Tag == 1 
        ? FSharpOption<ReturnType>.Some(step1.Value) 
        : null;
    return step2;
  }
}
[Serializable]
internal sealed class MethodChoiceParser : FSharpFunc<Unit, MethodChoice> {
  public A @this;
  /// <summary>
  /// Kind used when the object carries no MethodKind property. A MethodKind property replaces it,
  /// even when TryGetMethodKind gives an empty result.
  /// </summary>
  public FSharpValueOption<Vallavan.SymbolReference.MethodKind> defaultMethodKind;
  public JsonPositionedElement element;
  /// <summary>
  /// Walks the method object once, then builds one MethodChoice case whose shape depends on the
  /// final method kind.
  /// </summary>
  public override MethodChoice Invoke(Unit unitVar0) {
    var id = FSharpValueOption<int>.ValueNone;
    // Name and the return-type pieces live in reference cells because the lazy factories created
    // after the loop take the cells themselves.
    var name = new FSharpRef<FSharpValueOption<JsonPositionedValue<string>>>(FSharpValueOption<JsonPositionedValue<string>>.ValueNone);
    var returnTypedef = new FSharpRef<FSharpValueOption<Vallavan.Syntax.TypeDefinition>>(FSharpValueOption<Vallavan.Syntax.TypeDefinition>.ValueNone);
    // Scope starts global, and only a true IsInternal, IsLocal or IsProtected changes it. A false
    // flag leaves the current scope, and when several flags are true the last one read wins.
    var scope = Vallavan.Syntax.ProcedureScope.Global;
    var methodkind = defaultMethodKind;
    var parameters = Vallavan.Syntax.ParameterDeclaration.ParameterDeclarationEmpty;
    var annotations = FSharpList<Annotation>.Empty;
    var publisher = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
    var navReturnType = new FSharpRef<FSharpValueOption<Vallavan.SymbolReference.Parser.TypeToken>>(FSharpValueOption<Vallavan.SymbolReference.Parser.TypeToken>.ValueNone);
    var navArrayDimensions = new FSharpRef<FSharpValueOption<string>>(FSharpValueOption<string>.ValueNone);
    var navSubtype = new FSharpRef<FSharpValueOption<Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype>>(FSharpValueOption<Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype>.ValueNone);
    var navOptionMembers = new FSharpRef<FSharpValueOption<JsonPositionedValue<string>>>(FSharpValueOption<JsonPositionedValue<string>>.ValueNone);
    var properties = element.EnumerateObject();
    var enumerator = properties.GetEnumerator();
    try {
      JsonPositionedProperty property;
      string propertyName;
      bool isId,isName,isReturnTypeDefinition,isMethodKind,isPublisher,isInternal,isLocal,isProtected,isParameters,isAttributes,isReturnType,isArrayDimensions;
      while (enumerator.MoveNext()) {
        property = enumerator.Current;
        propertyName = property.Name;
        isId = string.Equals("Id", propertyName, System.StringComparison.Ordinal);
        if (isId) {id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());}
        else {
        isName = string.Equals("Name", propertyName, System.StringComparison.Ordinal);
        if (isName) {name.contents = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());}
        else {
        isReturnTypeDefinition = string.Equals("ReturnTypeDefinition", propertyName, System.StringComparison.Ordinal);
        if (isReturnTypeDefinition) {returnTypedef.contents = @this.ParseTypeDefinition(property.Value);}
        else {
        isMethodKind = string.Equals("MethodKind", propertyName, System.StringComparison.Ordinal);
        if (isMethodKind) {methodkind = MethodKindExtensions.TryGetMethodKind(property.Value.GetInt32());}
        else {
        isPublisher = string.Equals("Publisher", propertyName, System.StringComparison.Ordinal);
        if (isPublisher) {publisher = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());}
        else {
        isInternal = string.Equals("IsInternal", propertyName, System.StringComparison.Ordinal);
        if (isInternal) {if (property.Value.GetBoolean()) {scope = ProcedureScope.NewInternal(ImmutableArray<Position>.Empty);} else {}}
        else {
        isLocal = string.Equals("IsLocal", propertyName, System.StringComparison.Ordinal);
        if (isLocal) {if (property.Value.GetBoolean()) {scope = ProcedureScope.NewLocal(ImmutableArray<Position>.Empty);} else {}}
        else {
        isProtected = string.Equals("IsProtected", propertyName, System.StringComparison.Ordinal);
        if (isProtected) {if (property.Value.GetBoolean()) {scope = ProcedureScope.NewProtected(ImmutableArray<Position>.Empty);} else {}}
        else {
        isParameters = string.Equals("Parameters", propertyName, System.StringComparison.Ordinal);
        // Each element of Parameters goes through ParseParameter via the adapter, and the
        // resulting sequence is turned into the syntax-level parameter list.
        if (isParameters) {parameters = Vallavan.Syntax.Extensions.SyntaxExtensions.ToParameterDeclaration(@this.ParseArray<ParameterDeclaration>(property.Value, new ParameterParser(@this)));}
        else {
        isAttributes = string.Equals("Attributes", propertyName, System.StringComparison.Ordinal);
        // Attributes become the annotation list in array order.
        if (isAttributes) {annotations = SeqModule.ToList<Annotation>(@this.ParseArray<Annotation>(property.Value, new AnnotationParser(@this)));}
        else {
        isReturnType = string.Equals("ReturnType", propertyName, System.StringComparison.Ordinal);
        if (isReturnType) {navReturnType.contents = Vallavan.SymbolReference.Parser.TypeTokenParser.TryParse(property.Value.GetString());}
        else {
        isArrayDimensions = string.Equals("ArrayDimensions", propertyName, System.StringComparison.Ordinal);
        if (isArrayDimensions) {navArrayDimensions.contents = FSharpValueOption<string>.NewValueSome(property.Value.GetString());}
        else {
        var isSubtype = string.Equals("Subtype", propertyName, System.StringComparison.Ordinal);
        if (isSubtype) {navSubtype.contents = FSharpValueOption<Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype>.NewValueSome(@this.ParseSubtypeDefinition(property.Value));}
        else {
        var isOptionMembers = string.Equals("OptionMembers", propertyName, System.StringComparison.Ordinal);
        if (isOptionMembers) {navOptionMembers.contents = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());}
        else {
        // Unknown properties are reported under a label that depends on the kind known at that
        // moment. The label is "Method" while no kind is set, or "Method[<kind>]" once a default
        // or an earlier MethodKind property has given one, so the label depends on property order.
        var kind = methodkind;
        // The continue skips the labelled report, so each unknown property is reported only once.
        if (kind.Tag == 1) {} else {@this.unhandledProperty("Method", property);continue;}
        var mk = kind.Item;
        var msg = PrintfModule.PrintFormatToStringThen<string>(
              new PrintfFormat<string, Unit, string, string, Vallavan.SymbolReference.MethodKind>(
                  "Method[%A%P()]",
                  new object[] {mk},
                  new System.Type[] {typeof(Vallavan.SymbolReference.MethodKind)}));
        var construct = msg;
        @this.unhandledProperty(construct, property);}}}}}}}}}}}}}}
      }
    } finally {}
    // The lazies are forced only in the branches that read .Value, so the identifier and return
    // type are built only for the cases that use them. The built-in and property cases build
    // neither.
    var lazyID = Microsoft.FSharp.Control.LazyExtensions.Create<Identifier>(new IdentifierFactory(@this, name));
    var lazyReturnType = Microsoft.FSharp.Control.LazyExtensions.Create<FSharpOption<ReturnType>>(new ReturnTypeFactory(@this, returnTypedef, navReturnType, navArrayDimensions, navSubtype, navOptionMembers));
    // An absent or unrecognised kind falls back to a plain method.
    if (methodkind.Tag == 0) {methodkind = FSharpValueOption<Vallavan.SymbolReference.MethodKind>.NewValueSome(Vallavan.SymbolReference.MethodKind.Method);}
    switch (methodkind.Tag == 1 ? methodkind.Item : throw new System.Exception("Unspecified or unknown method kind.")) { 
      case Vallavan.SymbolReference.MethodKind.Method: 
      case Vallavan.SymbolReference.MethodKind.DeclareMethod:
        // Method and DeclareMethod both give a procedure declaration with no body. The null stands
        // for the missing body, and only the extent positions come from the element.
        return MethodChoice.NewMethod(ProcedureDeclaration.NewProcedureDeclaration((Tuple.Create(annotations, scope, lazyID.Value, parameters, lazyReturnType.Value, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)), (FSharpOption<Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, ImmutableArray<Position>>>)null, ImmutableArray<Position>.Empty)));
      case Vallavan.SymbolReference.MethodKind.Trigger:
        // Triggers get an empty statement with no variable declarations as their body.
        var body = Tuple.Create((FSharpOption<VariableDeclarations>)null, Vallavan.Syntax.Statement.StmtEmpty, ImmutableArray<Position>.Empty);
        var trigPublisherObj = publisher;
        // The publisher, when present, becomes an identifier through newId; otherwise the trigger
        // has no publisher (null).
        return MethodChoice.NewTrigger(new Trigger(annotations, trigPublisherObj.Tag == 1 ? FSharpOption<Identifier>.Some(@this.newId(FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(publisher.Item))) : null, lazyID.Value, parameters, lazyReturnType.Value, body, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
      case Vallavan.SymbolReference.MethodKind.EventTrigger:
        var eventBody = Tuple.Create((FSharpOption<VariableDeclarations>)null, Vallavan.Syntax.Statement.StmtEmpty, ImmutableArray<Position>.Empty);
        var eventPublisherObj = publisher;
        return MethodChoice.NewEventTrigger(new Trigger(annotations, eventPublisherObj.Tag == 1 ? FSharpOption<Identifier>.Some(@this.newId(FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(publisher.Item))) : null, lazyID.Value, parameters, lazyReturnType.Value, eventBody, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
      case Vallavan.SymbolReference.MethodKind.Event:
        // Events carry no return type, so lazyReturnType is not forced here.
        var eventDecl = Tuple.Create(annotations, lazyID.Value, parameters, Vallavan.SymbolReference.Extensions.GetExtentPositions(element));
        return MethodChoice.NewEvent(EventDeclaration.NewEventDeclaration(eventDecl));
      // These three kinds produce bare marker cases plus a warning log, with no identifier,
      // parameters or annotations attached.
      case Vallavan.SymbolReference.MethodKind.BuiltInMethod:
        Serilog.Log.Warning("MethodKind.BuiltInMethod");
        return MethodChoice.BuiltInMethod;
      case Vallavan.SymbolReference.MethodKind.BuiltInOperator:
        Serilog.Log.Warning("MethodKind.BuiltInOperator");
        return MethodChoice.BuiltInOperator;
      case Vallavan.SymbolReference.MethodKind.Property:
        Serilog.Log.Warning("MethodKind.Property");
        return MethodChoice.Property;
      // Any other MethodKind value throws a match failure.
      default: throw new Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\SymbolReference\\JsonSymbolObjectAstParser.fs",1452,18);
    }
  }
}
  }
}
