/*
 * Holds one curried function per syntax node kind, so that code walking property syntax can take
 * all its per-node handlers from a single record value. Each slot takes a c first, then that
 * node's pieces (plain syntax values, strings, ints, bools, options, lists, or Folded<..., r>
 * values), and yields an r. Most property slots also take the Property and an Identifier, and end
 * with an ImmutableArray of Position. The constructor stores all 46 functions, and the f-named
 * getters hand them back unchanged; fOptionStringProperty reads the same slot as
 * fOptionValuesProperty. Nothing here calls a slot: the code that applies the record picks one and
 * supplies its arguments one at a time, in the order its type lists them.
 */
#nullable enable
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Diagnostics.CodeAnalysis;

namespace Vallavan.Folder
{
	/// <summary>
	/// The F# RecordType mapping, together with the Field indices 0 to 45 on the getters, lets F#
	/// reflection and structured printing treat this class as a record of 46 function-valued fields
	/// in constructor order. The class is sealed and exposes only getters, so code outside its
	/// assembly cannot change an instance after construction.
	/// </summary>
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
	[System.Serializable]
	public sealed class PropertyCombiners<c, r>
	{
		/// <summary>
		/// The backing fields are internal and not readonly: code in this assembly can overwrite a
		/// slot after construction, and each getter returns whatever is stored at the moment it is
		/// read. DebuggerBrowsable Never hides each field, so a debugger shows the slot once, under
		/// its getter. This slot takes only a c and yields an r. It has exactly the same type as
		/// PropertyEmptyCombiner, so swapping those two constructor arguments still compiles.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, r> PermissionEmptyCombiner;

		/// <summary>
		/// Applied as c, then two Folded&lt;Permission, r&gt; values, then an
		/// ImmutableArray&lt;Position&gt;. Both Folded arguments share one type, so passing them in
		/// the wrong order gives no compile error; their order rests only on agreement between the
		/// code that builds this record and the code that applies it. ImmutableArray is a struct,
		/// so a default array can be passed here; it reports IsDefault and throws if enumerated.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Permission, r>, FSharpFunc<Folded<Vallavan.Syntax.Permission, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> PermissionSequenceCombiner;

		/// <summary>
		/// Unlike the later property slots, this one receives the Property and a PermissionInfo but
		/// no Identifier, then the position array. A full call from C# is
		/// f.Invoke(c).Invoke(property).Invoke(info).Invoke(positions): four applications before
		/// the r comes back.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.PermissionInfo, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> PermissionCombiner;

		/// <summary>
		/// Takes only a c, like PermissionEmptyCombiner. No node data reaches it, so any r it
		/// produces can depend on the c alone.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, r> PropertyEmptyCombiner;

		/// <summary>
		/// Same shape as PermissionSequenceCombiner with Property in place of Permission: c, two
		/// Folded&lt;Property, r&gt; values of one type, then the position array. The compiler
		/// rejects a Folded&lt;Permission, r&gt; here, so the two sequence slots cannot be mixed
		/// up. The two Folded arguments inside either slot can still be swapped without an error.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> PropertySequenceCombiner;

		/// <summary>
		/// The shortest per-property slot: c, the Property, its Identifier and the position array,
		/// with no value argument. Each slot from here through PageFieldReferencePropertyCombiner
		/// takes the Property and then an Identifier, in that order, before its own value.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> PropertyNullCombiner;

		/// <summary>
		/// Receives the value as a plain string, not wrapped in Folded. Its type equals
		/// EnumLiteralPropertyCombiner's exactly, so the two constructor arguments can be swapped
		/// and still compile. Naming the arguments when building the record guards against that.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<string, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> StringPropertyCombiner;

		/// <summary>
		/// Also gets a raw string. Nothing in the type tells it apart from the string-property
		/// slot, so which of the two a node reaches is decided entirely by the code applying the
		/// record.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<string, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> EnumLiteralPropertyCombiner;

		/// <summary>
		/// Gets an FSharpList&lt;string&gt; directly rather than a Folded value. An empty list
		/// arrives as the FSharpList empty value, not as null, so the slot can match on it without
		/// a null check.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<string>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> EnumLiteralsPropertyCombiner;

		/// <summary>
		/// Five arguments follow the c: Property, Identifier, a string, an
		/// FSharpOption&lt;LabelAttributes&gt;, then positions. An absent F# option is represented
		/// as null in .NET. C# code in this slot should test it with
		/// FSharpOption&lt;LabelAttributes&gt;.get_IsNone or a null check before reading Value.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<Vallavan.Syntax.LabelAttributes>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> LabelPropertyCombiner;

		/// <summary>
		/// The value comes as a Folded over an FSharpList of FSharpOption&lt;Identifier&gt;, so
		/// list entries can themselves be None, which is null at runtime. fOptionStringProperty
		/// returns this same stored function, so replacing this field changes what both getters
		/// return.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> OptionValuesPropertyCombiner;

		/// <summary>
		/// Receives a plain FSharpList&lt;IdentifierEqualsString&gt;, not Folded, so each entry
		/// reaches the slot as raw syntax. The list slots further down, such as
		/// LinkPropertyCombiner, get theirs wrapped in Folded instead.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<Vallavan.Syntax.IdentifierEqualsString>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> MultiLanguagePropertyCombiner;

		/// <summary>
		/// Same pattern with a plain list of QualifiedNameEqualsQualifiedName entries. With an
		/// empty list the slot still receives the Property, the Identifier and the positions, so it
		/// runs once for the property either way.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<Vallavan.Syntax.QualifiedNameEqualsQualifiedName>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> InterfaceImplementationsPropertyCombiner;

		/// <summary>
		/// Example from C#: f.Invoke(c).Invoke(property).Invoke(id).Invoke(10).Invoke(positions)
		/// passes the int 10 straight through with no conversion. FSharpFunc&lt;,&gt;.InvokeFast
		/// can apply several of these arguments in one call instead of one Invoke each.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<int, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> IntPropertyCombiner;

		/// <summary>
		/// Takes a plain bool after the Property and Identifier. It is the only per-property slot
		/// with a bool value.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<bool, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> BooleanPropertyCombiner;

		/// <summary>
		/// A single ObjectReference, passed as raw syntax rather than Folded.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> ObjectReferencePropertyCombiner;

		/// <summary>
		/// The list counterpart of ObjectReferencePropertyCombiner, with a plain
		/// FSharpList&lt;ObjectReference&gt;. The two types differ, so the compiler keeps their
		/// constructor arguments apart.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> ObjectReferencesPropertyCombiner;

		/// <summary>
		/// Takes a Folded&lt;Permission, r&gt;, the same type as both arguments of
		/// PermissionSequenceCombiner, between the Identifier and the position array.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Permission, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> PermissionPropertyCombiner;

		/// <summary>
		/// Unlike the other property slots, it takes a single Position after the
		/// Folded&lt;Expression, r&gt; and before the position array, so two position arguments
		/// arrive in a row with the single one first. Its type equals
		/// LiteralOrEnumLiteralPropertyCombiner's, so those two constructor arguments can also be
		/// swapped without a compile error.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> ExpressionPropertyCombiner;

		/// <summary>
		/// Identical in shape to ExpressionPropertyCombiner: Folded&lt;Expression, r&gt;, one
		/// Position, then the position array.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> LiteralOrEnumLiteralPropertyCombiner;

		/// <summary>
		/// The value is a Folded over an FSharpList&lt;TableRelation&gt;. That is the same list
		/// type that appears as the second argument of TableRelationListCombiner.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.TableRelation>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> TableRelationPropertyCombiner;

		/// <summary>
		/// Takes a Folded&lt;ViewExpression, r&gt;. ViewExpressionCombiner below is the slot whose
		/// arguments are the parts of a ViewExpression.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.ViewExpression, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> ViewPropertyCombiner;

		/// <summary>
		/// The value is a Folded over an FSharpList&lt;OrderByExpression&gt;, the same list type as
		/// the second argument of OrderByExpressionListCombiner.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> OrderByPropertyCombiner;

		/// <summary>
		/// Takes a Folded over an FSharpList&lt;Condition&gt;. The same type appears in
		/// TableRelationCombiner, ConditionListCombiner, CalcFormulaCombiner and
		/// ViewExpressionCombiner.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> LinkPropertyCombiner;

		/// <summary>
		/// Takes a Folded&lt;CalcFormula, r&gt;. CalcFormulaCombiner below is the slot whose
		/// arguments are the parts of a CalcFormula.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.CalcFormula, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> CalcFormulaPropertyCombiner;

		/// <summary>
		/// Takes a Folded over an FSharpList&lt;Identifier&gt;, the same type used by
		/// OrderByExpressionCombiner and ViewExpressionCombiner.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> FieldListPropertyCombiner;

		/// <summary>
		/// Takes a single Folded&lt;Identifier, r&gt;, not a list. It is the last slot whose
		/// argument order starts with Property and then Identifier.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> PageFieldReferencePropertyCombiner;

		/// <summary>
		/// The longest chain: after the c come the Property, a Folded list of Annotation, the
		/// Identifier, a Folded ParameterDeclaration, a Folded optional ReturnType, and a Folded
		/// three-item System.Tuple of optional VariableDeclarations, a Statement and a position
		/// array, then the outer positions. Here annotations come before the Identifier, unlike the
		/// other property slots. The tuple is a reference Tuple, so its items are read as Item1 to
		/// Item3.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Annotation>, r>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<Folded<FSharpOption<Vallavan.Syntax.ReturnType>, r>, FSharpFunc<Folded<System.Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>>>> TriggerCombiner;

		/// <summary>
		/// Takes a c, one Folded&lt;Property, r&gt; and the position array. It gets no Property or
		/// Identifier of its own, unlike the per-property slots above.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> PropertiesCombiner;

		/// <summary>
		/// From here on, slots take no position array and return r right after their last argument.
		/// This one takes one Folded&lt;TableRelation, r&gt; and then one
		/// Folded&lt;FSharpList&lt;TableRelation&gt;, r&gt;: an element and a list of that same
		/// element type.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.TableRelation, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.TableRelation>, r>, r>>> TableRelationListCombiner;

		/// <summary>
		/// Two Folded condition lists of one type surround a Folded&lt;QualifiedName, r&gt;.
		/// Swapping the first and third arguments compiles, so their order is fixed only by the
		/// code that applies the slot.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, FSharpFunc<Folded<Vallavan.Syntax.QualifiedName, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>>> TableRelationCombiner;

		/// <summary>
		/// Same element-then-list shape as TableRelationListCombiner, over Condition.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Condition, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>> ConditionListCombiner;

		/// <summary>
		/// Takes a Folded&lt;Identifier, r&gt; and then a Folded&lt;ConditionExpression, r&gt;. The
		/// types differ, so the compiler enforces their order.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<Folded<Vallavan.Syntax.ConditionExpression, r>, r>>> ConditionCombiner;

		/// <summary>
		/// Its type equals AtomicFilterExpressionCombiner's and
		/// RangeFromFilterExpressionCombiner's, so those three constructor arguments can be swapped
		/// among themselves without a compile error.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>> ConditionExpressionConstCombiner;

		/// <summary>
		/// Takes one Folded&lt;FilterExpression, r&gt;. It is the only slot from this group that
		/// accepts a filter expression directly rather than an Expression.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.FilterExpression, r>, r>> ConditionExpressionFilterCombiner;

		/// <summary>
		/// One Folded&lt;Expression, r&gt; in, one r out; same type as
		/// ConditionExpressionConstCombiner.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>> AtomicFilterExpressionCombiner;

		/// <summary>
		/// Takes a plain string before the Folded&lt;Expression, r&gt;, so the string is supplied
		/// first when applying it.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>>> UnaryFilterExpressionCombiner;

		/// <summary>
		/// One Folded&lt;Expression, r&gt; in, one r out, like AtomicFilterExpressionCombiner.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>> RangeFromFilterExpressionCombiner;

		/// <summary>
		/// Two Folded&lt;Expression, r&gt; values surround a plain string. The operands share a
		/// type, so swapping them compiles.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>>>> SimpleBinaryFilterExpressionCombiner;

		/// <summary>
		/// Same left, string, right shape as SimpleBinaryFilterExpressionCombiner, but both
		/// operands are Folded&lt;FilterExpression, r&gt;, so the compiler keeps the two slots
		/// apart.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.FilterExpression, r>, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.FilterExpression, r>, r>>>> CompositeBinaryFilterExpressionCombiner;

		/// <summary>
		/// Takes a Folded&lt;Identifier, r&gt; and a plain
		/// FSharpOption&lt;FieldFilterExpressionExtra&gt;. An absent option is null at runtime.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<FSharpOption<Vallavan.Syntax.FieldFilterExpressionExtra>, r>>> ConditionExpressionFieldCombiner;

		/// <summary>
		/// Two Folded&lt;Identifier, r&gt; arguments of the same type, so their order is not
		/// checked by the compiler.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, r>>> ConditionExpressionDataItemFieldCombiner;

		/// <summary>
		/// A plain CalcMethod and a plain bool come first, then a Folded&lt;QualifiedName, r&gt;
		/// and a Folded condition list. Only the last two arrive wrapped in Folded.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.CalcMethod, FSharpFunc<bool, FSharpFunc<Folded<Vallavan.Syntax.QualifiedName, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>>>> CalcFormulaCombiner;

		/// <summary>
		/// Element-then-list shape over OrderByExpression, like ConditionListCombiner.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.OrderByExpression, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, r>, r>>> OrderByExpressionListCombiner;

		/// <summary>
		/// A plain SortDirection comes before the Folded identifier list.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Vallavan.Syntax.SortDirection, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, r>>> OrderByExpressionCombiner;

		/// <summary>
		/// The Folded identifier list comes first, then an optional SortDirection that is null when
		/// absent, then a Folded condition list.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, FSharpFunc<FSharpOption<Vallavan.Syntax.SortDirection>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>>> ViewExpressionCombiner;

		/// <summary>
		/// Each getter's Field index equals the position of the matching constructor parameter,
		/// starting here at 0. F# reflection reads fields and rebuilds records in that order, so
		/// the indices and the parameter order must change together.
		/// </summary>
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
		public FSharpFunc<c, r> fPermissionEmpty
		{
			// DebuggerNonUserCode lets the debugger step over this accessor.
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				// Returns the stored reference itself; FSharpFunc is a class, so every caller
				// shares the same function object.
				return PermissionEmptyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Permission, r>, FSharpFunc<Folded<Vallavan.Syntax.Permission, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fPermissionSequence
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return PermissionSequenceCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.PermissionInfo, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fPermission
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return PermissionCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
		public FSharpFunc<c, r> fPropertyEmpty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return PropertyEmptyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fPropertySequence
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return PropertySequenceCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fPropertyNull
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return PropertyNullCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<string, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fStringProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return StringPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<string, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fEnumLiteralProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return EnumLiteralPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<string>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fEnumLiteralsProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return EnumLiteralsPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<Vallavan.Syntax.LabelAttributes>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fLabelProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return LabelPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fOptionValuesProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return OptionValuesPropertyCombiner;
			}
		}

		/// <summary>The same slot under the name callers use for the option-string property.</summary>
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fOptionStringProperty => OptionValuesPropertyCombiner;

		/// <summary>
		/// Index 11 follows 10 directly because fOptionStringProperty carries no Field index.
		/// Reflection over the record counts 46 fields and does not list that getter.
		/// </summary>
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<Vallavan.Syntax.IdentifierEqualsString>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fMultiLanguageProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return MultiLanguagePropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<Vallavan.Syntax.QualifiedNameEqualsQualifiedName>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fInterfaceImplementationsProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return InterfaceImplementationsPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<int, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fIntProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return IntPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<bool, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fBooleanProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return BooleanPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fObjectReferenceProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ObjectReferencePropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fObjectReferencesProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ObjectReferencesPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 17)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Permission, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fPermissionProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return PermissionPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 18)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fExpressionProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ExpressionPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 19)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fLiteralOrEnumLiteralProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return LiteralOrEnumLiteralPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 20)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.TableRelation>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fTableRelationProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return TableRelationPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 21)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.ViewExpression, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fViewProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ViewPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 22)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fOrderByProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return OrderByPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 23)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fLinkProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return LinkPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 24)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.CalcFormula, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fCalcFormulaProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return CalcFormulaPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 25)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fFieldListProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return FieldListPropertyCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 26)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fPageFieldReferenceProperty
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return PageFieldReferencePropertyCombiner;
			}
		}

		/// <summary>
		/// Returns the slot with the longest chain: eight applications from the c to the r.
		/// </summary>
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 27)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Annotation>, r>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<Folded<FSharpOption<Vallavan.Syntax.ReturnType>, r>, FSharpFunc<Folded<System.Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>>>> fTrigger
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return TriggerCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 28)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fProperties
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return PropertiesCombiner;
			}
		}

		/// <summary>
		/// The getters from index 29 on return slots that end in r with no position array.
		/// </summary>
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 29)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.TableRelation, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.TableRelation>, r>, r>>> fTableRelationList
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return TableRelationListCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 30)]
		public FSharpFunc<c, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, FSharpFunc<Folded<Vallavan.Syntax.QualifiedName, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>>> fTableRelation
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return TableRelationCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 31)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Condition, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>> fConditionList
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ConditionListCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 32)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<Folded<Vallavan.Syntax.ConditionExpression, r>, r>>> fCondition
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ConditionCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 33)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>> fConditionExpressionConst
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ConditionExpressionConstCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 34)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.FilterExpression, r>, r>> fConditionExpressionFilter
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ConditionExpressionFilterCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 35)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>> fAtomicFilterExpression
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return AtomicFilterExpressionCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 36)]
		public FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>>> fUnaryFilterExpression
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return UnaryFilterExpressionCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 37)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>> fRangeFromFilterExpression
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return RangeFromFilterExpressionCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 38)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>>>> fSimpleBinaryFilterExpression
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return SimpleBinaryFilterExpressionCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 39)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.FilterExpression, r>, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.FilterExpression, r>, r>>>> fCompositeBinaryFilterExpression
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return CompositeBinaryFilterExpressionCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 40)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<FSharpOption<Vallavan.Syntax.FieldFilterExpressionExtra>, r>>> fConditionExpressionField
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ConditionExpressionFieldCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 41)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, r>>> fConditionExpressionDataItemField
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ConditionExpressionDataItemFieldCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 42)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.CalcMethod, FSharpFunc<bool, FSharpFunc<Folded<Vallavan.Syntax.QualifiedName, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>>>> fCalcFormula
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return CalcFormulaCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 43)]
		public FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.OrderByExpression, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, r>, r>>> fOrderByExpressionList
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return OrderByExpressionListCombiner;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 44)]
		public FSharpFunc<c, FSharpFunc<Vallavan.Syntax.SortDirection, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, r>>> fOrderByExpression
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return OrderByExpressionCombiner;
			}
		}

		/// <summary>
		/// Index 45 is the last. The constructor's final parameter must stay fViewExpression to
		/// match it.
		/// </summary>
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 45)]
		public FSharpFunc<c, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, FSharpFunc<FSharpOption<Vallavan.Syntax.SortDirection>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>>> fViewExpression
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return ViewExpressionCombiner;
			}
		}

		/// <summary>Construct a value of type <c>Vallavan.Folder.PropertyCombiners</c>.</summary>
		[System.Diagnostics.CodeAnalysis.DynamicDependency(
			System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
			System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
			System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
			System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
			typeof(PropertyCombiners<,>))]
		public PropertyCombiners(FSharpFunc<c, r> fPermissionEmpty, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Permission, r>, FSharpFunc<Folded<Vallavan.Syntax.Permission, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fPermissionSequence, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.PermissionInfo, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fPermission, FSharpFunc<c, r> fPropertyEmpty, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fPropertySequence, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fPropertyNull, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<string, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fStringProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<string, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fEnumLiteralProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<string>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fEnumLiteralsProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<Vallavan.Syntax.LabelAttributes>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fLabelProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fOptionValuesProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<Vallavan.Syntax.IdentifierEqualsString>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fMultiLanguageProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<Vallavan.Syntax.QualifiedNameEqualsQualifiedName>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fInterfaceImplementationsProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<int, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fIntProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<bool, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fBooleanProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Vallavan.Syntax.ObjectReference, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fObjectReferenceProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fObjectReferencesProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Permission, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fPermissionProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fExpressionProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> fLiteralOrEnumLiteralProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.TableRelation>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fTableRelationProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.ViewExpression, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fViewProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fOrderByProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fLinkProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.CalcFormula, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fCalcFormulaProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fFieldListProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fPageFieldReferenceProperty, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.Property, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Annotation>, r>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<Folded<Vallavan.Syntax.ParameterDeclaration, r>, FSharpFunc<Folded<FSharpOption<Vallavan.Syntax.ReturnType>, r>, FSharpFunc<Folded<System.Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>>>> fTrigger, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Property, r>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fProperties, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.TableRelation, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.TableRelation>, r>, r>>> fTableRelationList, FSharpFunc<c, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, FSharpFunc<Folded<Vallavan.Syntax.QualifiedName, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>>> fTableRelation, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Condition, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>> fConditionList, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<Folded<Vallavan.Syntax.ConditionExpression, r>, r>>> fCondition, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>> fConditionExpressionConst, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.FilterExpression, r>, r>> fConditionExpressionFilter, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>> fAtomicFilterExpression, FSharpFunc<c, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>>> fUnaryFilterExpression, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>> fRangeFromFilterExpression, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, r>>>> fSimpleBinaryFilterExpression, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.FilterExpression, r>, FSharpFunc<string, FSharpFunc<Folded<Vallavan.Syntax.FilterExpression, r>, r>>>> fCompositeBinaryFilterExpression, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<FSharpOption<Vallavan.Syntax.FieldFilterExpressionExtra>, r>>> fConditionExpressionField, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, r>>> fConditionExpressionDataItemField, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.CalcMethod, FSharpFunc<bool, FSharpFunc<Folded<Vallavan.Syntax.QualifiedName, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>>>> fCalcFormula, FSharpFunc<c, FSharpFunc<Folded<Vallavan.Syntax.OrderByExpression, r>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, r>, r>>> fOrderByExpressionList, FSharpFunc<c, FSharpFunc<Vallavan.Syntax.SortDirection, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, r>>> fOrderByExpression, FSharpFunc<c, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Identifier>, r>, FSharpFunc<FSharpOption<Vallavan.Syntax.SortDirection>, FSharpFunc<Folded<FSharpList<Vallavan.Syntax.Condition>, r>, r>>>> fViewExpression)
		{
			// Stores each argument in its field with no null check or validation, so a null
			// argument is kept and only fails when someone invokes that slot. Nullable annotations
			// are on, so passing null draws a compiler warning at the call site but nothing at
			// runtime. The 46 assignments follow Field index order, and each field is assigned
			// exactly once.
			this.PermissionEmptyCombiner = fPermissionEmpty;
			this.PermissionSequenceCombiner = fPermissionSequence;
			this.PermissionCombiner = fPermission;
			this.PropertyEmptyCombiner = fPropertyEmpty;
			this.PropertySequenceCombiner = fPropertySequence;
			this.PropertyNullCombiner = fPropertyNull;
			this.StringPropertyCombiner = fStringProperty;
			this.EnumLiteralPropertyCombiner = fEnumLiteralProperty;
			this.EnumLiteralsPropertyCombiner = fEnumLiteralsProperty;
			this.LabelPropertyCombiner = fLabelProperty;
			this.OptionValuesPropertyCombiner = fOptionValuesProperty;
			this.MultiLanguagePropertyCombiner = fMultiLanguageProperty;
			this.InterfaceImplementationsPropertyCombiner = fInterfaceImplementationsProperty;
			this.IntPropertyCombiner = fIntProperty;
			this.BooleanPropertyCombiner = fBooleanProperty;
			this.ObjectReferencePropertyCombiner = fObjectReferenceProperty;
			this.ObjectReferencesPropertyCombiner = fObjectReferencesProperty;
			this.PermissionPropertyCombiner = fPermissionProperty;
			this.ExpressionPropertyCombiner = fExpressionProperty;
			this.LiteralOrEnumLiteralPropertyCombiner = fLiteralOrEnumLiteralProperty;
			this.TableRelationPropertyCombiner = fTableRelationProperty;
			this.ViewPropertyCombiner = fViewProperty;
			this.OrderByPropertyCombiner = fOrderByProperty;
			this.LinkPropertyCombiner = fLinkProperty;
			this.CalcFormulaPropertyCombiner = fCalcFormulaProperty;
			this.FieldListPropertyCombiner = fFieldListProperty;
			this.PageFieldReferencePropertyCombiner = fPageFieldReferenceProperty;
			this.TriggerCombiner = fTrigger;
			this.PropertiesCombiner = fProperties;
			this.TableRelationListCombiner = fTableRelationList;
			this.TableRelationCombiner = fTableRelation;
			this.ConditionListCombiner = fConditionList;
			this.ConditionCombiner = fCondition;
			this.ConditionExpressionConstCombiner = fConditionExpressionConst;
			this.ConditionExpressionFilterCombiner = fConditionExpressionFilter;
			this.AtomicFilterExpressionCombiner = fAtomicFilterExpression;
			this.UnaryFilterExpressionCombiner = fUnaryFilterExpression;
			this.RangeFromFilterExpressionCombiner = fRangeFromFilterExpression;
			this.SimpleBinaryFilterExpressionCombiner = fSimpleBinaryFilterExpression;
			this.CompositeBinaryFilterExpressionCombiner = fCompositeBinaryFilterExpression;
			this.ConditionExpressionFieldCombiner = fConditionExpressionField;
			this.ConditionExpressionDataItemFieldCombiner = fConditionExpressionDataItemField;
			this.CalcFormulaCombiner = fCalcFormula;
			this.OrderByExpressionListCombiner = fOrderByExpressionList;
			this.OrderByExpressionCombiner = fOrderByExpression;
			// ViewExpressionCombiner is index 45. Adding a slot means adding a field, a getter
			// with the next index, a constructor parameter in the same position and an assignment
			// here.
			this.ViewExpressionCombiner = fViewExpression;
		}

		/// <summary>
		/// Formats the whole record with the F# %+A structured format.
		/// </summary>
		public override string ToString()
		{
			// Builds a PrintfFormat whose printer takes a PropertyCombiners<c, r> and returns a
			// string, gets that printer from PrintFormatToString and invokes it on this instance.
			// The printer finds the record's fields by reflection, which is why the constructor's
			// DynamicDependency keeps all fields and properties when the assembly is trimmed.
			return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Folder.PropertyCombiners<c, r>, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Vallavan.Folder.PropertyCombiners<c, r>, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Folder.PropertyCombiners<c, r>>("%+A")).Invoke(this);
		}
	}

}
