/*
 * Supplies small function objects that a fold over syntax trees calls at each kind of node, so
 * that the fold returns the first result found, as an F# option. Folder classes take the
 * already-folded results of a node's children, read each one's ResultValue, and pass on the first
 * that is Some, with earlier children taking priority. Constant classes ignore their node and
 * return the option they were built with, which lets the caller set a fixed seed, often None, for
 * leaf cases. Stateless folders share one static Instance per type-argument pair. Constant classes
 * instead hold their value in a public field.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
namespace Vallavan.Folder {
  using System.Collections.Immutable;
  using Vallavan.Syntax;
  public static partial class SuperCombiner {
    /// <summary>
    /// Combines the folded results of variable declarations, a procedure and an event. It checks
    /// them in that order and ignores the context and positions.
    /// </summary>
    [Serializable]
    internal sealed class FirstOfVariablesProcedureEvent<c, r> : OptimizedClosures.FSharpFunc<c,Folded<FSharpList<VariableDeclarations>,FSharpOption<r>>,Folded<ProcedureDeclaration,FSharpOption<r>>,Folded<EventDeclaration,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>> {
      /// <summary>
      /// The class holds no state, so a single shared instance per closed generic type serves every
      /// call.
      /// </summary>
      internal static readonly FirstOfVariablesProcedureEvent<c, r> Instance = new FirstOfVariablesProcedureEvent<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal FirstOfVariablesProcedureEvent() { }
      public override FSharpOption<r> Invoke(c ctx, Folded<FSharpList<VariableDeclarations>,FSharpOption<r>> vdsacc, Folded<ProcedureDeclaration,FSharpOption<r>> pdacc, Folded<EventDeclaration,FSharpOption<r>> edacc, ImmutableArray<Position> p) {
        // F# stores None as null at run time, so ?? skips None and keeps the first Some. For
        // example, if vdsacc gives None and pdacc gives Some 5, the result is Some 5.
        var result = vdsacc.ResultValue ?? pdacc.ResultValue;
        // The event result is read only when the two earlier results are both None. If all three
        // are None, the method returns None.
        return result ?? edacc.ResultValue;
      }
    }
    /// <summary>
    /// Passes through the folded result of the qualified name inside a type definition. The
    /// TypeDefinition node itself is not inspected.
    /// </summary>
    [Serializable]
    internal sealed class TypeQualifiedNameFolder<c, r> : OptimizedClosures.FSharpFunc<c,TypeDefinition,Folded<QualifiedName,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>> {
      internal static readonly TypeQualifiedNameFolder<c, r> Instance = new TypeQualifiedNameFolder<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal TypeQualifiedNameFolder() { }
      public override FSharpOption<r> Invoke(c ctx, TypeDefinition td, Folded<QualifiedName,FSharpOption<r>> qnacc, ImmutableArray<Position> p) {
        return qnacc.ResultValue;
      }
    }
    /// <summary>
    /// Passes through the folded result of a type's list of optional identifiers unchanged.
    /// </summary>
    [Serializable]
    internal sealed class TypeIdentifierValuesFolder<c, r> : OptimizedClosures.FSharpFunc<c,TypeDefinition,Folded<FSharpList<FSharpOption<Identifier>>,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>> {
      internal static readonly TypeIdentifierValuesFolder<c, r> Instance = new TypeIdentifierValuesFolder<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal TypeIdentifierValuesFolder() { }
      public override FSharpOption<r> Invoke(c ctx, TypeDefinition td, Folded<FSharpList<FSharpOption<Identifier>>,FSharpOption<r>> valuesacc, ImmutableArray<Position> p) {
        return valuesacc.ResultValue;
      }
    }
    /// <summary>
    /// Maps every OptionValue to the same stored option, whatever the context or value.
    /// </summary>
    [Serializable]
    internal sealed class OptionValueConstant3<c, r> : OptimizedClosures.FSharpFunc<c,OptionValue,FSharpOption<r>> {
      /// <summary>
      /// This public field is read on every call, so a later assignment to it changes what each
      /// call returns from then on.
      /// </summary>
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal OptionValueConstant3(FSharpOption<r> initial) {
        this.initial = initial;
      }
      public override FSharpOption<r> Invoke(c ctx, OptionValue ov) {
        return initial;
      }
    }
    /// <summary>
    /// Folds a list of optional identifiers that has been split into head and tail, preferring the
    /// head.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierFirstOfList<c, r> : OptimizedClosures.FSharpFunc<c,Folded<FSharpOption<Identifier>,FSharpOption<r>>,Folded<FSharpList<FSharpOption<Identifier>>,FSharpOption<r>>,FSharpOption<r>> {
      internal static readonly IdentifierFirstOfList<c, r> Instance = new IdentifierFirstOfList<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal IdentifierFirstOfList() { }
      public override FSharpOption<r> Invoke(c ctx, Folded<FSharpOption<Identifier>,FSharpOption<r>> idacc, Folded<FSharpList<FSharpOption<Identifier>>,FSharpOption<r>> idsacc) {
        // Reading the head first keeps the search in source order. A Some from the first element
        // wins over any match later in the list.
        var result = idacc.ResultValue;
        // If the head gives None, the tail's already-folded result decides. An empty tail's result
        // then sets the value for the whole list.
        return result ?? idsacc.ResultValue;
      }
    }
    /// <summary>
    /// Passes through the result of the element type. The dimension list and the positions take no
    /// part in the result.
    /// </summary>
    [Serializable]
    internal sealed class TypeDimensionsFolder<c, r> : OptimizedClosures.FSharpFunc<c,TypeDefinition,FSharpList<int>,Folded<TypeDefinition,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>> {
      internal static readonly TypeDimensionsFolder<c, r> Instance = new TypeDimensionsFolder<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal TypeDimensionsFolder() { }
      public override FSharpOption<r> Invoke(c ctx, TypeDefinition td, FSharpList<int> dimensions, Folded<TypeDefinition,FSharpOption<r>> tdacc, ImmutableArray<Position> p) {
        return tdacc.ResultValue;
      }
    }
    /// <summary>
    /// Combines the folded key type and value type of a two-part type definition.
    /// </summary>
    [Serializable]
    internal sealed class TypeKeyValueFirst<c, r> : OptimizedClosures.FSharpFunc<c,TypeDefinition,Folded<TypeDefinition,FSharpOption<r>>,Folded<TypeDefinition,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>> {
      internal static readonly TypeKeyValueFirst<c, r> Instance = new TypeKeyValueFirst<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal TypeKeyValueFirst() { }
      public override FSharpOption<r> Invoke(c ctx, TypeDefinition td, Folded<TypeDefinition,FSharpOption<r>> keyacc, Folded<TypeDefinition,FSharpOption<r>> valueacc, ImmutableArray<Position> p) {
        // The key type is checked first. The value type's result is used only when the key gives
        // None, so a Some in both returns the key's.
        var result = keyacc.ResultValue;
        return result ?? valueacc.ResultValue;
      }
    }
    /// <summary>
    /// Passes through the folded result of the single inner type expression of a type definition.
    /// </summary>
    [Serializable]
    internal sealed class TypeExpressionFolder<c, r> : OptimizedClosures.FSharpFunc<c,TypeDefinition,Folded<TypeDefinition,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>> {
      internal static readonly TypeExpressionFolder<c, r> Instance = new TypeExpressionFolder<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal TypeExpressionFolder() { }
      public override FSharpOption<r> Invoke(c ctx, TypeDefinition td, Folded<TypeDefinition,FSharpOption<r>> eacc, ImmutableArray<Position> p) {
        return eacc.ResultValue;
      }
    }
    /// <summary>
    /// Returns the stored option for every TypeDefinition, which makes matching type nodes leaf
    /// cases of the fold.
    /// </summary>
    [Serializable]
    internal sealed class TypeDefinitionConstant2<c, r> : OptimizedClosures.FSharpFunc<c,TypeDefinition,FSharpOption<r>> {
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal TypeDefinitionConstant2(FSharpOption<r> initial) {
        this.initial = initial;
      }
      public override FSharpOption<r> Invoke(c ctx, TypeDefinition td) {
        return initial;
      }
    }
    /// <summary>
    /// Passes through the folded result of the expression bound to an identifier. The identifier
    /// itself is not examined.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierExpressionFolder2<c, r> : OptimizedClosures.FSharpFunc<c,Identifier,Folded<Expression,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>> {
      internal static readonly IdentifierExpressionFolder2<c, r> Instance = new IdentifierExpressionFolder2<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal IdentifierExpressionFolder2() { }
      public override FSharpOption<r> Invoke(c ctx, Identifier id, Folded<Expression,FSharpOption<r>> eacc, ImmutableArray<Position> p) {
        return eacc.ResultValue;
      }
    }
    /// <summary>
    /// Folds a list of annotations split into head and tail, following the same head-first rule as
    /// the identifier list.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationFirstOfList<c, r> : OptimizedClosures.FSharpFunc<c,Folded<Annotation,FSharpOption<r>>,Folded<FSharpList<Annotation>,FSharpOption<r>>,FSharpOption<r>> {
      internal static readonly AnnotationFirstOfList<c, r> Instance = new AnnotationFirstOfList<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal AnnotationFirstOfList() { }
      public override FSharpOption<r> Invoke(c ctx, Folded<Annotation,FSharpOption<r>> aacc, Folded<FSharpList<Annotation>,FSharpOption<r>> asacc) {
        // The result of the first annotation takes priority. The rest of the list is read only
        // when this is None.
        var result = aacc.ResultValue;
        return result ?? asacc.ResultValue;
      }
    }
    /// <summary>
    /// This one-argument constant depends only on the context. It returns the option captured at
    /// construction.
    /// </summary>
    [Serializable]
    internal sealed class ConstantResult3<c, r> : FSharpFunc<c,FSharpOption<r>> {
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal ConstantResult3(FSharpOption<r> initial) {
        this.initial = initial;
      }
      public override FSharpOption<r> Invoke(c ctx) {
        return initial;
      }
    }
    /// <summary>
    /// Combines two folded permissions, the first of which takes priority.
    /// </summary>
    [Serializable]
    internal sealed class PermissionFirstOfPair<c, r> : OptimizedClosures.FSharpFunc<c,Folded<Permission,FSharpOption<r>>,Folded<Permission,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>> {
      internal static readonly PermissionFirstOfPair<c, r> Instance = new PermissionFirstOfPair<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal PermissionFirstOfPair() { }
      public override FSharpOption<r> Invoke(c ctx, Folded<Permission,FSharpOption<r>> p1acc, Folded<Permission,FSharpOption<r>> p2acc, ImmutableArray<Position> p) {
        // For example, first None and second Some p gives Some p, while first Some p gives Some p
        // regardless of the second.
        var result = p1acc.ResultValue;
        return result ?? p2acc.ResultValue;
      }
    }
    /// <summary>
    /// Returns the stored option for a property carrying permission information. The property and
    /// the PermissionInfo are not looked at.
    /// </summary>
    [Serializable]
    internal sealed class PropertyPermissionConstant2<c, r> : OptimizedClosures.FSharpFunc<c,Property,PermissionInfo,ImmutableArray<Position>,FSharpOption<r>> {
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyPermissionConstant2(FSharpOption<r> initial) {
        this.initial = initial;
      }
      public override FSharpOption<r> Invoke(c ctx, Property node, PermissionInfo pi, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Behaves the same as ConstantResult3, returning the captured option for any context.
    /// </summary>
    [Serializable]
    internal sealed class ConstantResultFunction<c, r> : FSharpFunc<c,FSharpOption<r>> {
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal ConstantResultFunction(FSharpOption<r> initial) {
        this.initial = initial;
      }
      public override FSharpOption<r> Invoke(c ctx) {
        return initial;
      }
    }
    /// <summary>
    /// Combines the folded results of two properties, returning the first property's result unless
    /// it is None.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFirstOfPair<c, r> : OptimizedClosures.FSharpFunc<c,Folded<Property,FSharpOption<r>>,Folded<Property,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>> {
      internal static readonly PropertyFirstOfPair<c, r> Instance = new PropertyFirstOfPair<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyFirstOfPair() { }
      public override FSharpOption<r> Invoke(c ctx, Folded<Property,FSharpOption<r>> p1acc, Folded<Property,FSharpOption<r>> p2acc, ImmutableArray<Position> p) {
        var result = p1acc.ResultValue;
        return result ?? p2acc.ResultValue;
      }
    }
    /// <summary>
    /// Returns the stored option for a property made of only an identifier key.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierConstant3<c, r> : OptimizedClosures.FSharpFunc<c,Property,Identifier,ImmutableArray<Position>,FSharpOption<r>> {
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyIdentifierConstant3(FSharpOption<r> initial) {
        this.initial = initial;
      }
      public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Returns the stored option for a property with an identifier key and a string value. The key
    /// and value are ignored.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierStringConstant2<c, r> : OptimizedClosures.FSharpFunc<c,Property,Identifier,string,ImmutableArray<Position>,FSharpOption<r>> {
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyIdentifierStringConstant2(FSharpOption<r> initial) {
        this.initial = initial;
      }
      public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Has the same signature and behaviour as PropertyIdentifierStringConstant2, returning its
    /// stored option for a key and string value.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierValueConstant<c, r> : OptimizedClosures.FSharpFunc<c,Property,Identifier,string,ImmutableArray<Position>,FSharpOption<r>> {
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyIdentifierValueConstant(FSharpOption<r> initial) {
        this.initial = initial;
      }
      public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, string v, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Returns the stored option for a property whose value is a list of strings. The length of the
    /// list does not matter, even when it is empty.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierListConstant<c, r> : OptimizedClosures.FSharpFunc<c,Property,Identifier,FSharpList<string>,ImmutableArray<Position>,FSharpOption<r>> {
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyIdentifierListConstant(FSharpOption<r> initial) {
        this.initial = initial;
      }
      public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, FSharpList<string> v, ImmutableArray<Position> p) {
        return initial;
      }
    }
    /// <summary>
    /// Takes the context, node, key, value and label attributes, and returns a further function
    /// still waiting for the positions. The option result is produced only when that returned
    /// function is applied.
    /// </summary>
    [Serializable]
    internal sealed class PropertyLabelClosureFactory2<c, r> : OptimizedClosures.FSharpFunc<c,Property,Identifier,string,FSharpOption<LabelAttributes>,FSharpFunc<ImmutableArray<Position>,FSharpOption<r>>> {
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyLabelClosureFactory2(FSharpOption<r> initial) {
        this.initial = initial;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>,FSharpOption<r>> Invoke(c ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) {
        // Every call builds a new closure holding the five arguments along with a reference back
        // to this factory.
        return new PropertyLabelClosure4<c, r>(initial, this, ctx, node, k, v, attributes);
      }
    }
    /// <summary>
    /// A partially applied label handler whose final argument is the position array.
    /// </summary>
    [Serializable]
    internal sealed class PropertyLabelClosure4<c, r> : FSharpFunc<ImmutableArray<Position>,FSharpOption<r>> {
      public FSharpOption<r> initial;
      /// <summary>
      /// The result is taken from the owner's field, not from this object's own copy. Assigning
      /// owner.initial after creation therefore changes what this closure returns.
      /// </summary>
      public PropertyLabelClosureFactory2<c, r> owner;
      public c ctx;
      public Property node;
      public Identifier k;
      public string v;
      public FSharpOption<LabelAttributes> attributes;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyLabelClosure4(FSharpOption<r> initial, PropertyLabelClosureFactory2<c, r> owner, c ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes) {
        this.initial = initial;
        this.owner = owner;
        this.ctx = ctx;
        this.node = node;
        this.k = k;
        this.v = v;
        this.attributes = attributes;
      }
      public override FSharpOption<r> Invoke(ImmutableArray<Position> p) {
        // The captured ctx, node, key, value and attributes play no part here. Only the owner's
        // stored option is returned.
        var initial = this.owner.initial;
        return initial;
      }
    }
    /// <summary>
    /// Passes through the folded result of the list of optional identifiers held by a keyed
    /// property.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierValuesFolder<c, r> : OptimizedClosures.FSharpFunc<c,Property,Identifier,Folded<FSharpList<FSharpOption<Identifier>>,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>> {
      internal static readonly PropertyIdentifierValuesFolder<c, r> Instance = new PropertyIdentifierValuesFolder<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyIdentifierValuesFolder() { }
      public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, Folded<FSharpList<FSharpOption<Identifier>>,FSharpOption<r>> valuesacc, ImmutableArray<Position> p) {
        return valuesacc.ResultValue;
      }
    }
    /// <summary>
    /// Returns the stored option for a property whose value is a list of identifier-equals-string
    /// pairs.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierEqualsConstant2<c, r> : OptimizedClosures.FSharpFunc<c,Property,Identifier,FSharpList<IdentifierEqualsString>,ImmutableArray<Position>,FSharpOption<r>> {
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyIdentifierEqualsConstant2(FSharpOption<r> initial) {
        this.initial = initial;
      }
      public override FSharpOption<r> Invoke(c ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p) {
        return initial;
      }
    }
    [Serializable]
    internal sealed partial class PropertyNamesFallback<c, r> : OptimizedClosures.FSharpFunc<c,Property,Identifier,FSharpList<QualifiedNameEqualsQualifiedName>,ImmutableArray<Position>,FSharpOption<r>> {
      /// <summary>
      /// Holds the option that this class hands back for properties made of qualified-name equality
      /// pairs.
      /// </summary>
      public FSharpOption<r> initial;
    }
  }
}
