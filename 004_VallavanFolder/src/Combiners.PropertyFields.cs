/*
 * Holds, as one immutable F# record, a set of curried callbacks that each turn one kind of syntax
 * node, together with a caller-supplied context of type c, into a result of type r. Every callback
 * takes the context first. Most then take the Property node, an Identifier, the node's own
 * payload, and finally an ImmutableArray of Position values. Child parts arrive wrapped as
 * Combiners.Folded<T, r>, whose second type argument ties them to the same result type r as the
 * callback receiving them, while leaf payloads such as strings, ints and bools arrive raw. The
 * backing fields are internal and hidden from the debugger, and public get-only properties tagged
 * with their record field index read them.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
namespace Vallavan.Folder {

public static partial class Combiners
{
  [System.SerializableAttribute]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed partial class PropertyCombiners<c,r> {
    /// <summary>
    /// Builds a result from the context alone, with no positions argument, so it can serve where no
    /// permission item exists; its partner below receives two folded permission parts.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,r> _fPermissionEmpty;
    /// <summary>
    /// Receives two Folded&lt;Permission, r&gt; parts, then positions. From C#, apply arguments in
    /// order, either one Invoke per argument or FSharpFunc.InvokeFast with the context plus up to
    /// four more, which covers all four arguments here.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Permission,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Permission,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>> _fPermissionSequence;
    /// <summary>
    /// The PermissionInfo payload arrives raw rather than folded, so nothing inside it has been
    /// turned into r before this callback sees it.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.PermissionInfo,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>> _fPermission;
    /// <summary>
    /// Has the same shape as the permission empty callback: the context is its only input, so any
    /// data it needs must be carried in c.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,r> _fPropertyEmpty;
    /// <summary>
    /// Has the same shape as the permission sequence callback, with two Folded&lt;Property, r&gt;
    /// parts and then positions, so property results combine the way permission results do.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Property,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Property,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>> _fPropertySequence;
    /// <summary>
    /// Gets the Property and its Identifier but no value argument, which sets it apart from the
    /// valued property callbacks that follow.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>> _fPropertyNull;
    /// <summary>
    /// Argument order is context, Property, Identifier, the raw string value, then positions. All
    /// of the simple valued callbacks below keep this order and change only the value's type.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<string,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fStringProperty;
    /// <summary>
    /// Adds an FSharpOption&lt;LabelAttributes&gt; after the string. In .NET, F# None is
    /// represented as null, so C# code must test the option for null or use its IsSome check before
    /// reading Value.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<string,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>>> _fLabelProperty;
    /// <summary>
    /// Each list entry is itself an option, so single entries may be None (null) even when the list
    /// is not empty. An empty FSharpList is a real object, not null.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fEnumProperty;
    /// <summary>
    /// Takes an FSharpList of IdentifierEqualsString items, passed raw and unfolded, so this
    /// callback handles each pair itself.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<FSharpList<Vallavan.Syntax.IdentifierEqualsString>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fEnumStringProperty;
    /// <summary>
    /// Mirrors the callback above, but each list item is an IdentifierEqualsIdentifier.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<FSharpList<Vallavan.Syntax.IdentifierEqualsIdentifier>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fEnumExtendingProperty;
    /// <summary>
    /// Receives the value as a plain int, already parsed, so this callback never sees its text
    /// form.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<int,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fIntProperty;
    /// <summary>
    /// Receives the value as a plain bool, in the same position the int, string and list values
    /// take in the callbacks above.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<bool,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fBoolProperty;
    /// <summary>
    /// Passes the ObjectReference raw. The separate object reference callback further down works on
    /// folded identifiers instead, so results from that callback do not reach this one through this
    /// argument.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.ObjectReference,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fObjectReferenceProperty;
    /// <summary>
    /// Receives a raw FSharpList of ObjectReference values. An empty list is still a non-null list
    /// object.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<FSharpList<Vallavan.Syntax.ObjectReference>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fObjectReferencesProperty;
    /// <summary>
    /// Takes a Folded&lt;Permission, r&gt;, the same element type the permission sequence callback
    /// folds, so permission results can feed a capability property.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Permission,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fCapabilityProperty;
    /// <summary>
    /// Takes an extra single Position after the folded expression and before the positions array,
    /// so this callback gets two position arguments. Together with the context, the Property and
    /// the Identifier it has six arguments, which is more than one InvokeFast call accepts, so
    /// apply the first one with Invoke and then call InvokeFast on the returned function.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Expression,r>,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Position,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>>> _fExpressionProperty;
    /// <summary>
    /// Same argument shape as the expression property callback, including the lone Position before
    /// the positions array.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Expression,r>,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Position,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>>> _fSelectProperty;
    /// <summary>
    /// The whole relation list is folded as one value, Folded&lt;FSharpList&lt;TableRelation&gt;,
    /// r&gt;, rather than each relation being passed here one by one.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.TableRelation>,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fRelationsProperty;
    /// <summary>
    /// Takes a single folded ViewExpression, followed by positions.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.ViewExpression,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fViewProperty;
    /// <summary>
    /// Receives the order-by list folded as one FSharpList value, in the same way the relations
    /// callback receives its list.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.OrderByExpression>,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fOrderByProperty;
    /// <summary>
    /// Receives the condition list folded as one FSharpList value; the calc formula and view
    /// callbacks take folded condition lists of the same type.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Condition>,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fWhereProperty;
    /// <summary>
    /// Takes a Folded&lt;CalcFormula, r&gt;, the node type that the calc formula callback below
    /// builds its result for.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.CalcFormula,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fCalcFormulaProperty;
    /// <summary>
    /// Receives the key's identifier list folded as one FSharpList value, followed by positions.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Identifier>,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fKeyProperty;
    /// <summary>
    /// Receives a single folded Identifier, where the key callback above receives a folded list of
    /// them.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Identifier,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> _fFieldProperty;
    /// <summary>
    /// Takes eight arguments: context, Property, folded annotations, Identifier, folded parameter
    /// declaration, folded optional return type, folded tuple of optional variable declarations,
    /// Statement and positions, and then the outer positions. Unlike the other property callbacks,
    /// the annotations come before the Identifier, so callers that build this by analogy with its
    /// neighbours must not swap them.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Annotation>,r>,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.ParameterDeclaration,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<System.Tuple<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableDeclarations>,Vallavan.Syntax.Statement,System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>>>>> _fProcedureProperty;
    /// <summary>
    /// Wraps one Folded&lt;Property, r&gt; with positions. The property sequence callback joins two
    /// such folded parts.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Property,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>> _fProperty;
    /// <summary>
    /// Takes one folded relation and a folded relation list, then returns r directly, with no
    /// positions argument. The condition and order-by expression callbacks share this
    /// element-then-list shape.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.TableRelation,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.TableRelation>,r>,r>>> _fRelation;
    /// <summary>
    /// Gets two separate folded condition lists, one before the Identifier and one after the folded
    /// optional identifier. Keep them in this order, since both have the same type and swapping
    /// them would still compile.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Condition>,r>,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpOption<Vallavan.Syntax.Identifier>,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Condition>,r>,r>>>>> _fCalcFormula;
    /// <summary>
    /// Takes one folded condition and a folded condition list and returns r with no positions, in
    /// the same shape as the relation callback.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Condition,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Condition>,r>,r>>> _fCondition;
    /// <summary>
    /// The second argument is a Folded&lt;ConditionExpression, r&gt;, so a condition expression can
    /// contain another one, and its result arrives here already in r.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Identifier,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.ConditionExpression,r>,r>>> _fConditionExpression;
    /// <summary>
    /// Takes only the context and a raw string.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<string,r>> _fExpressionString;
    /// <summary>
    /// Receives the FilterExpression raw and unfolded, after the context.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.FilterExpression,r>> _fExpressionImplicitFilter;
    /// <summary>
    /// The identifier is folded but the optional FieldFilterExpressionExtra is raw, and it may be
    /// None (null).
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Identifier,r>,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldFilterExpressionExtra>,r>>> _fFieldFilterExpression;
    /// <summary>
    /// Both identifiers arrive folded, in the same order as the context and then the two
    /// Folded&lt;Identifier, r&gt; arguments in the type.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Identifier,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Identifier,r>,r>>> _fObjectReference;
    /// <summary>
    /// The option wraps the Folded value here, FSharpOption&lt;Folded&lt;Identifier, r&gt;&gt;,
    /// while calc formula folds the option itself. When this argument is None, no folded identifier
    /// result exists at all.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.CalcMethod,Microsoft.FSharp.Core.FSharpFunc<bool,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Combiners.Folded<Vallavan.Syntax.Identifier,r>>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Condition>,r>,r>>>>>> _fCalcMethod;
    /// <summary>
    /// Has the element-then-list shape: one folded OrderByExpression and a folded list of them,
    /// returning r with no positions.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.OrderByExpression,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.OrderByExpression>,r>,r>>> _fOrderByExpression;
    /// <summary>
    /// The SortDirection arrives raw and always present, while the view callback below receives an
    /// optional SortDirection.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.SortDirection,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Identifier>,r>,r>>> _fOrderByField;
    /// <summary>
    /// The sort direction is an FSharpOption and so may be null, which sets it apart from the
    /// order-by field callback. The identifier list and the condition list are both folded.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Identifier>,r>,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.SortDirection>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<FSharpList<Vallavan.Syntax.Condition>,r>,r>>>> _fView;
    /// <summary>
    /// The index in CompilationMapping gives this field's place in the F# record.
    /// FSharpValue.GetRecordFields and the record constructor order fields by it, so the indices
    /// must stay in step with the field order.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public Microsoft.FSharp.Core.FSharpFunc<c,r> fPermissionEmpty { [System.Diagnostics.DebuggerNonUserCodeAttribute()]get { return this._fPermissionEmpty; } }
    /// <summary>
    /// Record field 1. The getter returns the stored function itself, and with no setter, code
    /// outside this assembly cannot replace it.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Permission,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Permission,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>> fPermissionSequence { [System.Diagnostics.DebuggerNonUserCodeAttribute()]get { return this._fPermissionSequence; } }
    /// <summary>
    /// Record field 2. It returns the permission callback exactly as stored in the internal field.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.PermissionInfo,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>> fPermission { [System.Diagnostics.DebuggerNonUserCodeAttribute()]get { return this._fPermission; } }
    /// <summary>
    /// Record field 3, which pairs with field 4 below as the empty and sequence callbacks for
    /// properties.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public Microsoft.FSharp.Core.FSharpFunc<c,r> fPropertyEmpty { [System.Diagnostics.DebuggerNonUserCodeAttribute()]get { return this._fPropertyEmpty; } }
    /// <summary>
    /// Record field 4. Arguments are supplied in the order of its type, starting with the context.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Property,r>,Microsoft.FSharp.Core.FSharpFunc<Combiners.Folded<Vallavan.Syntax.Property,r>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>> fPropertySequence { [System.Diagnostics.DebuggerNonUserCodeAttribute()]get { return this._fPropertySequence; } }
    /// <summary>
    /// Record field 5. It exposes the callback that takes no value argument.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>> fPropertyNull { [System.Diagnostics.DebuggerNonUserCodeAttribute()]get { return this._fPropertyNull; } }
    /// <summary>
    /// Record field 6. It returns the string property callback as stored.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<string,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>> fStringProperty { [System.Diagnostics.DebuggerNonUserCodeAttribute()]get { return this._fStringProperty; } }
    /// <summary>
    /// Record field 7. Its label attributes argument may be None, which is null in .NET.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public Microsoft.FSharp.Core.FSharpFunc<c,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Property,Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier,Microsoft.FSharp.Core.FSharpFunc<string,Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes>,Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>,r>>>>>> fLabelProperty { [System.Diagnostics.DebuggerNonUserCodeAttribute()]get { return this._fLabelProperty; } }
  }
}
}
