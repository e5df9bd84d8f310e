/*
 * Holds the F# function objects that a JSON symbol parser passes to its own helpers while it turns
 * symbol JSON into syntax values for methods, type definitions, subtypes and annotations. Most of
 * these classes capture the parser in @this. The ones that take Unit also capture the JSON element
 * to read, so their work runs only when Invoke is called. TypeDefinitionFunc,
 * SubtypeDefinitionFunc and AnnotationFunc walk an element's properties by case-insensitive name,
 * collect optional pieces, and then build their result. They hand nested arrays to the parser's
 * ParseArray, ParseIntArray or ParsePositionedStringArray along with a per-element function from
 * this file. TypeDefinitionFunc parses type arguments by calling back into ParseTypeDefinition
 * through TypeDefinitionParseFunc, and TypeDefinitionSequence drops the argument results that came
 * back empty.
 */
namespace SymbolParsing;

internal static partial class ParserClosures {
  [global::System.Serializable]internal sealed partial class ParseMethodFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedElement, global::Vallavan.SymbolReference.MethodChoice> {
    /// <summary>
    /// Holds the parser and the default method kind. Invoke forwards both, with each array element,
    /// to ParseMethod, so one instance serves a whole ParseArray call with the same default.
    /// </summary>
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.SymbolReference.MethodKind> defaultMethodKind;
    public override global::Vallavan.SymbolReference.MethodChoice Invoke(
      global::Vallavan.Basis.JsonPositionedElement element) => this.@this.ParseMethod(this.defaultMethodKind, element);
  }

  /// <summary>
  /// Parses a method array on demand. On Invoke it runs ParseArray over the captured element with a
  /// ParseMethodFunc whose default kind is ValueNone, unlike MethodListKindSevenFunc, which passes
  /// Event.
  /// </summary>
  [global::System.Serializable]internal sealed class MethodListDefaultFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.SymbolReference.MethodChoice>> {
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    public global::Vallavan.Basis.JsonPositionedElement element;
    public override global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.SymbolReference.MethodChoice> Invoke(
      global::Microsoft.FSharp.Core.Unit unitVar0) {
      var parser = this.@this;
      var methods = this.element;
      var defaultMethodKind = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.SymbolReference.MethodKind>.ValueNone;
      // SeqModule.ToList forces the whole sequence here, so every element is parsed during this
      // Invoke and the results keep array order in the F# list.
      return global::Microsoft.FSharp.Collections.SeqModule.ToList<global::Vallavan.SymbolReference.MethodChoice>(parser.ParseArray<global::Vallavan.SymbolReference.MethodChoice>(methods, new global::SymbolParsing.ParserClosures.ParseMethodFunc(this.@this, defaultMethodKind)));
    }
  }

  [global::System.Serializable]internal sealed partial class ParseMethodKindFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedElement, global::Vallavan.SymbolReference.MethodChoice> {
    /// <summary>
    /// Has the same shape and forwarding as ParseMethodFunc; MethodListKindSevenFunc is the one
    /// that creates it with Event as the default kind.
    /// </summary>
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]public global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.SymbolReference.MethodKind> defaultMethodKind;
    public override global::Vallavan.SymbolReference.MethodChoice Invoke(
      global::Vallavan.Basis.JsonPositionedElement element) => this.@this.ParseMethod(this.defaultMethodKind, element);
  }

  /// <summary>
  /// This does the same as MethodListDefaultFunc, but each element defaults to Event when
  /// it does not state its own kind.
  /// </summary>
  [global::System.Serializable]internal sealed class MethodListKindSevenFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.SymbolReference.MethodChoice>> {
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    public global::Vallavan.Basis.JsonPositionedElement element;
    public override global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.SymbolReference.MethodChoice> Invoke(
      global::Microsoft.FSharp.Core.Unit unitVar0) {
      var parser = this.@this;
      var methods = this.element;
      var defaultMethodKind = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.SymbolReference.MethodKind>.NewValueSome(global::Vallavan.SymbolReference.MethodKind.Event);
      return global::Microsoft.FSharp.Collections.SeqModule.ToList<global::Vallavan.SymbolReference.MethodChoice>(parser.ParseArray<global::Vallavan.SymbolReference.MethodChoice>(methods, new global::SymbolParsing.ParserClosures.ParseMethodKindFunc(this.@this, defaultMethodKind)));
    }
  }

  /// <summary>
  /// A stateless identity over int, shared through Instance. TypeDefinitionFunc hands it to
  /// ParseIntArray so each array dimension is kept exactly as read; for example [2; 3] stays [2;
  /// 3].
  /// </summary>
  [global::System.Serializable]internal sealed class IntIdentityFunc : global::Microsoft.FSharp.Core.FSharpFunc<int, int> {
    [global::System.Diagnostics.DebuggerNonUserCode]internal IntIdentityFunc() {
    }
    
    public override int Invoke(
      int x) => x;
    internal static readonly global::SymbolParsing.ParserClosures.IntIdentityFunc Instance = new global::SymbolParsing.ParserClosures.IntIdentityFunc();
  }

  /// <summary>
  /// A stateless identity over positioned strings, shared through Identity. It lets
  /// ParsePositionedStringArray return option member names with their positions untouched, and
  /// OptionalIdentifierFunc later needs those positions to build identifiers.
  /// </summary>
  [global::System.Serializable]internal sealed class PositionedStringIdentityFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedValue<string>, global::Vallavan.Basis.JsonPositionedValue<string>> {
    [global::System.Diagnostics.DebuggerNonUserCode]internal PositionedStringIdentityFunc() {
    }
    
    public override global::Vallavan.Basis.JsonPositionedValue<string> Invoke(
      global::Vallavan.Basis.JsonPositionedValue<string> x) => x;
    internal static readonly global::SymbolParsing.ParserClosures.PositionedStringIdentityFunc Identity = new global::SymbolParsing.ParserClosures.PositionedStringIdentityFunc();
  }

  [global::System.Serializable]internal sealed partial class TypeDefinitionParseFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedElement, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>> {
    /// <summary>
    /// Forwards each TypeArguments element to the parser's ParseTypeDefinition.
    /// TypeDefinitionSequence then filters the ValueOption results before they become type
    /// arguments.
    /// </summary>
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition> Invoke(
      global::Vallavan.Basis.JsonPositionedElement element) => this.@this.ParseTypeDefinition(element);
  }

  /// <summary>
  /// A lazy sequence that yields only the ValueSome items of arg, in order, each one unwrapped; for
  /// [ValueSome A; ValueNone; ValueSome B] it yields A and then B. ProgramCounter tracks the state:
  /// 0 is not started, 1 is enumerator opened, 2 is paused just after a yield, and 3 is finished
  /// with the enumerator disposed.
  /// </summary>
  [global::System.Serializable]internal sealed class TypeDefinitionSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Syntax.TypeDefinition> {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]public global::System.Collections.Generic.IEnumerable<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>> arg;
    /// <summary>
    /// The enumerator over arg. It is opened on the first GenerateNext and disposed once the
    /// sequence runs out or is closed.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]public global::System.Collections.Generic.IEnumerator<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>> @enum;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]public int ProgramCounter;
    /// <summary>
    /// The item most recently yielded, reported through LastGenerated. It is reset to null whenever
    /// the sequence ends.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]public global::Vallavan.Syntax.TypeDefinition current;
    public TypeDefinitionSequence(global::System.Collections.Generic.IEnumerable<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>> arg, global::System.Collections.Generic.IEnumerator<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>> @enum, int pc, global::Vallavan.Syntax.TypeDefinition current) {
      this.arg = arg;
      this.@enum = @enum;
      this.ProgramCounter = pc;
      this.current = current;
    }
    
    /// <summary>
    /// Returns 1 after storing the next ValueSome item in current, and 0 when nothing is left. When
    /// resuming from state 2 it does not reopen arg and keeps calling MoveNext on the same
    /// enumerator.
    /// </summary>
    public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.TypeDefinition> next) {
      // The sequence has already finished, so it stops again without touching the disposed
      // enumerator.
      if (ProgramCounter == 3) {
        current = null;
        return 0;
      }
      // Only states 0 and 2 run the loop, and state 0 first opens a fresh enumerator from arg.
      if (ProgramCounter != 1) {
        if (ProgramCounter != 2) {
          @enum = arg.GetEnumerator();
          ProgramCounter = 1;
        }
        while (@enum.MoveNext()) {
          global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition> typeDefinition = @enum.Current;
          // Tag 1 marks ValueSome. ValueNone items are passed over inside this loop without
          // yielding anything.
          if (typeDefinition.Tag == 1) {
            // State 2 makes the next call resume this loop on the same enumerator instead of
            // starting arg over.
            ProgramCounter = 2;
            current = typeDefinition.Item;
            return 1;
          }
        }
      }
      // The source is exhausted. The state is marked finished before disposing, so a Dispose that
      // throws still leaves the sequence closed.
      ProgramCounter = 3;
      global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>>>(@enum);
      @enum = null;
      current = null;
      return 0;
    }
    
    /// <summary>
    /// Disposes the enumerator if enumeration had started, looping until the state is 3. An
    /// exception from Dispose is held and rethrown only after the state has settled at 3.
    /// </summary>
    public override void Close() {
      global::System.Exception error = null;
      while (ProgramCounter != 3) {
        try {
          // State 0 never opened an enumerator, so there is nothing to dispose.
          if (ProgramCounter != 0) {
            ProgramCounter = 3;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>>>(@enum);
          }
          ProgramCounter = 3;
          current = null;
        } catch (global::System.Exception exception) {
          error = exception;
        }
      }
      if (error != null) {
        throw error;
      }
    }
    
    /// <summary>
    /// True only while an enumerator may be open (states 1 and 2), which signals that Close has
    /// work to do.
    /// </summary>
    public override bool CheckClose => ProgramCounter != 0 && ProgramCounter != 3;
    
    [global::System.Diagnostics.DebuggerNonUserCode]public override global::Vallavan.Syntax.TypeDefinition LastGenerated => current;
    
    /// <summary>
    /// Each new enumeration gets a separate instance at state 0 over the same arg, so enumerating
    /// twice reads arg again instead of sharing this instance's position.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Syntax.TypeDefinition> GetFreshEnumerator() => new global::SymbolParsing.ParserClosures.TypeDefinitionSequence(arg, null, 0, null);
  }

  [global::System.Serializable]internal sealed partial class OptionalIdentifierFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedValue<string>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>> {
    /// <summary>
    /// Turns an option member name into an identifier. Null, empty or whitespace-only names give
    /// None, so ["Open"; " "; "Closed"] becomes [Some Open; None; Some Closed] and each member
    /// keeps its slot.
    /// </summary>
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    public override global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier> Invoke(
      global::Vallavan.Basis.JsonPositionedValue<string> name) => string.IsNullOrWhiteSpace(name.Value) ? null : global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>.Some(this.@this.newId(global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.NewValueSome(name)));
  }

  /// <summary>
  /// Parses one type-definition object on demand. It first gathers every recognised property, then
  /// picks one construction by the type name from Name, and finally wraps that in an array type
  /// when ArrayDimensions is non-empty. The result is ValueNone when Name gives no token or when
  /// the chosen construction gives ValueNone.
  /// </summary>
  [global::System.Serializable]internal sealed class TypeDefinitionFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>> {
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    public global::Vallavan.Basis.JsonPositionedElement element;
    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition> Invoke(
      global::Microsoft.FSharp.Core.Unit unitVar0) {
      // Each piece starts empty, so properties may come in any order; a repeated property
      // overwrites the value read earlier.
      var typeToken = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.SymbolReference.Parser.TypeToken>.ValueNone;
      var arrayDimensions = global::Microsoft.FSharp.Collections.FSharpList<int>.Empty;
      var optionMembers = global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Basis.JsonPositionedValue<string>>.Empty;
      var typeArguments = global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.TypeDefinition>.Empty;
      var subtype = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype>.ValueNone;
      var isTemporary = global::Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
      foreach (var typeProperty in this.element.EnumerateObject()) {
        var propertyName = typeProperty.Name;
        if (string.Equals("Name", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          // Name is read without its position and parsed into a TypeToken. A failed parse leaves
          // ValueNone, and that makes the whole result ValueNone below.
          typeToken = global::Vallavan.SymbolReference.Parser.TypeTokenParser.TryParse(global::System.MemoryExtensions.AsSpan(typeProperty.Value.GetString()));
        } else if (string.Equals("ArrayDimensions", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          arrayDimensions = global::Microsoft.FSharp.Collections.SeqModule.ToList<int>(this.@this.ParseIntArray<int>(typeProperty.Value, global::SymbolParsing.ParserClosures.IntIdentityFunc.Instance));
        } else if (string.Equals("OptionMembers", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          optionMembers = global::Microsoft.FSharp.Collections.SeqModule.ToList<global::Vallavan.Basis.JsonPositionedValue<string>>(this.@this.ParsePositionedStringArray<global::Vallavan.Basis.JsonPositionedValue<string>>(typeProperty.Value, global::SymbolParsing.ParserClosures.PositionedStringIdentityFunc.Identity));
        } else if (string.Equals("TypeArguments", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          // Each type argument goes through ParseTypeDefinition, and TypeDefinitionSequence drops
          // those that give ValueNone, so typeArguments can be shorter than the JSON array.
          var innerTypes = this.@this.ParseArray<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>>(typeProperty.Value, new global::SymbolParsing.ParserClosures.TypeDefinitionParseFunc(this.@this));
          typeArguments = global::Microsoft.FSharp.Collections.SeqModule.ToList<global::Vallavan.Syntax.TypeDefinition>(new global::SymbolParsing.ParserClosures.TypeDefinitionSequence(innerTypes, null, 0, null));
        } else if (string.Equals("Subtype", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          subtype = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype>.NewValueSome(this.@this.ParseSubtypeDefinition(typeProperty.Value));
        } else if (string.Equals("Temporary", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          // Temporary stays ValueNone when absent. Only the object-reference path below reads it,
          // and there an absent value counts as false.
          isTemporary = global::Microsoft.FSharp.Core.FSharpValueOption<bool>.NewValueSome(typeProperty.Value.GetBoolean());
        } else {
          // Any other property name is reported through unhandledProperty and otherwise ignored.
          this.@this.unhandledProperty("TypeDefinition", typeProperty);
        }
      }
      // Without a type token nothing else counts, and every property already gathered is
      // discarded.
      if (typeToken.IsNone) {
        return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>.ValueNone;
      }
      var token = typeToken.Value;
      global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition> baseType;
      // A Subtype property takes priority over every type-name check below, including Option, List
      // and Dictionary.
      if (subtype.IsSome) {
        // For DotNet with a subtype, the subtype's positioned name becomes a qualified name with a
        // single part and no positions of its own.
        if (string.Equals("DotNet", token.typeName, global::System.StringComparison.OrdinalIgnoreCase)) {
          var dotNetName = this.@this.newId(subtype.Value.positionedNameValue);
          baseType = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>.NewValueSome(global::Vallavan.Syntax.TypeDefinition.NewTypeDotNet(new global::Vallavan.Syntax.QualifiedName(global::System.Collections.Immutable.ImmutableArray.Create<global::Vallavan.Syntax.Identifier>(dotNetName)), global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty));
        } else {
          // Any other type name with a subtype goes to TryParseObjectReferenceType lower-cased,
          // together with the subtype's reference and the temporary flag.
          var typeReference = subtype.Value.TryReference.Value;
          var temporary = isTemporary.IsSome && isTemporary.Value;
          baseType = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>.NewValueSome(global::Vallavan.ALParser.Common.CommonTypes.TryParseObjectReferenceType(token.typeName.ToLowerInvariant(), typeReference, temporary).Value);
        }
      } else if (string.Equals("Option", token.typeName, global::System.StringComparison.OrdinalIgnoreCase)) {
        // Option builds its members from OptionMembers, where blank names become None through
        // OptionalIdentifierFunc. With no OptionMembers property the member list is empty.
        var members = global::Microsoft.FSharp.Collections.ListModule.Map<global::Vallavan.Basis.JsonPositionedValue<string>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>>(new global::SymbolParsing.ParserClosures.OptionalIdentifierFunc(this.@this), optionMembers);
        baseType = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>.NewValueSome(global::Vallavan.Syntax.TypeDefinition.NewTypeOption(members, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty));
      } else if (string.Equals("List", token.typeName, global::System.StringComparison.OrdinalIgnoreCase)) {
        // List takes the first parsed type argument as its element type; indexing an empty F# list
        // throws here.
        var elementType = typeArguments[0];
        baseType = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>.NewValueSome(global::Vallavan.Syntax.TypeDefinition.NewTypeList(elementType, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty));
      } else if (string.Equals("Dictionary", token.typeName, global::System.StringComparison.OrdinalIgnoreCase)) {
        // Dictionary takes the first two parsed type arguments as the key type and the value type,
        // in that order.
        var keyType = typeArguments[0];
        var valueType = typeArguments[1];
        baseType = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>.NewValueSome(global::Vallavan.Syntax.TypeDefinition.NewTypeDictionary(keyType, valueType, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty));
      } else if (string.Equals("DotNet", token.typeName, global::System.StringComparison.OrdinalIgnoreCase)) {
        // DotNet without a subtype keeps the bare type name as an unspecified simple type.
        baseType = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>.NewValueSome(global::Vallavan.Syntax.TypeDefinition.NewTypeSimpleUnspecified(token.typeName, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty));
      } else {
        // Every other type name goes to ParseBaseType, whose ValueOption result passes on
        // unchanged.
        baseType = this.@this.ParseBaseType(token);
      }
      // With no dimensions, the base type is returned as it is.
      if (arrayDimensions.IsEmpty) {
        return baseType;
      }
      // With dimensions, for example Name List, TypeArguments [X] and ArrayDimensions [2], the
      // result is TypeArray([2], TypeList(X)). An empty base type stays ValueNone instead of
      // becoming an array.
      if (baseType.IsSome) {
        return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>.NewValueSome(global::Vallavan.Syntax.TypeDefinition.NewTypeArray(arrayDimensions, baseType.Value, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty));
      }
      return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.TypeDefinition>.ValueNone;
    }
  }

  /// <summary>
  /// Parses a subtype object on demand into a Subtype. Each of its four parts is ValueNone when its
  /// property is absent, and a repeated property keeps the last value read.
  /// </summary>
  [global::System.Serializable]internal sealed class SubtypeDefinitionFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype> {
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    public global::Vallavan.Basis.JsonPositionedElement element;
    public override global::Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype Invoke(
      global::Microsoft.FSharp.Core.Unit unitVar0) {
      var id = global::Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
      var name = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.ValueNone;
      var typeToken = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.SymbolReference.Parser.TypeToken>.ValueNone;
      var isEmpty = global::Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
      foreach (var property in this.element.EnumerateObject()) {
        var propertyName = property.Name;
        if (string.Equals("Id", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          id = global::Microsoft.FSharp.Core.FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
        } else if (string.Equals("Name", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          // Name is kept with its position and also parsed into a type token from the same text,
          // so a later Name property replaces both together.
          name = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
          var nameValue = name.Value;
          typeToken = global::Vallavan.SymbolReference.Parser.TypeTokenParser.TryParse(global::System.MemoryExtensions.AsSpan(nameValue.Value));
        } else if (string.Equals("IsEmpty", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          isEmpty = global::Microsoft.FSharp.Core.FSharpValueOption<bool>.NewValueSome(property.Value.GetBoolean());
        } else if (string.Equals("ModuleId", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          // ModuleId is accepted but dropped, so it is not reported as unhandled.
          continue;
        } else {
          // Other names are reported through unhandledProperty and skipped.
          this.@this.unhandledProperty("SubtypeDefinition", property);
        }
      }
      return new global::Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions.Subtype(id, typeToken, name, isEmpty);
    }
  }

  [global::System.Serializable]internal sealed partial class ArgumentValueFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedElement, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>> {
    /// <summary>
    /// Reduces one annotation argument element to an optional positioned string by its Tag. Tag 2
    /// is read as a positioned string, tag 3 yields the string in its Value property, and tags 0, 1
    /// and 4 give ValueNone.
    /// </summary>
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    public override global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>> Invoke(
      global::Vallavan.Basis.JsonPositionedElement elem) {
      switch (elem.Tag) {
        case 0:
        case 1:
        case 4:
        return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.ValueNone;
        case 2:
        return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.NewValueSome(elem.GetPositionedString());
        case 3:
        {
          // A missing Value property leaves this argument without text instead of failing the
          // annotation.
          var valueProperty = elem.TryGetProperty("Value");
          if (valueProperty != null) {
            var value = valueProperty.Value;
            return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.NewValueSome(value.GetPositionedString());
          } else {
            return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.ValueNone;
          }
        }
      }
      // Reached only for tags outside 0 to 4. The element is logged as a warning and the argument
      // still yields ValueNone, so parsing carries on.
      this.@this.logger.Warning<global::Vallavan.Basis.JsonPositionedElement>("Unexpected JSON value kind {valueKind} for symbol annotation argument.", elem);
      return global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.ValueNone;
    }
  }

  /// <summary>
  /// Maps an optional argument string to an expression. ValueNone becomes ExpressionEmpty, and a
  /// value becomes a string expression with one position built from its JSON position and labelled
  /// value. It holds no state and is shared through Instance.
  /// </summary>
  [global::System.Serializable]internal sealed class ArgumentExpressionFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>, global::Vallavan.Syntax.Expression> {
    [global::System.Diagnostics.DebuggerNonUserCode]internal ArgumentExpressionFunc() {
    }
    
    public override global::Vallavan.Syntax.Expression Invoke(
      global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>> jsonValueOpt) => jsonValueOpt.Tag == 0 ? global::Vallavan.Syntax.Expression.ExpressionEmpty : global::Vallavan.Syntax.Expression.NewString(new global::System.ValueTuple<string, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>(jsonValueOpt.Item.Value, global::System.Collections.Immutable.ImmutableArray.Create<global::Vallavan.Syntax.Position>(global::Vallavan.SymbolReference.Extensions.ToPosition(jsonValueOpt.Item.Position, "value"))));
    internal static readonly global::SymbolParsing.ParserClosures.ArgumentExpressionFunc Instance = new global::SymbolParsing.ParserClosures.ArgumentExpressionFunc();
  }

  /// <summary>
  /// Parses an annotation object on demand into a name identifier, one combined argument
  /// expression, and the extent positions of the element.
  /// </summary>
  [global::System.Serializable]internal sealed class AnnotationFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Syntax.Annotation> {
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    public global::Vallavan.Basis.JsonPositionedElement element;
    public override global::Vallavan.Syntax.Annotation Invoke(
      global::Microsoft.FSharp.Core.Unit unitVar0) {
      var name = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.ValueNone;
      // Arguments stay ExpressionEmpty when the property is absent.
      var arguments = global::Vallavan.Syntax.Expression.ExpressionEmpty;
      foreach (var property in this.element.EnumerateObject()) {
        var propertyName = property.Name;
        if (string.Equals("Name", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          name = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
        } else if (string.Equals("Arguments", propertyName, global::System.StringComparison.OrdinalIgnoreCase)) {
          var parseArgument = new global::SymbolParsing.ParserClosures.ArgumentValueFunc(this.@this);
          // Each array element passes through ArgumentValueFunc and then ArgumentExpressionFunc,
          // so an element with no readable text still takes its place as ExpressionEmpty. For
          // example, three elements whose middle one gives ValueNone map to a string,
          // ExpressionEmpty and a string.
          var argumentExpressions = global::Microsoft.FSharp.Collections.SeqModule.Map<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>, global::Vallavan.Syntax.Expression>(global::SymbolParsing.ParserClosures.ArgumentExpressionFunc.Instance, this.@this.ParseArray<global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>>(property.Value, parseArgument));
          // SeqModule.Map is lazy, so the mapping to expressions runs while Concat consumes the
          // sequence and joins the parts in array order.
          arguments = global::Vallavan.Syntax.Extensions.SyntaxExtensions.Concat(argumentExpressions);
        } else {
          this.@this.unhandledProperty("Annotation", property);
        }
      }
      // When Name was absent, newId receives ValueNone. A repeated Name or Arguments property
      // keeps only the last one read.
      return new global::Vallavan.Syntax.Annotation(this.@this.newId(name), arguments, global::Vallavan.SymbolReference.Extensions.GetExtentPositions(this.element));
    }
  }

  [global::System.Serializable]internal sealed partial class IdentifierFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedValue<string>, global::Vallavan.Syntax.Identifier> {
    /// <summary>
    /// Always wraps the name in ValueSome before calling newId, unlike OptionalIdentifierFunc, so
    /// even a blank name produces an identifier.
    /// </summary>
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    public override global::Vallavan.Syntax.Identifier Invoke(
      global::Vallavan.Basis.JsonPositionedValue<string> name) => this.@this.newId(global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Basis.JsonPositionedValue<string>>.NewValueSome(name));
  }

  [global::System.Serializable]internal sealed partial class KeyBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.Syntax.Key> {
    /// <summary>
    /// Holds the parser and the JSON element that this Unit-to-Key function works with.
    /// </summary>
    public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
    public global::Vallavan.Basis.JsonPositionedElement element;
  }
}
