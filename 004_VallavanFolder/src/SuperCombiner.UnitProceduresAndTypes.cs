/*
 * Supplies the callbacks for a fold over the syntax tree where both the context and every result
 * are F# unit. Most nested classes are F# function objects that take the unit context, a syntax
 * node and/or its already-folded children (Folded<_, Unit> accumulators), usually with the node's
 * positions, and return unit. Each class except PropertyAttributeClosure holds no state and
 * exposes one static readonly shared instance, so callers reuse that instance instead of
 * allocating. Bodies either return null, the unit value, or hand one child accumulator's
 * ResultValue back up. PropertyAttributeBinder alone is curried, returning a closure that waits
 * for the positions.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class SuperCombiner
{
	/// <summary>
	/// Callback for a whole procedure: gets the node, the folded header tuple (annotations, scope,
	/// name, parameters, optional return type, positions), the optional folded body and the
	/// procedure's positions. Deriving from the OptimizedClosures base lets the fold pass all five
	/// arguments in one call rather than one argument at a time.
	/// </summary>
	[Serializable]
	internal sealed class ProcedureFolder : OptimizedClosures.FSharpFunc<Unit, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, Unit>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>>, ImmutableArray<Position>, Unit>
	{
		/// <summary>
		/// A single instance serves every caller because the class has no fields; the same pattern
		/// recurs for every Shared* field below.
		/// </summary>
		internal static readonly ProcedureFolder SharedProcedureFolder = new ProcedureFolder();

		[DebuggerNonUserCode]
		internal ProcedureFolder()
		{
		}

		public override Unit Invoke(Unit ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, Unit> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>> pbacc, ImmutableArray<Position> p)
		{
			// Reading ResultValue runs the header accumulator's getter, but the value is
			// discarded. The body accumulator and the positions are not touched at all, so the
			// result is unit whatever the procedure contains.
			_ = phacc.ResultValue;
			return null;
		}
	}

	/// <summary>
	/// Callback for one parameter: receives the folded annotation list, the parameter's identifier,
	/// the folded parameter declaration and its positions. It combines nothing and yields unit.
	/// </summary>
	[Serializable]
	internal sealed class ParameterFolder : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Annotation>, Unit>, Identifier, Folded<ParameterDeclaration, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly ParameterFolder SharedParameterFolder = new ParameterFolder();

		[DebuggerNonUserCode]
		internal ParameterFolder()
		{
		}

		public override Unit Invoke(Unit ctx, Folded<FSharpList<Annotation>, Unit> annosacc, Identifier id, Folded<ParameterDeclaration, Unit> pdacc, ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// Function from unit to unit, for places where the fold asks for a value computed from the
	/// context alone; invoking it has no effect.
	/// </summary>
	[Serializable]
	internal sealed class UnitThunk : FSharpFunc<Unit, Unit>
	{
		internal static readonly UnitThunk SharedUnitThunk = new UnitThunk();

		[DebuggerNonUserCode]
		internal UnitThunk()
		{
		}

		public override Unit Invoke(Unit ctx)
		{
			return null;
		}
	}

	/// <summary>
	/// Merges two folded event declarations into one result. With unit on both sides there is
	/// nothing to merge, so it returns null.
	/// </summary>
	[Serializable]
	internal sealed class EventPairCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<EventDeclaration, Unit>, Folded<EventDeclaration, Unit>, Unit>
	{
		internal static readonly EventPairCombiner SharedEventPairCombiner = new EventPairCombiner();

		[DebuggerNonUserCode]
		internal EventPairCombiner()
		{
		}

		public override Unit Invoke(Unit ctx, Folded<EventDeclaration, Unit> ed1acc, Folded<EventDeclaration, Unit> ed2acc)
		{
			return null;
		}
	}

	/// <summary>
	/// Passes the folded tuple of annotations, identifier, parameter declaration and positions
	/// straight through. Its result is exactly the accumulator's ResultValue.
	/// </summary>
	[Serializable]
	internal sealed class ParameterTupleSelector : OptimizedClosures.FSharpFunc<Unit, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, Unit>, Unit>
	{
		internal static readonly ParameterTupleSelector SharedParameterTupleSelector = new ParameterTupleSelector();

		[DebuggerNonUserCode]
		internal ParameterTupleSelector()
		{
		}

		public override Unit Invoke(Unit ctx, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, Unit> ehacc)
		{
			return ehacc.ResultValue;
		}
	}

	/// <summary>
	/// Combines the folded variable declarations, procedure and event of one declaration group at
	/// position p. All three accumulators are ignored, so the result is unit even when the variable
	/// list is empty.
	/// </summary>
	[Serializable]
	internal sealed class DeclarationCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<VariableDeclarations>, Unit>, Folded<ProcedureDeclaration, Unit>, Folded<EventDeclaration, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly DeclarationCombiner SharedDeclarationCombiner = new DeclarationCombiner();

		[DebuggerNonUserCode]
		internal DeclarationCombiner()
		{
		}

		public override Unit Invoke(Unit ctx, Folded<FSharpList<VariableDeclarations>, Unit> vdsacc, Folded<ProcedureDeclaration, Unit> pdacc, Folded<EventDeclaration, Unit> edacc, ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// For a type defined by a qualified name, the type's result is the folded name's result,
	/// unchanged; the TypeDefinition node and positions are not consulted.
	/// </summary>
	[Serializable]
	internal sealed class QualifiedNameSelector2 : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, Folded<QualifiedName, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly QualifiedNameSelector2 SharedQualifiedNameSelector = new QualifiedNameSelector2();

		[DebuggerNonUserCode]
		internal QualifiedNameSelector2()
		{
		}

		public override Unit Invoke(Unit ctx, TypeDefinition td, Folded<QualifiedName, Unit> qnacc, ImmutableArray<Position> p)
		{
			return qnacc.ResultValue;
		}
	}

	/// <summary>
	/// For a type whose definition carries a list of optional identifiers, forwards the folded
	/// list's ResultValue as the type's result.
	/// </summary>
	[Serializable]
	internal sealed class IdentifierListSelector : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, Folded<FSharpList<FSharpOption<Identifier>>, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly IdentifierListSelector SharedIdentifierListSelector = new IdentifierListSelector();

		[DebuggerNonUserCode]
		internal IdentifierListSelector()
		{
		}

		public override Unit Invoke(Unit ctx, TypeDefinition td, Folded<FSharpList<FSharpOption<Identifier>>, Unit> valuesacc, ImmutableArray<Position> p)
		{
			return valuesacc.ResultValue;
		}
	}

	/// <summary>
	/// Leaf callback for an option value; nothing is derived from ov.
	/// </summary>
	[Serializable]
	internal sealed class OptionValueHandler : OptimizedClosures.FSharpFunc<Unit, OptionValue, Unit>
	{
		internal static readonly OptionValueHandler SharedOptionValueHandler = new OptionValueHandler();

		[DebuggerNonUserCode]
		internal OptionValueHandler()
		{
		}

		public override Unit Invoke(Unit ctx, OptionValue ov)
		{
			return null;
		}
	}

	/// <summary>
	/// Cons-style combiner joining one folded optional identifier with the folded rest of the list.
	/// Because both parts are unit, the joined result is unit for lists of any length.
	/// </summary>
	[Serializable]
	internal sealed class IdentifierListPairCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<FSharpOption<Identifier>>, Unit>, Unit>
	{
		internal static readonly IdentifierListPairCombiner SharedIdentifierListPairCombiner = new IdentifierListPairCombiner();

		[DebuggerNonUserCode]
		internal IdentifierListPairCombiner()
		{
		}

		public override Unit Invoke(Unit ctx, Folded<FSharpOption<Identifier>, Unit> idacc, Folded<FSharpList<FSharpOption<Identifier>>, Unit> idsacc)
		{
			return null;
		}
	}

	/// <summary>
	/// Callback for a type with dimensions: the dimensions list is ignored and only the folded
	/// element type's ResultValue is returned. An empty list and a list such as [2; 3] give the
	/// same result.
	/// </summary>
	[Serializable]
	internal sealed class DimensionSelector : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, FSharpList<int>, Folded<TypeDefinition, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly DimensionSelector SharedDimensionSelector = new DimensionSelector();

		[DebuggerNonUserCode]
		internal DimensionSelector()
		{
		}

		public override Unit Invoke(Unit ctx, TypeDefinition td, FSharpList<int> dimensions, Folded<TypeDefinition, Unit> tdacc, ImmutableArray<Position> p)
		{
			return tdacc.ResultValue;
		}
	}

	/// <summary>
	/// Callback for a key/value type: both folded halves are received but neither result is used.
	/// </summary>
	[Serializable]
	internal sealed class KeyValueCombiner : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, Folded<TypeDefinition, Unit>, Folded<TypeDefinition, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly KeyValueCombiner SharedKeyValueCombiner = new KeyValueCombiner();

		[DebuggerNonUserCode]
		internal KeyValueCombiner()
		{
		}

		public override Unit Invoke(Unit ctx, TypeDefinition td, Folded<TypeDefinition, Unit> keyacc, Folded<TypeDefinition, Unit> valueacc, ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// For a type wrapping a single element type, forwards the element's folded result unchanged.
	/// </summary>
	[Serializable]
	internal sealed class ElementSelector : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, Folded<TypeDefinition, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly ElementSelector SharedElementSelector = new ElementSelector();

		[DebuggerNonUserCode]
		internal ElementSelector()
		{
		}

		public override Unit Invoke(Unit ctx, TypeDefinition td, Folded<TypeDefinition, Unit> eacc, ImmutableArray<Position> p)
		{
			return eacc.ResultValue;
		}
	}

	/// <summary>
	/// Leaf callback for a type definition that has no folded children; returns unit.
	/// </summary>
	[Serializable]
	internal sealed class TypeVisitor : OptimizedClosures.FSharpFunc<Unit, TypeDefinition, Unit>
	{
		internal static readonly TypeVisitor SharedTypeVisitor = new TypeVisitor();

		[DebuggerNonUserCode]
		internal TypeVisitor()
		{
		}

		public override Unit Invoke(Unit ctx, TypeDefinition td)
		{
			return null;
		}
	}

	/// <summary>
	/// For an identifier bound to an expression, the result is the folded expression's ResultValue;
	/// the identifier and positions are not used.
	/// </summary>
	[Serializable]
	internal sealed class ExpressionSelector2 : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly ExpressionSelector2 SharedExpressionSelector = new ExpressionSelector2();

		[DebuggerNonUserCode]
		internal ExpressionSelector2()
		{
		}

		public override Unit Invoke(Unit ctx, Identifier id, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
		{
			return eacc.ResultValue;
		}
	}

	/// <summary>
	/// Joins one folded annotation with the folded remaining annotations; yields unit regardless of
	/// either part.
	/// </summary>
	[Serializable]
	internal sealed class AnnotationListCombiner2 : OptimizedClosures.FSharpFunc<Unit, Folded<Annotation, Unit>, Folded<FSharpList<Annotation>, Unit>, Unit>
	{
		internal static readonly AnnotationListCombiner2 SharedAnnotationListCombiner = new AnnotationListCombiner2();

		[DebuggerNonUserCode]
		internal AnnotationListCombiner2()
		{
		}

		public override Unit Invoke(Unit ctx, Folded<Annotation, Unit> aacc, Folded<FSharpList<Annotation>, Unit> asacc)
		{
			return null;
		}
	}

	/// <summary>
	/// Second unit-to-unit function; like UnitThunk, invoking it does nothing and returns null.
	/// </summary>
	[Serializable]
	internal sealed class ContextThunk : FSharpFunc<Unit, Unit>
	{
		internal static readonly ContextThunk SharedContextThunk = new ContextThunk();

		[DebuggerNonUserCode]
		internal ContextThunk()
		{
		}

		public override Unit Invoke(Unit ctx)
		{
			return null;
		}
	}

	/// <summary>
	/// Merges two folded permissions found at position p; returns unit.
	/// </summary>
	[Serializable]
	internal sealed class PermissionPairCombiner2 : OptimizedClosures.FSharpFunc<Unit, Folded<Permission, Unit>, Folded<Permission, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly PermissionPairCombiner2 SharedPermissionPairCombiner = new PermissionPairCombiner2();

		[DebuggerNonUserCode]
		internal PermissionPairCombiner2()
		{
		}

		public override Unit Invoke(Unit ctx, Folded<Permission, Unit> p1acc, Folded<Permission, Unit> p2acc, ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// Callback for a property carrying permission information; neither the node nor pi affects the
	/// result.
	/// </summary>
	[Serializable]
	internal sealed class PropertyPermissionVisitor : OptimizedClosures.FSharpFunc<Unit, Property, PermissionInfo, ImmutableArray<Position>, Unit>
	{
		internal static readonly PropertyPermissionVisitor SharedPropertyPermissionVisitor = new PropertyPermissionVisitor();

		[DebuggerNonUserCode]
		internal PropertyPermissionVisitor()
		{
		}

		public override Unit Invoke(Unit ctx, Property node, PermissionInfo pi, ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// A further unit-to-unit function with the same behaviour as UnitThunk and ContextThunk.
	/// </summary>
	[Serializable]
	internal sealed class VoidThunk : FSharpFunc<Unit, Unit>
	{
		internal static readonly VoidThunk SharedVoidThunk = new VoidThunk();

		[DebuggerNonUserCode]
		internal VoidThunk()
		{
		}

		public override Unit Invoke(Unit ctx)
		{
			return null;
		}
	}

	/// <summary>
	/// Merges two folded properties at position p; the merged result is unit.
	/// </summary>
	[Serializable]
	internal sealed class PropertyPairCombiner2 : OptimizedClosures.FSharpFunc<Unit, Folded<Property, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly PropertyPairCombiner2 SharedPropertyPairCombiner = new PropertyPairCombiner2();

		[DebuggerNonUserCode]
		internal PropertyPairCombiner2()
		{
		}

		public override Unit Invoke(Unit ctx, Folded<Property, Unit> p1acc, Folded<Property, Unit> p2acc, ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// Callback for a property that has only a key identifier k; returns unit.
	/// </summary>
	[Serializable]
	internal sealed class PropertyKeyVisitor : OptimizedClosures.FSharpFunc<Unit, Property, Identifier, ImmutableArray<Position>, Unit>
	{
		internal static readonly PropertyKeyVisitor SharedPropertyKeyVisitor = new PropertyKeyVisitor();

		[DebuggerNonUserCode]
		internal PropertyKeyVisitor()
		{
		}

		public override Unit Invoke(Unit ctx, Property node, Identifier k, ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// Callback for a property with key k and string value v; v is not inspected, so any string,
	/// including null, gives unit.
	/// </summary>
	[Serializable]
	internal sealed class PropertyStringVisitor : OptimizedClosures.FSharpFunc<Unit, Property, Identifier, string, ImmutableArray<Position>, Unit>
	{
		internal static readonly PropertyStringVisitor SharedPropertyStringVisitor = new PropertyStringVisitor();

		[DebuggerNonUserCode]
		internal PropertyStringVisitor()
		{
		}

		public override Unit Invoke(Unit ctx, Property node, Identifier k, string v, ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// Same signature and body as PropertyStringVisitor; it is a separate class, so the fold can
	/// register it for a different property form.
	/// </summary>
	[Serializable]
	internal sealed class PropertyValueVisitor : OptimizedClosures.FSharpFunc<Unit, Property, Identifier, string, ImmutableArray<Position>, Unit>
	{
		internal static readonly PropertyValueVisitor SharedPropertyValueVisitor = new PropertyValueVisitor();

		[DebuggerNonUserCode]
		internal PropertyValueVisitor()
		{
		}

		public override Unit Invoke(Unit ctx, Property node, Identifier k, string v, ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// Callback for a property whose value is a list of strings; the list is not walked, so its
	/// length has no effect.
	/// </summary>
	[Serializable]
	internal sealed class PropertyListVisitor : OptimizedClosures.FSharpFunc<Unit, Property, Identifier, FSharpList<string>, ImmutableArray<Position>, Unit>
	{
		internal static readonly PropertyListVisitor SharedPropertyListVisitor = new PropertyListVisitor();

		[DebuggerNonUserCode]
		internal PropertyListVisitor()
		{
		}

		public override Unit Invoke(Unit ctx, Property node, Identifier k, FSharpList<string> v, ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// Curried callback: the fold first applies context, node, key, value and optional label
	/// attributes. It then applies the positions to the function returned here.
	/// </summary>
	[Serializable]
	internal sealed class PropertyAttributeBinder : OptimizedClosures.FSharpFunc<Unit, Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, Unit>>
	{
		internal static readonly PropertyAttributeBinder SharedPropertyAttributeBinder = new PropertyAttributeBinder();

		[DebuggerNonUserCode]
		internal PropertyAttributeBinder()
		{
		}

		[DebuggerNonUserCode]
		public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Unit ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
		{
			// Captures the five arguments in a fresh closure; unlike the other classes, this
			// allocates on every call, since the captured values differ per property.
			return new PropertyAttributeClosure(this, ctx, node, k, v, attributes);
		}
	}

	/// <summary>
	/// Second stage of PropertyAttributeBinder: holds the captured arguments until Invoke receives
	/// the positions.
	/// </summary>
	[Serializable]
	internal sealed class PropertyAttributeClosure : FSharpFunc<ImmutableArray<Position>, Unit>
	{
		/// <summary>
		/// Back-reference to the binder that created this closure; hidden from debugger views.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public PropertyAttributeBinder Owner;

		public Unit ctx;

		public Property node;

		public Identifier key;

		public string v;

		/// <summary>
		/// None when the property has no label attributes; kept as given, not unwrapped.
		/// </summary>
		public FSharpOption<LabelAttributes> attributes;

		[DebuggerNonUserCode]
		internal PropertyAttributeClosure(PropertyAttributeBinder owner, Unit ctx, Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
		{
			Owner = owner;
			this.ctx = ctx;
			this.node = node;
			this.key = k;
			this.v = v;
			this.attributes = attributes;
		}

		/// <summary>
		/// Completes the curried call; the captured fields and p are not read, so the final result
		/// is unit.
		/// </summary>
		public override Unit Invoke(ImmutableArray<Position> p)
		{
			return null;
		}
	}

	/// <summary>
	/// For a property whose value is a list of optional identifiers, forwards the folded list's
	/// ResultValue. Node and key do not influence it.
	/// </summary>
	[Serializable]
	internal sealed class PropertyListSelector : OptimizedClosures.FSharpFunc<Unit, Property, Identifier, Folded<FSharpList<FSharpOption<Identifier>>, Unit>, ImmutableArray<Position>, Unit>
	{
		internal static readonly PropertyListSelector SharedPropertyListSelector = new PropertyListSelector();

		[DebuggerNonUserCode]
		internal PropertyListSelector()
		{
		}

		public override Unit Invoke(Unit ctx, Property node, Identifier k, Folded<FSharpList<FSharpOption<Identifier>>, Unit> valuesacc, ImmutableArray<Position> p)
		{
			return valuesacc.ResultValue;
		}
	}
}
